/*
 * Decides which analytic plans and level codes an imported journal line or account gets, and
 * writes them to the line in memory or to the plan, plan-detail and secondary tables. It also
 * creates missing accounts, logs incidences and sends sale or purchase entries to SII field
 * assignment. Account import runs _ImportarCuentas, then CrearCuenta, then
 * TratamientoAnaliticaCuentas, which uses CrearPlanAnalítico, SepararNivel1Nivel2, CrearSecundaria
 * and AsignarPlanesAnaliticosCuentas. For journal lines, CrearAnaliticaAsientos picks the plan
 * codes and AnaliticaAsientos stores them through AsientosPlanContable. All plan lookups read the
 * cached lstPlanes, so ConsultarPlanesAnaliticos should fill it first; otherwise an existing plan
 * looks missing and an insert is attempted.
 */
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docscompra;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using gardenix.imexasi.Negocio.Enums;
using TipoValidacion = gardenix.imexasi.Negocio.Enums.TipoValidacion;
using gardenix.imexasi.Negocio.Interficies;
using System;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.db; 


using brinoria.functions;
using brinoria.contabilidad; 
using brinoria.enumerations;

using brinoria.ewbase;

namespace gardenix.imexasi.Negocio.Clases
{
    public partial class ImportacionXDiario : IMethodFind, IEventos
    {
        #region Métodos privados
        /// <summary>
        /// Fills the line's two plan slots and per-plan level data from tcPlan1/tcPlan2, or blanks
        /// both slots when the configuration excludes this account. A blank plan code or blank
        /// level-1 value skips that plan.
        /// </summary>
        private void AnaliticaAsientos(LineaAsiento toLinea, IAsientosLinea toAsientoLinea, Asientos toAsiento, string tcPlan1, string tcPlan2)
        {
            bool lContinua = true;

            bool llpasarCuentasAsientoGrupo67 = false;
            bool llnoasignarCuentas = false;

            // _lTodacuen picks which setting applies: AsignarCuentasPlanesAnaliticos, which can
            // also turn assignment off entirely, or ImportarAnaliticaAsientos, which only
            // restricts to groups 6 and 7.
            if (!_lTodacuen)
            {
                llpasarCuentasAsientoGrupo67 = ConfiguracionImportacion._AsignarCuentasPlanesAnaliticos == AsignarCuentasPlanesAnaliticos.SoloCuentasGrupos67;
                llnoasignarCuentas = ConfiguracionImportacion._AsignarCuentasPlanesAnaliticos == AsignarCuentasPlanesAnaliticos.NoAsignarCuentas;
            }
            else
            {
                llpasarCuentasAsientoGrupo67 = ConfiguracionImportacion._ImportarAnaliticaAsientos == ImportarAnaliticaAsientos.SoloCuentasGrupos67;
            }

            if (llpasarCuentasAsientoGrupo67 | llnoasignarCuentas)
            {
                if (llpasarCuentasAsientoGrupo67)
                {
                    // Only the first character of the account is compared against lstGrupo67, so
                    // the account code must be non-empty or Substring throws.
                    lContinua = lstGrupo67.Contains(toLinea._Cuenta.Substring(0, 1));

                    // Under ImportarAnaliticaAsientos, an account outside groups 6/7 is still
                    // accepted if its account object already has at least one secondary account.
                    if (!lContinua && _lTodacuen && ConfiguracionImportacion._ImportarAnaliticaAsientos == ImportarAnaliticaAsientos.SoloCuentasGrupos67)
                    {
                        Cuenta.Secundarias lstCuentasSecundarias = ((Cuenta)toAsientoLinea._oCuenta)._Secundarias;
                        lContinua = lstCuentasSecundarias != null && lstCuentasSecundarias._Items.Count > 0;
                    }
                }

                // Both slots are emptied before returning, so values set earlier on this line
                // object do not survive an excluded account.
                if (!lContinua | llnoasignarCuentas)
                {
                    toAsientoLinea._PlanContable1 = "";
                    toAsientoLinea._PlanContable2 = "";
                    return;
                }
            }

            // Plan 1 needs both a plan code and a level-1 value; the level-2 value may be blank.
            if ((!string.IsNullOrWhiteSpace(tcPlan1)) && (!string.IsNullOrWhiteSpace(toLinea._Plan1_Nivel1)))
            {
                toAsientoLinea._PlanContable1 = "";
                toAsientoLinea._PlanContable1 = tcPlan1;

                if (!string.IsNullOrWhiteSpace(toAsientoLinea._PlanContable1))
                {
                    AsientosPlanContable(toLinea, toAsientoLinea, tcPlan1, toLinea._Plan1_Nivel1, toLinea._Plan1_Nivel2);
                }
            }
            // When tcPlan1 is blank, plan 2 moves into slot 1. For example, tcPlan1 "" and tcPlan2
            // "P2" leave _PlanContable1 = "P2" and _PlanContable2 = "".
            if ((!string.IsNullOrWhiteSpace(tcPlan2)) && (!string.IsNullOrWhiteSpace(toLinea._Plan2_Nivel1)))
            {
                toAsientoLinea._PlanContable2 = "";
                if (string.IsNullOrWhiteSpace(tcPlan1))
                {
                    toAsientoLinea._PlanContable1 = "";
                    toAsientoLinea._PlanContable1 = tcPlan2;
                }
                else
                    toAsientoLinea._PlanContable2 = tcPlan2;

                // Checks that whichever slot was just written holds the plan-2 code before
                // building its level data. The data is keyed by the plan code, not by the slot.
                if ((string.IsNullOrWhiteSpace(tcPlan1) && !string.IsNullOrWhiteSpace(toAsientoLinea._PlanContable1))
                    || (!string.IsNullOrWhiteSpace(tcPlan1) && !string.IsNullOrWhiteSpace(toAsientoLinea._PlanContable2)))
                {
                    AsientosPlanContable(toLinea, toAsientoLinea, tcPlan2, toLinea._Plan2_Nivel1, toLinea._Plan2_Nivel2);
                }
            }
        }

        /// <summary>
        /// Replaces the analytic level data kept for one plan on the line with a single entry that
        /// carries both level codes and the line's full amount.
        /// </summary>
        private void AsientosPlanContable(LineaAsiento toLinea, IAsientosLinea toAsientoLinea, string tcPlan, string tcNivel1, string tcNivel2)
        {
            // Adding a missing key or clearing an existing list ensures that repeated calls for
            // the same plan leave one entry, not an accumulation.
            if (!toAsientoLinea._DatosNivelesAnaliticos.ContainsKey(tcPlan))
                toAsientoLinea._DatosNivelesAnaliticos.Add(tcPlan, new BindingList<IAsientosDatosSecundarias>());
            else
                toAsientoLinea._DatosNivelesAnaliticos[tcPlan].Clear();

            IAsientosDatosSecundarias lExSecu = new AsientosDatosSecundarias(toAsientoLinea, tcPlan);
            lExSecu._CuentaNA1 = tcNivel1;
            lExSecu._CuentaNA2 = tcNivel2;
            // Debit and credit are added together, so a line with debit 250 and credit 0 gives 250
            // for both levels; the currency amounts are derived the same way.
            lExSecu._ImporteNA1 = toAsientoLinea._Debe + toAsientoLinea._Haber;
            lExSecu._ImporteNA2 = toAsientoLinea._Debe + toAsientoLinea._Haber;
            lExSecu._ImporteDivNA1 = toAsientoLinea._DebeDiv + toAsientoLinea._HaberDiv;
            lExSecu._ImporteDivNA2 = toAsientoLinea._DebeDiv + toAsientoLinea._HaberDiv;

            lExSecu._PlanContable = tcPlan;
            // _llSecuRepAutoPorcen decides whether the single entry carries 100% of the amount or
            // 0%.
            lExSecu._Porcentaje = _llSecuRepAutoPorcen ? 100.0m : 0.0m;

            toAsientoLinea._DatosNivelesAnaliticos[tcPlan].Insert(0, lExSecu);
        }

        /// <summary>
        /// Returns true when the active setting allows creating analytic data for this line's
        /// account: either for all accounts, or for groups 6/7 only when the first digit of the
        /// account is in lstGrupo67.
        /// </summary>
        private bool CreacionAnaliticaSegunConfiguracion(IAsientosLinea toAsientoLinea)
        {
            bool llcrearAnaliticaSegunConfiguracion = false;

            if (!_lTodacuen)
            {
                if (ConfiguracionImportacion._AsignarCuentasPlanesAnaliticos == AsignarCuentasPlanesAnaliticos.NoAsignarCuentas)
                    llcrearAnaliticaSegunConfiguracion = false;

                // The && short-circuits, so Substring runs only in groups-6/7 mode; in
                // all-accounts mode an empty account code does not throw here.
                if ((ConfiguracionImportacion._AsignarCuentasPlanesAnaliticos == AsignarCuentasPlanesAnaliticos.SoloCuentasGrupos67
                    && lstGrupo67.Contains(toAsientoLinea._Cuenta.Substring(0, 1))) || ConfiguracionImportacion._AsignarCuentasPlanesAnaliticos == AsignarCuentasPlanesAnaliticos.TodasCuentas)
                {
                    llcrearAnaliticaSegunConfiguracion = true;
                }
                else
                    llcrearAnaliticaSegunConfiguracion = false;
            }
            else
            {
                if (ConfiguracionImportacion._ImportarAnaliticaAsientos == ImportarAnaliticaAsientos.TodasCuentas)
                    llcrearAnaliticaSegunConfiguracion = true;

                else if (ConfiguracionImportacion._ImportarAnaliticaAsientos == ImportarAnaliticaAsientos.SoloCuentasGrupos67 && (lstGrupo67.Contains(toAsientoLinea._Cuenta.Substring(0, 1))))
                {
                    llcrearAnaliticaSegunConfiguracion = true;
                }
                else
                    llcrearAnaliticaSegunConfiguracion = false;
            }

            return llcrearAnaliticaSegunConfiguracion;
        }

        /// <summary>
        /// Sets tcPlan1/tcPlan2 to the plan codes to use for this line. When creation is allowed,
        /// it may insert plans and level secondaries. Otherwise it only picks codes from the cached
        /// list. A code it resets to empty makes AnaliticaAsientos skip that plan.
        /// </summary>
        private void CrearAnaliticaAsientos(LineaAsiento toLinea, IAsientosLinea toAsientoLinea, Asientos toAsiento, ref string tcPlan1, ref string tcPlan2)
        {
            if (CreacionAnaliticaSegunConfiguracion(toAsientoLinea))
            {
                if (!string.IsNullOrWhiteSpace(toLinea._Plan1_Nivel1))
                {
                    // Plan 1 is looked up or created under "01". The level accounts get the
                    // 3-digit naming (department/project), and a failed creation blanks tcPlan1 so
                    // the line gets no plan 1.
                    tcPlan1 = CrearPlanAnalítico("01", false);
                    if (!string.IsNullOrWhiteSpace(tcPlan1))
                    {
                        if (!CrearSecundariaPlan(toLinea._Plan1_Nivel1, toLinea._Plan1_Nivel2, (Cuenta)toAsientoLinea._oCuenta, tcPlan1, 3))
                            tcPlan1 = string.Empty;
                    }
                }

                if (!string.IsNullOrWhiteSpace(toLinea._Plan2_Nivel1))
                {
                    // Plan 2 first takes any existing plan whose code does not contain "01", else
                    // "02", and uses the 6-digit naming. The early return only ends the method.
                    tcPlan2 = CrearPlanAnalítico("02", true);
                    if (!string.IsNullOrWhiteSpace(tcPlan2))
                    {
                        if (!CrearSecundariaPlan(toLinea._Plan2_Nivel1, toLinea._Plan2_Nivel2, (Cuenta)toAsientoLinea._oCuenta, tcPlan2, 6))
                        {
                            tcPlan2 = string.Empty;
                            return;
                        }
                    }
                }
            }
            else
            {
                // With creation not allowed, plan 1 is set to "01" without checking lstPlanes.
                // Plan 2 becomes the first cached code not containing "01"; if there is none, it
                // is left as the caller passed it.
                tcPlan1 = "01";
                IEnumerable<string> lstResultado = lstPlanes.AsEnumerable().Where(x => !x.Contains("01"));
                if (lstResultado != null && lstResultado.Count() > 0)
                {
                    tcPlan2 = lstResultado.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// When a VAT account line carries a surcharge percentage and a VAT counterparty, marks
        /// that customer or supplier record as subject to surcharge if it exists and is not already
        /// marked.
        /// </summary>
        private void RevisarCuenta(string tcCuenta, LineaAsiento toLinea)
        {
            if (string.IsNullOrWhiteSpace(toLinea._ContraPartidaIVA))
                return;

            eTipoCuenta ltipo = CONTABILIDAD._Tipo_Cuenta(tcCuenta);
            if (ltipo != eTipoCuenta.IVARepercutido && ltipo != eTipoCuenta.IVASoportado)
                return;

            // A surcharge percentage of zero leaves the counterparty untouched, even on a VAT
            // account.
            if (toLinea._PorcenRec != 0)
            {
                // The customer test runs first, so a code recognised as a customer never reaches
                // the supplier branch.
                if (FUNCTIONS._Es_Cliente(toLinea._ContraPartidaIVA))
                {
                    using (Cliente loCliente = new Cliente())
                    {
                        loCliente._Codigo = toLinea._ContraPartidaIVA;
                        if(loCliente._Existe_Registro() && !loCliente._Recargo)
                        {
                            loCliente._Recargo = true;
                            loCliente._Save();
                        }
                    }
                }
                else if (FUNCTIONS._Es_Proveedor(toLinea._ContraPartidaIVA))
                {
                    using (Proveedor loProveedor = new Proveedor())
                    {
                        loProveedor._Codigo = toLinea._ContraPartidaIVA;
                        if (loProveedor._Existe_Registro() && !loProveedor._Recargo)
                        {
                            loProveedor._Recargo = true;
                            loProveedor._Save();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the text as the current step detail and also keeps it in _lstIncidencias with its
        /// severity.
        /// </summary>
        private void EscribirLog(string tcTexto, TipoValidacion teTipo)
        {
            _TextStepDetalle = tcTexto;
            _lstIncidencias.Add(new IncidenciaImportacion(tcTexto, teTipo));
        }

        /// <summary>
        /// Maps a message type onto the import's validation type: Warning becomes Aviso, Error
        /// stays Error, and Info or any other type is logged as Ok.
        /// </summary>
        public void _EscribirLog(IMensaje toMensaje)
        {
            TipoValidacion lTipo = TipoValidacion.Ok;
            switch (toMensaje._Tipo)
            {
                case TipoMensaje.Warning:
                    lTipo = TipoValidacion.Aviso;
                    break;
                case TipoMensaje.Info:
                    break;
                case TipoMensaje.Error:
                    lTipo = TipoValidacion.Error;
                    break;
            }
            EscribirLog(toMensaje._Descripcion, lTipo);
        }
        #endregion
        #region Métodos públicos
        /// <summary>
        /// Creates destination accounts for every import line not already marked as an error,
        /// stopping at the first check of _CancelarProceso that is set. Returns true when at least
        /// one line passed the filter, whatever happened to each account.
        /// </summary>
        protected internal bool _ImportarCuentas(List<ILineaCuenta> tlstCuentas)
        {
            // The configured digit count is the minimum trimmed length an account code must have.
            int lnLencuen =Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

            List<ILineaCuenta> lstCuentas = tlstCuentas.Where(c => !(c._Validacion == TipoValidacion.Error)).ToList();
            foreach (ILineaCuenta cuenta in lstCuentas)
            {
                if (_CancelarProceso) break;
                // Empty codes and short codes are logged as errors and skipped. With 9 digits
                // configured, "4300001" (7 characters) is rejected.
                if(string.IsNullOrWhiteSpace(cuenta._Codigo))
                    EscribirLog("No se puede crear un código de cuenta vacío", TipoValidacion.Error);
                else if(cuenta._Codigo.Trim().Length < lnLencuen)
                    EscribirLog("La cuenta " + cuenta._Codigo + " tiene una longitud inferior a la longitud de las cuentas contables (" + lnLencuen
                        + ")", TipoValidacion.Error);
                else
                {
                    using (Cuenta toCuenCont = new Cuenta())
                    {
                        // A non-blank equivalent account from the line's data takes the place of
                        // the imported code. This requires the line to be a LineaCuenta, or the
                        // cast throws.
                        string codMomentaneo = string.IsNullOrWhiteSpace(((LineaCuenta)cuenta)._oDatosCuenta._CtaEquivalente)
                            ? cuenta._Codigo : ((LineaCuenta)cuenta)._oDatosCuenta._CtaEquivalente;
                        toCuenCont._Codigo = codMomentaneo;
                        if (!toCuenCont._Existe_Registro())
                            CrearCuenta(toCuenCont, cuenta, codMomentaneo);
                        else
                        {
                            // An account that already exists is never overwritten; the warning is
                            // logged only when the line's data has _FicheroCuentas set.
                            if (((LineaCuenta)cuenta)._oDatosCuenta._FicheroCuentas)
                                EscribirLog("Incidencia en la cuenta " + cuenta._Codigo.Trim() + ". La cuenta no se ha importado, ya existe en destino", TipoValidacion.Aviso);
                        }
                    }
                }
            }

            // The count is of filtered lines, so a run where every creation failed still returns
            // true.
            return lstCuentas.Count != 0;
        }

        /// <summary>
        /// Fills and saves a new account from an import line. On success it adds analytic plans and
        /// customer/supplier data and records the line in _lstImpCuentas. On a failed save it logs
        /// an error and skips all the rest.
        /// </summary>
        private void CrearCuenta(Cuenta toCuenCont, ILineaCuenta toCuenta, string tcCodigo)
        {
            toCuenCont._Nombre = ObtenerNombreCuenta(toCuenta);
            
            // The VAT type of the account is judged from the line's own code, even when an
            // equivalent code was used for the new account.
            eTipoCuenta ltipo = CONTABILIDAD._Tipo_Cuenta(toCuenta._Codigo);

            string lcCif = "";
            // Tax id and currency are filled only for accounts that are customers or suppliers, or
            // that need a tax id or fiscal data. Otherwise only a VAT type can be set.
            if (toCuenCont._EsClienteProveedor || toCuenCont._Nivel3._Cif || toCuenCont._TrabajaDatosFiscales)
            {
                lcCif = toCuenta._CIFNEW.Trim();
                // The new tax id is used unless it is longer than the configured tax-id length.
                // For example, a 20-character value with a length of 15 falls back to the old
                // _CIF.
                if (!string.IsNullOrWhiteSpace(lcCif) &&
                    lcCif.Length > Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_cif)))
                    lcCif = "";
                if (string.IsNullOrWhiteSpace(lcCif))
                    lcCif = toCuenta._CIF.Trim();

                toCuenCont._CIF = lcCif;

                if(toCuenCont._EsClienteProveedor)
                    toCuenCont._Divisa = ObtenerDivisa(toCuenta._Divisa.Trim());
            }
            else if (!string.IsNullOrWhiteSpace(toCuenta._TipoIVA))
            {
                // A VAT type on a non-VAT account is not stored; a warning names the account and
                // the configured VAT label instead.
                if (ltipo == eTipoCuenta.IVARepercutido || ltipo == eTipoCuenta.IVASoportado)
                    toCuenCont._TipoIVA = toCuenta._TipoIVA;
                else EscribirLog("En la cuenta " + toCuenta._Codigo + " no se informará el campo tipoiva ya que no se trata de una cuenta de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")), TipoValidacion.Aviso);
            }
            int lnConvert;
            // An IRPF key that is not a valid integer is silently left at the account's default.
            if(int.TryParse(toCuenta._ClaveIRPF, out lnConvert) )
                toCuenCont._ClaveIRPF = lnConvert;

            // Enum.Parse throws if _IDNIF converts to a string that is neither a name nor a value
            // of TipoIdentificacionFiscal.
            toCuenCont._DatosFiscales._TipoIdentificacionFiscal = (TipoIdentificacionFiscal)Enum.Parse(typeof(TipoIdentificacionFiscal), Convert.ToString(toCuenta._IDNIF));

            // After a failed save the account is deleted to discard whatever was written, and
            // nothing else is done for this line.
            if (!toCuenCont._Save())
            {
                _Mensaje_Error = toCuenCont._Error_Message;
                EscribirLog("No se ha creado la cuenta " + toCuenCont._Codigo + " " + toCuenCont._Nombre.Trim() + ". " + _Mensaje_Error, TipoValidacion.Error);
                toCuenCont._Delete();
                return;
            }
           
            // Analytics run on a fresh Cuenta loaded by code, after this save, so they see the
            // stored account.
            TratamientoAnaliticaCuentas(toCuenta, toCuenCont._Codigo);
            EscribirLog("Se ha creado la cuenta " + toCuenCont._Codigo + " " + toCuenCont._Nombre, TipoValidacion.Ok);

            DatosClienteProveedor(toCuenCont, toCuenta);

            // Guards against adding the same line twice.
            if (!_lstImpCuentas.Contains(toCuenta)) _lstImpCuentas.Add(toCuenta);
        }       

        /// <summary>
        /// Assigns plan 1 and plan 2 from the import line to a stored account. Each plan value is
        /// split into level-1 and level-2 codes by a fixed digit count. Returns false when
        /// analytics are off or both plan values are blank.
        /// </summary>
        private bool TratamientoAnaliticaCuentas(ILineaCuenta toCuenta, string tcCodigoCuenta)
        {
            // _lAnalitica turns account analytics off as a whole, before any plan is looked up or
            // created.
            if (!_lAnalitica || (string.IsNullOrWhiteSpace( toCuenta._Plan1) && string.IsNullOrWhiteSpace(toCuenta._Plan2)))
                return false;

            bool llresultado = false;
            string lcPlancon = string.Empty;
           
            using (Cuenta toCuenCont = new Cuenta())
            {
                toCuenCont._Codigo = tcCodigoCuenta;

                if (!string.IsNullOrWhiteSpace(toCuenta._Plan1))
                {
                    lcPlancon = CrearPlanAnalítico("01", false);
                    if (!string.IsNullOrWhiteSpace(lcPlancon))
                    {
                        llresultado = AnaliticaCuenta(toCuenta._Plan1, toCuenCont, lcPlancon, 3);
                    }
                }

                if (!string.IsNullOrWhiteSpace(toCuenta._Plan2))
                {
                    lcPlancon = CrearPlanAnalítico("02", true);
                    if (!string.IsNullOrWhiteSpace(lcPlancon))
                    {
                        // The result is overwritten by plan 2, so when both plans are present,
                        // only plan 2's outcome is returned.
                        llresultado = AnaliticaCuenta(toCuenta._Plan2, toCuenCont, lcPlancon, 6);
                    }
                }
            }
            return llresultado;
        }


        /// <summary>
        /// Adds every plan code from the plans table to lstPlanes, skipping codes already cached,
        /// so repeated calls do not duplicate entries.
        /// </summary>
        private void ConsultarPlanesAnaliticos()
        {
            DataTable lDataTable = new DataTable();
            DB.SQLExec("Select  codigo, nombre " +
                " From " + DB.SQLDatabase("gestion", "plans"), ref lDataTable);

            foreach (DataRow lDataRow in lDataTable.Rows)
            {
                if (!lstPlanes.Contains(Convert.ToString(lDataRow["codigo"])))
                    lstPlanes.Add(Convert.ToString(lDataRow["codigo"]));
            }
        }

        /// <summary>
        /// Returns the plan code to use for tcPlan, inserting the plan if needed, or empty when an
        /// insert fails. For example, with lstPlanes {"01","05"}, ("02", true) returns "05"; with
        /// {"01"}, it inserts and returns "02".
        /// </summary>
        private string CrearPlanAnalítico(string tcPlan, bool tlBuscar)
        {
            string lcPlanincont = string.Empty;

            if (tlBuscar)
            {
                // Contains tests substrings, so codes such as "101" or "010" also count as plan 1
                // and are never picked here.
                IEnumerable<string> lstPlancont = lstPlanes.AsEnumerable().Where(x => !x.Contains("01"));

                if (lstPlancont != null && (lstPlancont.Count() > 0))
                {
                    lcPlanincont = lstPlancont.FirstOrDefault();
                }
            }

            if (string.IsNullOrWhiteSpace(lcPlanincont))
            {
                // Matching is again by substring, and the first match in cache order wins, so
                // "102" would satisfy a search for "02".
                IEnumerable<string> lstResultado = lstPlanes.AsEnumerable().Where(x => x.Contains(tcPlan));

                if (lstResultado != null)
                {
                    if (lstResultado.Count() == 0)
                    {
                        // The plan is created only when no cached code matches.
                        if (InsertarPlanAnalitico(tcPlan))
                            lcPlanincont = tcPlan;
                    }
                    else
                    {
                        lcPlanincont = lstResultado.FirstOrDefault();
                    }
                }
            }

            return lcPlanincont;
        }

        /// <summary>
        /// Inserts the plan with the fixed name "PLAN SEGMENTOS", and adds the code to lstPlanes
        /// only when the insert succeeds, so the cache does not list a plan that was never written.
        /// </summary>
        private bool InsertarPlanAnalitico(string tcPlan)
        {
            bool llresultado = DB.SQLExec("Insert into " + DB.SQLDatabase("Gestion", "plans")
                          + " (codigo,nombre)"
                          + " values ("
                          + "  " + DB.SQLString(tcPlan) + ", 'PLAN SEGMENTOS'"
                          + ")");

            if (llresultado)
                lstPlanes.Add(tcPlan);

            return llresultado;
        }

        /// <summary>
        /// Splits a combined analytic code into level-1 and level-2 parts at tnDigitos characters,
        /// then creates and assigns them to the account under tcPlan.
        /// </summary>
        private bool AnaliticaCuenta(string tcPlanOrigen, Cuenta toCuenCont, string tcPlan, int tnDigitos)
        {
            string lcNivel1 = string.Empty;
            string lcNivel2 = string.Empty;
            SepararNivel1Nivel2(tcPlanOrigen, tnDigitos, ref lcNivel1, ref lcNivel2);
            return CrearSecundariaPlan(lcNivel1, lcNivel2, toCuenCont, tcPlan, tnDigitos);
        }

        /// <summary>
        /// Checks or creates the level secondaries, then links them to the account under the plan,
        /// saving the account only on success.
        /// </summary>
        private bool CrearSecundariaPlan(string tcNivel1, string tcNivel2, Cuenta toCuenCont, string tcPlan, int tnDigitos)
        {
            bool llresultado = false;

            bool llContinua = false;
            // CrearSecundaria sets level 1 to true only for a non-blank code, so a blank level 1
            // stays false. The result is then false and the level-1 warning is logged.
            bool llContinuaNivel1 = false, llContinuaNivel2 = true;
            llContinua = CrearSecundaria(tcNivel1, tcNivel2, tnDigitos, toCuenCont._Codigo, tcPlan,
                ref llContinuaNivel1, ref llContinuaNivel2);

            if (llContinua)
            {
                llresultado = AsignarPlanesAnaliticosCuentas(toCuenCont._Codigo, tcPlan, tcNivel1, tcNivel2);
            }

            // The account is saved again only when its _Secundaria value is not "S".
            if (llresultado && toCuenCont._Secundaria != "S")
                toCuenCont._Save();

            return llresultado;
        }

        /// <summary>
        /// Ensures a plan-detail row exists for the level pair in the plan, then adds a secondary
        /// row linking the account to that pair. Returns false when any query or insert fails.
        /// </summary>
        private bool AsignarPlanesAnaliticosCuentas(string tcCuenta, string tcPlan, string tcNivel1, string tcNivel2)
        {
            DataTable lDataTable = new DataTable();

            string lcSelect = "Select  plancont " +
                " From " + DB.SQLDatabase("gestion", "plan_d") + 
                " Where secnivel1 = " + DB.SQLString(tcNivel1) + " AND secnivel2 = " + 
                DB.SQLString(tcNivel2) + " AND plancont = " + DB.SQLString(tcPlan);

            bool llresultado = DB.SQLExec(lcSelect, ref lDataTable);
            // The detail row is inserted only when the query succeeded and found no match. An
            // existing row keeps the true from the query.
            if (llresultado && lDataTable != null && lDataTable.Rows.Count == 0)
            {
                lcSelect = "Insert into " + DB.SQLDatabase("Gestion", "plan_d")
                            + " (secnivel1,secnivel2,plancont)"
                            + " values ("
                            + " " + DB.SQLString(tcNivel1) + " ," + DB.SQLString(tcNivel2) + " , "
                            + DB.SQLString(tcPlan) + ")";

                llresultado = DB.SQLExec(lcSelect);
            }

            lDataTable.Clear();

            lcSelect = "Select  codigo, secundaria, secnivel2, porcentaje " +
                " From " + DB.SQLDatabase("gestion", "otras") + 
                " Where codigo = " + DB.SQLString(tcCuenta) + " AND plancont = " + DB.SQLString(tcPlan);

            // The account's secondary rows are read only when the detail step succeeded.
            if (llresultado && DB.SQLExec(lcSelect, ref lDataTable))
            {
                bool llAnaliticaResultado = true;

                // Without _lTodacuen, an account gets at most one level pair per plan, so any
                // existing row blocks the insert. With it, only an identical trimmed pair blocks
                // it.
                if (!_lTodacuen)
                {
                    llAnaliticaResultado = lDataTable != null && lDataTable.Rows.Count == 0;
                }
                else if (lDataTable != null)
                {
                    List<DataRow> lstResultado = lDataTable.AsEnumerable().Where(r => r.Field<string>("secundaria").Trim() == tcNivel1.Trim()
                                    && r.Field<string>("secnivel2").Trim() == tcNivel2.Trim()).ToList();
                    llAnaliticaResultado = lstResultado == null || lstResultado.Count() == 0;
                }

                if (llAnaliticaResultado)
                {
                    // The percentage follows _llSecuRepAutoPorcen, 100 or 0, matching
                    // AsientosPlanContable.
                    decimal llporcentaje = _llSecuRepAutoPorcen ? 100.00m : 0.00m;

                    lcSelect = "Insert into " + DB.SQLDatabase("Gestion", "otras")
                               + " (codigo,secundaria,porcentaje,secnivel2,plancont)"
                               + " values ("
                               + "" + DB.SQLString(tcCuenta) + "," + DB.SQLString(tcNivel1) + ","
                               + "" + DB.SQLString(llporcentaje) + "," + DB.SQLString(tcNivel2) + " , " + DB.SQLString(tcPlan) + ""
                               + ")";

                    llresultado = DB.SQLExec(lcSelect);
                }
            }

            lDataTable.Clear();
            lDataTable = null;
            return llresultado;
        }

        /// <summary>
        /// Level 1 is the first tnDigitos characters of the trimmed code and level 2 is the
        /// remainder, which is empty when nothing is left.
        /// </summary>
        private void SepararNivel1Nivel2(string tcCodigo, int tnDigitos, ref string tcNivel1, ref string tcNivel2)
        {
            int lnTamano = tcCodigo.Trim().Length;
            // With 3 digits, "ABC12" gives "ABC" and "12", and "AB" gives "AB" and "". With 6
            // digits, "123456789" gives "123456" and "789".
            int lnUltimo = lnTamano > tnDigitos ? tnDigitos : lnTamano;
            int lnResto = lnTamano <= tnDigitos ? 0 : lnTamano - tnDigitos;

            tcNivel1 = tcCodigo.Trim().Substring(0, lnUltimo);

            tcNivel2 = "";
            if (lnResto != 0)
            {
                tcNivel2 = tcCodigo.Trim().Substring(tnDigitos, lnResto);
            }
        }

        /// <summary>
        /// Returns true only when each level code is either new or already exists at its own level.
        /// Missing level accounts are created with names chosen by tnDigitos. A warning is logged
        /// for any level that fails.
        /// </summary>
        private bool CrearSecundaria(string lcNivel1, string lcNivel2, int tnDigitos, string tcCuenta,
            string tcPlan, ref bool llContinuaNivel1, ref bool llContinuaNivel2)
        {
            using (CuentaSecundaria toCS = new CuentaSecundaria())
            {
                using (CuentaSecundaria toCSNivel2 = new CuentaSecundaria())
                {
                    if (!string.IsNullOrWhiteSpace(lcNivel1))
                    {
                        llContinuaNivel1 = true;
                        toCS._Codigo = lcNivel1;
                        if (toCS._Existe_Registro())
                        {
                            // An existing code is accepted only if stored at the same level, so
                            // one code cannot serve as both level 1 and level 2.
                            llContinuaNivel1 = toCS._NivelCuenta == CuentaSecundaria.NivelCuenta.Nivel1;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(lcNivel2))
                    {
                        llContinuaNivel2 = true;
                        toCSNivel2._Codigo = lcNivel2;
                        if (toCSNivel2._Existe_Registro())
                        {
                            llContinuaNivel2 = toCSNivel2._NivelCuenta == CuentaSecundaria.NivelCuenta.Nivel2;
                        }
                    }
                    else
                    {
                        // A blank level 2 is accepted and nothing is created for it.
                        llContinuaNivel2 = true;
                    }

                    if (llContinuaNivel1 & llContinuaNivel2)
                    {
                        // Level accounts are created only after both checks pass, so a clash on
                        // one level leaves the other uncreated too.
                        if (!toCS._Existe_Registro())
                        {
                            // A digit count of 3 gives department/project names; any other count
                            // gives activity-segment/geographic-segment names, followed by the
                            // code.
                            toCS._Nombre = ((tnDigitos == 3 ? "DEPARTAMENTO " : "SEGMENTO ACTIVIDAD ")) + lcNivel1;
                            toCS._NivelCuenta = CuentaSecundaria.NivelCuenta.Nivel1;
                            llContinuaNivel1 = toCS._Save();
                        }

                        if (!string.IsNullOrWhiteSpace(lcNivel2) && !toCSNivel2._Existe_Registro())
                        {
                            toCSNivel2._Nombre = ((tnDigitos == 3 ? "PROYECTO " : "SEGMENTO GEOGRÁFICO ")) + lcNivel2;
                            toCSNivel2._NivelCuenta = CuentaSecundaria.NivelCuenta.Nivel2;
                            llContinuaNivel2 = toCSNivel2._Save();
                        }
                    }

                    // The save result replaced the flags above, so these warnings also appear when
                    // a save fails.
                    if (!llContinuaNivel1)
                    {
                        EscribirLog("No se ha asignado el plan " + tcPlan + " (" + lcNivel1.Trim() + ", "
                            + lcNivel2.Trim() + ")  a la cuenta " + tcCuenta + " ya que la analítica "
                            + lcNivel1 + " existe como nivel 2", TipoValidacion.Aviso);
                    }
                    if (!llContinuaNivel2)
                    {
                        EscribirLog("No se ha asignado el plan " + tcPlan + " (" + lcNivel1.Trim() + ", "
                            + lcNivel2.Trim() + ")  a la cuenta " + tcCuenta + " ya que la analítica "
                            + lcNivel2 + " existe como nivel 1", TipoValidacion.Aviso);
                    }
                }
            }
            return llContinuaNivel1 & llContinuaNivel2;
        }


        /// <summary>
        /// Sends an entry to sale or purchase SII assignment. Explicit invoice types decide
        /// directly. A default-type entry counts as a sale when the line is output VAT or a
        /// customer account, and as a purchase when it is input VAT or a supplier account. Other
        /// entries are left unchanged.
        /// </summary>
        private void AsignarDatosSII(ILineaAsiento toLinea, IAsientosLinea toAsientosLinea, Asientos toAsiento)
        {
            // The sale test comes first, so a default entry that matches both tests is treated as
            // a sale. The line must be a LineaAsiento for the cast below.
            if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta ||
                (toAsiento._TipoAsiento == eTipoAsiento.AsientoDefecto && (EsIVARepercutido(toAsientosLinea) || FUNCTIONS._Es_Cliente(toAsientosLinea._Cuenta))))
            {
                AsignarDatosSIIFacturaVenta((LineaAsiento)toLinea, toAsientosLinea, toAsiento);
            }
            else if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra ||
                (toAsiento._TipoAsiento == eTipoAsiento.AsientoDefecto && (EsIVASoportado(toAsientosLinea) || FUNCTIONS._Es_Proveedor(toAsientosLinea._Cuenta))))
            {
                AsignarDatosSIIFacturaCompra((LineaAsiento)toLinea, toAsientosLinea, toAsiento);
            }
        }

        /// <summary>
        /// Fills the sale invoice's SII fields in a fixed sequence, then reports the cases that
        /// must be completed by hand.
        /// </summary>
        private void AsignarDatosSIIFacturaVenta(LineaAsiento toLinea, IAsientosLinea toAsientosLinea, Asientos toAsiento)
        {
            AsignarEstadoSII(toLinea, toAsiento);
            AsignarTipoClaveSII(toLinea, toAsiento);
            AsignarTipoFactSII(toLinea, toAsiento);
            AsignarCausaExencionSII(toLinea, toAsientosLinea, toAsiento);
            AsignarNumIniFinSII(toAsiento);
            AsignarTAISII(toLinea, toAsientosLinea,toAsiento);
            AsignarAutorizacionSII(toLinea, toAsiento);
            AsignarVariosSII(toLinea, toAsiento);

            // Runs last, after every SII field for the sale has been assigned.
            InformarCasosManualesVentaLog(toLinea, toAsientosLinea);
        }
        #endregion

    }

}
