/*
 * Drives the chart through a Grilla fixture the way the program does, then checks rows, bars,
 * tooltips, header labels, the background and screen pixels. Positions use the fixture's scale of
 * 30 pixels per day, with the first column at today−15. A stay from today+d to today+e therefore
 * gets X = (d + 15) * 30 and width (e − d) * 30, except at the window edges, which the last test
 * covers. Places persist in the static lists between tests, so each test checks its own rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;
using Xunit;

namespace CONTROLES.Tests
{
    public class GrillaTests
    {
        /// <summary>
        /// This is Grilla.Confirmada's colour as an ARGB int; colours are compared through ToArgb
        /// because Color equality also compares names and known-colour state.
        /// </summary>
        private static readonly int Azul = Color.FromArgb(30, 60, 200).ToArgb();

        [Fact]
        public void UnitsGetRowsAndEachStayOrBlockABar()
        {
            using (Grilla g = new Grilla())
            {
                cUnidad a = g.Unidad("A1");
                cUnidad b = g.Unidad("B2");
                // Runs from today−2 to today+3: X = (−2 + 15) * 30 = 390 and width = 5 * 30 = 150.
                cEstadia estadia = g.Estadia(1, Grilla.Reserva(101, "Perez", Grilla.Confirmada), a, -2, 3);
                // A cancelled reservation's stay still gets a bar, of width 0 while cancelled
                // reservations are hidden.
                cEstadia cancelada = g.Estadia(2, Grilla.Reserva(102, "Gomez", Grilla.Cancelada), a, 5, 7);
                // Blocks B2 from today to today+2: X = 15 * 30 and width 60, drawn grey with
                // "id\nType-Description" text.
                cCausa causa = new cCausa(7, b, Grilla.Hoy, Grilla.Hoy.AddDays(2), new cTipoCausa("Arreglo"), "Pintura");

                g.Dibujar("Unidades");

                PanelLugar fila = g.Ctrl.BuscarUnidad(a);
                Assert.True(fila.Visible);
                Assert.Equal("A1", fila.lbl_nombre.Text);
                Assert.Equal(Color.FromArgb(0, 160, 0).ToArgb(), fila.PanelCondicion.BackColor.ToArgb());
                // The strip's tooltip is cCondicion.ToString(), "condition - rate".
                Assert.Equal("Limpia - " + g.Tarifa.Descripcion, g.Indicador.GetToolTip(fila.PanelCondicion));

                PanelOcupacion barra = g.Barra(estadia);
                Assert.Equal(13 * 30, barra.Location.X);
                Assert.Equal(5 * 30, barra.Width);
                Assert.Equal(Azul, barra.BackColor.ToArgb());
                Assert.Equal("101\nPerez", barra.Descripcion.Text);
                // Reads the screen, so this checks the painted result and not only the BackColor
                // property.
                Assert.Equal(Azul, g.Pixel(barra).ToArgb());

                PanelOcupacion bloqueo = g.Barra(causa);
                Assert.Equal(15 * 30, bloqueo.Location.X);
                Assert.Equal(2 * 30, bloqueo.Width);
                Assert.Equal(Color.FromArgb(96, 96, 96).ToArgb(), bloqueo.BackColor.ToArgb());
                Assert.Equal("7\nArreglo-Pintura", bloqueo.Descripcion.Text);

                Assert.Equal(0, g.Barra(cancelada).Width);
                // Showing cancelled reservations swaps the two bars: the cancelled one gets its 60
                // pixels and the confirmed one drops to 0.
                g.Estado.VerCanceladas = true;
                g.Ctrl.CambiarOcupaciones();
                Assert.Equal(2 * 30, g.Barra(cancelada).Width);
                Assert.Equal(0, g.Barra(estadia).Width);
            }
        }

        [Fact]
        public void FiltersShowOnlyTheMatchingRows()
        {
            using (Grilla g = new Grilla())
            {
                cTipoReserva otra = Grilla.TipoReserva();
                // A is built for Tarifa but offered now at otra, B is the other way round, and C
                // is an extra place.
                cUnidad a = g.Unidad("A", g.Tarifa, otra);
                cUnidad b = g.Unidad("B", otra, g.Tarifa);
                cTipoLugar cocheras = Grilla.Tipo(false);
                cAdicional c = Grilla.Adicional("C", cocheras);
                g.Estadia(1, Grilla.Reserva(1, "Perez", Grilla.Confirmada), a, 1, 3);

                g.Dibujar("Unidades");
                Assert.True(g.Visible(a) && g.Visible(b));
                // Extra-place rows are not built while only units are shown.
                Assert.Null(g.Ctrl.BuscarUnidad(c));

                g.Dibujar(cocheras.Descripcion);
                PanelLugar filaC = g.Ctrl.BuscarUnidad(c);
                // The row count once the garage rows exist; flipping filters afterwards must reuse
                // the same row object and add no controls.
                int filas = g.Contenedor.Controls.Count;
                Assert.True(g.Visible(c));
                Assert.False(g.Visible(a) || g.Visible(b));
                g.Dibujar("Unidades");
                g.Dibujar(cocheras.Descripcion);
                Assert.Same(filaC, g.Ctrl.BuscarUnidad(c));
                Assert.Equal(filas, g.Contenedor.Controls.Count);

                // "G-" plus a rate matches the rate of the current condition, so only B is
                // visible.
                g.Dibujar("G-" + g.Tarifa.Descripcion);
                Assert.True(g.Visible(b));
                Assert.False(g.Visible(a) || g.Visible(c));

                // A bare rate matches the rate the unit was built for, so only A is visible.
                g.Dibujar(g.Tarifa.Descripcion);
                Assert.True(g.Visible(a));
                Assert.False(g.Visible(b) || g.Visible(c));

                // Free from today+2 to today+4: A's stay (today+1 to today+3) overlaps, since 1 <
                // 4 and 3 > 2, so B and the garage C remain.
                g.Dibujar("Disponibles," + Grilla.Hoy.AddDays(2).ToShortDateString() + "," + Grilla.Hoy.AddDays(4).ToShortDateString());
                Assert.True(g.Visible(b) && g.Visible(c));
                Assert.False(g.Visible(a));
            }
        }

        [Fact]
        public void TheWindowMovesTheDayHeaderAndTheBars()
        {
            using (Grilla g = new Grilla())
            {
                Panel pDias = new Panel();
                pDias.Width = 900;
                Label lblDia = new Label();
                lblDia.Dock = DockStyle.Left;
                lblDia.ForeColor = Color.White;
                Label lblMes = new Label();
                pDias.Controls.Add(lblDia);
                g.Form.Controls.Add(pDias);
                // Set to zero here; before moving, the stay from today+1 still sits at 16 * 30, as
                // in the fixture's setting.
                g.Estado.Desplazamiento = 0;
                ctrlPanelesDias dias = new ctrlPanelesDias(pDias, lblDia, lblMes, g.Estado);
                cEstadia estadia = g.Estadia(1, Grilla.Reserva(1, "Perez", Grilla.Confirmada), g.Unidad("A"), 1, 3);

                // Returns the day width: 900 pixels over 30 days = 30.
                Assert.Equal(30, dias.DibujarDias());
                Assert.Equal(30, pDias.Controls.Count);
                g.Dibujar("Unidades");
                Assert.Equal(16 * 30, g.Barra(estadia).Location.X);

                // Moving on takes the window start from today−15 to today, so the same stay now
                // sits at (1 − 0) * 30.
                g.Estado.Siguientes();
                dias.CambiarDias();
                g.Ctrl.CambiarOcupaciones();
                Assert.Equal(Grilla.Hoy, g.Estado.Desde);
                // Thirty days inclusive, from today to today+29.
                Assert.Equal(Grilla.Hoy.ToShortDateString() + " al " + Grilla.Hoy.AddDays(29).ToShortDateString(), lblMes.Text);
                // Header labels run in reverse: index i holds day 29 − i, so index 29 is today,
                // with text colour (30, 144, 255). A first-of-month label gets background (166,
                // 70, 134) instead of (64, 64, 64).
                for (int i = 0; i < 30; i++)
                {
                    DateTime dia = Grilla.Hoy.AddDays(29 - i);
                    Control lbl = pDias.Controls[i];
                    Assert.Equal(dia.Day + "\n" + Application.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(dia.DayOfWeek), lbl.Text);
                    Assert.Equal(dia.Day == 1 ? Color.FromArgb(166, 70, 134) : Color.FromArgb(64, 64, 64), lbl.BackColor);
                    Assert.Equal(i == 29 ? Color.FromArgb(30, 144, 255) : Color.White, lbl.ForeColor);
                }
                Assert.Equal(1 * 30, g.Barra(estadia).Location.X);

                g.Ctrl.PonerImgDeFondo(135);
                Bitmap fondo = (Bitmap)g.Contenedor.BackgroundImage;
                // With the 135-pixel offset and 30-pixel days, x = 165 is the first day boundary
                // and is black; x = 150, inside a day, is not.
                Assert.Equal(Color.Black.ToArgb(), fondo.GetPixel(165, 10).ToArgb());
                Assert.NotEqual(Color.Black.ToArgb(), fondo.GetPixel(150, 10).ToArgb());

                // 20 days over 900 pixels give 45 pixels each, and the header is rebuilt with 20
                // labels.
                g.Estado.CantDias = 20;
                Assert.Equal(45, dias.DibujarDias());
                Assert.Equal(20, pDias.Controls.Count);

                Panel sinModelo = new Panel();
                sinModelo.Width = 900;
                // The label passed here is not inside the panel, yet the days still come out 45
                // pixels wide.
                new ctrlPanelesDias(sinModelo, new Label(), lblMes, g.Estado).DibujarDias();
                Assert.Equal(45, sinModelo.Controls[0].Width);
            }
        }

        [Fact]
        public void PlacesAddedOrRemovedWhileTheChartIsOpen()
        {
            using (Grilla g = new Grilla())
            {
                cTipoLugar cocheras = Grilla.Tipo(false);
                Grilla.Adicional("C1", cocheras);
                // Only unit rows are built; the garage type's rows wait for its first draw.
                g.Dibujar("Unidades");

                cUnidad nueva = g.Unidad("Nueva");
                cEstadia estadia = g.Estadia(1, Grilla.Reserva(1, "Perez", Grilla.Confirmada), nueva, 1, 3);
                // Adds a row for a unit created after the first draw, with its stay already
                // painted at 2 * 30.
                g.Ctrl.DibujarNuevaUnidad(nueva);
                Assert.True(g.Visible(nueva));
                Assert.Equal(2 * 30, g.Barra(estadia).Width);

                // A garage added before its type's rows are built gets no row now; it appears when
                // that type is first drawn.
                cAdicional antes = Grilla.Adicional("C2", cocheras);
                g.Ctrl.DibujarNuevaUnidad(antes);
                Assert.Null(g.Ctrl.BuscarUnidad(antes));

                g.Dibujar(cocheras.Descripcion);
                // Once the garage rows exist, a new garage gets a visible row at once, while a new
                // unit gets a row that stays hidden under this filter.
                cAdicional despues = Grilla.Adicional("C3", cocheras);
                g.Ctrl.DibujarNuevaUnidad(despues);
                Assert.True(g.Visible(despues));
                cUnidad oculta = g.Unidad("Oculta");
                g.Ctrl.DibujarNuevaUnidad(oculta);
                Assert.False(g.Visible(oculta));

                g.Ctrl.EliminarUnidad(nueva);
                Assert.Null(g.Ctrl.BuscarUnidad(nueva));
            }
        }

        [Fact]
        public void StaysAddedChangedMovedAndRemoved()
        {
            using (Grilla g = new Grilla())
            {
                cUnidad a = g.Unidad("A");
                cUnidad b = g.Unidad("B");
                cReserva reserva = Grilla.Reserva(1, "Perez", Grilla.Confirmada);
                g.Dibujar("Unidades");

                // A stay made after drawing sits in A's NuevasOcupaciones. It is painted from the
                // list given and then placed at X = (1 + 15) * 30, width 60.
                cEstadia estadia = g.Estadia(1, reserva, a, 1, 3);
                g.Ctrl.PintarNuevasOcupaciones(new List<cOcupacion> { estadia });
                g.Ctrl.CambiarOcupaciones();
                Assert.Equal(16 * 30, g.Barra(estadia).Location.X);
                Assert.Equal(2 * 30, g.Barra(estadia).Width);

                // The dates are changed in place, and the second argument is the place whose row
                // holds the bar. Today+2 to today+6 gives X = 17 * 30 and width 4 * 30.
                estadia.Desde = Grilla.Hoy.AddDays(2);
                estadia.Hasta = Grilla.Hoy.AddDays(6);
                g.Ctrl.ModificarOcupacion(estadia, a);
                Assert.Equal(17 * 30, g.Barra(estadia).Location.X);
                Assert.Equal(4 * 30, g.Barra(estadia).Width);

                // The Lugar setter moves the stay between the places' lists without marking it
                // new, and the bar follows into B's row, keeping its width.
                estadia.Lugar = b;
                g.Ctrl.ModificarOcupacion(estadia, a);
                Assert.DoesNotContain(estadia, a.Ocupaciones());
                Assert.Null(g.Ctrl.BuscarUnidad(a).BuscarPanelOcupacion(estadia));
                Assert.Equal(4 * 30, g.Barra(estadia).Width);
                // Painting new occupations must not add a second bar for the moved stay, so B
                // keeps exactly one.
                g.Ctrl.PintarNuevasOcupaciones(new List<cOcupacion>());
                Assert.Single(g.Ctrl.BuscarUnidad(b).PanelOcupaciones.Controls);

                cTipoLugar cocheras = Grilla.Tipo(false);
                // Moving to a garage whose rows are not built yet removes the bar from B; it
                // shows, 120 pixels wide, once the garages are drawn.
                estadia.Lugar = Grilla.Adicional("C", cocheras);
                g.Ctrl.ModificarOcupacion(estadia, b);
                Assert.Empty(g.Ctrl.BuscarUnidad(b).PanelOcupaciones.Controls);
                g.Dibujar(cocheras.Descripcion);
                Assert.Equal(4 * 30, g.Barra(estadia).Width);

                // The row stays, so the lookup finds no bar and returns null.
                g.Ctrl.EliminarOcupacion(estadia);
                Assert.Null(g.Barra(estadia));
            }
        }

        [Fact]
        public void ReservationsThatChangeStateGetNotesOrAreClosed()
        {
            using (Grilla g = new Grilla())
            {
                cReserva reserva = Grilla.Reserva(5, "Perez", Grilla.Confirmada);
                cEstadia simple = g.Estadia(1, reserva, g.Unidad("A"), 1, 3);
                cEstadiaCompleja paquete = new cEstadiaCompleja(2, reserva, g.Unidad("B"), Grilla.Hoy, Grilla.Hoy.AddDays(4), 300, new cPaquete("Pesca", new cColor(250, 200, 0)), 2);
                g.Dibujar("Unidades");
                // An open reservation's package stay has a 6-pixel strip.
                Assert.Equal(6, g.Barra(paquete).Paquete.Width);

                // Cancelling and repainting by reservation hides every stay of it;
                // RepintarOcupacion then restores one stay's colour.
                reserva.Estado = Grilla.Cancelada;
                g.Ctrl.RepintarOcupaciones(reserva);
                Assert.Equal(0, g.Barra(simple).Width);
                Assert.Equal(0, g.Barra(paquete).Width);
                reserva.Estado = Grilla.Confirmada;
                g.Ctrl.RepintarOcupacion(simple);
                Assert.Equal(Azul, g.Barra(simple).BackColor.ToArgb());

                reserva.Observaciones = "Llega tarde";
                g.Ctrl.ActualizarToolTip(reserva);
                // A plain stay's tooltip gives the client and the notes, with a space before
                // "Observaciones"; a package stay adds the origin and pax on their own lines.
                Assert.Equal("Perez\n Observaciones: Llega tarde", g.Indicador.GetToolTip(g.Barra(simple).Descripcion));
                Assert.Equal("Perez\nOrigen: Web\nPax: 2\nObservaciones: Llega tarde", g.Indicador.GetToolTip(g.Barra(paquete).Descripcion));
                reserva.Observaciones = "Sin cena";
                // The per-stay overload picks up the new notes as well.
                g.Ctrl.ActualizarToolTip(simple);
                Assert.Equal("Perez\n Observaciones: Sin cena", g.Indicador.GetToolTip(g.Barra(simple).Descripcion));

                reserva.Cerrada(true);
                g.Barra(simple).Vista(true);
                // The reservation is closed but closed reservations are not shown, so the strip
                // keeps 6 pixels.
                g.Ctrl.CerrarReserva(reserva);
                Assert.Equal(6, g.Barra(paquete).Paquete.Width);
                g.Estado.VerCerradas = true;
                g.Ctrl.CerrarReserva(reserva);
                // Shown now: the strip widens to 25 and lists the package total, 300, and what the
                // price leaves, 1000 − 300 = 700.
                Assert.Equal(25, g.Barra(paquete).Paquete.Width);
                Assert.Equal("300\n700", g.Barra(paquete).Paquete.Controls[0].Text);
                g.Ctrl.RepintarOcupaciones(reserva);
                Assert.Equal(25, g.Barra(paquete).Paquete.Width);
                // Reopening returns the strip to 6 pixels and drops its label.
                g.Ctrl.AbrirReserva(reserva);
                Assert.Equal(6, g.Barra(paquete).Paquete.Width);
                Assert.Empty(g.Barra(paquete).Paquete.Controls);
            }
        }

        [Fact]
        public void AConditionChangeRepaintsTheStripAndItsTooltips()
        {
            using (Grilla g = new Grilla())
            {
                cUnidad a = g.Unidad("A");
                g.Dibujar("Unidades");
                PanelLugar fila = g.Ctrl.BuscarUnidad(a);

                a.Condicion = new cCondicion(new cTipoCondicion("Sucia", new cColor(200, 0, 0)), g.Tarifa);
                // Repaints the strip in the new condition's colour and resets the tooltips on both
                // the strip and the name label.
                fila.ActualizarCondicion(g.Indicador);

                Assert.Equal(Color.FromArgb(200, 0, 0).ToArgb(), fila.PanelCondicion.BackColor.ToArgb());
                Assert.Equal("Sucia - " + g.Tarifa.Descripcion, g.Indicador.GetToolTip(fila.PanelCondicion));
                Assert.Equal("Sucia - " + g.Tarifa.Descripcion, g.Indicador.GetToolTip(fila.lbl_nombre));
            }
        }

        [Fact]
        public void StaysLongerThanTheWindowOrStartingBeforeIt()
        {
            using (Grilla g = new Grilla())
            {
                cReserva reserva = Grilla.Reserva(1, "Perez", Grilla.Confirmada);
                cUnidad a = g.Unidad("A");
                // Columns 0..29 cover today−15..today+14. A stay starting at today+5 gets X = 20 *
                // 30 and width 11 * 30, ending one column past the last, with left-aligned text.
                cEstadia empiezaDentro = g.Estadia(1, reserva, a, 5, 45);
                // Covering the whole window gives exactly 30 * 30 from 0, with left-aligned text.
                cEstadia cubreTodo = g.Estadia(2, reserva, a, -20, 20);
                // Starting before the window and ending at today+2 gives X 0 and width (2 + 15) *
                // 30 = 17 * 30, with right-aligned text.
                cEstadia terminaDentro = g.Estadia(3, reserva, a, -40, 2);
                // Ending at today−13 keeps its real start, X = (−17 + 15) * 30 = −60, and its full
                // 4-day width, with right-aligned text.
                cEstadia cortaAntes = g.Estadia(4, reserva, a, -17, -13);
                g.Dibujar("Unidades");

                // Bars here are 34 pixels high, within the default 36-pixel row.
                Assert.Equal(new Rectangle(20 * 30, 0, 11 * 30, 34), g.Barra(empiezaDentro).Bounds);
                Assert.Equal(ContentAlignment.MiddleLeft, g.Barra(empiezaDentro).Descripcion.TextAlign);
                Assert.Equal(new Rectangle(0, 0, 30 * 30, 34), g.Barra(cubreTodo).Bounds);
                Assert.Equal(ContentAlignment.MiddleLeft, g.Barra(cubreTodo).Descripcion.TextAlign);
                Assert.Equal(new Rectangle(0, 0, 17 * 30, 34), g.Barra(terminaDentro).Bounds);
                Assert.Equal(ContentAlignment.MiddleRight, g.Barra(terminaDentro).Descripcion.TextAlign);
                Assert.Equal(new Rectangle(-2 * 30, 0, 4 * 30, 34), g.Barra(cortaAntes).Bounds);
                Assert.Equal(ContentAlignment.MiddleRight, g.Barra(cortaAntes).Descripcion.TextAlign);
            }
        }
    }
}
