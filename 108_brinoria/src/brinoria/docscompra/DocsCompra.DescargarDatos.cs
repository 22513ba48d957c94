/*
 * Resets a purchase-document header to its blank defaults. It clears the supplier, warehouse, date
 * and operator, and sets the exchange rate and stock coefficient to 1. It sets the currency from
 * the global settings and resolves the matching currency object and exchange type. Finally it
 * zeroes amounts, clears flags, identifiers and timestamps, and drops the reference document's
 * header copy.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using CallaBex.ERP.SEPA;
using CallaBex.SII.Interfaces;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraCab : IDocCompraCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            #region Metodos

            //Descargar los datos del registro de cabecera
            public virtual bool _DescargarDatos()
            {
                // Setting _NewVal and _OldVal to the same value leaves each field with no
                // difference between its new and old value.
                _ewCampoProveedor._NewVal = _ewCampoProveedor._OldVal = string.Empty;
                _ewCampoAlmacen._NewVal = _ewCampoAlmacen._OldVal = string.Empty;
                _ewCampoFecha._NewVal = _ewCampoFecha._OldVal = null;
                _ewCampoCambio._NewVal = _ewCampoCambio._OldVal = 1;
                _ewCampoStockCoef._NewVal = _ewCampoStockCoef._OldVal = 1;
                _ewCampoOperario._NewVal = _ewCampoOperario._OldVal = string.Empty;
                _oProveedor._Codigo = string.Empty;
                _oOperario._Codigo = string.Empty;
                _lActualizarCambioFecha = true;
                // If no global currency object is set, the code falls back to the "wc_moneda"
                // global variable, converted to a string.
                _ewCampoDivisa._NewVal = _ewCampoDivisa._OldVal = EW_GLOBAL._Moneda == null ? Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")) : EW_GLOBAL._Moneda._Codigo;

                _Mensaje_Info_Cambio = "";
                // The trimmed global code is compared with _Divisa, so padding spaces do not stop
                // a match.
                if (EW_GLOBAL._Moneda == null || EW_GLOBAL._Moneda._Codigo.Trim() != _Divisa)
                {
                    using (Divisa oDivisa = new Divisa())
                    {
                        oDivisa._Codigo = _Divisa;
                        // The Divisa is disposed when the using block ends, so the header keeps
                        // the clone made by _Clonar.
                        _oDivisa = oDivisa._Clonar();
                    }
                    _TipoCambio = eTipoCambio.Indeterminado;
                }
                else
                {
                    _oDivisa = EW_GLOBAL._Moneda._Clonar();
                    _TipoCambio = eTipoCambio.MonedaEmpresa;
                }

                _FormaPago = string.Empty;
                _Comms = false;
                _ImpDivisa = 0.0M;
                _Importe = 0;
                _Obra = string.Empty;
                _Observacio = string.Empty;
                _Factura = string.Empty;
                _Traspasado = false;
                _Encargado = string.Empty;
                _Impreso = false;
                _TraspasadoEjercicio = false;
                _cGuid_Id = "";
                _dCreated = null;
                _dModified = null;
                _oDocumentoRef._drCabeceraPieCopia = null;
                // Every path returns true.
                return (true);
            }
            #endregion
        }
    }

}// brinoria.docscompra
