/*
 * Applies display, quality and language settings at startup and keeps them in PlayerPrefs. Awake
 * first builds a whitelist of resolutions. On the first run, detected by the FirstStartup pref
 * reading 0 (which a missing key also returns), it writes default prefs, picks a whitelisted
 * resolution and stores a language from the system language. On later runs it reads the stored
 * quality, resolution and fullscreen flag back. The whitelist has to exist before either path,
 * since SetSettings checks resolutions against it.
 */
using System.Collections;
using UnityEngine;

public class StartupSettings : MonoBehaviour {
	/// <summary>
	/// Whitelist of allowed width and height pairs, rebuilt by AddSupportedResolutions; the refresh
	/// rates in it are 0 and are never compared.
	/// </summary>
	System.Collections.ArrayList supportedResolutions = new System.Collections.ArrayList();

	void Awake()
	{
		// -1 asks Unity for the platform's default frame rate.
		Application.targetFrameRate = -1;
		AddSupportedResolutions();

		if(PlayerPrefs.GetInt("FirstStartup") == 0)
		{
			// The flag is set before defaults are written, so this branch runs only once for as
			// long as the prefs persist.
			PlayerPrefs.SetInt("FirstStartup", 1);
			SetSettings();
			SetDefaultLanguage();
		}
		else
		{
			GetSettings();
		}
	}

	void SetDefaultLanguage()
	{
		// System languages without a case here fall back to English.
		switch (Application.systemLanguage)
		{
		case SystemLanguage.German:
			PlayerPrefs.SetInt("Language", (int)Languages.German);
			break;
		case SystemLanguage.English:
			PlayerPrefs.SetInt("Language", (int)Languages.English);
			break;
		case SystemLanguage.Russian:
			PlayerPrefs.SetInt("Language", (int)Languages.Russian);
			break;
		case SystemLanguage.Spanish:
			PlayerPrefs.SetInt("Language", (int)Languages.Spanish);
			break;
		case SystemLanguage.French:
			PlayerPrefs.SetInt("Language", (int)Languages.French);
			break;
		case SystemLanguage.Italian:
			PlayerPrefs.SetInt("Language", (int)Languages.Italian);
			break;
		case SystemLanguage.Dutch:
			PlayerPrefs.SetInt("Language", (int)Languages.Dutch);
			break;
		case SystemLanguage.Polish:
			PlayerPrefs.SetInt("Language", (int)Languages.Polish);
			break;
		case SystemLanguage.Portuguese:
			PlayerPrefs.SetInt("Language", (int)Languages.Portuguese);
			break;
		case SystemLanguage.Swedish:
			PlayerPrefs.SetInt("Language", (int)Languages.Swedish);
			break;
		default:
			PlayerPrefs.SetInt("Language", (int)Languages.English);
			break;
		}
	}

	void SetSettings()
	{
		PlayerPrefs.SetInt("Music", 1);
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetFloat("Music_Volume", 1f);
		PlayerPrefs.SetFloat("Sound_Volume", 1f);
		PlayerPrefs.SetFloat("Gamma", 1f);
		// Stores the enum's int value, which GetSettings maps back through its 0 to 5 chain;
		// Fastest is 0.
		PlayerPrefs.SetInt("QualityLevel", (int)QualityLevel.Fastest);
        PlayerPrefs.SetInt("UnityGraphicsQuality", 0);
		PlayerPrefs.SetInt("Fullscreen", 1);
		PlayerPrefs.SetInt("Custom_Mouse", 1);
		QualitySettings.currentLevel = QualityLevel.Fastest;

		// The current desktop mode is used when its width and height are whitelisted, and its
		// refresh rate is kept as reported.
		Resolution r = Screen.currentResolution;
		if (ResolutionSupported(r))
		{
			PlayerPrefs.SetInt("Width", r.width);
			PlayerPrefs.SetInt("Height", r.height);
			PlayerPrefs.SetInt("RefreshRate", r.refreshRate);
			Screen.SetResolution(r.width, r.height, true, r.refreshRate);
		}
		else
		{
			// Scans from the last listed screen mode down to the first.
			int i = Screen.resolutions.Length - 1;
			bool found = false;
			for (; i >= 0; i--)
			{
				// The first whitelisted mode met from the end wins and is applied fullscreen.
				if(ResolutionSupported(Screen.resolutions[i]))
				{
					PlayerPrefs.SetInt("Width", Screen.resolutions[i].width);
					PlayerPrefs.SetInt("Height", Screen.resolutions[i].height);
					PlayerPrefs.SetInt("RefreshRate", Screen.resolutions[i].refreshRate);
					Screen.SetResolution(Screen.resolutions[i].width, Screen.resolutions[i].height, true, Screen.resolutions[i].refreshRate);

					found = true;
					break;
				}
			}

			// With no whitelisted mode at all, 800x600 windowed at refresh rate 0 is stored and
			// applied, and Fullscreen is overwritten to 0 so later runs also start windowed.
			if(!found)
			{
				PlayerPrefs.SetInt("Width", 800);
				PlayerPrefs.SetInt("Height", 600);
				PlayerPrefs.SetInt("RefreshRate", 0);
				PlayerPrefs.SetInt("Fullscreen", 0);
				Screen.SetResolution(800, 600, false, 0);
			}
		}
	}

	void GetSettings()
	{
		int n = PlayerPrefs.GetInt("QualityLevel");
		bool b = false;
		// Only a stored 1 means fullscreen; any other value, including a missing key, gives
		// windowed.
		if(PlayerPrefs.GetInt("Fullscreen") == 1)
			b = true;
		
		// Values outside 0..5 leave the current quality level unchanged.
		if(n == 0)
			QualitySettings.currentLevel = QualityLevel.Fastest;
		else if(n == 1)
			QualitySettings.currentLevel = QualityLevel.Fast;
		else if(n == 2)
			QualitySettings.currentLevel = QualityLevel.Simple;
		else if(n == 3)
			QualitySettings.currentLevel = QualityLevel.Good;
		else if(n == 4)
			QualitySettings.currentLevel = QualityLevel.Beautiful;
		else if(n == 5)
			QualitySettings.currentLevel = QualityLevel.Fantastic;
		
		int Width = PlayerPrefs.GetInt("Width");
		int Height = PlayerPrefs.GetInt("Height");
		int refreshRate = PlayerPrefs.GetInt("RefreshRate");
		// Width and height come straight from prefs written by SetSettings on the first run; no
		// whitelist check is made here.
		Screen.SetResolution(Width, Height, b, refreshRate);
	}

	
	private bool ResolutionSupported(Resolution res)
	{
		// Matches on width and height only, so 1920x1080 at any refresh rate counts as supported.
		foreach (Resolution r in supportedResolutions)
		{
			if(res.width == r.width && res.height == r.height)
				return true;
		}
		return false;
	}
	
	private void AddSupportedResolutions()
	{
		// Clearing first keeps repeated calls from duplicating entries; 19 entries follow in three
		// aspect groups.
		supportedResolutions.Clear();
		
		// 4:3
		Resolution a = new Resolution();
		a.refreshRate = 0;
		a.width = 800;
		a.height = 600;
		supportedResolutions.Add(a);
		
		Resolution b = new Resolution();
		b.refreshRate = 0;
		b.width = 1024;
		b.height = 768;
		supportedResolutions.Add(b);
		
		Resolution c = new Resolution();
		c.refreshRate = 0;
		c.width = 1152;
		c.height = 864;
		supportedResolutions.Add(c);
		
		Resolution d = new Resolution();
		d.refreshRate = 0;
		d.width = 1280;
		d.height = 960;
		supportedResolutions.Add(d);
		
		Resolution e = new Resolution();
		e.refreshRate = 0;
		e.width = 1400;
		e.height = 1050;
		supportedResolutions.Add(e);
		
		Resolution f = new Resolution();
		f.refreshRate = 0;
		f.width = 1600;
		f.height = 1200;
		supportedResolutions.Add(f);
		
		Resolution g = new Resolution();
		g.refreshRate = 0;
		g.width = 1920;
		g.height = 1440;
		supportedResolutions.Add(g);
		
		
		// 16:9
		Resolution h = new Resolution();
		h.refreshRate = 0;
		h.width = 852;
		h.height = 480;
		supportedResolutions.Add(h);
		
		Resolution i = new Resolution();
		i.refreshRate = 0;
		i.width = 1024;
		i.height = 600;
		supportedResolutions.Add(i);
		
		Resolution j = new Resolution();
		j.refreshRate = 0;
		j.width = 1280;
		j.height = 720;
		supportedResolutions.Add(j);
		
		Resolution k = new Resolution();
		k.refreshRate = 0;
		k.width = 1365;
		k.height = 768;
		supportedResolutions.Add(k);
		
		Resolution l = new Resolution();
		l.refreshRate = 0;
		l.width = 1600;
		l.height = 900;
		supportedResolutions.Add(l);
		
		Resolution m = new Resolution();
		m.refreshRate = 0;
		m.width = 1920;
		m.height = 1080;
		supportedResolutions.Add(m);
		
		
		// 16:10
		Resolution n = new Resolution();
		n.refreshRate = 0;
		n.width = 800;
		n.height = 500;
		supportedResolutions.Add(n);
		
		Resolution o = new Resolution();
		o.refreshRate = 0;
		o.width = 1024;
		o.height = 640;
		supportedResolutions.Add(o);
		
		Resolution p = new Resolution();
		p.refreshRate = 0;
		p.width = 1280;
		p.height = 800;
		supportedResolutions.Add(p);
		
		Resolution q = new Resolution();
		q.refreshRate = 0;
		q.width = 1440;
		q.height = 900;
		supportedResolutions.Add(q);
		
		Resolution r = new Resolution();
		r.refreshRate = 0;
		r.width = 1680;
		r.height = 1050;
		supportedResolutions.Add(r);
		
		Resolution s = new Resolution();
		s.refreshRate = 0;
		s.width = 1920;
		s.height = 1200;
		supportedResolutions.Add(s);
		
	}	
}
