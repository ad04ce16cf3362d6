    /// <summary>
    /// Shop item row; skinType maps the numeric type to SkinType, or to its zero value if the
    /// number is undefined.
    /// </summary>
    [System.Serializable]
    public class ShopData : Data
    {
        public int quality;
        public int type;
        public int obtain;
        public int explosionEffect;

        public SkinType skinType
        {
            get { return SingleClass<EnumExtend>.Manage.GetEnumMember<SkinType>(type); }
        }
      
    }
