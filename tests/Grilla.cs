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
    /// window of 30 days of 30 pixels around today and a unit type and rate of its own.
    /// </summary>
    public class Grilla : IDisposable
    {
        public static readonly DateTime Hoy = DateTime.Today;
        public Form Form = new Form();
        public Panel Contenedor = new Panel();
        public ToolTip Indicador = new ToolTip();
        public cEstadoGrillaOcupaciones Estado = new cEstadoGrillaOcupaciones(Hoy);
        public ctrlPanelContenedorOcupaciones Ctrl;
        public cTipoLugar TipoUnidad = new cTipoLugar("Unidad " + Guid.NewGuid(), true);
        public cTipoReserva Tarifa = new cTipoReserva("Tarifa " + Guid.NewGuid());
        public cTipoCondicion Limpia = new cTipoCondicion("Limpia", new cColor(0, 160, 0));
        public cEstado Confirmada = new cEstado("Confirmada", new cColor(30, 60, 200), false);
        public cEstado Cancelada = new cEstado("Cancelada", new cColor(200, 200, 200), true);

        public Grilla()
        {
            new ctrlTiposLugares().Agregar(TipoUnidad);
            new ctrlTiposReservas().Agregar(Tarifa);
            Estado.Desplazamiento = 30;
            Form.Size = new Size(1100, 500);
            Contenedor.Dock = DockStyle.Fill;
            Form.Controls.Add(Contenedor);
            Form.Show();
            Ctrl = new ctrlPanelContenedorOcupaciones(Contenedor, null, null, null, Estado, Indicador, null);
        }

        public cUnidad Unidad(string nombre)
        {
            cUnidad unidad = new cUnidad(nombre, TipoUnidad, Tarifa, new cCondicion(Limpia, Tarifa));
            new ctrlUnidades().Agregar(unidad);
            return unidad;
        }

        public cReserva Reserva(int id, string cliente, cEstado estado)
        {
            return new cReserva(id, new cCliente(cliente), new cOrigen("Web"), estado, 1000);
        }

        public PanelOcupacion Barra(cOcupacion ocupacion)
        {
            return Ctrl.BuscarUnidad(ocupacion.Lugar).BuscarPanelOcupacion(ocupacion);
        }

        public void Dibujar(string lugares)
        {
            Estado.Lugares = lugares;
            Ctrl.DibujarUnidades();
            Ctrl.CambiarOcupaciones();
            Application.DoEvents();
        }

        /// <summary>
        /// The colour on screen just inside the control's top-left corner.
        /// </summary>
        public Color Pixel(Control control)
        {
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
            Form.Close();
            Form.Dispose();
        }
    }
}
