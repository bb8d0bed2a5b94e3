/*
 * Only the state, the notes and the closed flag change after construction. The stays list starts
 * empty and grows as each cEstadia constructor adds itself, so callers read it rather than fill
 * it. The two package methods work on that list: one picks out the package stays by runtime type,
 * and the other sums their amounts.
 */
using System;
using System.Collections.Generic;

namespace CLASES
{
    /// <summary>
    /// A reservation: a client, an origin, a state and a price, and the stays registered in it.
    /// It is cancelled by giving it a cancelled state.
    /// </summary>
    public class cReserva
    {
        private int _id;
        private cCliente _cliente;
        private cOrigen _origen;
        private cEstado _estado;
        private decimal _precio;
        private string _observaciones = "";
        /// <summary>
        /// Read through Cerrada() and set through the Cerrada(bool) overload; the reservation
        /// starts open.
        /// </summary>
        private bool _cerrada = false;
        private List<cEstadia> _estadias = new List<cEstadia>();

        public cReserva(int id, cCliente cliente, cOrigen origen, cEstado estado, decimal precio)
        {
            _id = id;
            _cliente = cliente;
            _origen = origen;
            _estado = estado;
            _precio = precio;
        }

        public int ID()
        {
            return _id;
        }

        public cCliente Cliente
        {
            get { return _cliente; }
        }

        public cOrigen Origen
        {
            get { return _origen; }
        }

        public cEstado Estado
        {
            get { return _estado; }
            set { _estado = value; }
        }

        public decimal Precio
        {
            get { return _precio; }
        }

        public string Observaciones
        {
            get { return _observaciones; }
            set { _observaciones = value; }
        }

        public bool Cerrada()
        {
            return _cerrada;
        }

        public void Cerrada(bool cerrada)
        {
            _cerrada = cerrada;
        }

        public List<cEstadia> Estadias()
        {
            return _estadias;
        }

        public List<cEstadiaCompleja> EstadiasComplejas()
        {
            // Builds a new list on each call, in registration order; changing it leaves _estadias
            // untouched.
            List<cEstadiaCompleja> complejas = new List<cEstadiaCompleja>();
            foreach (cEstadia aux in _estadias)
            {
                if (aux is cEstadiaCompleja)
                    complejas.Add((cEstadiaCompleja)aux);
            }
            return complejas;
        }

        public decimal TotalEstadiasComplejas()
        {
            // For Gomez in the sample, 1200 + 300 = 1500. Plain stays are skipped, and a
            // reservation with no package stays gives 0.
            decimal total = 0;
            foreach (cEstadiaCompleja aux in EstadiasComplejas())
                total += aux.Importe;
            return total;
        }
    }
}
