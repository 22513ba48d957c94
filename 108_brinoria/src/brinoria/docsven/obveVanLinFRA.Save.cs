using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using System.Data.OleDb;
namespace brinoria.docsven
{
    #region ESTÁNDAR
    /// <summary>
    /// Class obveVanLinFRA.
    /// </summary>
    public partial class obveVanLinFRA : obveVanLinTPV
    {
        /// <summary>
        /// Returns false only when the invoice has no number. Read-only invoices, virtual lines and
        /// already-invoiced lines return true without saving, so callers see them as successful.
        /// </summary>
        public override bool _Save()
        {
            string sZZ_error = string.Empty;

            if (string.IsNullOrWhiteSpace(_oDocVentaRef._Numero))
            {
                DB.Escribir_En_Log_Analisis("Save línea venta: Número vacio", DB.Modo_Analisis.TotalesDoc);
                return false;
            }

            // A read-only invoice is skipped unless its read-only flag is disabled.
            if (_oDocVentaRef._Solo_Lectura && !_oDocVentaRef._Solo_Lectura_disabled)
            {
                return true;
            }
            if (_LineaVirtual)
                return true;

            if (_DocumentoFacturado()) return true;

            _Addons_Save(interficies.TipoExecute.Before);

            bool resultado = SaveLineaAlbaran();
            // The After hooks run only when the delivery-note line was saved; the Before hooks
            // have already run either way.
            if (resultado)
                _Addons_Save(interficies.TipoExecute.After);
            return resultado;

        }

    }
    #endregion



}
