/*
 * Provides a lock-guarded FIFO queue, plus debug logging that is forwarded to the Unity main
 * thread. Every queue member takes the same private lock, so each call is atomic on its own, but a
 * Count check followed by a Dequeue is not.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace DataService.Internal
{
    public static class ThreadLog
    {
        /// <summary>
        /// Calls to these methods, including evaluation of their arguments, are left out of the
        /// build unless SHOW_DEBUG_LOG is defined where they are called.
        /// </summary>
        [Conditional("SHOW_DEBUG_LOG")]
        public static void Log(string msg)
        {
            ThreadHelper.RunOnMainThread(() => UnityEngine.Debug.Log(msg));
        }
        [Conditional("SHOW_DEBUG_LOG")]
        public static void LogError(string msg)
        {
            ThreadHelper.RunOnMainThread(() => UnityEngine.Debug.LogError(msg));
        }
    }

    public class ThreadSafeQueue<T>
    {
        Queue<T> queue = new Queue<T>();

        object locker = new object();

        public ThreadSafeQueue()
        {

        }

        public void Enqueue(T item)
        {
            lock (locker)
            {
                queue.Enqueue(item);
            }
        }

        public T Dequeue()
        {
            lock (locker)
            {
                // Throws InvalidOperationException on an empty queue, as Queue<T>.Dequeue does.
                return queue.Dequeue();
            }
        }

        public void Clear()
        {
            lock (locker)
            {
                queue.Clear();
            }
        }

        public int Count
        {
            get
            {
                lock (locker)
                {
                    return queue.Count;
                }
            }
        }
    }
}
