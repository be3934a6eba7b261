/*
 * Plays optional branding content before the start scene. Awake lists the .jpg, .png and .ogv
 * files of a Branding folder in the current directory, and LoadAssets loads them one after another
 * into content in that order. Play shows content[0]: images for four seconds via PlayDia, and
 * movies via PlayVideo with Update watching for their end. Each finished item is removed and Play
 * is called again, so content acts as a queue. StartupScene loads once the queue is empty, when
 * the folder cannot be read, or on Escape or a left click.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThirdPartyIntro : MonoBehaviour {

    private MovieTexture mTex;

    private ArrayList content = new ArrayList();
    private MovieTexture movie = null;
    private Texture splash = null;

    private ArrayList fileList = new ArrayList();

    private AudioClip audioClip;
    private bool bMoviePlayed = false;
    private bool bStartetPlaying = false;

    private string[] externFiles;

    void Awake()
    {
        //Check for external 3rd Party Splash Content

        String p = System.IO.Directory.GetCurrentDirectory() + "/";
        p = System.IO.Path.Combine(p, "Branding");

        Debug.Log(p);

        try
        {
            externFiles = Directory.GetFiles(p);
        }
        catch (System.Exception)
        {
            Application.LoadLevel("StartupScene");
        }
        finally
        {
            if (externFiles != null)
            {
                foreach (String fName in externFiles)
                {
                    // EndsWith is case-sensitive, so an upper-case extension such as .PNG is
                    // skipped.
                    if (fName.EndsWith(".jpg") || fName.EndsWith(".png") || fName.EndsWith(".ogv"))
                    {
                        fileList.Add(fName);
                    }
                }
            }
        }

        //if the branding folder could be read, play the third party intro
        if (externFiles != null)
        {
            StartCoroutine(LoadAssets());
        }
        else
        {
            Application.LoadLevel("StartupScene");
        }
    }

    IEnumerator LoadAssets()
    {
        foreach (String file in fileList)
        {
            WWW wFile = new WWW("file://" + file);
            yield return wFile;

            // Anything not ending in .ogv was a .jpg or .png, so it is taken as a texture.
            if (!file.EndsWith(".ogv"))
            {
                content.Add(wFile.texture);
            }
            else
            {
                content.Add(wFile.movie);
            }
        }
        Play();
    }

    void Play()
    { 
        Debug.Log("Start playing content");
        Debug.Log(content.Count);

        if (content != null && content.Count > 0)
        {
            // Types are compared exactly, so items are recognized only as MovieTexture or
            // Texture2D; anything else logs a warning and the queue stops.
            if (content[0].GetType() == typeof(MovieTexture))
            {
                movie = (MovieTexture)content[0];
                // The movie's own audio track goes through this object's AudioSource, which
                // PlayVideo starts.
                audio.clip = movie.audioClip;
                PlayVideo();
            }
            else if (content[0].GetType() == typeof(Texture2D))
            {
                splash = (Texture2D)content[0];
                StartCoroutine(PlayDia((Texture2D)content[0]));
            }
            else
            {
                Debug.LogWarning("Typ " + content[0] + " ist kein gültiger Typ zum Abspielen");
            }
        }
        else
        {
            Debug.Log("Content ist leer");
            Application.LoadLevel("StartupScene");
        } 
    }

    IEnumerator PlayDia(Texture texture)
    {
        splash = texture;
        yield return new WaitForSeconds(4);
        splash = null;
        content.RemoveAt(0);
        // A half-second gap with nothing drawn comes before the next item.
        yield return new WaitForSeconds(0.5f);
        Play();
    }


    void PlayVideo()
    {
        // If the movie isn't ready, playback does not start and bStartetPlaying stays false, so
        // Update calls this again until it is.
        if(movie.isReadyToPlay)
        {
            movie.Play();
            bStartetPlaying = true;
        }

        if (!audio.isPlaying)
        {
            audio.Play();
        }
    }

    void OnGUI()
    {
        if (movie != null)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), movie, ScaleMode.ScaleToFit);
        }

        if (splash != null)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splash, ScaleMode.ScaleToFit);
        }
    }

    void Update()
    {
        if (movie != null && !bStartetPlaying)
            PlayVideo();

        //Check if movie was played
        if (bStartetPlaying && !movie.isPlaying)
        {
            // Reaching here means the movie had started and has stopped playing; it is dequeued
            // and the next item starts.
            Debug.LogWarning("Movie was played");
            bMoviePlayed = true;
            bStartetPlaying = false;

            movie = null;
            content.RemoveAt(0);
            Play();
        }

        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(0))
        {
            Application.LoadLevel("StartupScene");
        }
    }
}
