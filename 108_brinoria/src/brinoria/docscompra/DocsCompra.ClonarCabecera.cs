/*
 * Copies the header of one purchase document into this one. The single method reads the source
 * header through dynamic binding, so a source that lacks any member name used here fails at run
 * time rather than at compile time. Nested provider, currency and operator objects are cloned
 * through their own _Clonar. Field wrappers get the source value as both their new and old value.
 * The referenced-document part runs only when both headers carry a referenced document.
 */
using brinoria.interficies;
using System;
using brinoria.ewbase;
using brinoria.@global;
using log4net;
using Unity;
using System.Windows.Forms;
using brinoria.ewbase.Attributes;
using Newtonsoft.Json;
using CallaBex.S50.WebView;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using CallaBex.ERP.SEPA;
using CallaBex.S50.CloudId;
using Sage.OneDriveManagement;
using System.Collections.Concurrent;
using Sage.Zip;
using CallaBex.SII.Interfaces;
using CallaBex.ERP.SignXAdES;
using Sage.FileDialog;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
		///----------------------------------------------------------------
		// BEGIN                 CLase: ewDocCompraCab                 BEGIN  //
		///----------------------------------------------------------------
		public partial class ewDocCompraCab : IDocCompraCab
        {
            //---------------------------------------------------
			//                    METODOS
			//---------------------------------------------------
			//---------------------------------------------------
            #region Clonar
            /// <summary>
            /// Clona la cabecera del Documento de Compra
            /// </summary>
            /// <param name="toCabecera">Cabecera de origen</param>
            public virtual void _Clonar(dynamic toCabecera)
            {
                // Each nested object is cloned only when the source has one; when the source
                // member is null, the matching member of this header keeps whatever it already
                // held.
                if ((toCabecera._oProveedor) != null)
                {
                    this._oProv = toCabecera._oProveedor._Clonar();
                };
                if ((toCabecera._loDivisa) != null)
                {
                    this._loDivisa = toCabecera._loDivisa._Clonar();
                };
                if ((toCabecera._oOper) != null)
                {
                    this._oOper = toCabecera._oOper._Clonar();
                };
                // Setting _NewVal and _OldVal to the same value makes each field start with no
                // pending change, as if it had just been loaded from the source.
                this._ewCampoProveedor._NewVal = this._ewCampoProveedor._OldVal = toCabecera._Proveedor;
                this._ewCampoAlmacen._NewVal = this._ewCampoAlmacen._OldVal = toCabecera._Almacen;
                this._ewCampoCambio._NewVal = this._ewCampoCambio._OldVal = toCabecera._Cambio;
                this._ewCampoOperario._NewVal = this._ewCampoOperario._OldVal = toCabecera._Operario;

                // Unlike the nested objects above, the comms value is assigned as it is, with no
                // _Clonar call and no field wrapper.
                _lComms = toCabecera._Comms;

                this._ewCampoDivisa._NewVal = this._ewCampoDivisa._OldVal = toCabecera._Divisa;
                this._ewCampoFecha._NewVal = this._ewCampoFecha._OldVal = toCabecera._Fecha;
                this._ewCampoFormaPago._NewVal = this._ewCampoFormaPago._OldVal = toCabecera._FormaPago;

                // Amounts, work and remarks go into plain members, so no old value is kept for
                // them.
                this._nImporte = toCabecera._Importe;
                this._nImpDivisa = toCabecera._ImpDivisa;

                this._cObra = toCabecera._Obra;
                this._cObservacio = toCabecera._Observacio;

                this._ewCampoStockCoef._NewVal = this._ewCampoStockCoef._OldVal = toCabecera._Stock_Coef;

                this._cFactura = toCabecera._Factura;
                // The operator is set again here through the _Operario member, after its field
                // wrapper already received the same source value above.
                this._Operario = toCabecera._Operario;
                this._cEncargado = toCabecera._Encargado;


                //Verificar que haya sido cargado desde DocumentoRef
                if ((this._oDocumentoRef != null) && (toCabecera._oDocumentoRef != null))
                {

                    // Additional fields are copied only when the global variable wl_mcampos2
                    // converts to true; Convert.ToBoolean turns a null value into false.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
                    {
                        this._oDocumentoRef._ListCamposAdicionales._CopyInfo(toCabecera._oDocumentoRef._ListCamposAdicionales);
                    }
                    // The _cAsi value is copied whether or not the additional fields were.
                    this._oDocumentoRef._cAsi = toCabecera._oDocumentoRef._Asi;
                }

            }
            #endregion
        }  //Cierre de Clase: ewDocCompraCab

    }
}
