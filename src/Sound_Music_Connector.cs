/*
 * Each frame, the AudioSource volume follows the float pref named by fPref while the int pref
 * named by bPref equals 1, and is 0 otherwise, including when that key is missing.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Sound_Music_Connector : MonoBehaviour 
{
	public String bPref = String.Empty;
	public String fPref = String.Empty;
	
	void Update () 
	{
		if(PlayerPrefs.GetInt(bPref) == 1)
			audio.volume = PlayerPrefs.GetFloat(fPref);
		else
			audio.volume = 0f;
	}
}
