using System;

namespace CLASES
{
    /// <summary>
    /// A stay sold as part of a package, for a number of guests.
    /// </summary>
    public class cEstadiaCompleja : cEstadia
    {
        private cPaquete _paquete;
        private int _pax;

        public cEstadiaCompleja(int id, cReserva reserva, cLugar lugar, DateTime desde, DateTime hasta, decimal importe, cPaquete paquete, int pax)
            : base(id, reserva, lugar, desde, hasta, importe)
        {
            _paquete = paquete;
            _pax = pax;
        }

        public cPaquete Paquete()
        {
            return _paquete;
        }

        public int Pax
        {
            get { return _pax; }
        }
    }
}
