using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 数据表管理类
/// Loads each table from Resources/Data once, by the row class's name.
/// </summary>
public class DataManage : SingleClass<DataManage>
{
    private Dictionary<Type, object> _tableDic;
    private Dictionary<Type, object> tableDic
    {
        get
        {
            if (_tableDic == null)
            {
                _tableDic = new Dictionary<Type, object>();
            }
            return _tableDic;
        }
    }

    /// <summary>
    /// The first call for a type reads Data/&lt;type name&gt;; later calls return the same table.
    /// </summary>
    public DataTable<T> getTable<T>() where T : Data
    {
        object table;
        if (!tableDic.TryGetValue(typeof(T), out table))
        {
            TextAsset asset = SingleClass<ResourcesManage>.Manage.loadAsset<TextAsset>("Data/", typeof(T).Name);
            DataArray<T> dataArray = JsonUtility.FromJson<DataArray<T>>(asset.text);
            table = new DataTable<T>(dataArray.dataArray);
            tableDic.Add(typeof(T), table);
        }
        return (DataTable<T>)table;
    }
}

/// <summary>
/// One table's rows keyed by id.
/// </summary>
public class DataTable<T> where T : Data
{
    public Dictionary<int, T> table { get; private set; }

    public DataTable(T[] rows)
    {
        table = new Dictionary<int, T>();
        for (int i = 0; i < rows.Length; i++)
        {
            table[rows[i].id] = rows[i];
        }
    }

    public T getData(int id)
    {
        return table[id];
    }
}
