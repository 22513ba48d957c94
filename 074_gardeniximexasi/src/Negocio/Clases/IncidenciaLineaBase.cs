/*
 * Wraps one line as an incident and reads the fields that every line type shares through a dynamic
 * reference.
 */
using gardenix.imexasi.Negocio.Enums;

namespace gardenix.imexasi.Negocio.Clases
{
    public abstract class IncidenciaLineaBase<T> : IncidenciaBase
    {
        /// <summary>
        /// Late-bound: a member the line lacks throws only when its property is read.
        /// </summary>
        private dynamic _oLinea;
        public string _Divisa => _oLinea._Divisa;
        public string _TipoIVA => _oLinea._TipoIVA;
        public string _ClaveIRPF => _oLinea._ClaveIRPF;
        public decimal _PorcenIVA => _oLinea._PorcenIVA;
        public decimal _PorcenRec => _oLinea._PorcenRec;
        public T _Linea => _oLinea;

        public IncidenciaLineaBase(T toLin)
        {
            _oLinea = toLin;
        }
    }
}
