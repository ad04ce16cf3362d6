/*
 * Level row whose comma-separated parameter text is parsed once into an int array on first read;
 * for example "3,5,7" gives {3,5,7}.
 */
using System;

[System.Serializable]
public class LevelData : Data
{
    public string parameter = string.Empty;

    private int[] _paramaterAry = null;
    public int[] paramaterAry
    {
        get {
            if (_paramaterAry==null)
            {
                string[] split = parameter.Split(',');
                _paramaterAry = Array.ConvertAll(split, delegate (string s) { return int.Parse(s); });
            }
            return _paramaterAry;
        }
    }
}
