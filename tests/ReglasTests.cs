/*
 * Tests which places Disponibles reports free for a date range, and how the occupancy grid places
 * and shifts its date window around a middle date. The first test gives five units and two extras
 * each a different kind of booking against 10 to 15 May and checks each place. The second traces
 * the window through moves and size changes.
 */
using System;
using System.Collections.Generic;
using CLASES;
using CONTROLADORA;
using Xunit;

namespace CONTROLES.Tests
{
    public class ReglasTests
    {
        [Fact]
        public void DisponiblesCountsOverlapsButNotCancelledStaysNorTheExcludedOne()
        {
            DateTime desde = new DateTime(2030, 5, 10);
            DateTime hasta = new DateTime(2030, 5, 15);
            cTipoLugar tipo = Grilla.Tipo(true);
            cTipoReserva tarifa = Grilla.TipoReserva();
            List<cUnidad> u = new List<cUnidad>();
            for (int i = 0; i < 5; i++)
            {
                u.Add(new cUnidad("U" + i, tipo, tarifa, new cCondicion(new cTipoCondicion("Limpia", new cColor(0, 160, 0)), tarifa)));
                new ctrlUnidades().Agregar(u[i]);
            }
            cAdicional libre = Grilla.Adicional("Libre", Grilla.Tipo(false));
            cAdicional ocupado = Grilla.Adicional("Ocupado", Grilla.Tipo(false));
            cReserva reserva = Grilla.Reserva(1, "Perez", Grilla.Confirmada);

            // This stay ends exactly on desde and u[0] stays available, so touching end dates do
            // not count as overlap.
            new cEstadia(1, reserva, u[0], desde.AddDays(-3), desde, 100);
            // Fully overlapping, but the reservation is cancelled, so u[1] stays available.
            new cEstadia(2, Grilla.Reserva(2, "Gomez", Grilla.Cancelada), u[1], desde, hasta, 100);
            new cCausa(3, u[2], hasta.AddDays(-1), hasta.AddDays(3), new cTipoCausa("Arreglo"), "");
            // Overlaps, but it is passed to Disponibles as the booking to ignore, so u[3] counts
            // as free.
            cEstadia excluida = new cEstadia(4, reserva, u[3], desde.AddDays(1), desde.AddDays(2), 100);
            new cEstadia(5, reserva, u[4], desde.AddDays(-1), desde.AddDays(1), 100);
            new cEstadia(6, reserva, ocupado, desde, hasta, 100);

            List<cLugar> disponibles = new ctrlLugares().Disponibles(desde, hasta, excluida);

            Assert.Contains(u[0], disponibles);
            Assert.Contains(u[1], disponibles);
            Assert.DoesNotContain(u[2], disponibles);
            Assert.Contains(u[3], disponibles);
            Assert.DoesNotContain(u[4], disponibles);
            Assert.Contains(libre, disponibles);
            Assert.DoesNotContain(ocupado, disponibles);
        }

        [Fact]
        public void TheWindowSpansCantDiasAroundFechamediaAndMovesByHalf()
        {
            // A middle date of 15 March gives 15 days before and 14 after.
            cEstadoGrillaOcupaciones estado = new cEstadoGrillaOcupaciones(new DateTime(2030, 3, 15));
            Assert.Equal(new DateTime(2030, 2, 28), estado.Desde);
            Assert.Equal(new DateTime(2030, 3, 29), estado.Hasta);

            // Fechamedia moves forward 15 days, half the span, so the old middle becomes Desde.
            estado.Siguientes();
            Assert.Equal(new DateTime(2030, 3, 30), estado.Fechamedia);
            Assert.Equal(new DateTime(2030, 3, 15), estado.Desde);
            estado.Anteriores();
            estado.Anteriores();
            Assert.Equal(new DateTime(2030, 2, 28), estado.Fechamedia);

            // With Fechamedia back at 28 February, half is CantDias/2 and the window runs from
            // Fechamedia minus half to Fechamedia plus half minus one. For 31 that is 13 February
            // to 14 March. For 10 it is 23 February to 4 March.
            estado.CantDias = 31;
            Assert.Equal(new DateTime(2030, 2, 13), estado.Desde);
            Assert.Equal(new DateTime(2030, 3, 14), estado.Hasta);
            estado.CantDias = 10;
            Assert.Equal(new DateTime(2030, 2, 23), estado.Desde);
            Assert.Equal(new DateTime(2030, 3, 4), estado.Hasta);
        }
    }
}
