/*
 * Groups slugball materials into serializable sets and lets a component hand out a set by index.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SlugballSet
{
    public Material SlugballEmpty;
    public Material SlugballEmptyHighlight;

    public Material[] SlugballColors;
    public Material[] SlugballColorsHighlight;


}

public class SlugballSetController : MonoBehaviour
{
    public SlugballSet[] SlugballSets;

    public SlugballSet getSet(int index)
    {
        // Indices at or past the end yield null instead of throwing.
        if (index < SlugballSets.Length)
        {
            return SlugballSets[index];
        }
        
        return null;
    }
}
