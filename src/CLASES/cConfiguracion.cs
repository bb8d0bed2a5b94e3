using System;

namespace CLASES
{
    /// <summary>
    /// Settings shared by the whole chart.
    /// </summary>
    public class cConfiguracion
    {
        private static int _alturaFilas = 36;
        private static bool _condicionesUnidades = true;

        /// <summary>
        /// Height of each row; 36 leaves room for two text lines in a bar.
        /// </summary>
        public static int AlturaFilas
        {
            get { return _alturaFilas; }
            set { _alturaFilas = value; }
        }

        /// <summary>
        /// When on, each unit's row shows the strip of its current condition.
        /// </summary>
        public static bool CondicionesUnidades
        {
            get { return _condicionesUnidades; }
            set { _condicionesUnidades = value; }
        }
    }
}
