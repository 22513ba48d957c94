/*
 * Keeps the document-management button and stored documents in step with purchase delivery notes,
 * invoices and credit notes as they are loaded, refreshed, abandoned, deleted and saved. The
 * button is found once by control name on the document form and cached for every later call. Only
 * delivery notes have their number and supplier recorded at load. _Save uses that recorded pair to
 * delete documents stored under the old key when the supplier changes.
 */
using System;
using System.Linq;

using brinoria.docscompra;
using brinoria.interficies;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.tools;
using brinoria.@global;
using brinoria.db;
using System.Data.SqlClient;
using gardenix.gestdoc.Visual.UserControls;

namespace gardenix.gestdoc.Negocio.Clases
{
    /// <summary>
    /// Clase de compras, para realizar extensiones en el documento de compras Albaranán de compra / Factura de Compra / NOTA DE ABONO COMPRA
    /// </summary>
    public class ExtDocCompra_GestDoc : _ExtensionDocCompraDocumento
    {
        #region DECLARACIÓN DE VARIABLES
        /// <summary>
        /// Read once when the instance is created, and used as the first part of the
        /// stored-document key in _Save.
        /// </summary>
        string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        string _cProveedor = string.Empty;
        string _cNumero = string.Empty;
        /// <summary>
        /// Cleared after the first button refresh, so later _Refresh calls stop refreshing while
        /// _Load calls, which pass false, still refresh.
        /// </summary>
        bool _lRefresh = true;
        ButtonDocumentoGestDoc _oButtonDocumentoGestDoc = null;
        #endregion

        #region PINTAR BOTÓN
        /// <summary>
        /// Refrescar botón en los píes y no antes por problemas de F12
        /// </summary>
        public override void _Refresh()
        {
            base._Refresh();
            RefreshButtonDocumentoGestDoc(true);
        }
        /// <summary>
        /// Refresar botonera si es necesario
        /// </summary>
        private void RefreshButtonDocumentoGestDoc(bool tlRefresh = false)
        {
            // Only the After phase touches the button.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return;
            }

            if ((tlRefresh) && (!_lRefresh))
            {
                return;
            }

            if (this._Documento._FormDocumento != null)
            {
                if (_oButtonDocumentoGestDoc == null)
                {
                    // Searches the whole form recursively; the first match is cast and cached, so
                    // the search repeats only until the button is found.
                    Control[] loControl = this._Documento._FormDocumento.Controls.Find("ButtonDocumentoGestDoc", true);

                    if (loControl != null)
                    {
                        if (loControl.Count() > 0)
                        {
                            _oButtonDocumentoGestDoc = (ButtonDocumentoGestDoc)loControl[0];
                        }
                    }
                }

                if (_oButtonDocumentoGestDoc != null)
                {
                    _lRefresh = false;
                    _oButtonDocumentoGestDoc._DocumentosGestionDocumental();
                }
            }
        }
        #endregion

        /// <summary>
        /// Poder recoger el proveedor en albaranes del mismo número y proveedor solo hay un albarán permitido
        /// </summary>
        /// <param name="tcEmpresa">Empresa</param>
        /// <param name="tcNumero">Número</param>
        /// <param name="tcProveedor">Proveedor</param>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcProveedor = "")
        {
            // For other document types _cProveedor stays empty, which keeps the key check in _Save
            // from ever applying to them.
            if (this._Documento is ewDocCompraALBARAN)
            {
                _cNumero = tcNumero;
                _cProveedor = tcProveedor;
            }

            var lbReturn = base._Load(tcEmpresa, tcNumero, tcProveedor);

            // Runs after the base load so the button sees the loaded document; the default false
            // bypasses the _lRefresh check.
            RefreshButtonDocumentoGestDoc();

            return lbReturn;
        }

        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            var lbReturn = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);

            // The button is refreshed only when the base abandon succeeded, and only if an earlier
            // refresh has already cached it.
            if ((this._eBeforeAfter == TipoExecute.After) && (lbReturn) && (_oButtonDocumentoGestDoc != null))
            {
                _oButtonDocumentoGestDoc._DocumentosGestionDocumental(true);
            }

            return lbReturn;
        }

        /// <summary>
        /// Método _Delete
        /// </summary>
        public override bool _Delete()
        {
            if (this._eBeforeAfter == TipoExecute.After)
            {
                // A blank number means there is no saved document whose stored files could be
                // deleted.
                if (!string.IsNullOrWhiteSpace(this._Documento._Numero))
                {
                    // Stored documents are removed before the base delete runs, while the document
                    // still carries its number.
                    FunctionsGestDoc._DeleteDocumentos(this._Documento);

                    if (_oButtonDocumentoGestDoc != null)
                    {
                        _oButtonDocumentoGestDoc._DocumentosGestionDocumental(true);
                    }
                }
            }

            return base._Delete();
        }

        /// <summary>
        /// Eliminar los documentos asociados a la clave anterior cuando cambia el proveedor del albarán al guardar
        /// </summary>
        public override bool _Save(bool tbForzarGuardarLineas = false)
        {
            // True only in the After phase, for a delivery note whose load recorded a supplier and
            // whose header still has one.
            var lcKeyOrigen = (this._eBeforeAfter == TipoExecute.After) && (this._Documento is ewDocCompraALBARAN) && (!string.IsNullOrEmpty(_cProveedor)) && (!string.IsNullOrWhiteSpace(this._Documento._Cabecera._Proveedor));

            if ((lcKeyOrigen) && (this._cProveedor != this._Documento._Cabecera._Proveedor))
            {
                // For example, company 01, number A5 and old supplier P1 give the key 01|A5|P1.
                var lcKey = this._cEmpresa + "|" + this._cNumero + "|" + this._cProveedor;

                FunctionsGestDoc._DeleteDocumentos(this._Documento, lcKey);

                // Tracks the new number and supplier so a later save compares against them and
                // does not delete again.
                this._cNumero = this._Documento._Numero;

                this._cProveedor = this._Documento._Cabecera._Proveedor;
            }

            return base._Save(tbForzarGuardarLineas);
        }
    }
}
