/*
 * Holds one PanelOcupacion per occupancy and places them as horizontal bars on a day grid. The
 * parameterised constructor stores the shared handlers, tooltip and menu, then AgregarOcupacion
 * wraps each cOcupacion, wires its events, tooltip and menu, and adds it.
 * PintarOcupacionesCorrespondientes recomputes every bar's X position and width from the visible
 * window, the pixels per day and the cancelled filter. Bars that are filtered out or outside the
 * window are left with width 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using CLASES;

namespace CONTROLES
{
    public class PanelOcupaciones : Panel
    {
        /// <summary>
        /// These fields are set only by the parameterised constructor. With the parameterless one
        /// they stay null, and AgregarOcupacion dereferences _toolIndicador.
        /// </summary>
        EventHandler _eventoLabel;
        EventHandler _eventoScroll;
        ToolTip _toolIndicador;
        ContextMenuStrip _contextmenu;
        
        private System.ComponentModel.IContainer components = null;

        public PanelOcupaciones()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Used when the visible part is the start of the occupancy. Text aligns left and, for
        /// cEstadiaCompleja, the Paquete part docks left.
        /// </summary>
        private void AcomodarAIzquierda(PanelOcupacion aux, Boolean cerrada)
        {
            aux.Descripcion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            if (aux.Ocupacion is cEstadiaCompleja)
            {              
                aux.Paquete.Dock = DockStyle.Left;
                aux.Vista(cerrada);                
            }
        }

        /// <summary>
        /// Mirror of AcomodarAIzquierda, used when the occupancy began before the window so its end
        /// is what shows.
        /// </summary>
        private void AcomodarADerecha(PanelOcupacion aux, Boolean cerrada)
        {
            if (aux.Ocupacion is cEstadiaCompleja)
            {
                aux.Paquete.Dock = DockStyle.Right;
                aux.Vista(cerrada);
            }
            aux.Descripcion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Example, with desplazamiento 30, cantDias 10 and the window running from day 0 to day
        /// 10. Days 3–20 gives location 90 and width (10-3+2)*30 = 270, left-aligned. Days -5–20
        /// gives location 0 and width 300. Days -5–8 gives width 240, right-aligned. Days 2–5 gives
        /// location 60 and width 90. Days -2–3 gives location -60 and width 150, right-aligned.
        /// </summary>
        public void PintarOcupacionesCorrespondientes(DateTime Desde, DateTime Hasta, Boolean NoVigentes, Int32 desplazamiento, Int32 cantDias, Boolean cerrada)
        {
            Int32 width = 0;
            Int32 location = 0;
            Boolean mostrarReserva;
                        
            foreach (PanelOcupacion aux in Controls)
            {                
                // Every bar is first collapsed, so those failing the filter or the overlap test
                // stay invisible.
                aux.Width = 0;
                mostrarReserva = true;

                if (aux.Ocupacion is cEstadia)
                {
                    // A bar is shown only when its reservation's Cancelada flag equals NoVigentes.
                    // So true shows only cancelled stays and false only non-cancelled ones, and
                    // occupancies that are not cEstadia always pass.
                    if (((cEstadia)aux.Ocupacion).Reserva().Estado.Cancelada != NoVigentes)
                        mostrarReserva = false;                
                }

                if (mostrarReserva)
                {
                    // Strict comparisons, so an occupancy ending exactly at Desde or starting
                    // exactly at Hasta is treated as outside.
                    if ((aux.Ocupacion.Desde < Hasta) && (aux.Ocupacion.Hasta > Desde))
                    {
                        location = 0;

                        if ((aux.Ocupacion.Hasta - aux.Ocupacion.Desde).Days > cantDias) // si dura mas que los dias visibles completar
                        {                        
                            if (aux.Ocupacion.Desde > Desde)
                            {
                                location = (aux.Ocupacion.Desde - Desde).Days * desplazamiento;
                                width = ((Hasta - aux.Ocupacion.Desde).Days + 2) * desplazamiento; //sumo 2 dias para compensar el scroll                             
                                AcomodarAIzquierda(aux, cerrada);
                            }
                            else
                            {
                                location = 0;
                                if (Hasta < aux.Ocupacion.Hasta)
                                {
                                    width = cantDias * desplazamiento;
                                    AcomodarAIzquierda(aux, cerrada);
                                }
                                else
                                {
                                    width = (aux.Ocupacion.Hasta - Desde).Days * desplazamiento;
                                    AcomodarADerecha(aux, cerrada);
                                }
                            }

                        }
                        else //si la ocupacion es menor a los dias visibles
                        {
                            // Only this offset uses .Date, and TimeSpan.Days truncates partial
                            // days everywhere.
                            location = (aux.Ocupacion.Desde.Date - Desde.Date).Days * desplazamiento;
                            width = (aux.Ocupacion.Hasta - aux.Ocupacion.Desde).Days * desplazamiento;

                            if (Desde>  aux.Ocupacion.Desde)
                                AcomodarADerecha(aux, cerrada);
                            else 
                                AcomodarAIzquierda(aux, cerrada);
                        }

                        aux.Location = new Point(location, 0);
                        // Bars take the panel's height at the time of painting.
                        aux.Height = this.Height;
                        aux.Width = width;
                    }
                }
            }
        }

        public PanelOcupaciones(List<cOcupacion> _Lista, EventHandler eventoLabel,  EventHandler scroll, ContextMenuStrip context, ToolTip mensaje)
        {                     
            _eventoLabel = eventoLabel;            
            // Clicks on the empty panel and on each bar raise the same scroll handler.
            this.Click += scroll;
            _eventoScroll = scroll;
            _contextmenu = context;
            _toolIndicador = mensaje;

            InitializeComponent();
                        
            AgregarOcupacion(_Lista);


            this.BringToFront();
        }

        public void AgregarOcupacion(List<cOcupacion> ocupaciones) 
        {
            foreach (cOcupacion aux in ocupaciones)
                AgregarOcupacion(aux);

        }

        /// <summary>
        /// cEstadiaCompleja is checked first and gets origin and pax lines. Any other occupancy is
        /// cast to cEstadia, so callers must pass only those.
        /// </summary>
        public void ActualizarToolTip(PanelOcupacion obj)
        {
            if (obj.Ocupacion is cEstadiaCompleja)
            {
                _toolIndicador.SetToolTip(obj.Descripcion, 
                    ((cEstadiaCompleja)obj.Ocupacion).Reserva().Cliente.Nombre +                     
                    "\nOrigen: " + ((cEstadiaCompleja)obj.Ocupacion).Reserva().Origen.Descripcion +
                    "\nPax: " + ((cEstadiaCompleja)obj.Ocupacion).Pax + 
                    "\nObservaciones: " + ((cEstadiaCompleja)obj.Ocupacion).Reserva().Observaciones);
            }
            else
                _toolIndicador.SetToolTip(obj.Descripcion, ((cEstadia)obj.Ocupacion).Reserva().Cliente.Nombre + "\n Observaciones: " + ((cEstadia)obj.Ocupacion).Reserva().Observaciones);
            
        }

        /// <summary>
        /// Each call adds a new bar without checking for duplicates, and the bar has no position
        /// until PintarOcupacionesCorrespondientes runs.
        /// </summary>
        public void AgregarOcupacion(cOcupacion ocupacion)
        {            
            PanelOcupacion aux = new PanelOcupacion(ocupacion);

            aux.Descripcion.DoubleClick += _eventoLabel;
            aux.Descripcion.Click += _eventoScroll;
            aux.Click += _eventoScroll;

            if (aux.Ocupacion is cEstadia)
            {
                ActualizarToolTip(aux);
            }
            else
                _toolIndicador.SetToolTip(aux.Descripcion, aux.Ocupacion.Descripcion);

            
            aux.ContextMenuStrip = _contextmenu; //Asigno el menu asignado
            Controls.Add(aux);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Unlike PanelLugar, this creates the components container, so Dispose has it to release.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
