using System;
using System.Drawing;

namespace CLASES
{
    /// <summary>
    /// A package that stays are sold in, with the colour of its strip.
    /// </summary>
    public class cPaquete
    {
        private string _descripcion;
        private cColor _color;

        public cPaquete(string descripcion, cColor color)
        {
            _descripcion = descripcion;
            _color = color;
        }

        public string Descripcion
        {
            get { return _descripcion; }
        }

        public cColor COLOR()
        {
            return _color;
        }

        public Color Color
        {
            get { return Color.FromArgb(_color.R(), _color.G(), _color.B()); }
        }
    }
}
