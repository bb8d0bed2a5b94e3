/*
 * A rate type, found by exact Descripcion in ctrlTiposReservas.Buscar and named in chart filters.
 */
using System;

namespace CLASES
{
    public class cTipoReserva
    {
        private string _descripcion;

        public cTipoReserva(string descripcion)
        {
            _descripcion = descripcion;
        }

        public string Descripcion
        {
            get { return _descripcion; }
        }
    }
}
