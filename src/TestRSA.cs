/*
 * Exercises the rsa component on startup. 256 bytes holding the values 0 to 255 are encoded and
 * decoded with each of the keys indexed 0 to 6, then a file named RSATest.txt beside the
 * application is loaded and round-tripped through Encode and Decode. Each round trip writes the
 * encoded and decoded bytes to RSATestC.txt and RSATestK.txt and logs whether the decoded bytes
 * equal the input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class TestRSA : MonoBehaviour {

    public RSA rsa;

    void Start()
    {
        ArrayList orig = new ArrayList();

        for (int i = 0; i < 256; i++)
        {
            orig.Add((byte)i);
        }

        RSATestSingleKeys((byte[])orig.ToArray(typeof(byte)));
        // The file test runs as a coroutine, so it finishes frames after the per-key test, which
        // runs synchronously first.
        StartCoroutine(GetFile());
    }

    void RSATestSingleKeys(byte[] orig)
    {
        Debug.Log("StartRSATest");
        for (int i = 0; i < 7; i++)
        {
            byte[] encrypted = rsa.EncodeWithKey(orig, i);
            byte[] decrypted = rsa.DecodeWithKey(encrypted, i);

            // FileMode.Create truncates both files on every pass, so after the loop they hold only
            // key 6's output; relative names resolve against the current directory.
            FileStream fsC = new FileStream("RSATestC.txt", FileMode.Create);
            FileStream fsK = new FileStream("RSATestK.txt", FileMode.Create);

            BinaryWriter wC = new BinaryWriter(fsC);
            BinaryWriter wK = new BinaryWriter(fsK);

            // BinaryWriter.Write(byte[]) writes the raw bytes with no length prefix.
            wC.Write(encrypted);
            wK.Write(decrypted);

            wC.Close();
            wK.Close();

            if (checkValid(orig, decrypted))
                Debug.Log("The key " + i + " is valid");
            else
                Debug.Log("The key " + i + " is wrong");
        }
        Debug.Log("FinishedRSATest");
    }

    void RSATest(byte[] orig)
    {
        Debug.Log("StartRSATest2");
        byte[] encrypted = rsa.Encode(orig);
        byte[] decrypted = rsa.Decode(encrypted);

        FileStream fsC = new FileStream("RSATestC.txt", FileMode.Create);
        FileStream fsK = new FileStream("RSATestK.txt", FileMode.Create);

        BinaryWriter wC = new BinaryWriter(fsC);
        BinaryWriter wK = new BinaryWriter(fsK);

        wC.Write(encrypted);
        wK.Write(decrypted);

        wC.Close();
        wK.Close();

        if (checkValid(orig, decrypted))
            Debug.Log("The operation was valid");
        else
            Debug.Log("The operation was wrong");

        Debug.Log("FinishedRSATest2");
    }

    /// <summary>
    /// True only for equal lengths and identical bytes at every position; two empty arrays compare
    /// equal.
    /// </summary>
    bool checkValid(byte[] a, byte[] b)
    {
        if (a.Length == b.Length)
        {
            int i = 0;
            foreach (byte ba in a)
            {
                if (ba != b[i])
                    return false;

                i++;
            }

            return true;
        }
        else
        {
            return false;
        }
    }

    IEnumerator GetFile()
    {
        // dataPath is trimmed to its parent folder: 6 characters drop "Assets" in the editor, the
        // last part ("Name_Data") is dropped on the Windows player path, and elsewhere everything
        // from the first ".app" part on is dropped.
        string Path = Application.dataPath;

        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            Path = Path.Substring(0, Path.Length - 6);
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            Path = Path.Substring(0, Path.LastIndexOf('/') + 1);
        }
        else
        {
            String[] parts = Path.Split('/');
            Path = string.Empty;
            foreach (String part in parts)
            {
                if (part.EndsWith(".app"))
                    break;

                Path += part + "/";
            }
        }

        // The coroutine resumes once the WWW request finishes, then passes the whole file's bytes
        // to RSATest.
        WWW file = new WWW("file:///" + Path + "RSATest.txt");
        yield return file;
        RSATest(file.bytes);
    }

}
