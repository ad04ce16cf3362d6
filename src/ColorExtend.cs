using UnityEngine;
using System.Collections.Generic;

    public class ColorExtend : SingleClass<ColorExtend>
    {
       
        private int lastColorIndex = 0;

        /// <summary>
        /// Expects six hex digits with no leading '#', e.g. "FF8000" gives (1, 0.502, 0) with alpha
        /// 1; shorter or non-hex input throws.
        /// </summary>
        public Color returnColorFromString(string hex)
        {
            byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            float br = (float)r / 255;
            float bg = (float)g / 255;
            float bb = (float)b / 255;
            return new Color(br,bg,bb);
        }



        /// <summary>
        /// Picks a colour number from 1 to 8, dropping the two that each background excludes;
        /// background 0 or 5 leaves 2, 3, 4, 5, 6, 8, and an unlisted background keeps all eight.
        /// The colour returned last time is left out too, so no two calls in a row repeat it.
        /// </summary>
        public int getNodeReplaceColor(int background)
        {
        List<int> colorList = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8 };
        if (background==0||background==5)
        {
            colorList.Remove(7);
            colorList.Remove(1);
        }
        else if (background == 1)
        {
            colorList.Remove(2);
            colorList.Remove(6);
        }
        else if (background == 2)
        {
            colorList.Remove(4);
            colorList.Remove(8);
        }
        else if (background == 3)
        {
            colorList.Remove(3);
            colorList.Remove(8);
        }
        else if (background == 4)
        {
            colorList.Remove(5);
            colorList.Remove(7);
        }

        if (colorList.Contains(lastColorIndex))
        {
            colorList.Remove(lastColorIndex);
        }

        lastColorIndex = colorList[Random.Range(0, colorList.Count)];
        return lastColorIndex;
         
        }


        
    }
