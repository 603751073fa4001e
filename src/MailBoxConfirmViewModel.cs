/*
 * A concrete confirm view model that only forwards its id to the base.
 */
using UnityEngine;
using System;

public class MailBoxConfirmViewModel : MailBoxConfirmViewModelBase
{
    public MailBoxConfirmViewModel(String id) : base(id)
    {
    }
}
