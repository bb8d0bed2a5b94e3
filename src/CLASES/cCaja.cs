/*
 * Holds only an integer identifier, set once and read back through ID().
 */
using System;

namespace CLASES
{
    public class cCaja
    {
        private int _id;

        public cCaja(int id)
        {
            _id = id;
        }

        public int ID()
        {
            return _id;
        }
    }
}
