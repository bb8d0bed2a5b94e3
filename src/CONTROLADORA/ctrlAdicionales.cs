using System;
using System.Collections.Generic;
using CLASES;

namespace CONTROLADORA
{
    /// <summary>
    /// The extra places of the program, kept in one shared list.
    /// </summary>
    public class ctrlAdicionales
    {
        private static List<cAdicional> _lista = new List<cAdicional>();

        public void Agregar(cAdicional obj)
        {
            _lista.Add(obj);
        }

        /// <summary>
        /// The extra places of the given type.
        /// </summary>
        public List<cAdicional> DevolverLista(cTipoLugar tipo)
        {
            List<cAdicional> lista = new List<cAdicional>();
            foreach (cAdicional aux in _lista)
            {
                if (aux.Tipo() == tipo)
                    lista.Add(aux);
            }
            return lista;
        }
    }
}
