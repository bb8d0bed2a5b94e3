/*
 * The kind of a blocked period; its bar shows it before the description, as in "Arreglo-Pintura".
 */
using System;

namespace CLASES
{
    public class cTipoCausa
    {
        private string _descripcion;

        public cTipoCausa(string descripcion)
        {
            _descripcion = descripcion;
        }

        public string Descripcion
        {
            get { return _descripcion; }
        }
    }
}
