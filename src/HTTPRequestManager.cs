/*
 * Wraps UniRx's ObservableWWW so callers can issue GET and POST requests, download resources and
 * files, and load Spine skeleton data, all through one lazily created shared instance. Each public
 * request method builds an observable, applies a timeout of _timeOut seconds, and then either
 * subscribes to it, returning an IDisposable, or runs it as a Unity coroutine, returning a
 * Coroutine. Successful responses go through private OnSuccess helpers to the caller's callback.
 * Failures go through OnError or OnErrorDownload, which map the exception to an Error value.
 * Download variants hand the response bytes to an Observable.Start task that writes them under
 * PathHelper.FilePath only when no file already exists at that path. When a progress callback is
 * given, a ScheduledNotifier subscribed to that callback is created and passed along with the
 * request.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using Spine.Unity;

public class HTTPRequestManager
{
    /// <summary>
    /// UnityWebWrapper compares the end of a URL against these suffixes to choose the kind of web
    /// request. EndsWith is case-sensitive here, so a URL ending in ".AB" falls through to the
    /// texture request.
    /// </summary>
    public const string ASSET_BUNDLE_EXTENSION = ".ab";
    public const string MP3_EXTENSION = ".mp3";
    
    /// <summary>
    /// Backing field for Instance; it is created on first access and never reset.
    /// </summary>
    private static HTTPRequestManager _instance;
    /// <summary>
    /// Matches the first run of digits in a string. ErrorCode uses it to pull a numeric code out of
    /// an error message.
    /// </summary>
    public readonly Regex r = new Regex (@"\d+");

    public int LastStatusCode;

    /// <summary>
    /// Timeout in seconds, applied through Timeout to every ObservableWWW request chain built here.
    /// It is set only in the constructor.
    /// </summary>
    private int _timeOut;

    /// <summary>
    /// Protected, so outside code must go through Instance, while subclasses can still construct.
    /// </summary>
    protected HTTPRequestManager ()
    {
        _timeOut = 10;
    }

    /// <summary>
    /// Creates the shared instance on the first read and returns that same object on every later
    /// read.
    /// </summary>
    public static HTTPRequestManager Instance
    {
        get {
            if (_instance == null) {
                _instance = new HTTPRequestManager ();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Turns an error message into an Error value by parsing the first digit run and casting it,
    /// but only when Error defines that number. For example, "404 Not Found" yields 404, which
    /// becomes (Error)404 only if Error has a member with that value. A message with no digits, a
    /// number Error does not define, or a digit run too long for Int32 (TryParse fails) all map to
    /// CONNECTION. The error must not be null, because Regex.Match throws on null input.
    /// </summary>
    private Error ErrorCode (string error)
    {
        int intError;
        var isEnumError = Int32.TryParse (r.Match(error).Value, out intError);

        if (isEnumError && Enum.IsDefined (typeof(Error), intError)) {
            return (Error)intError;
        }
        return Error.CONNECTION;
    }

    /// <summary>
    /// Hands the response body, decoded as text, to the caller. With a null callback the result is
    /// dropped.
    /// </summary>
    private void OnSuccess (WWW www, Action<string> successCallback)
    {
        if (successCallback != null) {
            successCallback (www.text);
        }
    }

    /// <summary>
    /// Same as OnSuccess, but passes the raw response bytes instead of text.
    /// </summary>
    private void OnSuccessWithData (WWW www, Action<byte[]> successCallback)
    {
        if (successCallback != null) {
            successCallback (www.bytes);
        }
    }

    private void OnSuccessDownloadFile (string path, long id, WWW www, Action<string> successCallback, Action<long, Error, string> onError)
    {
        var data = www.bytes;
        Observable.Start (() => {
            WriteFile (successCallback, onError, new object[] { data, id, path });
        }).Subscribe ();
    }

    /// <summary>
    /// Schedules the write of the bytes to path and then calls successCallback at once, without
    /// waiting for the write. The file may therefore not be on disk yet when the callback runs.
    /// </summary>
    private void OnSuccessDownloadResource (string path, long id, WWW www, Action<long, WWW> successCallback)
    {
        var data = www.bytes;
        Observable.Start (() => {
            WriteResource (new object[] { data, id, path });
        }).Subscribe ();
        if (successCallback != null) {
            successCallback (id, www);
        }
    }

    /// <summary>
    /// UnityWebRequest form of the method above: the bytes come from the download handler, and the
    /// callback again runs before the scheduled write completes.
    /// </summary>
    private void OnSuccessDownloadResource (string path, long id, UnityWebRequest www,
        Action<long, UnityWebRequest> successCallback)
    {
        var data = www.downloadHandler.data;
        Observable.Start (() => {
            WriteResource (new object[] { data, id, path });
        }).Subscribe ();
        if (successCallback != null) {
            successCallback (id, www);
        }
    }

    /// <summary>
    /// Passes the finished request straight through without writing anything to disk. The path
    /// argument is accepted but not used.
    /// </summary>
    private void OnSuccessGetResource (string path, long id, WWW www, Action<long, WWW> successCallback)
    {
        if (successCallback != null) {
            successCallback (id, www);
        }
    }

    /// <summary>
    /// UnityWebRequest form of the pass-through above.
    /// </summary>
    private void OnSuccessGetResource (string path, long id, UnityWebRequest www, Action<long, UnityWebRequest> successCallback)
    {
        if (successCallback != null) {
            successCallback (id, www);
        }
    }

    /// <summary>
    /// Forwards the id and the bytes to the callback when one is given.
    /// </summary>
    private void OnSuccessWriteFile (long id, byte[] data, Action<long, byte[]> successCallback)
    {
        if (successCallback != null) {
            successCallback (id, data);
        }
    }

    /// <summary>
    /// Maps a download failure to an Error plus detail text. A WWWErrorException (an error
    /// response) gives ErrorCode of its error string plus the response body. An exception whose
    /// message equals the timeout text exactly gives TIME_OUT. Anything else gives CONNECTION with
    /// an empty string. The type check uses exact equality, so a subclass of WWWErrorException
    /// would fall through to the later branches.
    /// </summary>
    private void OnErrorDownload (long id, Exception e, Action<long, Error, string> onError)
    {
        if (onError != null) {
            if (e.GetType () == typeof(WWWErrorException)) {
                var www = (WWWErrorException)e;
                onError (id, ErrorCode (www.WWW.error), www.WWW.text);
            } else if (e.Message == "The operation has timed-out.") {
                onError (id, Error.TIME_OUT, e.Message);
            } else {
                onError (id, Error.CONNECTION, string.Empty);
            }
        }
    }

    /// <summary>
    /// Same mapping as OnErrorDownload, for callbacks that carry no resource id.
    /// </summary>
    private void OnError (Exception e, Action<Error, string> onError)
    {
        if (onError != null) {
            if (e.GetType () == typeof(WWWErrorException)) {
                var www = (WWWErrorException)e;
                onError (ErrorCode (www.WWW.error), www.WWW.text);
            } else if (e.Message == "The operation has timed-out.") {
                onError (Error.TIME_OUT, e.Message);
            } else {
                onError (Error.CONNECTION, string.Empty);
            }
        }
    }

    /// <summary>
    /// Unpacks the object array built by OnSuccessDownloadFile, in the fixed order bytes, id, path;
    /// any other order breaks the casts. Both the success callback and the error log are passed to
    /// ThreadManager.ForceRunMainThread rather than being called directly from this task.
    /// </summary>
    private void WriteFile (Action<string> successCallback, Action<long, Error, string> onError, object o)
    {
        object[] objects = o as object[];
        byte[] data = objects [0] as byte[];
        // The id arrives boxed as a long, and ToString gives its decimal form; for example 42
        // becomes "42", which is the value successCallback receives.
        string rs = objects [1].ToString ();
        string path = objects [2] as string;
        try {
            // An existing file at path counts as done, so a repeated download never overwrites it,
            // and success is still reported.
            if (!File.Exists (path)) {
                File.WriteAllBytes (path, data);
                data = null;

                if (!File.Exists (path)) {
                }
            }
            // successCallback is invoked with no null check, so callers of DownloadFile and
            // DownloadFileAsCoroutine must supply onComplete.
            ThreadManager.Instance.ForceRunMainThread (() => {
                successCallback (rs);
            }, 0);
        } catch (Exception ex) {
            ThreadManager.Instance.ForceRunMainThread (() => {
                Debug.LogError ("Download error" + rs + "errorStr" + ex.Message);
            }, 0);
        }
        data = null;
    }

    /// <summary>
    /// The same skip-if-exists write as WriteFile, but the id slot is ignored and every exception
    /// is swallowed silently.
    /// </summary>
    private void WriteResource (object o)
    {
        object[] objects = o as object[];
        byte[] data = objects [0] as byte[];
        string path = objects [2] as string;
        try {
            if (!File.Exists (path)) {
                File.WriteAllBytes (path, data);
                data = null;

                if (!File.Exists (path)) {
                }
            }
        } catch {
        }
        data = null;
    }

    /// <summary>
    /// Requests url and returns the WWW to onComplete without writing it to disk. Disposing the
    /// returned subscription unsubscribes, after which neither callback runs.
    /// </summary>
    public IDisposable FetchResource (long resourceId, string url, string filename, string checksum, Action<long, WWW> onComplete, Action<long, Error, string> onError, 
        Dictionary<string, string> headers = null, Action<float> callbackProcess = null)
    {
        IDisposable rs;
        var dlPath = PathHelper.FilePath;
        var path = Path.Combine (dlPath, filename);

        if (callbackProcess == null) {
            rs = ObservableWWW.GetWWW (url, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => {
                    OnSuccessGetResource (path, resourceId, x, onComplete);
                }, e => {
                    OnErrorDownload (resourceId, e, onError);
                });
        } else {
            // Each progress value the request reports through the notifier is forwarded to
            // callbackProcess.
            var scheduleNotifier = new ScheduledNotifier<float> ();
            scheduleNotifier.Subscribe (x => {
                callbackProcess (x);
            });
            rs = ObservableWWW.GetWWW (url, headers, scheduleNotifier).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => {
                    OnSuccessGetResource (path, resourceId, x, onComplete);
                }, e => {
                    OnErrorDownload (resourceId, e, onError);
                });
        }
        return rs;
    }

    /// <summary>
    /// Same as the WWW overload, except the request kind is chosen from the URL suffix by
    /// UnityWebWrapper.
    /// </summary>
    public IDisposable FetchResource (long resourceId, string url, string filename, string checksum, Action<long, UnityWebRequest> onComplete, 
        Action<long, Error, string> onError,
        Dictionary<string, string> headers = null, Action<float> callbackProcess = null)
    {
        IDisposable rs;
        var dlPath = PathHelper.FilePath;
        var path = Path.Combine (dlPath, filename);
        if (callbackProcess == null) {
            rs = UnityWebWrapper (url, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => {
                    OnSuccessGetResource (path, resourceId, x, onComplete);
                }, e => {
                    OnErrorDownload (resourceId, e, onError);
                });
        } else {
            var scheduleNotifier = new ScheduledNotifier<float> ();
            scheduleNotifier.Subscribe (x => {
                if (callbackProcess != null)
                    callbackProcess (x);
            });
            rs = UnityWebWrapper (url, headers, scheduleNotifier).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => {
                    OnSuccessGetResource (path, resourceId, x, onComplete);
                }, e => {
                    OnErrorDownload (resourceId, e, onError);
                });
        }
        return rs;
    }

    /// <summary>
    /// Uses Do plus StartAsCoroutine instead of Subscribe, so the caller can yield on the returned
    /// Coroutine until the response arrives. On success, the bytes are scheduled to be written to
    /// PathHelper.FilePath combined with filename, and onComplete runs right away.
    /// </summary>
    public Coroutine DownloadResourceAsCoroutine (long resourceId, string url, string filename, string checksum, 
        Action<long, WWW> onComplete, Action<long, Error, string> onError,
        Dictionary<string, string> headers = null, 
        Action<float> callbackProcess = null)
    {
        Coroutine rs;
        var dlPath = PathHelper.FilePath;
        var path = Path.Combine (dlPath, filename);
        if (callbackProcess == null)
            rs = ObservableWWW.GetWWW (url, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Do (x => {
                    OnSuccessDownloadResource (path, resourceId, x, onComplete);
                }, onError: e => {
                    OnErrorDownload (resourceId, e, onError);
                }).StartAsCoroutine ();
        else {
            var scheduled = new ScheduledNotifier<float> ();
            scheduled.Subscribe (x => {
                callbackProcess (x);
            });
            rs = ObservableWWW.GetWWW (url, headers, scheduled).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Do (x => {
                    OnSuccessDownloadResource (path, resourceId, x, onComplete);
                }, onError: e => {
                    OnErrorDownload (resourceId, e, onError);
                }).StartAsCoroutine ();
        }
        return rs;
    }

    /// <summary>
    /// Subscription form of DownloadResourceAsCoroutine, with the same write-then-callback success
    /// path, returning an IDisposable instead of a Coroutine.
    /// </summary>
    public IDisposable DownloadResource (long resourceId, string url, string filename, string checksum, Action<long, WWW> onComplete, Action<long, Error, string> onError,
        Dictionary<string, string> headers = null, Action<float> callbackProcess = null)
    {
        IDisposable rs;
        var dlPath = PathHelper.FilePath;
        var path = Path.Combine (dlPath, filename);
        if (callbackProcess == null)
            rs = ObservableWWW.GetWWW (url, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => {
                    OnSuccessDownloadResource (path, resourceId, x, onComplete);
                }, e => {
                    OnErrorDownload (resourceId, e, onError);
                });
        else {
            var scheduled = new ScheduledNotifier<float> ();
            scheduled.Subscribe (x => {
                callbackProcess (x);
            });

            rs = ObservableWWW.GetWWW (url, headers, scheduled).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => {
                    OnSuccessDownloadResource (path, resourceId, x, onComplete);
                }, e => {
                    OnErrorDownload (resourceId, e, onError);
                });
        }
        return rs;
    }

    /// <summary>
    /// UnityWebRequest form of DownloadResource; the request kind comes from the URL suffix, and
    /// the bytes come from the download handler.
    /// </summary>
    public IDisposable DownloadResource (long resourceId, string url, string filename, string checksum, Action<long, UnityWebRequest> onComplete, Action<long, Error, string> onError,
        Dictionary<string, string> headers = null, Action<float> callbackProcess = null)
    {
        IDisposable rs;
        var dlPath = PathHelper.FilePath;
        var path = Path.Combine (dlPath, filename);
        if (callbackProcess == null) {
            rs = UnityWebWrapper (url, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => {
                    OnSuccessDownloadResource (path, resourceId, x, onComplete);
                }, e => {
                    OnErrorDownload (resourceId, e, onError);
                });
        } else {
            var scheduled = new ScheduledNotifier<float> ();
            scheduled.Subscribe (x => {
                if (callbackProcess != null)
                    callbackProcess (x);
            });

            rs = UnityWebWrapper (url, headers, scheduled).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => {
                    OnSuccessDownloadResource (path, resourceId, x, onComplete);
                }, e => {
                    OnErrorDownload (resourceId, e, onError);
                });
        }

        return rs;
    }

    /// <summary>
    /// Picks the request kind by URL suffix: ".ab" gives an asset bundle request, ".mp3" gives an
    /// audio clip request, and anything else gives a texture request. For example, "…/hero.ab"
    /// yields an asset bundle request, while "…/hero.ab?v=2" or "…/hero.png" yields a texture
    /// request.
    /// </summary>
    private IObservable<UnityWebRequest> UnityWebWrapper (string url, Dictionary<string, string> headers = null, IProgress<float> progress = null)
    {
#pragma warning disable RefCounter001 // Potential leak of reference counter Type:UniRx.IObservable<UnityEngine.Networking.UnityWebRequest>.
        if (url.EndsWith (ASSET_BUNDLE_EXTENSION))
            return ObservableWWW.GetWebRequestAssetBundle (url, headers, null);
        if (url.EndsWith (MP3_EXTENSION))
            return ObservableWWW.GetWebRequestAudioClip (url, headers, null);
        return ObservableWWW.GetWebRequestTexture (url, headers, null);
#pragma warning restore RefCounter001
    }

    /// <summary>
    /// Plain iterator meant to be run with StartCoroutine. It yields until the WWW completes, then
    /// calls onComplete with the caller's id on success. No timeout applies here, and onComplete is
    /// called without a null check. On any failure, onErrorGUI receives a null id and
    /// UNKNOWN_EXCEPTION, whatever the actual error was.
    /// </summary>
    public IEnumerator FetchResourceDranevia (string dlResourceId, string url,
        Action<string, WWW> onComplete, Action<string, Error, string> onErrorGUI)
    {      
        WWW www = new WWW (url);
        yield return www;

        if (string.IsNullOrEmpty (www.error)) {
            onComplete (dlResourceId, www);
        } else if (onErrorGUI != null) {
            onErrorGUI (null, Error.UNKNOWN_EXCEPTION, "Unknown exception");
        }
        www = null;
    }

    /******************
     * File
     * ****************/

    public Coroutine DownloadFileAsCoroutine (long resourceId, string url, string filename, string checksum, 
        Action<string> onComplete, Action<long, Error, string> onError,
        Dictionary<string, string> headers = null, Action<float> callbackProcess = null)
    {
        // The returned coroutine finishes when the response arrives, which is before the scheduled
        // WriteFile runs. onComplete, with the id as a string, comes later, once the file has been
        // written or found to exist already.
        Coroutine rs;
        var dlPath = PathHelper.FilePath;
        var path = Path.Combine (dlPath, filename);
        if (callbackProcess == null)
            rs = ObservableWWW.GetWWW (url, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Do (x => OnSuccessDownloadFile (path, resourceId, x, onComplete, onError), onError: e => {
                    OnErrorDownload (resourceId, e, onError);
                }).StartAsCoroutine ();
        else {
            var scheduled = new ScheduledNotifier<float> ();
            scheduled.Subscribe (x => {
                callbackProcess (x);
            });
            rs = ObservableWWW.GetWWW (url, headers, scheduled).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Do (x => OnSuccessDownloadFile (path, resourceId, x, onComplete, onError), onError: e => {
                    OnErrorDownload (resourceId, e, onError);
                }).StartAsCoroutine ();
        }
        return rs;
    }

    public IDisposable DownloadFile (long resourceId, string url, string filename, string checksum, 
        Action<string> onComplete, Action<long, Error, string> onError,
        Dictionary<string, string> headers = null, Action<float> callbackProcess = null)
    {
        // Subscription form of DownloadFileAsCoroutine: the same background write, with onComplete
        // raised from WriteFile.
        IDisposable rs = null;
        var dlPath = PathHelper.FilePath;
        var path = Path.Combine (dlPath, filename);
        if (callbackProcess == null)
            rs = ObservableWWW.GetWWW (url, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => OnSuccessDownloadFile (path, resourceId, x, onComplete, onError), e => {
                    OnErrorDownload (resourceId, e, onError);
                });
        else {
            var scheduled = new ScheduledNotifier<float> ();
            scheduled.Subscribe (x => {
                callbackProcess (x);
            });
            rs = ObservableWWW.GetWWW (url, headers, scheduled).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => OnSuccessDownloadFile (path, resourceId, x, onComplete, onError), e => {
                    OnErrorDownload (resourceId, e, onError);
                });
        }
        return rs;
    }

    /***************************
     * Get
     * *************************/

    public Coroutine GetAsCoroutine (string url, Action<string> onComplete, Action<Error, string> onError,
        Dictionary<string, string> headers = null)
    {
        // Yieldable GET that delivers the body as text. Errors go through OnError, so the
        // callbacks carry no id.
        Coroutine rs = ObservableWWW.GetWWW (url, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
            .Do (x => OnSuccess (x, onComplete), onError: e => {
                OnError (e, onError);
            }).StartAsCoroutine ();
        return rs;
    }

    public Coroutine GetAndGetBytesAsCoroutine (string url, Action<byte[]> onComplete, Action<Error, string> onError,
        Dictionary<string, string> headers = null, Action<float> callbackProcess = null)
    {
        // Yieldable GET that delivers raw bytes, with optional progress reporting through a
        // ScheduledNotifier.
        Coroutine rs;
        if (callbackProcess == null)
            rs = ObservableWWW.GetWWW (url, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Do (x => OnSuccessWithData (x, onComplete), onError: e => {
                    OnError (e, onError);
                }).StartAsCoroutine ();
        else {
            var scheduled = new ScheduledNotifier<float> ();
            scheduled.Subscribe (x => {
                callbackProcess (x);
            });
            rs = ObservableWWW.GetWWW (url, headers, scheduled).Timeout (TimeSpan.FromSeconds (_timeOut)).Do (x => OnSuccessWithData (x, onComplete), onError: e => {
                OnError (e, onError);
            }).StartAsCoroutine ();
        }
        return rs;
    }

    /***********************
     * Post
     * *********************/

    public Coroutine PostAsCoroutine (string url, byte[] data, Action<string> onComplete, Action<Error, string> onError,
        Dictionary<string, string> headers = null)
    {
        // Yieldable POST of data that delivers the response as text; the progress argument to
        // PostWWW is null.
        Coroutine rs = ObservableWWW.PostWWW (url, data, headers, null).Timeout (TimeSpan.FromSeconds (_timeOut))
            .Do (x => OnSuccess (x, onComplete), onError: e => {
                OnError (e, onError);
            }).StartAsCoroutine ();
        return rs;
    }

    public Coroutine PostAndGetBytesAsCoroutine (string url, byte[] data, Action<byte[]> onComplete, Action<Error, string> onError,
        Dictionary<string, string> headers = null)
    {
        // Yieldable POST that delivers the raw response bytes.
        Coroutine rs = ObservableWWW.PostWWW (url, data, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
            .Do (x => OnSuccessWithData (x, onComplete), onError: e => {
                OnError (e, onError);
            }).StartAsCoroutine ();
        return rs;
    }

    /// <summary>
    /// Get, subscribe.
    /// </summary>

    public IDisposable Get (string url, Action<string> onComplete, Action<Error, string> onError,
        Dictionary<string, string> headers = null)
    {
        // Disposing the returned IDisposable unsubscribes, after which neither callback runs.
        IDisposable rs = ObservableWWW.GetWWW (url, headers).Timeout (TimeSpan.FromSeconds (_timeOut)).Subscribe (x => OnSuccess (x, onComplete), e => {
                OnError (e, onError);
            });
        return rs;
    }

    /// <summary>
    /// Get and get bytes, subscribe.
    /// </summary>
    public IDisposable GetAndGetBytes (string url, Action<byte[]> onComplete, Action<Error, string> onError,
        Dictionary<string, string> headers = null, Action<float> callbackProcess = null)
    {
        // Progress is wired only when callbackProcess is non-null; otherwise the request is built
        // without a notifier.
        IDisposable rs;
        if (callbackProcess == null)
            rs = ObservableWWW.GetWWW (url, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => OnSuccessWithData (x, onComplete), e => {
                    OnError (e, onError);
                });
        else {
            var scheduled = new ScheduledNotifier<float> ();
            scheduled.Subscribe (x => {
                callbackProcess (x);
            });
            rs = ObservableWWW.GetWWW (url, headers, scheduled).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => OnSuccessWithData (x, onComplete), e => {
                    OnError (e, onError);
                });
        }
        return rs;
    }

    /// <summary>
    /// Post and subscribe.
    /// </summary>
    public IDisposable Post (string url, byte[] data, Action<string> onComplete, Action<Error, string> onError,
        Dictionary<string, string> headers = null)
    {
        // The same timeout and error mapping as Get, with data sent as the request body.
        IDisposable rs = ObservableWWW.PostWWW (url, data, headers).Timeout (TimeSpan.FromSeconds (_timeOut)).Subscribe (x => OnSuccess (x, onComplete), e => {
                OnError (e, onError);
            });
        return rs;
    }

    /// <summary>
    /// Post and get bytes, subscribe.
    /// </summary>
    public IDisposable PostAndGetBytes (string url, byte[] data, Action<byte[]> onComplete, Action<Error, string> onError,
        Dictionary<string, string> headers = null)
    {
        IDisposable rs = ObservableWWW.PostWWW (url, data, headers).Timeout (TimeSpan.FromSeconds (_timeOut))
                .Subscribe (x => OnSuccessWithData (x, onComplete), e => {
                    OnError (e, onError);
                });
        return rs;
    }

    #region Skeleton

    /// <summary>
    /// Reads the bundle's mainAsset as a SkeletonDataAsset, which is null if the asset has another
    /// type, and passes it on. The bundle is unloaded with false, which keeps loaded assets alive,
    /// and only when a callback exists.
    /// </summary>
    private void OnDownloadSkeletonComplete (long id, WWW www, Action<long, SkeletonDataAsset> callback)
    {
        AssetBundle bundle = www.assetBundle;

        SkeletonDataAsset res = bundle.mainAsset as SkeletonDataAsset;
        Debug.Log (res);
        if (callback != null) {
            callback (id, res);
            bundle.Unload (false);
        }


    }

    /// <summary>
    /// A missing bundle gives the callback a null GameObject rather than throwing. Unload(false)
    /// frees the bundle but keeps the loaded object usable.
    /// </summary>
    private void OnDownloadGameObjectComplete (string id, WWW www, Action<string, GameObject> callback)
    {
        AssetBundle bundle = www.assetBundle;
        GameObject skeleton = null;
        if (bundle != null) {
            skeleton = bundle.mainAsset as GameObject;
            Debug.Log (skeleton);
            bundle.Unload (false);
        }

        if (callback != null) {
            callback (id, skeleton);
        }
    }

    /// <summary>
    /// Strips the last extension and builds a Resources path of the form
    /// Spine/name/name_SkeletonData. For example, "a.spine.json" gives resourceFile "a.spine" and
    /// the path "Spine/a.spine/a.spine_SkeletonData". A name with no dot makes LastIndexOf return
    /// -1, and Substring then throws. A missing or mistyped asset comes back as null.
    /// </summary>
    public SkeletonDataAsset GetSkeletonDataAsset (string puppet)
    {
        string resourceFile = puppet.Substring (0, puppet.LastIndexOf (".")); //Ben_hero.spine
        string pathData = "Spine/" + resourceFile + "/" + resourceFile + "_SkeletonData"; //Spine/Ben_hero.spine/Ben_hero.spine_SkeletonData
        return Resources.Load (pathData) as SkeletonDataAsset;
    }

	public SkeletonDataAsset GetProjectileSkeletonDataAsset (string puppetProjectile)
	{
		// Remaps certain projectile names to one shared spine name before the common path lookup;
		// any other name is used as given.
		if (puppetProjectile == "projectile/SinFang_atk.png" || puppetProjectile == "eff_tile_TH_atk2.cha" || puppetProjectile == "projectile/Crossbow_atk.png") {
			puppetProjectile = "Ben_eff_atk_out.spine";
		}
		// Checked after the first remap. That remap produces a name this check does not match, so
		// the two never chain.
		if (puppetProjectile == "Wang_eff_atk_out.spine") {
			puppetProjectile = "Ben_eff_atk_out.spine";
		}
		// The same extension-stripping path build as GetSkeletonDataAsset.
		string resourceFile = puppetProjectile.Substring (0, puppetProjectile.LastIndexOf (".")); //Ben_hero.spine
		string pathData = "Spine/" + resourceFile + "/" + resourceFile + "_SkeletonData"; //Spine/Ben_hero.spine/Ben_hero.spine_SkeletonData
		return Resources.Load (pathData) as SkeletonDataAsset;
	}

	public SkeletonDataAsset GetBuffBattleSkeletonDataAsset (string puppetBuffBattle){
		// Fixed substitutions for certain buff names. No substitute equals a later key, so at most
		// one applies per call.
		if (puppetBuffBattle == "eff_buff_stun.cha") {
			puppetBuffBattle = "Puppeteer_eff_atk2.spine";
		}
		if (puppetBuffBattle == "eff_buff_SG_atk3.cha") {
			puppetBuffBattle = "Dylan_enemy_shield.spine";
		}
		if (puppetBuffBattle == "eff_buff_OK_ult.cha") {
			puppetBuffBattle = "lucca_eff_ult.spine";
		}
		// Builds the Resources path from the possibly substituted name, exactly as in
		// GetSkeletonDataAsset.
		string resourceFile = puppetBuffBattle.Substring (0, puppetBuffBattle.LastIndexOf (".")); //Ben_hero.spine
		string pathData = "Spine/" + resourceFile + "/" + resourceFile + "_SkeletonData"; //Spine/Ben_hero.spine/Ben_hero.spine_SkeletonData
		return Resources.Load (pathData) as SkeletonDataAsset;
	}

    public SkeletonDataAsset GetEffectSkeletonDataAsset (string puppetEffect)
    {
		// Four independent substitutions for effect names. None of the replacement names matches a
		// later key, so at most one applies per call.
		if (puppetEffect == "projectile/SinFang_atk.png" || puppetEffect == "eff_tile_TH_atk2.cha") {
			puppetEffect = "Pandora_atk2.spine";
		}
		if (puppetEffect == "eff_impact_Pugna_ult.cha" || puppetEffect == "eff_impact_slash.cha") {
			puppetEffect = "Wang_eff_ult.spine";
		}
		if (puppetEffect == "eff_impact_heal.cha") {
			puppetEffect = "Rodripuez_atk2_ally.spine";
		}
		if (puppetEffect == "eff_impact_all.spine") {
			puppetEffect = "Chen_ef_atk2.spine";
		}
        // The same path build and load as the other skeleton lookups; an unmatched name is looked
        // up as given.
        string resourceFile = puppetEffect.Substring (0, puppetEffect.LastIndexOf (".")); //Ben_hero.spine
        string pathData = "Spine/" + resourceFile + "/" + resourceFile + "_SkeletonData"; //Spine/Ben_hero.spine/Ben_hero.spine_SkeletonData
        return Resources.Load (pathData) as SkeletonDataAsset;
    }
    #endregion
}
