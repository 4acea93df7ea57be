using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Reads a config table's text form into a table's dictionary: the rows from row 3 on (a "\n" row
/// is passed over) and each row's cells in column order, skipping a column whose function and type
/// tags are both empty. A bad cell or a repeated key is logged and stops the loading.
/// </summary>
public class ConfTable
{
    string m_Name;
    string[][] m_Text;
    int m_Line;
    int m_Column;

    ConfTable(string name, string szText)
    {
        m_Name = name;
        m_Text = SystemTextManager.GetTableArray(szText);
    }

    public static void Load<K, E>(string name, string szText, Dictionary<K, E> data, Func<E, K> key, Action<ConfTable, E> read) where E : ConfElement, new()
    {
        ConfTable table = new ConfTable(name, szText);
        table.Load(data, read, element =>
        {
            K id = key(element);
            return table.Add(data, id, id, element);
        });
    }

    /// <summary>
    /// Two keys: the elements are grouped by the first key, then keyed by the second.
    /// </summary>
    public static void Load<E>(string name, string szText, Dictionary<int, Dictionary<int, E>> data, Func<E, int> key1, Func<E, int> key2, Action<ConfTable, E> read) where E : ConfElement, new()
    {
        ConfTable table = new ConfTable(name, szText);
        table.Load(data, read, element =>
        {
            int id1 = key1(element);
            int id2 = key2(element);
            if (!data.ContainsKey(id1))
            {
                data[id1] = new Dictionary<int, E>();
            }
            return table.Add(data[id1], id2, id1 + "," + id2, element);
        });
    }

    /// <summary>
    /// A missing key returns a new value (an element with m_bError true, or an empty group) rather
    /// than null.
    /// </summary>
    public static V Get<K, V>(Dictionary<K, V> data, K key) where V : new()
    {
        V value;
        if (data.TryGetValue(key, out value))
        {
            return value;
        }
        return new V();
    }

    public static E Get<E>(Dictionary<int, Dictionary<int, E>> data, int key1, int key2) where E : new()
    {
        return Get(Get(data, key1), key2);
    }

    public int GetInt()
    {
        return Next<int>(Convert.ToInt32);
    }

    public string GetString()
    {
        return Next(data => data);
    }

    public string GetLanString()
    {
        return Next<string>(CLanguage.getLanStr);
    }

    public int[] GetIntAry()
    {
        return Next(data => data == string.Empty ? new int[0] : Array.ConvertAll(SystemTextManager.OnGetStringArray(data, ';'), Convert.ToInt32));
    }

    public string[] GetStringAry()
    {
        return Next(data => data == string.Empty ? new string[0] : SystemTextManager.OnGetStringArray(data, ';'));
    }

    T Next<T>(Func<string, T> convert)
    {
        bool first = m_Column == 0;
        if (m_Text[1][m_Column] == string.Empty && m_Text[2][m_Column] == string.Empty)
        {
            m_Column++;
        }
        string data = m_Text[m_Line][m_Column];
        T value = convert(first ? data.Replace("\n", string.Empty) : data);
        m_Column++;
        return value;
    }

    void Load<E>(ICollection data, Action<ConfTable, E> read, Func<E, bool> add) where E : ConfElement, new()
    {
        for (m_Line = 3; m_Line < m_Text.Length; m_Line++)
        {
            if (m_Text[m_Line][0].Equals("\n"))
            {
                continue;
            }
            E element = new E();
            element.SetError(false);
            m_Column = 0;
            try
            {
                read(this, element);
                if (!add(element))
                {
                    break;
                }
            }
            catch (FormatException)
            {
                UnityEngine.Debug.LogError("error:table[" + m_Name + "]row[" + m_Text[1][m_Column] + "] line[" + m_Line + "] data[" + m_Text[m_Line][m_Column] + "] change[" + m_Text[2][m_Column] + "]error!");
                break;
            }
        }
        if (0 == data.Count)
        {
            UnityEngine.Debug.LogError("error:table[" + m_Name + " size =0 error!");
        }
    }

    bool Add<K, E>(Dictionary<K, E> data, K key, object keyText, E element)
    {
        if (data.ContainsKey(key))
        {
            UnityEngine.Debug.LogError("error:table[" + m_Name + "]ID[" + keyText + "] repeat error!");
            return false;
        }
        data[key] = element;
        return true;
    }
}
