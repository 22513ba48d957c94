/*
 * Builds a ReportTPV from the settings held by this control and shows its preview. The preview
 * click handler disables the control, sets _Tipo to the preview action, checks that the reporting
 * engine is installed, then runs the optional before-print hook and CheckForResults. If both allow
 * it, _LoadReport validates the title and file, tidies the filters, chooses the report type and
 * fills in the settings for that type's path. Exceptions are logged through DB.Registrar_Error,
 * and the control is re-enabled in every case.
 */
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.objetos;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    public partial class ImprimirExportar : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Warns the user and returns false when the title is blank, or when the file is blank for
        /// a non-dynamic report. Otherwise it puts a new instance into toReport and returns true.
        /// It also changes this control's own _ReportFilters, _TipoReport and _ReportFile fields,
        /// so later calls see those changes.
        /// </summary>
        private bool _LoadReport(ref ReportTPV toReport)
        {
            if (string.IsNullOrWhiteSpace(this._ReportTitle))
            {
                ((dynamic)_ParentForm)._MessageBox("No se puede cargar el report. No se ha definido el título del report", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            if (string.IsNullOrWhiteSpace(this._ReportFile) && this._TipoReport != Report.TipoReport.Dinamico)
            {
                ((dynamic)_ParentForm)._MessageBox("No se puede cargar el report. No se ha definido el fichero del report", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            // Moves the "Letra" value to the "Serie" key only when "Serie" is absent; if both keys
            // exist, both are kept unchanged.
            if (this._ReportFilters.ContainsKey("Letra") && !this._ReportFilters.ContainsKey("Serie"))
            {
                this._ReportFilters.Add("Serie", this._ReportFilters["Letra"]);
                this._ReportFilters.Remove("Letra");
            }

            // Enumerates a copy because removing keys from the dictionary while enumerating it
            // would throw. Only List<string> filters with no items are dropped.
            var rParams = this._ReportFilters.ToDictionary(entry => entry.Key, entry => entry.Value);
            foreach (var param in rParams)
            {
                if (_ReportFilters[param.Key] is List<string> && ((List<string>)_ReportFilters[param.Key]).Count <= 0) _ReportFilters.Remove(param.Key);
            }

            // The custom-report check runs second, so it wins when a module is set and the
            // configuration code is above 0.
            if (!string.IsNullOrWhiteSpace(_Modulo)) _TipoReport = Report.TipoReport.Modulo;
            if (_ManagerColumns != null && _ManagerColumns._Configuracion._Codigo > 0) _TipoReport = Report.TipoReport.InformePersonalizado;

            // The file check above used the type before these reassignments, so a dynamic report
            // that later becomes Modulo reaches this point with no file and uses its title
            // instead.
            if (string.IsNullOrWhiteSpace(_ReportFile)) _ReportFile = _ReportTitle;
            toReport = new ReportTPV(this._ReportLink, this._ReportTitle, this._ReportFile, this._ReportResults, this._ReportFilters, null, this._TipoReport, VerImportes0);

            toReport._Name = _ReportTitle.Trim();

            if (this._TipoReport == Report.TipoReport.Dinamico)
            {
                toReport._CreateDinamycReport(_ReportTitle);

            }
            else if (this._TipoReport == Report.TipoReport.Modulo)
            {
                ((ReportModuloPath)toReport._Path)._Modulo = _Modulo;
            }
            else if (this._TipoReport == Report.TipoReport.InformePersonalizado)
            {
                ((ReportPersonalizadoPath)toReport._Path)._GrupoEmpresa = DB.DbComunes.Substring(4, 4);
                ((ReportPersonalizadoPath)toReport._Path)._Modulo = _Modulo;
                ((ReportPersonalizadoPath)toReport._Path)._Configuracion = _ManagerColumns != null ? _ManagerColumns._Configuracion._Codigo : 0;
                ((ReportPersonalizadoPath)toReport._Path)._ConfiguracionPublica = _ManagerColumns != null ? _ManagerColumns._Configuracion._Publica : true;

            }



            // Optional overrides read from the date picker and the numeric control; the decimal is
            // converted to int.
            if (_Imprimir_CambiarFecha)
            {
                toReport._FechaImpresion = ewdateFechaImpresion.Value;
            }

            if (_Imprimir_CambiarNumPagina)
            {
                toReport._NumPagina = Convert.ToInt32(ewnudPrimerNum.Value);
            }

            toReport._WorksWithDivisa = _WorksWithDivisa;

            return true;
        }

        private ReportTPV InitializeReport()
        {
            return new ReportTPV(this._ReportTitle, this._ReportFile, this._ReportResults, null, this._ReportFilters, this._TipoReport, VerImportes0);
        }

        ///<summary>
        /// Previsualiza el report
        /// </summary>
        private void ewbtPrevisualizar_Click(object sender, EventArgs e)
        {
            try
            {
                bool bPrevisualizar = true;
                var _pagetipo = this._Tipo;
                // The finally block re-enables the control even after an exception.
                this.Enabled = false;

                // lanza el proceso ANTES de imprimir la previsualización
                this._Tipo = Convert.ToInt16(Report.ReportAction.preview);
                if (Report.IsSageReportInstaled())
                {
                    // The hook can set bPrevisualizar to false to cancel; CheckForResults runs
                    // only while it is still true.
                    if (_Click_Imprimir_Before != null)
                        _Click_Imprimir_Before(ref bPrevisualizar);

                    //Si no hay error comprobamos los resultados:
                    if (bPrevisualizar) CheckForResults(ref bPrevisualizar);

                    if (bPrevisualizar)
                    {
                        var toReport = new ReportTPV();
                        if (_LoadReport(ref toReport))
                        {
                            // Se lanza previsualización
                            toReport._Preview();
                            hideImportarPanel(false);
                        }
                        this._Tipo = _pagetipo;
                    }
                }
                else
                {
                    var msgPreventive = "Sage Reports no esta instalado." + Environment.NewLine + "No se puede previsualizar el listado.";
                    ((dynamic)_ParentForm)._MessageBox(msgPreventive, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return;
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than shown to the user.
                DB.Registrar_Error(ex);
                return;
            }
            finally
            {
                this.Enabled = true;
            }
        }
    }
}
