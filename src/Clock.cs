/*
 * Counts elapsed real time in whole seconds, minutes and hours while running, and formats it as
 * text. StartClock stamps the current real time, and Tick, which has to be called repeatedly (for
 * example each frame), adds one second for every full second since that stamp. StopClock only
 * freezes counting. Set loads minutes and seconds without touching hours or the running flag.
 */
using System;
using UnityEngine;

public class Clock
{
    /// <summary>
    /// Tick keeps seconds and minutes below 60 by carrying; values passed to Set are stored as
    /// given.
    /// </summary>
    int seconds = 0;
    int minutes = 0;
    int hours = 0;
    bool running = false;

    /// <summary>
    /// Real time, in seconds since startup, from which the next whole second is measured.
    /// </summary>
    float TimeStamp;

    public Clock()
    {
        TimeStamp = Time.realtimeSinceStartup;
    }

    public void Set(int pminutes, int pseconds)
    {
        minutes = pminutes;
        seconds = pseconds;
    }

    /// <summary>
    /// Minutes and seconds are padded to two digits, while hours appear only when nonzero and are
    /// not padded: 1 h 5 m 3 s gives "1:05:03" and 0 h 12 m 7 s gives "12:07".
    /// </summary>
    public String getTimeFormated()
    {
        String res = String.Empty;

        if (hours != 0)
        {
            if (seconds < 10)
            {
                if (minutes < 10)
                {
                    res += hours + ":0" + minutes + ":";
                    res += "0";
                    res += seconds;
                }
                else
                {
                    res += hours + ":" + minutes + ":";
                    res += "0";
                    res += seconds;
                }
            }
            else
            {
                if (minutes < 10)
                {
                    res += hours + ":0" + minutes + ":" + seconds;
                }
                else
                {
                    res += hours + ":" + minutes + ":" + seconds;
                }
            }
        }
        else if (seconds < 10)
        {
            if (minutes < 10)
            {
                res += "0" + minutes + ":0" + seconds;
            }
            else
            {
                res += minutes + ":0" + seconds;
            }
        }
        else // > 9
        {
            if (minutes < 10)
            {
                res += "0" + minutes + ":" + seconds;
            }
            else
            {
                res += minutes + ":" + seconds;
            }
        }

        return res;
    }

    public void StartClock()
    {
        running = true;
        // Re-stamping on start keeps time spent stopped from being counted as a burst of ticks.
        TimeStamp = Time.realtimeSinceStartup;
    }

    public void StopClock()
    {
        running = false;
    }


    public void Tick()
    {
        if (running && Time.realtimeSinceStartup >= (TimeStamp + 1))
        {
            // The stamp moves on by one second rather than to now, so a late Tick call is made up
            // by the next ones and the clock keeps up with real time.
            TimeStamp += 1;
            seconds++;

            // Carries ripple in order, so 59:59 plus one second becomes 1:00:00 in a single Tick.
            if (seconds >= 60)
            {
                minutes++;
                seconds = 0;
            }

            if (minutes >= 60)
            {
                hours++;
                minutes = 0;
            }
        }
    }


    public int getTimeInSeconds()
    {
        // Example: 1 h 2 m 3 s gives 3 + 120 + 3600 = 3723.
        return seconds + minutes * 60 + hours * 60 * 60;
    }
}
