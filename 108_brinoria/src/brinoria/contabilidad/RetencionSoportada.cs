/*
 * Produces the soportada withholding report by building one SQL query over the soportada
 * withholding table, joined with accounts, entries, withholding types and contributor groups. The
 * query runs across the selected years, then the rows are optionally grouped by account and always
 * totalled. An option chooses between the withholding's own date and the latest operation date of
 * the matching invoice lines. _InicializarPropiedadesFiltros sets that mode and the date column,
 * and the extra select field and join change with it. Both _Valid and _DataTable initialise first
 * so that they see the current options.
 */
namespace brinoria.contabilidad
{
    using System;
    using System.Data;

    public class RetencionSoportada : RetencionBase
    {
        public RetencionSoportada()
        {
            VerImportes0 = true;
        }

        public override string _ReportFile { get { return "retencion_soportada.report"; } }

        public override System.Collections.Generic.List<string> _ReportColumns
        {
            get
            {
                var lxList = new System.Collections.Generic.List<string>();

                // Every read replaces _dicDefEntidades, linking invoice numbers to PREVI_CL,
                // accounts to CLIENTES and withholding codes to TIPO_RET.
                _dicDefEntidades = new System.Collections.Generic.Dictionary<string, brinoria.interficies.IDefEntidad>()
                {
                    {"numfra", new brinoria.listados.Clases.DefEntidad
                                { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true }},
                    { "cuenta", new brinoria.listados.Clases.DefEntidad
                                { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false }},
                    {"codigo_ret", new brinoria.listados.Clases.DefEntidad
                                { _DB = "GESTION", _Tabla = "TIPO_RET", _Campo = "CODIGO", _Relacion = "", _Empresa = false }}
                };


                lxList.Add("cuenta");
                lxList.Add("nombre");
                lxList.Add("cif");
                lxList.Add("fecha");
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
        /// A passed dictionary is filled in place and forwarded, and a key already present in it
        /// makes Add throw. Only one date column exists here, and it gets no caption of its own.
        /// </summary>
        public override void _SetColumnCaptions(System.Collections.Generic.Dictionary<string, string> tldTranslate = null)
        {

            var lldTranslate = new System.Collections.Generic.Dictionary<string, string>();

            if (tldTranslate != null)
            {
                lldTranslate = tldTranslate;
            }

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
        /// Refreshes the date mode from the options before base validation runs.
        /// </summary>
        public override bool _Valid()
        {
            _InicializarPropiedadesFiltros();

            return base._Valid();
        }

        /// <summary>
        /// Groups by account when requested and always adds totals, since this report has no
        /// certificate path. The empresa column is removed only in normal mode and only when
        /// present.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable lxDataTable = new DataTable();
            DataTable ltdtTemp = new DataTable();

            _InicializarPropiedadesFiltros();

            if (ConsultarRetencion(ref lxDataTable))
            {
                if (lAgruparporcuenta)
                {
                    _AgruparCuenta(ref lxDataTable);
                }
                    _TotalizarRetencion(ref lxDataTable);
            }

            if (_lNormal && lxDataTable.Columns.Contains("empresa"))
            {
                lxDataTable.Columns.Remove("empresa");
            }

            return lxDataTable;
        }

        protected internal bool ConsultarRetencion(ref DataTable tdtResult)
        {
            return ConsultarRetencion_Impl(ref tdtResult, GetDefaultEjercicios, GetDefaultFiltroWhereRetencion);
        }
        /// <summary>
        /// Builds the SELECT with the [multiples_ejercicios] placeholder for SQLExecEjer. The date
        /// column is not in the fixed field list and comes from _CamposExtra. Inner joins drop
        /// withholdings that lack an entry or a type, while left joins keep rows with a missing
        /// account or group.
        /// </summary>
        private bool ConsultarRetencion_Impl(ref DataTable tdtResult, Func<string[]> selectorEjercicios, Func<string> whereClauseGenerator) {
            string lcSQL = string.Empty;
            string lcWhere = whereClauseGenerator();
            var lcMultiplesEjercicios = selectorEjercicios();

            lcSQL = "SELECT retsopor.empresa, retsopor.cuenta, cuentas.nombre, cuentas.cif, retsopor.numfra, " +
                " retsopor.codigo_ret, tipo_ret.nombre as nombre_ret,  COALESCE(g_contri.codigo,'') as g_contri, COALESCE(g_contri.nombre,'') as nombre_g_contri, " +
                " retsopor.base as base_ret, retsopor.tipo_ret as tpc_ret, retsopor.retencio as total_ret " +
                 _CamposExtra() +
                Environment.NewLine + " FROM ([multiples_ejercicios].dbo.retsopor " +
                Environment.NewLine + " LEFT JOIN [multiples_ejercicios].dbo.cuentas ON retsopor.cuenta = cuentas.codigo) " +
                Environment.NewLine + " INNER JOIN [multiples_ejercicios].dbo.asientos ON retsopor.asi = asientos.asi " +
                Environment.NewLine + " INNER JOIN [multiples_ejercicios].dbo.tipo_ret ON retsopor.codigo_ret = tipo_ret.codigo " +
                Environment.NewLine + " LEFT JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "G_CONTRI") + " ON tipo_ret.g_contri = g_contri.codigo " +
                Environment.NewLine + _JoinsExtra() +
                Environment.NewLine + lcWhere +
                Environment.NewLine + " ORDER BY retsopor.numfra, retsopor.fecha ";



            return brinoria.db.DB.SQLExecEjer(lcSQL, ref tdtResult , lcMultiplesEjercicios);
        }
        private string[] GetDefaultEjercicios() {
            return _cEjercicios;
        }
        private string GetDefaultFiltroWhereRetencion() {
            return _WhereFiltrosRetencion("retsopor", "tipo_ret");
        }

        /// <summary>
        /// Either way the result column is named fecha. It holds the withholding's own date, or the
        /// operation date from the ivareper apply.
        /// </summary>
        protected internal virtual string _CamposExtra() {
            if (_lFechaExpedicion)
                return ", retsopor.fecha as fecha ";

            return ", ivareper.fechaoper as fecha ";
        }

        /// <summary>
        /// With the withholding's own date no join is needed; otherwise the apply below supplies
        /// the ivareper alias that _CamposExtra reads.
        /// </summary>
        protected internal virtual string _JoinsExtra() {
            if (_lFechaExpedicion)
                return "";

            // The grouping yields one row per company, taking the latest operation date, so an
            // invoice with several operation dates keeps a single withholding row.
            return " OUTER APPLY (SELECT ivareper.empresa, MAX(ivareper.FECHAOPER) as FECHAOPER, retsopor.LIQUIDACIO, MAX(ivareper.LIQ_OP) as LIQ_OP, MAX(ivareper.EJER_LIQ) as EJER_LIQ " +
                    " FROM [multiples_ejercicios].dbo.ivareper " +
                    " WHERE retsopor.empresa = ivareper.empresa AND retsopor.numfra = ivareper.numfra " +
                    " GROUP BY ivareper.empresa) as ivareper " ;
        }

        /// <summary>
        /// An nExpedicionOperaci of 0 or a missing one means the withholding's own date; any other
        /// value means the operation date, filtered on fechaoper.
        /// </summary>
        protected override void _InicializarPropiedadesFiltros()
        {
            base._InicializarPropiedadesFiltros();

            _lFechaExpedicion = _Opcion_Entero("nExpedicionOperaci", 0) == 0;

            if (_lFechaExpedicion)
            {
                _cCampoFecha = "fecha";
            }
            else
            {
                _cCampoFecha = "fechaoper";
            }
        }
        protected override string _CampoIVA()
        {
            return "sopor";
        }

        /// <summary>
        /// Returns the alias that matches _cCampoFecha: retsopor for fecha, and ivareper (the
        /// apply) for fechaoper.
        /// </summary>
        protected override string GetAliasTablaIva()
        {
            if (_lFechaExpedicion)
            {
                return "retsopor";
            }
            else
            {
                return "ivareper";
            }
        }
    }
}
