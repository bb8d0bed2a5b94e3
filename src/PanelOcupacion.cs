/*
 * Draws one occupation of a place as a bordered bar. A stay shows its booking ID and client name
 * on the booking state's colour, and a cause shows its ID, type and description on dark gray.
 * Package stays (cEstadiaCompleja) also get a side strip in the package colour. The strip is 6
 * pixels wide while open, and 25 pixels wide with two rounded amounts once the booking is closed.
 * The constructor builds the child controls, OnCreateControl writes and colours them through
 * EscribirPintar, and Vista, Cerrar, Abrir and Repintar change the drawing later.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CLASES;

namespace CONTROLES
{
    public class PanelOcupacion : Panel
    {
        private Label _descripcion;
        public override System.Drawing.Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }
        /// <summary>
        /// True while the wide, closed package strip is shown; Vista compares the request against
        /// it, so asking again for the same view does nothing.
        /// </summary>
        private bool _VistaCerrada = false;

        private cOcupacion _oOcupacion;
        private Panel _paquete;
        private System.ComponentModel.IContainer components = null;

        public Panel Paquete
        {
            get { return _paquete; }
            set { _paquete = value; }
        }

        public Label Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }
     

        public cOcupacion Ocupacion
        {
            get { return _oOcupacion; }
            set { _oOcupacion = value; }
        }
        public PanelOcupacion()
        {
            InitializeComponent();
        }


        public PanelOcupacion(cOcupacion ocupacion)
        {
            // Llamada necesaria para el diseñador.
            InitializeComponent();
            Ocupacion = ocupacion;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _descripcion = new Label();
            this.Controls.Add(_descripcion);
            // The package strip exists only for package stays; Cerrar, Abrir and the strip code in
            // EscribirPintar work on it.
            if (_oOcupacion is cEstadiaCompleja)
            {
                _paquete = new Panel();
                this.Controls.Add(_paquete);
            }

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
        /// Only package stays of closed bookings change their drawing. For the rest, just the
        /// requested view flag is stored.
        /// </summary>
        public void Vista(bool cerrada)
        {
            if (cerrada!=_VistaCerrada)
            {
                // The cast to cEstadia is reached only after the is test proves a package stay;
                // Cerrar and Abrir update _VistaCerrada themselves.
                if (_oOcupacion is cEstadiaCompleja && ((cEstadia)Ocupacion).Reserva().Cerrada())
                {
                    if (cerrada)
                    {
                        Cerrar(((cEstadia)Ocupacion).Reserva());
                    }
                    else
                        Abrir();
                }
                else
                    _VistaCerrada = cerrada;
            }
        }


        public void Cerrar(cReserva obj)
        {
            Label descPaquete;
            // An empty strip means the closed label is not drawn yet; if it already is, nothing
            // changes, so closing twice adds no second label.
            if (_paquete.Controls.Count == 0)
            {
                if (_oOcupacion is cEstadiaCompleja)
                {
                    descPaquete = new Label();
                    descPaquete.Font = new Font("Arial", 6f);
                    // Top line is the stay's amount, bottom line the booking price minus its
                    // package stays' total, both rounded: Importe 1234.6, Precio 5000 and total
                    // 4200 give 1235 over 800.
                    descPaquete.Text = Math.Round(_oOcupacion.Importe).ToString() + "\n" + Math.Round(obj.Precio - obj.TotalEstadiasComplejas()).ToString();
                    descPaquete.Dock = DockStyle.Fill;

                    descPaquete.ForeColor = ColorFuente(((cEstadiaCompleja)_oOcupacion).Paquete().COLOR());
                    _paquete.Controls.Add(descPaquete);
                    _paquete.Width = 25;
                    _VistaCerrada = true;
                }
            }
        }

        public void Abrir()
        {
            _paquete.Controls.Clear();
            _paquete.Width = 6;
            _VistaCerrada = false;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.Width = 0;
            // A false result means a cause, which gets a fixed dark gray background and light text
            // instead of a booking colour.
            if (!EscribirPintar())
            {
                base.BackColor = Color.FromArgb(96, 96, 96);
                _descripcion.ForeColor = Color.WhiteSmoke;
            }
            _descripcion.Font= new Font("Arial", 10);
            _descripcion.AutoSize = false;
            _descripcion.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Uses the integer average of R, G and B: (130+120+110)/3 = 120 gives black text,
        /// (200+100+50)/3 = 116 gives WhiteSmoke.
        /// </summary>
        private Color ColorFuente(cColor obj)
        {
            if( ((obj.R() + obj.G() + obj.B()) / 3) >=120)
                return Color.Black;
            return Color.WhiteSmoke;
        }

        /// <summary>
        /// Si devuelve false entonces es una Causa
        /// </summary>
        /// <returns></returns>
        private bool EscribirPintar()
        {
            if (_oOcupacion is cEstadia)
            {
                cEstadia aux = (cEstadia)Ocupacion;
                this.BackColor = aux.Reserva().Estado.Color;

                if (_oOcupacion is cEstadiaCompleja)
                {
                    _paquete.BackColor = ((cEstadiaCompleja)aux).Paquete().Color;
                    // The narrow width is set only while no closed label is present, so a strip
                    // already drawn closed keeps its 25 pixels.
                    if (_paquete.Controls.Count == 0)
                        _paquete.Width = 6;
                    if (aux.Reserva().Cerrada())
                        Cerrar(aux.Reserva());
                }
                _descripcion.TextAlign = ContentAlignment.MiddleLeft;
                _descripcion.ForeColor = ColorFuente(aux.Reserva().Estado.oColor());

                // A row height of 36 leaves room for two lines, so ID and name are split by a line
                // break; any other height keeps one line.
                if (cConfiguracion.AlturaFilas == 36)
                    _descripcion.Text = aux.Reserva().ID() + "\n" + aux.Reserva().Cliente.Nombre;
                else
                    _descripcion.Text = aux.Reserva().ID() + " " + aux.Reserva().Cliente.Nombre;


                return true;
            }
            else
            {
                _descripcion.TextAlign = ContentAlignment.MiddleLeft;


                if (cConfiguracion.AlturaFilas == 36)
                    _descripcion.Text = _oOcupacion.ID() + "\n" + ((cCausa)_oOcupacion).Tipo.Descripcion + "-" + _oOcupacion.Descripcion;
                else
                    _descripcion.Text = _oOcupacion.ID() + " " + ((cCausa)_oOcupacion).Tipo.Descripcion + "-" + _oOcupacion.Descripcion;

                return false;
            }




        }


        /// <summary>
        /// Rewrites text and colours. For a stay whose cancelled state differs from the requested
        /// view, the width drops to zero so the bar takes no space. With the flag true only
        /// cancelled bookings keep their width, and with it false only the others do.
        /// </summary>
        public void Repintar(bool mostrarCancelada)
        {
            if (EscribirPintar())
                if (mostrarCancelada != ((cEstadia)Ocupacion).Reserva().Estado.Cancelada)
                    this.Width = 0;
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
    }
}
