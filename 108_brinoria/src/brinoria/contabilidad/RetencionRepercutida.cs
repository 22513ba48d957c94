/*
 * Produces the repercutida withholding report by building one SQL query over the withholding
 * table, joined with accounts, entries, withholding types and contributor groups. The query runs
 * across the selected years, then the rows are optionally grouped by account and totalled. A
 * date-mode option chooses between invoice date and entry date. _InicializarPropiedadesFiltros
 * sets that mode, the date column name and the certificate flag, and both _Valid and _DataTable
 * call it first so that later steps see the current options. When the certificate option is on, a
 * navigation button prints a withholding certificate for the selected rows, adding address data
 * for each account.
 */
namespace brinoria.contabilidad
{
    using brinoria.@global;
    using System;
    using System.Data;
    using System.Linq;

    public class RetencionRepercutida : RetencionBase
    {
        public RetencionRepercutida()
        {
            VerImportes0 = true;
        }

        public override string _ReportFile { get { return "retencion_repercutida.report"; } }

        public override System.Collections.Generic.List<string> _ReportColumns
        {
            get
            {
                var lxList = new System.Collections.Generic.List<string>();


                // Every read of the column list replaces _dicDefEntidades, linking invoice numbers
                // to PREVIS, accounts to PROVEED and withholding codes to TIPO_RET.
                _dicDefEntidades = new System.Collections.Generic.Dictionary<string, brinoria.interficies.IDefEntidad>()
                {
                    {"numfra", new brinoria.listados.Clases.DefEntidad
                                { _DB = "COMUNES", _Tabla = "PREVIS", _Campo = "FACTURA", _Relacion = "", _Empresa = true }},
                    { "cuenta", new brinoria.listados.Clases.DefEntidad
                                { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false }},
                    {"codigo_ret", new brinoria.listados.Clases.DefEntidad
                                { _DB = "GESTION", _Tabla = "TIPO_RET", _Campo = "CODIGO", _Relacion = "", _Empresa = false }}
                };


                lxList.Add("cuenta");
                lxList.Add("nombre");
                lxList.Add("cif");
                lxList.Add("fecha");
                lxList.Add("fecha_asi");
                lxList.Add("numfra");
                lxList.Add("base_ret");
                lxList.Add("tpc_ret");
                lxList.Add("total_ret");
                lxList.Add("codigo_ret");
                lxList.Add("nombre_ret");
                lxList.Add("g_contri");
                lxList.Add("nombre_g_contri");


                return lxList;
            }
        }
        /// <summary>
        /// When a dictionary is passed in, that same instance is filled and forwarded, so the
        /// caller sees these captions added; a key already present in it makes Add throw.
        /// </summary>
        public override void _SetColumnCaptions(System.Collections.Generic.Dictionary<string, string> tldTranslate = null)
        {

            var lldTranslate = new System.Collections.Generic.Dictionary<string, string>();

            if (tldTranslate != null)
            {
                lldTranslate = tldTranslate;
            }

            lldTranslate.Add("fecha", "Fecha factura");
            lldTranslate.Add("fecha_asi", "Fecha asiento");
            lldTranslate.Add("nombre", "Definición cuenta");
            lldTranslate.Add("numfra", "Factura");
            lldTranslate.Add("base_ret", "Base retención");
            lldTranslate.Add("tpc_ret", "% retención");
            lldTranslate.Add("total_ret", "Total retención");
            lldTranslate.Add("codigo_ret", "Tipo retención");
            lldTranslate.Add("nombre_ret", "Nombre retención");
            lldTranslate.Add("g_contri", "Grupo de contribuyente");
            lldTranslate.Add("nombre_g_contri", "Nombre grupo de contribuyente");

            base._SetColumnCaptions(lldTranslate);
        }
        /// <summary>
        /// Adds the amount mask to base_ret and total_ret and the percentage mask to tpc_ret. Add
        /// throws on an existing Mascara key, so this must run only once per result table.
        /// </summary>
        public override void _SetColumnMasks() {
            if (_Resultados == null) {
                return;
            }

            foreach (DataColumn lxDataColumn in _Resultados.Columns) {
                switch (lxDataColumn.ColumnName.ToString().Trim()) {
                    case "base_ret":
                    case "total_ret":
                        lxDataColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "tpc_ret":
                        lxDataColumn.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                    default:
                        break;
                }
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// Offers the certificado button only while the certificate option is set; otherwise it
        /// returns an empty dictionary and no extra button appears.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                if (llImprimircertificado)
                {
                    return new System.Collections.Generic.Dictionary<string, string>() { { "certificado", "Imprimir certificado" } };
                }

                return new System.Collections.Generic.Dictionary<string, string>();
            }
        }
        /// <summary>
        /// Prints the certificate for the certificado key and then forwards every key, this one
        /// included, to the base handler. trRowList must not be null when the key is certificado,
        /// because its Length is read.
        /// </summary>
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            brinoria.botones.Clases.btImprimir lxImprimir = new brinoria.botones.Clases.btImprimir();

            if (tcKeyNavigate == "certificado" && trRowList.Length != 0)
            {
                // Company data read from global variables forms the certificate header and footer
                // lines.
                var cEmpNombre1 = EW_GLOBAL._GetVariable("wc_EmpNombre1").ToString().Trim();
                var cEmpCif = EW_GLOBAL._GetVariable("wc_EmpCif").ToString().Trim();
                var cEmpDomicilio = EW_GLOBAL._GetVariable("wc_EmpDireccion").ToString().Trim();
                var cEmpCodigoPostal = EW_GLOBAL._GetVariable("wc_EmpCodPos").ToString().Trim();
                var cEmpLocalidad = EW_GLOBAL._GetVariable("wc_EmpPoblacion").ToString().Trim();
                var cEmpProvincia = EW_GLOBAL._GetVariable("wc_EmpProvincia").ToString().Trim();

                DataTable ldtFiltrado = new DataTable();

                if (trRowList.Any())
                {
                    // The filtered table copies the column layout of the selected rows' table,
                    // without any rows.
                    ldtFiltrado = trRowList.FirstOrDefault().Table.Clone();
                }

                //Permiten seleccionar más filas pero no formada parte del cuadro resumen por no tener valor en la columna codigo_ret
                foreach (var row in trRowList)
                {
                    // Column 0 is the first column of the source table; Convert.ToString turns
                    // DBNull into an empty string, so null values are skipped along with blanks.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(row[0])))
                    {
                        ldtFiltrado.ImportRow(row);
                    }
                }

                // The address columns are added after the import, so they exist only in the
                // certificate table.
                ldtFiltrado.Columns.Add(new DataColumn("direccion", typeof(string)));
                ldtFiltrado.Columns.Add(new DataColumn("poblacion", typeof(string)));
                ldtFiltrado.Columns.Add(new DataColumn("provincia", typeof(string)));

                foreach (var fil in ldtFiltrado.Rows)
                {
                    // Looks up each row's cuenta in PROVEED in GESTION and copies its direccion,
                    // poblacion and provincia values into the row.
                    var dicCliente = brinoria.db.DB.SQLREGValor("PROVEED", "CODIGO", ((DataRow)fil)["cuenta"].ToString(), "GESTION");

                    ((DataRow)fil)["direccion"] = dicCliente["direccion"];
                    ((DataRow)fil)["poblacion"] = dicCliente["poblacion"];
                    ((DataRow)fil)["provincia"] = dicCliente["provincia"];

                }

                lxImprimir._Report = "certificado_retenciones.report";
                lxImprimir._DataTable = ldtFiltrado;
                // The title carries the year from wc_any, and the footer is the company's town
                // followed by today's date in the application's date format.
                lxImprimir._Title = "Certificado de retenciones   Ejercicio " + EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
                lxImprimir._AddFiltros("PrimeraCabecera", cEmpNombre1 + " con CIF. " + cEmpCif + " y domicilio en " + cEmpDomicilio);
                lxImprimir._AddFiltros("SegundaCabecera", cEmpCodigoPostal + " " + cEmpLocalidad + " (" + cEmpProvincia + ")");
                lxImprimir._AddFiltros("PieDocumento", cEmpLocalidad + ", " + DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate));


                lxImprimir.PerformClick();
                lxImprimir._Report = string.Empty;
            }

            base._NavigateChecks(tcKeyNavigate, trRowList);
        }

        public override void _SetDefaultValues(
        System.Collections.Generic.Dictionary<string, object> toControlsFiltros = null,
        System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null)
        {

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }
        /// <summary>
        /// Before base validation, rejects two option combinations with a message in
        /// _Error_Message: certificate together with perceptor counts, and certificate without
        /// grouping by account.
        /// </summary>
        public override bool _Valid()
        {
            _InicializarPropiedadesFiltros();

            if (llImprimircertificado && lIncluirnperceptores)
            {
                _Error_Message = "La opción 'Incluir nº perceptores' no es compatible con la opción 'Imprimir certificado'.";
                return false;
            }

            if (llImprimircertificado && !lAgruparporcuenta)
            {
                _Error_Message = "Para imprimir el certificado, debe seleccionar la opción de 'Agrupar por cuenta'.";
                return false;
            }

            return base._Valid();
        }

        /// <summary>
        /// Runs the query and, only if it reports success, groups by account when requested. Totals
        /// are added only when no certificate is being printed, so with the certificate on the
        /// grouped rows carry no total lines. The empresa column is dropped in normal mode when
        /// present.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable lxDataTable = new DataTable();
            DataTable ldtTemp = new DataTable();

            _InicializarPropiedadesFiltros();

            if (ConsultarRetencion(ref lxDataTable))
            {
                if (lAgruparporcuenta)
                {
                    _AgruparCuenta(ref lxDataTable);
                }
                
                if (!llImprimircertificado)
                {
                    _TotalizarRetencion(ref lxDataTable);
                }
            }

            if (_lNormal && lxDataTable.Columns.Contains("empresa"))
            {
                lxDataTable.Columns.Remove("empresa");
            }

            return lxDataTable;
        }

        /// <summary>
        /// Passes the default year list and withholding filter; the _Impl method takes them as
        /// delegates, so other sources can be supplied.
        /// </summary>
        protected internal bool ConsultarRetencion(ref DataTable tdtResult)
        {
            return ConsultarRetencion_Impl(ref tdtResult, GetDefaultEjercicios, GetDefaultFiltroWhereRetencion);
        }

        /// <summary>
        /// Builds the SELECT with [multiples_ejercicios] as the database placeholder and passes it,
        /// together with the year list, to SQLExecEjer. Inner joins on entries and withholding
        /// types keep only withholdings whose entry and type exist. Accounts and contributor groups
        /// are left joins, and COALESCE turns a missing group into empty strings.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool ConsultarRetencion_Impl(ref DataTable tdtResult, Func<string[]> selectorEjercicios, Func<string> whereClauseGenerator) {
            string lcSQL = string.Empty;
            string lcWhere = whereClauseGenerator();
            string[] lcMultiplesEjercicios = selectorEjercicios();

            lcSQL = "SELECT retreper.empresa, retreper.cuenta, cuentas.nombre, cuentas.cif, retreper.fecha, retreper.numfra, " +
                " retreper.codigo_ret, tipo_ret.nombre as nombre_ret, " +
                " COALESCE(g_contri.codigo,'') as g_contri, COALESCE(g_contri.nombre,'') as nombre_g_contri, " +
                " retreper.base as base_ret, retreper.tipo_ret as tpc_ret, retreper.retencio as total_ret " +
                 _CamposExtra() +
                Environment.NewLine + " FROM ([multiples_ejercicios].dbo.retreper " +
                Environment.NewLine + " LEFT JOIN [multiples_ejercicios].dbo.cuentas ON retreper.cuenta = cuentas.codigo) " +
                Environment.NewLine + " INNER JOIN [multiples_ejercicios].dbo.asientos ON retreper.empresa = asientos.empresa and retreper.asi = asientos.asi " +
                Environment.NewLine + " INNER JOIN [multiples_ejercicios].dbo.tipo_ret ON retreper.codigo_ret = tipo_ret.codigo " +
                Environment.NewLine + " LEFT JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "G_CONTRI") + " ON tipo_ret.g_contri = g_contri.codigo " +
                Environment.NewLine + _JoinsExtra() +
                Environment.NewLine + lcWhere +
                Environment.NewLine + " ORDER BY retreper.numfra ";

            // The secondary sort follows the date mode: the invoice date from retreper, or the
            // entry date from the ivasopor apply.
            if (_lFechaExpedicion)
            {
                lcSQL += ", retreper.fecha ";
            }
            else
            {
                lcSQL += ", ivasopor.fecha_asi ";
            }

            return brinoria.db.DB.SQLExecEjer(lcSQL, ref tdtResult, lcMultiplesEjercicios);
        }
        private string[] GetDefaultEjercicios() {
            return _cEjercicios;
        }
        private string GetDefaultFiltroWhereRetencion() {
            return _WhereFiltrosRetencion("retreper", "tipo_ret");
        }

        /// <summary>
        /// Selects fecha_asi from the ivasopor alias that _JoinsExtra defines, so the two methods
        /// must change together.
        /// </summary>
        protected internal virtual string _CamposExtra()
        {
            return ", ivasopor.fecha_asi as fecha_asi ";
        }

        /// <summary>
        /// For each withholding row, fetches the entry with the same company and entry number and
        /// exposes its date as fecha_asi. OUTER APPLY keeps withholdings that have no match,
        /// leaving null there.
        /// </summary>
        protected internal virtual string _JoinsExtra()
        {
            return " OUTER APPLY (SELECT asientos.empresa, asientos.fecha as fecha_asi, retreper.liquidacio as liquidacio, " +
                    " retreper.ejer_liq as ejer_liq " +
                    " FROM [multiples_ejercicios].dbo.asientos " +
                    " WHERE retreper.empresa = asientos.empresa and retreper.asi = asientos.asi) as ivasopor ";
        }

        /// <summary>
        /// After the base initialisation, reads the certificate flag and then the date mode. An
        /// nExpedicionAsiento of 0 or a missing one selects invoice date (fecha); any other value
        /// selects entry date (fecha_asi).
        /// </summary>
        protected override void _InicializarPropiedadesFiltros()
        {
            base._InicializarPropiedadesFiltros();

            llImprimircertificado = _Opcion_Logico("lImprimircertificad", false);

            _lFechaExpedicion = _Opcion_Entero("nExpedicionAsiento", 0) == 0;

            if (_lFechaExpedicion)
            {
                _cCampoFecha = "fecha";
            }
            else
            {
                _cCampoFecha = "fecha_asi";
            }
        }

        protected override string _CampoIVA()
        {
            return "reper";
        }

        /// <summary>
        /// Returns the table alias that holds the date named by _cCampoFecha: retreper for fecha,
        /// and ivasopor for fecha_asi.
        /// </summary>
        protected override string GetAliasTablaIva()
        {
            if (_lFechaExpedicion)
            {
                return "retreper";
            }
            else
            {
                return "ivasopor";
            }
        }
    }
}
