/*
 * Splits one line of delimited text into fields, rejoining the pieces between an opening and a
 * closing double quote so that a quoted field can hold the separator. Both constructors run the
 * same scan over the split pieces. They store the finished fields in a list, which Count, the
 * indexer and the enumerator read.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class CsvRow : IEnumerable<string>
{
    private static readonly char[] defaultSeparator = new char[] { ',' };

    /// <summary>
    /// Fields in the order they appear in the line; only the constructors fill it.
    /// </summary>
    private List<string> itemList;
    public CsvRow(string textRow)
    {
        itemList = new List<string>();
        // Example: a,"b,c",d splits into a, "b, c" and d. The second and third pieces are
        // rejoined, giving the three fields a, b,c and d.
        var rawItems = textRow.Split(defaultSeparator);
        string item = string.Empty;
        bool isflagged = false;
        foreach(var rawItem in rawItems)
        {
            // Inside a quoted field, the separator that Split removed is put back before the next
            // piece is added.
            if (isflagged)
                item += defaultSeparator[0];
            item += rawItem;

            // A piece like "x" both opens and closes here, so it loses both quotes in one pass. A
            // lone quote only opens: the separator after it is part of the field.
            if(!isflagged && rawItem.StartsWith("\""))
            {
                isflagged = true;
                item = item.Substring(1);
            }
            // The length check stops a lone quote, which is empty once its opening quote is cut,
            // from also counting as the closing quote.
            if (isflagged && rawItem.EndsWith("\"") && item.Length > 0)
            {
                isflagged = false;
                item = item.Substring(0, item.Length - 1);
            }
            // If the line ends while a quoted field is still open, that field is never added.
            if(isflagged == false)
            {
                itemList.Add(item);
                item = string.Empty;
            }
        }
    }

    /// <summary>
    /// Same scan as the comma constructor, but using the given separator.
    /// </summary>
    public CsvRow(string textData, char separator)
    {
        itemList = new List<string>();
        var rawItems = textData.Split(separator);
        string item = string.Empty;
        bool isflagged = false;
        foreach (var rawItem in rawItems)
        {
            if (isflagged)
                item += separator;
            item += rawItem;

            if (!isflagged && rawItem.StartsWith("\""))
            {
                isflagged = true;
                item = item.Substring(1);
            }
            if (isflagged && rawItem.EndsWith("\"") && item.Length > 0)
            {
                isflagged = false;
                item = item.Substring(0, item.Length - 1);
            }
            if (isflagged == false)
            {
                itemList.Add(item);
                item = string.Empty;
            }
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public int Count
    {
        get { return itemList.Count; }
    }

    public string this[int index]
    {
        get { return itemList[index]; }
    }

    public IEnumerator<string> GetEnumerator()
    {
        foreach (var item in itemList)
            yield return item;
    }
}
