/*
 * Resets client-side session state, typically before returning to the intro scene. Reset first
 * advances the session counter exposed by SessionId. It then stops pending purchase processing,
 * coroutines and realtime clients, clears the auth token, pools and flags, and destroys the
 * kernel. Asset cache cleanup is deferred by five frames.
 */
using Spine.Unity;
using uFrame.Kernel;
using UnityEngine;

public static class SystemUtil
{
    /// <summary>
    /// Starts at 1 and only changes through NewSessionId, which adds one on each Reset, so a value
    /// read before a Reset differs from any read after it.
    /// </summary>
    private static int _sessionId = 1;

    public static int SessionId
    {
        get
        {
            return _sessionId;
        }
    }

    private static void NewSessionId()
    {
        _sessionId++;
    }

    public static void Reset()
    {
        NewSessionId();
        // IAPManager
        IAPManager.Instance.StopProcessPending();
        // The whole GameObject holding GameManager is destroyed, not just the component; skipped
        // when none exists in the scene.
        GameManager gameManager = GameObject.FindObjectOfType<GameManager>();
        if (gameManager != null)
        {
            GameObject.Destroy(gameManager.gameObject);
        }
        // AutoCreateInstance<RunController> で管理しているCoroutine
        AutoCreateInstance<RunController>.Instance.StopAllCoroutines();

        if (SimpleLayer.Instance != null)
        {
            SimpleLayer.Instance.ForceDestroy();
        }

        LoadingScreen.IsuFrameInited = false;

        HeaderHelper.Token = string.Empty;

        Service<BadgeNumService>.Instance.CleanEvent();
        BattleManager.Instance.Kick();

        if (uFrameKernel.Instance != null)
        {
            uFrameKernel.Instance.ClearUnUsedInstances();
        }

        ResourceManager.Instance.ClearObjectPool();

        Singleton<ConversationManager>.Instance.Reset();

        ButtonCommon.Reset();

        Service<ApiRealtimeClient>.Instance.Block();
        Service<BattleRealtimeClient>.Instance.Block();
        Service<ChatRealtimeClient>.Instance.Block();

        SocketRequest.Reset();

        RealtimeHelper.AlreadyShowResetPopup = false;

        EventSystemManager.Instance.Reset();

        // Runs after the services and event system above are reset, so they are cleared while the
        // kernel still exists.
        uFrameKernel.DestroyKernel("IntroScene");

        // Releaseアセットバンドル
        Runner.DelayFrame(5, () =>
        {
                // Runs five frames after Reset returns, so it comes after ReleaseInstances and
                // RequestHelper.Reset below.
                AssetLoaderManager.Instance.DestroyCacheAllStronger();
                AssetLoaderManager.Instance.RemoveDontClearSkeletons();
        });

        // Called after the delayed cache cleanup is scheduled but before it fires.
        Service.ReleaseInstances();

        RequestHelper.Reset();
    }
}
