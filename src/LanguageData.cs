    /// <summary>
    /// Text row with a description and one string per language: CN and EN.
    /// </summary>
    [System.Serializable]
    public class LanguageData : Data
    {
        public string Desc = string.Empty;
        public string CN = string.Empty;
        public string EN = string.Empty;

      
    }
