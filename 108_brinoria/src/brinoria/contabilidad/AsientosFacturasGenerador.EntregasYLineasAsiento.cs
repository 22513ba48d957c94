/*
 * Builds the advance-payment part of an invoice journal entry (asiento) for purchase and sales
 * invoices, plus helpers that add lines and VAT register data and absorb a rounding imbalance.
 * EntregasCliPro_Aplicar_EnAsientoFactura walks the selected pending advances against the invoice
 * total. For each one it adds offsetting lines and subtracts its base, VAT and surcharge from the
 * VAT, surcharge or exempt data already in the entry. It also leaves _Auxi working values on each
 * advance, which EntregasCliPro_Liquidar_Aplicadas_A_Factura later reads to mark advances settled,
 * split partial ones and save, so that call must come after the apply step. Purchases mirror sales
 * throughout, swapping debit (Debe) and credit (Haber).
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

using brinoria.articulo;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public partial class AsientosFacturasGenerador : IAsientosFacturasGenerador, IDivisaOperable, INotifyPropertyChanged, IDualShowMode, IAddons
    {
        #region Entregas a cuenta

        
        /// <summary>
        /// Uses up _TotalFacturaAsiento across the selected advances in order, and adds two lines
        /// per applied advance to toAsiento.
        /// </summary>
        protected void EntregasCliPro_Aplicar_EnAsientoFactura(Asientos toAsiento)
        {
            // With no pending advances nothing is added and no advance gets working values.
            if (_EntregasCliProPendientes._Items.Count == 0)
                return;

            // _Pendiente is the part of the invoice total not yet covered by advances; each
            // applied amount is subtracted at the end of the loop.
            decimal _Pendiente = _TotalFacturaAsiento;
            bool _GenerarIntracomunitario = false;
            // Only the purchase generator carries the intra-community flag; the cast throws if a
            // purchase-type generator is not an AsientosFacturasCompraGenerador.
            if (_TipoGenerador == TipoGenerador.FacturasCompra)
            {
                AsientosFacturasCompraGenerador Obj = (AsientosFacturasCompraGenerador)this;
                _GenerarIntracomunitario = Obj._Generar_Intracomunitario;
            }

            decimal _ImporteAliquidar = 0;
            decimal _IVA = 0;
            decimal _Base = 0;
            decimal _RecargoAliquidar = 0;
            string _CodigoTipoIvaEntrega = "";
            TipoIVA oTipoIva;
            bool _NoSujetaLineaEntrega = false;
            // Only advances with _Sel set take part, in collection order, so earlier ones are
            // consumed fully before later ones get anything.
            foreach (EntregasFactura.Entrega oEntrega in _EntregasCliProPendientes._Items.Where(x => x._Sel))
            {
                // Once the total is covered, the remaining selected advances are not touched.
                if (_Pendiente <= 0)
                {
                    break;
                }
                // Available amount is the advance minus what was already settled on it.
                oEntrega._AuxiDispoParaLiq = oEntrega._Entrega - oEntrega._Liquidado;
                // Code 1 marks a full application and 2 a partial one; the settlement step reads
                // them. Example: pending 800, available 500 gives full, 500 applied, 300 still
                // pending; pending 300, available 500 gives partial, 300 applied.
                if (_Pendiente >= oEntrega._AuxiDispoParaLiq)
                {
                    oEntrega._AuxiLiqParcTotal = 1;
                    _ImporteAliquidar = oEntrega._AuxiDispoParaLiq;
                }
                else
                {
                    oEntrega._AuxiLiqParcTotal = 2;
                    _ImporteAliquidar = _Pendiente;
                }

                // Kept on the advance so the settlement step knows how much was applied.
                oEntrega._AuxiALiq = _ImporteAliquidar;

                _CodigoTipoIvaEntrega = oEntrega._TipoIva;
                // Advance without a VAT type: two plain lines for the applied amount. Purchases
                // debit _CliPro and credit the advance account; sales do the reverse.
                if(string.IsNullOrWhiteSpace( _CodigoTipoIvaEntrega ))
                {
                    Asiento_NuevaLinea(toAsiento, _CliPro, oEntrega._Concepto, _ImporteAliquidar, (_TipoGenerador == TipoGenerador.FacturasCompra ?
                        Asientos.DebeHaber.Debe : Asientos.DebeHaber.Haber));
                    Asiento_NuevaLinea(toAsiento, oEntrega._Cuenta, oEntrega._Concepto, _ImporteAliquidar, (_TipoGenerador == TipoGenerador.FacturasCompra ?
                        Asientos.DebeHaber.Haber : Asientos.DebeHaber.Debe));
                }
                else
                {
                    // _NoIva is true when _CliPro has the equivalence surcharge, and then the
                    // surcharge rate is added to the VAT rate. It depends only on _CliPro, which
                    // the loop never changes, so _RecargoAliquidar stays zero whenever it is
                    // false.
                    bool _NoIva = CONTABILIDAD._EsCliProConRecargoEquivalencia(_CliPro);
                    oTipoIva = new TipoIVA();
                    oTipoIva._Codigo = (_CodigoTipoIvaEntrega);
                    // Loading by code gives the VAT and surcharge rates and the exempt flag used
                    // below.
                    oTipoIva._Load();
                    decimal _ivaRegimen = oTipoIva._IVA + (_NoIva ? oTipoIva._Recargo : 0);
                    // The applied amount is gross; the base is derived from it and the combined
                    // rate, rounded to company-currency decimals.
                    _Base = FUNCTIONS._Round(FUNCTIONS._Calcular_Base(_ImporteAliquidar, _ivaRegimen), _lnDecimalesMonEmpresa);
                    // VAT is rounded from the base and the surcharge takes the remainder, so base,
                    // VAT and surcharge add up exactly to the applied amount. Example: base 100,
                    // VAT 21%, applied 126.20 gives VAT 21.00 and surcharge 5.20.
                    if (_NoIva)
                    {
                        _IVA = FUNCTIONS._Round(_Base * oTipoIva._IVA / 100, _lnDecimalesMonEmpresa);
                        _RecargoAliquidar = _ImporteAliquidar - _Base - _IVA;
                    }
                    else
                    {
                        // Without surcharge the VAT is the remainder, so base plus VAT equals the
                        // applied amount with no rounding gap.
                        _IVA = _ImporteAliquidar - _Base;
                    }
                    // For an exempt type matching the entry's exempt data, that data is reduced
                    // instead and true comes back. No VAT line is then touched and the advance
                    // account takes the full applied amount.
                    _NoSujetaLineaEntrega = EntregasNoSujetaCliPro_Aplicar_EnAsientoFactura(toAsiento, oTipoIva, _Base, _IVA, _RecargoAliquidar);
                    if (!_NoSujetaLineaEntrega)
                    {
                        // First VAT line of the invoice with the same VAT type code. Its base, VAT
                        // and surcharge lose the advance's share, and each Div value is set equal
                        // to the company-currency value.
                        IAsientosLinea _LineaIVA = toAsiento._Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && !string.IsNullOrWhiteSpace(lin._DatosIva._Factura) && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) && lin._DatosIva._TipoIva == _CodigoTipoIvaEntrega).FirstOrDefault();
                        if (_LineaIVA != null)
                        {
                            _LineaIVA._DatosIva._Bimpo = _LineaIVA._DatosIva._Bimpo - _Base;
                            _LineaIVA._DatosIva._BimpoDiv = _LineaIVA._DatosIva._Bimpo;
                            _LineaIVA._DatosIva._IVA = _LineaIVA._DatosIva._IVA - _IVA;
                            _LineaIVA._DatosIva._IVADiv = _LineaIVA._DatosIva._IVA;
                            if (_NoIva)
                            {
                                _LineaIVA._DatosIva._Recargo = _LineaIVA._DatosIva._Recargo - _RecargoAliquidar;
                                _LineaIVA._DatosIva._RecargoDiv = _LineaIVA._DatosIva._Recargo;
                            }
                            // The line's ledger amount drops by the VAT on its own side: debit for
                            // purchases, credit for sales.
                            if (_TipoGenerador == TipoGenerador.FacturasCompra)
                            {
                                _LineaIVA._Debe = _LineaIVA._Debe - _IVA;
                                _LineaIVA._DebeDiv = _LineaIVA._Debe;
                            }
                            else
                            {
                                _LineaIVA._Haber = _LineaIVA._Haber - _IVA;
                                _LineaIVA._HaberDiv = _LineaIVA._Haber;
                            }
                        }
                    
                        //Ajustar línea deducible soportado/repercutido con Recargo equivalencia
                        if (_NoIva)
                        {
                            // Purchases reduce the first supported-surcharge line tied to an
                            // invoice; sales reduce the first charged-surcharge line.
                            if (_TipoGenerador == TipoGenerador.FacturasCompra)
                            {
                                _LineaIVA = toAsiento._Lineas.Where(lin => lin._TipoLinea == eTipoCuenta.RecargoSoportado && !string.IsNullOrWhiteSpace(lin._Factura)).FirstOrDefault();
                                if (_LineaIVA != null)
                                {
                                    _LineaIVA._Debe -= _RecargoAliquidar;
                                    _LineaIVA._DebeDiv = _LineaIVA._Debe;
                                }
                            }
                            else
                            {
                                _LineaIVA = toAsiento._Lineas.Where(lin => lin._TipoLinea == eTipoCuenta.RecargoRepercutido && !string.IsNullOrWhiteSpace(lin._Factura)).FirstOrDefault();
                                if (_LineaIVA != null)
                                {
                                    _LineaIVA._Haber -= _RecargoAliquidar;
                                    _LineaIVA._HaberDiv = _LineaIVA._Haber;
                                }
                            }
                        }
                    
                    
                        // Intra-community purchases also hold an output VAT line (IVARepercutido)
                        // for the same type. It is reduced by the same base, VAT and surcharge, so
                        // both VAT sides shrink together.
                        if (_GenerarIntracomunitario)
                        {
                            _LineaIVA = toAsiento._Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && lin._TipoLinea == eTipoCuenta.IVARepercutido && !string.IsNullOrWhiteSpace(lin._DatosIva._Factura) && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) && lin._DatosIva._TipoIva == _CodigoTipoIvaEntrega).FirstOrDefault();
                            if (_LineaIVA != null)
                            {
                                _LineaIVA._DatosIva._Bimpo = _LineaIVA._DatosIva._Bimpo - _Base;
                                _LineaIVA._DatosIva._BimpoDiv = _LineaIVA._DatosIva._Bimpo;
                                _LineaIVA._DatosIva._IVA = _LineaIVA._DatosIva._IVA - _IVA;
                                _LineaIVA._DatosIva._IVADiv = _LineaIVA._DatosIva._IVA;
                                if (_NoIva)
                                {
                                    _LineaIVA._DatosIva._Recargo = _LineaIVA._DatosIva._Recargo - _RecargoAliquidar;
                                    _LineaIVA._DatosIva._RecargoDiv = _LineaIVA._DatosIva._Recargo;
                                }
                                _LineaIVA._Haber = _LineaIVA._Haber - _IVA;
                                _LineaIVA._HaberDiv = _LineaIVA._Haber;
                            }
                            if (_NoIva)
                            {
                                _LineaIVA = toAsiento._Lineas.Where(lin => lin._TipoLinea == eTipoCuenta.RecargoRepercutido && !string.IsNullOrWhiteSpace(lin._Factura)).FirstOrDefault();
                                if (_LineaIVA != null)
                                {
                                    _LineaIVA._Haber -= _RecargoAliquidar;
                                    _LineaIVA._HaberDiv = _LineaIVA._Haber;
                                }
                            }
                        }
                    }
                    // Balance for a plain purchase: _CliPro is debited the applied amount and the
                    // advance account credited the base, while the VAT and surcharge debits fell
                    // by VAT plus surcharge, so the net debit change equals the base.
                    // Intra-community debits only the base because both VAT sides already offset.
                    // Exempt uses the applied amount on both lines.
                    Asiento_NuevaLinea(toAsiento, _CliPro, oEntrega._Concepto, (_GenerarIntracomunitario ? _Base : _ImporteAliquidar), (_TipoGenerador == TipoGenerador.FacturasCompra ? Asientos.DebeHaber.Debe : Asientos.DebeHaber.Haber));
                    Asiento_NuevaLinea(toAsiento, oEntrega._Cuenta, oEntrega._Concepto, (_NoSujetaLineaEntrega ? _ImporteAliquidar : _Base), (_TipoGenerador == TipoGenerador.FacturasCompra ? Asientos.DebeHaber.Haber : Asientos.DebeHaber.Debe));
                }
                
                // Pending falls by the gross applied amount in every branch.
                _Pendiente = _Pendiente - _ImporteAliquidar;

                // Any nonzero application sets the entry's _Tipo_mov: 28 for purchases, 27 for
                // sales.
                if (_ImporteAliquidar > 0)
                {
                    toAsiento._Tipo_mov = _TipoGenerador == TipoGenerador.FacturasCompra ? 28 : 27;
                }

                
            }
                        
        }

        /// <summary>
        /// Returns true only when the VAT type is exempt and its code matches the entry's exempt
        /// data. In that case base, VAT and surcharge are subtracted from that data; otherwise
        /// nothing changes.
        /// </summary>
        protected bool EntregasNoSujetaCliPro_Aplicar_EnAsientoFactura(Asientos toAsiento, TipoIVA toTipoIVA, decimal tnBaseEntrega, decimal tnIvaEntrega, decimal tnRecEntrega)
        {
            bool _AextornarLineaEntregaACta = false;
            if (toTipoIVA._IVA_Exento && toAsiento._DatosIvaExento != null && toTipoIVA._Codigo == toAsiento._DatosIvaExento._TipoIva )
            {
                _AextornarLineaEntregaACta = true;
                toAsiento._DatosIvaExento._Importe = toAsiento._DatosIvaExento._Importe - tnBaseEntrega;
                toAsiento._DatosIvaExento._IVA = toAsiento._DatosIvaExento._IVA - tnIvaEntrega;
                toAsiento._DatosIvaExento._Recargo = toAsiento._DatosIvaExento._Recargo - tnRecEntrega;
            }
            return _AextornarLineaEntregaACta;
        }

        /// <summary>
        /// Reads _AuxiALiq, _AuxiLiqParcTotal and _AuxiDispoParaLiq set by
        /// EntregasCliPro_Aliquidar's apply step, so it must run after
        /// EntregasCliPro_Aplicar_EnAsientoFactura. Returns the total settled on this invoice.
        /// </summary>
        protected decimal EntregasCliPro_Liquidar_Aplicadas_A_Factura()
        {
            if (_EntregasCliProPendientes._Items.Count == 0)
                return 0;

            bool _Grabar = false;
            decimal _Liquidado = 0;

            // Looping over a ToList snapshot keeps the enumeration unaffected by any change
            // _NewItem makes to the collection.
            foreach (EntregasFactura.Entrega oEntregaAliquidar in _EntregasCliProPendientes._Items.ToList().Where(x => x._Sel))
            {
                // Advances with nothing applied are left as they are.
                if (oEntregaAliquidar._AuxiALiq != 0)
                {
                    // Full application: the settled amount is set, not added, to the applied
                    // value, and the advance is tied to this invoice and the year _lcAny.
                    if (oEntregaAliquidar._AuxiLiqParcTotal == 1)
                    {
                        oEntregaAliquidar._Liquidado = oEntregaAliquidar._AuxiALiq;
                        oEntregaAliquidar._N_Factura = _Factura;
                        oEntregaAliquidar._Ejercicio = _lcAny;
                        _Liquidado += oEntregaAliquidar._Liquidado;
                        _Grabar = true;
                    }
                    else if (oEntregaAliquidar._AuxiLiqParcTotal == 2)
                    {
                        //Liquidación parcial y generar nueva entrega con el pendiente
                        oEntregaAliquidar._Entrega = oEntregaAliquidar._AuxiALiq;
                        // With the line above, the original advance shrinks to exactly the applied
                        // amount and becomes fully settled.
                        oEntregaAliquidar._Liquidado = oEntregaAliquidar._Entrega;
                        oEntregaAliquidar._N_Factura = _Factura;
                        oEntregaAliquidar._Ejercicio = _lcAny;
                        _Liquidado += oEntregaAliquidar._Liquidado;

                        // The unapplied remainder becomes a new advance copying the identifying
                        // fields of the original.
                        EntregasFactura.Entrega oEntregaNueva = _EntregasCliProPendientes._NewItem();

                        oEntregaNueva._Empresa = oEntregaAliquidar._Empresa;
                        oEntregaNueva._Codigo = oEntregaAliquidar._Codigo;
                        oEntregaNueva._Concepto = oEntregaAliquidar._Concepto;
                        oEntregaNueva._TipoIva = oEntregaAliquidar._TipoIva;
                        oEntregaNueva._Cuenta = oEntregaAliquidar._Cuenta;
                        oEntregaNueva._Factura = oEntregaAliquidar._Factura;
                        oEntregaNueva._Asi = oEntregaAliquidar._Asi;
                        oEntregaNueva._Albaran = oEntregaAliquidar._Albaran;
                        oEntregaNueva._Moneda = oEntregaAliquidar._Moneda;

                        // Dated on the invoice date, with no invoice or year and nothing settled,
                        // so it stays pending.
                        oEntregaNueva._Fecha = _Fecha_Factura;
                        // Remainder equals available minus applied; for available 500 and applied
                        // 300 the new advance is 200.
                        oEntregaNueva._Entrega = oEntregaAliquidar._AuxiDispoParaLiq - oEntregaAliquidar._AuxiALiq;
                        oEntregaNueva._N_Factura = "";
                        oEntregaNueva._Ejercicio = "";
                        oEntregaNueva._Liquidado = 0;

                        _Grabar = true;
                    }
                }
            }

            // One save covers all changes. On failure only _Error_Message is set, and the settled
            // total is still returned.
            if (_Grabar)
            {
                if (!_EntregasCliProPendientes._Save())
                {
                    _Error_Message = "Se produjo un error al intentar marcar como liquidadas las entregas a cuenta aplicadas al asiento de factura.";
                }
            }

            return _Liquidado;
            
        }
        
        #endregion

        #region Virtuales

        /// <summary>
        /// Checks in order _cCliPro, _cFactura, _Divisa and a nonzero _Cambio. The first one
        /// missing sets _Error_Message, naming supplier or customer by generator type, and returns
        /// false. Derived generators may override it.
        /// </summary>
        protected virtual bool Factualb_DatosPreviosOk()
        {
            if (string.IsNullOrWhiteSpace(_cCliPro))
            {
                _Error_Message = "No es posible cargar los datos de los albaranes en el objeto de generador de asientos contables de facturas sin antes declarar código de " +
                    (_TipoGenerador == TipoGenerador.FacturasCompra ? "proveedor." : "cliente.");
                return false;
            }
            if (string.IsNullOrWhiteSpace(_cFactura))
            {
                _Error_Message = "No es posible cargar los datos de los albaranes en el objeto de generador de asientos contables de facturas sin antes declarar nº de factura.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_Divisa))
            {
                _Error_Message = "No es posible cargar los datos de los albaranes en el objeto de generador de asientos contables de facturas sin antes declarar " +
                    "la moneda en que se va a facturar.";
                return false;
            }
            if (_Cambio == 0)
            {
                _Error_Message = "No es posible cargar los datos de los albaranes en el objeto de generador de asientos contables de factura sin antes declarar " +
                    "la tasa de cambio de la moneda en que se va a facturar.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Empty hook that derived generators can override.
        /// </summary>
        protected virtual void _Addons_Cargar()
        {

        }

        #endregion Virtuales

        #region DivisaOperable

        /// <summary>
        /// Returns false when debit and credit totals already match. Otherwise it moves the
        /// difference into the first line whose account starts with the same character as
        /// _lcCtaContrapartida and returns true, even when no such line is found.
        /// </summary>
        protected bool Revisar_Descuadre_Asiento_MonedaEmpresa(Asientos toAsiento)
        {
            decimal _TotalDebe = toAsiento._TotalDebe;
            decimal _TotalHaber = toAsiento._TotalHaber;

            if (_TotalDebe == _TotalHaber)
                return false;

            // Positive when debits exceed credits. Only the first entry of _LineasIVA is used, and
            // exempt data only when _llIvaExento is set.
            decimal _Wdescuadre = _TotalDebe - _TotalHaber;
            IAsientosDatosIva _LineaIva = (toAsiento._LineasIVA.Count > 0) ? toAsiento._LineasIVA[0] : null;
            IAsientosDatosIvaExento _LineaIvaExento = null;
            if (toAsiento._llIvaExento && (toAsiento._DatosIvaExento != null))
            {
                _LineaIvaExento = toAsiento._DatosIvaExento;
            }

            IAsientosLinea _LineaAjustar = null;
            string _c1 = _lcCtaContrapartida.Substring(0, 1);
            bool _AnularAjustePP = true;
            decimal _AnulaPP=0;
            double _NodoEpsilon=0;
            // With a prompt-payment discount, _AnulaPP is the discount's share of the difference.
            // The threshold is half a unit of the last decimal: 5 / 10^3 = 0.005 for 2 decimals.
            // Below it the VAT base is left alone. Example: difference 0.01 at 2% gives
            // round(0.0002) = 0.00, and 0.01 ≥ 0.005, so the base is adjusted.
            if( _PrcDtoPP!=0)
            {
                _AnulaPP = FUNCTIONS._Round((_Wdescuadre * _PrcDtoPP / 100), _lnDecimalesMonEmpresa);
                _NodoEpsilon = (1d/Math.Pow(10d, Convert.ToDouble(_lnDecimalesMonEmpresa+1)) * 5d);
                if((_Wdescuadre-_AnulaPP)<Convert.ToDecimal(_NodoEpsilon))
                {
                    _AnularAjustePP = false;
                }
            }
            foreach (IAsientosLinea oLinea in toAsiento._Lineas)
            {
                if (oLinea._Cuenta.Substring(0, 1) == _c1)
                {
                    _LineaAjustar = oLinea;
                    break;
                }
            }

            if (_LineaAjustar != null)
            {
                // _Conversion is held false while amounts are edited and set to true afterwards.
                toAsiento._Conversion = false;
                decimal _Importe = 0;
                decimal _Signo = 0;

                // Sales add the difference to the credit and purchases subtract it from the debit,
                // so debit minus credit becomes zero. Example: debit 100.01 and credit 100.00 give
                // 0.01, and a sale's line gets +0.01. Other generator types change nothing and
                // leave _Signo 0.
                switch (_TipoGenerador)
                {
                    case TipoGenerador.FacturasVenta:
                        _Importe = _LineaAjustar._Haber + _Wdescuadre;
                        _LineaAjustar._Haber = _Importe;
                        _Signo = 1;
                        break;
                    case TipoGenerador.FacturasCompra:
                        _Importe = (_LineaAjustar._Debe - _Wdescuadre);
                        _LineaAjustar._Debe = _Importe;
                        _Signo = -1;
                        break;
                }

                // The base of the first VAT data, or else the exempt amount, moves by the
                // difference minus _AnulaPP in the same direction as the ledger line.
                if (_AnularAjustePP == true)
                {
                    if (_LineaIva != null)
                    {
                        _Importe = (_LineaIva._Bimpo + ((_Wdescuadre - (_AnulaPP))) * _Signo);
                        _LineaIva._Bimpo = _Importe;
                    }
                    else if (_LineaIvaExento != null)
                    {
                        _Importe = (_LineaIvaExento._Importe + ((_Wdescuadre - (_AnulaPP))) * _Signo);
                        _LineaIvaExento._Importe = _Importe;
                    }
                }                
                toAsiento._Conversion = true;
            }
            return true;
        }
        #endregion DivisaOperable

        #region

        /// <summary>
        /// Creates a line on toAsiento and returns it so callers can attach VAT data. When currency
        /// mode is on and _Divisa is set and differs from the company currency, the amount goes
        /// into the Div fields; otherwise into company-currency fields.
        /// </summary>
        protected AsientosLinea Asiento_NuevaLinea(Asientos toAsiento, string tcCuenta, string tcDefinicion, decimal tnImporte, Asientos.DebeHaber teDebeHaber)
        {
            bool _llDivisaDesAsiProv = (_llDivisa && !string.IsNullOrWhiteSpace(_Divisa) && (_Divisa != _cMonedaEmpresa));
            _AsientoTemporal._Divisa = toAsiento._Divisa;
            // The line is built against _AsientoTemporal, whose currency is first copied from
            // toAsiento. It is then pointed at toAsiento and added there.
            AsientosLinea oLinCtaGasto = new AsientosLinea(_AsientoTemporal, null);
            oLinCtaGasto._Cuenta = tcCuenta;
            oLinCtaGasto._Definicion = tcDefinicion;
            oLinCtaGasto._Cambio = _Cambio;
            oLinCtaGasto._Almacen = _Almacen;
            oLinCtaGasto._FacturaPlanes = _FacturaPlanes;            

            // Retention or VAT data objects are created only if none exist and the line's
            // _TipoLinea, read after the account is set, is one of those kinds.
            if (oLinCtaGasto._oDatosRetencion == null)
                if (oLinCtaGasto._TipoLinea == eTipoCuenta.RetencionRepercutida || oLinCtaGasto._TipoLinea == eTipoCuenta.RetencionSoportada)
                    oLinCtaGasto._oDatosRetencion = new AsientosDatosRetencion(oLinCtaGasto, null, false);
            if (oLinCtaGasto._oDatosIVA == null)
            {
                if (oLinCtaGasto._TipoLinea == eTipoCuenta.IVARepercutido ||
                    oLinCtaGasto._TipoLinea == eTipoCuenta.IVASoportado )
                    oLinCtaGasto._oDatosIVA = new AsientosDatosIva(oLinCtaGasto, null, false);
            }

            // The opposite side is zeroed so a line carries an amount on only one side.
            if (teDebeHaber == Asientos.DebeHaber.Debe)
            {
                if (_llDivisaDesAsiProv)
                {
                    oLinCtaGasto._DebeDiv = tnImporte;
                    oLinCtaGasto._HaberDiv = 0;
                }
                else
                {
                    oLinCtaGasto._Debe = tnImporte;
                    oLinCtaGasto._Haber = 0;
                }
            }
            else
            {
                if (_llDivisaDesAsiProv)
                {
                    oLinCtaGasto._HaberDiv = tnImporte;
                    oLinCtaGasto._DebeDiv = 0;
                }
                else
                {
                    oLinCtaGasto._Haber = tnImporte;
                    oLinCtaGasto._Debe = 0;
                }
            }

            oLinCtaGasto._oAsiento = toAsiento;

            toAsiento._AddLinea(oLinCtaGasto);

            return oLinCtaGasto;
        }

        /// <summary>
        /// Replaces any VAT data on the line with a new object filled from loLiniaIva, using the
        /// same currency rule as Asiento_NuevaLinea for each amount.
        /// </summary>
        protected void AsientoFacturaLinea_AñadirRegIva(AsientosLinea toLineaAsiIva, TipoIvaLinea loLiniaIva, int tnFacturaCEE = 0, DateTime? tdFechaFacturaCEE = null, string tcConceptoFacturaCEE = "",
            decimal tnFinan = 0, int tnOrden = 0, bool tlAplicarProrrata = false)
        {
            bool _llDivisaDesAsiProv = (_llDivisa && !string.IsNullOrWhiteSpace(_Divisa) && (_Divisa != _cMonedaEmpresa));

            toLineaAsiIva._DatosIva = new AsientosDatosIva(toLineaAsiIva, null, false);
            toLineaAsiIva._DatosIva._Cuenta = _CliPro;
            toLineaAsiIva._DatosIva._Cambio = _Cambio;

            toLineaAsiIva._DatosIva._FacturaCEE = tnFacturaCEE;
            // The CEE concept is stored only with a nonzero CEE number. The date is the CEE date
            // when given, else the invoice date.
            if (tnFacturaCEE != 0)
                toLineaAsiIva._DatosIva._ConceptoFacturaCEE = tcConceptoFacturaCEE;

            if (tdFechaFacturaCEE.HasValue)
                toLineaAsiIva._DatosIva._Fecha = tdFechaFacturaCEE.Value;
            else
                toLineaAsiIva._DatosIva._Fecha = _Fecha_Factura;

            // Operation date: albaranes mode always uses _Fecha_Operacion; otherwise any CEE
            // argument switches it to the invoice date.
            if (_ModoGenerador == ModoGenerador.FacturacionAlbaranes)
                toLineaAsiIva._DatosIva._FechaOper = _Fecha_Operacion;
            else if (tdFechaFacturaCEE.HasValue || tnFacturaCEE != 0)
                toLineaAsiIva._DatosIva._FechaOper = _Fecha_Factura;
            else
                toLineaAsiIva._DatosIva._FechaOper = _Fecha_Operacion;

            toLineaAsiIva._DatosIva._TipoIva = (loLiniaIva._Codigo);

            if (_llDivisaDesAsiProv)
                toLineaAsiIva._DatosIva._BimpoDiv = (loLiniaIva._Base);
            else
                toLineaAsiIva._DatosIva._Bimpo = (loLiniaIva._Base);

            toLineaAsiIva._DatosIva._PorcenIVA = (loLiniaIva._PrcIva);

            if (_llDivisaDesAsiProv)
                toLineaAsiIva._DatosIva._IVADiv = (loLiniaIva._TotalIva);
            else
                toLineaAsiIva._DatosIva._IVA = (loLiniaIva._TotalIva);

            toLineaAsiIva._DatosIva._PorcenRec = loLiniaIva._PrcRecEquiv;
            if (_llDivisaDesAsiProv)
                toLineaAsiIva._DatosIva._RecargoDiv = (loLiniaIva._TotalRecEquiv);
            else
                toLineaAsiIva._DatosIva._Recargo = (loLiniaIva._TotalRecEquiv);

            // Financing is written only when nonzero.
            if (tnFinan != 0)
            {
                if (_llDivisaDesAsiProv)
                    toLineaAsiIva._DatosIva._Finandi = tnFinan;
                else
                    toLineaAsiIva._DatosIva._Finan = tnFinan;
            }

            // Datos del IVA
            toLineaAsiIva._DatosIva._CritCaja = (_Recc);
       
            // Purchases without a CEE date set both prorrata flags only if either is true, and
            // take the registration date from the purchase generator.
            if (_TipoGenerador == TipoGenerador.FacturasCompra && !tdFechaFacturaCEE.HasValue)
            {
                if (tlAplicarProrrata || loLiniaIva._Prorrata_IvaNoDeduc)
                {
                    toLineaAsiIva._DatosIva._ProrrataAplicar = (tlAplicarProrrata);
                    toLineaAsiIva._DatosIva._ProrrataNoDeducible = (loLiniaIva._Prorrata_IvaNoDeduc);
                }
                toLineaAsiIva._DatosIva._FechaRegistro = ((AsientosFacturasCompraGenerador)this)._Fecha_Registro;
            }

            // Order is recorded only for repeated purchase invoices from albaranes with no CEE
            // data and a nonzero order.
            if (_TipoGenerador == TipoGenerador.FacturasCompra && _ModoGenerador == ModoGenerador.FacturacionAlbaranes && _ModoRepeticionFactura && tnFacturaCEE == 0 &&
                !tdFechaFacturaCEE.HasValue && tnOrden != 0)
            {
                toLineaAsiIva._DatosIva._Orden = tnOrden;
            }
        }

        #endregion
    }
}
