/*
 * Opens the document-generation listing for the current company, optionally pre-filtered by
 * pending template plannings. _Show checks the company type, loads pending plannings through
 * GetPlanificacionesPendientes and lets the user tick rows in a dialog. GetFiltro turns the ticked
 * dates and template codes into filters, which are serialized to XML and passed to the GENDOCPLA
 * listing form. Consolidated companies get a message instead.
 */
using brinoria.empresa;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.formul.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docsven.Clases
{
    public class GeneradorPlantillasDocumentos
    {
        #region Atributos
        private ProcessBar _oProcessBar;
        #endregion
        #region Métodos Privados

        private DataTable GetPlanificacionesPendientes()
        {
            DataTable dtPlanificaciones = new DataTable();
            // Pending means ESTADO 0 and a date up to today, compared against today's short-date
            // string in the current culture; the join adds the template name, and 'Planificada' is
            // a constant display column.
            DB.SQLExec($"SELECT d.PLANTILLA, d.FECHA, 'Planificada' as ESTADO, c.NOMBRE FROM {DB.SQLDatabase("GESTION", "D_PLANTPLA")} d  INNER JOIN {DB.SQLDatabase("GESTION", "C_PLANT")} c ON d.PLANTILLA = c.CODIGO " +
                $" WHERE d.EMPRESA = {DB.SQLString(EW_GLOBAL._Empresa._Codigo)} AND d.ESTADO = 0 AND d.FECHA <= {DB.SQLString(DateTime.Now.ToShortDateString())} ", ref dtPlanificaciones);
            return dtPlanificaciones;
        }

        #endregion

        #region Métodos Públicos

        public void _Show()
        {
            DataTable dtPlanificaciones;
            // Both stay empty if there are no plannings, the user answers No or ticks nothing, so
            // the listing opens unfiltered; tcStored is never assigned.
            string tcXMLFiltros = "";
            string tcStored = "";

            if (EW_GLOBAL._Empresa._Tipo == Convert.ToString(Empresa.TipoEmpresa.Normal))
            {
                //Recuperamos las planificaciones pendientes y las mostramos para que elija que plantillas desea generar
                dtPlanificaciones = GetPlanificacionesPendientes();
                if (dtPlanificaciones.Rows.Count > 0 && DialogResult.Yes == FUNCTIONS._MessageBox($"Existen planificaciones pendientes de ejecutar.{System.Environment.NewLine}¿Quieres crear documentos de estas planificaciones?",
                    "Generador documentos ventas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null))
                {
                    frmPlanificacionesPendientes oFormPlanificaciones = new(dtPlanificaciones);
                    oFormPlanificaciones._ShowDialog();
                    if (DialogResult.OK == oFormPlanificaciones.DialogResult && oFormPlanificaciones._CheckedRows.Any())
                    {
                        List<Tuple<string, object>> propertiesList = new List<Tuple<string, object>>
                        {
                            GetFiltro("Fecha", oFormPlanificaciones._CheckedRows.Select(f => Convert.ToDateTime(f["FECHA"]).ToShortDateString()).Distinct().ToList()),
                            GetFiltro("PlantillasDocumentos", oFormPlanificaciones._CheckedRows.Select(f => Convert.ToString(f["PLANTILLA"])).Distinct().ToList())
                        };
                        // Keys come from GetFiltro (e.g. "FechaUnico",
                        // "PlantillasDocumentosLista"), so the two entries never collide in
                        // ToDictionary.
                        tcXMLFiltros = FUNCTIONS._SerializeDictionary2XML(propertiesList.Select(f => new { f.Item1, f.Item2 }).ToDictionary(f => f.Item1, f => f.Item2));
                    }

                }
                FormListado frmListado = new("GENDOCPLA", tcXMLFiltros, tcStored);
                frmListado._ShowDialog();
            }
            else
            {
                FUNCTIONS._MessageBox("Empresa consolidada." + System.Environment.NewLine + System.Environment.NewLine +
                    "Imposible generar documentos.", MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }
        }

        private Tuple<string, object> GetFiltro(string tcKey, List<string> toData)
        {
            // One distinct value gives key+"Unico" holding that single string; two or more give
            // key+"Lista" holding the list, e.g. two dates give "FechaLista". Callers pass lists
            // built from a non-empty selection, so First always finds a value.
            return toData.Count > 1 ? new Tuple<string, object>(tcKey + "Lista", toData) :
                new Tuple<string, object>(tcKey + "Unico", toData.First());
        }
        #endregion
    }
}
