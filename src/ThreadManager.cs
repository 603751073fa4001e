/*
 * Runs work in the background through UniRx Observable.Start and reports completion, usually on
 * the Unity main thread via ObserveOnMainThread. The multi-action helpers wait for every action
 * before one callback. Every error is reduced to ActionErrorType.EXCEPTION before reaching the
 * error callback. The class also posts work to the main thread and gives per-item locks keyed by a
 * (model, id) pair, stored in two dictionaries guarded by one monitor.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using UniRx;

public class ThreadManager
{
	protected ThreadManager()
	{
		int threadsNum1, threadsNum2;
		ThreadPool.GetMinThreads(out threadsNum1, out threadsNum2);
		// The pool maximum is raised to at least 32 worker and 32 I/O threads, starting from the
		// current minimums. For example, minimums of 4 and 4 give a maximum of 32 and 32.
		threadsNum1 = Math.Max(32, threadsNum1);
		threadsNum2 = Math.Max(32, threadsNum2);
		ThreadPool.SetMaxThreads(threadsNum1, threadsNum2);
	}

	public static ThreadManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ThreadManager();
			}
			return _instance;
		}
	}

	public bool IsMainThread
	{
		get
		{
			// This is only meaningful once mainThread holds the main thread's managed id; this
			// class never assigns it.
			int id = Thread.CurrentThread.ManagedThreadId;
			if (id == mainThread)
				return true;

			return false;
		}
	}

	ActionErrorType OnError(System.Exception e)
	{
		// Every exception maps to the same value, so error callbacks cannot tell failures apart.
		return ActionErrorType.EXCEPTION;
	}

	public void RunSequenceAction(Action	_run1,
								  Action	_run2,
								  Action				_callBack		= null,
								  Action<ActionErrorType>	_callBackError	= null)
	{
		// Observable.Start begins each action as soon as it is created, so _run1 and _run2 run
		// concurrently rather than one after the other.
		var xs1 = Observable.Start(() => _run1());
		var xs2 = Observable.Start(() => _run2());

		// SelectMany makes the single callback wait until both actions have produced their result.
		// An exception in either one goes to the error callback instead.
		xs1.SelectMany(x => xs2)
			.ObserveOnMainThread()
			.Subscribe(x =>
					   {
						   if (_callBack != null)
							   _callBack();
					   },
					   e =>
					   {
						   if (_callBackError != null)
							   _callBackError(OnError(e));
					   });
	}

	public void RunSequenceAction(Action	_run1,
								  Action	_run2,
								  Action	_run3,
								  Action				_callBack		= null,
								  Action<ActionErrorType>	_callBackError	= null)
	{
		// As in the two-action form, all three actions start at once, and the callback fires after
		// the last one finishes.
		var xs1 = Observable.Start(() => _run1());
		var xs2 = Observable.Start(() => _run2());
		var xs3 = Observable.Start(() => _run3());

		xs1.SelectMany(x => xs2).SelectMany(x => xs3)
			.ObserveOnMainThread()
			.Subscribe(x =>
					   {
						   if (_callBack != null)
							   _callBack();
					   },
					   e =>
					   {
						   if (_callBackError != null)
							   _callBackError(OnError(e));
					   });
	}

	public void RunZipAction(Action _run1, Action _run2, Action _callBack = null, Action<ActionErrorType> _callBackError = null)
	{
		var xs1 = Observable.Start(() => _run1());
		var xs2 = Observable.Start(() => _run2());

		// Zip pairs the single result of each action, so the callback fires once after both
		// finish; the pair itself is discarded.
		xs1.Zip(xs2, (_, __) => new {_, __})
			.ObserveOnMainThread()
			.Subscribe(x =>
					   {
						   if (_callBack != null)
							   _callBack();
					   },
					   e =>
					   {
						   if (_callBackError != null)
							   _callBackError(OnError(e));
					   });
	}

	public void Run<T>(Func<T> _run, Action<T> _callBack = null, Action<ActionErrorType> _callBackError = null)
	{
		// The value returned by _run on the background thread is handed to _callBack on the main
		// thread.
		Observable.Start(() => _run())
			.ObserveOnMainThread()
			.Subscribe(
				x =>
				{
					if (_callBack != null)
						_callBack(x);
				},
				e =>
				{
					if (_callBackError != null)
						_callBackError(OnError(e));
				}
			);
	}

	public void Run(Action _run, Action _callBack = null, Action<ActionErrorType> _callBackError = null)
	{
		Observable.Start(() => _run())
			.ObserveOnMainThread()
			.Subscribe(
				x =>
				{
					if (_callBack != null)
						_callBack();
				},
				e =>
				{
					if (_callBackError != null)
						_callBackError(OnError(e));
				}
			);
	}

	public void RunWithCallBackInThread(Action _run, Action _callBack = null, Action<ActionErrorType> _callBackError = null)
	{
		Observable.Start(() => _run())
		.ObserveOn(Scheduler.CurrentThread)
		.Subscribe(
			x =>
			{
				if (_callBack != null)
					_callBack();
			},
			e =>
			{
				if (_callBackError != null)
					_callBackError(OnError(e));
			}
		);
	}

	public void ForceRun(Action _run, Action _callBack = null)
	{
		// No error handler is subscribed, so _callBack does not run if _run throws.
		Observable.Start(() => _run())
			.ObserveOnMainThread()
			.Subscribe(x =>
			{
				if (_callBack != null)
					_callBack();
			});
	}

	public void ForceRunMainThread(Action _run, float milliseconds = 0)
	{
		// On the main thread, _run executes synchronously.
		if (IsMainThread)
		{
			_run();
		}
		else
			if (milliseconds != 0)
		{
			// A non-zero delay waits with Observable.Timer and ignores errors; zero posts through
			// MainThreadDispatcher.
			Observable.Timer(TimeSpan.FromMilliseconds(milliseconds))
					.Subscribe(x => _run(), e =>
					{

					});
		}
		else
			MainThreadDispatcher.Post(_run);
	}

	public void LockItem(string model, string id)
	{
		var key = new KeyValuePair<string, string>(model, id);
		int  i  = Thread.CurrentThread.ManagedThreadId;
		// Each key maps to one shared gate object, so separate calls for the same item share a
		// lock.
		object gate;
		// Both dictionaries are guarded by locking LockedItemDict.
		lock (LockedItemDict)
		{
			if (!LockGateDict.TryGetValue(key, out gate))
			{
				gate = new object();
				LockGateDict.Add(key, gate);
			}
		}
		// The wait happens outside the dictionary lock, so other keys can be locked or unlocked
		// while this thread blocks.
		Monitor.Enter(gate);

		lock (LockedItemDict)
		{
			// The holder's thread id is recorded only after the gate is acquired; an existing
			// entry is not added again.
			if (!LockedItemDict.ContainsKey(key))
			{
				LockedItemDict.Add(key, i);
			}
		}
	}

	public void UnlockItem(string model, string id)
	{
		var key = new KeyValuePair<string, string>(model, id);
		// Exit runs only for keys recorded by LockItem; the dictionary itself is accessed under a
		// lock.
		object gate = null;
		lock (LockedItemDict)
		{
			if (LockedItemDict.ContainsKey(key))
			{
				LockedItemDict.Remove(key);
				gate = LockGateDict[key];
			}
		}
		// Monitor.Exit must run on the thread that entered the gate, so UnlockItem has to be
		// called from the thread that called LockItem. A key that is not recorded does nothing.
		if (gate != null)
			Monitor.Exit(gate);
	}

	/// <summary>
	/// Maps each locked key to the managed id of the thread holding it. Gates stay in LockGateDict
	/// after unlocking, so the same key reuses one object.
	/// </summary>
	Dictionary<KeyValuePair<string, string>, int> LockedItemDict = new Dictionary<KeyValuePair<string, string>, int>();
	Dictionary<KeyValuePair<string, string>, object> LockGateDict = new Dictionary<KeyValuePair<string, string>, object>();
	static ThreadManager _instance;
	/// <summary>
	/// This stays 0 until a caller sets it to the main thread's managed id.
	/// </summary>
	public int mainThread;
}
