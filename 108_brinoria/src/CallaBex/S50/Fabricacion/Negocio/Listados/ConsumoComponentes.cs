/*
 * Builds the production component consumption report: it reads production document detail lines
 * joined to their finished and component articles, applies the filter form's criteria and a
 * pending/finished status option, then groups the rows per document and fills the display title
 * column. _DataTable drives the flow: SqlQuery, Filters and Sort are concatenated in that order
 * into one statement, and Agrupaciones then replaces the result with the grouped table. The column
 * set, masks, captions and navigation are supplied to the base listing through overrides. Three
 * global settings read at construction decide whether the Talla/Color, planned units and weight
 * columns appear.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.listados.Clases;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria;
using static brinoria.listados.Clases.Listados;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    #region Clase ConsumoComponentes
    /// <summary>
    /// Proporciona toda la logica del listado de consumos componente
    /// </summary>      
    public class ConsumoComponentes : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Values match the integer option nPendientesAcabado that Filters reads: 0 keeps
        /// unfinished documents, 1 keeps finished ones, and 2 adds no status condition.
        /// </summary>
        private enum TipoEstado
        {
            Pendientes, //0
            Acabados, //1
            Todos //2
        }

        //**************************************************************************
        //se inicializa el listado
        readonly bool _lColor = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// Read once when the listing is created. These and the colour setting above decide which
        /// optional columns _ReportColumns includes.
        /// </summary>
        readonly bool _lPeso = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        readonly bool _lUtilizarPrevistas = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));
        //***********************************************************************

        #region Overrides

        //cargamos las columnas que se mostraran en el report
        public override List<string> _ReportColumns
        {
            // Each read also rebuilds _dicDefEntidades, mapping column keys to their source
            // database, table and field for navigation; only "titulo" has _Empresa set.
            get
            {
                //Columnas que tendrá el informe
                List<string> oReturn = new List<string>();
                //las columnas disponibles y los datasets por medio de los cuales puede "navegar"
                _dicDefEntidades = new Dictionary<string, IDefEntidad>{
                                                                    {"titulo", new DefEntidad{_DB="GESTION", _Tabla="C_PROD", _Campo="NUMERO", _Relacion="", _Empresa=true}},
                                                                    {"documento", new DefEntidad{_DB="GESTION", _Tabla="D_PROD", _Campo="NUMERO", _Relacion="", _Empresa=false}},
                                                                    {"articulocomponente", new DefEntidad{_DB="GESTION", _Tabla="ARTICULO", _Campo="CODIGO", _Relacion="", _Empresa=false}},
                                                                    {"almacend", new DefEntidad{_DB="GESTION", _Tabla="ALMACEN", _Campo="CODIGO", _Relacion="", _Empresa=false}}
                    };

                // List order is report column order. titulo to titulo3 are not selected by
                // SqlQuery; they come from the grouped table, and titulo3 is filled in
                // Agrupaciones.
                oReturn.Add("titulo"); //Albarán
                oReturn.Add("titulo1"); //Fecha
                oReturn.Add("titulo2"); //Articulo final
                oReturn.Add("titulo3"); //Componente
                // With all three settings off the report has 8 columns; with all on it has 12
                // (Talla and Color add two, planned units one, weight one).
                if (this._lColor)
                {
                    oReturn.Add("tallad"); //Talla
                    oReturn.Add("colord"); //Color
                }
                oReturn.Add("almacend"); //Almacén
                if (this._lUtilizarPrevistas)
                {
                    oReturn.Add("unidadesprevistas"); //Unidades previstas
                }
                oReturn.Add("unidades"); //Unidades
                if (this._lPeso)
                {
                    oReturn.Add("pesod"); //Peso
                }

                oReturn.Add("coste"); //Precio
                oReturn.Add("total"); //Total del componente
                return oReturn;
            }
        }

        //xml que usara el listado report
        public override string _ReportFile
        {
            get
            {
                return "consumodecomponentes.report";
            }
        }

        //************* Control de navegacion al recargar datos ************************
        //variable interna global que tiene los botones de ir a, los '@' indican que se deberan reemplazar por los datos de la fila o dataSet
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // Built anew on every read, so the listing always offers exactly this one button,
                // keyed "Documento".
                return new Dictionary<string, string>{
                        {
                            "Documento", "Ver albarán de producción"
                        }
                    };
            }
            set
            {
                base._NavigateButtons = value;
            }

        }
        //en caso de ir a, donde realmente se prepara la informacion a mandar a la pantalla destino
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Nothing to navigate when no row is selected.
            if (trRow == null) return;
            // The document number is read from "titulo", which _dicDefEntidades maps to
            // C_PROD.NUMERO. The key argument is not checked, since only one button exists.
            string sNumero = System.Convert.ToString(trRow["titulo"]);
            if (!string.IsNullOrEmpty(sNumero))
            {
                // The production screen receives a one-element list with the selected document
                // number.
                _Navegar(Pantalla.Produccion, new List<string> { sNumero }, null);
            }
        }
        //************** Control de las columnas y ocultacion y traducción de columnas ***
        //setea los masks de los DataColumn antes de cargar el dataSet
        public override void _SetColumnMasks()
        {
            // An empty or missing result returns before the base call as well, so no masks are set
            // at all.
            if (_Resultados == null || _Resultados.Rows.Count == 0) return;
            foreach (DataColumn oColumn in _Resultados.Columns)
            { 
                // Matching is by exact trimmed column name. ExtendedProperties.Add fails on a key
                // that is already present, so this must run once per table.
                switch (oColumn.ColumnName.ToString().Trim())
                {
                    case "coste":
                    case "total":
                        oColumn.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        break;
                    case "prevision":
                    case "salida":
                        oColumn.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "peso":
                        oColumn.ExtendedProperties.Add("Mascara", _Mascara_Peso);
                        break;
                    default:
                        break;
                }
            }
            base._SetColumnMasks();
        }

        //traduce los nombres de las columnas del report
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // This map, not the tldTranslate argument, is what reaches the base method.
            var ColumnCaptions = new Dictionary<string, string>{
                {"titulo", "Documento"},
                {"titulo1", "Fecha"},
                {"titulo2", "Artículo final"},
                {"titulo3", "Componente"},
                {"articulocomponente", "Artículo componente"},
                {"nombrecomponente", "Nombre componente"},
                {"tallad", "Talla"},
                {"colord", "Color"},
                {"almacend", "Almacén"},
                {"unidadesprevistas", "U. previstas"},
                {"unidades", "Unidades"},
                {"pesod", "Peso"},
                {"coste", "Coste"},
                {"total", "Total"}
            };
            base._SetColumnCaptions(ColumnCaptions);
        }

        //************* Control del DataTable que usa el listado y sus modificaciones **
        //crea el dataTable a partir de los filtros que se obtienen en el form de filters y el query que hemos modificado
        public override System.Data.DataTable _DataTable()
        {
            System.Data.DataTable oDtReturn = new System.Data.DataTable();
            // Order matters: the query ends in a WHERE condition, Filters appends AND clauses to
            // it, and ORDER BY must come last.
            DB.SQLExec(SqlQuery() + Filters() + Sort(), ref oDtReturn);
            // Agrupaciones reassigns the table through ref, so the grouped table is returned, not
            // the raw query result.
            Agrupaciones(ref oDtReturn);
            return oDtReturn;
        }

        private string SqlQuery()
        {
            // Weight falls back to units when it is zero: peso 0, salida 5, coste 2 gives total
            // 10; peso 3.5, coste 2 gives 7. A null coste counts as 0.
            string sColPeso = DB.SQLIif("dprod.peso = 0 ", "dprod.salida", "dprod.peso");
            // The constant ' ' AS nombre column is a grouping field in Agrupaciones. The articulod
            // join is used only by the marca, familia and subfamilia filters. The inner joins drop
            // lines whose finished or component article has no ARTICULO row. The company condition
            // ends the WHERE clause so Filters can append to it.
            return
                "SELECT cprod.numero AS documento, " +
                        "RTrim(cprod.articulo) + ' - ' + articuloc.nombre AS articulofinal, " +
                        sColPeso + " * " + DB.SQLNvl("dprod.coste", 0) + " AS total, " +
                        "articuloc.nombre AS nombrefinal, " +
                        "dprod.articulo AS articulocomponente, " +
                        "dprod.nombre AS nombrecomponente, " +
                        "dprod.talla AS tallad, " +
                        "dprod.color AS colord, " +
                        "dprod.almacen AS almacend, " +
                        "dprod.prevision AS unidadesprevistas, " +
                        "dprod.salida AS unidades, " +
                        "dprod.peso AS pesod, " +
                        "dprod.coste AS coste, " +
                        "cprod.fecha AS fechac, " +
                        "dprod.fecha AS fechad, " +
                        "' ' AS nombre " +
                " FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " AS cprod " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PROD") + " AS dprod ON cprod.numero = dprod.numero " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " AS articuloc ON cprod.articulo = articuloc.codigo " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " AS articulod ON dprod.articulo = articulod.codigo " +
                " WHERE " + EW_GLOBAL._Consolida("cprod.Empresa", false, false);
        }

        private string Filters()
        {
            string sConsulta = string.Empty;
            // The date filter starts the string with "=", and every later helper appends to it.
            // Marca, familia and subfamilia are matched on the component article (articulod), not
            // the finished one.
            sConsulta = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "cprod", "fecha", _Operador_Condicional.And);
            sConsulta += _Filtro_String(_Filtros, _Tipo_Filtro_String.AlbaranProduccion, "cprod", "numero", _Operador_Condicional.And);
            sConsulta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "dprod", "almacen", _Operador_Condicional.And);
            sConsulta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Obra, "cprod", "obra", _Operador_Condicional.And);
            sConsulta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "articulod", "marca", _Operador_Condicional.And);
            sConsulta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "articulod", "familia", _Operador_Condicional.And);
            sConsulta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "articulod", "subfamilia", _Operador_Condicional.And);
            sConsulta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "dprod", "articulo", _Operador_Condicional.And);
            sConsulta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "dprod", "talla", _Operador_Condicional.And);
            sConsulta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "dprod", "color", _Operador_Condicional.And);
            sConsulta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Referencia, "cprod", "referencia", _Operador_Condicional.And);

            // With the option unset the default 0 applies, so unfinished documents are shown. A
            // NULL acabado counts as pending. With option 2 neither branch matches and no status
            // clause is added.
            if (this._Opcion_Entero("nPendientesAcabado", ((int)TipoEstado.Pendientes)) == ((int)TipoEstado.Pendientes))
            {
                sConsulta += " AND (cprod.acabado = " + DB.SQLFalse() + " OR cprod.acabado IS NULL)";
            }
            else if (this._Opcion_Entero("nPendientesAcabado", ((int)TipoEstado.Pendientes)) == ((int)TipoEstado.Acabados))
            {
                sConsulta += " AND cprod.acabado = " + DB.SQLTrue();
            }

            return sConsulta;
        }

        private string Sort()
        {
            // Keeps each document's lines together. Order within one document is left to the
            // database.
            return " ORDER BY cprod.numero";
        }


        //**************************************************************************

        #endregion

        #region funciones auxiliares
        //Se agrupan los componentes por el mismo campo.
        private void Agrupaciones(ref System.Data.DataTable componentes)
        {
            // Rows are grouped per document, date, finished article and the constant nombre column
            // from the query.
            List<string> campos = new List<string>() { "documento", "fechac" , "articulofinal", "nombre" };
            List<string> camposAAgrupar = new List<string>() { "total" };
            // Only total is summed per group. The loop below expects the returned table to have
            // bold, titulo and titulo3 columns, none of which the query selects.
            componentes = componentes.__Agrupar(campos, "nombre", camposAAgrupar, true, true, 3); //3: tipo de calculo Specific Sum

            // Bold rows are handled in pairs: the first one opens a group and stores its titulo,
            // and the next bold row closes it.
            bool esBold = false;
            string titleStr = "";
            foreach (DataRow componente in componentes.Rows)
            {
                string titleAux = "";
                // A DBNull bold value is treated as an ordinary component row.
                if (!System.DBNull.Value.Equals(componente["bold"]) && System.Convert.ToBoolean(componente["bold"]))
                {
                    if (!esBold)
                    {
                        esBold = true;
                        titleStr = System.Convert.ToString(componente["titulo"]);
                    }
                    else
                    {
                        //Total Coste + componente en la columna titulo3
                        titleAux = "TOTAL COSTE " + titleStr;
                        // If the opening bold row's titulo is 25, the closing row shows "TOTAL
                        // COSTE 25".
                        componente["titulo3"] = titleAux;
                        // Resetting lets the next bold row open a new pair. Non-bold rows in
                        // between do not affect the pairing.
                        esBold = false;
                    }
                }
                else
                {
                    // TrimEnd with an empty array removes trailing whitespace. A DBNull code
                    // becomes an empty string and ends in the else branch.
                    string articuloRTrim = componente["articulocomponente"].ToString().TrimEnd(new char[] {});
                    if (!string.IsNullOrWhiteSpace(componente["articulocomponente"].ToString()))
                    {
                        //Artículo Componente + Nombre en la columna titulo3
                        titleAux = articuloRTrim + " - " + componente["nombrecomponente"]?.ToString();
                        // For example, code "A12   " and name "Tornillo" give "A12 - Tornillo".
                        componente["titulo3"] = titleAux;
                    }else{
                        // Rows with a blank component code get a single space in titulo3 rather
                        // than being left as they are.
                        componente["titulo3"] = " ";
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
