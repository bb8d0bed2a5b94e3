using System;

namespace CLASES
{
    /// <summary>
    /// A kind of place. Unidad tells unit types from extra-place types; Dibujadas records that the
    /// chart has already built the rows of this type.
    /// </summary>
    public class cTipoLugar
    {
        private string _descripcion;
        private bool _unidad;
        private bool _dibujadas = false;

        public cTipoLugar(string descripcion, bool unidad)
        {
            _descripcion = descripcion;
            _unidad = unidad;
        }

        public string Descripcion
        {
            get { return _descripcion; }
        }

        public bool Unidad
        {
            get { return _unidad; }
        }

        public bool Dibujadas()
        {
            return _dibujadas;
        }

        public void Dibujadas(bool dibujadas)
        {
            _dibujadas = dibujadas;
        }
    }
}
