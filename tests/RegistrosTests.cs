/*
 * Checks the registries that track open windows by the object each window shows. A window is found
 * by looking up its tag. It leaves the registry when it closes or is removed, and CerrarTodos
 * empties the registry. Every window goes through Abrir, which registers it, ties its closing to
 * removal and then shows it.
 */
using System;
using System.Windows.Forms;
using CLASES;
using Xunit;

namespace CONTROLES.Tests
{
    public class RegistrosTests
    {
        /// <summary>
        /// A shown window that takes itself out of its registry when it closes, as the program's
        /// windows do.
        /// </summary>
        private static Form Abrir(object tag, Action<Form> agregar, Action<Form> eliminar)
        {
            Form form = new Form();
            form.Tag = tag;
            // Hooking FormClosed is what lets caja.Close() below clear the lookup for cCaja(7).
            form.FormClosed += delegate { eliminar(form); };
            agregar(form);
            form.Show();
            return form;
        }

        [Fact]
        public void RegistriesFindTheirOpenWindowsAndCloseThemAll()
        {
            ctrlFormsCajas cajas = ctrlFormsCajas.Activa();
            Form caja = Abrir(new cCaja(7), cajas.AgregarForm, cajas.EliminarForm);
            Abrir(new cCaja(8), cajas.AgregarForm, cajas.EliminarForm);
            // A fresh cCaja(7) finds the window, so caja lookups match on the value passed and not
            // the instance, while cCaja(9) matches nothing.
            Assert.Same(caja, cajas.BuscarForm(new cCaja(7)));
            Assert.Null(cajas.BuscarForm(new cCaja(9)));
            caja.Close();
            Assert.Null(cajas.BuscarForm(new cCaja(7)));
            // Box 8 is still open, so the registry holds a window until CerrarTodos.
            Assert.True(cajas.HayFormulariosAbiertos());
            cajas.CerrarTodos();
            Assert.False(cajas.HayFormulariosAbiertos());

            ctrlFormsNotas notas = ctrlFormsNotas.Activa();
            Form mantenimiento = Abrir(true, notas.AgregarForm, notas.EliminarForm);
            Assert.Null(notas.BuscarForm(false));
            Assert.Same(mantenimiento, notas.BuscarForm(true));
            notas.CerrarTodos();
            Assert.False(notas.HayFormulariosAbiertos());

            cReserva reserva = Grilla.Reserva(1, "Perez", Grilla.Confirmada);
            ctrlFormsReservas reservas = ctrlFormsReservas.Activa();
            Form formReserva = Abrir(reserva, reservas.AgregarForm, reservas.EliminarForm);
            Assert.Same(formReserva, reservas.BuscarForm(reserva));
            // Unlike cajas, a second reserva built from the same arguments is not found.
            Assert.Null(reservas.BuscarForm(Grilla.Reserva(1, "Perez", Grilla.Confirmada)));
            reservas.CerrarTodos();
            Assert.False(reservas.HayFormulariosAbiertos());

            cEstadia estadia = new cEstadia(1, reserva, new cAdicional("A", null), DateTime.Today, DateTime.Today.AddDays(1), 100);
            ctrlFormsVentas ventas = ctrlFormsVentas.Activa();
            Form venta = Abrir(estadia, ventas.AgregarForm, ventas.EliminarForm);
            Assert.Same(venta, ventas.BuscarForm(estadia));
            // This only takes the window out of the registry without closing it, so the
            // still-shown window is disposed at the end.
            ventas.EliminarForm(venta);
            Assert.Null(ventas.BuscarForm(estadia));
            Assert.False(ventas.HayFormulariosAbiertos());
            venta.Dispose();
        }
    }
}
