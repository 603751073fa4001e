/*
 * Serves as a generated uFrame MVVM base view for a hero detail popup: inspector-set fields seed a
 * PopupHeroDetailViewModel, Bind wires its properties and collections to overridable hooks, and
 * the Execute methods push commands back to it. InitializeViewModel copies the serialized values
 * into the model, and resolves the _HeroAnim view to its view model. Bind calls base.Bind first,
 * then attaches each property or collection only when its _Bind toggle is true. Every hook is
 * either empty or returns InstantiateView, so subclasses supply the behaviour. The Execute methods
 * read PopupHeroDetail, so they need a view model of that type attached.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;



using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Views;




public class PopupHeroDetailViewBase : ViewBase
{
    
                
        /// <summary>
        /// Initial value that InitializeViewModel copies into the view model's CharacterVoice; it
        /// is hidden from the default inspector and grouped under View Model Properties, like the
        /// three fields after it.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]        
        [HideInInspector]
        public String _CharacterVoice ;
                    
        [SerializeField]
        [UFGroup("View Model Properties")]        
        [HideInInspector]
        public Boolean _IsLockButton ;
                    
        /// <summary>
        /// A view, not a view model: InitializeViewModel fetches this view's model through
        /// ViewService and keeps it only if it is a HeroAnimationViewModel.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]        
        [HideInInspector]
        public ViewBase _HeroAnim ;
                    
        [SerializeField]
        [UFGroup("View Model Properties")]        
        [HideInInspector]
        public UserHero _UserHero ;
                    
        /// <summary>
        /// When false, Bind skips the IsLockButton binding, so IsLockButtonChanged is never
        /// attached; each _Bind toggle below works the same way for its own property or collection.
        /// </summary>
        [UFToggleGroup("IsLockButton")]
        [HideInInspector]
        public Boolean _BindIsLockButton = true;

        
        /// <summary>
        /// Passed as the third argument of BindProperty for IsLockButton; the HeroAnim and
        /// CharacterVoice flags below are used the same way for their bindings.
        /// </summary>
        [UFGroup("IsLockButton")]
        [SerializeField]
        [FormerlySerializedAs("_IsLockButtononlyWhenChanged")]                
        [HideInInspector]
        protected Boolean _IsLockButtonOnlyWhenChanged = false;

                          
        
        [UFToggleGroup("Equips")]
        [HideInInspector]
        public Boolean _BindEquips = true;

        
        /// <summary>
        /// Transform handed to BindToViewCollection together with _EquipsViewFirst for the Equips
        /// item views; the Skills and PassiveSkills pairs below are passed the same way.
        /// </summary>
        [UFGroup("Equips")]
        [SerializeField]
        [FormerlySerializedAs("_Equipsparent")]                
        [HideInInspector]
        protected Transform _EquipsParent ;

        [SerializeField]               
        [UFGroup("Equips")]
        [FormerlySerializedAs("_EquipsviewFirst")]                
        [HideInInspector]
        protected Boolean _EquipsViewFirst ;
                
        [UFToggleGroup("HeroAnim")]
        [HideInInspector]
        public Boolean _BindHeroAnim = true;

        
        [UFGroup("HeroAnim")]
        [SerializeField]
        [FormerlySerializedAs("_HeroAnimonlyWhenChanged")]                
        [HideInInspector]
        protected Boolean _HeroAnimOnlyWhenChanged = false;

                          
        
        [UFToggleGroup("Skills")]
        [HideInInspector]
        public Boolean _BindSkills = true;

        
        [UFGroup("Skills")]
        [SerializeField]
        [FormerlySerializedAs("_Skillsparent")]                
        [HideInInspector]
        protected Transform _SkillsParent ;

        [SerializeField]               
        [UFGroup("Skills")]
        [FormerlySerializedAs("_SkillsviewFirst")]                
        [HideInInspector]
        protected Boolean _SkillsViewFirst ;
                
        [UFToggleGroup("CharacterVoice")]
        [HideInInspector]
        public Boolean _BindCharacterVoice = true;

        
        [UFGroup("CharacterVoice")]
        [SerializeField]
        [FormerlySerializedAs("_CharacterVoiceonlyWhenChanged")]                
        [HideInInspector]
        protected Boolean _CharacterVoiceOnlyWhenChanged = false;

                          
        
        [UFToggleGroup("PassiveSkills")]
        [HideInInspector]
        public Boolean _BindPassiveSkills = true;

        
        [UFGroup("PassiveSkills")]
        [SerializeField]
        [FormerlySerializedAs("_PassiveSkillsparent")]                
        [HideInInspector]
        protected Transform _PassiveSkillsParent ;

        [SerializeField]               
        [UFGroup("PassiveSkills")]
        [FormerlySerializedAs("_PassiveSkillsviewFirst")]                
        [HideInInspector]
        protected Boolean _PassiveSkillsViewFirst ;
                            /// <summary>
                            /// Adds nothing to the base identifier; it returns
                            /// base.DefaultIdentifier unchanged.
                            /// </summary>
                            public override string DefaultIdentifier
            {
                get
                {
                    return base.DefaultIdentifier;
                }
            }

            
            /// <summary>
            /// Reports PopupHeroDetailViewModel as the model type this view expects, which the cast
            /// in PopupHeroDetail relies on.
            /// </summary>
            public override System.Type ViewModelType
            {
                get { return typeof (PopupHeroDetailViewModel); }
            }
            
            /// <summary>
            /// Casts ViewModelObject on every read: it throws InvalidCastException if a model of
            /// another type is attached, and yields null if none is.
            /// </summary>
            public PopupHeroDetailViewModel PopupHeroDetail
            {
                get { return (PopupHeroDetailViewModel) ViewModelObject; }
            }
            
            protected override void InitializeViewModel(ViewModel model)
            {
                base.InitializeViewModel(model);
                                // The cast throws if the model passed in is not a
                                // PopupHeroDetailViewModel, before any field is copied.
                                var typedViewModel = ((PopupHeroDetailViewModel)model);
                typedViewModel.CharacterVoice = this._CharacterVoice;
                typedViewModel.IsLockButton = this._IsLockButton;
                // A null _HeroAnim gives a null HeroAnim; if the fetched view model is of another
                // type, the as cast also gives null rather than throwing.
                typedViewModel.HeroAnim = this._HeroAnim == null ? null :  ViewService.FetchViewModel(this._HeroAnim) as HeroAnimationViewModel;
                typedViewModel.UserHero = this._UserHero;
            }
            
            public override void Bind()
            {
                // The base binding runs before any of the property and collection bindings below.
                base.Bind();
                 if (_BindIsLockButton)
                {
                    this.BindProperty(PopupHeroDetail.IsLockButtonProperty, IsLockButtonChanged,this._IsLockButtonOnlyWhenChanged);
                } 
                 if (_BindEquips)
                {
                    // EquipsCreateView builds a view for each item, EquipsAdded and EquipsRemoved
                    // are the hooks for those views, and _EquipsParent and _EquipsViewFirst are
                    // passed through unchanged; Skills and PassiveSkills are bound with the same
                    // shape.
                    this.BindToViewCollection(PopupHeroDetail.Equips, EquipsCreateView, EquipsAdded, EquipsRemoved, _EquipsParent, _EquipsViewFirst);
                } 
                 if (_BindHeroAnim)
                {
                    this.BindProperty(PopupHeroDetail.HeroAnimProperty, HeroAnimChanged,this._HeroAnimOnlyWhenChanged);
                } 
                 if (_BindSkills)
                {
                    this.BindToViewCollection(PopupHeroDetail.Skills, SkillsCreateView, SkillsAdded, SkillsRemoved, _SkillsParent, _SkillsViewFirst);
                } 
                 if (_BindCharacterVoice)
                {
                    this.BindProperty(PopupHeroDetail.CharacterVoiceProperty, CharacterVoiceChanged,this._CharacterVoiceOnlyWhenChanged);
                } 
                 if (_BindPassiveSkills)
                {
                    this.BindToViewCollection(PopupHeroDetail.PassiveSkills, PassiveSkillsCreateView, PassiveSkillsAdded, PassiveSkillsRemoved, _PassiveSkillsParent, _PassiveSkillsViewFirst);
                } 
            }
            

              /// <summary>
              /// Empty hook reached through the IsLockButton binding; override it to react to the
              /// new flag value.
              /// </summary>
              public virtual void IsLockButtonChanged (bool arg1)
            {        
            }        
            
            /// <summary>
            /// Default factory for Equips item views: it hands the item's view model to
            /// InstantiateView. The Skills and PassiveSkills factories are identical.
            /// </summary>
            public virtual ViewBase EquipsCreateView (ViewModel viewModel)
            {
                return InstantiateView(viewModel);
            }

            /// <summary>
            /// Empty hook for each Equips item view the collection binding adds; EquipsRemoved is
            /// its counterpart.
            /// </summary>
            public virtual void EquipsAdded (ViewBase view)
            {        
            }

            public virtual void EquipsRemoved (ViewBase view)
            {        
            }        
            
            /// <summary>
            /// Empty hook receiving the HeroAnimationViewModel, which can be null when
            /// InitializeViewModel could not resolve one.
            /// </summary>
            public virtual void HeroAnimChanged (HeroAnimationViewModel arg1)
            {        
            }        
            
            public virtual ViewBase SkillsCreateView (ViewModel viewModel)
            {
                return InstantiateView(viewModel);
            }

            public virtual void SkillsAdded (ViewBase view)
            {        
            }

            public virtual void SkillsRemoved (ViewBase view)
            {        
            }        
            
            public virtual void CharacterVoiceChanged (string arg1)
            {        
            }        
            
            public virtual ViewBase PassiveSkillsCreateView (ViewModel viewModel)
            {
                return InstantiateView(viewModel);
            }

            public virtual void PassiveSkillsAdded (ViewBase view)
            {        
            }

            public virtual void PassiveSkillsRemoved (ViewBase view)
            {        
            }                  

            /// <summary>
            /// Publishes a new LockHeroCommand on the view model's LockHero stream, with the view
            /// model itself as Sender; each Execute method below follows this pattern with its own
            /// command type and stream.
            /// </summary>
            public virtual void ExecuteLockHero()
            {
                PopupHeroDetail.LockHero.OnNext(new LockHeroCommand()
                {
                    Sender = PopupHeroDetail
                });
            }
            
            public virtual void ExecuteOnReviewHero()
            {
                PopupHeroDetail.OnReviewHero.OnNext(new OnReviewHeroCommand()
                {
                    Sender = PopupHeroDetail
                });
            }
            
            public virtual void ExecuteInitPopupCommon()
            {
                PopupHeroDetail.InitPopupCommon.OnNext(new InitPopupCommonCommand()
                {
                    Sender = PopupHeroDetail
                });
            }
            
            public virtual void ExecuteClosePopupCommon()
            {
                PopupHeroDetail.ClosePopupCommon.OnNext(new ClosePopupCommonCommand()
                {
                    Sender = PopupHeroDetail
                });
            }
            
            public virtual void ExecuteOnShowCV()
            {
                PopupHeroDetail.OnShowCV.OnNext(new OnShowCVCommand()
                {
                    Sender = PopupHeroDetail
                });
            }
            
            public virtual void ExecuteChangeLeader()
            {
                PopupHeroDetail.ChangeLeader.OnNext(new ChangeLeaderCommand()
                {
                    Sender = PopupHeroDetail
                });
            }
            
            public virtual void ExecuteShowDescription()
            {
                PopupHeroDetail.ShowDescription.OnNext(new ShowDescriptionCommand()
                {
                    Sender = PopupHeroDetail
                });
            }
            
            /// <summary>
            /// Last of the command publishers: sends a new RemoveFromDeckCommand carrying the view
            /// model as Sender on the RemoveFromDeck stream.
            /// </summary>
            public virtual void ExecuteRemoveFromDeck()
            {
                PopupHeroDetail.RemoveFromDeck.OnNext(new RemoveFromDeckCommand()
                {
                    Sender = PopupHeroDetail
                });
            }

}
