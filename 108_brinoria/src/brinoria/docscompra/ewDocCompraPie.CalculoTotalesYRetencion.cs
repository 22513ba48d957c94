using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        /// <summary>
        /// Clase genérica de la que heredarán las clases de pié de documento tipo compra
        /// </summary>
        public partial class ewDocCompraPie : interficies.IDocCompraPie, interficies.ISageReportsFilterProvider, interficies.IGetPropiedades
        {
            #region Metodos publicos
            /// <summary>
            /// Calcula el desglose de IVA del documento asociado y devuelve los totales por referencia.
            /// </summary>
            public System.Data.DataTable _Calcular_Iva(ref decimal tnTotalSinIva, ref decimal tnTotalConIva,
                 ref decimal tnTotalPronto, ref decimal tnRetencionDoc, ref decimal tnRetencionDocPorcen)
            {
                // The calculation runs in the associated document. The footer only passes its own
                // fields in and receives the results.
                return _oDocumentoRef._Calcular_Iva(ref tnTotalSinIva, ref tnTotalConIva,
                                                    ref tnTotalPronto, ref tnRetencionDoc, ref tnRetencionDocPorcen);
            }

            /// <summary>
            /// Recalcula la tabla de IVA y los totales del pie del documento.
            /// </summary>
            public void _Calcular_Total()
            {
                // The totals are passed by reference, so this call overwrites the base, document
                // total, prompt-payment total and both withholding fields. It also replaces the
                // tax table.
                this._dtIva = _Calcular_Iva(ref this._nTotalBase, ref this._nTotalDocumento,
                                           ref this._nTotalPP, ref this._nRetencionDoc, ref this._nRetencionDocPorcen);
            }

            /// <summary>
            /// Aplica el porcentaje de retención fiscal y recalcula los totales si ha cambiado.
            /// </summary>
            /// <param name="tnRetencion">Retención que se quiere aplicar</param>
            protected internal void _AplicarRetencionFiscal(decimal tnRetencion)
            {

                // The change is checked before the assignment overwrites the old value. Passing
                // the same percentage again stores it but skips the recalculation.
                bool lbCambioRetencion = (this._nRetencionPorcen != tnRetencion);

                this._nRetencionPorcen = tnRetencion;

                if (lbCambioRetencion)
                {
                    // Recalculamos los totales del documento.
                    this._Calcular_Total();
                }
            }

            /// <summary>
            /// Aplica el modo de retención fiscal y recalcula los totales si ha cambiado.
            /// </summary>
            /// <param name="tnModoRet">Modo de retención que se quiere aplicar</param>
            protected internal void _AplicarRetencionFiscal(Proveedor.TipoRetencion tnModoRet)
            {

                // Same rule as the percentage overload: reapplying the current mode does not
                // recalculate.
                bool lbCambioRetencion = (this._nRetencionModo != tnModoRet);

                this._nRetencionModo = tnModoRet;

                if (lbCambioRetencion)
                {
                    // Recalculamos los totales del documento.
                    this._Calcular_Total();
                }
            }

            /// <summary>
            /// Aplica el porcentaje y el modo de retención fiscal y recalcula los totales si alguno ha cambiado.
            /// </summary>
            /// <param name="tnRetencion">Retención que se quiere aplicar</param>
            /// <param name="tnModoRet">Modo de retención que se quiere aplicar</param>
            protected internal void _AplicarRetencionFiscal(decimal tnRetencion, Proveedor.TipoRetencion tnModoRet)
            {

                // Both values are compared before either is assigned, so changing the percentage
                // and the mode together triggers a single recalculation.
                bool lbCambioRetencion = (this._nRetencionPorcen != tnRetencion ||
                                          this._nRetencionModo != tnModoRet);

                this._nRetencionPorcen = tnRetencion;
                this._nRetencionModo = tnModoRet;

                if (lbCambioRetencion)
                {
                    // Recalculamos los totales del documento.
                    this._Calcular_Total();
                }
            }
            #endregion

            #region Metodos privados
            /// <summary>
            /// Comprueba si el tipo de retención del proveedor permite modificar el % de retención en documentos
            /// </summary>
            /// <returns>True si se puede modificar</returns>
            private bool PuedoModificarRetencion()
            {
                Dictionary<string, object> ldicRetencion = _oDocumentoRef._InformacionRetencion(_oDocumentoRef._Cabecera._oProveedor._RetencionTipo);

                // A null dictionary blocks the edit, an empty one allows it, and a non-empty one
                // blocks it only when "apliporcen" is false. A non-empty dictionary without that
                // key makes the indexer throw.
                if (ldicRetencion == null || (ldicRetencion.Count > 0 && !Convert.ToBoolean(ldicRetencion["apliporcen"])))
                {
                    _oDocumentoRef._MessageBox("Para poder modificar el % de retención debe activar la opción de 'Aplicar % en documentos' que encontrará en Contabilidad/Archivos/Tipos de retención.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    // The form is refreshed after the message and before returning false.
                    _oDocumentoRef._Refrescar_Form();
                    return false;
                }
                return true;
            }
            #endregion

            #region _GetPropiedades
            /// <summary>
            /// Devuelve las propiedades del pie del documento
            /// </summary>
            /// <returns>Diccionario tipo [string,object] con los valores de las propiedades</returns>
            public System.Collections.Generic.Dictionary<string, object> _GetPropiedades()
            {
                System.Collections.Generic.List<string> lsPropiedades = new System.Collections.Generic.List<string>();

                // Propiedades del objeto
                lsPropiedades.Add("_oPortes");
                // Only "_oPortes" is named here. The shared helper takes the footer, this list and
                // the document and builds the dictionary.
                return FUNCTIONS._GetPropiedades(this, lsPropiedades, _oDocumentoRef);
            }
            #endregion
        }
    }
}
