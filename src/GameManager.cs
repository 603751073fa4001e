using System.Collections;
using UnityEngine;

/// <summary>
/// Lives for the user's session (SystemUtil.Reset destroys it). While stamina auto-increase is on,
/// the stamina and arena keys recharged over time are added every second; a battle turns it off.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public bool IsAutoIncreaseStamina { get; set; }

    Coroutine _increaseStamina;

    /// <summary>
    /// Starts the recharge once the user's data is loaded; calling it again restarts it.
    /// </summary>
    public void Init()
    {
        IsAutoIncreaseStamina = true;
        if (_increaseStamina != null)
        {
            StopCoroutine(_increaseStamina);
        }
        _increaseStamina = StartCoroutine(IncreaseStamina());
    }

    IEnumerator IncreaseStamina()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            if (IsAutoIncreaseStamina)
            {
                Service<UserInfoService>.Instance.InitStamina();
            }
        }
    }
}
