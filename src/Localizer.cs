using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The languages by the numbers that StartupSettings stores under "Language".
/// </summary>
public enum Languages
{
    English = 0,
    German = 1,
    Russian = 2,
    Spanish = 3,
    French = 4,
    Italian = 5,
    Dutch = 6,
    Polish = 7,
    Portuguese = 8,
    Swedish = 10
}

/// <summary>
/// Texts by identifier and language from Resources/Localization.txt: UTF-8, tab-separated, a header
/// "Identifier" and the language names, then a line for each identifier.
/// </summary>
public static class Localizer
{
    static String[] header;
    static Dictionary<String, String[]> table;

    /// <summary>
    /// A number with no language gives English, as SetDefaultLanguage's default does.
    /// </summary>
    public static Languages IntToLang(int n)
    {
        if (Enum.IsDefined(typeof(Languages), n))
            return (Languages)n;

        return Languages.English;
    }

    /// <summary>
    /// An identifier that the table lacks, or an empty cell, gives the identifier back.
    /// </summary>
    public static String GetTextByIdentifier(String identifier, Languages language)
    {
        if (table == null)
            Load();

        int column = Array.IndexOf(header, language.ToString());
        String[] cells;
        if (identifier != null && table.TryGetValue(identifier, out cells) && column > 0 && column < cells.Length && cells[column] != String.Empty)
            return cells[column];

        return identifier;
    }

    static void Load()
    {
        TextAsset asset = (TextAsset)Resources.Load("Localization");
        StringReader reader = new StringReader(asset.bytes);
        header = reader.ReadLine().TrimEnd('\r').Split('\t');
        table = new Dictionary<String, String[]>();
        while (reader.Peek() != -1)
        {
            String[] cells = reader.ReadLine().TrimEnd('\r').Split('\t');
            table[cells[0]] = cells;
        }
    }
}
