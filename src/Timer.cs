/*
 * Wraps a Stopwatch that starts when New creates the timer; the constructor is private.
 */
using System.Diagnostics;

public class Timer
{
    private Stopwatch stopwatch;

    Timer()
    {
        stopwatch = Stopwatch.StartNew();
    }

    public float ElapsedSeconds()
    {
        // Each read stops the stopwatch, so later reads return the same span.
        stopwatch.Stop();
        return (float)stopwatch.Elapsed.TotalSeconds;
    }
    
    public long ElapsedMilliseconds()
    {
        stopwatch.Stop();
        return stopwatch.ElapsedMilliseconds;
    }

    public long ElapsedTicks()
    {
        stopwatch.Stop();
        // Returns Stopwatch ticks, counted in units of Stopwatch.Frequency, not TimeSpan ticks.
        return stopwatch.ElapsedTicks;
    }

    public static Timer New()
    {
        return new Timer();
    }
}
