/*
 * LinkedList used as both a queue and a stack: Dequeue takes from the front, while Pop and Peek
 * take from the back. On an empty list each of them throws.
 */
using System.Collections.Generic;

public class Pipe<T> : LinkedList<T>
{
    public T Dequeue()
    {
        var item = First;
        RemoveFirst();
        return item.Value;
    }

    public T Pop()
    {
        var item = Last;
        RemoveLast();
        return item.Value;
    }

    public T Peek()
    {
        return Last.Value;
    }

	public void BringToLast(T item)
	{
		if (Contains(item)) {
			Remove(item);
		}
		AddLast(item);
	}
    public bool IsEmpty()
    {
        return Count == 0;
    }
}
