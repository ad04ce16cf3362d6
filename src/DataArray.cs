    /// <summary>
    /// Serializable wrapper around an array of Data-derived records.
    /// </summary>
    [System.Serializable]
    public class DataArray<T> where T : Data
    {
        public T[] dataArray;
    }
