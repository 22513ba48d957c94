/*
 * Prepares the print button just before it prints a cash count report. The user first chooses
 * ticket or normal printing, and that choice is stored on _Arqueo's document printer. Next a
 * dictionary of readable filter labels is built, and its contents depend on whether the form is
 * consolidating, consulting counts or showing a single count. Finally the printer, the report
 * filters, the data table and the titles are copied onto btImprimirNet. If the dialog is
 * cancelled, tlOk is set to false and the method returns before btImprimirNet is touched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.formul.Forms;

namespace brinoria.tpv.Forms
{
    public partial class frmArqueo : FormSalir
    {
        private void btImprimir1__Click_Before(ref bool tlOk)
        {
            var mascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_total));
            // Wraps the mask's .NET form in a composite format string, so a mask of N2 gives
            // "{0:N2}" for the amounts below.
            string formatoImporte = "{0:" + mascara._Mascara_Net + "}";
            var filtros = new Dictionary<string, object>();
            var seleccionImpresora = new frmSeleccionarImpresora()
            {
                _Label = "¿ Desea imprimir por impresora o por ticket ?",
                _Caption = "",
            };
            seleccionImpresora._ShowDialog();
            // Yes selects ticket and No selects normal printing. Any other result leaves both the
            // print type and tlOk unchanged.
            switch (seleccionImpresora.DialogResult)
            {
                case DialogResult.Yes:
                    _Arqueo._DocPrint._TipoImpresion = brinoria.tpv.Clases.DocPrintTPV.TipoImpresion.Ticket;
                    break;
                case DialogResult.No:
                    _Arqueo._DocPrint._TipoImpresion = brinoria.tpv.Clases.DocPrintTPV.TipoImpresion.Normal;
                    break;
                case DialogResult.Cancel:
                    tlOk = false;
                    break;
            }

            // tlOk is a ref parameter, so the caller sees the false set on Cancel and can stop the
            // print.
            if (!tlOk)
                return;

            var filtrosNormales = new Dictionary<string, object>();
            // Looks up the name of _Arqueo._Caja in the CAJAS table of the TPV database. This name
            // is also the one paired with the range bounds in the consolidation branch.
            string nombreCaja = DB.SQLValor("CAJAS", "CODIGO", _Arqueo._Caja, "NOMBRE", "TPV").ToString();

            if (_Consolidacion)
            {
                // Shows "Todas" when every box is selected or both bounds are blank. Shows the
                // full range when both bounds are set, and otherwise only the bound that is
                // present. The final else runs only when CajaDesde is blank and CajaHasta is not.
                if (_Arqueo._TodasCajas || (string.IsNullOrWhiteSpace(_Arqueo._CajaDesde) && string.IsNullOrWhiteSpace(_Arqueo._CajaHasta)))
                {
                    filtrosNormales.Add("Cajas", "Todas");
                }
                else if (!string.IsNullOrWhiteSpace(_Arqueo._CajaDesde) && !string.IsNullOrWhiteSpace(_Arqueo._CajaHasta))
                {
                    string nombreCajaHasta = DB.SQLValor("CAJAS", "CODIGO", _Arqueo._CajaHasta, "NOMBRE", "TPV").ToString();
                    filtrosNormales.Add("Cajas", string.Format("{0}-{1} a {2}-{3}", _Arqueo._CajaDesde.Trim(), nombreCaja.Trim(), _Arqueo._CajaHasta, nombreCajaHasta));
                }
                else if (!string.IsNullOrWhiteSpace(_Arqueo._CajaDesde))
                {
                    filtrosNormales.Add("Cajas desde", string.Format("{0}-{1}", _Arqueo._CajaDesde.Trim(), nombreCaja.Trim()));
                }
                else
                {
                    filtrosNormales.Add("Cajas hasta", string.Format("{0}-{1}", _Arqueo._CajaHasta.Trim(), nombreCaja.Trim()));
                }

                // Both dates use the global custom date format and are joined by a hyphen.
                filtrosNormales.Add("Período", string.Format("{0}-{1}", _Arqueo._FechaDesde.ToString(EW_GLOBAL._CustomFormatDate), _Arqueo._FechaHasta.ToString(EW_GLOBAL._CustomFormatDate)));
            }
            else if (_ConsultaArqueos)
            {
                filtrosNormales.Add("Caja", string.Format("{0}-{1}", _Arqueo._Caja.Trim(), nombreCaja.Trim()));
                if (_Arqueo._Numeros.Count > 0)
                {
                    var dataTable = new DataTable();
                    Dictionary<string, string> numeros = _Arqueo._Numeros;
                    // The placeholders are filled out of order: {3} is the company condition, {2}
                    // is the exercise from wc_any, and {1} is the list of numbers. Two numbers
                    // give "(NUMERO = 'x' OR NUMERO = 'y')". The brackets keep the ORs inside the
                    // AND conditions.
                    DB.SQLExec(string.Format("SELECT MAX(FECHA) as FECHAMAX, MIN(FECHA) as FECHAMIN FROM {0} WHERE {3} AND EJERCICIO = {2} AND ({1}) ",
                        DB.SQLDatabase("TPV", "ARQUEOS"),
                        string.Join(" OR ", numeros.Select(kvp => string.Format("NUMERO = {0}", DB.SQLString(kvp.Value)))),
                        DB.SQLString(EW_GLOBAL._GetVariable("wc_any")),
                        EW_GLOBAL._Consolida("EMPRESA")), ref dataTable, 0, false);
                    if (dataTable.Rows.Count > 0)
                    {
                        string fechaMax = Convert.ToDateTime(dataTable.Rows[0]["FECHAMAX"]).ToString(EW_GLOBAL._CustomFormatDate);
                        string fechaMin = Convert.ToDateTime(dataTable.Rows[0]["FECHAMIN"]).ToString(EW_GLOBAL._CustomFormatDate);
                        // If every selected count falls on the same formatted day, a single
                        // "Fecha" is shown instead of a period.
                        if (fechaMin == fechaMax)
                        {
                            filtrosNormales.Add("Fecha", fechaMax);
                        }
                        else
                        {
                            filtrosNormales.Add("Período", string.Format("{0}-{1}", fechaMin, fechaMax));
                        }
                    }
                }
            }
            else
            {
                // In single-count mode, the replenishment, withdrawn and typed amounts are shown
                // formatted with the total mask.
                filtrosNormales.Add("Caja", string.Format("{0}-{1}", _Arqueo._Caja.Trim(), nombreCaja.Trim()));
                DateTime fechaArqueo = _Arqueo._Fecha;
                filtrosNormales.Add("Fecha arqueo", fechaArqueo.ToString(EW_GLOBAL._CustomFormatDate));
                filtrosNormales.Add("Reposición en caja", string.Format(formatoImporte, _Arqueo._ImporteRepEnCaja));
                filtrosNormales.Add("Importe retirado", string.Format(formatoImporte, _Arqueo._ImporteRetirado));
                filtrosNormales.Add("Importe tecleado", string.Format(formatoImporte, _Arqueo._ImporteTecleado));
            }

            // For several numbers, the first and last in the dictionary's enumeration order are
            // shown, so three numbers give "A a C". A single number is shown alone under "Número".
            if (_Arqueo._Numeros.Count > 0)
            {
                Dictionary<string, string> numeros = _Arqueo._Numeros;
                string primero = numeros.First().Value;
                string ultimo = numeros.Last().Value;
                string clave = _Arqueo._Numeros.Count > 1 ? "Numeros" : "Número";
                filtrosNormales.Add(clave, string.Format("{0}{1}", primero, _Arqueo._Numeros.Count > 1 ? " a " + ultimo : ""));
            }
            else if (_Arqueo._Numeros.Count == 0 && _Arqueo._Numero > 0)
            {
                // Used only when no number list exists and _Numero is positive.
                filtrosNormales.Add("Número", _Arqueo._Numero);
            }

            // These flags are passed through _Obtener_Filtros_SageReports, together with the form
            // caption as the title.
            filtros.Add("Consolidacion", _Consolidacion);
            filtros.Add("ConsultaArqueos", _ConsultaArqueos);
            filtros.Add("TipoArqueoConsulta", _TipoArqueo == TiposDeArqueos.Consulta);
            filtros.Add("Titulo", Text);
            btImprimirNet._Printer = _Arqueo._DocPrint._Printer;
            btImprimirNet._Filtros = _Arqueo._Obtener_Filtros_SageReports(filtros);
            btImprimirNet._Report = _Arqueo._ReportBase;
            btImprimirNet._FiltrosNormales = filtrosNormales;
            btImprimirNet._DataTable = _Arqueo._Obtener_Datos_SageReports();
            // The chained assignment gives both the report name and the title the value of
            // _Arqueo._Nombre.
            btImprimirNet._ReportName = btImprimirNet._Title = _Arqueo._Nombre;
            btImprimirNet._TitlePreview = Text;
        }
    }
}
