/*
 * Shows a centered immediate-mode form where a path is typed in. Save writes the text "Test" to
 * that path, Exit quits the application, and the result of the last save is shown below the
 * buttons.
 */
using System;
using System.IO;
using UnityEngine;

public class SonderzeichenTest : MonoBehaviour
{
    private String message = String.Empty;
	private String file = String.Empty;

	void OnGUI()
	{
		GUILayout.BeginVertical();
		GUILayout.Space(100f);
		GUILayout.FlexibleSpace();

		GUILayout.BeginHorizontal();
		GUILayout.Space(100f);
		GUILayout.FlexibleSpace();
		GUILayout.Space(100f);
		GUILayout.BeginVertical();
		file = GUILayout.TextField(file, GUILayout.MinWidth(200f));
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("Save"))
		{
			SaveFile();
		}
		GUILayout.FlexibleSpace();

        if (GUILayout.Button("Exit"))
        {
            Application.Quit();
        }

		GUILayout.FlexibleSpace();
		GUILayout.Label(message);
		
		GUILayout.Space(100f);
		GUILayout.FlexibleSpace();
		GUILayout.Space(100f);
		GUILayout.EndVertical();
		GUILayout.Space(100f);
		GUILayout.FlexibleSpace();
		GUILayout.Space(100f);
		
		GUILayout.EndHorizontal();
		
		GUILayout.Space(100f);
		GUILayout.FlexibleSpace();
		GUILayout.Space(100f);
		GUILayout.EndVertical();
	}
	
	
	/// <summary>
	/// On success the message names the path; any exception from opening or writing is caught and
	/// its message shown instead. A relative path resolves against the process's current directory.
	/// </summary>
	private void SaveFile()
	{
		try
		{
			StreamWriter w = new StreamWriter(file);
			w.Write("Test");
			w.Close();
			message = "successfully written file: '" + file + "'";
		}
		catch(Exception e)
		{
			message = e.Message;
		}
	}
	
	
}
