using System;

namespace RealtimeNamespace
{
    /// <summary>
    /// One message sent on the realtime socket and waiting for its reply: the reply of the same
    /// message id settles it, or its timeout does. It is settled once; later calls do nothing.
    /// </summary>
    public class Request
    {
        public int Id;
        public byte[] Param;
        public bool IsPing;

        private Action<byte[]> _onSuccess;
        private Action<int> _onError;
        private Runner _timeout;
        private bool _isDone;

        public void SetOnSuccess(Action<byte[]> onSuccess)
        {
            _onSuccess = onSuccess;
        }

        public void SetOnError(Action<int> onError)
        {
            _onError = onError;
        }

        public void StartTimeout(float time, Action onTimeout)
        {
            StopTimeout();
            _timeout = RealtimeHelper.Delay(time, onTimeout);
        }

        public void Success(byte[] data)
        {
            if (_isDone) return;
            _isDone = true;
            StopTimeout();
            ActionUtil.Execute(_onSuccess, data);
        }

        public void Error(short error)
        {
            if (_isDone) return;
            _isDone = true;
            StopTimeout();
            ActionUtil.Execute(_onError, error);
        }

        private void StopTimeout()
        {
            if (_timeout != null) {
                _timeout.Stop();
                _timeout = null;
            }
        }
    }
}
