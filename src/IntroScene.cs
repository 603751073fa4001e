/*
 * Runs the title screen from launch until the common scene loads. Awake hooks the first
 * sceneLoaded event to load the start animation and, unless disabled, a Google login panel. Start
 * sets up platform services and creates local folders and the database one frame later. After one
 * second it sends a startup request, whose success is cached in _startupSuccess. A tap passes
 * through OnClick, then terms of use, then StartLoading, Login and LoadCommonScene, with
 * _enableOnClick blocking repeat taps while a step is pending. A Google token from the login panel
 * is first checked against linked accounts.
 */
using System.Collections;
using System.IO;
using com.lanbeto.aya2.flatbuffers.common;
using DG.Tweening;
using JsonFx.Json;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroScene : Singleton<IntroScene>
{
    /// <summary>
    /// Set to true in Start.
    /// </summary>
    public static bool IsShowed;
    public static bool IsPreloaded = false;

    private bool _enableOnClick = true;

    [SerializeField]
    public Transform AnimHolder;

    [SerializeField]
    public GameObject TermsOfUseParent;

    [SerializeField]
    public GameObject LoginGoogleParent;

    [SerializeField]
    public GameObject CustomerSupportParent;

    [SerializeField]
    public ButtonSound ButtonStart;

    [SerializeField]
    public GameObject SystemPopup;

    private GameObject _animContentPrefab;
    private AnimStartGame _animStartGame;
    private TermsOfUse _termsOfUse;
    private LoginGoogle _loginGoogle;
    private CustomerSupport _customerSupport;

    private bool _startupSuccess;
    private string _googleToken;

    /// <summary>
    /// Static, so it is shared by every IntroScene instance for the life of the process; a later
    /// IntroScene skips folder, localization and database setup.
    /// </summary>
    private static bool _initDb;
    private bool _login;
    private bool _loadCommonScene;
    private bool _loadTermOfUse;

    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy, so ReferenceInstance is null before Awake and
    /// after this object is destroyed.
    /// </summary>
    private static IntroScene _referenceInstance;
    public static IntroScene ReferenceInstance
    {
        get
        {
            return _referenceInstance;
        }
    }

    // Use this for initialization
    public void Awake()
    {
        // OnLevelFinishedLoading removes itself on its first call, so the start animation is
        // loaded only once.
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
        _referenceInstance = this;
        Service<HomeService>.Instance.MainScreen = MainScreenEnum.Loading;

        var logCatcher = DebugLogCatcher.Instance;       
    }

    public void OnDestroy()
    {
        _referenceInstance = null;
    }

    public void Start()
    {
        UniRx.MainThreadDispatcher.Initialize();

        AndroidInterface.Instance.SetDebugLog();
        AndroidInterface.Instance.CheckAndRequestPermission();
        AndroidInterface.Instance.SetupNotificationChannel();
        IAPBinding.SetupInappBilling("CustomKernel", "CallbackSetupIAPFinish");

        ButtonStart.DisableSound = true;

        Input.multiTouchEnabled = false;

        IsShowed = true;

        Service<SettingService>.Instance.ApplyAudioSetting();

        var callback = CallbackReceiver.Instance;

        PlayMusic();
        InitButtonSound();

        InitDb();

        // The customer-support panel is built from the stored user ID only once DBManager reports
        // InitUserDataSuccess.
        this.UpdateUntil(() => Singleton<DBManager>.Instance.InitUserDataSuccess, () =>
        {
            var userId = Service<UserMetaService>.Instance.GetUserIdSafely();
            ShowCustomerSupport(userId);
        });

        // The startup request goes out one second after Start; on success it logs the title-screen
        // analytics.
        this.Delay(1f, () =>
        {
            CheckStartup(() =>
            {
                GoogleAnalyticHelper.Instance.LogScreen(GADefine.Screens.Web.ToString());
                GoogleAnalyticHelper.Instance.LogScreenTutorial(FirstTutorialScreen.FIRSTTUTORIAL_TITLE_SCREEN);
            });
        });
    }

    void InitDb()
    {
        if (!_initDb)
        {
            _initDb = true;
            // Folders under persistentDataPath are created before DBManager.Init runs, and
            // localization reloads one second later.
            this.DelayOneFrame(() =>
            {
                InitFolders();
                StartCoroutine(PreloadLocalize());
                Singleton<DBManager>.Instance.Init();
            });
        }
    }

    void ShowCustomerSupport(long userId)
    {
        _customerSupport = UIUtil
            .Clone("Prefabs/CustomerSupport", CustomerSupportParent)
            .GetComponent<CustomerSupport>();
        // A user ID of zero or less produces an empty string, so neither the support panel nor the
        // animation label shows an ID.
        var userIdStr = userId > 0 ? Formatter.FormatUserId(userId) : string.Empty;
        _customerSupport.UserId = userIdStr;

        // The animation is loaded in a separate coroutine and may not exist yet, so the label is
        // written once _animStartGame is set.
        this.UpdateUntil(() => _animStartGame != null, () =>
        {
            var str = userId > 0 ? string.Format("ユーザーID : {0}", userIdStr) : string.Empty;
            Utilities.SetText(_animStartGame.UserId, str, "{0}");
        });
    }

    private void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        // Unsubscribe from event since resources were already loaded
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;

        StartCoroutine(LoadAnimAsync());
    }

    IEnumerator LoadAnimAsync()
    {
        // Waits one frame before loading the animation.
        yield return null;

        if (_animContentPrefab == null)
        {
            ResourceRequest request = Resources.LoadAsync("Prefabs/AnimStartGame");
            yield return request;
            var prefab = request.asset as GameObject;

            _animContentPrefab = Instantiate(prefab);

            if (_animContentPrefab != null)
            {
                _animStartGame = _animContentPrefab.GetComponent<AnimStartGame>();


                // Without AnimHolder the animation hangs under this object, which decides what
                // LoadCommonSceneCo destroys later.
                _animContentPrefab.transform.SetParent(AnimHolder != null ? AnimHolder : transform);

                _animContentPrefab.transform.localScale = Vector3.one * 100;
                _animContentPrefab.transform.localPosition = Vector3.zero;
                _animContentPrefab.SetActive(true);

                if (_animStartGame != null && _animStartGame.SprBackground != null)
                {
                    Utilities.SetText(_animStartGame.TxtVersion, "Ver." + Application.version, "{0}");

                    var spr = _animStartGame.SprBackground.sprite;
                    if (spr != null && spr.texture == null)
                        Debug.LogError("lose texture and load backup");
                }

                if (!Service<UserMetaService>.Instance.DisableLoginGoogle)
                {
                    _loginGoogle = UIUtil
                        .Clone("Prefabs/LoginGoogle", LoginGoogleParent)
                        .GetComponent<LoginGoogle>();
                    ShowLoginButton();
                }
            }
        }
    }

    void ShowLoginButton()
    {
        if (_loginGoogle != null)
        {
            _loginGoogle.Show();

            // The handler clears itself so only the first success is handled; ResetLoginGoogle
            // calls ShowLoginButton again, which attaches a fresh handler.
            _loginGoogle.OnLoginSuccess = (token) =>
            {
                _loginGoogle.OnLoginSuccess = null;

                _googleToken = token;
                _enableOnClick = false;
                // The start button is locked and the Gmail check waits until the intro animation
                // reports done.
                this.UpdateUntil(IsAnimDone, CheckEmail);
            };
        }
    }

    /// <summary>
    /// After the first success, later calls run onSuccess at once with no request. Until a response
    /// arrives, each call sends its own request. On error onSuccess never runs and the start button
    /// is unlocked.
    /// </summary>
    void CheckStartup(System.Action onSuccess)
    {
        if (_startupSuccess)
        {
            onSuccess.Execute();
        }
        else
        {
            var request = new StartupRequest();
            request.AutoRetryOneTime();
            request.Request<StartupResponse>(response =>
            {
                AutoCreateInstance<RealtimeManager>.Instance.Init();
                Singleton<TimeManager>.Instance.UpdateTime(response.CurrentTime, response.Timezone);
                _startupSuccess = true;

                onSuccess.Execute();
            },
            error =>
            {
                _enableOnClick = true;
            });
        }
    }

    void InitFolders()
    {
        var dataPath = Application.persistentDataPath;

        InitFolder(Path.Combine(dataPath, "db"));
        InitFolder(Path.Combine(dataPath, "files"));
    }
    /// <summary>
    /// Does nothing if the directory already exists.
    /// </summary>
    void InitFolder(string path)
    {
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    void PlayMusic()
    {
        AudioManager.Instance.PlayLocalMusic("Title");
    }

    IEnumerator PreloadLocalize()
    {
        yield return new WaitForSeconds(1f);
        Singleton<Localize>.Instance.ReloadStreamingAsset();
        yield break;
    }

    public void OnClick()
    {
        // Taps during a request retry are ignored without using up _enableOnClick.
        if (BaseRequest.IsInRetry)
            return;

        if (IsAnimDone() && _enableOnClick)
        {
            // Locked before any work starts; it is unlocked by closing the terms, a startup error,
            // or ResetLoginGoogle.
            _enableOnClick = false;

            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.PlayLocalSound("ButtonClick");
            }

            OnClickStart();
        }
    }

    void OnClickStart()
    {
        if (Service<UserMetaService>.Instance.AcceptTermOfUse)
        {
            StartLoading();
        }
        else
        {
            ShowTermsOfUse();
        }
    }
    void ShowTermsOfUse()
    {
        // The terms prefab is loaded at most once; later calls only reactivate the same instance
        // once it exists.
        if (!_loadTermOfUse)
        {
            _loadTermOfUse = true;
            StartCoroutine(LoadTermsOfUse());
        }

        this.UpdateUntil(() => _termsOfUse != null, () =>
        {
            if (_termsOfUse != null)
            {
                _termsOfUse.gameObject.SetActive(true);
            }
        });
    }
    IEnumerator LoadTermsOfUse()
    {
        ResourceRequest request = Resources.LoadAsync("IntroScene/TermsOfUse");
        yield return request;
        var prefab = request.asset as GameObject;
        _termsOfUse = UIUtil.Clone(prefab, TermsOfUseParent).GetComponent<TermsOfUse>();

        // CheckStartup is used here only to log the terms screen after startup succeeds.
        CheckStartup(() =>
        {
            GoogleAnalyticHelper.Instance.LogScreenTutorial(FirstTutorialScreen.FIRSTTUTORIAL_TERMS_OF_USE);
        });

        // Closing the terms unlocks the start button so a new tap can reopen them.
        _termsOfUse.OnClickCloseAction = () =>
        {
            _enableOnClick = true;
        };

        // Accepting removes the panel, saves acceptance so OnClickStart skips the terms next time,
        // and moves on to login.
        _termsOfUse.OnClickOkAction = () =>
        {
            if (_termsOfUse != null)
            {
                Destroy(_termsOfUse.gameObject);
            }
            Service<UserMetaService>.Instance.AcceptTermOfUse = true;
            StartLoading();
        };
    }

    void CheckEmail()
    {
        _enableOnClick = false; //wait for check

        CheckStartup(() =>
        {
            var check = new CheckGmailRequest() { GoogleToken = _googleToken };
            check.Request<CheckGmailResponse>(response =>
                {
                    // A linked account needs confirmation: yes continues as a normal start, and no
                    // drops the token and shows the login button again.
                    if (response.IsGmailLinked())
                    {
                        var userId = Formatter.FormatUserId(response.UserId);
                        var message = string.Format("このGmailにすでに連携されたアカウントがあります。\nこのアカウントでプレイしますか？\n<color=#FF0000FF>ユーザー名：</color>\n{0}\n<color=#FF0000FF>ユーザーID：</color>\n{1}\n<color=#FF0000FF>Google アカウント：</color>\n{2}"
                            , response.Nickname
                            , userId
                            , response.Email);
                        RequestHelper.Confirm(message, TextAlign.Left, () =>
                        {
                            OnClickStart();
                        }, () =>
                        {
                            ResetLoginGoogle();
                        });
                    }
                    else
                    {
                        OnClickStart();
                    }
                }, error =>
                {
                    // A failed Gmail check drops the token, so the start button falls back to the
                    // no-token login.
                    ResetLoginGoogle();
                });
        });
    }

    void ResetLoginGoogle()
    {
        // An empty token makes Login take the no-token branch.
        _googleToken = string.Empty;
        _enableOnClick = true;
        ShowLoginButton();
    }

    void StartLoading()
    {
        // Login runs only after DBManager reports InitUserDataSuccess.
        this.UpdateUntil(() => Singleton<DBManager>.Instance.InitUserDataSuccess
            , Login);
    }

    void Login()
    {
        CheckStartup(() =>
        {
            // One-shot guard: Login can be reached more than once, but only the first call sends a
            // login.
            if (!_login)
            {
                _login = true;

                if (string.IsNullOrEmpty(_googleToken))
                {
                    // With no Google token, login uses an empty token and goes straight to the
                    // common scene.
                    Service<UserMetaService>.Instance.Login(string.Empty, (nickname, email) =>
                    {
                        LoadCommonScene();
                    }, OnLoginError);
                }
                else
                {
                    Service<UserMetaService>.Instance.Login(_googleToken, (nickname, email) =>
                    {
                        var userId = Service<UserMetaService>.Instance.GetUserId();
                        var userIdStr = Formatter.FormatUserId(userId);

                        // With a token, the completion message leaves out the nickname line when
                        // the nickname is empty, and the common scene loads from the message's
                        // callback.
                        var message = string.IsNullOrEmpty(nickname) ?
                            string.Format("プレイデータの連携が完了しました。\n<color=#FF0000FF>ユーザーID：</color>\n{0}\n<color=#FF0000FF>Google アカウント：</color>\n{1}"
                            , userIdStr
                            , email) :
                            string.Format("プレイデータの連携が完了しました。\n<color=#FF0000FF>ユーザー名：</color>\n{0}\n<color=#FF0000FF>ユーザーID：</color>\n{1}\n<color=#FF0000FF>Google アカウント：</color>\n{2}"
                            , nickname
                            , userIdStr
                            , email);
                        RequestHelper.ShowMessage(message, TextAlign.Left, () =>
                        {
                            LoadCommonScene();
                        });
                    }, OnLoginError);
                }
            }
        });
    }

    /// <summary>
    /// Every login error ends in SystemUtil.Reset; the status code is not examined.
    /// </summary>
    void OnLoginError(StatusCode error)
    {
        SystemUtil.Reset();
    }

    void LoadCommonScene()
    {
        // One-shot guard so the common scene is loaded additively only once.
        if (!_loadCommonScene)
        {
            _loadCommonScene = true;

            if (_loginGoogle != null && _loginGoogle.gameObject != null)
            {
                _loginGoogle.gameObject.SetActive(false);
            }
            if (_customerSupport != null && _customerSupport.gameObject != null)
            {
                _customerSupport.gameObject.SetActive(false);
            }

            StartCoroutine(LoadCommonSceneCo());
        }
    }
    bool IsAnimDone()
    {
        return _animStartGame != null && _animStartGame.IsAnimDone;
    }

    IEnumerator LoadCommonSceneCo()
    {
        yield return new WaitForEndOfFrame();

        // Loaded additively, so this scene stays loaded; only the animation objects are destroyed
        // afterward.
        var async = SceneManager.LoadSceneAsync("CommonScene", LoadSceneMode.Additive);
        yield return async;
        while (!async.isDone)
        {
            async.allowSceneActivation = false;
        }
        async.allowSceneActivation = true;

        // Destroying AnimHolder also removes the animation parented under it; without a holder,
        // only the animation instance is destroyed.
        if (AnimHolder != null)
        {
            GameUtil.DestroyObj(AnimHolder.gameObject, true, true, true);
        }
        else
        {
            GameUtil.DestroyObj(_animContentPrefab, true, true, true);
        }
        _animContentPrefab = null;
    }

    void InitButtonSound()
    {
        // These are static callbacks, so the sounds apply to every ButtonSound, ButtonSoundCancel
        // and AnimButton. AnimButton types other than Normal and Back play nothing.
        ButtonSound.OnClickSound = () =>
        {
            AudioManager.Instance.PlayLocalSound("ButtonClick");
        };
        ButtonSoundCancel.OnClickSound = () =>
        {
            AudioManager.Instance.PlayLocalSound("ButtonCancel");
        };
        AnimButton.PlaySoundAction = (button) =>
        {
            switch (button.ButtonType)
            {
                case AnimButton.ButtonTypeEnum.Normal:
                    AudioManager.Instance.PlayLocalSound("ButtonClick");
                    break;
                case AnimButton.ButtonTypeEnum.Back:
                    AudioManager.Instance.PlayLocalSound("ButtonCancel");
                    break;
            }
        };
    }
}
