// Replacement of UniRx: the schedulers. MainThread and MainThreadIgnoreTimeScale are
// System.Reactive schedulers that run their work in MainThreadDispatcher's Update, on the engine's
// game time (Time.time, Time.unscaledTime); the others are System.Reactive's own.
extern alias Rx;
using System;
using Rx::System.Reactive.Concurrency;
using Rx::System.Reactive.Disposables;

namespace UniRx
{
    public static class Scheduler
    {
        public static readonly IScheduler MainThread = new MainThreadScheduler(false);
        public static readonly IScheduler MainThreadIgnoreTimeScale = new MainThreadScheduler(true);
        public static IScheduler CurrentThread { get { return CurrentThreadScheduler.Instance; } }
    }

    sealed class MainThreadScheduler : IScheduler, ISchedulerPeriodic, IStopwatchProvider, IServiceProvider
    {
        static readonly DateTimeOffset Epoch = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
        readonly bool unscaled;

        public MainThreadScheduler(bool unscaled)
        {
            this.unscaled = unscaled;
        }

        double Seconds { get { return MainThreadDispatcher.Now(unscaled); } }

        /// <summary>
        /// This clock is game time (scaled or unscaled) added to a fixed epoch, so it stands still
        /// while the game is paused or the time scale is zero. UniRx's main-thread scheduler
        /// reports the wall clock in UTC instead, so absolute due times from callers are measured
        /// on a different clock here.
        /// </summary>
        public DateTimeOffset Now { get { return Epoch + TimeSpan.FromSeconds(Seconds); } }

        public IDisposable Schedule<TState>(TState state, Func<IScheduler, TState, IDisposable> action)
        {
            var d = new SingleAssignmentDisposable();
            MainThreadDispatcher.Post(() =>
            {
                if (!d.IsDisposed) d.Disposable = action(this, state);
            });
            return d;
        }

        public IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            var d = new SingleAssignmentDisposable();
            MainThreadDispatcher.Initialize();
            MainThreadDispatcher.ScheduleAt(Seconds + Math.Max(0, dueTime.TotalSeconds), unscaled, () =>
            {
                if (!d.IsDisposed) d.Disposable = action(this, state);
            });
            return d;
        }

        public IDisposable Schedule<TState>(TState state, DateTimeOffset dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            return Schedule(state, dueTime - Now, action);
        }

        public IDisposable SchedulePeriodic<TState>(TState state, TimeSpan period, Func<TState, TState> action)
        {
            var cancel = new BooleanDisposable();
            var step = Math.Max(0, period.TotalSeconds);
            var due = Seconds + step;
            Action tick = null;
            tick = () =>
            {
                if (cancel.IsDisposed) return;
                state = action(state);
                due += step;
                MainThreadDispatcher.ScheduleAt(due, unscaled, tick);
            };
            MainThreadDispatcher.Initialize();
            MainThreadDispatcher.ScheduleAt(due, unscaled, tick);
            return cancel;
        }

        public IStopwatch StartStopwatch()
        {
            return new GameStopwatch(this);
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(ISchedulerPeriodic) || serviceType == typeof(IStopwatchProvider) ? this : null;
        }

        sealed class GameStopwatch : IStopwatch
        {
            readonly MainThreadScheduler scheduler;
            readonly double start;

            public GameStopwatch(MainThreadScheduler scheduler)
            {
                this.scheduler = scheduler;
                start = scheduler.Seconds;
            }

            public TimeSpan Elapsed { get { return TimeSpan.FromSeconds(scheduler.Seconds - start); } }
        }
    }
}
