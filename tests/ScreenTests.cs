/*
 * Tests frame-driven screen components: TextureAnimator cutting a sprite sheet into cells, the GUI
 * button in TextureAnimatorTest, and ThirdPartyIntro choosing between a movie, an image or loading
 * the startup scene at once, depending on the Branding folder. Input lines such as "click", "key"
 * and "wait" go through Scene.Run, and the checks read the draw and log lines that get printed.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ScreenTests : Scene
{
    /// <summary>
    /// Pixel p's red channel equals p, so the red value of any shown frame tells which sheet cell
    /// it came from.
    /// </summary>
    TextureAnimator Animator()
    {
        Texture2D sheet = new Texture2D(4, 2);
        Color[] pixels = new Color[8];
        for (int p = 0; p < 8; p++)
            pixels[p] = new Color(p, 0f, 0f, 1f);
        sheet.SetPixels(pixels);
        // Four columns by two rows of a 4x2 sheet make each cell one pixel.
        return TextureAnimator.getTextureAnimator(sheet, 4, 2);
    }

    static float Frame(Texture texture)
    {
        // The red value of the bottom-left pixel, which identifies the cell.
        return ((Texture2D)texture).GetPixels(0, 0, 1, 1)[0].r;
    }

    [Fact]
    public void AnimatorButtonPlaysOnClickAndKeySStops()
    {
        Texture2D sheet = new Texture2D(4, 2);
        // The object stays inactive until animTex is assigned, so the component already has its
        // texture when it is activated.
        GameObject go = new GameObject("animator") { active = false };
        Add<TextureAnimatorTest>(go).animTex = sheet;
        go.active = true;
        string first = Regex.Match(Run(), @"Button \[100,100 60x60\] #\d+").Value;
        string played = Run("click 130 130", "wait 0.5");
        // A click inside the 100..160 button and half a second of frames must print the button
        // more than three times.
        Assert.True(Regex.Matches(played, @"Button \[100,100 60x60\] #\d+").Count > 3);
        // After "key s" and one more frame, the last button line must match the one from the first
        // frame.
        Assert.EndsWith(first, Run("key s", "").Trim());
    }

    [Fact]
    public void AnimatorCutsColumnsBottomRowFirstAndStopsPausesResumes()
    {
        TextureAnimator animator = Animator();
        // At 0.05 s per step, a 0.08 s wait advances exactly one cell. Cells go up each column, so
        // cell 0 is followed by cell 4, then by cell 1.
        animator.TimeScale = 0.05f;
        Assert.Equal(0f, Frame(animator.texture));
        animator.Play();
        Run("wait 0.08");
        Assert.Equal(4f, Frame(animator.texture));

        animator.Pause();
        Run("wait 0.2");
        // A 0.2 s pause would be four steps, yet the frame must not change.
        Assert.Equal(4f, Frame(animator.texture));
        animator.Resume();
        Run("wait 0.08");
        Assert.Equal(1f, Frame(animator.texture));

        animator.Stop();
        Run("wait 0.2");
        // Stop goes back to cell 0 and stays there.
        Assert.Equal(0f, Frame(animator.texture));
    }

    static void Intro()
    {
        GameObject go = new GameObject("intro");
        Add<AudioSource>(go);
        Add<ThirdPartyIntro>(go);
    }

    [Fact]
    public void IntroPlaysAMovieToItsEndThenLoadsStartupScene()
    {
        Directory.CreateDirectory("Branding");
        File.WriteAllText("Branding/logo.ogv", "movie");
        Intro();
        // Three seconds of frames let the movie play to its end.
        Run("wait 3");
        Assert.Contains("DrawTexture [0,0 1024x768] logo.ogv", Output);
        Assert.Contains("AudioSource intro plays logo.ogv", Output);
        Assert.EndsWith("Content ist leer\nApplication.LoadLevel StartupScene\n", Output);
    }

    [Fact]
    public void IntroShowsABrandingImageUntilEscapeSkips()
    {
        Directory.CreateDirectory("Branding");
        File.WriteAllText("Branding/logo.png", "image");
        Intro();
        Assert.Contains("DrawTexture [0,0 1024x768] logo.png", Run(""));
        Run("key Escape");
        Assert.EndsWith("Application.LoadLevel StartupScene\n", Output);
        // Escape must also stop the player loop.
        Assert.False(PlayerLoop.running);
    }

    [Fact]
    public void IntroWithoutBrandingFolderLoadsStartupSceneAtOnce()
    {
        // Without a Branding folder, adding the component alone loads the scene, with no Run.
        Intro();
        Assert.Contains("Application.LoadLevel StartupScene", Output);
        Assert.False(PlayerLoop.running);
    }
}
