using System;

namespace CLASES
{
    /// <summary>
    /// A unit. TipoOriginal is the rate type it was built for; its current condition may carry
    /// another one.
    /// </summary>
    public class cUnidad : cLugar
    {
        private cTipoReserva _tipoOriginal;
        private cCondicion _condicion;

        public cUnidad(string nombre, cTipoLugar tipo, cTipoReserva tipoOriginal, cCondicion condicion)
            : base(nombre, tipo)
        {
            _tipoOriginal = tipoOriginal;
            _condicion = condicion;
        }

        public cCondicion Condicion
        {
            get { return _condicion; }
            set { _condicion = value; }
        }

        public cTipoReserva TipoOriginal
        {
            get { return _tipoOriginal; }
        }
    }
}
