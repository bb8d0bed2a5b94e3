/*
 * Shows one row for a place (cLugar) as a WinForms panel: a name label docked left, a narrow
 * condition colour strip for cUnidad places when cConfiguracion.CondicionesUnidades is on, and a
 * PanelOcupaciones filling the rest with one bar per occupancy. The constructor creates the child
 * controls from the place's Ocupaciones() and clears the list returned by NuevasOcupaciones.
 * Docking, sizes and colours are applied later in OnCreateControl. The Actualizar overloads move
 * queued or given occupancies into the inner panel and have it lay the bars out for a date window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using CLASES;

namespace CONTROLES
{
    public class PanelLugar : Panel
    {
        private PanelOcupaciones _panelOcupaciones;
        private Label _lbl_nombre;
        private cLugar _oLugar;
        private Panel _panelCondicion;

        public Label lbl_nombre
        {
            get { return _lbl_nombre;}
            set { _lbl_nombre = value;}
        }
            
        public Panel PanelCondicion
        {
            get {return _panelCondicion;}
            set {_panelCondicion = value;}
        }
    
        public PanelOcupaciones PanelOcupaciones
        {
            get {return _panelOcupaciones;}
            set {_panelOcupaciones = value;}
        }

        public cLugar oLugar
        {
            get {return _oLugar;}
            set {_oLugar = value;}
        }

	    private System.ComponentModel.IContainer components = null;

        public PanelLugar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// eventoLabel, scroll, objCont and indicador are handed on to the inner panel;
        /// contenUnidad is used only as the name label's menu for units. PanelCondicion stays null
        /// unless both conditions below hold, and ActualizarCondicion and the unit branch of
        /// OnCreateControl rely on it existing.
        /// </summary>
        public PanelLugar(cLugar lugar, EventHandler eventoLabel, EventHandler scroll, ContextMenuStrip objCont, ToolTip indicador, ContextMenuStrip contenUnidad)
        {
            InitializeComponent();

            oLugar = lugar;

            PanelOcupaciones = new PanelOcupaciones(oLugar.Ocupaciones(), eventoLabel, scroll, objCont, indicador);
      
            lbl_nombre = new Label();
            
            // The Fill panel is added first and the Left-docked controls after it. WinForms docks
            // starting from the last-added control, so the condition strip ends up leftmost, then
            // the label, and the occupancies take the remaining space.
            this.Controls.Add(PanelOcupaciones);

            this.Controls.Add(lbl_nombre);
                        
            lugar.NuevasOcupaciones().Clear();

            cCondicion condicion;

            if (cConfiguracion.CondicionesUnidades)
            {
                if (lugar is cUnidad)
                {
                    condicion = ((cUnidad)_oLugar).Condicion;
                    PanelCondicion = new Panel();
                    this.Controls.Add(PanelCondicion);                           
                    
                    // The same condition text is shown on both the label and the strip, and
                    // ActualizarCondicion refreshes both.
                    indicador.SetToolTip(lbl_nombre, condicion.ToString());
                    indicador.SetToolTip(PanelCondicion, condicion.ToString());
                    lbl_nombre.ContextMenuStrip = contenUnidad;  
                }      
            }

        }
            
        /// <summary>
        /// Drains the place's queue of new occupancies into the inner panel, then empties it so a
        /// later call does not add the same bars twice. The new bars get no position here; that
        /// happens in PintarOcupacionesCorrespondientes.
        /// </summary>
        public void Actualizar()
        {            
            foreach (cOcupacion aux in _oLugar.NuevasOcupaciones())
                _panelOcupaciones.AgregarOcupacion(aux);
            
            _oLugar.VaciarListaNuevasOcupaciones();

            _panelOcupaciones.Refresh();            
        }
        
        /// <summary>
        /// Casts the place to cUnidad, so it throws for other places, and needs PanelCondicion to
        /// have been created by the constructor.
        /// </summary>
        public void ActualizarCondicion(ToolTip indicador)
        {
            cCondicion condicion = ((cUnidad)_oLugar).Condicion;
            
            PanelCondicion.BackColor = condicion.TipoCondicion.Color;

            indicador.SetToolTip(lbl_nombre, condicion.ToString());
            indicador.SetToolTip(PanelCondicion, condicion.ToString());
            
            PanelCondicion.Refresh();


        }

        /// <summary>
        /// Adds the given occupancies without touching the place's queue and without refreshing.
        /// </summary>
        public void Actualizar(List<cOcupacion> oLista)
        {
            foreach (cOcupacion aux in oLista)
                _panelOcupaciones.AgregarOcupacion(aux);
        }

        /// <summary>
        /// Actualiza las ocupaciones
        /// </summary>
        public void Actualizar(DateTime desde, DateTime hasta, Boolean verCanceladas, Int32 desplazamiento, Int32 cantDias, Boolean verCerrada)
        {
            //agrego los nuevos
            if (_oLugar.NuevasOcupaciones().Count > 0)
                Actualizar();

            //pinto las ocupaciones correspondientes
             _panelOcupaciones.PintarOcupacionesCorrespondientes(desde, hasta,  verCanceladas, desplazamiento, cantDias, verCerrada);
        }
    
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        /// <summary>
        /// The unit branch gives 15 px of strip plus a 120 px label, 135 px in total, matching the
        /// 135 px label of other rows. This keeps the name column the same width in every row so
        /// the occupancy bars line up.
        /// </summary>
        protected override void OnCreateControl()
        {            
            cCondicion condicion;
                                    
            BorderStyle = BorderStyle.FixedSingle;
            base.OnCreateControl();

            if (_oLugar is cUnidad && cConfiguracion.CondicionesUnidades)
            {
                condicion = ((cUnidad)_oLugar).Condicion;
                PanelCondicion.Dock = DockStyle.Left;
                PanelCondicion.Width = 15;
                PanelCondicion.BackColor = condicion.TipoCondicion.Color;
                lbl_nombre.Width = 120;
            }
            else
                lbl_nombre.Width = 135;
                        
            lbl_nombre.TextAlign = ContentAlignment.MiddleCenter;
            lbl_nombre.BackColor = Color.FromArgb(64, 64, 64);
            lbl_nombre.ForeColor = Color.WhiteSmoke;
            lbl_nombre.Dock = DockStyle.Left;
            lbl_nombre.AutoSize = false;
            // The text is read when the control is created, not in the constructor, so a name set
            // before creation is the one shown.
            lbl_nombre.Text = oLugar.Nombre;
            
            _panelOcupaciones.Dock = DockStyle.Fill;           
            _panelOcupaciones.BackColor = Color.Transparent;
            
            BackColor = Color.Transparent;                             
        }

        /// <summary>
        /// Casts every child of the inner panel to PanelOcupacion, so any other child type throws.
        /// It compares with == and returns the first match, or null when none matches.
        /// </summary>
        public PanelOcupacion BuscarPanelOcupacion(cOcupacion obj)
        {
            foreach (PanelOcupacion aux in PanelOcupaciones.Controls)
            {
                if (aux.Ocupacion == obj)
                    return aux;
            }

            return null;
        }

        /// <summary>
        /// A null argument, such as a failed BuscarPanelOcupacion result, is ignored.
        /// </summary>
        public void EliminarPanelOcupacion(PanelOcupacion ocupacion)
        {
            if (ocupacion != null)
            {
                PanelOcupaciones.Controls.Remove(ocupacion);
            }
        }

        /// <summary>
        /// Adds the panel as is, without the click handlers, tooltip or menu that
        /// PanelOcupaciones.AgregarOcupacion wires.
        /// </summary>
        public void AgregarPanelOcupacion(PanelOcupacion ocupacion)
        {
            PanelOcupaciones.Controls.Add(ocupacion);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "PanelUnidad";
            this.Size = new System.Drawing.Size(198, 79);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
