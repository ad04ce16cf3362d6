/*
 * Level layout row whose text fields are parsed lazily into a grid size, nodes and colour
 * settings. parameter reads "sizeX:sizeZ&index:type:material,index:type:material". The first read
 * of sizeX, sizeZ or nodeDic parses it all and keeps the first node for any repeated index.
 * levelColor reads "flag:color" and is parsed on the first read of isDefaultColor or defaultColor.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ParamaterData : Data
{
    public string parameter = string.Empty;

    public string levelColor = string.Empty;

    public string nodedata = string.Empty;

    public int startPoint;

    //关卡背景
    public int background;

    public int describe;

    public int fieldView;

    public int imageScaling;

    private int _sizeX = 0;
    public int sizeX
    {
        get {
            // Zero doubles as "not parsed", so a size of 0 is parsed again on every read.
            if (_sizeX==0)
            {
                parseParameter();
            }
            return _sizeX;
        }
    }
    private int _sizeZ = 0;
    public int sizeZ
    {
        get {
            if (_sizeZ==0)
            {
                parseParameter();
            }
            return _sizeZ;
        }
    }

  private Dictionary<int, NodeData> _nodeDic = null;
public Dictionary<int, NodeData> nodeDic
{
    get {
        if (_nodeDic==null)
        {
            parseParameter();
        }
        return _nodeDic;
    }
}

    private void parseParameter()
    {
        // For example, "2:3&0:1:4" gives sizeX 2, sizeZ 3 and node 0 with type number 1 and
        // material 4.
        string[] split1 = parameter.Split('&');
        string[] size = split1[0].Split(':');
        // TryParse leaves 0 on unreadable text instead of throwing.
        int.TryParse(size[0], out _sizeX);
        int.TryParse(size[1], out _sizeZ);

        _nodeDic = new Dictionary<int, NodeData>();
        string[] dataArray = split1[1].Split(',');
        for (int i = 0; i < dataArray.Length; i++)
        {
            string[] nodeDataStr = dataArray[i].Split(':');
            NodeData nodeData = new NodeData();
            int index, nodeType, materialIndex;
            int.TryParse(nodeDataStr[0], out index);
            int.TryParse(nodeDataStr[1], out nodeType);
            int.TryParse(nodeDataStr[2], out materialIndex);
            nodeData.index = index;
            // A type number that NodeType doesn't define gives NodeType's zero value.
            nodeData.type = SingleClass<EnumExtend>.Manage.GetEnumMember<NodeType>(nodeType);
            nodeData.materialIndex = materialIndex;
            if (!_nodeDic.ContainsKey(index))
            {
                _nodeDic.Add(index, nodeData);
            }
        }

    }


    private int _isDefaultColor = -1;
    public bool isDefaultColor
    {
        get {
            // -1 marks "not parsed". With an empty levelColor nothing is set, so this reads false
            // and defaultColor stays -1, and every read tries again.
            if (_isDefaultColor==-1)
            {
                parseLevelColor();
            }
            return _isDefaultColor == 1;
        }
    }

    private int _defaultColor = -1;
    public int defaultColor
    {
        get {
            if (_defaultColor==-1)
            {
                parseLevelColor();
            }
            return _defaultColor;
        }
    }

    private void parseLevelColor()
    {
        if (!string.IsNullOrEmpty(levelColor))
        {
            string[] split = levelColor.Split(':');
            // For example, "1:5" makes isDefaultColor true and defaultColor 5. A failed TryParse
            // writes 0, which also counts as parsed.
            int.TryParse(split[0],out _isDefaultColor);
            int.TryParse(split[1], out _defaultColor);
        }
    }

}
