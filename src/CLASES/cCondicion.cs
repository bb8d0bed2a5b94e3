using System;

namespace CLASES
{
    /// <summary>
    /// A unit's current condition: its condition type and the rate type it is offered at now.
    /// </summary>
    public class cCondicion
    {
        private cTipoCondicion _tipoCondicion;
        private cTipoReserva _tipoReserva;

        public cCondicion(cTipoCondicion tipoCondicion, cTipoReserva tipoReserva)
        {
            _tipoCondicion = tipoCondicion;
            _tipoReserva = tipoReserva;
        }

        public cTipoCondicion TipoCondicion
        {
            get { return _tipoCondicion; }
        }

        public cTipoReserva TipoReserva
        {
            get { return _tipoReserva; }
        }

        public override string ToString()
        {
            return _tipoCondicion.Descripcion + " - " + _tipoReserva.Descripcion;
        }
    }
}
