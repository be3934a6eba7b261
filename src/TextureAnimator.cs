/*
 * Cuts a sprite sheet into equal frames and cycles them, exposing the current frame through the
 * texture field for other code to draw. getTextureAnimator creates a new GameObject carrying the
 * component and slices the sheet. Play, Pause, Resume and Stop then drive Update, which advances
 * one frame every TimeScale seconds and wraps to the first.
 */
using System;
using System.Collections;
using UnityEngine;

public class TextureAnimator : MonoBehaviour 
{
    private ArrayList textures = new ArrayList();
    public Texture texture;

    private int currentIndex = 0;

    private bool animate = false;
    private float TimeStamp;

    public float TimeScale = 1;

    public static TextureAnimator getTextureAnimator(Texture2D tex, int collums, int rows)
    {
        GameObject newAnim = new GameObject("TextureAnimator");
        TextureAnimator Animator = (TextureAnimator)newAnim.AddComponent(typeof(TextureAnimator));
        Animator.setAnimator(tex, collums, rows);

        return Animator;
    }

    public void setAnimator(Texture2D tex, int collums, int rows)
    {
        // Integer division drops leftover pixels: a 4x2 cut of a 512x256 sheet gives 128x128
        // frames.
        int width = tex.width / collums;
        int height = tex.height / rows;
        
        Debug.Log("TextureAnimator");
        Debug.Log(width);
        Debug.Log(height);

        textures.Clear();

        currentIndex = 0;
        animate = false;


        // Frames are ordered column by column, and within a column from the bottom row up, since
        // GetPixels counts y from the bottom; frame 1 of that sheet starts at (0, 128).
        for (int i=0;i<collums;i++)
        {
            for (int j = 0; j < rows; j++)
            {
                Texture2D buffer = new Texture2D(width, height);
                buffer.SetPixels(tex.GetPixels(width*i, height*j, width, height));
                buffer.Apply();

                Debug.Log("addTexture");
                textures.Add(buffer);
            }
        }

        texture = (Texture2D)textures[0];
    }

    public void Play()
    {
        currentIndex = 0;
        animate = true;
        TimeStamp = Time.realtimeSinceStartup;
    }

    public void Stop()
    {
        currentIndex = 0;
        animate = false;

        texture = (Texture2D)textures[currentIndex];
    }

    public void Pause()
    {
        animate = false;
    }

    public void Resume()
    {
        animate = true;
        // Resume keeps currentIndex and only restarts the frame timer, while Play also rewinds to
        // frame 0.
        TimeStamp = Time.realtimeSinceStartup;
    }

    void Update()
    {
        if (animate && Time.realtimeSinceStartup >= (TimeStamp + TimeScale))
        {
            currentIndex++;

            if (currentIndex >= textures.Count)
                currentIndex = 0;

            texture = (Texture2D)textures[currentIndex];

            // The stamp is reset to now, so each frame lasts at least TimeScale and delays
            // accumulate.
            TimeStamp = Time.realtimeSinceStartup;
        }
    }
}
