using System;

namespace CLASES
{
    /// <summary>
    /// A stay of a reservation in one place; it registers itself in the reservation's Estadias().
    /// </summary>
    public class cEstadia : cOcupacion
    {
        private cReserva _reserva;

        public cEstadia(int id, cReserva reserva, cLugar lugar, DateTime desde, DateTime hasta, decimal importe)
            : base(id, lugar, desde, hasta)
        {
            _reserva = reserva;
            Importe = importe;
            reserva.Estadias().Add(this);
        }

        public cReserva Reserva()
        {
            return _reserva;
        }
    }
}
