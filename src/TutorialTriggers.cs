/*
 * Keeps a process-wide set of pending tutorial triggers. Set records a trigger, and repeated sets
 * count as one. HasAndRemove consumes it, so one Set satisfies only one waiter. Clear discards
 * every pending trigger.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class TutorialTriggers
{
    public TutorialTriggers()
    {
    }

    private static HashSet<TutorialTrigger> _triggers = new HashSet<TutorialTrigger>();

    private static bool Has(TutorialTrigger trigger)
    {
        return _triggers.Contains(trigger);
    }

    public static void Set(TutorialTrigger trigger)
    {
        if (!Has(trigger))
        {
            _triggers.Add(trigger);
        }
    }

    public static bool HasAndRemove(TutorialTrigger trigger)
    {            
        if (Has(trigger))
        {
            _triggers.Remove(trigger);
            return true;
        }
        return false;
    }

    public static void Clear()
    {
        _triggers.Clear();
    }
}
