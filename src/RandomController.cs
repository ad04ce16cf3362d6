/*
 * Draws random picks from a list of ints. RandomExtract takes Count distinct values uniformly by
 * drawing again on repeats. ControllerRandomExtract gives each value a score of a random number
 * below 1000 times its weight, sorts the scores from high to low and returns the first Count
 * values.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using System.Numerics;
/// <summary>
/// 随机控制器类
/// 提供随机抽取，控制随机
/// </summary>
public class RandomController : SingleClass<RandomController>
{
    /// <summary>
    /// 随机抽取数组中的元素
    /// </summary>
    /// <param name="Count">随机所抽数量</param>
    /// <param name="datas">抽取元素的数组</param>
    /// <returns>抽取的数组</returns>
    public int[] RandomExtract(int Count,List<int> datas)
    {
        System.Random random = new System.Random();
        List<int> dataList = new List<int>();
        if (random != null)
        {
            int count = Count;
            while (count > 0)
            {
                
                // Draws are made with replacement. A value already taken is skipped without
                // decrementing count, so the loop keeps drawing until Count distinct values are
                // collected.
                int i = datas[random.Next(datas.Count)];
                if (dataList.Contains(i))
                {
                    continue;
                }
                else
                {
                    dataList.Add(i);
                    count--;
                }
            }

        }
        return dataList.ToArray();
    }
    
    public int[] ControllerRandomExtract(int Count, List<int> datas, List<int> weights)
    {
        System.Random random = new System.Random();
        int randomDataCount = datas.Count;

        List<int> dicList = new List<int>();
        if (random != null)
        {
            Dictionary<int, int> dataDicRandom = new Dictionary<int, int>(randomDataCount);

            for (int i = datas.Count - 1; i >= 0; i--)
            {
                // For example, weights 3 and 1 with draws of 200 and 700 score 600 and 700. A
                // heavier weight raises the odds but does not guarantee selection, and a zero
                // weight always scores 0.
                dataDicRandom.Add(datas[i], random.Next(1000) * weights[i]);
            }
            var dataDicRandomSorted = SortByValue(dataDicRandom);
            //重数值大的开始取资源
            var weightHigh = dataDicRandomSorted.GetRange(0, Count);
            foreach (var item in weightHigh)
            {
                dicList.Add(item.Key);
            }
        }
        return dicList.ToArray();
    }

    List<KeyValuePair<int, int>> SortByValue(Dictionary<int, int> dict)
    {
        List<KeyValuePair<int, int>> kvpList = new List<KeyValuePair<int, int>>();
        if (dict != null)
        {
            kvpList.AddRange(dict);
            kvpList.Sort((kvp1, kvp2) => kvp2.Value - kvp1.Value);
        }
        return kvpList;
    }
}
