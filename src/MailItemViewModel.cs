/*
 * Adds a UserMail record and a MailBoxViewModel reference, neither registered as bindable.
 */
using UnityEngine;

public class MailItemViewModel : MailItemViewModelBase
{
    public MailItemViewModel(string id) : base(id)
    {
    }

    public UserMail Master { get; set; }

    public MailBoxViewModel MailBoxRef { get; set; }
}
