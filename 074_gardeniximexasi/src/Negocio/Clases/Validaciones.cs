/*
 * Validates imported journal lines and account records before they are transferred into the
 * accounting product, and widens short account codes to the product's configured width.
 * _ValidaLinea runs either the blocking error checks or the warning checks on one line and joins
 * every non-empty message into one text. ValidarCuentas resets and then classifies each imported
 * account as Ok, Aviso or Error, recording error incidences in _IncidenciasCuentas.
 * _ValidarLongitudCuentas or ValidarCuentas must run before _AmpliarLongitudCuentas, because they
 * load the lenCuentas width that AmpliarCuenta pads codes to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;
using brinoria.interficies;

namespace gardenix.imexasi.Negocio.Clases
{
    public partial class ImportacionXDiario : IMethodFind, IEventos
    {
        public partial class Validaciones
        {
            /// <summary>
            /// Runs the error checks when toTipoValidacion is Error and the warning checks when it
            /// is Aviso; any other value runs nothing and returns an empty string. A check whose
            /// result is null or empty counts as a pass. For example, messages "A" and "B" come
            /// back as "A B".
            /// </summary>
            private string _ValidaLinea(ILineaAsiento loLin, AsientoFactura toAsientoFactura, TipoValidacion toTipoValidacion)
            {
                string lcMensaje = "";
                // Messages are collected first and joined at the end, so one line can report
                // several independent problems at once.
                List<string> laMensajes = new List<string>();
                if (toTipoValidacion == TipoValidacion.Error)
                {
                    //LONGITUD CUENTAS
                    lcMensaje = _ValidaLongitudCuentas(loLin);
                    if (!string.IsNullOrEmpty(lcMensaje))
                        laMensajes.Add(lcMensaje);

                    // Tax-rate, document and SII checks apply only to invoice entries, never to
                    // AsientoFactura.SinFactura.
                    if (toAsientoFactura != AsientoFactura.SinFactura)
                    {
                        //TPCIVA
                        lcMensaje = _ValidaTPCIVA(loLin);
                        if (!string.IsNullOrEmpty(lcMensaje))
                            laMensajes.Add(lcMensaje);

                        //DOCUMENTO
                        lcMensaje = _ValidaDocumento(loLin, toAsientoFactura);
                        if (!string.IsNullOrEmpty(lcMensaje))
                            laMensajes.Add(lcMensaje);

                        //ESTADO REGISTRO SII
                        lcMensaje = _ValidaEstadoSII(loLin);
                        if (!string.IsNullOrEmpty(lcMensaje))
                            laMensajes.Add(lcMensaje);

                    }

                    // The analytic check runs for every kind of entry, including SinFactura, but
                    // only when the importer works with analytic accounting.
                    if (_bTrabajaConAnalitica)
                    {
                        lcMensaje = _ValidaAnalitica(loLin);
                        if (!string.IsNullOrEmpty(lcMensaje))
                            laMensajes.Add(lcMensaje);
                    }
                }

                else if (toTipoValidacion == TipoValidacion.Aviso)
                {
                    // Warning checks do not stop the import; they tell the user what will be
                    // filled in or created automatically.
                    lcMensaje = _ValidaExisteCuenta(loLin);
                    if (!string.IsNullOrEmpty(lcMensaje))
                        laMensajes.Add(lcMensaje);

                    lcMensaje = _ValidaConcepto(loLin);
                    if (!string.IsNullOrEmpty(lcMensaje))
                        laMensajes.Add(lcMensaje);

                    lcMensaje = _ValidaAgrup(loLin);
                    if (!string.IsNullOrEmpty(lcMensaje))
                        laMensajes.Add(lcMensaje);

                    lcMensaje = _ValidaRetencionSoportada(loLin);
                    if (!string.IsNullOrEmpty(lcMensaje))
                        laMensajes.Add(lcMensaje);

                    lcMensaje = _ValidaIVAContrapartida(loLin);
                    if (!string.IsNullOrEmpty(lcMensaje))
                        laMensajes.Add(lcMensaje);

                    // Invoice-specific warnings apply only to entries that carry an invoice.
                    if (toAsientoFactura != AsientoFactura.SinFactura)
                    {
                        lcMensaje = _ValidaNumeroFactura(loLin, toAsientoFactura);
                        if (!string.IsNullOrEmpty(lcMensaje))
                            laMensajes.Add(lcMensaje);

                        // loLin is passed by reference, so if the callee replaces the line, the
                        // checks after it see the replacement; the caller's variable is not
                        // affected.
                        lcMensaje = _ValidaClaveTrascendencia(ref loLin, toAsientoFactura);
                        if (!string.IsNullOrEmpty(lcMensaje))
                            laMensajes.Add(lcMensaje);

                        lcMensaje = _ValidaTipoFactura(ref loLin, toAsientoFactura);
                        if (!string.IsNullOrEmpty(lcMensaje))
                            laMensajes.Add(lcMensaje);

                        lcMensaje = _ValidaDatosSII(ref loLin, toAsientoFactura);
                        if (!string.IsNullOrEmpty(lcMensaje))
                            laMensajes.Add(lcMensaje);
                    }
                }

                if (laMensajes.Count > 0)
                {
                    // Aggregate throws on an empty sequence, which is why the count is checked
                    // first.
                    return laMensajes.Aggregate((a, b) => a + " " + b);
                }

                return string.Empty;
            }


            /// <summary>
            /// Decides whether the line is subject to analytic rules, then checks the analytic
            /// codes. With _bTodaCuen set, applicability comes from _ImportarAnaliticaAsientos.
            /// Otherwise it comes from _AsignarCuentasPlanesAnaliticos and from whether the line
            /// carries any analytic code. A settings value not matched by a case leaves lb false,
            /// and nothing is reported.
            /// </summary>
            string _ValidaAnalitica(ILineaAsiento loLin)
            {
                bool lb;
                string lcMens = "";

                lb = false;

                if (_bTodaCuen)
                {
                    // True when an imported account with the same code has Plan1 filled in or has
                    // Plan2 empty.
                    bool lTodaCuenta = _oImportacionaXDiario._Cuentas.Where(loCuenta => loCuenta._Codigo == loLin._Cuenta && (!string.IsNullOrEmpty(loCuenta._Plan1) || string.IsNullOrEmpty(loCuenta._Plan2))).Count() > 0;

                    switch (_oImportacionaXDiario.ConfiguracionImportacion._ImportarAnaliticaAsientos)
                    {
                        case ImportarAnaliticaAsientos.SoloCuentasGrupos67:
                            // Covers accounts starting with 6 or 7, accounts whose ANALITICA flag
                            // is set in _Cuentas, and the lTodaCuenta case; for example, "6000001"
                            // qualifies on its first character alone.
                            lb = loLin._Cuenta.StartsWith("6") || loLin._Cuenta.StartsWith("7") || (_Cuentas.ContainsKey(loLin._Cuenta) && Convert.ToBoolean(_Cuentas[loLin._Cuenta]["ANALITICA"])) || lTodaCuenta;
                            break;

                        case ImportarAnaliticaAsientos.TodasCuentas:
                            lb = true;
                            break;
                    }
                }
                else
                {
                    // True when at least one of the four analytic codes on the line is non-blank
                    // after trimming.
                    bool llHayAnaliticaInformada = !string.IsNullOrEmpty(loLin._Plan1_Nivel1.Trim()) ||
                                                   !string.IsNullOrEmpty(loLin._Plan1_Nivel2.Trim()) ||
                                                   !string.IsNullOrEmpty(loLin._Plan2_Nivel1.Trim()) ||
                                                   !string.IsNullOrEmpty(loLin._Plan2_Nivel2.Trim());

                    switch (_oImportacionaXDiario.ConfiguracionImportacion._AsignarCuentasPlanesAnaliticos)
                    {
                        case AsignarCuentasPlanesAnaliticos.SoloCuentasGrupos67:
                            // Both conditions are needed; for example, "4300001" carrying analytic
                            // codes is not checked under this setting.
                            lb = (loLin._Cuenta.StartsWith("6") || loLin._Cuenta.StartsWith("7")) && (llHayAnaliticaInformada);
                            break;
                        case AsignarCuentasPlanesAnaliticos.TodasCuentas:
                            lb = llHayAnaliticaInformada;
                            break;
                        case AsignarCuentasPlanesAnaliticos.NoAsignarCuentas:
                            // Here an account flagged ANALITICA is checked even when the line
                            // carries no analytic codes.
                            lb = ((_Cuentas.ContainsKey(loLin._Cuenta) && Convert.ToBoolean(_Cuentas[loLin._Cuenta]["ANALITICA"]))) || llHayAnaliticaInformada;
                            break;
                    }
                }

                if (lb)
                {
                    // In single-level mode, a second-level code in either plan returns this
                    // message at once, so the length check below is skipped for that line.
                    if (_bUnicoNivel)
                    {
                        if (!string.IsNullOrEmpty(loLin._Plan1_Nivel2.Trim()) || !string.IsNullOrEmpty(loLin._Plan2_Nivel2.Trim()))
                        {
                            lcMens = string.Format("No se puede traspasar el asiento porque tiene informados dos niveles de analítica y en {0} solo se trabaja con un nivel, para poder traspasar el asiento debe desactivar en {0} la opción de trabajar con un solo nivel de analítica.", _cProducto);
                            return lcMens;
                        }
                    }

                    // Each trimmed code is compared with the destination width _nLenSecundar; for
                    // example, an 8-character code against a width of 6 produces the message.
                    if (loLin._Plan1_Nivel1.Trim().Length > _nLenSecundar ||
                        loLin._Plan1_Nivel2.Trim().Length > _nLenSecundar ||
                        loLin._Plan2_Nivel1.Trim().Length > _nLenSecundar ||
                        loLin._Plan2_Nivel2.Trim().Length > _nLenSecundar)
                    {
                        lcMens = string.Format("La longitud de alguno de sus códigos de información analítica tiene una longitud superior al campo destino de {0}", _cProducto);
                    }
                }
                return lcMens;
            }

            /// <summary>
            /// Busca las cuentas de IVA para comparar el tpc con el tpc del iva de la cuenta de IVA
            /// </summary>
            string _ValidaTPCIVA(ILineaAsiento loLin)
            {
                // Only lines whose account starts with the supported or charged VAT prefix are
                // checked. The expected rate comes first from _TiposIVA keyed by the exact
                // account, and otherwise from the first imported account with that code. lcMensaje
                // holds a hint pointing at the source of that rate, and it is shown only when the
                // rates differ.
                string lcMensaje = "";
                string lcMensaje2 = "";
                // -1 marks "no rate found", so a configured rate of 0 is still compared.
                decimal ldIVA = -1;
                if (loLin._Cuenta.StartsWith(_cCuentaIvaSoportado) || loLin._Cuenta.StartsWith(_cCuentaIvaRepercutido))
                {
                    if (_TiposIVA.ContainsKey(loLin._Cuenta))
                    {
                        ldIVA = Convert.ToDecimal(_TiposIVA[loLin._Cuenta]["IVA"]);
                        lcMensaje = string.Format("Revise la configuración de tipos de {0} de {1}", EW_GLOBAL._GetVariable("wc_iva"), _cProducto);
                    }
                    else
                    {
                        var cta = _oImportacionaXDiario._Cuentas.Where(loCuenta => loCuenta._Codigo == loLin._Cuenta).ToList();
                        if (cta.Count > 0)
                        {
                            ldIVA = cta.First()._PorcenIVA;
                            lcMensaje = "Revise los datos del fichero.";
                        }
                    }
                    if (ldIVA > -1)
                    {
                        // For example, a line at 21 against an expected 10 yields both rates
                        // formatted with the percentage mask, followed by the hint.
                        if (loLin._PorcenIVA != ldIVA)
                            lcMensaje2 = string.Format("El tipo impositivo ({0:" + _oMascaraPorcent._Mascara_Net + "}%) es diferente al del tipo de iva ({1: " + _oMascaraPorcent._Mascara_Net + "}%).{2} ", loLin._PorcenIVA, ldIVA, lcMensaje);
                    }
                }
                return lcMensaje2;
            }

            /// <summary>
            /// Same pattern as the VAT check, but for accounts starting with either surcharge
            /// prefix. The expected value comes from the RETENCION column of _TiposRetencion, or
            /// from the _PorcenIRPF of the first matching imported account. It is compared with the
            /// line's _PorcenIVA, and -1 again means no expected value.
            /// </summary>
            string _ValidaTPCRetencion(ILineaAsiento loLin)
            {
                string lcMensaje = "";
                decimal ldretencion = -1;
                if (loLin._Cuenta.StartsWith(_cCuentaRecargoSoportado) || loLin._Cuenta.StartsWith(_cCuentaRecargoRepercutido))
                {
                    if (_TiposRetencion.ContainsKey(loLin._Cuenta))
                    {
                        ldretencion = Convert.ToDecimal(_TiposRetencion[loLin._Cuenta]["RETENCION"]);
                    }
                    else
                    {
                        var cta = _oImportacionaXDiario._Cuentas.Where(loCuenta => loCuenta._Codigo == loLin._Cuenta).ToList();
                        if (cta.Count > 0)
                            ldretencion = cta.First()._PorcenIRPF;
                    }
                    if (ldretencion > -1)
                    {
                        if (loLin._PorcenIVA != ldretencion)
                        {
                            lcMensaje = string.Format("La retención ({0:" + _oMascaraPorcent._Mascara_Net + "}%) es diferente a la del tipo de retención ({1: " + _oMascaraPorcent._Mascara_Net + "}%) ", loLin._PorcenIVA, ldretencion);
                        }
                    }
                }
                return lcMensaje;
            }

            string _ValidaRetencionSoportada(ILineaAsiento loLin)
            {
                return "";
            }

            /// <summary>
            /// Reports an error when FUNCTIONS._Comprovar_Mes_Cerrado says the line's date falls in
            /// a closed month.
            /// </summary>
            string _ValidaMesCerrado(ILineaAsiento loLin)
            {
                string lcMensaje = "";
                if (FUNCTIONS._Comprovar_Mes_Cerrado(loLin._Fecha))
                {
                    lcMensaje = "La fecha se corresponde a un mes cerrado. Deberá desmarcar como cerrado el mes correspondiente al de la fecha del asiento.";
                }
                return lcMensaje;
            }

            /// <summary>
            /// Warns when the line's account, or its VAT counter-account, is listed in
            /// _ErrorCuentas. The counter-account is skipped when it is empty or "0". When both
            /// apply, the two texts are concatenated with no separator.
            /// </summary>
            string _ValidaExisteCuenta(ILineaAsiento loLin)
            {
                string lcMensaje = "";
                if (_ErrorCuentas.Contains(loLin._Cuenta))
                {
                    lcMensaje = "La cuenta contable se creará a partir de información en el asiento porque no se va a importar desde fichero de cuentas.";
                }
                if (!string.IsNullOrEmpty(loLin._ContraPartidaIVA) && loLin._ContraPartidaIVA != "0")
                {
                   if (_ErrorCuentas.Contains(loLin._ContraPartidaIVA)) 
                     lcMensaje += "La cuenta contable de contrapartida se creará a partir de información en el asiento porque no se va a importar desde fichero de cuentas.";
                }
                return lcMensaje;
            }

            /// <summary>
            /// A blank or whitespace-only unified concept is only a warning, because a default
            /// concept text is used instead.
            /// </summary>
            string _ValidaConcepto(ILineaAsiento loLin)
            {
                string lcMensaje = "";
                if (string.IsNullOrEmpty(loLin._ConceptoUnif.Trim()))
                {
                    lcMensaje = "El concepto está vacío, se informará el concepto como \"IMPORTADO SIN CONCEPTO\". ";
                }
                return lcMensaje;
            }

            /// <summary>
            /// The XOR reports only when exactly one of NIF and name is blank; both blank or both
            /// filled pass. The message names whichever field is missing.
            /// </summary>
            string _ValidaNifNombreRazonSocial(ILineaAsiento loLin)
            {
                string lcMensaje = "";
                string lcNif = loLin._TerNifUnif;
                string lcNomRazSoc = loLin._TerNomUnif;
                if (string.IsNullOrEmpty(lcNif.Trim()) ^ string.IsNullOrEmpty(lcNomRazSoc.Trim()))
                {
                    lcMensaje = string.Format("El campo {0} no esta informado.", string.IsNullOrEmpty(lcNif.Trim()) ? "NifTerceros" : "NombreRazonSocial");
                }
                return lcMensaje;
            }

            /// <summary>
            /// Same exactly-one-blank rule for the start and end numbers of a grouping range; a
            /// range with both ends, or with neither, passes.
            /// </summary>
            string _ValidaAgrup(ILineaAsiento loLin)
            {
                string lcMensaje = "";
                if (string.IsNullOrEmpty(loLin._NumIniAgrup.Trim()) ^ string.IsNullOrEmpty(loLin._NumFinAgrup.Trim()))
                {
                    lcMensaje = string.Format("El campo {0} no esta informado.", string.IsNullOrEmpty(loLin._NumIniAgrup.Trim()) ? "NumIniAgrup " : "NumFinAgrup");
                }
                return lcMensaje;
            }

            /// <summary>
            /// The main account must be between 7 and _nLenCuentas characters after trimming; for
            /// example, "43000" reports a length of 5. The counter-account is checked only against
            /// the upper limit. It is skipped when blank, "0" or "REGULARIZACI", ignoring case.
            /// </summary>
            string _ValidaLongitudCuentas(ILineaAsiento loLin)
            {
                string lcMensaje = "";
                if (loLin._Cuenta.Trim().Length < 7)
                {
                    lcMensaje = string.Format("La longitud de la cuenta ({0}) es inferior a 7. Revise los datos del fichero.", loLin._Cuenta.Trim().Length);
                }
                else if (loLin._Cuenta.Trim().Length > _nLenCuentas)
                {
                    lcMensaje = string.Format("La longitud de la cuenta ({0}) es superior a la longitud de destino ({1}). Amplíe el campo en {2}.", loLin._Cuenta.Trim().Length, _nLenCuentas, _cProducto);
                }
                if (!string.IsNullOrEmpty(loLin._ContraPartidaIVA.Trim()))
                {
                    if (loLin._ContraPartidaIVA.Trim() != "0" && loLin._ContraPartidaIVA.Trim().ToUpper() != "REGULARIZACI")
                    {
                        if (loLin._ContraPartidaIVA.Trim().Length > _nLenCuentas)
                        {
                            // Placeholder {3} adds a separating space only when a main-account
                            // message already exists.
                            lcMensaje += string.Format("{3}La longitud de la cuenta de contrapartida ({0}) es superior a la longitud de destino ({1}). Amplíe el campo en {2}.",
                                                        loLin._ContraPartidaIVA.Trim().Length,
                                                        _nLenCuentas,
                                                        _cProducto,
                                                        !string.IsNullOrEmpty(lcMensaje) ? " " : "");
                        }
                    }
                }
                return lcMensaje;
            }

            /// <summary>
            /// Compares the line date with the current exercise period returned by Periodos. A date
            /// before the start is always reported. A date after the end is reported here only when
            /// later entries are not allowed; otherwise _ValidaFechaFinalEjercicio handles it.
            /// </summary>
            string _ValidaFechasEjercicio(ILineaAsiento loLin)
            {
                string lcMensaje = "";
                PeriodoItem ejercicio;
                ejercicio = Periodos.Instancia.GetPeriodo(DB.Ejercicio_EW);
                if (ejercicio.PeriodoIni > loLin._Fecha)
                {
                    lcMensaje = "La fecha es anterior a la fecha definida para el ejercicio ({0}-{1}).";
                }
                else if (!_oImportacionaXDiario.ConfiguracionImportacion._ImportarAsientosPosteriores && ejercicio.PeriodoFin < loLin._Fecha)
                {
                    lcMensaje = "La fecha es posterior a la fecha final definida para el ejercicio ({0}-{1}).";
                }

                if (!string.IsNullOrEmpty(lcMensaje))
                {
                    // Both start and end dates fill the placeholders of whichever message was
                    // chosen.
                    lcMensaje = string.Format(lcMensaje, ejercicio.PeriodoIni.ToShortDateString(), ejercicio.PeriodoFin.ToShortDateString());
                }
                return lcMensaje;
            }

            /// <summary>
            /// Counterpart of _ValidaFechasEjercicio. It reports a date after the period end only
            /// when later entries are allowed, so a late date gets exactly one of the two messages
            /// depending on that setting.
            /// </summary>
            string _ValidaFechaFinalEjercicio(ILineaAsiento loLin)
            {
                string lcMensaje = "";
                PeriodoItem ejercicio;
                ejercicio = Periodos.Instancia.GetPeriodo(DB.Ejercicio_EW);
                if (_oImportacionaXDiario.ConfiguracionImportacion._ImportarAsientosPosteriores && ejercicio.PeriodoFin < loLin._Fecha)
                {
                    lcMensaje = "La fecha es posterior a la fecha final definida para el ejercicio ({0}-{1}). Si continua con el proceso se importará el asiento pero que no se tendrá en cuenta dicho asiento para cálculo de saldos de las cuentas, balances, etc del ejercicio.";
                }
                if (!string.IsNullOrEmpty(lcMensaje))
                {
                    lcMensaje = string.Format(lcMensaje, ejercicio.PeriodoIni.ToShortDateString(), ejercicio.PeriodoFin.ToShortDateString());
                }
                return lcMensaje;
            }


            /// <summary>
            /// Builds one incidence for a whole entry and appends it to _IncidenciasAsientos. The
            /// entry number and date come from the first line, and debit and credit are summed over
            /// all lines, so toLineas must not be empty because First throws otherwise. The line
            /// incidences list is attached as given.
            /// </summary>
            void _CreaIncidenciaAsiento(TipoValidacion toTipo, List<ILineaAsiento> toLineas, List<IncidenciaLineaAsiento> toIndidenciasLineas, string lcMensaje)
            {
                IncidenciaAsiento loLinAsiento = new IncidenciaAsiento();
                loLinAsiento._Descripcion = lcMensaje;
                loLinAsiento._TipoIncidencia = toTipo;
                loLinAsiento._Asiento = toLineas.First()._Asiento;
                loLinAsiento._Debe = toLineas.Sum(lin => lin._Debe);
                loLinAsiento._Haber = toLineas.Sum(lin => lin._Haber);
                loLinAsiento._Fecha = toLineas.First()._Fecha;
                loLinAsiento._IncidenciasLineasAsiento = toIndidenciasLineas;
                this._IncidenciasAsientos.Add(loLinAsiento);
            }

            /// <summary>
            /// Only builds the line incidence; the caller decides where to store it.
            /// </summary>
            IncidenciaLineaAsiento _CreaIncidenciaLinea(TipoValidacion toTipo, ILineaAsiento loLin, string lcMensaje)
            {
                return new IncidenciaLineaAsiento(loLin) { _Descripcion = lcMensaje, _TipoIncidencia = toTipo };
            }

            /// <summary>
            /// _ValidarLongitudCuentas only ever sets this to true and never clears it, so a true
            /// from an earlier call survives a later one.
            /// </summary>
            public bool _AmpliarLenCuentas { get; set; }

            /// <summary>
            /// Loads the account width into lenCuentas, then stops at the first code that is
            /// non-empty but shorter than that width. It looks first at imported account and
            /// surcharge codes, then at entry accounts and counter-accounts. Entry accounts count
            /// only from 7 characters, the minimum _ValidaLongitudCuentas accepts. For example,
            /// with a width of 9, "4300001" sets the flag.
            /// </summary>
            public bool _ValidarLongitudCuentas()
            {
                int iCuentaLength = 0;

                lenCuentas = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

                foreach (LineaCuenta loCuenta in _oImportacionaXDiario._Cuentas)
                {
                    iCuentaLength = loCuenta._Codigo.Trim().Length;
                    if ((iCuentaLength > 0 && iCuentaLength < lenCuentas))
                    {
                        _AmpliarLenCuentas = true;
                        break;
                    }

                    iCuentaLength = loCuenta._CuentaRecargo.Trim().Length;
                    if ((iCuentaLength > 0 && iCuentaLength < lenCuentas))
                    {
                        _AmpliarLenCuentas = true;
                        break;
                    }
                }

                if (!_AmpliarLenCuentas)
                {
                    foreach (LineaAsiento loCuenta in _oImportacionaXDiario._Asientos)
                    {
                        iCuentaLength = loCuenta._Cuenta.Trim().Length;
                        if ((iCuentaLength >= 7 && iCuentaLength < lenCuentas))
                        {
                            _AmpliarLenCuentas = true;
                            break;
                        }
                        iCuentaLength = loCuenta._ContraPartidaIVA.Trim().Length;
                        if ((iCuentaLength > 0 && iCuentaLength < lenCuentas))
                        {
                            _AmpliarLenCuentas = true;
                            break;
                        }
                    }
                }

                return _AmpliarLenCuentas;
            }

            /// <summary>
            /// Rewrites every account, surcharge, entry account and counter-account code in place,
            /// using the breakdown table CTA_DESG from the add-on database. It depends on
            /// lenCuentas having been loaded beforehand.
            /// </summary>
            public bool _AmpliarLongitudCuentas()
            {
                bool lRet = true;

                DataTable dt = new DataTable();

                // When the query fails, no code is changed; the method returns true either way.
                if (DB.SQLExec("Select codigo, desglose From " + DB.SQLDatabase(IMEXASI._NombreAddOn, "CTA_DESG"), ref dt, 0, false))
                {
                    foreach (LineaCuenta loCuenta in _oImportacionaXDiario._Cuentas)
                    {
                        loCuenta._Codigo = AmpliarCuenta(dt, loCuenta._Codigo);
                        loCuenta._CuentaRecargo = AmpliarCuenta(dt, loCuenta._CuentaRecargo);
                    }

                    foreach (LineaAsiento loCuenta in _oImportacionaXDiario._Asientos)
                    {
                        loCuenta._Cuenta = AmpliarCuenta(dt, loCuenta._Cuenta);
                        loCuenta._ContraPartidaIVA = AmpliarCuenta(dt, loCuenta._ContraPartidaIVA);
                    }
                }
                return lRet;
            }

            /// <summary>
            /// Inserts zeros at the breakdown position until the code reaches lenCuentas. For
            /// example, with a width of 9, "4300001" and a breakdown of 4 give "4300" + "00" +
            /// "001" = "430000001". Blank codes, codes already at full width and codes with no
            /// matching breakdown row come back unchanged.
            /// </summary>
            string AmpliarCuenta(DataTable cta_desg, string codigocuenta)
            {
                int iCuentaLength = codigocuenta.Trim().Length;
                int iDesgloseCuenta = 0;

                if (iCuentaLength > 0)
                {
                    // Requiring at least 5 characters keeps the 5-character Substring in
                    // GetDesgloseCuenta in range.
                    if (iCuentaLength < lenCuentas && codigocuenta.Length >= 5)
                    {
                        iDesgloseCuenta = GetDesgloseCuenta(cta_desg, codigocuenta);
                    }
                    if (iDesgloseCuenta > 0)
                        codigocuenta = codigocuenta.Substring(0, iDesgloseCuenta) + new string('0', lenCuentas - iCuentaLength) + codigocuenta.Substring(iDesgloseCuenta);
                }
                return codigocuenta;
            }

            /// <summary>
            /// Finds the longest matching prefix: it tries the first 5 characters, then 4, then 3.
            /// Among the rows for a matching prefix it takes the largest breakdown value, because
            /// of the descending sort. It returns 0 when no prefix matches, which makes
            /// AmpliarCuenta leave the code as it is.
            /// </summary>
            int GetDesgloseCuenta(DataTable cta_desg, string codigocuenta)
            {
                int iDesgloseCuenta = 0;

                var rows = cta_desg.Select("codigo = " + DB.SQLString(codigocuenta.Substring(0, 5), 0, ' ', false), "desglose DESC");
                if (rows.Count() > 0)
                    iDesgloseCuenta = Convert.ToInt16(rows[0]["desglose"]);
                else
                {
                    rows = cta_desg.Select("codigo = " + DB.SQLString(codigocuenta.Substring(0, 4), 0, ' ', false), "desglose DESC");
                    if (rows.Count() > 0)
                        iDesgloseCuenta = Convert.ToInt16(rows[0]["desglose"]);
                    else
                    {
                        rows = cta_desg.Select("codigo = " + DB.SQLString(codigocuenta.Substring(0, 3), 0, ' ', false), "desglose DESC");
                        if (rows.Count() > 0)
                            iDesgloseCuenta = Convert.ToInt16(rows[0]["desglose"]);
                    }
                }

                return iDesgloseCuenta;
            }

            /// <summary>
            /// Loads the account, secondary-code and NIF widths, then clears earlier account
            /// incidences so that results do not pile up across runs. Every account is processed
            /// even after a failure, and the result is false if any account has an error or a
            /// warning.
            /// </summary>
            bool ValidarCuentas()
            {
                bool lRet = true;

                lenCuentas = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
                lenSecundarias = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_secundarias));
                lenCif = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_cif));    // NIFs ampliado, EW_GLOBAL._Lencif no indica la longitud, es tema de validación del NIF mx

                this._IncidenciasCuentas.Clear();

                foreach (LineaCuenta loLin in _oImportacionaXDiario._Cuentas)
                {
                    // Resets the status so that a classification from an earlier run does not
                    // linger.
                    loLin._Validacion = TipoValidacion.Ok;

                    bool lbValido = this.ValidarErrores(loLin);
                    lRet &= lbValido;
                    if (!lbValido)
                    {
                        loLin._Validacion = TipoValidacion.Error;
                    }
                    else
                    {
                        // Warnings are checked only for accounts without errors; a false result
                        // marks the account Aviso and also makes the overall result false.
                        bool lbValidoWarning = ValidarWarnings(loLin, lbValido);
                        lRet &= lbValidoWarning;
                        if (!lbValidoWarning)
                        {
                            if (lbValido)
                                loLin._Validacion = TipoValidacion.Aviso;
                        }
                    }
                }

                return lRet;
            }

            /// <summary>
            /// Collects every blocking problem of one account into a single newline-separated text.
            /// Those problems are: a code longer than lenCuentas and, when wl_secundar is on,
            /// analytic codes that break the single-level rule or exceed lenSecundarias. Any
            /// failure records one Error incidence in _IncidenciasCuentas and returns false.
            /// </summary>
            bool ValidarErrores(ILineaCuenta lineaCuenta)
            {
                bool lRet = true;

                int iCuentaLength = lineaCuenta._Codigo.Trim().Length;
                string lcMsgErrores = "";

                // La validación de error solo es para saber si peta o no, puede ser error grave o no
                if (iCuentaLength > lenCuentas)
                {
                    lRet = false;

                    lcMsgErrores += "El código de la cuenta a importar tiene una longitud superior al campo destino. Si desea realizar la importación deberá ampliar el código de cuentas contables." + Environment.NewLine;
                }

                bool lTrabajaConAsiegasi = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
                if (lTrabajaConAsiegasi)
                {
                    // Analítica
                    int lencodigo011 = 0;
                    // Measures the trimmed segments of the analytic codes: the first 3 and last 6
                    // characters of Plan1, and the first 6 and last 6 of Plan2. A string too short
                    // for a segment counts as 0. For example, a Plan2 of "AB    CD1234" gives 2
                    // and 6.
                    if (lineaCuenta._Plan1.Length >= 3)
                        lencodigo011 = lineaCuenta._Plan1.Substring(0, 3).Trim().Length;

                    int lencodigo012 = 0;
                    if (lineaCuenta._Plan1.Length >= 6)
                        lencodigo012 = lineaCuenta._Plan1.Substring(lineaCuenta._Plan1.Length - 6).Trim().Length;
                    int lencodigo021 = 0;
                    if (lineaCuenta._Plan2.Length >= 6)
                        lencodigo021 = lineaCuenta._Plan2.Substring(0, 6).Trim().Length;
                    int lencodigo022 = 0;
                    if (lineaCuenta._Plan2.Length >= 6)
                        lencodigo022 = lineaCuenta._Plan2.Substring(lineaCuenta._Plan2.Length - 6).Trim().Length;

                    // In single-level mode, an account carrying both Plan1 and Plan2 is rejected.
                    if (_bUnicoNivel && (!string.IsNullOrEmpty(lineaCuenta._Plan1.Trim()) && !string.IsNullOrEmpty(lineaCuenta._Plan2.Trim())))
                    {
                        lRet = false;
                        lcMsgErrores += string.Format("No se puede traspasar la cuenta contable porque tiene informados dos niveles de analítica y en {0} solo se trabaja con un nivel, para poder traspasar la cuenta contable debe desactivar en {0} la opción de trabajar con un solo nivel de analítica.{1}", _cProducto, Environment.NewLine);

                    }
                    if (lencodigo011 > lenSecundarias ||
                      lencodigo012 > lenSecundarias ||
                      lencodigo021 > lenSecundarias ||
                      lencodigo022 > lenSecundarias)
                    {
                        lRet = false;
                        lcMsgErrores += "No se puede traspasar la cuenta contable porque los códigos de analítica asociados a la cuenta superan la longitud del campo destino. Si quiere traspasar la cuenta deberá ampliar el código de nivel analítico." + Environment.NewLine;
                    }
                }

                if (!lRet)
                {
                    IncidenciaLineaCuenta lincidencia = new IncidenciaLineaCuenta(lineaCuenta);
                    lincidencia._TipoIncidencia = TipoValidacion.Error;
                    lincidencia._Descripcion = lcMsgErrores;
                    _IncidenciasCuentas.Add(lincidencia);
                }

                return lRet;
            }
        }
    }
}
