// Replacement of UniRx: ObservableWWW, web requests as sequences, on the engine stand-in's WWW and
// UnityWebRequest. A request runs in a coroutine on MainThreadDispatcher, reports its progress
// each frame, gives the finished request (or a WWWErrorException / an exception with the
// request's error) and is aborted when the subscription is disposed.
extern alias Rx;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using RxObservable = Rx::System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class ObservableWWW
    {
        public static IObservable<WWW> GetWWW(string url, Dictionary<string, string> headers = null, IProgress<float> progress = null)
        {
            return Fetch(() => headers == null ? new WWW(url) : new WWW(url, null, headers), progress);
        }

        public static IObservable<WWW> PostWWW(string url, byte[] postData, Dictionary<string, string> headers = null, IProgress<float> progress = null)
        {
            return Fetch(() => headers == null ? new WWW(url, postData) : new WWW(url, postData, headers), progress);
        }

        /// <summary>The reply's text.</summary>
        public static IObservable<string> Post(string url, byte[] postData, Dictionary<string, string> headers, IProgress<float> progress = null)
        {
            return RxObservable.Select(PostWWW(url, postData, headers, progress), www => www.text);
        }

        public static IObservable<UnityWebRequest> GetWebRequestAssetBundle(string url, Dictionary<string, string> headers = null, IProgress<float> progress = null)
        {
            return Send(() => UnityWebRequest.GetAssetBundle(url, 0), headers, progress);
        }

        public static IObservable<UnityWebRequest> GetWebRequestTexture(string url, Dictionary<string, string> headers = null, IProgress<float> progress = null)
        {
            return Send(() => UnityWebRequest.GetTexture(url), headers, progress);
        }

        public static IObservable<UnityWebRequest> GetWebRequestAudioClip(string url, Dictionary<string, string> headers = null, IProgress<float> progress = null)
        {
            return Send(() => UnityWebRequest.GetAudioClip(url, AudioType.MPEG), headers, progress);
        }

        static IObservable<WWW> Fetch(Func<WWW> start, IProgress<float> progress)
        {
            return RxObservable.Create<WWW>(observer =>
                MainThreadRoutine.Start(routine => RunWWW(start(), progress, observer, routine)));
        }

        static IEnumerator RunWWW(WWW www, IProgress<float> progress, IObserver<WWW> observer, MainThreadRoutine routine)
        {
            routine.OnCancel = www.Dispose;
            while (!www.isDone)
            {
                if (progress != null) progress.Report(www.progress);
                yield return null;
            }
            if (progress != null) progress.Report(www.progress);
            routine.Finish();
            if (!string.IsNullOrEmpty(www.error))
            {
                observer.OnError(new WWWErrorException(www));
                yield break;
            }
            observer.OnNext(www);
            observer.OnCompleted();
        }

        static IObservable<UnityWebRequest> Send(Func<UnityWebRequest> create, Dictionary<string, string> headers, IProgress<float> progress)
        {
            return RxObservable.Create<UnityWebRequest>(observer =>
                MainThreadRoutine.Start(routine => RunRequest(create(), headers, progress, observer, routine)));
        }

        static IEnumerator RunRequest(UnityWebRequest request, Dictionary<string, string> headers, IProgress<float> progress,
            IObserver<UnityWebRequest> observer, MainThreadRoutine routine)
        {
            if (headers != null)
            {
                foreach (var header in headers) request.SetRequestHeader(header.Key, header.Value);
            }
            routine.OnCancel = request.Dispose;
            request.SendWebRequest();
            while (!request.isDone)
            {
                if (progress != null) progress.Report(request.downloadProgress);
                yield return null;
            }
            if (progress != null) progress.Report(request.downloadProgress);
            routine.Finish();
            if (!string.IsNullOrEmpty(request.error))
            {
                observer.OnError(new Exception(request.error));
                yield break;
            }
            observer.OnNext(request);
            observer.OnCompleted();
        }
    }

    /// <summary>A WWW that finished with an error; the request itself is in WWW.</summary>
    public class WWWErrorException : Exception
    {
        /// <summary>
        /// Only the request is kept here. UniRx's WWWErrorException also exposes the HTTP status
        /// code, the response headers and the reply's text, and callers that read those members
        /// have nothing to read in this stub.
        /// </summary>
        public WWW WWW { get; private set; }

        public WWWErrorException(WWW www) : base(www.error)
        {
            WWW = www;
        }
    }
}
