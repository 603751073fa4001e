/*
 * Registers the six quest controllers with the dependency container. Each controller property can
 * be injected. If nothing was injected, the getter creates the controller through the container on
 * first read and caches it in its backing field. LoadAsync is a coroutine that yields before each
 * pair of registrations, spreading the six registrations over three steps. Load itself does
 * nothing.
 */
using System.Collections;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

public partial class QuestSubSystemLoaderBase : uFrame.Kernel.SystemLoader
{
    /// <summary>
    /// Null until an instance is injected or the getter first creates one.
    /// </summary>
    private QuestNewbieController _QuestNewbieController;
    
    /// <summary>
    /// The setter lets injection supply the controller; the getter only creates one when the field
    /// is still null.
    /// </summary>
    [Inject]
        public virtual QuestNewbieController QuestNewbieController
        {
            get
            {
                if (_QuestNewbieController == null)
                {
                    // If the container returns another type, as yields null and the field stays
                    // null, so the next read tries again.
                    _QuestNewbieController = Container.CreateInstance(typeof(QuestNewbieController)) as QuestNewbieController;
                }
                return _QuestNewbieController;
            }
            set
            {
                _QuestNewbieController = value;
            }
        }
    
    private QuestAchievementController _QuestAchievementController;
    
    [Inject]
        public virtual QuestAchievementController QuestAchievementController
        {
            get
            {
                if (_QuestAchievementController == null)
                {
                    _QuestAchievementController = Container.CreateInstance(typeof(QuestAchievementController)) as QuestAchievementController;
                }
                return _QuestAchievementController;
            }
            set
            {
                _QuestAchievementController = value;
            }
        }
    
    private QuestMenuController _QuestMenuController;
    
    [Inject]
        public virtual QuestMenuController QuestMenuController
        {
            get
            {
                if (_QuestMenuController == null)
                {
                    _QuestMenuController = Container.CreateInstance(typeof(QuestMenuController)) as QuestMenuController;
                }
                return _QuestMenuController;
            }
            set
            {
                _QuestMenuController = value;
            }
        }
    
    private QuestItemController _QuestItemController;
    
    [Inject]
        public virtual QuestItemController QuestItemController
        {
            get
            {
                if (_QuestItemController == null)
                {
                    _QuestItemController = Container.CreateInstance(typeof(QuestItemController)) as QuestItemController;
                }
                return _QuestItemController;
            }
            set
            {
                _QuestItemController = value;
            }
        }
    
    private QuestSPMissionController _QuestSPMissionController;
    
    [Inject]
        public virtual QuestSPMissionController QuestSPMissionController
        {
            get
            {
                if (_QuestSPMissionController == null)
                {
                    _QuestSPMissionController = Container.CreateInstance(typeof(QuestSPMissionController)) as QuestSPMissionController;
                }
                return _QuestSPMissionController;
            }
            set
            {
                _QuestSPMissionController = value;
            }
        }
    
    private ClearQuestController _ClearQuestController;
    
    [Inject]
        public virtual ClearQuestController ClearQuestController
        {
            get
            {
                if (_ClearQuestController == null)
                {
                    _ClearQuestController = Container.CreateInstance(typeof(ClearQuestController)) as ClearQuestController;
                }
                return _ClearQuestController;
            }
            set
            {
                _ClearQuestController = value;
            }
        }
    
        public override void Load()
        {
        }
    
        /// <summary>
        /// Each yield return null pauses the coroutine, in Unity for one frame, before the next
        /// pair is registered.
        /// </summary>
        public override IEnumerator LoadAsync()
        {
            yield return null;
            // Reading the property here creates the controller if none was injected, so
            // registration never depends on injection having run.
            Container.RegisterController<QuestNewbieController>(this.QuestNewbieController);
            Container.RegisterController<QuestAchievementController>(this.QuestAchievementController);
            
            yield return null;
            Container.RegisterController<QuestMenuController>(this.QuestMenuController);
            Container.RegisterController<QuestItemController>(this.QuestItemController);
            
            yield return null;
            Container.RegisterController<QuestSPMissionController>(this.QuestSPMissionController);
            Container.RegisterController<ClearQuestController>(this.ClearQuestController);
            
        }
}
