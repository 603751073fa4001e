/*
 * Holds callback lists of zero to three arguments. They are kept in insertion order, and the same
 * delegate is never stored twice. A dictionary maps each delegate to its linked-list node, so
 * Remove finds the node directly instead of scanning the list. Call walks the list so that
 * callbacks may add or remove delegates, including themselves, while it is running.
 */
using System.Collections.Generic;

namespace TMPro
{
    public class FastAction
    {
        /// <summary>
        /// Keeps the order in which callbacks are invoked.
        /// </summary>
        private LinkedList<System.Action> delegates = new LinkedList<System.Action>();

        /// <summary>
        /// Keyed by delegate equality, so the same method on the same target counts as already
        /// added, even when a new delegate instance is passed.
        /// </summary>
        private Dictionary<System.Action, LinkedListNode<System.Action>> lookup = new Dictionary<System.Action, LinkedListNode<System.Action>>();

        public void Add(System.Action rhs)
        {
            // A duplicate Add is ignored rather than moved to the end. A null delegate makes the
            // dictionary throw.
            if (lookup.ContainsKey(rhs))
                return;

            lookup[rhs] = delegates.AddLast(rhs);
        }

        public void Remove(System.Action rhs)
        {
            LinkedListNode<System.Action> node;
            // Removing a delegate that was never added does nothing.
            if (lookup.TryGetValue(rhs, out node))
            {
                lookup.Remove(rhs);
                delegates.Remove(node);
            }
        }

        public void Call()
        {
            var node = delegates.First;
            while (node != null)
            {
                // Saves the successor before invoking, because the callback may remove its own
                // node, which detaches it and clears its Next.
                var next = node.Next;
                node.Value.Invoke();
                // If the node is still in the list, its current Next is followed, so a node
                // removed by this callback is skipped. If it was removed, the saved successor is
                // used. Example with A, B, C: A removes itself, so B comes next. A removes B, so C
                // comes next. Delegates added during Call go at the end and run in the same pass.
                node = node.List != null ? node.Next : next;
            }
        }
    }

    /// <summary>
    /// Same add, remove and call rules as FastAction, with one argument passed through to each
    /// callback.
    /// </summary>
    public class FastAction<A>
    {
        private LinkedList<System.Action<A>> delegates = new LinkedList<System.Action<A>>();

        private Dictionary<System.Action<A>, LinkedListNode<System.Action<A>>> lookup = new Dictionary<System.Action<A>, LinkedListNode<System.Action<A>>>();

        public void Add(System.Action<A> rhs)
        {
            if (lookup.ContainsKey(rhs))
                return;

            lookup[rhs] = delegates.AddLast(rhs);
        }

        public void Remove(System.Action<A> rhs)
        {
            LinkedListNode<System.Action<A>> node;
            if (lookup.TryGetValue(rhs, out node))
            {
                lookup.Remove(rhs);
                delegates.Remove(node);
            }
        }

        public void Call(A a)
        {
            var node = delegates.First;
            while (node != null)
            {
                var next = node.Next;
                node.Value.Invoke(a);
                // Same traversal rule as the argument-free Call: the current node's Next is used
                // while it is still attached, otherwise the saved successor.
                node = node.List != null ? node.Next : next;
            }
        }
    }

    /// <summary>
    /// Same add, remove and call rules, with two arguments forwarded in order.
    /// </summary>
    public class FastAction<A, B>
    {
        private LinkedList<System.Action<A, B>> delegates = new LinkedList<System.Action<A, B>>();

        private Dictionary<System.Action<A, B>, LinkedListNode<System.Action<A, B>>> lookup = new Dictionary<System.Action<A, B>, LinkedListNode<System.Action<A, B>>>();

        public void Add(System.Action<A, B> rhs)
        {
            if (lookup.ContainsKey(rhs))
                return;

            lookup[rhs] = delegates.AddLast(rhs);
        }

        public void Remove(System.Action<A, B> rhs)
        {
            LinkedListNode<System.Action<A, B>> node;
            if (lookup.TryGetValue(rhs, out node))
            {
                lookup.Remove(rhs);
                delegates.Remove(node);
            }
        }

        public void Call(A a, B b)
        {
            var node = delegates.First;
            while (node != null)
            {
                var next = node.Next;
                node.Value.Invoke(a, b);
                node = node.List != null ? node.Next : next;
            }
        }
    }

    /// <summary>
    /// Same add, remove and call rules, with three arguments forwarded in order.
    /// </summary>
    public class FastAction<A, B, C>
    {
        private LinkedList<System.Action<A, B, C>> delegates = new LinkedList<System.Action<A, B, C>>();

        private Dictionary<System.Action<A, B, C>, LinkedListNode<System.Action<A, B, C>>> lookup = new Dictionary<System.Action<A, B, C>, LinkedListNode<System.Action<A, B, C>>>();

        public void Add(System.Action<A, B, C> rhs)
        {
            if (lookup.ContainsKey(rhs))
                return;

            lookup[rhs] = delegates.AddLast(rhs);
        }

        public void Remove(System.Action<A, B, C> rhs)
        {
            LinkedListNode<System.Action<A, B, C>> node;
            if (lookup.TryGetValue(rhs, out node))
            {
                lookup.Remove(rhs);
                delegates.Remove(node);
            }
        }

        public void Call(A a, B b, C c)
        {
            var node = delegates.First;
            while (node != null)
            {
                var next = node.Next;
                node.Value.Invoke(a, b, c);
                // Tolerates removal during the pass in the same way as the other overloads.
                node = node.List != null ? node.Next : next;
            }
        }
    }
}
