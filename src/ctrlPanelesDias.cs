using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CLASES;
using System.Drawing;

namespace CONTROLES
{
    public class ctrlPanelesDias
    {
        private static ctrlPanelesDias _ctrl;
        private Panel p_dias;
        private Label lbl_dia;
        private Label lbl_mes;
        private cEstadoGrillaOcupaciones estado;

        public ctrlPanelesDias(Panel pDias, Label lblDia, Label lblMes, cEstadoGrillaOcupaciones oEstado)
        {
            // Each new instance replaces the shared one, so Activa returns the most recently built
            // instance.
            _ctrl = this;

            p_dias = pDias;
            lbl_dia = lblDia;
            lbl_mes = lblMes;
            estado = oEstado;
        }

        public ctrlPanelesDias Activa()
        {
            if (_ctrl == null) throw new Exception("El control panel contenedor dias no esta declarado");
            return _ctrl;
        }

        public void CambiarDias()
        {
            // Labels are filled backwards: Controls[0] shows Hasta and Controls[CantDias - 1]
            // shows Desde. The panel needs at least CantDias labels, so DibujarDias must run
            // first.
            DateTime d = estado.Hasta;
            
            lbl_mes.Text = estado.Desde.ToShortDateString() + " al " + estado.Hasta.ToShortDateString();

            DateTime dFin = d;

            for (int i = 0; i < estado.CantDias; i++)
            {
                p_dias.Controls[i].Text = d.Day.ToString() + "\n" + Application.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(d.DayOfWeek);
                // A month's first day gets its own background to mark where the month starts.
                if (d.Day == 1)
                {
                    p_dias.Controls[i].BackColor = Color.FromArgb(166, 70, 134);
                }
                else
                {
                    p_dias.Controls[i].BackColor = Color.FromArgb(64, 64, 64);
                }
                p_dias.Controls[i].ForeColor = lbl_dia.ForeColor;
                d = d.AddDays(-1);
            }
            //Cambio el Color si es que esta incluida la fecha del dia
            if (d < DateTime.Today && DateTime.Today <= dFin)
            {
                // After the loop d is the day before Desde, so the test above means Desde <= today
                // <= Hasta. With Hasta on the 20th and today the 17th, the index is 3.
                TimeSpan retorno = dFin - DateTime.Today;
                p_dias.Controls[retorno.Days].ForeColor = Color.FromArgb(30, 144, 255);
            }
        }

        public int DibujarDias()
        {
            // Remainder pixels are dropped. A 900 px panel and 30 days give 30 px columns. A
            // CantDias of zero throws here.
            estado.Desplazamiento = p_dias.Width / estado.CantDias;
           
            int cntControles = p_dias.Controls.Count;

            //genera el ancho de las columnas
            if (estado.CantDias > cntControles)
            {
                for (int i = 0; i < cntControles; i++)
                    p_dias.Controls[i].Width = estado.Desplazamiento;

                //si es menor la cantidad de columnas actuales que las q necesitamos
                //agrega mas label - columnas 
                for (int j = 0; j < (estado.CantDias - cntControles); j++)
                {
                    Label nuevoLabel = new Label();
                    nuevoLabel.Dock = this.lbl_dia.Dock;
                    nuevoLabel.Font = this.lbl_dia.Font;
                    nuevoLabel.Width = estado.Desplazamiento;
                    nuevoLabel.TextAlign = this.lbl_dia.TextAlign;
                    nuevoLabel.BackColor = this.lbl_dia.BackColor;
                    nuevoLabel.BorderStyle = this.lbl_dia.BorderStyle;
                    p_dias.Controls.Add(nuevoLabel);
                }
            }
            else //si la cantidad de cols son mayores a lo que yo requiero, borro
            {
                // Disposes from the end, which also takes each label out of the panel, so the lower
                // indices stay valid while the list shrinks.
                for (int i = cntControles - 1; i >= estado.CantDias; i--)
                    p_dias.Controls[i].Dispose();

                for (int i = 0; i < estado.CantDias; i++)
                    p_dias.Controls[i].Width = estado.Desplazamiento;
            }
            // The column width goes back to the caller, which uses the same value stored in the
            // state.
            return estado.Desplazamiento;
        }
    }
}
