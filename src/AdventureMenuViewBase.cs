/*
 * Binds a view to an AdventureMenuViewModel and turns user actions into commands on it. Each of
 * the three Execute methods builds a fresh command, sets its Sender to the bound view model and
 * pushes it into the matching signal on that view model. The Bind and InitializeViewModel
 * overrides add nothing beyond the base.
 */
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using UniRx;
using uFrame.MVVM.ViewModels;
// ReSharper disable ArrangeThisQualifier
// ReSharper disable RedundantNameQualifier
// ReSharper disable InconsistentNaming

// View Declaration
public class AdventureMenuViewBase : uFrame.MVVM.Views.ViewBase {
        public AdventureMenuViewBase() :
                base() {
        }
        #region Properties
        
            public override string DefaultIdentifier
            {
                get { return base.DefaultIdentifier; }
            }
            
            public override System.Type ViewModelType {
        
                get {
                    return typeof(AdventureMenuViewModel);
                }
            }
            public AdventureMenuViewModel AdventureMenu {
                get {
                    // If ViewModelObject is of another type, this cast throws
                    // InvalidCastException; if it is null, the result is null.
                    return ((AdventureMenuViewModel)base.ViewModelObject);
                }
            }
        #endregion
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            
        }
        public override void Bind() {
            base.Bind();
            
        }

        public virtual void ExecuteOpenDungeon()
        {
            // With no view model bound, AdventureMenu is null and reading OpenDungeon throws
            // NullReferenceException, and the same holds for the other two Execute methods.
            AdventureMenu.OpenDungeon.OnNext(new OpenDungeonCommand()
                {
                    Sender = AdventureMenu
                });
        }

        public virtual void ExecuteOpenTower()
        {
            AdventureMenu.OpenTower.OnNext(new OpenTowerCommand()
                {
                    Sender = AdventureMenu
                });
        }

        public virtual void ExecuteOpenAdventure()
        {
            AdventureMenu.OpenAdventure.OnNext(new OpenAdventureCommand()
                {
                    Sender = AdventureMenu
                });
        }
    }
