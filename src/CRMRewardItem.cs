using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reward row of the CRM detail popup: the partner trigger's name and description, and a mark
/// when the player has received its reward.
/// </summary>
public class CRMRewardItem : MonoBehaviour
{
    public Text Name;
    public Text Description;
    public GameObject Received;

    public void Init(MasterCRMPartnerTrigger trigger, bool didReceived)
    {
        if (Name != null) Name.text = trigger.Name;
        if (Description != null) Description.text = trigger.Description;
        if (Received != null) Received.SetActive(didReceived);
    }
}
