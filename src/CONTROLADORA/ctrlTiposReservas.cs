using System;
using System.Collections.Generic;
using CLASES;

namespace CONTROLADORA
{
    /// <summary>
    /// The rate types of the program, kept in one shared list.
    /// </summary>
    public class ctrlTiposReservas
    {
        private static List<cTipoReserva> _lista = new List<cTipoReserva>();

        public void Agregar(cTipoReserva obj)
        {
            _lista.Add(obj);
        }

        /// <summary>
        /// Returns null when no rate type has that description.
        /// </summary>
        public cTipoReserva Buscar(string descripcion)
        {
            foreach (cTipoReserva aux in _lista)
            {
                if (aux.Descripcion == descripcion)
                    return aux;
            }
            return null;
        }
    }
}
