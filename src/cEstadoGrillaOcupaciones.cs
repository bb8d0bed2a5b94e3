/*
 * Holds the date window shown by the occupancy grid, centred on Fechamedia and CantDias days wide.
 * Setting either of those recomputes Desde and Hasta. Siguientes and Anteriores page the window by
 * moving the centre. Lugares, the Ver flags and Desplazamiento are plain stored values.
 */
using System;

namespace CONTROLES
{
    /// <summary>
    /// Esta clase es usada en la gestion de la presentacion de la grilla de ocupaciones, establece el tamaño del grid y el inicio del mismo
    /// </summary>
    public class cEstadoGrillaOcupaciones
    {
        /// <summary>
        /// Centre date; Desde and Hasta are only ever derived from it and _cantDias, never set
        /// directly.
        /// </summary>
        private DateTime _fechamedia = DateTime.Today;

        public bool VerCerradas
        {
            get { return _verCerradas; }
            set { _verCerradas = value; }
        }

        private DateTime _desde = DateTime.Today;
        private string _lugares = "Unidades";
        private int _desplazamiento = 0;
        private bool _verCanceladas = false;
        private DateTime _hasta = DateTime.Today;
        private bool _verCerradas = false;

        public string Lugares
        {
            get { return _lugares; }
            set { _lugares = value; }
        }

        public bool VerCanceladas
        {
            get { return _verCanceladas; }
            set { _verCanceladas = value; }
        }

        public int Desplazamiento
        {
            get { return _desplazamiento; }
            set { _desplazamiento = value; }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the constructor's Fechamedia
        /// assignment already uses 30 days.
        /// </summary>
        private int _cantDias = 30;

        public int CantDias
        {
            get { return _cantDias; }
            set 
            { 
                _cantDias = value;
                // Example: with 30 days centred on the 16th, Desde is the 1st and Hasta the 30th.
                // An odd count such as 31 also gives 15 days on each side, so the window covers
                // one day fewer.
                _desde = _fechamedia.AddDays(-(_cantDias / 2));
                _hasta = _fechamedia.AddDays((_cantDias / 2) - 1);
            }
        }

        public DateTime Fechamedia
        {
            get { return _fechamedia; }
            set 
            { 
                _fechamedia = value;
                // Same formula as in CantDias; the two setters must stay in step.
                _desde = _fechamedia.AddDays(-(_cantDias / 2));
                _hasta = _fechamedia.AddDays((_cantDias / 2) - 1);
            }
        }

        public DateTime Desde
        {
            get
            {
                return _desde;
            }
        }

        public DateTime Hasta
        {
            get
            {
                return _hasta;
            }
        }

        //CONSTRUCTOR
        public cEstadoGrillaOcupaciones(DateTime fechaMedia)
        {
            // Goes through the property so that Desde and Hasta are computed at construction.
            Fechamedia = fechaMedia;
        }

        public void Siguientes()
        {
            // Moves by half the window, so with 30 days the new window shares 15 days with the
            // previous one.
            Fechamedia = _fechamedia.AddDays((CantDias / 2));
        }

        public void Anteriores()
        {
            Fechamedia = _fechamedia.AddDays(-(CantDias / 2));
        }
    }
}
