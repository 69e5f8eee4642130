/*
 * Parses text into CsvRow objects, one per line, with the comma constructor, and keeps them in
 * order for access by index, count and enumeration. Each line is parsed on its own, so a quoted
 * field cannot span lines.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class CsvSheet : IEnumerable<CsvRow>
{
    private List<CsvRow> csvRowList;
    public CsvSheet(string textData)
    {
        using (StringReader reader = new StringReader(textData))
        {
            csvRowList = new List<CsvRow>();
            string row = null;
            // Empty text yields no rows.
            while ((row = reader.ReadLine()) != null)
            {
                csvRowList.Add(new CsvRow(row));
            }
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public int Count
    {
        get { return csvRowList.Count; }
    }

    public CsvRow this[int index]
    {
        get { return csvRowList[index]; }
    }

    public IEnumerator<CsvRow> GetEnumerator()
    {
        foreach (var row in csvRowList)
            yield return row;
    }
}
