using System;
using System.Collections.Generic;
using CLASES;

namespace CONTROLADORA
{
    /// <summary>
    /// The place types of the program, kept in one shared list so that every instance sees the
    /// same objects and their Dibujadas flags.
    /// </summary>
    public class ctrlTiposLugares
    {
        private static List<cTipoLugar> _lista = new List<cTipoLugar>();

        public void Agregar(cTipoLugar obj)
        {
            _lista.Add(obj);
        }

        public List<cTipoLugar> DevolverLista()
        {
            return _lista;
        }

        /// <summary>
        /// Returns null when no type has that description.
        /// </summary>
        public cTipoLugar Buscar(string descripcion)
        {
            foreach (cTipoLugar aux in _lista)
            {
                if (aux.Descripcion == descripcion)
                    return aux;
            }
            return null;
        }
    }
}
