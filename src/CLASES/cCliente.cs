/*
 * A client known only by a name fixed at construction; bars show it under the reservation number.
 */
using System;

namespace CLASES
{
    public class cCliente
    {
        private string _nombre;

        public cCliente(string nombre)
        {
            _nombre = nombre;
        }

        public string Nombre
        {
            get { return _nombre; }
        }
    }
}
