/*
 * A plain RGB triple; model classes pass its parts to Color.FromArgb, which throws
 * ArgumentException for any part outside 0..255.
 */
using System;

namespace CLASES
{
    public class cColor
    {
        private int _r;
        private int _g;
        private int _b;

        public cColor(int r, int g, int b)
        {
            _r = r;
            _g = g;
            _b = b;
        }

        public int R()
        {
            return _r;
        }

        public int G()
        {
            return _g;
        }

        public int B()
        {
            return _b;
        }
    }
}
