using System;
using System.Collections.Generic;

namespace CLASES
{
    /// <summary>
    /// A place that can be occupied: a unit or an extra place. Each occupation registers itself
    /// here; NuevasOcupaciones holds those registered since the chart last drew this place.
    /// </summary>
    public abstract class cLugar
    {
        private string _nombre;
        private cTipoLugar _tipo;
        private List<cOcupacion> _ocupaciones = new List<cOcupacion>();
        private List<cOcupacion> _nuevasOcupaciones = new List<cOcupacion>();

        public cLugar(string nombre, cTipoLugar tipo)
        {
            _nombre = nombre;
            _tipo = tipo;
        }

        public string Nombre
        {
            get { return _nombre; }
        }

        public cTipoLugar Tipo()
        {
            return _tipo;
        }

        public List<cOcupacion> Ocupaciones()
        {
            return _ocupaciones;
        }

        public List<cOcupacion> NuevasOcupaciones()
        {
            return _nuevasOcupaciones;
        }

        public void VaciarListaNuevasOcupaciones()
        {
            _nuevasOcupaciones.Clear();
        }
    }
}
