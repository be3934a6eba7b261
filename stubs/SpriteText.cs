// Stands in for the SpriteText component of the EZ GUI package (third-party, not served by any
// registry): only its Text, written to standard output when set. Not EZ GUI's code.
using System;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    private String text;

    public String Text
    {
        get { return text; }
        set
        {
            text = value;
            Console.WriteLine("SpriteText " + gameObject.name + ": " + value);
        }
    }
}
