/*
 * Builds a summary of withholdings by running the soportada and repercutida withholding reports
 * with this report's filters and options and stacking their results in one table. For each side it
 * first reads that side's totals row, then keeps only the rows SelectBoldOrResumen returns and
 * tags them with a book label and an order offset (1000 for soportada, 2000 for repercutida). The
 * merged rows get a final TOTAL row equal to soportada minus repercutida and are sorted by ord.
 * Filter properties must be initialised before the totals are read, because the row that is read
 * depends on lIncluirnperceptores.
 */
namespace brinoria.contabilidad
{
    using brinoria.@global;
    using System;
    using System.Data;
    using System.Linq;

    public class RetencionCuadroResumen : RetencionBase
    {
        private string[] vaciarSiCero1 = new string[] { "" };

        public RetencionCuadroResumen()
        {
            VerImportes0 = true;
        }
        /// <summary>
        /// Appends the grand total row in bold with the accumulated base and withholding; its ord
        /// of 5000 is above both section offsets passed to AñadirColumnasLibroOrden.
        /// </summary>
        private void AñadirTotalFinal(DataTable tdtDatos, decimal tnTotalBimpo, decimal tnTotalRetencion)
        {
            DataRow row = tdtDatos.NewRow();
            row["libro"] = _cLibro;
            row["ord"] = 5000;
            row["bold"] = true;
            row["nombre"] = "TOTAL";
            row["base_ret"] = tnTotalBimpo;
            row["total_ret"] = tnTotalRetencion;
            tdtDatos.Rows.Add(row);
        }

        /// <summary>
        /// Adds one side's totals row into the running sums, negated when tlRestar is set. The row
        /// read is the last one, or the third from last when lIncluirnperceptores is set. Example:
        /// with 12 rows it reads row 9 when perceptor counts are included and row 11 otherwise. An
        /// index of 0 or less adds nothing, so a null table or a single-row table leaves the sums
        /// unchanged.
        /// </summary>
        private void ObtenerTotales(DataTable tdtDatos, Boolean tlRestar, ref decimal tnTotalBimpo, ref decimal tnTotalRetencion)
        {
            if (tdtDatos == null) return;

            int lnLastRowNoProveedor = 0;

            if (lIncluirnperceptores)
            {
                lnLastRowNoProveedor = tdtDatos.Rows.Count - 3;
            }
            else
            {
                lnLastRowNoProveedor = tdtDatos.Rows.Count - 1;
            }

            if (lnLastRowNoProveedor > 0)
            {
                tnTotalBimpo += Convert.ToDecimal(tdtDatos.Rows[lnLastRowNoProveedor]["base_ret"]) * (tlRestar ? -1 : 1);
                tnTotalRetencion += Convert.ToDecimal(tdtDatos.Rows[lnLastRowNoProveedor]["total_ret"]) * (tlRestar ? -1 : 1);
            }
        }

        public override string _ReportFile { get { return "retencion_cuadroresumen.report"; } }

        public override DataTable _DataTable()
        {
            // Running sums shared by both ObtenerTotales calls; the soportada side adds to them
            // and the repercutida side subtracts from them.
            var lnTotalBimpo = 0.0m;
            var lnTotalRetencion = 0.0m;
            DataTable lxData = new DataTable();

            DataTable ltdtSoportada = new DataTable();
            DataTable ltdtRepercutida = new DataTable();
            RetencionRepercutida lRetReper = new RetencionRepercutida();
            RetencionSoportada lRetSopor = new RetencionSoportada();

            // Sets option-driven properties such as lIncluirnperceptores, which ObtenerTotales
            // reads.
            _InicializarPropiedadesFiltros();

            // Cálculo de soportado
            lRetSopor._lCuadroResumen = true;
            lRetSopor._Filtros = _Filtros;
            lRetSopor._Opciones = _Opciones;
            lRetSopor._Valid();

            ltdtSoportada = lRetSopor._DataTable();
            // Totals are taken from the full table before SelectBoldOrResumen replaces it, because
            // the row position ObtenerTotales uses refers to that full table.
            ObtenerTotales(ltdtSoportada, false, ref lnTotalBimpo, ref lnTotalRetencion);
            ltdtSoportada = this.SelectBoldOrResumen(ltdtSoportada);
            AñadirColumnasLibroOrden(ref ltdtSoportada, "SOPORTADA", 1000);

            
            // Calculo de repercutido
            lRetReper._lCuadroResumen = true;
            lRetReper._Filtros = _Filtros;
            lRetReper._Opciones = _Opciones;

            // Por defecto usamos fecha de factura
            var lUsarFechaFactura = _Opcion_Entero("nExpedicionAsiento", 0) == 0;

            if (!lRetReper._Opciones.ContainsKey("nExpedicionAsiento"))
            {
                lRetReper._Opciones.Add("nExpedicionAsiento", 1);
            }

            // A missing nExpedicionAsiento counts as 0, meaning invoice date, and any other value
            // means entry date. The key is created if absent and then overwritten with 0 or 1, so
            // the repercutida report's own initialisation picks the same date mode. Example: an
            // option value of 3 makes lUsarFechaFactura false, so 1 is stored and the repercutida
            // side filters and sorts by entry date.
            lRetReper._Opciones["nExpedicionAsiento"] = !lUsarFechaFactura
                ? 1
                : 0;

            lRetReper._Valid();

            ltdtRepercutida = lRetReper._DataTable();
            // The repercutida totals are subtracted, so the TOTAL row is soportada minus
            // repercutida.
            ObtenerTotales(ltdtRepercutida, true, ref lnTotalBimpo, ref lnTotalRetencion);
            ltdtRepercutida = this.SelectBoldOrResumen(ltdtRepercutida);
            AñadirColumnasLibroOrden(ref ltdtRepercutida, "REPERCUTIDA", 2000);
            // The repercutida rows are merged into the soportada table, which becomes the result.
            ltdtSoportada.Merge(ltdtRepercutida);

            // Rows with a withholding code are detail lines and are shown in normal weight; rows
            // without one keep their bold flag.
            ltdtSoportada.Select("codigo_ret <> ''").AsEnumerable().ToList().ForEach(delegate (DataRow lin)
            {
                lin["bold"] = false;
            });

            AñadirTotalFinal(ltdtSoportada, lnTotalBimpo, lnTotalRetencion);


            // Sorting by ord ascending orders the rows by their offsets and places the TOTAL row
            // by its 5000; ToTable returns a new table in that order.
            DataView dv = ltdtSoportada.DefaultView;
            dv.Sort = "ord asc";
            DataTable lxDataSorted = dv.ToTable();

            brinoria.functions.FUNCTIONS.VaciarSiCero(lxDataSorted, vaciarSiCero1);

            return lxDataSorted;
        }

        public override System.Collections.Generic.List<string> _ReportColumns
        {
            get
            {
                var lxList = new System.Collections.Generic.List<string>();

                // Every read of the column list also replaces _dicDefEntidades, here linking
                // codigo_ret to the TIPO_RET code.
                _dicDefEntidades = new System.Collections.Generic.Dictionary<string, brinoria.interficies.IDefEntidad>();

                _dicDefEntidades.Add("codigo_ret", new brinoria.listados.Clases.DefEntidad
                {
                    _DB = "GESTION",
                    _Tabla = "TIPO_RET",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });

                lxList.Add("nombre");
                lxList.Add("codigo_ret");
                lxList.Add("tpc_ret");
                lxList.Add("base_ret");
                lxList.Add("total_ret");

                return lxList;
            }
        }
        /// <summary>
        /// Builds a fresh caption dictionary for the five summary columns and hands it to the base
        /// class.
        /// </summary>
        public override void _SetColumnCaptions(System.Collections.Generic.Dictionary<string, string> tldTranslate = null)
        {
            var lldTranslate = new System.Collections.Generic.Dictionary<string, string>();

            lldTranslate.Add("nombre", "Nombre");
            lldTranslate.Add("codigo_ret", "Tipo retención");
            lldTranslate.Add("tpc_ret", "% retención");
            lldTranslate.Add("base_ret", "Base retención");
            lldTranslate.Add("total_ret", "Total retención");

            base._SetColumnCaptions(lldTranslate);
        }
        public override void _SetColumnWidth(System.Collections.Generic.Dictionary<string, int> tldTranslate = null)
        {
            var lldTranslate = new System.Collections.Generic.Dictionary<string, int>();
                      
            lldTranslate.Add("nombre", 320);
            lldTranslate.Add("codigo_ret", 70);
            lldTranslate.Add("tpc_ret", 100);
            lldTranslate.Add("base_ret", 160);
            lldTranslate.Add("total_ret", 160);

            base._SetColumnWidth(lldTranslate);
        }
        /// <summary>
        /// Adds the amount mask to base_ret and total_ret and the percentage mask to tpc_ret.
        /// ExtendedProperties.Add throws if Mascara already exists, so this must run only once per
        /// result table.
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
    }
}
