/*
 * Carries progress for a multi-step background job. On top of the percentage and user state of
 * ProgressChangedEventArgs, it holds the total number of operations and a text naming the current
 * one, both fixed at construction.
 */
using System.ComponentModel;
using brinoria.enumerations;

namespace brinoria.cliente
{
    public class EwAsyncProgressChangedEventArgs : ProgressChangedEventArgs
    {
        private int _nTotalOperaciones = 1;
        private string _cOperacion = string.Empty;

        public EwAsyncProgressChangedEventArgs(int tnTotalOps, string tcOperacion, int tnPorcentajeProgreso, object toToken) : base (tnPorcentajeProgreso, toToken)
        {
            _nTotalOperaciones = tnTotalOps;
            _cOperacion = tcOperacion;
        }

        public int _Total_Operaciones
        {
            get
            {
                return _nTotalOperaciones;
            }
        }

        public string _Operacion
        {
            get
            {
                return _cOperacion;
            }
        }
    }
}
