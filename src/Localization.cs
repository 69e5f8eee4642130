/*
 * Loads a language table from a CSV text resource and answers string lookups by language and key.
 * Initialize must run before GetString, because it creates the map. Parse then reads the header
 * row as language codes and fills one key-to-text table per language from the rows below it. If
 * the resource is missing, the map stays empty and every lookup returns its key.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class Localization
{
    /// <summary>
    /// Table from key to text for one language; a missing key reads as null.
    /// </summary>
    private class LocalizationData
    {
        private SortedDictionary<string, string> localizationData;

        public LocalizationData()
        {
            localizationData = new SortedDictionary<string, string>();
        }

        public string this[string key]
        {
            get
            {
                if (localizationData.ContainsKey(key))
                    return localizationData[key];

                return null;
            }
        }

        /// <summary>
        /// Keeps the first value stored for a key: a duplicate returns false and leaves that value
        /// in place. Any exception, such as one from a null key, also yields false.
        /// </summary>
        public bool AddItem(string key, string value)
        {
            try
            {
                if(localizationData.ContainsKey(key) == false)
                {   // Add Item
                    localizationData.Add(key, value);
                    return localizationData.ContainsKey(key);    // Return true if operation successfull.
                }
                else
                {   // Already contains item with key.
                    return false;
                }
            }
            catch
            {   // Exception encountered
                return false;
            }
        }

        /// <summary>
        /// Empties the table by replacing the dictionary with a new one.
        /// </summary>
        public void Clear()
        {
            localizationData = new SortedDictionary<string, string>();
        }

        public bool RemoveItem(string key)
        {
            try
            {
                if(localizationData.ContainsKey(key))
                {   // Key found, remove
                    localizationData.Remove(key);
                    return !localizationData.ContainsKey(key);   // Return true if operation successfull.
                }
                else
                {   // Do not contain item at key.
                    return false;
                }
            }
            catch
            {   // Exception encountered
                return false;
            }
        }
    }

    /// <summary>
    /// Maps each language code to its table; it is null until Initialize runs.
    /// </summary>
    private static SortedDictionary<string, LocalizationData> localizationMap;

    public static void Initialize()
    {
        localizationMap = new SortedDictionary<string, LocalizationData>();

        TextAsset localeAsset = Resources.Load<TextAsset>("Localization");
        if (localeAsset != null)
        {
            Parse(localeAsset.text);
        }
    }

    /// <summary>
    /// An unknown language returns the key itself, while a known language without that key returns
    /// null.
    /// </summary>
    public static string GetString(string language, string key)
    {
        if(localizationMap.ContainsKey(language))
        {
            var locData = localizationMap[language];
            return locData[key];
        }
        return key;
    }

    private static void Parse(string p)
    {
        // The header row's cells become the language codes. Its first cell, above the key column,
        // also gets a table, and a repeated header value makes Add throw.
        var locSheet = new CsvSheet(p);
        // 첫번째 줄은 언어 정보가 있는 줄이다.
        foreach (var langKey in locSheet[0])
        {
            // 첫번째 줄의 언어 키들을 Dictionary에 입력해준다.
            localizationMap.Add(langKey, new LocalizationData());
        }

        // 두번째 줄부터 읽어들인다.
        for (int i = 1; i < locSheet.Count; i++)
        {
            CsvRow locRow = locSheet[i];

            // 첫번째 Column 은 Key 값이므로 두번째 부터 읽어들인다.
            for (int j = 1; j < locRow.Count; j++)
            {
                // Column j belongs to the language in header cell j, so a data row with more cells
                // than the header throws. Example: header key,en,ko and row hello,Hello,X put
                // Hello under en and X under ko, both with key hello. AddItem's result is ignored,
                // so a repeated key keeps the value from its first row.
                var locTable = localizationMap[locSheet[0][j]];
                locTable.AddItem(locRow[0], locRow[j]);
                
            }
        }
    }
}
