/*
 * Registers a small sample of place types, rate types, units, extra places, reservations with
 * their stays and one blocked period in the controllers' shared lists, then runs a window that
 * shows them in the occupancy chart. The chart state and both controllers are created only in the
 * Shown handler and kept in static fields. The button and filter handlers reuse those fields, so
 * they assume Shown has already run. Each handler changes the shared state first and then
 * refreshes the day header and the bars from it, so both follow the same window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;
using CONTROLES;

namespace EJEMPLO
{
    /// <summary>
    /// Hosts the occupancy chart as a program does: registers a few places and reservations
    /// around today through the controllers and shows them in one window.
    /// </summary>
    static class Program
    {
        private static cEstadoGrillaOcupaciones estado;
        private static ctrlPanelesDias ctrlDias;
        private static ctrlPanelContenedorOcupaciones ctrlContenedor;

        /// <summary>
        /// Windows Forms needs its UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // The data is registered before the form exists, so the first draw in the Shown
            // handler already finds every place and stay.
            RegistrarDatos();
            Application.Run(CrearFormulario());
        }

        private static void RegistrarDatos()
        {
            DateTime hoy = DateTime.Today;
            cTipoLugar cabanias = new cTipoLugar("Cabañas", true);
            cTipoLugar cocheras = new cTipoLugar("Cocheras", false);
            // Each controller instance writes to a static list, so a throwaway instance per call
            // still registers the object.
            new ctrlTiposLugares().Agregar(cabanias);
            new ctrlTiposLugares().Agregar(cocheras);

            cTipoReserva alta = new cTipoReserva("Alta");
            cTipoReserva baja = new cTipoReserva("Baja");
            new ctrlTiposReservas().Agregar(alta);
            new ctrlTiposReservas().Agregar(baja);

            cTipoCondicion limpia = new cTipoCondicion("Limpia", new cColor(60, 170, 60));

            cUnidad cabania1 = new cUnidad("Cabaña 1", cabanias, alta, new cCondicion(limpia, alta));
            // Built for Baja but currently offered at Alta. The "G-Alta" filter shows it together
            // with Cabaña 1, while "Baja" shows it together with Externa 1.
            cUnidad cabania2 = new cUnidad("Cabaña 2", cabanias, baja, new cCondicion(limpia, alta));
            cUnidad externa = new cUnidadExterna("Externa 1", cabanias, baja, new cCondicion(limpia, baja));
            new ctrlUnidades().Agregar(cabania1);
            new ctrlUnidades().Agregar(cabania2);
            new ctrlUnidades().Agregar(externa);

            cAdicional cochera1 = new cAdicional("Cochera 1", cocheras);
            new ctrlAdicionales().Agregar(cochera1);
            new ctrlAdicionales().Agregar(new cAdicional("Cochera 2", cocheras));

            cEstado confirmada = new cEstado("Confirmada", new cColor(40, 90, 200), false);
            cEstado pendiente = new cEstado("Pendiente", new cColor(240, 200, 70), false);
            cEstado cancelada = new cEstado("Cancelada", new cColor(200, 200, 200), true);
            cOrigen web = new cOrigen("Web");
            cPaquete pesca = new cPaquete("Pesca", new cColor(230, 120, 30));

            cReserva perez = new cReserva(101, new cCliente("Perez"), web, confirmada, 1500);
            // The constructor adds the stay to the reservation and to the place's lists, so the
            // result need not be kept.
            new cEstadia(1, perez, cabania1, hoy.AddDays(-3), hoy.AddDays(2), 1500);

            cReserva gomez = new cReserva(102, new cCliente("Gomez"), web, pendiente, 2000);
            gomez.Observaciones = "Llega tarde";
            // The two package stays total 1200 + 300 = 1500 against a price of 2000.
            new cEstadiaCompleja(2, gomez, cabania2, hoy.AddDays(1), hoy.AddDays(5), 1200, pesca, 2);
            new cEstadiaCompleja(3, gomez, cochera1, hoy.AddDays(1), hoy.AddDays(5), 300, pesca, 1);

            cReserva diaz = new cReserva(103, new cCliente("Diaz"), web, confirmada, 1000);
            new cEstadiaCompleja(4, diaz, externa, hoy.AddDays(4), hoy.AddDays(9), 800, pesca, 3);
            // Marks the reservation closed; the chart widens its package strip only when closed
            // reservations are being shown.
            diaz.Cerrada(true);

            cReserva lopez = new cReserva(104, new cCliente("Lopez"), web, cancelada, 700);
            // Its cancelled state makes ctrlLugares.Disponibles ignore this stay, so it does not
            // take Cabaña 1 out of a today+6 to today+8 search.
            new cEstadia(5, lopez, cabania1, hoy.AddDays(5), hoy.AddDays(8), 700);

            new cCausa(6, cabania1, hoy.AddDays(10), hoy.AddDays(13), new cTipoCausa("Mantenimiento"), "Pintura");
        }

        private static Form CrearFormulario()
        {
            Form formulario = new Form();
            formulario.Text = "Ocupaciones";
            formulario.ClientSize = new Size(1045, 300);

            Button btnAnteriores = new Button();
            btnAnteriores.Text = "Anteriores";
            btnAnteriores.SetBounds(5, 8, 90, 26);
            Label lblMes = new Label();
            lblMes.SetBounds(100, 8, 200, 26);
            lblMes.TextAlign = ContentAlignment.MiddleCenter;
            Button btnSiguientes = new Button();
            btnSiguientes.Text = "Siguientes";
            btnSiguientes.SetBounds(305, 8, 90, 26);
            ComboBox cmbLugares = new ComboBox();
            cmbLugares.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLugares.SetBounds(420, 10, 250, 26);
            // The chosen text becomes estado.Lugares. Traced through ctrlLugares.Disponibles for
            // today+6 to today+8: Externa 1 is taken by Diaz (4 < 8 and 9 > 6). Gomez's stays end
            // at today+5, which is not > 6, and Lopez's stay is cancelled. That leaves both cabins
            // and both garages free.
            cmbLugares.Items.AddRange(new object[] { "Unidades", "Cocheras", "G-Alta", "Baja",
                "Disponibles," + DateTime.Today.AddDays(6).ToShortDateString() + "," + DateTime.Today.AddDays(8).ToShortDateString() });
            // Set before the handler below is attached, so it does not run that handler while
            // estado is still null.
            cmbLugares.SelectedIndex = 0;

            // The day header starts where the rows' 135-pixel name column ends, so that its
            // columns stand over the bars.
            Panel pDias = new Panel();
            // The 900 pixels are split over the window's days, e.g. 30 days give 30 pixels each
            // and 20 days give 45.
            pDias.SetBounds(135, 40, 900, 40);
            Label lblDia = new Label();
            lblDia.Dock = DockStyle.Left;
            lblDia.TextAlign = ContentAlignment.MiddleCenter;
            lblDia.BackColor = Color.FromArgb(64, 64, 64);
            lblDia.ForeColor = Color.WhiteSmoke;
            lblDia.Font = new Font("Arial", 7);
            pDias.Controls.Add(lblDia);

            Panel pContenedor = new Panel();
            pContenedor.SetBounds(0, 80, 1035, 215);

            formulario.Controls.AddRange(new Control[] { btnAnteriores, lblMes, btnSiguientes, cmbLugares, pDias, pContenedor });

            // Header days are laid out before being filled, and rows are built before bars are
            // placed on them; the background gets the same 135-pixel offset as the name column.
            formulario.Shown += delegate
            {
                estado = new cEstadoGrillaOcupaciones(DateTime.Today);
                ctrlDias = new ctrlPanelesDias(pDias, lblDia, lblMes, estado);
                ctrlDias.DibujarDias();
                ctrlDias.CambiarDias();
                // This ToolTip is the one on which the chart sets the texts of the rows and bars.
                ctrlContenedor = new ctrlPanelContenedorOcupaciones(pContenedor, null, null, null, estado, new ToolTip(), null);
                ctrlContenedor.DibujarUnidades();
                ctrlContenedor.CambiarOcupaciones();
                ctrlContenedor.PonerImgDeFondo(135);
            };
            // Moving the window needs both refreshes; skipping either leaves header days and bar
            // positions out of step.
            btnAnteriores.Click += delegate
            {
                estado.Anteriores();
                ctrlDias.CambiarDias();
                ctrlContenedor.CambiarOcupaciones();
            };
            btnSiguientes.Click += delegate
            {
                estado.Siguientes();
                ctrlDias.CambiarDias();
                ctrlContenedor.CambiarOcupaciones();
            };
            cmbLugares.SelectedIndexChanged += delegate
            {
                // The rows change with the filter, so they and the background are rebuilt; the day
                // header is left as it is.
                estado.Lugares = cmbLugares.Text;
                ctrlContenedor.DibujarUnidades();
                ctrlContenedor.CambiarOcupaciones();
                ctrlContenedor.PonerImgDeFondo(135);
            };
            return formulario;
        }
    }
}
