/*
 * Fetches expense export data from the Sage Expenses service and drives a progress window during
 * import. Both fetch methods create the business-rule object lazily in the shared findityBizRule
 * field, so whichever runs first fixes the admin email it is built with. Each call then sends a
 * ClientSageIdInfoDTO and the company's find id. The progress methods share _oFrmProgreso and
 * _nValorPrcProgressBar and expect Inicializar, then Mover calls, then Cerrar.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.usuario;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using CallaBex.S50.SageExpenses.DataAccess;
using CallaBex.S50.TalteTix.DataAccess;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;

namespace CallaBex.S50.SageExpenses.Negocio.Clases
{
    public partial class SageExpensesImportacionGastos
    {
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private async System.Threading.Tasks.Task<string> ObtenerContenidoExportacionGasto(string gastoId)
        {
            // The dictionary must hold the keys UserSageIdEmail, UserSageIdAppClientID and
            // UserSageIdLocale, since the indexers below throw KeyNotFoundException when one is
            // missing.
            Dictionary<string, string> dInfoFindicity = new SageExpensesOnboardingBU().InfoSageId(_codigoEmpresa);
                        
            // Si hay un administrador específico para SXP, usarlo en vez del genérico
            var sxpDA = new SXPUsuarioDA();
            string emailAdminSXP = sxpDA.ObtenerEmailAdministradorSXP(_codigoEmpresa);
            // The override is written into the dictionary, so both the constructor and the DTO
            // below pick up the SXP email.
            if (!string.IsNullOrEmpty(emailAdminSXP))
                dInfoFindicity["UserSageIdEmail"] = emailAdminSXP;
                        
            // The logic object is built only once, so later calls keep the email it was first
            // created with even if the SXP administrator changes.
            if (findityBizRule == null)
            {
                this.entornoComponente = this.ObtenerEntornoComponente();
                this.findityBizRule = new SageExpensesLogic(
                    this.entornoComponente,
                    dInfoFindicity["UserSageIdEmail"],
                    new DorneNoConnectorTextPersonalizationExpenses(), "", "", false, true);
            }

            ClientSageIdInfoDTO sageIdInfoDTO = new ClientSageIdInfoDTO
            {
                UserSageIdEmail = dInfoFindicity["UserSageIdEmail"],
                UserSageIdAppClientID = dInfoFindicity["UserSageIdAppClientID"],
                UserSageIdLocale = dInfoFindicity["UserSageIdLocale"]
            };

            return await this.findityBizRule.GetExportContent(sageIdInfoDTO, _dataAccess.GetFindCompanyId(_codigoEmpresa), gastoId);            
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private async System.Threading.Tasks.Task<List<string>> ObtenerHojasGastosPendientes()
        {
            Dictionary<string, string> dInfoFindicity = new SageExpensesOnboardingBU().InfoSageId(_codigoEmpresa);

            string erpEmpCode = "";
            string erpEmpName = "";
            string erpAdminCloudEmail = "";
            string erpAdminCloudPwd = "";
            // Only the email from the cloud services admin account is used here; the other out
            // values are discarded.
            Usuario._This._GetUsuarioAdminCtaServiciosCloud(out erpEmpCode, out erpEmpName, out erpAdminCloudPwd, out erpAdminCloudEmail);
            
            string adminEmail = erpAdminCloudEmail;
            
            // Si hay un administrador específico para SXP, usarlo en vez del genérico
            var sxpDA = new SXPUsuarioDA();
            string emailAdminSXP = sxpDA.ObtenerEmailAdministradorSXP(_codigoEmpresa);
            if (!string.IsNullOrEmpty(emailAdminSXP))
                adminEmail = emailAdminSXP;
            
            if (this.findityBizRule == null)
            {
                this.entornoComponente = this.ObtenerEntornoComponente();
                this.findityBizRule = new SageExpensesLogic(
                    this.entornoComponente,
                    adminEmail,
                    new DorneNoConnectorTextPersonalizationExpenses(),
                    "", "", false, true);
            }

            // Unlike the export method, the email comes from the admin account or SXP override,
            // not from the dictionary.
            ClientSageIdInfoDTO sageIdInfoDTO = new ClientSageIdInfoDTO
            {
                UserSageIdEmail = adminEmail,
                UserSageIdAppClientID = dInfoFindicity["UserSageIdAppClientID"],
                UserSageIdLocale = dInfoFindicity["UserSageIdLocale"]
            };

            List<string> errores = new List<string>();
            string gastosJson = await this.findityBizRule.GetListExports(sageIdInfoDTO, _dataAccess.GetFindCompanyId(_codigoEmpresa), true);
            
            // An error message set by the call takes precedence, so the list is returned empty and
            // the error is logged.
            if (!String.IsNullOrWhiteSpace(findityBizRule._LastErrorMessage))
            {
                SageExpensesLogDA._Log(_codigoEmpresa, 6, "", "", 3,
                    "Error al obtener la lista de gastos pendientes: " + findityBizRule._LastErrorMessage, "");
            }
            else if (!String.IsNullOrWhiteSpace(gastosJson))
            {
                // The JSON is read dynamically as an object whose data array holds entries with an
                // id. For example, three entries where one lacks an id yield two ids and a log
                // reporting 2.
                dynamic gastosData = JsonConvert.DeserializeObject(gastosJson);

                if (gastosData != null && gastosData.data != null)
                {
                    foreach (var id in gastosData.data)
                    {
                        if (id.id != null)
                        {
                            errores.Add(id.id.ToString());
                        }
                    }

                    SageExpensesLogDA._Log(_codigoEmpresa, 6, "", "", 1,
                        $"Se encontraron {errores.Count} gastos pendientes de importar", "");
                }
            }

            // The list is empty on a service error, blank JSON or a missing data array.
            return errores;
        }


        #region Barra de progressbar
        /// <summary>
        /// The form is created but not shown; it appears on the first Mover call that passes the
        /// checks.
        /// </summary>
        private void ProgressBarInicializar(string tcTexto, int tnValorMaximo = 100)
        {
            _oFrmProgreso = new frmProgreso
            {
                _ValorMaximo = tnValorMaximo,
                Text = tcTexto
            };

            _nValorPrcProgressBar = 0;
        }

        private void ProgressBarMover(int tnTantoPorCiento)
        {
            // Zero, negative or repeated percentages are ignored. Each accepted call advances one
            // step regardless of the jump size, so 10, 10, 20 gives two steps and 10 to 50 gives
            // one.
            if (tnTantoPorCiento > 0 && tnTantoPorCiento != _nValorPrcProgressBar)
            {
                _nValorPrcProgressBar = tnTantoPorCiento;

                if (_oFrmProgreso != null)
                {
                    if (!_oFrmProgreso.Visible)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        _oFrmProgreso._Show();
                    }

                    _oFrmProgreso._PerformStep();
                }

                // On every multiple of 5 (5, 10, 15...) the calling thread pauses for 60 ms.
                if (tnTantoPorCiento % 5 == 0)
                {
                    Thread.Sleep(60);
                }
            }
        }

        private void ProgressBarCerrar()
        {
            if (_oFrmProgreso != null)
            {
                ewprogressbar progressBar = _oFrmProgreso._ewprogressbar;

                if (progressBar != null)
                {
                    // The bar is forced to full before closing, even if fewer steps were
                    // performed.
                    if (progressBar.Value != progressBar.Maximum)
                        progressBar.Value = progressBar.Maximum;

                    progressBar.Refresh();
                }

                // The 100 ms pause keeps the full bar on screen before the form closes.
                Thread.Sleep(100);
                _oFrmProgreso.Close();
                // This restores the wait cursor set in Mover, but only when a form exists.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        #endregion
    }
}
