/*
 * Builds the test harness: a visible form holding a docked panel with the chart controller over
 * it, plus helpers that create model objects and register them in the controllers' static lists.
 * Those lists outlive each fixture. To keep filters and lookups from meeting another test's types,
 * every type gets a Guid in its description. The assembly attribute runs the tests one at a time.
 * Pixel reads the real screen after forcing repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;
using CONTROLES;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CONTROLES.Tests
{
    /// <summary>
    /// A shown Form holding the rows' container panel, as the program hosts the chart, with a
    /// window of 30 days of 30 pixels around today and place types and a rate of its own.
    /// </summary>
    public class Grilla : IDisposable
    {
        /// <summary>
        /// Read once per test run, so every fixture shares the same day.
        /// </summary>
        public static readonly DateTime Hoy = DateTime.Today;
        public static readonly cEstado Confirmada = new cEstado("Confirmada", new cColor(30, 60, 200), false);
        public static readonly cEstado Cancelada = new cEstado("Cancelada", new cColor(200, 200, 200), true);
        public Form Form = new Form();
        public Panel Contenedor = new Panel();
        public ToolTip Indicador = new ToolTip();
        /// <summary>
        /// With Desplazamiento set to 30, the tests find today at column 15 of 30, each column 30
        /// pixels wide.
        /// </summary>
        public cEstadoGrillaOcupaciones Estado = new cEstadoGrillaOcupaciones(Hoy);
        public ctrlPanelContenedorOcupaciones Ctrl;
        public cTipoLugar TipoUnidad = Tipo(true);
        public cTipoReserva Tarifa = TipoReserva();
        public cTipoCondicion Limpia = new cTipoCondicion("Limpia", new cColor(0, 160, 0));

        public Grilla()
        {
            Estado.Desplazamiento = 30;
            Form.Size = new Size(1100, 500);
            Contenedor.Dock = DockStyle.Fill;
            Form.Controls.Add(Contenedor);
            Form.Show();
            Ctrl = new ctrlPanelContenedorOcupaciones(Contenedor, null, null, null, Estado, Indicador, null);
        }

        public static cTipoLugar Tipo(bool unidad)
        {
            // The Guid keeps descriptions unique across tests, since Buscar and the filters match
            // by description.
            cTipoLugar tipo = new cTipoLugar("Tipo " + Guid.NewGuid(), unidad);
            new ctrlTiposLugares().Agregar(tipo);
            return tipo;
        }

        public static cTipoReserva TipoReserva()
        {
            cTipoReserva tipo = new cTipoReserva("Tarifa " + Guid.NewGuid());
            new ctrlTiposReservas().Agregar(tipo);
            return tipo;
        }

        public static cReserva Reserva(int id, string cliente, cEstado estado)
        {
            return new cReserva(id, new cCliente(cliente), new cOrigen("Web"), estado, 1000);
        }

        public static cAdicional Adicional(string nombre, cTipoLugar tipo)
        {
            cAdicional adicional = new cAdicional(nombre, tipo);
            new ctrlAdicionales().Agregar(adicional);
            return adicional;
        }

        public cUnidad Unidad(string nombre)
        {
            // The same rate is used as original and current, so rate filters cannot tell these
            // units apart.
            return Unidad(nombre, Tarifa, Tarifa);
        }

        public cUnidad Unidad(string nombre, cTipoReserva original, cTipoReserva actual)
        {
            cUnidad unidad = new cUnidad(nombre, TipoUnidad, original, new cCondicion(Limpia, actual));
            new ctrlUnidades().Agregar(unidad);
            return unidad;
        }

        public cEstadia Estadia(int id, cReserva reserva, cLugar lugar, int desde, int hasta)
        {
            // desde and hasta are day offsets from Hoy; every stay costs 300.
            return new cEstadia(id, reserva, lugar, Hoy.AddDays(desde), Hoy.AddDays(hasta), 300);
        }

        public PanelOcupacion Barra(cOcupacion ocupacion)
        {
            // The place must have a row, or the null from BuscarUnidad throws here; when the row
            // exists but has no bar, this returns null.
            return Ctrl.BuscarUnidad(ocupacion.Lugar).BuscarPanelOcupacion(ocupacion);
        }

        public bool Visible(cLugar lugar)
        {
            return Ctrl.BuscarUnidad(lugar).Visible;
        }

        public void Dibujar(string lugares)
        {
            Estado.Lugares = lugares;
            Ctrl.DibujarUnidades();
            Ctrl.CambiarOcupaciones();
            // Lets queued layout and paint messages run before the assertions read the controls.
            Application.DoEvents();
        }

        /// <summary>
        /// The colour on screen just inside the control's top-left corner.
        /// </summary>
        public Color Pixel(Control control)
        {
            // Several refresh and message rounds let pending paints reach the screen before it is
            // copied.
            for (int i = 0; i < 5; i++)
            {
                Form.Refresh();
                Application.DoEvents();
            }
            Point punto = control.PointToScreen(new Point(3, 3));
            using (Bitmap bmp = new Bitmap(1, 1))
            {
                using (Graphics gr = Graphics.FromImage(bmp))
                    gr.CopyFromScreen(punto, Point.Empty, new Size(1, 1));
                return bmp.GetPixel(0, 0);
            }
        }

        public void Dispose()
        {
            // The model objects stay in the static lists after the form is gone.
            Form.Close();
            Form.Dispose();
        }
    }
}
