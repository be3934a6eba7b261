/*
 * Tests text display that depends on the "Language" preference: TextLabel's screen rect, text and
 * font, TextLocalized setting SpriteText, and Localizer's fallbacks. The preference is changed
 * between frames or calls, and each time the new value must take effect.
 */
using UnityEngine;
using Xunit;

public class TextTests : Scene
{
    /// <summary>
    /// Each font is named after its language, so the printed label shows which entry was chosen.
    /// </summary>
    static LanguagesFontSize Font(Languages language)
    {
        return new LanguagesFontSize { language = language, font = new Font { name = language + " font" } };
    }

    [Fact]
    public void TextLabelStaysOnItsObjectInTheLanguagesTextAndFont()
    {
        GameObject camera = new GameObject("camera");
        Add<Camera>(camera).transform.position = new Vector3(100f, 50f, -10f);
        GameObject go = new GameObject("label");
        go.GetComponent<Transform>().position = new Vector3(300f, 400f, 0f);
        TextLabel label = Add<TextLabel>(go);
        label.GUICamera = camera.GetComponent<Camera>();
        label.TextPosition = new Rect(0f, 0f, 200f, 30f);
        // The expected rect fits x = 300 − 100 = 200, y = 768 − (400 − 50) = 418, and the 200x30
        // box doubled to 400x60.
        label.ScreenSize = new Vector2(1024f, 384f);
        label.TextStyle = new GUIStyle();
        label.Text = "Back";
        label.langFontSize = new[] { Font(Languages.English), Font(Languages.German) };

        // Language 1 selects German, both for the text and for the font entry.
        PlayerPrefs.SetInt("Language", 1);
        Run();
        Assert.Contains("Label [200,418 400x60] Zurück (font German font)", Output);
        PlayerPrefs.SetInt("Language", 0);
        Run();
        Assert.Contains("Label [200,418 400x60] Back (font English font)", Output);
    }

    [Fact]
    public void TextLocalizedLoadsWhenVisibleAndChangeTextSwitches()
    {
        PlayerPrefs.SetInt("Language", 1);
        GameObject go = new GameObject("sprite");
        SpriteText sprite = Add<SpriteText>(go);
        TextLocalized localized = Add<TextLocalized>(go);
        localized.text = "NewGame";
        // The text is loaded during the first frame.
        Run();
        Assert.Equal("Neues Spiel", sprite.Text);
        // ChangeText takes effect at once, without a frame.
        localized.ChangeText("Back");
        Assert.Equal("Zurück", sprite.Text);
        PlayerPrefs.SetInt("Language", 0);
        // The language is read again on each call.
        localized.ChangeText("Back");
        Assert.Equal("Back", sprite.Text);
    }

    [Fact]
    public void UnknownLanguagesGiveEnglishAndUnknownIdentifiersThemselves()
    {
        // 10 maps to Swedish, while 9 and -1 fall back to English.
        Assert.Equal(Languages.Swedish, Localizer.IntToLang(10));
        Assert.Equal(Languages.English, Localizer.IntToLang(9));
        Assert.Equal(Languages.English, Localizer.IntToLang(-1));
        // An unknown identifier comes back unchanged.
        Assert.Equal("Missing", Localizer.GetTextByIdentifier("Missing", Languages.German));
        Assert.Equal("Tillbaka", Localizer.GetTextByIdentifier("Back", Languages.Swedish));
    }
}
