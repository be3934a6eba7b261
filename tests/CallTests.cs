/*
 * Tests in this group call their classes directly rather than through frames: the set controller's
 * lookup by index, the Clock's start, stop, tick and formatting, and the line reader over bytes,
 * text and files. Each test runs in the new folder that Scene creates, so the text file is written
 * and read back by relative path.
 */
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class CallTests : Scene
{
    [Fact]
    public void SlugballSetByIndexNullPastTheEnd()
    {
        SlugballSetController controller = Add<SlugballSetController>(new GameObject("sets"));
        SlugballSet set = new SlugballSet();
        controller.SlugballSets = new[] { new SlugballSet(), set };
        Assert.Same(set, controller.getSet(1));
        // Index 2 is one past the last of the two sets, and the lookup is expected to give null,
        // not throw.
        Assert.Null(controller.getSet(2));
    }

    [Fact]
    public void ClockTicksWhileRunningAndFormatsItsTime()
    {
        Clock clock = new Clock();
        // Set(5, 3) formats as "05:03", and Set(59, 59) plus one second reaches 3600 seconds.
        clock.Set(5, 3);
        Assert.Equal("05:03", clock.getTimeFormated());
        clock.Set(59, 59);
        clock.StartClock();
        // The sleep is a little over one second, so Tick has a whole second to count.
        Thread.Sleep(1050);
        clock.Tick();
        // The hour field appears only after the time passes 59:59.
        Assert.Equal("1:00:00", clock.getTimeFormated());
        Assert.Equal(3600, clock.getTimeInSeconds());

        clock.StopClock();
        // After StopClock the real time that passes is not counted.
        Thread.Sleep(1050);
        clock.Tick();
        Assert.Equal(3600, clock.getTimeInSeconds());
    }

    [Fact]
    public void LateTicksCatchUpWithRealTime()
    {
        Clock clock = new Clock();
        clock.StartClock();
        // The sleeps add up to 2.1 s. The first Tick counts 1 s, and the 0.5 s left over is kept,
        // so the second Tick reaches 2 and not 1.
        Thread.Sleep(1500);
        clock.Tick();
        Thread.Sleep(600);
        clock.Tick();
        Assert.Equal("00:02", clock.getTimeFormated());
    }

    [Fact]
    public void StringReaderReadsLinesFromBytesTextAndBinaryFiles()
    {
        File.WriteAllText("lines.txt", "eins\nzwö");
        // The readers come from bytes, from a string, and from the file with each flag value, and
        // all four must behave the same.
        foreach (StringReader reader in new[] { new StringReader(Encoding.UTF8.GetBytes("eins\nzwö")), new StringReader("eins\nzwö"),
                     new StringReader("lines.txt", false), new StringReader("lines.txt", true) })
        {
            Assert.Equal("eins", reader.ReadLine());
            Assert.Equal(0, reader.Peek());
            Assert.Equal("zwö", reader.ReadLine());
            Assert.Equal(-1, reader.Peek());
            // Reading past the last line gives this marker text, not null.
            Assert.Equal("INDEXOUTOFRANGE", reader.ReadLine());
        }
    }
}
