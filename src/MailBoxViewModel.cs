/*
 * Adds CurrentMailType as a plain field, outside the base's registered properties.
 */
using UnityEngine;
using System;

public class MailBoxViewModel : MailBoxViewModelBase
{
    public MailItemType CurrentMailType;
    public MailBoxViewModel(String id) : base(id)
    {
    }
}
