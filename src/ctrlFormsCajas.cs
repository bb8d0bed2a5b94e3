/*
 * Keeps one shared list of open cash-box forms, each carrying its cCaja in Tag, so callers can
 * find a form already open for a box. Forms enter with AgregarForm and leave with EliminarForm.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CLASES;

namespace CONTROLES
{
    public class ctrlFormsCajas
    {
        private static ctrlFormsCajas _ctrl;

        private List<Form> _formularios = null;

        private ctrlFormsCajas()
        {
            _formularios = new List<Form>();
        }

        public static ctrlFormsCajas Activa()
        {
            if (_ctrl == null) _ctrl = new ctrlFormsCajas();
            return _ctrl;
        }

        public List<Form> Abiertos()
        {
            return _formularios;
        }

        public Form BuscarForm(cCaja obj)
        {
            foreach (Form oForm in _formularios)
            {
                // Matches on ID(), so another cCaja instance for the same box still finds its
                // form. A Tag that is not a cCaja makes the cast throw.
                if (((cCaja)oForm.Tag).ID() == obj.ID())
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
        /// Always closes index 0, so the loop ends only if closing a form removes it from the list
        /// through EliminarForm.
        /// </summary>
        public void CerrarTodos() 
        {
            while (0 < _formularios.Count) _formularios[0].Close(); 
        }
    }
}
