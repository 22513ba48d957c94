/*
 * Lists the planned runs of document templates for the current company, with template name,
 * currency, state, document type and date, and two flags saying whether documents were generated
 * and whether notices were recorded. _SetDefaultValues fills the document-type checklist and the
 * matching documentos list. _Valid turns the checked positions into documentosSeleccionados, which
 * GetFilters reads when _DataTable builds the statement, so it must run first for the type filter
 * to apply. After the query runs, Agrupaciones blanks repeated template columns, relying on the
 * order set by GetSort.
 */
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using System.Collections.Generic;
using System.Data;

namespace brinoria.listados.Listados
{
    public class PlanificacionesHistoricos : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Document types offered in the checklist. GetFilters maps each to its tipo_doc code:
        /// Sin_documento to 0, and Presupuesto through Factura to 1 through 5.
        /// </summary>
        private enum TipoDocumento
        {
            Presupuesto,
            Pedido,
            Deposito,
            Albaran,
            Factura,
            Sin_documento
        }

        /// <summary>
        /// The order matches the nTodosPlanificadaR option values. 0 means no state filter; any
        /// other value minus one is the stored dplan.estado, from Planificada 0 through
        /// Realizada_Incidencias 3.
        /// </summary>
        private enum TipoEstado
        {
            Todos, 
            Planificada, 
            Realizada, 
            Realizada_Avisos, 
            Realizada_Incidencias 
        }

        /// <summary>
        /// Filled in the same order as the checklist items, so checked position i stands for
        /// documentos[i].
        /// </summary>
        private readonly List<TipoDocumento> documentos = new List<TipoDocumento>();
        /// <summary>
        /// Positions of the checked checklist items, read in _Valid.
        /// </summary>
        private List<int> listaDocumentos = new List<int>();
        /// <summary>
        /// Distinct types chosen in _Valid; when empty, no tipo_doc condition is added.
        /// </summary>
        private readonly List<TipoDocumento> documentosSeleccionados = new List<TipoDocumento>();

        /// <summary>
        /// plantilla, linea, tipo_doc and estado are fetched but not shown; _Navigate and
        /// Agrupaciones read them.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                return new List<string>() { "codigoplantilla", "nombre", "divisa", "fechaplanificacion", "nombreestado", "nombretipodocumento", "fechadocumento", "documento", "avisoincidencia" };
            }
        }

        public override string _ReportFile
        {
            get
            {
                return "PlanificacionesHistoricos.report";
            }
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // Keys must match the cases handled in _Navigate; the ampersand precedes the
                // access-key letter.
                return new Dictionary<string, string> { { "Plantilla", "Ver &plantilla" }, { "Documento", "Ver &documentos" }, { "Incidencia", "Ver &incidencias" } };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Does nothing for a null row, an unknown key or a blank template code.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            string plantilla = System.Convert.ToString(trRow["plantilla"]);
            switch (tcKeyNavigate)
            {
                case "Documento":
                    // Documento and Incidencia both pass the template, its planning date, its line
                    // and a flag: "True" for the generated-documents screen and "False" for the
                    // notices screen.
                    if (!string.IsNullOrWhiteSpace(plantilla) && trRow["fechaplanificacion"] != null)
                    {
                        _Navegar(Pantalla.PlantillasDocumentosGenerados, new List<string> { plantilla, System.Convert.ToString(trRow["fechaplanificacion"]), System.Convert.ToString(trRow["linea"]), "True" });
                    }
                    break;
                case "Plantilla":
                    if (!string.IsNullOrWhiteSpace(plantilla))
                    {
                        _Navegar(Pantalla.PlantillasDocumentos, new List<string> { plantilla });
                    }
                    break;
                case "Incidencia":
                    if (!string.IsNullOrWhiteSpace(plantilla) && trRow["fechaplanificacion"] != null)
                    {
                        _Navegar(Pantalla.PlantillasDocumentosAvisosIncidencias, new List<string> { plantilla, System.Convert.ToString(trRow["fechaplanificacion"]), System.Convert.ToString(trRow["linea"]), "False" });
                    }
                    break;
            }
        }

        /// <summary>
        /// Captions come from a fixed dictionary keyed by the same names as _ReportColumns.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> translate = new Dictionary<string, string>
            {
                { "codigoplantilla", "Plantilla" }, { "nombre", "Nombre" }, { "divisa", "Divisa" }, { "fechaplanificacion", "Fecha planificación" }, { "nombreestado", "Estado" }, 
                {"nombretipodocumento", "Tipo documento" }, { "fechadocumento", "Fecha documentos" }, { "documento", "Documentos" }, { "avisoincidencia", "Avisos/Incidencias" }
            };
            base._SetColumnCaptions(translate);
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Presupuesto always comes first, then the sales documents unless
            // EW_GLOBAL._EsAsesorContable is set, then Factura and Sin_documento. The checklist
            // items below are added under the same condition and in the same order, and _Valid
            // depends on the two matching.
            documentos.Add(TipoDocumento.Presupuesto);

            if (!EW_GLOBAL._EsAsesorContable)
            {
                documentos.Add(TipoDocumento.Pedido);
                documentos.Add(TipoDocumento.Deposito);
                documentos.Add(TipoDocumento.Albaran);
            }

            documentos.Add(TipoDocumento.Factura);
            documentos.Add(TipoDocumento.Sin_documento);

            if (toControlsOpciones.ContainsKey("ewchklistListaselecc"))
            {
                ewcheckedlistbox ctrDocumentos = (ewcheckedlistbox)toControlsOpciones["ewchklistListaselecc"];
                
                // Every item starts checked, so by default all types are selected.
                ctrDocumentos.Items.Add("Presupuesto", true);

                if (!EW_GLOBAL._EsAsesorContable)
                {
                    ctrDocumentos.Items.Add("Pedido de venta" , true);
                    ctrDocumentos.Items.Add("Depósito de venta", true);
                    ctrDocumentos.Items.Add("Albarán de venta", true);
                }

                ctrDocumentos.Items.Add("Factura de venta", true);
                ctrDocumentos.Items.Add("Sin documentos", true);
            }

            if (toControlsOpciones.ContainsKey("cmbdivisa"))
            {
                ((brinoria.txtbox.txtDivisaBase)toControlsOpciones["cmbdivisa"])._Codigo = "";
            }
        }

        public override bool _Valid()
        {
            base._Valid();

            if (diccionarioControlesOpciones.ContainsKey("ewchklistListaselecc"))
            {
                // Positions of the checked items; with none checked, validation fails with an
                // error message and the listing is not run.
                listaDocumentos = _Opcion_List<int>("ewchklistListaselecc" + "_list");

                if (listaDocumentos.Count == 0)
                {
                    _Error_Message = "Debe seleccionar al menos un tipo de documento.";
                    return false;
                }

                // Rebuilt on each validation so earlier choices do not linger; a type is added
                // only once even if its position repeats.
                documentosSeleccionados.Clear();

                // With EW_GLOBAL._EsAsesorContable only three types exist, so position 1 means
                // Factura; otherwise it means Pedido.
                for (int cont = 0; cont < listaDocumentos.Count; cont++)
                {
                    int valueOpcion = listaDocumentos[cont];

                    if (documentosSeleccionados.Count > 0)
                    {
                        if (!documentosSeleccionados.Contains(documentos[valueOpcion]))
                        {
                            documentosSeleccionados.Add(documentos[valueOpcion]);
                        }
                    }
                    else
                    {
                        documentosSeleccionados.Add(documentos[valueOpcion]);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The statement is the column list, then the conditions, then ORDER BY. Agrupaciones then
        /// edits the rows in place, and it needs that order.
        /// </summary>
        public override DataTable _DataTable()
        {
            string query = GetSqlQuery() + GetFilters() + GetSort();

            DataTable result = new DataTable();
            DB.SQLExec(query, ref result);

            Agrupaciones(ref result);

            return result;
        }

        private string GetSqlQuery()
        {
            // documento is 1 when any PLANTHDOC row of the same company, linked to this planning
            // line through guid_id, has a non-empty guid_des. avisoincidencia is 1 when any such
            // row has a non-empty aviso, compared after a cast to VARCHAR(MAX). fecha is cast to
            // Date, which drops the time part. The CASE texts for estado and tipo_doc follow
            // TipoEstado and TipoDocumento.
            return "SELECT dplan.plantilla,\r\n" +
                                 "                                     dplan.linea,\r\n" +
                                 "                                     dplan.plantilla AS codigoplantilla,\r\n\t" +
                                 "                                 cplant.nombre,\r\n\t" +
                                 "                                 cplant.divisa AS codigodivisa ,\r\n" +
                                 "                                     " + Divisa._ObtenerSqlDivisa("mon", "divisa") + ",\r\n\t" +
                                 "                                 CAST(dplan.fecha AS Date) AS fechaplanificacion,\r\n\t" +
                                 "                                 dplan.estado,\r\n\t" +
                                 "                                 CASE \r\n\t\t" +
                                 "                             WHEN dplan.estado = 0 THEN 'Planificada' \r\n\t\t" +
                                 "                             WHEN dplan.estado = 1 THEN 'Realizada' \r\n\t\t" +
                                 "                             WHEN dplan.estado = 2 THEN 'Realizada con avisos' \r\n\t" +
                                 "                                 ELSE 'Realizada con incidencias' \r\n\t" +
                                 "                                 END AS nombreestado,\r\n\t" +
                                 "                                 dplan.tipo_doc,\r\n" +
                                 "                                     dplan.fecha_doc AS fechadocumento,\r\n\t" +
                                 "                                 CASE \r\n\t\t" +
                                 "                             WHEN dplan.tipo_doc = 1 THEN 'Presupuesto' \r\n\t\t" +
                                 "                             WHEN dplan.tipo_doc = 2 THEN 'Pedido de venta' \r\n\t\t" +
                                 "                             WHEN dplan.tipo_doc = 3 THEN 'Depósito de venta' \r\n\t\t" +
                                 "                             WHEN dplan.tipo_doc = 4 THEN 'Albarán de venta' \r\n\t\t" +
                                 "                             WHEN dplan.tipo_doc = 5 THEN 'Factura de venta' \r\n\t" +
                                 "                                 ELSE ''\r\n\t" +
                                 "                                 END AS nombretipodocumento,\r\n" +
                                 "\t\t                             CONVERT( bit, CASE \r\n\t\t" +
                                 "\t\t                             WHEN (SELECT count(*)\r\n" +
                                 "\t\t                                   FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " hdoc\r\n" +
                                 "\t\t\t                               WHERE hdoc.GUID_PLA = dplan.guid_id AND hdoc.guid_des IS NOT NULL AND hdoc.guid_des != '' AND hdoc.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + ") > 0 THEN 1\r\n" +
                                 "\t\t\t                             ELSE 0\r\n\t\t                             END) AS documento,\r\n" +
                                 "\t                                 CONVERT( bit, CASE \r\n\t\t" +
                                 "\t\t                             WHEN (SELECT count(*)\r\n\t\t                                   FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " hdoc\r\n" +
                                 "\t\t\t                               WHERE hdoc.GUID_PLA = dplan.guid_id AND NOT (hdoc.aviso IS NULL) AND NOT (CAST(hdoc.aviso AS VARCHAR(MAX)) = '') AND hdoc.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " ) > 0 THEN 1\r\n" +
                                 "\t\t                             ELSE 0\r\n" +
                                 "\t\t                             END) AS avisoincidencia\r\n" +
                                 "                             FROM " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " dplan\r\n" +
                                 "                             LEFT JOIN " + DB.SQLDatabase("GESTION", "C_PLANT") + " cplant ON dplan.plantilla = cplant.codigo\r\n" +
                                 "                             LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " AS mon ON mon.codigo = cplant.divisa\r\n" +
                                 "                             WHERE 1=1 AND dplan.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
        }

        private string GetFilters()
        {
            // Template-code filter, then the currency filter on the template's currency.
            string filtros = _Filtro_String(_Filtros, _Tipo_Filtro_String.PlantillasDocumentos, "dplan", "plantilla", _Operador_Condicional.And);

            filtros += _DivisaConfig.ObtenerFiltroDivisa("divisa", "cplant");

            if (_Opcion_Entero("nTodosPlanificadaR") != (int)TipoEstado.Todos)
            {
                // E.g. option 3 (Realizada_Avisos) filters estado 2, shown as "Realizada con
                // avisos".
                int? estadoSeleccionado = _Opcion_Entero("nTodosPlanificadaR") - 1;
                filtros += string.Format(" AND dplan.estado = {0}", estadoSeleccionado);
            }

            // mmas puts a comma before every code but the first, e.g. Presupuesto and Factura give
            // " AND dplan.tipo_doc IN( 1,5)".
            if (documentosSeleccionados.Count > 0)
            {
                bool mmas = false;
                filtros += " AND dplan.tipo_doc IN( ";

                foreach (TipoDocumento item in documentosSeleccionados)
                {
                    if (mmas)
                    {
                        filtros += ",";
                    }

                    switch (item)
                    {
                        case TipoDocumento.Presupuesto:
                            filtros += "1";
                            mmas = true;
                            break;

                        case TipoDocumento.Pedido:
                            filtros += "2";
                            mmas = true;
                            break;

                        case TipoDocumento.Deposito:
                            filtros += "3";
                            mmas = true;
                            break;

                        case TipoDocumento.Albaran:
                            filtros += "4";
                            mmas = true;
                            break;

                        case TipoDocumento.Factura:
                            filtros += "5";
                            mmas = true;
                            break;

                        case TipoDocumento.Sin_documento:
                            filtros += "0";
                            mmas = true;
                            break;
                    }
                }

                filtros += ")";
            }

            // The date filter comes first and applies only to the main group.
            string filtrosFinal = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "dplan", "fecha", _Operador_Condicional.And);

            filtrosFinal += filtros;

            // SQL binds AND tighter than OR, so this adds a second group: undated planning lines
            // of the same company that meet the same non-date filters. The company condition is
            // repeated because the OR would otherwise bypass the one in the WHERE clause.
            if (_Opcion_Logico("lIncluirhistoricos"))
            {
                filtrosFinal += " OR (dplan.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " AND dplan.fecha IS NULL ";
                filtrosFinal += filtros;
                filtrosFinal += ")";
            }

            return filtrosFinal;
        }

        private string GetSort()
        {
            // Agrupaciones needs the rows of one template to be consecutive.
            return " ORDER BY dplan.plantilla, dplan.fecha, dplan.linea";
        }

        /// <summary>
        /// Keeps codigoplantilla, nombre and divisa only on the first row of each run of equal
        /// trimmed plantilla values, so each template is shown once per group. Rows with tipo_doc
        /// 0, where no document applies, get DBNull in documento and avisoincidencia instead of a
        /// false flag.
        /// </summary>
        private void Agrupaciones(ref DataTable result)
        {
            string plantillaAnterior = string.Empty;

            foreach (DataRow fila in result.Rows)
            {
                if (fila["plantilla"].ToString().Trim() != plantillaAnterior)
                {
                    plantillaAnterior = fila["plantilla"].ToString().Trim();
                }
                else
                {
                    fila["codigoplantilla"] = string.Empty;
                    fila["nombre"] = string.Empty;
                    fila["divisa"] = string.Empty;
                }

                if (System.Convert.ToInt16(fila["tipo_doc"]) == 0)
                {
                    fila["avisoincidencia"] = System.DBNull.Value;
                    fila["documento"] = System.DBNull.Value;
                }
            }
        }
    }
}
