/*
 * Maps languages to fonts and sizes, and fills a SpriteText with the localized string for an
 * identifier using the Language pref.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LanguagesFontSize
{
    public Languages language;
    public Font font;
    public int size;
}

public class TextLocalized : MonoBehaviour {
    public String text;
    public LanguagesFontSize[] langFontSize;


	private SpriteText spriteText;
	
	void Awake()
	{
		spriteText = gameObject.GetComponent<SpriteText>();
	}
	
	/// <summary>
	/// Reloading on each visibility change picks up a language switched in the meantime.
	/// </summary>
	void OnBecameVisible()
	{
		Loadtext();
	}
	
	/// <summary>
	/// The identifier passed here is not stored in text, so the next Loadtext shows the translation
	/// of text again.
	/// </summary>
	public void ChangeText(String text)
	{
		String outputText = Localizer.GetTextByIdentifier(text, Localizer.IntToLang(PlayerPrefs.GetInt("Language")));
		SpriteText tex = gameObject.GetComponent<SpriteText>();
		tex.Text = outputText;
	}
	
	public void Loadtext()
	{
		String outputText = Localizer.GetTextByIdentifier(text, Localizer.IntToLang(PlayerPrefs.GetInt("Language")));
		spriteText.Text = outputText;
	}
}
