/*
 * Row whose colon-separated itemData is parsed once into an int array on first read; for example
 * "4:9" gives {4,9}.
 */
using System;


    [System.Serializable]
    public class PagingData: Data
    {
        public int pagingType;

        public string itemData = string.Empty;

        private int[] _shopAry = null;
        public int[] shopAry
        {
            get { 
                if (_shopAry==null)
                {
                    string[] split = itemData.Split(':');
                    _shopAry = Array.ConvertAll(split, delegate (string s) { return int.Parse(s); });
                }
                return _shopAry;
            }
        }
    }
