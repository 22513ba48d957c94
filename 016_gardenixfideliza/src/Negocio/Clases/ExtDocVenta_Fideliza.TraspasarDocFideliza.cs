/*
 * Renumbers the CAB_AV header rows and LIN_AV line rows of an origin sales document to a
 * destination document's NUMERO and LETRA, within the year held in _cAny. This happens only in the
 * Before pass of a document transfer.
 */
using brinoria.ewbase;
using brinoria.db;
using brinoria.interficies;

namespace gardenix.fideliza.Negocio.Clases
{
    public partial class ExtDocVenta_Fideliza : _ExtensionDocVentaDocumento
    {

        private bool _Traspasar_Doc_Fideliza(dynamic toDocumentoOrigen, dynamic toDocumentoDestino)
        {
            bool sqlResultadoEnt = false;

            // Work is done only in the Before pass. The After pass reports success without
            // touching either table.
            if (_eBeforeAfter == TipoExecute.After)return true;

            // Clears any header already stored under the destination key, so the renumbered origin
            // header is the only one with that key.
            sqlResultadoEnt = DB.SQLExec("Delete From " + DB.SQLDatabase(_ofideliza._AliasDB, "CAB_AV") + " Where EJERCICIO = " + DB.SQLString(_cAny, 0, ' ', false) + " And EMPRESA = " + DB.SQLString(toDocumentoDestino._Empresa) + " And NUMERO = " + DB.SQLString(toDocumentoDestino._Numero) + " And LETRA = " + DB.SQLString(toDocumentoDestino._Letra));
            // Each statement runs only if the previous one succeeded, so a failed delete leaves
            // the origin rows untouched and returns false. Only NUMERO and LETRA change; the
            // origin's EMPRESA is kept.
            if (sqlResultadoEnt)
                sqlResultadoEnt = DB.SQLExec("Update " + DB.SQLDatabase(_ofideliza._AliasDB, "CAB_AV") + " Set NUMERO = " + DB.SQLString(toDocumentoDestino._Numero) + ", LETRA = " + DB.SQLString(toDocumentoDestino._Letra) + " Where EJERCICIO = " + DB.SQLString(_cAny, 0, ' ', false) + " And EMPRESA = " + DB.SQLString(toDocumentoOrigen._Empresa) + " And NUMERO = " + DB.SQLString(toDocumentoOrigen._Numero) + " And LETRA = " + DB.SQLString(toDocumentoOrigen._Letra));
            // Lines get the same renumbering as their header so the two still match on NUMERO and
            // LETRA.
            if (sqlResultadoEnt)
                sqlResultadoEnt = DB.SQLExec("Update " + DB.SQLDatabase(_ofideliza._AliasDB, "LIN_AV") + " Set NUMERO = " + DB.SQLString(toDocumentoDestino._Numero) + ", LETRA = " + DB.SQLString(toDocumentoDestino._Letra) + " Where EJERCICIO = " + DB.SQLString(_cAny, 0, ' ', false) + " And EMPRESA = " + DB.SQLString(toDocumentoOrigen._Empresa) + " And NUMERO = " + DB.SQLString(toDocumentoOrigen._Numero) + " And LETRA = " + DB.SQLString(toDocumentoOrigen._Letra));

            return sqlResultadoEnt;
		}
    }
}
