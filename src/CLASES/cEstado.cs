/*
 * Holds a reservation state's description, bar colour and cancelled flag, all fixed once built.
 */
using System;
using System.Drawing;

namespace CLASES
{
    /// <summary>
    /// A reservation's state, with the colour of its bars; a cancelled state hides them.
    /// </summary>
    public class cEstado
    {
        private string _descripcion;
        private cColor _color;
        private bool _cancelada;

        public cEstado(string descripcion, cColor color, bool cancelada)
        {
            _descripcion = descripcion;
            _color = color;
            _cancelada = cancelada;
        }

        public string Descripcion
        {
            get { return _descripcion; }
        }

        public bool Cancelada
        {
            // ctrlLugares.Disponibles skips stays whose reservation state has this flag set.
            get { return _cancelada; }
        }

        public cColor oColor()
        {
            return _color;
        }

        public Color Color
        {
            // Made anew from the cColor on each read; FromArgb throws when a stored part lies
            // outside 0..255.
            get { return Color.FromArgb(_color.R(), _color.G(), _color.B()); }
        }
    }
}
