/*
 * Keeps the rows of the occupation grid in step with the data. Each row is a PanelLugar for one
 * place (cLugar), docked at the top of one container panel and holding PanelOcupacion bars. Rows
 * for a place type are built the first time that type is shown and marked as drawn, and later
 * filters only hide and show them. Every redraw reads the shared grid state _estado: date range,
 * day width, day count and whether cancelled and closed bookings show. The data-change methods
 * find a row by place and then a bar by occupation, both by reference, skip missing ones and
 * rethrow failures with a Spanish message.
 */
using CONTROLADORA;
using CLASES;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace CONTROLES
{
    public class ctrlPanelContenedorOcupaciones
    {
        /// <summary>
        /// Set by each constructor, so Activa returns the most recently built controller.
        /// </summary>
        private static ctrlPanelContenedorOcupaciones _ctrl;
        private Panel p_contenedorOcupaciones;
        private EventHandler eventoOcupacion = null;

        public EventHandler EventoOcupacion
        {
            get { return eventoOcupacion; }
            set { eventoOcupacion = value; }
        }
        private ContextMenuStrip cms_opciones = null;
        
        public ContextMenuStrip Cms_opciones
        {
            get { return cms_opciones; }
            set { cms_opciones = value; }
        }
        private ContextMenuStrip cms_opcionesUnidades = null;
        /// <summary>
        /// Shared grid settings read on every row build and redraw; their values may change between
        /// calls.
        /// </summary>
        private cEstadoGrillaOcupaciones _estado = null;
        private EventHandler _activarScroll = null;
        private ToolTip _indicador = null;


        public ctrlPanelContenedorOcupaciones(Panel panel, EventHandler eveOcupacion, EventHandler scroll, ContextMenuStrip opciones, cEstadoGrillaOcupaciones oestado,ToolTip indicador,ContextMenuStrip opcionesUnidades)
        {
            _activarScroll = scroll;
            _ctrl = this;
            p_contenedorOcupaciones = panel;
            eventoOcupacion = eveOcupacion;
            cms_opciones = opciones;
            cms_opcionesUnidades = opcionesUnidades;
            _estado = oestado;
            _indicador = indicador;
            
        }

        /// <summary>
        /// Throws until a controller has been constructed.
        /// </summary>
        public static ctrlPanelContenedorOcupaciones Activa()
        {
            if (_ctrl == null)
                throw new Exception("El control panel contenedor no esta declarado");

            return _ctrl;
        }

        private PanelLugar CrearPanel(cLugar aux)
        {
            // Every row gets the same occupation handler, scroll handler, menus and tooltip.
            PanelLugar panel_unidad = new PanelLugar(aux, eventoOcupacion,_activarScroll,cms_opciones,_indicador,cms_opcionesUnidades);
            panel_unidad.Dock = DockStyle.Top;

            panel_unidad.Height = cConfiguracion.AlturaFilas;

            panel_unidad.Click += _activarScroll;
            p_contenedorOcupaciones.Controls.Add(panel_unidad);

            
            // A new row is drawn for the current range and view flags at once, so it matches the
            // rows already shown.
            panel_unidad.Actualizar(_estado.Desde, _estado.Hasta,_estado.VerCanceladas,_estado.Desplazamiento,_estado.CantDias,_estado.VerCerradas);

            return panel_unidad;
        }

        public void EliminarUnidad(cUnidad aux)
        {
            PanelLugar unidad;

            unidad = BuscarUnidad(aux);

            p_contenedorOcupaciones.Controls.Remove(unidad);
            if (unidad != null)
                unidad.Dispose();
            p_contenedorOcupaciones.Update();

        }

        public void DibujarNuevaUnidad(cLugar aux)
        {
            PanelLugar panel_unidad;
            // Units and additional places are told apart by subclass. A unit always gets a row,
            // hidden unless the filter is "Unidades" or names its kind: "Externa" for external
            // units and "Interna" for the rest.
            if (aux is cUnidad)
            {
                panel_unidad = CrearPanel(aux);
                if (aux is cUnidadExterna)
                {
                    if (_estado.Lugares != "Unidades" && _estado.Lugares != "Externa")
                        panel_unidad.Visible = false;
                }
                else
                {
                    if (_estado.Lugares != "Unidades" && _estado.Lugares != "Interna")
                       panel_unidad.Visible = false;
                }

            }
            else
            {
                
                // An additional place gets a row only once its type's rows exist; otherwise
                // DibujarUnidades builds it with the rest of that type when the type is first
                // shown. The row stays visible only if the filter is that type's description.
                if (((cAdicional)aux).Tipo().Dibujadas())
                {
                    panel_unidad = CrearPanel(aux);
                    if (_estado.Lugares != ((cAdicional)aux).Tipo().Descripcion)
                        panel_unidad.Visible = false;
                }
                    
            }
        }

        public void DibujarUnidades()
        {
            p_contenedorOcupaciones.BackgroundImage = null;

            // Every row is hidden first; each branch below then shows, or builds, just the rows
            // that match _estado.Lugares.
            foreach (PanelLugar panel_unidad in p_contenedorOcupaciones.Controls)
            {
                panel_unidad.Visible = false;
            }


            ctrlTiposLugares ctrltl = new ctrlTiposLugares();
            // The filter is first taken as the name of a place type; a null result means one of
            // the special filters handled below.
            cTipoLugar aux = ctrltl.Buscar(_estado.Lugares);
            if (aux == null)
            {
                if (_estado.Lugares == "Unidades")
                {
                    // The loop keeps the last type flagged Unidad, and only that type's drawn flag
                    // decides whether unit rows must be built.
                    foreach (cTipoLugar tl in ctrltl.DevolverLista())
                    {
                        if (tl.Unidad)
                            aux = tl;
                    }
                    if (!aux.Dibujadas())
                    {
                        ctrlUnidades ctrlu = new ctrlUnidades();

                        // All units get rows in one pass, then every unit type is marked drawn, so
                        // the next "Unidades" filter only shows the existing rows.
                        foreach (cUnidad o_unidad in ctrlu.DevolverLista())
                        {
                            CrearPanel(o_unidad);
                        }
                        foreach (cTipoLugar item in ctrltl.DevolverLista())
                        {
                            if (item.Unidad)
                                item.Dibujadas(true);
                        }
                    }
                    else
                    {
                        foreach (PanelLugar panel_unidad in p_contenedorOcupaciones.Controls)
                        {
                            if (panel_unidad.oLugar is cUnidad)
                                panel_unidad.Visible = true;
                        }
                    }
                }
                else
                {
                    // A filter containing "G-" names a reservation type once that text is removed;
                    // units whose Condicion reservation type is that same object are shown.
                    if (_estado.Lugares.Contains("G-"))
                    {
                        ctrlTiposReservas ctrltr = new ctrlTiposReservas();
                        cTipoReserva tr = ctrltr.Buscar(_estado.Lugares.Replace("G-", ""));
                        foreach (PanelLugar panel_unidad in p_contenedorOcupaciones.Controls)
                        {
                            if (panel_unidad.oLugar is cUnidad)
                            {
                                if (((cUnidad)panel_unidad.oLugar).Condicion.TipoReserva == tr)
                                    panel_unidad.Visible = true;
                            }

                        }
                    }
                    else
                    {
                        if (_estado.Lugares.Contains("Disponibles"))
                        {
                            // Comma-separated, as in "Disponibles,<desde>,<hasta>": the second and
                            // third parts are parsed as the dates given to Disponibles. Fewer than
                            // three parts throws an IndexOutOfRangeException.
                            string[] valores = _estado.Lugares.Split(',');
                            ctrlLugares ctrll = new ctrlLugares();
                            List<cLugar> disponibles = ctrll.Disponibles(Convert.ToDateTime(valores[1]), Convert.ToDateTime(valores[2]), null);
                            foreach (PanelLugar panel_unidad in p_contenedorOcupaciones.Controls)
                            {
                                if (disponibles.Contains(panel_unidad.oLugar))
                                    panel_unidad.Visible = true;
                            }
                        }
                        else
                        {
                            // Any other filter is looked up as a reservation type name and
                            // compared by reference with each unit's TipoOriginal.
                            ctrlTiposReservas ctrltr = new ctrlTiposReservas();
                            cTipoReserva tr = ctrltr.Buscar(_estado.Lugares);
                            foreach (PanelLugar panel_unidad in p_contenedorOcupaciones.Controls)
                            {
                                if (panel_unidad.oLugar is cUnidad)
                                {
                                    if (((cUnidad)panel_unidad.oLugar).TipoOriginal == tr)
                                        panel_unidad.Visible = true;
                                }

                            }
                        }
                    }
                }


            }
            else
            {
                // For a named place type, its additional places get rows on first display and the
                // type is marked drawn. After that, rows are shown again by comparing each row's
                // place type to it.
                if (!aux.Dibujadas())
                {
                    ctrlAdicionales ctrla = new ctrlAdicionales();
                   
                    foreach (cAdicional o_substituto in ctrla.DevolverLista(aux))
                    {
                        CrearPanel(o_substituto);
                    }
                    aux.Dibujadas(true);
                }
                else
                {
                    
                    foreach (PanelLugar panel_unidad in p_contenedorOcupaciones.Controls)
                    {
                        if (panel_unidad.oLugar.Tipo() == aux)
                            panel_unidad.Visible = true;
                    }
                }
            }
            
        }

        public void CambiarOcupaciones()
        {
            try
            {
                // Only visible rows are redrawn; hidden rows keep what they last drew.
                foreach (PanelLugar panel_unidad in p_contenedorOcupaciones.Controls)
                {
                    if (panel_unidad.Visible)
                        panel_unidad.Actualizar(_estado.Desde, _estado.Hasta, _estado.VerCanceladas, _estado.Desplazamiento, _estado.CantDias,_estado.VerCerradas);
                }
            }
            catch (Exception e)
            {
                // The new exception carries only the inner message text.
                throw new Exception("Error al dibujar el cambio ocupaciones. Mensaje int:" + e.Message);
            }

        }


        /// <summary>
        /// Paints one-pixel black vertical lines every Desplazamiento pixels from column Comienzo
        /// across the container: Comienzo 10, Desplazamiento 30 and width 100 put lines at x = 10,
        /// 40 and 70. Desplazamiento must be positive for the loop to end. A negative Comienzo
        /// makes SetPixel throw.
        /// </summary>
        public void PonerImgDeFondo(int Comienzo)
        {
            Bitmap memoryImage = new Bitmap(p_contenedorOcupaciones.Width, p_contenedorOcupaciones.Height);
            for (int x = Comienzo; x < memoryImage.Width; x += _estado.Desplazamiento)
            {
                for (int y = 0; y < memoryImage.Height; ++y)
                {
                    memoryImage.SetPixel(x, y,Color.Black);

                }
            }
            // Each call creates a new bitmap, so the previous one is disposed before it is
            // replaced.
            if (p_contenedorOcupaciones.BackgroundImage != null)
                p_contenedorOcupaciones.BackgroundImage.Dispose();
            p_contenedorOcupaciones.BackgroundImage = memoryImage;
        }


        public void PintarNuevasOcupaciones(List<cOcupacion> lista)
        {
            // The list only gates the call: when it is not null, every row, hidden ones included,
            // is refreshed with the parameterless Actualizar.
            if (lista != null)
            {
                foreach (PanelLugar panel in p_contenedorOcupaciones.Controls)
                {
                    panel.Actualizar();
                }

            }
        }

        public void RepintarOcupaciones(cReserva obj)
        {
            PanelLugar panel_unidad;
            PanelOcupacion panel_ocupacion;
            // Each stay of the booking is redrawn where it appears; stays whose place has no row,
            // or whose row has no bar for them, are skipped.
            foreach (cEstadia oc in obj.Estadias())
            {
                panel_unidad = BuscarUnidad(oc.Lugar);
                if (panel_unidad != null)
                {
                    panel_ocupacion = panel_unidad.BuscarPanelOcupacion(oc);
                    if (panel_ocupacion != null)
                        panel_ocupacion.Repintar(_estado.VerCanceladas);
                }
            }
        }


        public void ActualizarToolTip(cReserva obj)
        {

            PanelLugar panel_unidad;
            PanelOcupacion panel_ocupacion;
            foreach (cEstadia oc in obj.Estadias())
            {
                panel_unidad = BuscarUnidad(oc.Lugar);

                if (panel_unidad != null)
                {
                    panel_ocupacion = panel_unidad.BuscarPanelOcupacion(oc);

                    if (panel_ocupacion != null)
                    {
                        // The row's occupations panel refreshes that bar's tooltip.
                        panel_unidad.PanelOcupaciones.ActualizarToolTip(panel_ocupacion);

                    }

                }
            }

        }

        public void ActualizarToolTip(cOcupacion obj)
        {
            PanelLugar panel_unidad = BuscarUnidad(obj.Lugar);
            if (panel_unidad != null)
            {
                PanelOcupacion panel_ocupacion = panel_unidad.BuscarPanelOcupacion(obj);
                if (panel_ocupacion != null)
                    panel_unidad.PanelOcupaciones.ActualizarToolTip(panel_ocupacion);
            }
        }

        public void RepintarOcupacion(cOcupacion obj)
        {

            PanelLugar panel_unidad = BuscarUnidad(obj.Lugar);
            if(panel_unidad!=null)
            {
                PanelOcupacion panel_ocupacion = panel_unidad.BuscarPanelOcupacion(obj);
                if(panel_ocupacion!=null)
                    panel_ocupacion.Repintar(_estado.VerCanceladas);
            }
        }

        public void CerrarReserva(cReserva obj)
        {
            PanelLugar panel_unidad;
            PanelOcupacion panel_ocupacion;
            // Package strips are widened only while closed bookings are shown; AbrirReserva
            // narrows them whatever this flag says.
            if (_estado.VerCerradas)
            {
                foreach (cEstadiaCompleja oc in obj.EstadiasComplejas())
                {
                    panel_unidad = BuscarUnidad(oc.Lugar);
                    if (panel_unidad != null)
                    {
                        panel_ocupacion = panel_unidad.BuscarPanelOcupacion(oc);
                        if (panel_ocupacion != null)
                            panel_ocupacion.Cerrar(obj);
                    }
                }
            }

        }


        public void AbrirReserva(cReserva obj)
        {
            PanelLugar panel_unidad;
            PanelOcupacion panel_ocupacion;

            foreach (cEstadiaCompleja oc in obj.EstadiasComplejas())
            {
                panel_unidad = BuscarUnidad(oc.Lugar);
                if (panel_unidad != null)
                {
                    panel_ocupacion = panel_unidad.BuscarPanelOcupacion(oc);
                    if (panel_ocupacion != null)
                        panel_ocupacion.Abrir();
                }
            }

        }


        /// <summary>
        /// Scans the bars directly inside the row's occupations panel by reference. A child that is
        /// not a PanelOcupacion makes the cast throw, and the error is rethrown with the stay's ID.
        /// </summary>
        public PanelOcupacion BucarPanelOcupacion(PanelLugar lugar,cOcupacion ocu)
        {
            try
            {
                foreach(PanelOcupacion panel in lugar.PanelOcupaciones.Controls)
                {
                    if (panel.Ocupacion == ocu)
                        return panel;
                }
                return null;
            }
            catch(Exception e)
            {
                throw new Exception("Error al buscar un panel de la ocupacion. Estadia: " +ocu.ID()+  ". Mensaje:"+ e.Message);
            }
        }

        public PanelLugar BuscarUnidad(cLugar obj)
        {
            try
            {
                foreach (Control panel_unidad in p_contenedorOcupaciones.Controls)
                {
                    // Each child of the container is cast to PanelLugar; any other control type
                    // throws here and is rewrapped below.
                    if (((PanelLugar)panel_unidad).oLugar == obj)
                        return (PanelLugar)panel_unidad;
                }
                return null;
            }
            catch (Exception e)
            {
                throw new Exception("Error al buscar un panel de la unidad.  Mensaje:" + e.Message);
            }
        }


        public void ModificarOcupacion(cOcupacion oOcupacion, cLugar oLugarViejo)
        {

            try
            {
                // A move to another place is handled first, so the bar already sits in the new row
                // when that row is redrawn for the current range.
                if (oOcupacion.Lugar != oLugarViejo)
                    CambiarLugar(oOcupacion, oLugarViejo);
                PanelLugar aux = BuscarUnidad(oOcupacion.Lugar);
                if (aux != null)
                    aux.Actualizar(_estado.Desde, _estado.Hasta, _estado.VerCanceladas, _estado.Desplazamiento, _estado.CantDias,_estado.VerCerradas);


            }
            catch (Exception e)
            {
                throw new Exception("Error al actualizar una modificación de estadia. Estadia: " + oOcupacion.ID() + ". Mensaje:" + e.Message);
            }


        }
        public void EliminarOcupacion(cOcupacion oOcupacion)
        {
            try
            {
                PanelLugar aux = BuscarUnidad(oOcupacion.Lugar);
                if (aux != null)
                {
                    PanelOcupacion panel_ocupacion = BucarPanelOcupacion(aux, oOcupacion);
                    // An occupation with no drawn row or bar is ignored.
                    if (panel_ocupacion != null)
                        aux.EliminarPanelOcupacion(panel_ocupacion);
                }

            }
            catch (Exception e)
            {
                throw new Exception("Error al actualizar una eliminacion de estadia en la parte grafica. Estadia: " + oOcupacion.ID() + ". Mensaje:" + e.Message);
            }
        }


        /// <summary>
        /// The bar panel is reused: it is taken out of the old row and added to the row of the
        /// stay's current place. If that place has no row yet, the bar is only taken out: the row
        /// builds it from the place's occupations when it is created.
        /// </summary>
        public void CambiarLugar(cOcupacion oOcupacion, cLugar oLugarViejo)
        {
            try
            {
                PanelLugar aux = BuscarUnidad(oLugarViejo);
                if (aux != null)
                {
                    PanelOcupacion panel_ocupacion = BucarPanelOcupacion(aux, oOcupacion);
                    if (panel_ocupacion != null)
                    {
                        // The same control instance moves, so it is taken out of the old row
                        // before being added to the new one.
                        aux.EliminarPanelOcupacion(panel_ocupacion);
                        // The occupation already points to its new place, so looking up its Lugar
                        // finds the destination row.
                        aux = BuscarUnidad(panel_ocupacion.Ocupacion.Lugar);
                        if (aux != null)
                            aux.AgregarPanelOcupacion(panel_ocupacion);
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error al actualizar un cambio de lugar. Estadia: " + oOcupacion.ID() + ". Mensaje:" + e.Message);
            }

        }
    }

}
