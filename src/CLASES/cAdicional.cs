/*
 * An extra place, such as a garage; it adds nothing to cLugar.
 */
using System;

namespace CLASES
{
    public class cAdicional : cLugar
    {
        public cAdicional(string nombre, cTipoLugar tipo)
            : base(nombre, tipo)
        {
        }
    }
}
