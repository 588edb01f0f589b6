/*
 * Console demo of System.Threading.Timer: one state object, shared by Main and the callback,
 * counts the ticks and holds the timer, which starts at one tick per second.
 */
using System;
using System.Threading;

class TimerExampleState
{
    public int counter = 0;
    public Timer tmr;
}

public class myTimer
{
    public static void Main()
    {
        TimerExampleState s = new TimerExampleState();

        TimerCallback timerDelegate =
            new TimerCallback(CheckStatus);

        Timer timerItem = new System.Threading.Timer(timerDelegate, s, 1000, 1000);

        s.tmr = timerItem;

        while (s.tmr != null)
        {
            Thread.Sleep(0);
        }
    }

    private static void CheckStatus(Object state)
    {
        TimerExampleState s = (TimerExampleState)state;
        s.counter++;

        // After the fifth tick the next one comes 10 s later and the rest every 100 ms; the tenth
        // tick disposes the timer and nulls tmr, which ends Main's loop.
        if (s.counter == 5) {
            s.tmr.Change(10000, 100);
        }
        if (s.counter == 10)
        {
            s.tmr.Dispose();
            s.tmr = null;
        }
    }
}
