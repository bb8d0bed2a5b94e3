/*
 * A cUnidad subtype that adds no members; code can tell it apart only with a type test.
 */
using System;

namespace CLASES
{
    public class cUnidadExterna : cUnidad
    {
        public cUnidadExterna(string nombre, cTipoLugar tipo, cTipoReserva tipoOriginal, cCondicion condicion)
            : base(nombre, tipo, tipoOriginal, condicion)
        {
        }
    }
}
