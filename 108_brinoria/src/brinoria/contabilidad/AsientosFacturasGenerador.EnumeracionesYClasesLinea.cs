/*
 * Defines the enumerations that steer the invoice-entry generator and the line classes it holds.
 * VAT-type lines compute their tax and equivalence surcharge from a base at the generator's
 * currency precision. Counterpart lines validate an account against the CUENTAS table in GESTION
 * and copy the generator's warehouse and plan settings into an AsientosLinea of the generator's
 * temporary entry. They then write each amount to the debit or credit side depending on whether
 * the party is a customer. Both line classes keep a reference to the generator and read its
 * currency, exchange rate, mode and totals, and counterpart amount changes call back into it to
 * recompute totals. SecundariaLinea and the plan-level dictionary are marked obsolete and only
 * hold values.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace brinoria.contabilidad
{
    public partial class AsientosFacturasGenerador : IAsientosFacturasGenerador, IDivisaOperable, INotifyPropertyChanged, IDualShowMode, IAddons
    {
        /// <summary>
        /// Working mode of the generator; among the members here, only AsientoDirecto changes
        /// behaviour in this file, where it lets ContraPartidaLinea._Cuenta prefill an empty
        /// amount.
        /// </summary>
        public enum ModoGenerador
        {
            AsientoDirecto,
            FacturacionAlbaranes,
            // Members below written from the callers.
            GeneradorAsientosGenerico,
            ModificarAsiento,
            PrevisualizarAsiento
        }

        /// <summary>
        /// Whether the generator is building sales or purchase invoices.
        /// </summary>
        public enum TipoGenerador
        {
            FacturasVenta,
            FacturasCompra
        }

        /// <summary>
        /// Date the due dates are generated from; NoDeterminado is the first member, so it is the
        /// value of any unset field of this type.
        /// </summary>
        public enum FechaOrigenGenVencim
        {
            NoDeterminado,
            FechaFactura,
            FechaAsiento,
            FechaOperacion
        }

        /// <summary>
        /// How amounts are split among secondary accounts; NoDeterminado is value 0 and therefore
        /// the default of an unset field.
        /// </summary>
        public enum TiposRepartoSecundarias
        {
            NoDeterminado,
            NoRepartir,
            IgualImporte,
            PorPorcentaje
        }

        /// <summary>
        /// Fiscal is the first member, so an unset field of this type reads as Fiscal, not as
        /// _Ninguno.
        /// </summary>
        public enum TipoRetencionFiscNoFisc
        {
            Fiscal,
            NoFiscal,
            // Written from their callers in 024 (Negocio/Clases/CertificationAdapter.cs)
            _Ninguno
        }

        // Written from their callers in 024 (Negocio/Clases/CertificationAdapter.cs): the tax of a
        // VAT line's _Tipo, as the module maps it to the tax codes (0 VAT, 1 IGIC, 2 IPSI).
        public static class TipoIva
        {
            public const int _Normal = 0;
            public const int _Igic = 1;
            public const int _Ipsi = 2;
        }

        public partial class TipoIvaLinea : INotifyPropertyChanged
        {
            /// <summary>
            /// Read from the global variable wl_factcom when each instance is constructed, so a
            /// later change to the variable does not reach lines that already exist.
            /// </summary>
            private bool _llFactCom = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factcom"));

            /// <summary>
            /// Read from the global variable wc_iva once per instance, at construction time.
            /// </summary>
            private string _lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

            private string _cCodigo = "";

            private string _cNombre = "";

            /// <summary>
            /// Account codes for this VAT type; they start empty and _Clonar copies them as they
            /// are.
            /// </summary>
            private string _cCta_Iv_Sop = "";

            private string _cCta_Iv_Rep = "";

            private string _cCta_Re_Sop = "";

            private string _cCta_Re_Rep = "";

            private string _cCta_Iv_Sop_Nodeduc = "";

            private string _cSerieOrdSopor = "";

            public string _Cta_Re_Rep
            {
                get
                {
                    return _cCta_Re_Rep;
                }
                set
                {
                    _cCta_Re_Rep = value;
                }
            }

            public string _Cta_Iv_Sop_Nodeduc
            {
                get
                {
                    return _cCta_Iv_Sop_Nodeduc;
                }
                set
                {
                    _cCta_Iv_Sop_Nodeduc = value;
                }
            }

            public string _SerieOrdSopor
            {
                get
                {
                    return _cSerieOrdSopor;
                }
                set
                {
                    _cSerieOrdSopor = value;
                }
            }

            public bool _EsIvaCEE
            {
                get
                {
                    return _lEsIvaCEE;
                }
                set
                {
                    _lEsIvaCEE = value;
                }
            }

            public bool _Prorrata_IvaNoDeduc
            {
                get
                {
                    return _lProrrata_IvaNoDeduc;
                }
                set
                {
                    _lProrrata_IvaNoDeduc = value;
                }
            }

            public int _Tipo
            {
                get
                {
                    return _nTipo;
                }
                set
                {
                    _nTipo = value;
                }
            }

            /// <summary>
            /// The generator is required: _Recalcular_Linea reads its currency decimals through
            /// this reference, so a null generator fails with NullReferenceException on the first
            /// recalculation.
            /// </summary>
            public TipoIvaLinea(IAsientosFacturasGenerador toAsientosFacturasGenerador)
            {
                _CabecAsiFactGen = toAsientosFacturasGenerador;
            }

            /// <summary>
            /// Builds a new line on the same generator reference and assigns the backing fields
            /// directly in the initializer, so no property setter or its side effects run while
            /// copying; only the generator itself is shared, not duplicated.
            /// </summary>
            public TipoIvaLinea _Clonar()
            {
                return new TipoIvaLinea(_CabecAsiFactGen)
                {
                    _cCodigo = _cCodigo,
                    _cNombre = _cNombre,
                    _nBase = _nBase,
                    _nPrcIva = _nPrcIva,
                    _nTotalIva = _nTotalIva,
                    _nPrcRecEquiv = _nPrcRecEquiv,
                    _nTotalRecEquiv = _nTotalRecEquiv,
                    _nTotalIvaIncluido = _nTotalIvaIncluido,
                    _nImpIvaInc_Auxi = _nImpIvaInc_Auxi,
                    _lNoRecalcularLinea = _lNoRecalcularLinea,
                    _lPermitirActTotalIvaCompras = _lPermitirActTotalIvaCompras,
                    _lIvaExento = _lIvaExento,
                    _lIvaServicios = _lIvaServicios,
                    _lIva0 = _lIva0,
                    _cCta_Iv_Sop = _cCta_Iv_Sop,
                    _cCta_Iv_Rep = _cCta_Iv_Rep,
                    _cCta_Re_Sop = _cCta_Re_Sop,
                    _cCta_Re_Rep = _cCta_Re_Rep,
                    _cCta_Iv_Sop_Nodeduc = _cCta_Iv_Sop_Nodeduc,
                    _cSerieOrdSopor = _cSerieOrdSopor,
                    _lEsIvaCEE = _lEsIvaCEE,
                    _lProrrata_IvaNoDeduc = _lProrrata_IvaNoDeduc,
                    _nTipo = _nTipo
                };
            }

            /// <summary>
            /// Unless _NoRecalcularLinea is set, VAT and surcharge are base times percentage over
            /// 100, rounded to the generator currency's decimals. For example, base 123.45 at 21%
            /// gives 25.9245, stored as 25.92 with two decimals. The surcharge goes through the
            /// _TotalRecEquiv property while VAT is written to the field.
            /// </summary>
            public void _Recalcular_Linea()
            {
                if (!_NoRecalcularLinea)
                {
                    _nTotalIva = FUNCTIONS._Round(_nBase * _nPrcIva / 100m, _CabecAsiFactGen._oDivisa._Decimales);
                    _TotalRecEquiv = FUNCTIONS._Round(_nBase * _nPrcRecEquiv / 100m, _CabecAsiFactGen._oDivisa._Decimales);
                }
            }
        }

        /// <summary>
        /// Counterpart line of an invoice entry, bound to the UI through INotifyPropertyChanged,
        /// that wraps one AsientosLinea and keeps it in step with the account, amount and plans
        /// entered here.
        /// </summary>
        public class ContraPartidaLinea : INotifyPropertyChanged
        {
            /// <summary>
            /// True only while the _Cuenta setter assigns the account to the entry line; during
            /// that window _PlanCompleto1 and _PlanCompleto2 return an empty string.
            /// </summary>
            private bool _lCargandoCuenta;

            private AsientosLinea _oAsientoLinea;

            private string _cCuenta = "";

            private string _cNombre = "";

            private decimal _nImporte;

            private bool _lSuplido;

            /// <summary>
            /// Two spaces is the blank plan code, the same value the plan setters substitute for
            /// null.
            /// </summary>
            private string _cPlan1 = new string(' ', 2);

            private string _cNombrePlan1 = "";

            private string _cPlan2 = new string(' ', 2);

            private string _cNombrePlan2 = "";

            [Obsolete("Obsoleto.")]
            private Dictionary<string, BindingList<SecundariaLinea>> _oDicNivelesPlan;

            [Obsolete("Obsoleto.")]
            public BindingList<SecundariaLinea> _Secundarias;

            /// <summary>
            /// Level totals kept only through their properties; nothing in this class recomputes
            /// them.
            /// </summary>
            protected decimal _nTotalSecundariasNiv1;

            protected decimal _nTotalSecundariasNiv2;

            private string _cPlanActivo = "  ";

            protected string _cAlmacen = "";

            public bool _lNoRecalcularTotalesNiveles;

            public IAsientosFacturasGenerador _CabecAsiFactGen;

            /// <summary>
            /// Standard suplidos account from the global variable wc_ctasuplidos; when the company
            /// works with suplidos, it and any account entered must have at least three characters,
            /// because both are cut with Substring(0, 3).
            /// </summary>
            private string _lcCuentaSuplidosStandar = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctasuplidos"));

            private bool _llSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));

            private int _lnDecimalesMonEmpresa = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

            /// <summary>
            /// Full account length, used by the _Cuenta setter to expand a shorthand with a dot to
            /// a complete code.
            /// </summary>
            private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

            private int _lnAlmacen = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_almacen));

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Raises PropertyChanged for the given name; with no subscriber nothing happens.
            /// </summary>
            protected void NotifyPropertyChanged(string tcNombrePropiedad)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(tcNombrePropiedad));
                }
            }

            /// <summary>
            /// Setting an account validates it against CUENTAS, pushes it with warehouse and plans
            /// to the entry line, decides the suplido flag and may prefill the amount.
            /// </summary>
            public string _Cuenta
            {
                get
                {
                    return _cCuenta;
                }
                set
                {
                    string lcCuentaAnterior = _cCuenta;
                    string lcCuentaNueva = value;
                    // Expansion applies only to a non-blank value shorter than the account length
                    // with a dot after the first character; IndexOf > 0 leaves a leading dot
                    // unexpanded.
                    if (!string.IsNullOrWhiteSpace(lcCuentaNueva) && lcCuentaNueva.Length < _lnDigitos && lcCuentaNueva.IndexOf('.') > 0)
                    {
                        lcCuentaNueva = FUNCTIONS._Punto_Por_Ceros(lcCuentaNueva.Trim(), _lnDigitos);
                    }

                    // Assigning the current account again does nothing: no lookup, no reset of the
                    // entry line.
                    if (!(lcCuentaNueva == lcCuentaAnterior))
                    {
                        // A blank account is ignored silently; the previous account stays and no
                        // error is raised.
                        if (!string.IsNullOrWhiteSpace(lcCuentaNueva))
                        {
                            // The field takes the new code before the query, because the WHERE
                            // value is read from it; it is restored if the account does not exist.
                            _cCuenta = lcCuentaNueva;
                            string[] tcColumnasSelect = new string[2]
                            {
                                "CODIGO",
                                "NOMBRE"
                            };
                            string[] tcColumnasWhere = new string[1]
                            {
                                "CODIGO"
                            };
                            object[] tcValoresWhere = new string[1] { _cCuenta };
                            // The account exists only if the returned codigo is non-blank;
                            // otherwise the message goes to the generator's _Error_Message and the
                            // old account is put back instead of throwing.
                            Dictionary<string, object> loValores = DB.SQLValor("CUENTAS", tcColumnasWhere, tcValoresWhere, tcColumnasSelect, "GESTION");
                            _cNombre = Convert.ToString(loValores["nombre"]);
                            if (string.IsNullOrWhiteSpace(Convert.ToString(loValores["codigo"])))
                            {
                                _CabecAsiFactGen._Error_Message = "La cuenta contable introducida no existe.";
                                _cCuenta = lcCuentaAnterior;
                            }
                            else
                            {
                                // Warehouse and plans are copied before the account is set on the
                                // entry line; these casts need the concrete
                                // AsientosFacturasGenerador, and any other implementation of the
                                // interface throws InvalidCastException.
                                _AsientoLinea._Almacen = ((AsientosFacturasGenerador)_CabecAsiFactGen)._Almacen;
                                _AsientoLinea._FacturaPlanes = ((AsientosFacturasGenerador)_CabecAsiFactGen)._FacturaPlanes;
                                _lCargandoCuenta = true;
                                _AsientoLinea._Cuenta = lcCuentaNueva;
                                _lCargandoCuenta = false;
                                _AsientoLinea._Definicion = _Nombre;
                                // A line counts as suplido when the company works with suplidos
                                // and the first three digits match the standard suplidos account;
                                // this writes the field directly, bypassing the _Suplido setter's
                                // checks and recalculation.
                                _lSuplido = EW_GLOBAL._Empresa._TrabajaSuplidos && lcCuentaNueva.Substring(0, 3) == _lcCuentaSuplidosStandar.Substring(0, 3);
                                // Only an empty amount in AsientoDirecto mode on a non-suplido
                                // line is prefilled with base before prompt-payment plus
                                // non-subject VAT minus existing counterparts. For example, 1000 +
                                // 50 - 600 gives 450, set through _Importe so the debit or credit
                                // side and the totals update.
                                if (_Importe == 0m && _CabecAsiFactGen._ModoGenerador == ModoGenerador.AsientoDirecto && !_lSuplido)
                                {
                                    _Importe = _CabecAsiFactGen._TotalBaseAntesPP + ((AsientosFacturasGenerador)_CabecAsiFactGen)._TotalIVANoSujeto - _CabecAsiFactGen._TotalContrapartidas;
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// The entry line is created lazily on the generator's temporary entry, and each read
            /// copies the generator's current currency and exchange rate into it, so callers always
            /// see those in step.
            /// </summary>
            public AsientosLinea _AsientoLinea
            {
                get
                {
                    if (_oAsientoLinea == null)
                    {
                        _oAsientoLinea = new AsientosLinea(((AsientosFacturasGenerador)_CabecAsiFactGen)._AsientoTemporal);
                    }

                    if (_oAsientoLinea._Divisa != _CabecAsiFactGen._Divisa)
                    {
                        _oAsientoLinea._Divisa = _CabecAsiFactGen._Divisa;
                    }

                    if (_oAsientoLinea._Cambio != _CabecAsiFactGen._Cambio)
                    {
                        _oAsientoLinea._Cambio = _CabecAsiFactGen._Cambio;
                    }

                    return _oAsientoLinea;
                }
                // The sync runs on the instance being replaced; the incoming value is only synced
                // on the next read, and a null value makes the next read create a fresh line.
                set
                {
                    if (_oAsientoLinea == null)
                    {
                        _oAsientoLinea = new AsientosLinea(((AsientosFacturasGenerador)_CabecAsiFactGen)._AsientoTemporal);
                    }
                    if (_oAsientoLinea._Divisa != _CabecAsiFactGen._Divisa)
                    {
                        _oAsientoLinea._Divisa = _CabecAsiFactGen._Divisa;
                    }
                    if (_oAsientoLinea._Cambio != _CabecAsiFactGen._Cambio)
                    {
                        _oAsientoLinea._Cambio = _CabecAsiFactGen._Cambio;
                    }
                    _oAsientoLinea = value;
                }
            }

            public string _Nombre
            {
                get
                {
                    return _cNombre;
                }
            }

            /// <summary>
            /// Each real change is written to one side of the entry line with the other side
            /// zeroed, then the generator's totals are recomputed; assigning the same amount does
            /// nothing.
            /// </summary>
            public decimal _Importe
            {
                get
                {
                    return _nImporte;
                }
                set
                {
                    if (_nImporte != value)
                    {
                        _nImporte = value;
                        // A customer party puts the amount in credit and any other party in debit,
                        // using the currency columns when the entry is multi-currency. For
                        // example, 100 on a customer invoice gives Haber 100 and Debe 0.
                        if (_AsientoLinea._oAsiento._EsCliente(_CabecAsiFactGen._CliPro))
                        {
                            if (_AsientoLinea._oAsiento._Multidivisa)
                            {
                                _AsientoLinea._HaberDiv = _Importe;
                                _AsientoLinea._DebeDiv = 0m;
                            }
                            else
                            {
                                _AsientoLinea._Haber = _Importe;
                                _AsientoLinea._Debe = 0m;
                            }
                        }
                        else if (_AsientoLinea._oAsiento._Multidivisa)
                        {
                            _AsientoLinea._DebeDiv = _Importe;
                            _AsientoLinea._HaberDiv = 0m;
                        }
                        else
                        {
                            _AsientoLinea._Debe = _Importe;
                            _AsientoLinea._Haber = 0m;
                        }

                        // Counterpart totals are recomputed on every change; a suplido line also
                        // needs the generator's full totals, since it affects more than the
                        // counterpart sum.
                        _CabecAsiFactGen._ContraPartidas_Calcular_Total();
                        if (_Suplido)
                        {
                            _CabecAsiFactGen._Recalcular_Totales();
                        }
                    }
                }
            }

            /// <summary>
            /// Reads and writes the backing entry line field directly rather than through
            /// _AsientoLinea, so no lazy creation happens; before the entry line exists this throws
            /// NullReferenceException. Null is stored as two spaces.
            /// </summary>
            public string _Plan1
            {
                get
                {
                    return _oAsientoLinea._PlanContable1;
                }
                set
                {
                    if (value == null)
                    {
                        value = new string(' ', 2);
                    }

                    _oAsientoLinea._PlanContable1 = value;
                }
            }

            /// <summary>
            /// Returns an empty string while the account is being loaded, so bindings that read it
            /// during that step see no full plan.
            /// </summary>
            public string _PlanCompleto1
            {
                get
                {
                    if (_lCargandoCuenta)
                    {
                        return "";
                    }

                    return _oAsientoLinea._PlanContable1Completo;
                }
                set
                {
                    if (value == null)
                    {
                        value = new string(' ', 2);
                    }

                    _oAsientoLinea._PlanContable1Completo = value;
                }
            }

            public string _NombrePlan1
            {
                get
                {
                    return _cNombrePlan1;
                }
            }

            public string _Plan2
            {
                get
                {
                    return _oAsientoLinea._PlanContable2;
                }
                set
                {
                    if (value == null)
                    {
                        value = new string(' ', 2);
                    }

                    _oAsientoLinea._PlanContable2 = value;
                }
            }

            /// <summary>
            /// Same rule as _PlanCompleto1 for the second plan: empty while loading the account,
            /// two spaces for null.
            /// </summary>
            public string _PlanCompleto2
            {
                get
                {
                    if (_lCargandoCuenta)
                    {
                        return "";
                    }

                    return _oAsientoLinea._PlanContable2Completo;
                }
                set
                {
                    if (value == null)
                    {
                        value = new string(' ', 2);
                    }

                    _oAsientoLinea._PlanContable2Completo = value;
                }
            }

            /// <summary>
            /// A change is applied only when there is an account,
            /// CONTABILIDAD._EsCuentaSuplidosPermitida allows it and the value differs. The change
            /// is then written to the entry line and totals are recomputed; any other assignment is
            /// ignored without error.
            /// </summary>
            public bool _Suplido
            {
                get
                {
                    return _lSuplido;
                }
                set
                {
                    if (!string.IsNullOrWhiteSpace(_cCuenta) && CONTABILIDAD._EsCuentaSuplidosPermitida(_cCuenta) && value != _lSuplido)
                    {
                        _oAsientoLinea._Suplido = value;
                        _lSuplido = value;
                        _CabecAsiFactGen._Recalcular_Totales();
                    }
                }
            }

            public string _NombrePlan2
            {
                get
                {
                    return _cNombrePlan2;
                }
            }

            [Obsolete("Obsoleto.")]
            public Dictionary<string, BindingList<SecundariaLinea>> _DicNivelesPlanes
            {
                get
                {
                    return _oDicNivelesPlan;
                }
                set
                {
                    _oDicNivelesPlan = value;
                }
            }

            /// <summary>
            /// Plan currently selected for the line; defaults to two spaces, the blank plan code.
            /// </summary>
            public string _PlanActivo
            {
                get
                {
                    return _cPlanActivo;
                }
                set
                {
                    _cPlanActivo = value;
                }
            }

            public decimal _TotalSecundariasNiv1
            {
                get
                {
                    return _nTotalSecundariasNiv1;
                }
                set
                {
                    _nTotalSecundariasNiv1 = value;
                }
            }

            public decimal _TotalSecundariasNiv2
            {
                get
                {
                    return _nTotalSecundariasNiv2;
                }
                set
                {
                    _nTotalSecundariasNiv2 = value;
                }
            }

            public string _Almacen
            {
                get
                {
                    return _cAlmacen;
                }
                set
                {
                    _cAlmacen = value;
                }
            }

            /// <summary>
            /// Only stores the generator; the entry line is created on first access through
            /// _AsientoLinea.
            /// </summary>
            public ContraPartidaLinea(IAsientosFacturasGenerador toAsientosFacturasGenerador)
            {
                _CabecAsiFactGen = toAsientosFacturasGenerador;
            }

            /// <summary>
            /// Returns 0 for any input.
            /// </summary>
            [Obsolete("Método obsoleto.")]
            public int _Numero_Cuentas_Nivel2(string tcPlan, string tcCuentaNiv1)
            {
                return 0;
            }

            /// <summary>
            /// Has an empty body; calling it changes nothing.
            /// </summary>
            [Obsolete("Método obsoleto.")]
            public void _Niveles_Recalcular_ImporteNivel1(string tcCuentaNiv1, BindingList<SecundariaLinea> toLstNiveles)
            {
            }
        }

        /// <summary>
        /// Plain holder of a secondary-account split with two levels; its name properties have no
        /// setter here and their fields are never assigned, so they always read as empty.
        /// </summary>
        [Obsolete("Clase obsoleta.")]
        public class SecundariaLinea
        {
            public ContraPartidaLinea _LiniaContraPartida;

            public IAsientosFacturasGenerador _CabecAsiFactGen;

            public bool _lEditando;

            private decimal _nPorcentaje;

            private string _cCuentaSecNiv1 = "";

            private string _cNombreSecNiv1 = "";

            private decimal _nImporteNiv1;

            private string _cCuentaSecNiv2 = "";

            private string _cNombreSecNiv2 = "";

            private decimal _nImporteNiv2;

            private string _cCuentaSecNiv1_Oculta = "";

            public string _CuentaSecNiv1
            {
                get
                {
                    return _cCuentaSecNiv1;
                }
                set
                {
                    _cCuentaSecNiv1 = value;
                }
            }

            public string _NombreSecNiv1
            {
                get
                {
                    return _cNombreSecNiv1;
                }
            }

            public decimal _ImporteNiv1
            {
                get
                {
                    return _nImporteNiv1;
                }
                set
                {
                    _nImporteNiv1 = value;
                }
            }

            public string _CuentaSecNiv2
            {
                get
                {
                    return _cCuentaSecNiv2;
                }
                set
                {
                    _cCuentaSecNiv2 = value;
                }
            }

            public string _NombreSecNiv2
            {
                get
                {
                    return _cNombreSecNiv2;
                }
            }

            public decimal _ImporteNiv2
            {
                get
                {
                    return _nImporteNiv2;
                }
                set
                {
                    _nImporteNiv2 = value;
                }
            }

            public string _CuentaSecNiv1_Oculta
            {
                get
                {
                    return _cCuentaSecNiv1_Oculta;
                }
                set
                {
                    _cCuentaSecNiv1_Oculta = value;
                }
            }

            /// <summary>
            /// Stored as given, with no range check on the percentage.
            /// </summary>
            public decimal _Porcentaje
            {
                get
                {
                    return _nPorcentaje;
                }
                set
                {
                    _nPorcentaje = value;
                }
            }

            /// <summary>
            /// Links the split to the generator and to the counterpart line it belongs to; neither
            /// reference is checked for null.
            /// </summary>
            public SecundariaLinea(IAsientosFacturasGenerador toAsientosFacturasGenerador, ContraPartidaLinea toLiniaContraPartida)
            {
                _CabecAsiFactGen = toAsientosFacturasGenerador;
                _LiniaContraPartida = toLiniaContraPartida;
            }
        }
    }
}
