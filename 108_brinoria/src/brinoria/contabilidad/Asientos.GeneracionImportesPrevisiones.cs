using System;
using System.Linq;

using brinoria.db;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase que implementa los metodos que permiten realizar la importacion de asientos contables
    /// </summary>
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        /// <summary>
        /// Genera las previsiones de pago o cobro del asiento
        /// </summary>
        /// <param name="toGenerador">Interfaz a generador de previsiones</param>
        /// <param name="tcFactura">Numero de factura del asiento</param>
        /// <param name="tcCuenta">Cuenta de las previsiones</param>
        /// <returns>True si se han grabado bien las previsiones</returns>
        private bool GenerarPrevisiones(IGeneradorPrevisiones toGenerador, string tcFactura, string tcCuenta)
        {
            // Assigns every header value the generator needs before _Save; the amounts and the
            // concept are assigned further down, just before saving.
            toGenerador._Factura = tcFactura;
            toGenerador._Cuenta = tcCuenta;
            toGenerador._Cambio = this._Cambio;
            toGenerador._Divisa = this._Divisa;
            toGenerador._FechaFactura = this._FechaFactura(tcFactura);
            toGenerador._FechaOperacion = this._FechaFactura(tcFactura, true);
            toGenerador._GuidFactura = this._GuidFactura;

            if (toGenerador is GeneradorPrevisionesCobro)
            {
                // For collections a single flag drives the choice: due dates come from the
                // operation date when the company flag is set, otherwise from the invoice date, so
                // exactly one of the two flags is true.
                toGenerador._VencimPorFechaOperacion = EW_GLOBAL._Empresa._CalcularVencimientosFechaOperacion;
                toGenerador._VencimPorFechaFactura = !toGenerador._VencimPorFechaOperacion;
            }
            else
            {
                ((GeneradorPrevisionesPago)toGenerador)._FechaAsiento = this._Fecha;
                // For payments the company setting is a three-way code: 1 means invoice date, 2
                // means entry date and 3 means operation date. Any other value leaves all three
                // flags false.
                toGenerador._VencimPorFechaFactura = EW_GLOBAL._Empresa._CalcularVencimientosFechaOperacionCompras == 1;
                ((GeneradorPrevisionesPago)toGenerador)._VencimFechaAsiento = EW_GLOBAL._Empresa._CalcularVencimientosFechaOperacionCompras == 2;
                toGenerador._VencimPorFechaOperacion = EW_GLOBAL._Empresa._CalcularVencimientosFechaOperacionCompras == 3;
            }

            // Amounts are assigned after the due-date basis and before the concept and _Save,
            // because _Save persists whatever the generator holds at that point.
            GenerarPrevisionesImportes(toGenerador, tcFactura, tcCuenta);

            toGenerador._Concepto = this._ConceptoCtaPrevision(tcCuenta, tcFactura, _Numero);

            bool lbResultado = toGenerador._Save();

            // The entry's error message is overwritten only when saving failed and the generator
            // supplied a non-blank text, so an earlier message survives a failure that has no
            // text.
            if (!lbResultado && !string.IsNullOrWhiteSpace(toGenerador._Mensaje_Error))
            {
                _Mensaje_Error = toGenerador._Mensaje_Error;
            }

            return lbResultado;
        }

        /// <summary>
        /// Genera los importes de las previsiones en divisa de empresa y de documento
        /// </summary>
        /// <param name="toGenerador"></param>
        /// <param name="tcFactura"></param>
        /// <param name="tcCuenta"></param>
        private void GenerarPrevisionesImportes(IGeneradorPrevisiones toGenerador, string tcFactura, string tcCuenta)
        {
            decimal lnImporte = 0;
            decimal lnImporteDiv = 0;

            lnImporte = this._ImporteTotalPrevisiones(tcFactura, tcCuenta, false);
            // When the document currency equals the company currency, the document amount is a
            // copy of the company amount and no second pass over the lines is made.
            if (_Divisa != this._lcMonedaEmpresa)
            {
                lnImporteDiv = this._ImporteTotalPrevisiones(tcFactura, tcCuenta, true);
            }
            else
            {
                lnImporteDiv = lnImporte;
            }

            toGenerador._ImporteDiv = lnImporteDiv;
            toGenerador._Importe = lnImporte;
        }

        /// <summary>
        /// Obtiene el importe total de la base imponible de los apuntes que han sido abonados con el iva exento, en divisa si la empresa está en modo multidivisa
        /// </summary>
        /// <returns>Devuelve el importe </returns>
        public decimal _ObtenerBaseIvaExento()
        {
            return _ObtenerBaseIvaExento(true);
        }

        /// <summary>
        /// Obtiene el importe total de la base imponible de los apuntes que han sido abonados con el iva exento
        /// </summary>
        /// <returns>Devuelve el importe </returns>
        public decimal _ObtenerBaseIvaExento(bool tlObtenerEnMultidivisa)
        {
            string lcTPIva = "";
            string cCuenta = "";
            decimal nBaseImponibleExenta = .0m;

            bool lbControlIvaExentoPago = false;
            bool bEsExento = false;

            if (_LineasIVA != null)
            {
                // Only the first client account is checked. A blank account leaves the
                // exempt-payment control off for every VAT line.
                cCuenta = this._Cuenta_Cliente(0);

                if (!string.IsNullOrWhiteSpace(cCuenta))
                {
                    lbControlIvaExentoPago = Convert.ToInt16(DB.SQLValor("CLIENTES", "CODIGO", cCuenta, "COMUNITARI", "GESTION")) == (int)brinoria.cliente.Cliente.TipoCliente.Comunitario;
                }

                foreach (IAsientosDatosIva loIva in _LineasIVA)
                {
                    lcTPIva = loIva._TipoIva;

                    // A line adds to the exempt base only when its VAT type has a zero rate and is
                    // not marked exempt. Zero-rate types flagged as exempt are therefore left out.
                    bool lbEsSinIva = Convert.ToInt32(_Informacion_Tipo_Iva(lcTPIva)["iva"]) == 0;
                    bEsExento = Convert.ToBoolean(this._Informacion_Tipo_Iva(lcTPIva)["exento"]);
                    var lbInmovil = Convert.ToBoolean(_Informacion_Tipo_Iva(lcTPIva)["inmovil"]);

                    var lcOperacion = Convert.ToString(_Operacion);
                    var leOperacionAsiento = (eOperacionesAsientos)Enum.Parse(typeof(eOperacionesAsientos), lcOperacion);

                    //Si el tipo de iva es Inmovil tiene "CONTROL DE IVA EN CUENTA POR GESTION DE CLIENTES A EXENTO = SÍ" y no es una Sentencia Judicial o Tiquets
                    if (lbInmovil && lbControlIvaExentoPago && _Operacion != (int)eOperacionesAsientos.OPERACION_SENTENCIA_JUDICIAL && _Operacion != (int)eOperacionesAsientos.FacturaResumenTickets)
                    {
                        bEsExento = true;
                    }

                    if (lbEsSinIva && !bEsExento)
                    {
                        // The document-currency base is used only when the company is
                        // multi-currency and the caller asks for it. Otherwise the
                        // company-currency base is used.
                        nBaseImponibleExenta += _Multidivisa && tlObtenerEnMultidivisa ? loIva._BimpoDiv : loIva._Bimpo;
                    }
                }
            }

            return nBaseImponibleExenta;
        }

        /// <summary>
        /// Devuelve el importe total de las previsiones que hemos generado para una factura y cuenta concreta
        /// </summary>
        /// <param name="tcFactura">Codigo de la factura</param>
        /// <param name="tcCuenta">Cuenta analitica a consultar</param>
        /// <param name="tlDivisa">Devolvemos el importe en divisa</param>
        /// <returns>Devuelve el importe total de las previsiones</returns>
        public decimal _ImporteTotalPrevisiones(string tcFactura, string tcCuenta, bool tlDivisa = false)
        {
            decimal nImporteBaseImpo = .0m;
            decimal nImporteRetencion = .0m;
            decimal nImporteIvaExento = .0m;

            if (_Documento_Vacio())
            {
                return 0;
            }

            // Salary withholding lines for this invoice and account take precedence; when any
            // exist, their own routine computes the total and the VAT-line sum is skipped.
            var loListaRetenciones = _Lineas.Where(lin => lin._EsRetencion &&
                                                   lin._DatosRetencion != null &&
                                                   !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura) &&
                                                   lin._DatosRetencion._Factura == tcFactura &&
                                                   lin._DatosRetencion._Cuenta == tcCuenta &&
                                                   ((AsientosLinea)lin)._EsSueldosSalarios).ToList();

            // Only the first matching salary withholding line is used to compute the amount; the
            // other lines in the list are not read.
            if (loListaRetenciones != null && loListaRetenciones.Count() > 0)
            {
                nImporteBaseImpo = ((AsientosLinea)loListaRetenciones.First())._LineaAsientos._ImporteSueldoSalario(this, tcFactura, tcCuenta, tlDivisa);
            }
            else
            {
                if (_LineasIVA != null && _LineasIVA.Count() > 0)
                {
                    if (tlDivisa)
                    {
                        nImporteBaseImpo = _LineasIVA.Where(lin => lin._Factura == tcFactura && lin._Cuenta == tcCuenta).Sum(lin => lin._BimpoDiv + (lin._Comunitari ? 0 : lin._IVADiv + lin._RecargoDiv));
                    }
                    else
                    {
                        // Intra-community lines add only their base, because their VAT and
                        // surcharge do not reach the payable amount. Example: base 100, VAT 21
                        // gives 100 when intra-community and 121 otherwise.
                        nImporteBaseImpo = _LineasIVA.Where(lin => lin._Factura == tcFactura && lin._Cuenta == tcCuenta).Sum(lin => lin._Bimpo + (lin._Comunitari ? 0 : lin._IVA + lin._Recargo));
                    }
                }

                if (tlDivisa)
                {
                    nImporteRetencion = _Lineas.Where(lin => lin._EsRetencion && lin._DatosRetencion != null && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura) && lin._DatosRetencion._Factura == tcFactura && lin._DatosRetencion._Cuenta == tcCuenta).Sum(lin => lin._DatosRetencion._RetencionDiv);
                    nImporteIvaExento = _Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Factura) && lin._DatosIvaExento._Factura == tcFactura && lin._DatosIvaExento._Cuenta == tcCuenta)
                        .Sum(lin => lin._DatosIvaExento._ImporteDiv);
                }
                else
                {
                    nImporteRetencion = _Lineas.Where(lin => lin._EsRetencion && lin._DatosRetencion != null && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura) && lin._DatosRetencion._Factura == tcFactura && lin._DatosRetencion._Cuenta == tcCuenta).Sum(lin => lin._DatosRetencion._Retencion);
                    // In company currency the exempt-VAT amount also adds VAT and surcharge,
                    // whereas the document-currency branch sums only _ImporteDiv.
                    nImporteIvaExento = _Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Factura) && lin._DatosIvaExento._Factura == tcFactura && lin._DatosIvaExento._Cuenta == tcCuenta)
                        .Sum(lin => lin._DatosIvaExento._Importe + lin._DatosIvaExento._IVA + lin._DatosIvaExento._Recargo);
                }

                // Total equals the base plus VAT, minus withholdings, plus exempt-VAT amounts,
                // plus supplied expenses. Example: 121 - 15 + 0 + 10 = 116.
                nImporteBaseImpo = nImporteBaseImpo - nImporteRetencion + nImporteIvaExento + this.ImporteTotalSuplidos(tcFactura, tlDivisa);
            }

            loListaRetenciones.Clear();
            loListaRetenciones = null;

            return nImporteBaseImpo;
        }

        /// <summary>
        /// Devuelve el importe total de las de base imponible y cuota de iva de las previsiones que hemos generado para una factura y cuenta concreta
        /// </summary>
        /// <param name="tcFactura">Codigo de la factura</param>
        /// <param name="tcCuenta">Cuenta analitica a consultar</param>
        /// <param name="tlDivisa">Devolvemos el importe en divisa</param>
        public void _ImporteBaseCuotaIvaPrevisiones(ref decimal nBaseImpo, ref decimal nCuotaIva, string tcFactura, string tcCuenta, bool tlDivisa = false)
        {
            // With an empty document, both ref values are returned unchanged instead of being
            // reset to zero.
            if (_Documento_Vacio())
            {
                return;
            }

            var loListaRetenciones = _Lineas.Where(lin => lin._EsRetencion &&
                                                   lin._DatosRetencion != null &&
                                                   !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura) &&
                                                   lin._DatosRetencion._Factura == tcFactura &&
                                                   lin._DatosRetencion._Cuenta == tcCuenta &&
                                                   ((AsientosLinea)lin)._EsSueldosSalarios).ToList();

            // When salary withholding lines exist for this invoice and account, nothing is
            // computed and the caller's values stay as passed.
            if (!(loListaRetenciones != null && loListaRetenciones.Count() > 0))
            {
                if (_LineasIVA != null && _LineasIVA.Count() > 0)
                {
                    if (tlDivisa)
                    {
                        nBaseImpo = _LineasIVA.Where(lin => lin._Factura == tcFactura && lin._Cuenta == tcCuenta).Sum(lin => lin._BimpoDiv);
                        // Intra-community lines contribute their base but no VAT quota, consistent
                        // with _ImporteTotalPrevisiones.
                        nCuotaIva = _LineasIVA.Where(lin => lin._Factura == tcFactura && lin._Cuenta == tcCuenta).Sum(lin => lin._Comunitari ? 0 : lin._IVADiv);
                    }
                    else
                    {
                        nBaseImpo = _LineasIVA.Where(lin => lin._Factura == tcFactura && lin._Cuenta == tcCuenta).Sum(lin => lin._Bimpo);
                        nCuotaIva = _LineasIVA.Where(lin => lin._Factura == tcFactura && lin._Cuenta == tcCuenta).Sum(lin => lin._Comunitari ? 0 : lin._IVA);
                    }
                }
            }

            loListaRetenciones.Clear();
            loListaRetenciones = null;
        }
    }
}
