using System;

namespace CLASES
{
    /// <summary>
    /// A period in which a place is blocked (repairs, owner's use, ...) rather than sold.
    /// </summary>
    public class cCausa : cOcupacion
    {
        private cTipoCausa _tipo;

        public cCausa(int id, cLugar lugar, DateTime desde, DateTime hasta, cTipoCausa tipo, string descripcion)
            : base(id, lugar, desde, hasta)
        {
            _tipo = tipo;
            Descripcion = descripcion;
        }

        public cTipoCausa Tipo
        {
            get { return _tipo; }
        }
    }
}
