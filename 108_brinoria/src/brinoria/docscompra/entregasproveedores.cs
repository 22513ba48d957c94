/*
 * Specialises the on-account payment maintenance for suppliers. It names the auto-created payment
 * account, picks the report and the default payment account, and reads the supplier's name, NIF,
 * bank and email from the owning Proveedor. A payment can be booked in two ways. Without VAT, a
 * fresh journal entry gets a debit to the payment account and a credit to the bank for the same
 * amount and is saved. With VAT, a ParamGenFactCompra is filled from the print data, VAT types and
 * counterparts and passed to CONTABILIDAD._GenerarFacturaCompra. Both routes finish in
 * _FacturarActualizarEntrega with the resulting entry, and failures leave their reason in
 * _Error_Message.
 */
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Data;
using brinoria.contabilidad;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra
{
    public partial class Proveedor
    {
    public partial class EntregasProveedor:EntregasFactura
    {
        /// <summary>
        /// Both values are read from global settings once per instance, when it is constructed.
        /// _cDivisa is the currency stamped on every entry or invoice this class produces.
        /// </summary>
        int _nLongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
        private string _cDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        
        public EntregasProveedor()
        {
            // Every constructor calls _Initialize, so the report base and preview title are the
            // same however the object is built.
            _Initialize();
        }

        public EntregasProveedor(string tcCodigoProveedor):base(tcCodigoProveedor)
        {
            _Initialize();
        }

        public EntregasProveedor(string tcCodigoProveedor, string tcFactura):base(tcCodigoProveedor, tcFactura)
        {
            _Initialize();
        }

        private void _Initialize()
        {
            _cReportBase = "FACTUCOM";
            _cReportTitlePreview = "Entregas de proveedor";
        }

        
        public override string _ExisteCuentaNombre()
        {
            return "ENTREGAS A CUENTA PROVEEDOR ";
        }

        public override string _ExisteCuentaObservacion()
        {
            return "CUENTA GENERADA AUTOMÁTICAMENTE POR ENTREGAS A PROVEEDORES";
        }

        public override string _NombreCuenta()
        {
            // Assumes the owning maintenance is a non-null Proveedor with a non-null name, since
            // the cast and Trim run on every call.
            return ((Proveedor)_ewMantePrincipal)._Nombre.Trim();
        }

        public override string _NifCuenta()
        {
            return ((Proveedor)_ewMantePrincipal)._NIF.Trim();
        }
        
        /// <summary>
        /// Fails when the supplier code is blank; otherwise the result depends on _ExisteCuenta for
        /// the payment's account. The failing step's message is left in _Error_Message.
        /// </summary>
        private bool FacturarValidarEntrega(EntregasFactura.Entrega toEntrega)
        {
            bool lbRetorno = true;
            if (String.IsNullOrWhiteSpace(toEntrega._Codigo))
            {
                _Error_Message = "La cuenta de proveedor está vacía.";
                lbRetorno = false;
            }
            else
            {
                if (!_ExisteCuenta(toEntrega._Cuenta))
                {
                    _Error_Message = "No se ha podido crear la cuenta de la entrega del proveedor.";
                    lbRetorno = false;
                }
            }

            return lbRetorno;
        } 
        
        private string BancoProveedor()
        {
            return ((Proveedor)_ewMantePrincipal)._FactBanco.Trim();
        }
        private ParamGenFactCompra FacturarGenerador(EntregasFacturaImpresion toEntregaImpresion)
        {

            // The invoice and booking dates are both the invoice date. The single
            // ContabilizarCobroPago flag drives both paying the invoice and showing the bank
            // payment date.
            ParamGenFactCompra loParamRetorno = new ParamGenFactCompra
            {
                _IvaIncluido = true,     //Tipo factura con IVA true
                _FechaAsiento = toEntregaImpresion._FechaFactura,
                _FechaFactura = toEntregaImpresion._FechaFactura,
                _Factura = toEntregaImpresion._Factura,
                _ContabilizarPago = toEntregaImpresion._ContabilizarCobroPago,
                _PresentarFechaBancoPago = toEntregaImpresion._ContabilizarCobroPago
            };

            return loParamRetorno;
        }

        private void FacturarConcepto(EntregasFactura.Entrega toEntrega, ref ParamGenFactCompra toParamGenFactCompra)
        {
            // Example: concept "Anticipo" and invoice "F1" give the credit text "Anticipo S/ FRA.
            // [F1] ". The debit text is that plus " " and the supplier name, so two spaces
            // separate them, because the concept text already ends in one.
            string lcConcepto = ConceptoFactura(toEntrega, toParamGenFactCompra._Factura);
            toParamGenFactCompra._DefinicionHaber = lcConcepto;
            toParamGenFactCompra._DefinicionDebe = lcConcepto + " " + _NombreCuenta();
        }

        private string ConceptoFactura(EntregasFactura.Entrega toEntrega, string tcFactura)
        {
            return toEntrega._Concepto.Trim() + " S/ FRA. [" + tcFactura.Trim() + "] ";
        }

        public override string _GetTipoIva()
        {
            return "";
        }

        public override string _GetCuentaEntregas()
        {
            return (Convert.ToString(EW_GLOBAL._GetVariable("wc_CtaEntP")));
        }

        #region "Contabilización sin iva"
        private bool AsientoEntrega(IAsientos toAsiento, EntregasFactura.Entrega toEntrega, string tcBanco)
        {
            string lcConceptoAsiento;

            toAsiento._Divisa = _cDivisa;
            toAsiento._Cambio = 1;
            
            lcConceptoAsiento = toEntrega._Concepto.Trim();
            LineaAsientoEntrega(toAsiento, toEntrega, toEntrega._Cuenta, lcConceptoAsiento, Asientos.DebeHaber.Debe);

            lcConceptoAsiento = lcConceptoAsiento + " " + _NombreCuenta();
            LineaAsientoEntrega(toAsiento, toEntrega, tcBanco, lcConceptoAsiento + " ", Asientos.DebeHaber.Haber, 1);

            return toAsiento._Save();
        }

        private void LineaAsientoEntrega(IAsientos toAsiento, EntregasFactura.Entrega toEntrega, string tcCuenta, string tcDefinicion, Asientos.DebeHaber tenumDebeHabe, int tnIndice = 0)
        {
            //Si la línea no existe en el asiento la añadimos
            IAsientosLinea poLineaAsiento;
            if (toAsiento._Lineas.Count > tnIndice)
                poLineaAsiento = toAsiento._Lineas[tnIndice];
            else
                poLineaAsiento = toAsiento._AddLinea();

            poLineaAsiento._Definicion = tcDefinicion;
            poLineaAsiento._Cuenta = tcCuenta;
            if (tenumDebeHabe == Asientos.DebeHaber.Debe)
                poLineaAsiento._Debe = toEntrega._Entrega;
            else
                poLineaAsiento._Haber = toEntrega._Entrega;
        }

        /// <summary>
        /// Only a saved entry is linked back to the payment; a failed save copies the entry's own
        /// error instead.
        /// </summary>
        private bool FacturarContabilizar(EntregasFactura.Entrega toEntrega, DateTime tdFechaAsiento, string tcBanco)
        {
            bool lbRetorno;
            IAsientos loAsiento = new Asientos();
            loAsiento._Fecha = tdFechaAsiento;

            lbRetorno = AsientoEntrega(loAsiento, toEntrega, tcBanco);
            if (lbRetorno)
                lbRetorno = _FacturarActualizarEntrega(toEntrega, loAsiento);
            else
                _Error_Message = loAsiento._Mensaje_Error;

            return lbRetorno;
        }
        #endregion

        #region "Contabilización con iva"
        private bool FacturarConIVA(EntregasFactura.Entrega toEntrega, EntregasFacturaImpresion toEntregasImpresion)
        {
            bool lbRetorno;

            //Tipos de Iva y contrapartidas a informar
            DataTable ldtTiposIva = _FacturarTipoIva(toEntrega);
            // VAT types and counterparts come from the base-class helpers, and the prompt-payment
            // discount is forced to zero below.
            DataTable ldtContraPartidas = _FacturarContrapartida(toEntrega);

            ParamGenFactCompra loParamFacturaCompra = FacturarGenerador(toEntregasImpresion);
            loParamFacturaCompra._DtTiposIva = ldtTiposIva;
            loParamFacturaCompra._DtContraPartidas = ldtContraPartidas;
            loParamFacturaCompra._Proveedor = toEntrega._Codigo;
            loParamFacturaCompra._PrcDtoPP = 0;
            loParamFacturaCompra._Divisa = _cDivisa;

            FacturarConcepto(toEntrega, ref loParamFacturaCompra);
            lbRetorno = CONTABILIDAD._GenerarFacturaCompra(loParamFacturaCompra);
            if (lbRetorno)
                lbRetorno = _FacturarActualizarEntrega(toEntrega, loParamFacturaCompra._AsientoGenerado);
            else
            {
                // On failure, the invoice number is passed to _Resta_Numero_Factura_Compra for the
                // payment's company, and CONTABILIDAD's own message is preferred over the generic
                // one.
                CONTABILIDAD._Resta_Numero_Factura_Compra(toEntrega._Empresa, loParamFacturaCompra._Factura);

                if (!String.IsNullOrWhiteSpace(CONTABILIDAD._Error_Message))
                    _Error_Message = CONTABILIDAD._Error_Message;
                else
                    _Error_Message = "Se ha producido un error en la generación de la factura de la entrega.";
            }

            return lbRetorno;
        }
        #endregion //Con iva

        public override string _EmailEnvio
        {
            get
            {
                // Without an owning maintenance, the address is empty instead of throwing.
                if (_ewMantePrincipal != null)
                {
                    return ((Proveedor)_ewMantePrincipal)._Email;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
    }
    }
}
