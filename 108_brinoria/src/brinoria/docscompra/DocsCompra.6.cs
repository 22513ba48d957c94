using brinoria.interficies;
using System;
using brinoria.ewbase;
using brinoria.@global;
using MSDASC;
using brinoria.tablas;
using brinoria.wl;
using brinoria.contab;
using brinoria.tiempos;
using brinoria.traspasos;
using log4net;
using brinoria.stock;
using brinoria.WSConnection;
using Unity;
using brinoria.ewbase.Entities;
using brinoria.LicenseConnection;
using brinoria.licenseEntities.Request;
using System.Windows.Forms;
using brinoria.Capitalizaciones;
using brinoria.forms.estadisticas;
using brinoria.ewbase.Attributes;
using brinoria.ewbase.Contracts;
using brinoria.DocumentComparator;
using brinoria.ewimages.DocumentEditor;
using brinoria.Repositories;
using brinoria.Facades;
using brinoria.Transversal;
using brinoria.Usuario;
using brinoria.Common;
using brinoria.Resources.i18n;
using brinoria.PrestashopSync.Contracts;
using Newtonsoft.Json;
using CallaBex.S50.WebView;
using System.Net.NetworkInformation;
using CallaBex.Sepa.Helpers;
using Sage.SageNetwork.Connector.OnPremise;
using System.Data.SqlClient;
using brinoria.ewimages;
using brinoria.Facturae.Interface.Entities.InFacturae3_1;
using CallaBex.ERP.SEPA;
using CallaBex.ERP.SEPA.EnumHelper;
using brinoria.PaymentGateway;
using brinoria.PaymentGateway.Enums;
using Contract = CallaBex.Onboarding.Interfaces.Contract;
using CallaBex.S50.CloudId;
using Sage.OneDriveManagement.Interfaces;
using Sage.OneDriveManagement;
using CallaBex.S50.Contratacion;
using System.Collections.Concurrent;
using brinoria.documentmanager.AgenticAssistant;
using brinoria.documentmanager.AgenticAssistant.Models;
using brinoria.noDBmodel;
using CallaBex.XBRL;
using brinoria.Internationalization;
using static brinoria.ewmétodos;
using static Sage.Core48.EmailSystem.Core48EmailSystem;
using Sage.Zip;
using CallaBex.SII.Interfaces;
using CallaBex.TicketBAI.ModelSII.Request;
using CallaBex.TicketBAI.ModelSII.Response;
using CallaBex.SIITBAI;
using CallaBex.ERP.SignXAdES;
using Sage.FileDialog;
using CallaBex.Business.FileDialogConnector.Management;
using CallaBex.PersistenceLayer;
using brinoria.forms.Contabilizacion;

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
                // The supplier, currency and operator objects are cloned only when the source has
                // them. When the source one is null, the target keeps its current object rather
                // than being cleared.
                if ((toCabecera._oProveedor) != null)
                {
                    // The source is dynamic, so its members are resolved at run time. If the
                    // passed object lacks one of them, a RuntimeBinderException is thrown partway
                    // through, leaving the earlier fields already overwritten.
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
                // Old and new value both take the source value, so each copied field starts with
                // no difference between them. Only the new value is set on the target.
                this._ewCampoProveedor._NewVal = this._ewCampoProveedor._OldVal = toCabecera._Proveedor;
                this._ewCampoAlmacen._NewVal = this._ewCampoAlmacen._OldVal = toCabecera._Almacen;
                this._ewCampoCambio._NewVal = this._ewCampoCambio._OldVal = toCabecera._Cambio;
                this._ewCampoOperario._NewVal = this._ewCampoOperario._OldVal = toCabecera._Operario;

                // The comms value is assigned directly, not cloned like the objects above.
                _lComms = toCabecera._Comms;

                this._ewCampoDivisa._NewVal = this._ewCampoDivisa._OldVal = toCabecera._Divisa;
                this._ewCampoFecha._NewVal = this._ewCampoFecha._OldVal = toCabecera._Fecha;
                this._ewCampoFormaPago._NewVal = this._ewCampoFormaPago._OldVal = toCabecera._FormaPago;

                // Both amounts are written straight to the backing fields, so nothing is
                // recalculated from the copied currency or exchange rate.
                this._nImporte = toCabecera._Importe;
                this._nImpDivisa = toCabecera._ImpDivisa;

                this._cObra = toCabecera._Obra;
                this._cObservacio = toCabecera._Observacio;

                this._ewCampoStockCoef._NewVal = this._ewCampoStockCoef._OldVal = toCabecera._Stock_Coef;

                this._cFactura = toCabecera._Factura;
                this._Operario = toCabecera._Operario;
                this._cEncargado = toCabecera._Encargado;


                //Verificar que haya sido cargado desde DocumentoRef
                if ((this._oDocumentoRef != null) && (toCabecera._oDocumentoRef != null))
                {

                    // Extra fields are copied only when the global variable is true.
                    // Convert.ToBoolean gives false for null and throws for text that is not a
                    // boolean.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
                    {
                        this._oDocumentoRef._ListCamposAdicionales._CopyInfo(toCabecera._oDocumentoRef._ListCamposAdicionales);
                    }
                    // The accounting entry is copied whenever both reference documents exist,
                    // whether or not the extra fields were copied.
                    this._oDocumentoRef._cAsi = toCabecera._oDocumentoRef._Asi;
                }

            }
            #endregion
        }  //Cierre de Clase: ewDocCompraCab

    }
}
