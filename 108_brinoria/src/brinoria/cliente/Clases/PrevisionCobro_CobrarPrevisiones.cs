/*
 * Validates a selection of PrevisionCobro records and posts them to the accounts as Asientos
 * entries, reporting problems through _ErrorMessage and a false return. EstablecerElementos stores
 * the selection, runs the shared checks in ComprobacionesPrevias and builds a summary _Prevision
 * from it. CobrarPrevisiones runs the same checks again, rejects a closed month, then groups the
 * selection by each record's exchange rate and builds, saves and cross-references one entry per
 * group. When the save fails, that group's records are reset and saved back. Optional
 * exchange-difference entries are produced per group. The caller sets _Cambio, _Banco,
 * _FechaAsiento and _ContabilizarDiferenciasCambio before calling CobrarPrevisiones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.cliente.Clases
{
    public sealed class PrevisionCobro_CobrarPrevisiones
    {
        public PrevisionCobro _Prevision { get; private set; }
        public List<PrevisionCobro> _PrevisionesSeleccionadas { get; private set; } = new List<PrevisionCobro>();
        public decimal _Cambio { get; set; }
        public bool _ContabilizarDiferenciasCambio { get; set; }
        /// <summary>
        /// Read once, when the instance is built. When true, lines left with an empty _Referencia
        /// after saving get the entry number as their reference.
        /// </summary>
        private readonly bool _llNumasiref = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_numasiref"));

        private readonly string _Divisa = "";
        /// <summary>
        /// These global values are copied when the instance is created, so later changes to the
        /// globals are not seen by this object.
        /// </summary>
        private readonly string _MonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim();
        private readonly string _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private readonly string _CajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
        private readonly string _Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();

        private string _Cliente = "";

        public string _ErrorMessage { get; set; } = "";
        public DateTime _FechaAsiento { get; set; } = DateTime.Today;
        public string _Banco { get; set; } = "";
        public string _Operario { get; set; } = "";
        public string _Fpago { get; set; } = "";

        /// <summary>
        /// Only reachable through the divisa constructor, so every instance is created with a
        /// caller-supplied currency.
        /// </summary>
        private PrevisionCobro_CobrarPrevisiones() { }

        public PrevisionCobro_CobrarPrevisiones(string divisa) : this()
        {
            _Divisa = divisa;
        }

        /// <summary>
        /// The list is stored before the checks run, so it is kept even when this returns false; in
        /// that case _Prevision is left as it was. _Cambio and _BancoPrevisto come from the last
        /// record. _Cliente is cleared when the clients differ. Example: clients A, A, B give A,
        /// then A, then "" because B differs.
        /// </summary>
        public bool EstablecerElementos(List<PrevisionCobro> previsionesSeleccionadas)
        {
            _PrevisionesSeleccionadas = previsionesSeleccionadas;

            if (!ComprobacionesPrevias())
            {
                return false;
            }

            _Prevision = new PrevisionCobro
            {
                _Divisa = _Divisa
            };

            // With one record the result equals what the loop would produce; the loop also covers
            // that case.
            if (previsionesSeleccionadas.Count == 1)
            {
                _Cliente = previsionesSeleccionadas[0]._Cliente;
                _Prevision._Cambio = previsionesSeleccionadas[0]._Cambio;
                _Prevision._BancoPrevisto = previsionesSeleccionadas[0]._BancoPrevisto;
            }
            else
            {
                for (int i = 0; i < previsionesSeleccionadas.Count; i++)
                {
                    if (i == 0)
                    {
                        _Cliente = previsionesSeleccionadas[i]._Cliente;
                    }
                    else if (_Cliente != previsionesSeleccionadas[i]._Cliente)
                    {
                        _Cliente = "";
                    }

                    _Prevision._Cambio = previsionesSeleccionadas[i]._Cambio;
                    _Prevision._BancoPrevisto = previsionesSeleccionadas[i]._BancoPrevisto;
                }
            }

            _Prevision._Cliente = _Cliente;
            return true;
        }

        /// <summary>
        /// Returns false with _ErrorMessage set, posting nothing, when the checks fail or the date
        /// is in a closed month. Otherwise it returns the AND of every group's _Contabilizar
        /// results; an entry whose _Save fails is reported by message box only.
        /// </summary>
        public bool CobrarPrevisiones()
        {
            if (!ComprobacionesPrevias())
            {
                return false;
            }

            // Comprobación de si se intenta crear el cobro en un mes cerrado
            if (FechaEnMesCerrado())
            {
                _ErrorMessage = "La fecha de cobro de la previsión (asiento de cobro) pertenece a un mes cerrado." + Environment.NewLine
                    + "La fecha no es válida.";

                return false;
            }

            decimal lnAmount = 0;
            decimal lnValueToCash = 0;
            bool lbReturn = true;

            //En primera instancia se agrupan por cambio de documento y cambio de cobro, de esta manera solo se tratan los importes de las previsiones que tienen el mismo cambio -->creacion de previsión
            //y el mismo cambio del cobro (registro de previsión).
            foreach (var group in _PrevisionesSeleccionadas.AsEnumerable().GroupBy(loRow => new { lnCambioCobro = _Cambio, lnCambioPrevision = loRow._Cambio }).Select(g => new { Key = g.Key, Elements = g }))
            {
                // One entry per group. The group key pairs _Cambio, which is the same for every
                // row, with the record's own _Cambio. So rates 1.10, 1.10 and 1.20 give two groups
                // and two entries.
                Asientos loAsiento = new Asientos(_Empresa, _FechaAsiento, eTipoOrigenAsiento.Defecto)
                {
                    _Divisa = _Divisa
                };
                List<PrevisionCobro> lCobrosConMismoCambio = group.Elements.ToList();

                int lnContPrevisiones = 0; //Contador
                int lnNumPrevisiones = lCobrosConMismoCambio.Count;

                // The two flags below are passed to _Contabilizar. lbMismoCliente stays false for
                // a single-record group, because it is only worked out when there is more than
                // one.
                bool lbUltimaFila = false;
                bool lbMultiplesPrevisiones = false;
                bool lbMismoCliente = false;
                bool lbGrupoOk = true;

                lbMultiplesPrevisiones = !(lnNumPrevisiones == 1);

                if (lnNumPrevisiones > 1)
                {
                    // Mirar si todas las previsiones son del mismo cliente
                    lbMismoCliente = lCobrosConMismoCambio.Select(c => c._Cliente).Distinct().Count() == 1;
                }

                List<IAsientosPrevisionesGeneradorLinea> lListaAsientos = new List<IAsientosPrevisionesGeneradorLinea>();
                // This constructor yields zero with a scale of one, that is 0.0.
                decimal lnTotalValCash = new decimal(0, 0, 0, false, 1);
                // Maps each non-bank line's _Asi to the _Referencia of the record being processed
                // when that line first appeared. Later records never overwrite an existing key.
                Dictionary<string, string> dictionaryAsi = new Dictionary<string, string>();
                foreach (var previsionDeGrupo in lCobrosConMismoCambio)
                {
                    // Written back into _Banco of every record in the group if the group's entry
                    // fails to save.
                    string lcBancoInicial = previsionDeGrupo._Banco;
                    lnContPrevisiones++;
                    // Messages from the record itself are switched off; its error text is shown by
                    // the message box below instead.
                    previsionDeGrupo._Mostrar_Mensajes = false;

                    lnValueToCash = previsionDeGrupo._EntregaDiv;
                    // A record whose client account does not exist adds no lines. It is still
                    // counted, added to the totals and can be the last row that triggers the save.
                    if (previsionDeGrupo._ExisteCuenta(previsionDeGrupo._Cliente))
                    {

                        // lbGrupoOk is combined with &=, so one failed posting stops the group's
                        // entry from being saved. Later previsions are still processed.
                        lbGrupoOk &= previsionDeGrupo._Contabilizar(_Banco, _FechaAsiento, lnValueToCash, _Cambio, loAsiento,
                            lbMultiplesPrevisiones, lbMismoCliente);
                    }

                    if (!string.IsNullOrWhiteSpace(previsionDeGrupo._Error_Message))
                    {
                        FUNCTIONS._MessageBox(previsionDeGrupo._Error_Message,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Asterisk,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1,
                            System.Windows.Forms.DialogResult.OK, true);
                    }

                    lnAmount += lnValueToCash;
                    lnTotalValCash += previsionDeGrupo._Importe;

                    // All records in the group add lines to the same loAsiento, so the entry is
                    // only checked and saved once the last record has been handled.
                    lbUltimaFila = lnContPrevisiones == lnNumPrevisiones;

                    // Can be null when no line uses _Banco. Excluding it leaves only the lines
                    // that receive record references in dictionaryAsi.
                    IAsientosLinea laAsientoBanco = loAsiento._Lineas.Where(la => la._Cuenta.Equals(_Banco)).FirstOrDefault();
                    var asientos = loAsiento._Lineas;
                    var lineas = new List<IAsientosLinea>();
                    lineas.Add(laAsientoBanco);
                    foreach (var linea in asientos.Except(lineas).ToList())
                    {
                        if (!dictionaryAsi.Keys.Contains(linea._Asi))
                            dictionaryAsi.Add(linea._Asi, previsionDeGrupo._Referencia);
                    }

                    if (lbUltimaFila)
                    {
                        lbReturn &= lbGrupoOk;
                        if (lbGrupoOk)
                        {
                            //Comprobamos importes en moneda empresa, si pasa a ser desequilibrado en moneda empresa hacemos la regularización
                            if (loAsiento._Lineas.Count > 2 && _Cambio != 1)
                            {
                                revisarDescuadreAsientoEnMonedaEmpresa(loAsiento);
                            }

                            if (!loAsiento._Save())
                            {
                                // Adds a full stop only when the message lacks one. Example: "Sin
                                // saldo" becomes "Sin saldo."; a null message shows just ".".
                                string lcPuntuacion = (loAsiento._Mensaje_Error ?? "").Trim().EndsWith(".") ? "" : ".";
                                lcPuntuacion = loAsiento._Mensaje_Error + lcPuntuacion;
                                FUNCTIONS._MessageBox("No se ha contabilizado la previsión. " + Environment.NewLine + lcPuntuacion
                                    , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);

                                // Undoes the posting state of every record in the group, not only
                                // the one that failed. Each record is refreshed, then saved.
                                foreach (PrevisionCobro loPrevisionCobro in lCobrosConMismoCambio)
                                {
                                    loPrevisionCobro._Asiento = false;
                                    loPrevisionCobro._Fecha_Cobro = null;
                                    loPrevisionCobro._Asi = "";
                                    loPrevisionCobro._Banco = lcBancoInicial;
                                    loPrevisionCobro._Refresh();
                                    loPrevisionCobro._Save();
                                }
                            }
                            else
                            {
                                loAsiento._Save();
                                int count = 0;
                                foreach (KeyValuePair<string, string> item in dictionaryAsi)
                                {
                                    IAsientosLinea laAsientoBancoCobrada = loAsiento._Lineas.Where(la => la._Asi.Equals(item.Key)).FirstOrDefault();
                                    laAsientoBancoCobrada._Referencia = item.Value;
                                    // A record with no reference falls back to the entry number
                                    // only while the global flag is on.
                                    if (_llNumasiref && string.IsNullOrWhiteSpace(laAsientoBancoCobrada._Referencia))
                                    {
                                        laAsientoBancoCobrada._Referencia = loAsiento._Numero.ToString();
                                    }
                                    laAsientoBancoCobrada._Save();
                                    count++;
                                }
                                // With more than one referenced line, the bank line covers several
                                // records. Its single reference is then replaced with the entry
                                // number, or cleared when the flag is off. Example: references F1
                                // and F2 on two lines make count 2.
                                if (laAsientoBanco != null && !string.IsNullOrWhiteSpace(laAsientoBanco._Referencia) && count > 1)
                                {
                                    laAsientoBanco._Referencia = _llNumasiref ? loAsiento._Numero.ToString() :
                                        string.Empty;
                                    laAsientoBanco._Save();
                                }
                            }
                        }
                    }

                    // Runs per record, after the save step, and only for a foreign collection
                    // currency, a record rate different from _Cambio and the caller's flag. Lines
                    // build up in lListaAsientos, which is new for each group.
                    if (_Divisa != _MonedaEmpresa && _Cambio != previsionDeGrupo._Cambio && _ContabilizarDiferenciasCambio)
                    {
                        AsientosCobrosGeneradorLinea laDivCambioAux = new AsientosCobrosGeneradorLinea(new AsientosCobrosGenerador()
                        {
                            _Fecha = _FechaAsiento
                        });
                        previsionDeGrupo._GeneraDiferenciasCambio(_FechaAsiento, lnValueToCash, _Cambio, laDivCambioAux, lListaAsientos, true, lbUltimaFila);
                    }

                    if (lbUltimaFila)
                    {
                        // At most one exchange-difference entry per group, built from all the
                        // lines gathered for it and dated with _FechaAsiento.
                        if (lListaAsientos.Count > 0)
                        {
                            Asientos loAsientoDifCambio = CONTABILIDAD._AsientoDiferenciasCambio(lListaAsientos);
                            loAsientoDifCambio._Fecha = _FechaAsiento;
                            loAsientoDifCambio._Save();
                        }
                    }
                }
            }

            return lbReturn;
        }

        public bool FechaFueraDeEjercicio()
        {
            // True when _Fecha_Ejercicio rejects _FechaAsiento.
            return !FUNCTIONS._Fecha_Ejercicio(_FechaAsiento, true, false);
        }

        public bool FechaEnMesCerrado()
        {
            return FUNCTIONS._Comprovar_Mes_Cerrado(_FechaAsiento);
        }

        /// <summary>
        /// Unlike CobrarPrevisiones, this compares against EW_GLOBAL._Empresa._Moneda through
        /// dynamic rather than the cached _MonedaEmpresa. It ignores
        /// _ContabilizarDiferenciasCambio.
        /// </summary>
        public bool ContieneDiferenciasDeCambio()
        {
            // Comprobar si alguna de las prevision de la lista contiene alguna diferencia de cambio.
            // Para esto comprobamos si la divisa de la empresa es distinta a la divisa que estamos cobrando
            // y si alguna previsión tiene un cambio distinto al del cobro. Si se cumplen ambas comprobaciones
            // devolvemos true indicando que existen diferencias de cambio en la lista de previsiones.
            if (_Divisa != (dynamic)EW_GLOBAL._Empresa._Moneda && _PrevisionesSeleccionadas.Where(loRow => loRow._Cambio != _Cambio).Count() != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the debit-minus-credit gap to the first _Banco line. Example: debit 100.00 and
        /// credit 99.98 give 0.02; a bank credit of 50.00 becomes 50.02, while a bank debit of
        /// 60.00 would become 59.98. Either way the totals balance.
        /// </summary>
        private bool revisarDescuadreAsientoEnMonedaEmpresa(contabilidad.Asientos toAsiento)
        {
            if (toAsiento._TotalDebe == toAsiento._TotalHaber) //Es correcto en moneda extranjera
                return false;

            decimal lnUnidades = toAsiento._TotalDebe - toAsiento._TotalHaber; //Desajuste

            // Set before any adjustment, even when no bank line exists. In that case nothing is
            // moved, yet true is still returned.
            toAsiento._Conversion = false;

            var lDatos = toAsiento._Lineas.Where(lin => lin._Cuenta == _Banco).ToList();

            if (lDatos.Count > 0) //suma o resta el desajuste a la línea del asiento
            {
                if (lDatos[0]._Haber != 0)
                {
                    lDatos[0]._Haber += lnUnidades;
                }
                else if (lDatos[0]._Debe != 0)
                {
                    lDatos[0]._Debe += (-1 * lnUnidades);
                }
            }

            return true;
        }

        /// <summary>
        /// Stops at the first failing record. A negative full collection passes, for example amount
        /// -50 collected as -50. Only a positive amount partly collected with a negative delivery
        /// is rejected, for example 100 with -20.
        /// </summary>
        private bool ComprobacionesPrevias()
        {
            if (!ContieneElementos())
            {
                _ErrorMessage = "No se han seleccionado previsiones para realizar el cobro.";
                return false;
            }

            foreach (PrevisionCobro lPrevisionCobro in _PrevisionesSeleccionadas)
            {
                // Foreign currency compares the _Div amounts; the company currency compares
                // _Importe and _Entrega.
                if (_Divisa != (dynamic)EW_GLOBAL._Empresa._Moneda)//divisas
                {
                    if (lPrevisionCobro._ImporteDiv != lPrevisionCobro._EntregaDiv)
                    {
                        if (lPrevisionCobro._ImporteDiv > 0 && lPrevisionCobro._EntregaDiv < 0)
                        {
                            _ErrorMessage = "No se permite realizar un cobro parcial con importe negativo.";
                            return false;
                        }
                    }
                }
                else
                {
                    if (lPrevisionCobro._Importe != lPrevisionCobro._Entrega
                        && lPrevisionCobro._Importe > 0
                        && lPrevisionCobro._Entrega < 0)
                    {
                        _ErrorMessage = "No se permite realizar un cobro parcial con importe negativo.";
                        return false;
                    }
                }
            }

            return true;
        }

        private bool ContieneElementos()
        {
            // Null and empty lists are both treated as no selection.
            return _PrevisionesSeleccionadas != null && _PrevisionesSeleccionadas.Count > 0;
        }
    }
}
