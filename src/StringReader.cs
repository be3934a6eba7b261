/*
 * Splits text into lines on '\n' and hands them out one at a time through a cursor. The text comes
 * from UTF-8 bytes, from a file (read as raw bytes decoded as UTF-8, or through StreamReader), or
 * from a string. Since only '\n' separates lines, a '\r' from CRLF text stays at the end of each
 * line, and a trailing newline yields a final empty line.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class StringReader
{
    string[] lines;
    int index = 0;

    public StringReader(byte[] bytes)
    {
        string fileContent = System.Text.Encoding.UTF8.GetString(bytes);

        lines = fileContent.Split('\n');
    }

    public StringReader(string file, bool binary)
    {
        string fileContent = String.Empty;

        if (binary)
        {
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);

            ArrayList a = new ArrayList();

            // Reads byte by byte into a boxed list; each int from ReadByte is stored as a byte, so
            // that ToArray(typeof(byte)) matches the stored element type.
            for (int i = 0; i < fs.Length; i++)
            {
                a.Add((byte)fs.ReadByte());
            }

            fs.Close();

            byte[] fileBytes = (byte[])a.ToArray(typeof(byte));

            fileContent = System.Text.Encoding.UTF8.GetString(fileBytes);
        }
        else
        {
            StreamReader sr = new StreamReader(file);
            fileContent = sr.ReadToEnd();
            sr.Close();
        }
        
        lines = fileContent.Split('\n');
    }
    
    public StringReader(string content)
    {
        lines = content.Split('\n');
    }

    /// <summary>
    /// Returns 0 while lines remain and -1 once all are read; it never moves the cursor.
    /// </summary>
    public int Peek()
    {
        if (index < lines.Length)
        {
            return 0;
        }
        else
        {
            return -1;
        }
    }
 
    public string ReadLine()
    {
        if (index < lines.Length)
        {
            index++;
            return lines[index - 1];
        }
        else
        {
            // Past the end this marker string is returned rather than null or an exception.
            return "INDEXOUTOFRANGE";
        }
    }

}
