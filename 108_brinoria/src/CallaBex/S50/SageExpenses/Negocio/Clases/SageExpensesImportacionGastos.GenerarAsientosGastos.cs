/*
 * Turns one Sage Expenses report, received as JSON, into accounting entries, then reports each
 * voucher's outcome back to Sage Expenses. The JSON is read dynamically. The first voucher
 * supplies the report id and the entry date. Each voucher with rows becomes one entry, built from
 * its rows that have an account and a nonzero amount. Saved entry numbers are kept per voucher id
 * and in the shared numAsientos list. After the loop, one status update is sent through
 * findityBizRule, which is created on first use and reused by later calls. Each early exit and
 * failure is written both to the log and as a sync record.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CallaBex.S50.SageExpenses.DataAccess;
using CallaBex.S50.TalteTix.DataAccess;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CallaBex.S50.SageNetwork.Negocio;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;

namespace CallaBex.S50.SageExpenses.Negocio.Clases
{
    public partial class SageExpensesImportacionGastos
    {

        /// <summary>
        /// Returns true only when some voucher's entry failed to save. Empty input, a report
        /// without vouchers, a report not selected for import, no saved entries and any exception
        /// all return false, so the result alone does not separate these cases from a run without
        /// problems.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private async Task<bool> GenerarAsientosGastos(string jsonDatosGastos, string gastoId)
        {
            // Becomes true only in the branch where an entry's save fails, and is the value
            // returned after the status update.
            bool Incidencias = false;   
            // Maps each voucher id to its saved entry number, or to an empty string when the save
            // failed. The status update later turns these into SUCCESS or FAILED.
            var vouchersConAsiento = new Dictionary<string, string>();
            string MsgRegistroSinclog = string.Empty;

            try
            {
                // Null, empty or whitespace input stops here, before any deserialization.
                if (string.IsNullOrWhiteSpace(jsonDatosGastos))
                {
                    SageExpensesLogDA._Log(_codigoEmpresa, 6, "", "", 2, "No se recibieron datos para generar el asiento del gasto ID: " + gastoId, "");
                    MsgRegistroSinclog = "No se han podido importar los asientos del gasto ID: " + gastoId + " por falta de datos.";
                    _dataAccessSincro.CrearRegistroSinclog(TipoSincronizacion.ImportacionGastos, this._codigoEmpresa, MsgRegistroSinclog, 3);
                    return false;
                }

                // Without a target type this yields a JToken tree. Through dynamic access, a
                // property missing from the JSON reads as null instead of throwing.
                dynamic jsonDatos = JsonConvert.DeserializeObject(jsonDatosGastos);

                // Comprobamos si tiene vouchers
                if (jsonDatos == null || jsonDatos.vouchers == null)
                {
                    SageExpensesLogDA._Log(_codigoEmpresa, 6, "", "", 2, "El JSON del gasto ID: " + gastoId + " no contiene vouchers", "");
                    MsgRegistroSinclog = "El JSON del gasto ID: " + gastoId + " no contiene vouchers.";
                    _dataAccessSincro.CrearRegistroSinclog(TipoSincronizacion.ImportacionGastos, this._codigoEmpresa, MsgRegistroSinclog, 3);
                    return false;
                }

                // Inicializamos la fecha del voucher con la fecha actual por defecto
                DateTime voucherDate = DateTime.Today;

                // Comprobamos si existe la fecha en el gasto y la utilizamos en caso afirmativo
                if (jsonDatos.vouchers.Count > 0 && jsonDatos.vouchers[0].date != null)
                {
                    // The first voucher's date is used for every entry in the report.
                    // Convert.ToDateTime on a string parses it with the current culture.
                    voucherDate = Convert.ToDateTime(jsonDatos.vouchers[0].date.ToString());
                }

                var reportId = string.Empty;
                // The report id also comes only from the first voucher. It stays empty when
                // integrationModuleResult or its reportId is missing.
                if (jsonDatos?.vouchers != null && jsonDatos.vouchers.Count > 0 && jsonDatos.vouchers[0].integrationModuleResult?.reportId != null)
                {
                    reportId = Convert.ToString(jsonDatos.vouchers[0].integrationModuleResult.reportId);
                }
                // Reports not listed in reportId_Importar return false here without any log or
                // sync record.
                if (!reportId_Importar.Contains(reportId))
                {
                    return Incidencias;
                }

                foreach (var voucher in jsonDatos.vouchers)
                {
                    if (voucher.voucherRows != null)
                    {
                        // One entry per voucher that has rows, all sharing the date, currency and
                        // report id set here.
                        var asientoGasto = new brinoria.contabilidad.Asientos
                        {
                            _Empresa = _codigoEmpresa,
                            _Fecha = voucherDate,
                            _Divisa = _divisaActual,
                            _Expenses = true,
                            _ReportId = reportId
                        };

                        // Maps each row's account to its group. A second row on the same account
                        // overwrites the first one's group.
                        var descripcionAsiento = new Dictionary<string, string>();

                        // Descripción del voucher, con texto por defecto si no la tiene
                        string descripcionVoucher = !String.IsNullOrWhiteSpace(voucher.description?.ToString()) ? voucher.description.ToString() : "Gasto Sage Expenses";

                        // A missing id becomes an empty string, which is still used as the
                        // voucher's key below.
                        string idVoucher = !String.IsNullOrWhiteSpace(voucher.id?.ToString()) ? voucher.id?.ToString() : string.Empty;

                        // Añadimos las líneas del asiento
                        foreach (var lineaVoucher in voucher.voucherRows)
                        {
                            // Each row field falls back to an empty string, or to zero for the
                            // amount, when absent from the JSON.
                            string cuentaContable = lineaVoucher.accountingNumber?.number?.ToString() ?? "";

                            string descripcionRow = !String.IsNullOrWhiteSpace(lineaVoucher.description?.ToString()) ? lineaVoucher.description?.ToString() : descripcionVoucher;

                            decimal importe = lineaVoucher.amount != null ? Convert.ToDecimal(lineaVoucher.amount) : decimal.Zero;

                            string tipo = lineaVoucher.type?.ToString() ?? "";

                            string grupo = lineaVoucher.group?.ToString() ?? "";

                            // Rows with no account or a zero amount are dropped, so an amount of
                            // 0.00 adds no line at all.
                            if (!String.IsNullOrWhiteSpace(cuentaContable) && importe != decimal.Zero)
                            {
                                var linea = asientoGasto._AddLinea();
                                linea._Cuenta = cuentaContable;
                                linea._Definicion = descripcionRow;

                                // A sortOrder in the JSON overrides the line number that _AddLinea
                                // assigned. Without it, that number is kept.
                                linea._Linea = lineaVoucher.sortOrder != null ? Convert.ToInt32(lineaVoucher.sortOrder) : linea._Linea;

                                // A type other than DEBIT or CREDIT still adds the line, but with
                                // neither side set.
                                if (tipo == "DEBIT")
                                {
                                    linea._Debe = importe; // Debe
                                }
                                else if (tipo == "CREDIT")
                                {
                                    linea._Haber = importe; // Haber
                                }

                                // Guardar el grupo de la fila para luego asignar contrapartidas
                                descripcionAsiento[cuentaContable] = grupo;
                            }
                        }

                        // Si no hay líneas válidas, no grabamos
                        if (asientoGasto._Lineas.Count == 0)
                        {
                            // Reached when every row of this voucher was dropped by the account
                            // and amount check above.
                            SageExpensesLogDA._Log(_codigoEmpresa, 6, "", "", 2, "No se generaron líneas para el asiento del gasto ID: " + gastoId, "");
                            MsgRegistroSinclog = "No se generaron líneas para el asiento del gasto ID: " + gastoId;
                            _dataAccessSincro.CrearRegistroSinclog(TipoSincronizacion.ImportacionGastos, this._codigoEmpresa, MsgRegistroSinclog, 3);
                            // This skips only this voucher. Entries already saved for other
                            // vouchers in this report are still reported back to Sage Expenses.
                            continue;
                        }

                        // Añadir la contrapartida si el gasto es de tipo PAYMENT_TYPE y recorremos líneas si la línea es PAYMENT_TYPE asignamos contrapartida a las otras líneas
                        if (asientoGasto._Lineas.Count > 2)
                        {
                            // Example: lines on accounts A and B in other groups plus C in
                            // PAYMENT_TYPE give A and B the counterpart C. C keeps its own
                            // counterpart unless a second PAYMENT_TYPE account exists, in which
                            // case the later one in line order wins for all other lines. Entries
                            // with one or two lines get no counterpart here.
                            foreach (var linea in asientoGasto._Lineas)
                            {
                                if (descripcionAsiento.ContainsKey(linea._Cuenta) && descripcionAsiento[linea._Cuenta] == "PAYMENT_TYPE")
                                {
                                    foreach (var lineaContrapartida in asientoGasto._Lineas)
                                    {
                                        if (lineaContrapartida._Cuenta != linea._Cuenta)
                                        {
                                            lineaContrapartida._ContrapartidaAsiento = linea._Cuenta;
                                        }
                                    }
                                }
                            }
                        }

                        // Generar el asiento
                        if (asientoGasto._Save())
                        {
                            // Add throws on a repeated voucher id, for example two vouchers
                            // without an id. The catch below turns that into a false result.
                            vouchersConAsiento.Add(idVoucher, asientoGasto._Numero.ToString());

                            // numAsientos is shared beyond this call, so the check keeps each
                            // entry number listed once.
                            if (!numAsientos.Contains(asientoGasto._Numero.ToString()))
                            {
                                numAsientos.Add(asientoGasto._Numero.ToString());
                            }
                        }
                        else
                        {
                            // The empty number marks this voucher for a FAILED status in the
                            // update below.
                            vouchersConAsiento.Add(idVoucher, string.Empty);

                            Incidencias = true;

                            SageExpensesLogDA._Log(_codigoEmpresa, 6, "", "", 3, "Error al actualizar el estado del gasto ID: " + gastoId + " en Sage Expenses: " + asientoGasto._Mensaje_Error, "");
                            MsgRegistroSinclog = "Error al actualizar el estado del gasto ID: " + gastoId + " en Sage Expenses: " + asientoGasto._Mensaje_Error;
                            _dataAccessSincro.CrearRegistroSinclog(TipoSincronizacion.ImportacionGastos, this._codigoEmpresa, MsgRegistroSinclog, 3);
                        }
                    }
                }

                // Actualizar estado de los gastos en Sage Expenses si se han generado asientos
                if (vouchersConAsiento.Count > 0)
                {
                    // Supplies the user data whose UserSageIdEmail, UserSageIdAppClientID and
                    // UserSageIdLocale keys are read below.
                    var infoUsuario = (new SageExpensesOnboardingBU()).InfoSageId(this._codigoEmpresa);

                    // Añadimos a los datos del usuario el EmailAdminSXP
                    var uSXP = new SXPUsuarioDA();
                    string emailAdminSXP = uSXP.ObtenerEmailAdministradorSXP(this._codigoEmpresa);
                    if (!string.IsNullOrEmpty(emailAdminSXP))
                    {
                        // The administrator email, when found, replaces the user email both for
                        // the connector and for the client info DTO.
                        infoUsuario["UserSageIdEmail"] = emailAdminSXP;
                    }

                    // Built only once. Later calls reuse the existing instance, and with it the
                    // email captured on that first creation.
                    if (findityBizRule == null)
                    {
                        entornoComponente = ObtenerEntornoComponente();
                        findityBizRule = new SageExpensesLogic(
                            entornoComponente,
                            infoUsuario["UserSageIdEmail"],
                            new DorneNoConnectorTextPersonalizationExpenses(),
                            "", "", false, true
                        );
                    }

                    var updatedVouchers = new FindityVoucherUpdates
                    {
                        VoucherUpdates = new List<VoucherUpdate>()
                    };
                    foreach (var voucherId in vouchersConAsiento)
                    {
                        var voucherKey = voucherId.Key;
                        var asientoNumero = voucherId.Value;
                        if (!String.IsNullOrWhiteSpace(asientoNumero))
                        {
                            updatedVouchers.VoucherUpdates.Add(new VoucherUpdate
                            {
                                Id = voucherKey,
                                Status = "SUCCESS",
                                VoucherNumber = asientoNumero,
                                BookingDate = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                                informationText = "Gasto importado correctamente en Sage 50"
                            });
                        }
                        else
                        {
                            updatedVouchers.VoucherUpdates.Add(new VoucherUpdate
                            {
                                Id = voucherKey,
                                Status = "FAILED",
                                errorText = "Error importando gasto, revise los datos"
                            });
                        }
                    }
                    var _ClientSageIdInfo = new ClientSageIdInfoDTO
                    {
                        UserSageIdEmail = infoUsuario["UserSageIdEmail"],
                        UserSageIdAppClientID = infoUsuario["UserSageIdAppClientID"],
                        UserSageIdLocale = infoUsuario["UserSageIdLocale"]
                    };

                    // Sends all voucher results for this report in one call, keyed by the company
                    // id looked up for _codigoEmpresa.
                    await findityBizRule.UpdateVoucherStatus(_ClientSageIdInfo, _dataAccess.GetFindCompanyId(_codigoEmpresa), gastoId, updatedVouchers);

                    // The connector reports failure through _LastErrorMessage rather than by
                    // throwing, so it is checked after the await.
                    if (!string.IsNullOrWhiteSpace(findityBizRule._LastErrorMessage))
                    {
                        SageExpensesLogDA._Log(_codigoEmpresa, 6, "", "", 3, "Error al actualizar el estado del gasto ID: " + gastoId + " en Sage Expenses: " + findityBizRule._LastErrorMessage, "");
                        MsgRegistroSinclog = "Error al actualizar el estado del gasto ID: " + gastoId + " en Sage Expenses: " + findityBizRule._LastErrorMessage;
                        this._dataAccessSincro.CrearRegistroSinclog(TipoSincronizacion.ImportacionGastos, this._codigoEmpresa, MsgRegistroSinclog, 3);
                    }
                    else
                    {
                        SageExpensesLogDA._Log(_codigoEmpresa, 6, "", "", 1, "Estado del gasto ID: " + gastoId + " actualizado correctamente en Sage Expenses.", "");
                    } 

                    // A failed status update is only logged. The return value still reflects save
                    // failures alone.
                    return Incidencias;
                }
                else
                {
                    SageExpensesLogDA._Log(_codigoEmpresa, 6, "", "", 2, "No se generaron asientos para el gasto ID: " + gastoId, "");
                    MsgRegistroSinclog = "No se generaron asientos para el gasto ID: " + gastoId;
                    this._dataAccessSincro.CrearRegistroSinclog(TipoSincronizacion.ImportacionGastos, this._codigoEmpresa, MsgRegistroSinclog, 3);
                    // This is reached only when no voucher had valid rows, since any voucher with
                    // valid rows records a result.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Covers JSON parse errors, dynamic binding and conversion errors, and failures in
                // the save or update calls. Entries saved before the exception stay saved but are
                // not reported to Sage Expenses by this call.
                SageExpensesLogDA._Log(_codigoEmpresa, 6, "", "", 3, "Excepción al generar asiento para gasto ID: " + gastoId + ". Error: " + ex.Message, ex.StackTrace);
                MsgRegistroSinclog = "Excepción al generar asiento para gasto ID: " + gastoId + ". Error: " + ex.Message;
                this._dataAccessSincro.CrearRegistroSinclog(TipoSincronizacion.ImportacionGastos, this._codigoEmpresa, MsgRegistroSinclog, 3);
                return false;
            }
        }

    }
}
