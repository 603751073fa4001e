/*
 * A MonoBehaviour that registers the first instance to wake as Instance and keeps it across scene
 * loads. Every Awake, later duplicates included, applies the start resolution through
 * SettingService. Instance is null until an Awake has run.
 */
using UnityEngine;

public class SettingManager : MonoBehaviour
{
    #region Variables

    private static SettingManager instance;

    #endregion

    #region Properties

    public static SettingManager Instance
    {
        get
        {
            return instance;
        }
    }
    #endregion

    #region Public methods
    #endregion

    #region Private methods
    #endregion

    #region Events

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            //  do not destroy when load scene.
            DontDestroyOnLoad(gameObject);
        }

        Service<SettingService>.Instance.ApplyResolutionOnStart();
    }

    #endregion

    #region Coroutines

    #endregion
}
