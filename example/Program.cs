// The start: does the host's part for one scene, building what the scene would hold for a script
// (objects, components, the fields that the editor would have set), then runs the stand-in's player
// loop, one line of standard input a frame.
using System;
using UnityEngine;

// The first argument picks the scene; with none, the empty name falls through to the usage
// message.
string scene = args.Length > 0 ? args[0] : "";
GameObject go = new GameObject(scene);
switch (scene)
{
    case "startup":
        go.AddComponent(typeof(StartupSettings));
        break;
    case "sound":
        // On an active object AddComponent runs Awake at once, so the preference names set next
        // are seen only from Start on, in the first frame.
        Sound_Music_Connector connector = (Sound_Music_Connector)go.AddComponent(typeof(Sound_Music_Connector));
        connector.bPref = "Music";
        connector.fPref = "Music_Volume";
        break;
    case "spawn":
        GameObject[] elements = new GameObject[5];
        for (int i = 0; i < elements.Length; i++)
            elements[i] = new GameObject("Element " + i) { active = false };
        // Kept inactive while the component is added, so its Awake waits until the elements and
        // quantity are set and setting the object active again wakes it.
        go.active = false;
        SpawningElements spawning = (SpawningElements)go.AddComponent(typeof(SpawningElements));
        spawning.ObjectsToSpawn = elements;
        spawning.maximalQuantity = 4;
        go.active = true;
        // Shows each element's state as Awake left it, before any frame has run.
        foreach (GameObject element in elements)
            Console.WriteLine(element.name + (element.active ? " active" : " inactive"));
        break;
    case "sonderzeichen":
        go.AddComponent(typeof(SonderzeichenTest));
        break;
    case "rsa":
        ((TestRSA)go.AddComponent(typeof(TestRSA))).rsa = (RSA)go.AddComponent(typeof(RSA));
        break;
    case "textlabel":
        GameObject camera = new GameObject("Camera");
        camera.AddComponent(typeof(Camera));
        // The stub camera only subtracts its own position, so the label's object at (300, 400, 0)
        // maps to screen point (300, 400, 10).
        camera.GetComponent<Transform>().position = new Vector3(0f, 0f, -10f);
        go.GetComponent<Transform>().position = new Vector3(300f, 400f, 0f);
        TextLabel label = (TextLabel)go.AddComponent(typeof(TextLabel));
        label.GUICamera = camera.GetComponent<Camera>();
        label.TextPosition = new Rect(0f, 0f, 200f, 30f);
        // The current display mode: 1024x768 unless SCREEN_MODES names others.
        label.ScreenSize = new Vector2(Screen.width, Screen.height);
        label.TextStyle = new GUIStyle();
        label.Text = args.Length > 1 ? args[1] : "Back";
        label.langFontSize = FontsPerLanguage();
        break;
    case "textlocalized":
        // SpriteText comes first, so it is already on the object when TextLocalized wakes.
        go.AddComponent(typeof(SpriteText));
        TextLocalized localized = (TextLocalized)go.AddComponent(typeof(TextLocalized));
        localized.text = args.Length > 1 ? args[1] : "NewGame";
        break;
    case "animator":
        // A sprite sheet of 4 columns x 2 rows of 32 x 32 pixels, each frame in its own colour.
        Texture2D sheet = new Texture2D(128, 64) { name = "sheet" };
        Color[] pixels = new Color[128 * 64];
        for (int p = 0; p < pixels.Length; p++)
            pixels[p] = new Color((p % 128 / 32) / 3f, (p / 128 / 32), 0.5f, 1f);
        sheet.SetPixels(pixels);
        sheet.Apply();
        // As in the spawn scene, Awake waits until animTex is set.
        go.active = false;
        ((TextureAnimatorTest)go.AddComponent(typeof(TextureAnimatorTest))).animTex = sheet;
        go.active = true;
        break;
    case "intro":
        go.AddComponent(typeof(AudioSource));
        go.AddComponent(typeof(ThirdPartyIntro));
        break;
    default:
        // Any other scene exits with code 1 and runs no frame.
        Console.Error.WriteLine("usage: dotnet run --project example -- startup|sound|spawn|sonderzeichen|rsa|textlabel|textlocalized|animator|intro [IDENTIFIER]");
        return 1;
}
PlayerLoop.Run(Console.In);
return 0;

static LanguagesFontSize[] FontsPerLanguage()
{
    // Enum.GetValues gives the values in ascending order, so there are ten entries, English first
    // and Swedish last, each at size 24 with a font named after its language, such as "German
    // font".
    Array languages = Enum.GetValues(typeof(Languages));
    LanguagesFontSize[] fonts = new LanguagesFontSize[languages.Length];
    for (int i = 0; i < fonts.Length; i++)
    {
        Languages language = (Languages)languages.GetValue(i);
        fonts[i] = new LanguagesFontSize { language = language, font = new Font { name = language + " font" }, size = 24 };
    }
    return fonts;
}
