/*
 * Tests startup settings, which store defaults on the first start and apply the stored ones later.
 * Also covers the choice of screen mode from SCREEN_MODES, the music volume read from PlayerPrefs
 * each frame, random activation by SpawningElements, and the save and exit buttons of
 * SonderzeichenTest.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class SettingsTests : Scene
{
    [Fact]
    public void FirstStartStoresDefaultsAndLaterStartsApplyTheStoredOnes()
    {
        CultureInfo system = CultureInfo.CurrentUICulture;
        // A German UI culture makes the first start store Language 1. The system culture is put
        // back at the end.
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        Add<StartupSettings>(new GameObject("startup"));
        // Adding the component alone applies the settings, with no frame run.
        Assert.Contains("Screen.SetResolution 1024x768 full screen", Output);
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Music_Volume"));

        // Stored values left for the second start: quality 3 must show as "Good", and Fullscreen 0
        // as windowed.
        PlayerPrefs.SetInt("QualityLevel", 3);
        PlayerPrefs.SetInt("Fullscreen", 0);
        Add<StartupSettings>(new GameObject("startup"));
        Assert.EndsWith("QualitySettings.currentLevel Good\nScreen.SetResolution 1024x768 windowed\n", Output);
        // The stored language is kept and not derived again from the culture.
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        CultureInfo.CurrentUICulture = system;
    }

    [Theory]
    [InlineData("1024x768", "1024x768 full screen")]
    [InlineData("800x600 1366x768", "800x600 full screen")]
    [InlineData("1366x768", "800x600 windowed")]
    public void FirstStartPicksTheCurrentModeElseAListedSupportedOneElse800x600Windowed(string modes, string picked)
    {
        System.Environment.SetEnvironmentVariable("SCREEN_MODES", modes);
        // The loop is reset again after the variable is set, so that the startup runs with these
        // modes.
        PlayerLoop.Reset();
        Add<StartupSettings>(new GameObject("startup"));
        Assert.Contains("Screen.SetResolution " + picked, Output);
        // Fullscreen is stored as 0 for windowed and as 1 otherwise.
        Assert.Equal(picked.EndsWith("windowed") ? 0 : 1, PlayerPrefs.GetInt("Fullscreen"));
    }

    [Fact]
    public void VolumeFollowsTheSettingsEveryFrameAndOffMutes()
    {
        PlayerPrefs.SetInt("Music", 1);
        PlayerPrefs.SetFloat("Music_Volume", 0.5f);
        Sound_Music_Connector connector = Add<Sound_Music_Connector>(new GameObject("music"));
        connector.bPref = "Music";
        connector.fPref = "Music_Volume";
        Run();
        // With Music on, the volume follows Music_Volume, here 0.5.
        Assert.Equal(0.5f, connector.audio.volume);

        PlayerPrefs.SetInt("Music", 0);
        Run();
        // Turning Music off mutes the source on the next frame.
        Assert.Equal(0f, connector.audio.volume);
    }

    [Fact]
    public void SpawningActivatesFewerRandomObjectsThanMaximalQuantity()
    {
        int most = 0;
        // Spawning is random, so twenty runs are made and the largest number of activated objects
        // is kept.
        for (int run = 0; run < 20; run++)
        {
            GameObject[] elements = { new GameObject("a") { active = false }, new GameObject("b") { active = false }, new GameObject("c") { active = false } };
            GameObject spawner = new GameObject("spawn") { active = false };
            SpawningElements spawning = Add<SpawningElements>(spawner);
            spawning.ObjectsToSpawn = elements;
            spawning.maximalQuantity = 3;
            // Activating the spawner is what starts the spawning.
            spawner.active = true;
            most = System.Math.Max(most, System.Array.FindAll(elements, e => e.active).Length);
        }
        // With maximalQuantity 3, at least one object and never all three must be active in any
        // run.
        Assert.InRange(most, 1, 2);
    }

    [Fact]
    public void SaveWritesTestToTheTypedPathAndExitQuits()
    {
        Add<SonderzeichenTest>(new GameObject("sonderzeichen"));
        // The path is typed with non-ASCII characters, then Save and Exit are clicked in order.
        Run("type Größe.txt", "click Save", "click Exit");
        Assert.Equal("Test", File.ReadAllText("Größe.txt"));
        Assert.Contains("Label successfully written file: 'Größe.txt'", Output);
        Assert.EndsWith("Application.Quit\n", Output);
        Assert.False(PlayerLoop.running);
    }

    [Fact]
    public void SaveShowsTheErrorWhenThePathCannotBeWritten()
    {
        string error = null;
        // The platform's own message for an empty path is captured, so the text is not hard-coded.
        try { new StreamWriter(""); } catch (System.Exception e) { error = e.Message; }
        Add<SonderzeichenTest>(new GameObject("sonderzeichen"));
        // Save is clicked without a path being typed.
        Run("click Save");
        Assert.Contains("Label " + error, Output);
        Assert.DoesNotContain("successfully", Output);
    }
}
