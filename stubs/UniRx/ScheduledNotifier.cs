// Replacement of UniRx: ScheduledNotifier, a progress sink (IProgress) whose reports go to its
// subscribers, handed on to a System.Reactive subject.
extern alias Rx;
using System;
using Rx::System.Reactive.Subjects;

namespace UniRx
{
    public class ScheduledNotifier<T> : IObservable<T>, IProgress<T>
    {
        readonly Subject<T> reports = new Subject<T>();

        public void Report(T value)
        {
            reports.OnNext(value);
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return reports.Subscribe(observer);
        }
    }
}
