/*
 * Adds loyalty handling to a sales-document extension. It maps document lines to extension lines
 * by position, prepares the V_CAB_AV header cursor on load and calls _Acumular_Puntos on
 * validation or exit. _Load, _Abandonar_Documento and _Es_Valido return true at once in the After
 * phase, so their work runs in the Before phase.
 */
using System;
using System.Linq;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.docventatpv;
using brinoria.db;

namespace gardenix.fideliza.Negocio.Clases
{
    public partial class ExtDocVenta_Fideliza : _ExtensionDocVentaDocumento
    {
        // Recoge la linea de documento que le asocia el objeto {{Documento.Lineas[0].NombreCampo}}
        public override IExtensionDocsDocumentoLinea _Get_Linea_Ext(IDocumentLinea toLiniaDoc)
        {
            int lnLinea;
            int lnEncontrada = -1;

            #region Comprobaciones nulos
            if (_Lineas.Count <= 0)
                return null;

            if (toLiniaDoc == null)
                return null;
            #endregion

            obveVanLinTPV objLineaDoc = (obveVanLinTPV)toLiniaDoc;
            IExtensionDocsDocumentoLinea objRetorno = null;

            // Finds the index of the document line whose _Linea matches, then reads _Lineas at
            // that same index, so both lists must stay aligned by position.
            for (lnLinea = 0; lnLinea < _Documento._Lineas.Count; lnLinea++)
            {
                if (_Documento._Lineas[lnLinea]._Linea == toLiniaDoc._Linea)
                {
                    lnEncontrada = lnLinea;
                    break;
                }
            }

            // If there is no match, or the index is past the end of _Lineas (a match at index 2
            // when _Lineas.Count is 2), the method returns null.
            if (lnEncontrada > -1 && lnEncontrada < _Lineas.Count)
            {
                objRetorno = _Lineas[lnEncontrada];
            }

            return objRetorno;
        }

        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            if (base._eBeforeAfter == TipoExecute.After)
                return true;

            // The header cursor is requeried before the base load runs.
            _Requery_Cab_Av(tcEmpresa, tcNumero, tcLetra);

            return base._Load(tcEmpresa, tcNumero, tcLetra);
        }

        private void _Requery_Cab_Av(string tcEmpresa, string tcNumero, string tcLetra = "")
        {

            V_CAB_AV._Filter["NUMERO"] = tcNumero;
            V_CAB_AV._Filter["LETRA"] = tcLetra;
            V_CAB_AV._Requery();
            // A blank header row is appended, using _cAny as EJERCICIO, only for a non-blank
            // number that has no matching row.
            if (string.IsNullOrWhiteSpace(tcNumero).Equals(false) && V_CAB_AV._Reccount.Equals(0))
            {
                V_CAB_AV._AppendBlank();
                V_CAB_AV._Replace("EJERCICIO", _cAny);
                V_CAB_AV._Replace("EMPRESA", tcEmpresa);
                V_CAB_AV._Replace("NUMERO", tcNumero);
                V_CAB_AV._Replace("LETRA", tcLetra);
            }
            // PUNTOS and IMPORTE are added as decimal columns after every requery, whether or not
            // a row was appended.
            V_CAB_AV._AddColumn("PUNTOS", typeof(decimal));
            V_CAB_AV._AddColumn("IMPORTE", typeof(decimal));
        }

        #region Al Abandonar Documento
        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            if (base._eBeforeAfter == TipoExecute.After)
                return true;

            bool llRetorno = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);

            // Points are accumulated only when leaving the document, after the base abandon has
            // run, and the cursor is then cleared in every case.
            if (tlSalirDocumento)
            {
                _Acumular_Puntos();
            }

            V_CAB_AV._Clear();
            return llRetorno;
        }
        #endregion

        #region Es Valido Documento
        public override bool _Es_Valido(bool tlAbandonaDocumento = false)
        {
            bool llRetorno = true;

            if (base._eBeforeAfter == TipoExecute.After)
                return true;

            // Validation skips accumulation when called during abandoning and always returns true.
            if (!tlAbandonaDocumento)
            {
                _Acumular_Puntos();
            }
            return llRetorno;
        }
        #endregion


        #region Al Totalizar Documento
        /// <summary>
        /// Does nothing in either phase and does not call the base method.
        /// </summary>
        public override void _Totalizar()
        {
            // Beforetotalizar
            if (base._eBeforeAfter == TipoExecute.Before)
            {

            }
            else
            {
                // AFTER TOTALIZAR

            }
        }
        #endregion
    }
}
