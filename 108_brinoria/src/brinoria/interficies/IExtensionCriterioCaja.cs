/*
 * Declares a cash-basis VAT extension that saves and deletes forecast records, deletes by entry
 * line, and saves credit-note history with an invoice date passed by ref.
 */
using System.Data;

namespace brinoria.interficies
{
    public interface IExtensionCriterioCaja
    {
        ICriterioCaja _Documento { get; set; }

        TipoExecute _eBeforeAfter { get; set; }

        #region Métodos

        void _Save(IPrevisionRECC toPrevisionRECC, bool tlParcial = false);

        void _Delete(IAsientosLinea toIAsientosLinea);

        void _Delete(IPrevisionRECC toPrevisionRECC, string tcAsiDelete = "");

        bool _SaveAbonosHistorico(IPrevisionRECC toPrevisionRECC, DataRow tdrIVACJ, ref System.DateTime? tdFechaFra);
        #endregion
    }
}
