/*
 * Builds a listing of clients by registration or withdrawal date, reading the "nTodosAltasBajasco"
 * and "nCodigoNombrePobla" options and the screen filters. The date filter defaults to the span
 * from 1 January of the current year to today, and the listing exposes its column keys, captions
 * and date masks. _DataTable assembles a SQL query from the options and filters and runs it over
 * the selected fiscal years. It then keeps a copy of the rows for the map view and returns the
 * rows with a count total added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.listados.Clases;
namespace brinoria.listados.Listados {
    /// <summary>
    /// Listado de Clientes de Alta. Un listado de Clientes apuntados por fecha.
    /// </summary>
    public class ClientesAlta : ListadosClientes {
        public override string _ReportFile {
            get { return "list_cliente_alta.report"; }
        }

        /// <summary>
        /// Asignación de valores iniciales a los controles de Visualización del filtro: desde el inicio del año actual hasta hoy.
        /// </summary>
        /// <param name="toControlsFiltros">Colección de controles de filtros del listado y nombres de sus propiedades que deben establecerse iniciales.</param>
        /// <param name="toControlsOpciones">Colección de controles de opciones del listado y nombres de sus propiedades que deben establecerse iniciales.</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null) {
            // Day, month and year are read separately so the dates are built without a time of
            // day.
            int da = System.DateTime.Now.Day;
            int me = System.DateTime.Now.Month;
            int an = System.DateTime.Now.Year;

            // The filter dictionary must hold a "txtFechaDesdeHasta" entry of this control type,
            // otherwise the lookup or the cast fails.
            brinoria.txtbox.UserControls.txtFechaDesdeHasta fec = (brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            // Both bounds use the global custom date format; for example, on 15 March the range
            // runs from 1 January to 15 March of the same year.
            fec._Desde = Convert.ToString(new DateTime(an, 1, 1).ToString(brinoria.global.EW_GLOBAL._CustomFormatDate));
            fec._Hasta = Convert.ToString(new DateTime(an, me, da).ToString(brinoria.global.EW_GLOBAL._CustomFormatDate));
        }

        /// <summary>
        /// Asignar las columnas a mostrar a las columnas del Listado.
        /// </summary>
        public override List<string> _ReportColumns {
            get {
                // The entity definitions are rebuilt on every read, linking the "codigo" and
                // "codpost" columns to their tables in the GESTION database.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add("codigo", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("codpost", new DefEntidad { _DB = "GESTION", _Tabla = "CODPOS", _Campo = "CODIGO" });
                // These keys must match the column names and aliases produced by the SQL in
                // _DataTable and the captions set in _SetColumnCaptions.
                return new List<string>() { "codigo", "nombre", "f_alta", "fecha_baj", "nombre2", "cif", "direccion", "codpost", "poblacion", "provincia", "email", "nomfpag" };
            }
        }

        /// <summary>
        /// Asigna los títulos de las columnas del Listado.
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) {
            // The captions are built here and passed to the base class, which applies them to the
            // columns.
            Dictionary<string, string> dic = new Dictionary<string, string>() { { "codigo", "Cliente" }, { "nombre", "Nombre" }, { "f_alta", "Fecha de Alta" }, { "fecha_baj", "Fecha de Baja" }, { "nombre2", "Razón Comercial" }, { "cif", "*C.I.F." }, { "direccion", "Dirección" }, { "codpost", "@C. Postal" }, { "poblacion", "Población" }, { "provincia", "Provincia" }, { "email", "Email" },{"nomfpag", "Forma de Pago" }};
            base._SetColumnCaptions(dic);
        }

        /// <summary>
        /// Asignar las mascaras a visualizar en las columnas del Listado
        /// </summary>
        public override void _SetColumnMasks() {
            // There is nothing to mask until _DataTable has filled the results.
            if (_Resultados == null) { return; }
            foreach (DataColumn dc in _Resultados.Columns) {
                string nombre_col = dc.ColumnName.ToString().Trim();
                switch (nombre_col) {
                    case "f_alta":
                    case "fecha_baj":
                        // Trim turns " dd/MM/yyyy" into "dd/MM/yyyy", which is stored as the
                        // "Mascara" extended property on both date columns.
                        dc.ExtendedProperties.Add("Mascara", " dd/MM/yyyy".Trim());
                        break;
                }
            }
            base._SetColumnMasks();
        }
        #region Métodos que reemplazan al ADO
        /// <summary>
        /// Construye el datatable de salida
        /// </summary>
        /// <returns>Devuelve datatable construido</returns>
        public override DataTable _DataTable() {
            DataTable dtResult = new DataTable();
            DataTable dtTotal = new DataTable();

            string w = string.Empty;
            string campo_as = string.Empty;
            int opc = 0;
            string n_opc_fecha = string.Empty;
            int opc_ordenacion = 0;
            string n_opc_ordenacion = string.Empty;

            #region Opcion: Todos, Solo Altas, Solo Bajas

            // Option 1 keeps clients without a withdrawal date and filters on f_alta. Option 2
            // keeps withdrawn clients and filters on fecha_baj. Any other value adds no condition
            // and leaves campo_as empty.
            opc = _Opcion_Entero("nTodosAltasBajasco");
            switch (opc) {
                case 1: //Sólo Altas
                    n_opc_fecha = " AND c.fecha_baj IS NULL ";
                    campo_as = "f_alta";
                    break;
                case 2: //Sólo Bajas
                    n_opc_fecha = " AND c.fecha_baj IS NOT NULL ";
                    campo_as = "fecha_baj";
                    break;
                case 0: //Todas
                default:
                    n_opc_fecha = string.Empty;

                    break;
            }
            #endregion

            #region Opcion: Agrupar por Código, Nombre, Población

            // Any value other than 1 or 2 falls back to ordering by the client code expression.
            opc_ordenacion = _Opcion_Entero("nCodigoNombrePobla");
            switch (opc_ordenacion) {
                case 1: //Por Nombre
                    n_opc_ordenacion = " ORDER BY c.nombre ";
                    break;
                case 2: //Por Población
                    n_opc_ordenacion = " ORDER BY c.poblacion ";
                    break;
                case 0: //Por Código
                default:
                    n_opc_ordenacion = " ORDER BY " + _Codigo_Cliente("c", "codigo") + " ";
                    break;
            }
            #endregion



            // Each filter fragment is appended after the "WHERE 1=1" clause of the query, joined
            // with AND.
            w += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "codigo", _Operador_Condicional.And);
            // With the "Todas" option campo_as stays empty, so the date range on screen is ignored
            // and all dates are listed.
            if (!string.IsNullOrWhiteSpace(campo_as))
                w += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", campo_as, _Operador_Condicional.And);
            w += _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoPostal, "c", "codpost", _Operador_Condicional.And);
            w += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And);
            w += _Filtro_String(_Filtros, _Tipo_Filtro_String.Agencia, "c", "agencia", _Operador_Condicional.And);
            w += _Filtro_Cliente_Delegacion("c");

            // When no fiscal year is selected, the query runs against the current one only.
            if (_Ejercicios == null || _Ejercicios.Length == 0) {
                _Ejercicios = new string[] { brinoria.db.DB.Ejercicio_EW };
            }

            // The query appends the filters first, then the withdrawal condition, then ORDER BY,
            // so the ordering clause is always last. codpost is selected twice, once under the
            // alias codpos.
            bool bOK = brinoria.db.DB.SQLExecEjer(("SELECT " + _Codigo_Cliente("c", "codigo") + " as codigo,c.nombre,c.f_alta,c.fecha_baj,c.nombre2,c.cif,c.direccion, c.codpost, c.codpost AS codpos,c.poblacion,c.provincia, c.email,c.recargo,c.fpag, coalesce(f.nombre,'') as nomfpag " +
                " FROM " + brinoria.db.DB.SQLDatabase("", "CLIENTES") + " c  LEFT JOIN " + brinoria.db.DB.SQLDatabase("", "FPAG") + " f on c.fpag = f.codigo WHERE 1=1 " + w + n_opc_fecha + n_opc_ordenacion)
                     , ref dtResult, _Ejercicios);

            // The map copy is taken before the success check, so it holds whatever dtResult
            // contains even if the query failed.
            this._RefDtGoogleMaps = dtResult.Copy();

            #region Establecer en el datatable principal las columnas a calcular los totales
            if (bOK) {
                if (dtResult.Rows.Count > 0) {
                    List<int> ind_columnas_calcular = new List<int>();
                    // Index 2 is f_alta in the query's column order, so the total counts the rows
                    // by that column.
                    ind_columnas_calcular.Add(2); //Indices. La primera columna es la "0"
                    dtTotal = dtResult.__Totalizar(ind_columnas_calcular, 1, "Total ", _Operacion_Calculo.Count);
                }
            }
            #endregion

            // dtTotal is returned rather than dtResult, so a failed query or an empty result gives
            // an empty table with no columns.
            return dtTotal;

        }
        #endregion
    }
}
