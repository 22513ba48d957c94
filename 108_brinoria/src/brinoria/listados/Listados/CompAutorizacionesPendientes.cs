/*
 * Lists client mandates that have a send date, flags those with no signing date as pending, and
 * lets the user open the owning client's mandate page. _DataTable builds one SQL query from the
 * date filters, the client filter and the pending option, runs it and returns the rows. The
 * caption, width, visibility and highlighting overrides then shape how the base listing shows
 * those rows. The caption map is built lazily, and its keys also become the report columns, whose
 * first read also records how the cliente column links to the client table.
 */
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using brinoria.interficies;

namespace brinoria.listados.Listados {
    public class CompAutorizacionesPendientes :
        brinoria.listados.Clases.Listados {

        protected List<string> _oReportColumns;
        /// <summary>
        /// Column-name to caption map; it is only filled through ldTranslate, so it stays null
        /// until that property is first read.
        /// </summary>
        Dictionary<string, string> _ldTranslate;
        Dictionary<string, string> ldTranslate {
            get {
                // The map is rebuilt when it is null or has been emptied, so a cleared map comes
                // back with all six captions.
                if (_ldTranslate == null || _ldTranslate.Count == 0) {
                    _ldTranslate = new Dictionary<string, string>();
                    _ldTranslate.Add("cliente", "Cliente");
                    _ldTranslate.Add("nombrecli", "Nombre");
                    _ldTranslate.Add("mandato", "Nº Mandato");
                    _ldTranslate.Add("fecha_cart", "Fecha Envío");
                    _ldTranslate.Add("fecha_fir", "Fecha firma");
                    _ldTranslate.Add("pendientes", "Pendientes");
                }

                return _ldTranslate;
            }
        }

        public override string _ReportFile {
            get {
                return "CompAutorizacionesPendientes.report";
            }
        }

        public override DataTable _DataTable() {
            DataTable tlDataTable = null;
            string tcFilter = "";
            // Single quotes are doubled because the company value is placed inside a quoted SQL
            // literal in the query below.
            string tcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Replace("'", "''");

            tcFilter += _Filtro_Fecha(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "Mand", "fecha_cart", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            // The second date range uses the filter key formed by appending "1" to the date filter
            // type, and it applies to the signing date instead of the send date.
            tcFilter += _Filtro_Fecha(this._Filtros, string.Concat(brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "1"), "Mand", "fecha_fir", brinoria.listados.Clases.Listados._Operador_Condicional.And);

            tcFilter += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "Mand", "Cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

            // Option value 1 keeps only unsigned mandates, 2 keeps only signed ones, and any other
            // value adds no condition, so both kinds are listed.
            tcFilter += _Opcion_Entero("nTodasPendientesRe") == 1 ? " And fecha_fir IS NULL " :
                        _Opcion_Entero("nTodasPendientesRe") == 2 ? " And fecha_fir IS NOT NULL " : "";

            // The pendientes bit is 1 when fecha_fir is null, and the highlighting rule in
            // AnalisisResultados reads this column; the left join keeps mandates that have no
            // MANDEMP row.
            string tcConsulta = "Select Mand.cliente, Cli.nombre as nombrecli, Mand.mandato, Mand.fecha_cart, Mand.fecha_fin, " +
                                    $"Mand.fecha_fir, cast(IIf(fecha_fir is NULL, 1, 0) as bit ) as pendientes, IIf(ME.EMPRESA is NULL, ME.EMPRESA, '{tcEmpresa}' ) as empresa  " +
                                    $"From {brinoria.db.DB.SQLDatabase("COMUNES", "MANDATOS")}  Mand " +
                                    $"Inner Join {brinoria.db.DB.SQLDatabase("Clientes")} Cli On " +
                                    "Mand.cliente = Cli.codigo " +
                                    $"LEFT JOIN {brinoria.db.DB.SQLDatabase("COMUNES", "MANDEMP")} ME on " +
                                    $"ME.MANDATO=Mand.mandato " +
                                    "Where fecha_cart IS NOT NULL " + tcFilter + " order by Mand.cliente, Mand.mandato ";

            tlDataTable = new DataTable();
            brinoria.db.DB.SQLExec(tcConsulta, ref tlDataTable);

            return tlDataTable;
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) {
            base._SetColumnCaptions(_ldTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null) {
            Dictionary<string, int> oColumnWidth = new Dictionary<string, int>();

            // Widths are keyed by the same column names the query returns; columns with no entry
            // here are left to the base class.
            oColumnWidth.Add("cliente", 25);
            oColumnWidth.Add("nombrecli", 150);
            oColumnWidth.Add("mandato", 200);
            oColumnWidth.Add("fecha_cart", 80);
            oColumnWidth.Add("fecha_fir", 80);
            oColumnWidth.Add("pendientes", 80);

            base._SetColumnWidth(oColumnWidth);
        }

        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null) {
            // fecha_fin and empresa are returned by the query but are passed to the base as the
            // columns to hide.
            List<string> oVisibilityColumns = new List<string> { "fecha_fin", "empresa" };
            base._SetVisibilityColumns(oVisibilityColumns);
        }

        public override void _SetDefaultValues(
            Dictionary<string, object> toControlsFiltros = null,
            Dictionary<string, object> toControlsOpciones = null) {

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        public override Dictionary<string, string> _NavigateButtons {
            get {
                return new Dictionary<string, string>(){
                    {"Mandato", "&Ver mandato"}};
            }
        }
        /// <summary>
        /// The "Mandato" key matches the button that _NavigateButtons declares; any other key does
        /// nothing.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRowList) {
            if (tcKeyNavigate == "Mandato") {
                string cliente = Convert.ToString(trRowList["cliente"]);
                int wn_AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                // When _Solucion is 1 or less, or an accounting adviser value above zero is set,
                // the accounting account form is opened; otherwise the client form is opened. Both
                // open on the client code from the selected row.
                if (EW_GLOBAL._Solucion <= 1 || wn_AsesorContable > 0) {
                    brinoria.contabilidad.Cuenta objClientesMandatos = new brinoria.contabilidad.Cuenta();
                    objClientesMandatos._Codigo = cliente;
                    objClientesMandatos._TabSeleccionado = "tpCondiciones";
                    objClientesMandatos._SubPaginaSeleccion = "tpCondiPagoMandatosSepaCliente";
                    objClientesMandatos._Show();
                }
                else {
                    brinoria.cliente.Cliente objClientesMandatos = new brinoria.cliente.Cliente();
                    objClientesMandatos._Codigo = cliente;
                    objClientesMandatos._TabSeleccionado = "tpCondiPago";
                    objClientesMandatos._SubPaginaSeleccion = "tabMandatos";
                    objClientesMandatos._Show();
                }
            }
        }

        public override List<string> _ReportColumns {
            get {
                //create the list of Reports columns the firt time that a report is executed
                if (_oReportColumns == null) {


                    //Create the tables dictionary the firt time that a report is executed
                    _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                    // Links the cliente column to CODIGO in the GESTION CLIENTES table, with no
                    // company scoping.
                    _dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    _oReportColumns = new List<string>();

                    // The report columns are the caption keys: cliente, nombrecli, mandato,
                    // fecha_cart, fecha_fir and pendientes.
                    _oReportColumns = ldTranslate.Keys.ToList();
                }

                return _oReportColumns;
            }
        }

        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados {
            get {
                // A new rule set is built on each read. Rows whose pendientes value is true are
                // drawn in red text on a white background.
                return new Dictionary<string, Dictionary<string, object>> {
                    {"[pendientes] = true", new Dictionary<string, object> {
                            { "backcolor", Color.White},
                            { "forecolor", Color.Red}
                        }
                    }
                };
            }
            set {
                base.AnalisisResultados = value;
            }
        }
    }
}
