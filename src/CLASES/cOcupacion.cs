using System;

namespace CLASES
{
    /// <summary>
    /// A period during which a place is taken: a stay or a blocked period. It registers itself in
    /// its place's Ocupaciones() and NuevasOcupaciones().
    /// </summary>
    public abstract class cOcupacion
    {
        private int _id;
        private cLugar _lugar;
        private DateTime _desde;
        private DateTime _hasta;
        private decimal _importe = 0;
        private string _descripcion = "";

        public cOcupacion(int id, cLugar lugar, DateTime desde, DateTime hasta)
        {
            _id = id;
            _lugar = lugar;
            _desde = desde;
            _hasta = hasta;
            lugar.Ocupaciones().Add(this);
            lugar.NuevasOcupaciones().Add(this);
        }

        public int ID()
        {
            return _id;
        }

        public DateTime Desde
        {
            get { return _desde; }
            set { _desde = value; }
        }

        public DateTime Hasta
        {
            get { return _hasta; }
            set { _hasta = value; }
        }

        public decimal Importe
        {
            get { return _importe; }
            set { _importe = value; }
        }

        public string Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }

        /// <summary>
        /// Moving an occupation takes it out of the old place's Ocupaciones() and puts it in the
        /// new one's. It does not go into NuevasOcupaciones: the chart moves the existing bar.
        /// </summary>
        public cLugar Lugar
        {
            get { return _lugar; }
            set
            {
                _lugar.Ocupaciones().Remove(this);
                _lugar = value;
                _lugar.Ocupaciones().Add(this);
            }
        }
    }
}
