/*
 * Creates four formation controllers through the container and registers them as controllers
 * during asynchronous loading. Each property creates its controller on first read, unless
 * injection or the setter supplied one first, so the instance that gets registered is the one the
 * property returns later. LoadAsync registers the controllers in pairs and pauses between steps.
 * Load does nothing here, so all registration happens in LoadAsync.
 */
using System.Collections;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.MVVM;

public class FormationSubSystemLoaderBase : SystemLoader {
    
    /// <summary>
    /// These backing fields stay null until they are injected, set, or first read through their
    /// property.
    /// </summary>
    private FormationSpineController _FormationSpineController;
    private HeroFormationController _HeroFormationController;
    private UpgradeFormationController _UpgradeFormationController;
    private FormationController _FormationController;
    
    /// <summary>
    /// Injection may fill the field first; otherwise the getter builds the controller with
    /// Container.CreateInstance. Because of the 'as' cast, an object of another type leaves the
    /// field null, and the next read tries to create it again.
    /// </summary>
    [InjectAttribute]
    public virtual FormationSpineController FormationSpineController {
        get {
            if ((this._FormationSpineController == null)) {
                this._FormationSpineController = (this.Container.CreateInstance(typeof(FormationSpineController)) as FormationSpineController);
            }
            return this._FormationSpineController;
        }
        set {
            this._FormationSpineController = value;
        }
    }
    
    [InjectAttribute]
    public virtual HeroFormationController HeroFormationController {
        get {
            if ((this._HeroFormationController == null)) {
                this._HeroFormationController = (this.Container.CreateInstance(typeof(HeroFormationController)) as HeroFormationController);
            }
            return this._HeroFormationController;
        }
        set {
            this._HeroFormationController = value;
        }
    }
    
    [InjectAttribute]
    public virtual UpgradeFormationController UpgradeFormationController {
        get {
            if ((this._UpgradeFormationController == null)) {
                this._UpgradeFormationController = (this.Container.CreateInstance(typeof(UpgradeFormationController)) as UpgradeFormationController);
            }
            return this._UpgradeFormationController;
        }
        set {
            this._UpgradeFormationController = value;
        }
    }
    
    [InjectAttribute]
    public virtual FormationController FormationController {
        get {
            if ((this._FormationController == null)) {
                this._FormationController = (this.Container.CreateInstance(typeof(FormationController)) as FormationController);
            }
            return this._FormationController;
        }
        set {
            this._FormationController = value;
        }
    }
    
    public override void Load() {
    }
    
    /// <summary>
    /// Each yield of null pauses the enumerator, so registration is spread over its resumptions:
    /// spine and hero controllers first, then upgrade and formation controllers, then one final
    /// pause.
    /// </summary>
    public override IEnumerator LoadAsync() {
        yield return null;
        // Reading the property here creates the controller if none was injected, so the container
        // and this loader share a single instance.
        this.Container.RegisterController<FormationSpineController>(this.FormationSpineController);
        this.Container.RegisterController<HeroFormationController>(this.HeroFormationController);
        yield return null;
        this.Container.RegisterController<UpgradeFormationController>(this.UpgradeFormationController);
        this.Container.RegisterController<FormationController>(this.FormationController);
        yield return null;
    }
}
