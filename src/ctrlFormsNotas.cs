/*
 * Keeps one shared list of open note forms, each tagged with a Boolean flag, so callers can reuse
 * an open form of the requested kind. Forms enter with AgregarForm and leave with EliminarForm.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CLASES;

namespace CONTROLES
{
    public class ctrlFormsNotas
    {
        private static ctrlFormsNotas _ctrl;

        private List<Form> _formularios = null;

        private ctrlFormsNotas()
        {
            _formularios = new List<Form>();
        }

        public static ctrlFormsNotas Activa()
        {
            if (_ctrl == null) _ctrl = new ctrlFormsNotas();
            return _ctrl;
        }

        public List<Form> Abiertos()
        {
            return _formularios;
        }

        public Form BuscarForm(Boolean mantenimiento)
        {
            foreach (Form oForm in _formularios)
            {
                // Unboxes Tag, so every registered form must carry a bool there; the first form
                // with an equal flag is returned.
                if ((Boolean)oForm.Tag == mantenimiento)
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
        /// Always closes index 0, so the loop ends only if each form calls EliminarForm while
        /// closing.
        /// </summary>
        public void CerrarTodos() 
        {
            while (0 < _formularios.Count) _formularios[0].Close(); 
        }
    }
}
