/*
 * Stores a string-to-string dictionary of player settings as one PlayerPrefs string under
 * "playerData", as key#value pairs joined by commas. Save writes that string, and GetValue parses
 * it back and hands the dictionary to a callback. A coroutine helper posts a form with WWW and
 * passes back the response text.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using UnityEngine;

/// <summary>
/// 玩家设定管理类
/// </summary>
public class PlayerPrefsExtend : BaseManage<PlayerPrefsExtend>
{

    //玩家配置
    private const string PlayerConfig = "playerData";

    /// <summary>
    /// 获取玩家配置
    /// </summary>
    /// <param name="callBack"></param>
    public void GetValue(Action<Dictionary<string, string>> callBack)
    {
        Dictionary<string, string> playerData = new Dictionary<string, string>();
        string str = PlayerPrefs.GetString(PlayerConfig, string.Empty);

        if (!string.IsNullOrEmpty(str))
        {
            string[] cfg = str.Split(',');
            for (int i = 0; i < cfg.Length; i++)
            {
                if (!string.IsNullOrEmpty(cfg[i]))
                {
                    string[] keyValue = cfg[i].Split('#');
                    // Each pair is split on '#', and its first part becomes the key and its second
                    // part the value. Empty segments between commas are skipped before this point.
                    playerData.Add(keyValue[0], keyValue[1]);
                }
            }
        }

        if (callBack != null)
        {
            callBack(playerData);
        }
    }
    /// <summary>
    /// 保存玩家信息
    /// </summary>
    /// <param name="dic"></param>
    public void Save(Dictionary<string, string> dic)
    {
        StringBuilder strBuilder = new StringBuilder();
        foreach (KeyValuePair<string, string> kvp in dic)
        {
            strBuilder.Append(string.Format(",{0:s}#{1:s}", kvp.Key, kvp.Value));
        }
        // Each entry adds a leading comma, so the first character is removed: {a:1, b:2} builds
        // ",a#1,b#2" and stores "a#1,b#2". An empty dictionary writes nothing and leaves the
        // stored string as it was.
        if (!string.IsNullOrEmpty(strBuilder.ToString()))
        {
            strBuilder.Remove(0, 1);
            PlayerPrefs.SetString(PlayerConfig, strBuilder.ToString());
        }

    }



    #region 非压缩/加密

    IEnumerator Request_WWW(string getUrl, WWWForm wwForm, Action<string> callBack = null)
    {
        WWW www = new WWW(getUrl, wwForm);
        yield return www;
        // The callback runs only when the request finished with no error text.
        if (string.IsNullOrEmpty(www.error) && callBack != null)
        {
            callBack(www.text);
        }
    }
    #endregion
}
