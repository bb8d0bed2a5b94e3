using System;
using System.Collections.Generic;
using CLASES;

namespace CONTROLADORA
{
    /// <summary>
    /// The units of the program, external ones too, kept in one shared list.
    /// </summary>
    public class ctrlUnidades
    {
        private static List<cUnidad> _lista = new List<cUnidad>();

        public void Agregar(cUnidad obj)
        {
            _lista.Add(obj);
        }

        public List<cUnidad> DevolverLista()
        {
            return _lista;
        }
    }
}
