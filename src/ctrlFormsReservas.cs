/*
 * Keeps one shared list of open reservation forms, each with its cReserva in Tag, so an already
 * open form for a reservation can be found and reused. This registry has no Abiertos accessor.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CLASES;

namespace CONTROLES
{
    public class ctrlFormsReservas
    {        
        private static ctrlFormsReservas _ctrl;

        private List<Form> _formularios = null;

        private ctrlFormsReservas()
        {
            _formularios = new List<Form>();
        }

        public static ctrlFormsReservas Activa()
        {
            if (_ctrl == null) _ctrl = new ctrlFormsReservas();
            return _ctrl;
        }

        public Form BuscarForm(cReserva obj)
        {
            foreach (Form oForm in _formularios)
            {
			    // Compares the Tag to the argument with the == operator, not by ID() as the
			    // cash-box registry does.
			    if ((cReserva)oForm.Tag == obj)
                    return oForm;
            }
            return null;
        }

        public void AgregarForm(Form obj)
        {
            _formularios.Add(obj);
        }

        public void EliminarForm(Form obj)
        {
            _formularios.Remove(obj);
        }

        public bool HayFormulariosAbiertos()
        {
            if (_formularios.Count > 0)
                return true;
            else
                return false;
        }
        
        /// <summary>
        /// Always closes index 0, so the loop ends only if each form removes itself while closing.
        /// </summary>
        public void CerrarTodos() 
        {
            while (0 < _formularios.Count) _formularios[0].Close(); 
        }
    }
}
