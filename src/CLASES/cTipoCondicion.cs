using System;
using System.Drawing;

namespace CLASES
{
    /// <summary>
    /// A unit's state of readiness ("Limpia", "Sucia", ...), with the colour of its strip.
    /// </summary>
    public class cTipoCondicion
    {
        private string _descripcion;
        private cColor _color;

        public cTipoCondicion(string descripcion, cColor color)
        {
            _descripcion = descripcion;
            _color = color;
        }

        public string Descripcion
        {
            get { return _descripcion; }
        }

        public Color Color
        {
            get { return Color.FromArgb(_color.R(), _color.G(), _color.B()); }
        }
    }
}
