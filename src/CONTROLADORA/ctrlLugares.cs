using System;
using System.Collections.Generic;
using CLASES;

namespace CONTROLADORA
{
    /// <summary>
    /// Questions about every place, units and extra places alike.
    /// </summary>
    public class ctrlLugares
    {
        /// <summary>
        /// Every place none of whose occupations overlaps desde..hasta, compared as the chart draws
        /// them. Stays of cancelled reservations and the excluded occupation do not count; blocked
        /// periods do.
        /// </summary>
        public List<cLugar> Disponibles(DateTime desde, DateTime hasta, cOcupacion excluida)
        {
            List<cLugar> lugares = new List<cLugar>();
            List<cLugar> disponibles = new List<cLugar>();

            lugares.AddRange(new ctrlUnidades().DevolverLista());
            foreach (cTipoLugar tipo in new ctrlTiposLugares().DevolverLista())
                lugares.AddRange(new ctrlAdicionales().DevolverLista(tipo));

            foreach (cLugar lugar in lugares)
            {
                bool libre = true;
                foreach (cOcupacion oc in lugar.Ocupaciones())
                {
                    if (oc == excluida)
                        continue;
                    if (oc is cEstadia && ((cEstadia)oc).Reserva().Estado.Cancelada)
                        continue;
                    if (oc.Desde < hasta && oc.Hasta > desde)
                        libre = false;
                }
                if (libre)
                    disponibles.Add(lugar);
            }
            return disponibles;
        }
    }
}
