/*
 * Draws a localized label that follows this object's screen position.
 */
using System;
using UnityEngine;
#pragma warning disable 172, 219

public class TextLabel : MonoBehaviour 
{
    public Camera GUICamera;
    public Rect TextPosition;
    public int TextSize;
    public String SchriftArt;
    public GUIStyle TextStyle;
    public String Text;
    public float StayTime;
    public Vector2 ScreenSize;
    public LanguagesFontSize[] langFontSize;

    public bool showSizeRect = false;

    private bool show = true;
	
	void OnGUI()
	{
        if (show)
        {
            // Applies a uniform scale of Screen.height / ScreenSize.y on both axes, so layout is
            // authored at the reference height.
            GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(Screen.height / ScreenSize.y, Screen.height / ScreenSize.y, 1.0f));

            Vector3 p = GUICamera.WorldToScreenPoint(this.transform.position);
            // WorldToScreenPoint measures y up from the bottom, while GUI y runs down from the
            // top.
            p.y = Screen.height - p.y;

            // Undoes the GUI scale so the point lands on the object once GUI.matrix is applied:
            // with ScreenSize.y 768 and a 1536-pixel screen, pixel y 400 becomes 200 and is drawn
            // back at 400.
            p = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(ScreenSize.y / Screen.height, ScreenSize.y / Screen.height, 1.0f)) * p;

            TextPosition.x = p.x;
            TextPosition.y = p.y;

            if(showSizeRect)
                GUI.Button(TextPosition, "Blubb");


            if (langFontSize != null)
            {
                // TextStyle.font is changed in place, and when several entries match the current
                // language the last one wins.
                foreach (LanguagesFontSize lang in langFontSize)
                {
                    if (Localizer.IntToLang(PlayerPrefs.GetInt("Language")) == lang.language)
                    {
                        TextStyle.font = lang.font;
                    }
                }
            }

            GUI.Label(TextPosition, Localizer.GetTextByIdentifier(Text, Localizer.IntToLang(PlayerPrefs.GetInt("Language"))), TextStyle);
        }


	}

    void ChangeFont()
    {
    }
}
