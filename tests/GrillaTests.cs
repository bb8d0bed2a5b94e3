using System;
using System.Drawing;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;
using Xunit;

namespace CONTROLES.Tests
{
    public class GrillaTests
    {
        [Fact]
        public void Job1_UnitsGetRowsAndEachStayOrBlockABar()
        {
            using (Grilla g = new Grilla())
            {
                cUnidad a = g.Unidad("A1");
                cUnidad b = g.Unidad("B2");
                cEstadia estadia = new cEstadia(1, g.Reserva(101, "Perez", g.Confirmada), a, Grilla.Hoy.AddDays(-2), Grilla.Hoy.AddDays(3), 500);
                cEstadia cancelada = new cEstadia(2, g.Reserva(102, "Gomez", g.Cancelada), a, Grilla.Hoy.AddDays(5), Grilla.Hoy.AddDays(7), 300);
                cCausa causa = new cCausa(7, b, Grilla.Hoy, Grilla.Hoy.AddDays(2), new cTipoCausa("Arreglo"), "Pintura");

                g.Dibujar("Unidades");

                PanelLugar fila = g.Ctrl.BuscarUnidad(a);
                Assert.True(fila.Visible);
                Assert.Equal("A1", fila.lbl_nombre.Text);
                Assert.Equal(Color.FromArgb(0, 160, 0).ToArgb(), fila.PanelCondicion.BackColor.ToArgb());
                Assert.Equal("Limpia - " + g.Tarifa.Descripcion, g.Indicador.GetToolTip(fila.PanelCondicion));

                PanelOcupacion barra = g.Barra(estadia);
                Assert.Equal(13 * 30, barra.Location.X);
                Assert.Equal(5 * 30, barra.Width);
                Assert.Equal(Color.FromArgb(30, 60, 200).ToArgb(), barra.BackColor.ToArgb());
                Assert.Equal("101\nPerez", barra.Descripcion.Text);
                Assert.Equal(Color.FromArgb(30, 60, 200).ToArgb(), g.Pixel(barra).ToArgb());

                PanelOcupacion bloqueo = g.Barra(causa);
                Assert.Equal(15 * 30, bloqueo.Location.X);
                Assert.Equal(2 * 30, bloqueo.Width);
                Assert.Equal(Color.FromArgb(96, 96, 96).ToArgb(), bloqueo.BackColor.ToArgb());
                Assert.Equal("7\nArreglo-Pintura", bloqueo.Descripcion.Text);

                Assert.Equal(0, g.Barra(cancelada).Width);
                g.Estado.VerCanceladas = true;
                g.Ctrl.CambiarOcupaciones();
                Assert.Equal(2 * 30, g.Barra(cancelada).Width);
                Assert.Equal(0, g.Barra(estadia).Width);
            }
        }
    }
}
