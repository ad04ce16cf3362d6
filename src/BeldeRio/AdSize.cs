/*
 * Names preset ad dimensions as immutable width and height pairs, with no setters after
 * construction. SMART_BANNER holds negative values, unlike the other presets.
 */
namespace BeldeRio
{
    public class AdSize
    {
        public static readonly AdSize BANNER = new AdSize(320, 50);
        public static readonly AdSize LARGEBANNER = new AdSize(320, 100);
        public static readonly AdSize MEDIUM_RECTANGLE_BANNER = new AdSize(300, 250);
        public static readonly AdSize SMART_BANNER = new AdSize(-2, -1);

        int width;
        int height;

        /// <summary>
        /// Stores both values unchecked, so negative or zero sizes are accepted.
        /// </summary>
        public AdSize(int width, int height) 
        {
            this.width = width;
            this.height = height;
        }

        public int Width
        {
            get { return this.width; }
        }

        public int Height
        {
            get { return this.height; }
        }
}
}
