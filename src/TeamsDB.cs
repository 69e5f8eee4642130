/*
 * Loads a team table from a CSV text resource and answers lookups by column header and row key, in
 * the same way as Localization. Initialize creates the map and parses the header row into one
 * table per column. Each later row then adds its first cell as the key and its other cells as
 * values. Every getter does the same lookup with the column name as its first argument; they
 * differ only in returning the text or passing it through ToInt. Initialize must run first, and a
 * missing resource leaves the map empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Extensions.System.String;

public static class TeamsDB
{
    /// <summary>
    /// Table from row key to cell text for one column; a missing key reads as null.
    /// </summary>
    private class TeamsData
    {
        private SortedDictionary<string, string> teamsData;

        public TeamsData()
        {
            teamsData = new SortedDictionary<string, string>();
        }

        public string this[string key]
        {
            get
            {
                if (teamsData.ContainsKey(key))
                    return teamsData[key];

                return null;
            }
        }

		/// <summary>
		/// Keeps the first value stored for a key; a duplicate, or an exception such as one from a
		/// null key, returns false.
		/// </summary>
		public bool AddItem(string key, string value)
		{
			try
			{
				if (teamsData.ContainsKey(key) == false)
				{   // Add Item
					teamsData.Add(key, value);
					return teamsData.ContainsKey(key);    // Return true if operation successfull.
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
        /// Drops all entries by replacing the dictionary with a new one.
        /// </summary>
        public void Clear()
        {
            teamsData = new SortedDictionary<string, string>();
        }

        public bool RemoveItem(string key)
        {
            try
            {
                if (teamsData.ContainsKey(key))
                {   // Key found, remove
                    teamsData.Remove(key);
                    return !teamsData.ContainsKey(key);   // Return true if operation successfull.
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
    /// Maps each column header to its table; it is null until Initialize runs.
    /// </summary>
    private static SortedDictionary<string, TeamsData> teamsMap;

    public static void Initialize()
    {
        teamsMap = new SortedDictionary<string, TeamsData>();

        TextAsset localeAsset = Resources.Load<TextAsset>("TeamsDB");
        if (localeAsset != null)
        {
            Parse(localeAsset.text);
        }
    }

    /// <summary>
    /// An unknown column returns the key, while a known column without that row returns null.
    /// </summary>
    public static string GetTeamName(string nombre, string key)
    {
        if (teamsMap.ContainsKey(nombre))
        {
            var locData = teamsMap[nombre];
            return locData[key];
        }
        return key;
    }

    /// <summary>
    /// Same lookup, but the cell text, or the key when the column is unknown, is passed through
    /// ToInt.
    /// </summary>
    public static int GetTeamValue(string value, string key)
    {
        if (teamsMap.ContainsKey(value))
        {
            var locData = teamsMap[value];
            return locData[key].ToInt();
        }
        return key.ToInt();
    }

    /// <summary>
    /// Identical to GetTeamValue; the parameter name does not change the lookup.
    /// </summary>
    public static int GetTeamDivision(string division, string key)
    {
        if (teamsMap.ContainsKey(division))
        {
            var locData = teamsMap[division];
            return locData[key].ToInt();
        }
        return key.ToInt();
    }

    /// <summary>
    /// Same lookup as GetTeamName, as are the two getters for the local and visitor columns.
    /// </summary>
    public static string GetTeamCountry(string pais, string key)
    {
        if (teamsMap.ContainsKey(pais))
        {
            var locData = teamsMap[pais];
            return locData[key];
        }
        return key;
    }

    public static string GetTeamLocalEquip(string equipLocal, string key)
    {
        if (teamsMap.ContainsKey(equipLocal))
        {
            var locData = teamsMap[equipLocal];
            return locData[key];
        }
        return key;
    }

    public static string GetTeamVisitorEquip(string equipVisitante, string key)
    {
        if (teamsMap.ContainsKey(equipVisitante))
        {
            var locData = teamsMap[equipVisitante];
            return locData[key];
        }
        return key;
    }

    private static void Parse(string p)
    {
        var locSheet = new CsvSheet(p);
        // Every header cell, including the one above the key column, gets a table, and a repeated
        // header value makes Add throw.
        foreach (var langKey in locSheet[0])
        {
            teamsMap.Add(langKey, new TeamsData());
        }

        // 두번째 줄부터 읽어들인다.
        for (int i = 1; i < locSheet.Count; i++)
        {
            CsvRow locRow = locSheet[i];

            // 첫번째 Column 은 Key 값이므로 두번째 부터 읽어들인다.
            for (int j = 1; j < locRow.Count; j++)
            {
                // Column j maps to header cell j, so a row longer than the header throws. Example:
                // header id,name,country and row 7,A,B store A under name and B under country,
                // both with key 7.
                var locTable = teamsMap[locSheet[0][j]];
                locTable.AddItem(locRow[0], locRow[j]);
            }
        }
    }
}
