    /// <summary>
    /// Base serializable record with a numeric id and a name.
    /// </summary>
    [System.Serializable]
    public class Data
    {
        public int id;
        public string name = string.Empty;
        
    }
