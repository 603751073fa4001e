/*
 * Creates the four mail-related controllers and registers them with the dependency container. Each
 * controller property is marked for injection. When a property is still null on read, it builds
 * its instance through the container and caches it, so later reads return the same object.
 * LoadAsync reads the properties in two pairs with yield points before, between and after them,
 * and registers each controller under its own type. Load does nothing.
 */
using System.Collections;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  MailBoxSubSystemLoaderBase : uFrame.Kernel.SystemLoader
{

    SummonTicketRewardController _SummonTicketRewardController;
    MailItemController _MailItemController;
    MailBoxConfirmController _MailBoxConfirmController;
    MailBoxController _MailBoxController;
    

    [uFrame.IOC.Inject]
    public virtual SummonTicketRewardController SummonTicketRewardController
    {
        get {
            // A value set through injection or the setter takes precedence; CreateInstance runs
            // only while the field is still null, as on the first read in LoadAsync.
            if ((_SummonTicketRewardController == null)) {
                // The as cast turns an unexpected result into null, and the null field makes the
                // next read try creation again.
                _SummonTicketRewardController = (this.Container.CreateInstance(typeof(SummonTicketRewardController), new object[0]) as SummonTicketRewardController);
            }
            return _SummonTicketRewardController;
        }
        set {
            _SummonTicketRewardController = value;
        }
    }
    
    [uFrame.IOC.Inject]
    public virtual MailItemController MailItemController
    {
        get {
            if ((_MailItemController == null)) {
                _MailItemController = (this.Container.CreateInstance(typeof(MailItemController), new object[0]) as MailItemController);
            }
            return _MailItemController;
        }
        set {
            _MailItemController = value;
        }
    }
    
    [uFrame.IOC.Inject]
    public virtual MailBoxConfirmController MailBoxConfirmController
    {
        get {
            if ((_MailBoxConfirmController == null)) {
                _MailBoxConfirmController = (this.Container.CreateInstance(typeof(MailBoxConfirmController), new object[0]) as MailBoxConfirmController);
            }
            return _MailBoxConfirmController;
        }
        set {
            _MailBoxConfirmController = value;
        }
    }
    
    [uFrame.IOC.Inject]
    public virtual MailBoxController MailBoxController
    {
        get {
            if ((_MailBoxController == null)) {
                _MailBoxController = (this.Container.CreateInstance(typeof(MailBoxController), new object[0]) as MailBoxController);
            }
            return _MailBoxController;
        }
        set {
            _MailBoxController = value;
        }
    }
    
    public override void Load() {
    }
    
    public override IEnumerator LoadAsync() {
        // Yields once before registering anything; the sequence yields three times in total.
        yield return null;
        this.Container.RegisterController<SummonTicketRewardController>(this.SummonTicketRewardController);
        this.Container.RegisterController<MailItemController>(this.MailItemController);
        yield return null;
        this.Container.RegisterController<MailBoxConfirmController>(this.MailBoxConfirmController);
        this.Container.RegisterController<MailBoxController>(this.MailBoxController);
        yield return null;
    }
}
