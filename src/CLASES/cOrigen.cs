/*
 * The source of a reservation; package stays' tooltips show it as "Origen: ...".
 */
using System;

namespace CLASES
{
    public class cOrigen
    {
        private string _descripcion;

        public cOrigen(string descripcion)
        {
            _descripcion = descripcion;
        }

        public string Descripcion
        {
            get { return _descripcion; }
        }
    }
}
