/*
 * Keeps one shared list of open sale forms, each carrying its cEstadia in Tag, so an open form for
 * a stay can be found and reused instead of opened twice.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CLASES;

namespace CONTROLES
{
    public class ctrlFormsVentas
    {
        private static ctrlFormsVentas _ctrl;

        private List<Form> _formularios = null;

        private ctrlFormsVentas()
        {
            _formularios = new List<Form>();
        }

        public static ctrlFormsVentas Activa()
        {
            if (_ctrl == null) _ctrl = new ctrlFormsVentas();
            return _ctrl;
        }

        public Form BuscarForm(cEstadia obj)
        {
            foreach (Form oForm in _formularios)
            {
                // Compares with the == operator rather than by ID(); a Tag that is not a cEstadia
                // makes the cast throw.
                if ((cEstadia)oForm.Tag == obj)
                    return oForm;
            }
            return null;
        }

        public void AgregarForm(Form venta)
        {
            _formularios.Add(venta);
        }

        public void EliminarForm(Form venta)
        {
            _formularios.Remove(venta);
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
