/*
 * Builds a transformation cost ratio report over C_TRANS documents. _DataTable runs SqlQuery,
 * Filters and Sort as one SQL statement and then hands the table to Agrupaciones for summed
 * totals. The per-instance partesCostes flag, read once from a global variable, adds the parts
 * cost and subtotal columns and their totals. The integer option nPendientesAcabado sets the
 * finished-state condition and whether the finish date shows. Units come from the output quantity,
 * salida, and _SetDefaultValues adjusts the reference filter control after the base has set its
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public class RatiosCostesTransformacion : brinoria.listados.Clases.Listados
    {
        #region Enumerados

        private enum TipoEstado
        {
            Pendientes = 0,
            Acabados = 1,
            Todos = 2
        }

        #endregion

        #region Declaraciones

        /// <summary>
        /// Read once per instance at construction, so reports already created ignore later changes
        /// to the global variable. A null value converts to false.
        /// </summary>
        private readonly bool partesCostes = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes"));

        #endregion

        #region Constructores

        public RatiosCostesTransformacion()
        {
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Rebuilds the column list on each read and replaces _dicDefEntidades, which ties
        /// documento to C_TRANS and articulo to ARTICULO. The SQL always returns every cost column,
        /// so this list decides what is shown. Example: option 0 with the flag off gives 12
        /// columns; option 2 with the flag on gives 15, adding fecha_acabado, coste_partes and
        /// subtotal.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> ListColumns = new List<string>();
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    {"documento", new DefEntidad {_DB = "GESTION", _Tabla = "C_TRANS", _Campo = "NUMERO", _Relacion = "", _Empresa = true}},
                    {"articulo", new DefEntidad {_DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = true}}
                };

                ListColumns = new List<string> {"documento", "fecha"};

                if (_Opcion_Entero("nPendientesAcabado") != (int) TipoEstado.Pendientes)
                    ListColumns.Add("fecha_acabado");

                ListColumns.Add("articulo");
                ListColumns.Add("nombre_articulo");
                ListColumns.Add("talla");
                ListColumns.Add("color");
                ListColumns.Add("unidades");
                ListColumns.Add("peso");
                ListColumns.Add("coste_transformacion");
                // The parts cost and subtotal columns follow the global flag. Agrupaciones checks
                // the same flag when choosing the totalled columns.
                if (partesCostes)
                {
                    ListColumns.Add("coste_partes");
                    ListColumns.Add("subtotal");
                }

                ListColumns.Add("porcentaje_coste_estructura");
                ListColumns.Add("coste_estructura");
                ListColumns.Add("total_coste");

                return ListColumns;
            }
        }

        public override string _ReportFile => "ratioscostestransformacion.report";

        /// <summary>
        /// A new fixed dictionary is returned on every read, so anything assigned through the
        /// setter goes to the base and is not read back here. The keys must stay equal to the case
        /// labels in _Navigate.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get => new Dictionary<string, string>
            {
                {"Documento", "Ver albarán de transformación"},
                {"Articulo", "Ver artículo"}
            };
            set => base._NavigateButtons = value;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// A null row does nothing. A DBNull cell converts to an empty string. Documento opens the
        /// transformation screen even with an empty key, while Articulo navigates only for a
        /// non-blank code. Unknown keys are ignored.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            switch (tcKeyNavigate)
            {
                case "Documento":
                {
                    var clave = Convert.ToString(trRow["documento"]);
                    _Navegar(Pantalla.Transformacion, new List<string> {clave});
                }
                    break;
                case "Articulo":
                {
                    var articulo = Convert.ToString(trRow["articulo"]);
                    if (!string.IsNullOrWhiteSpace(articulo))
                        _Navegar(Pantalla.Articulo, new List<string> {articulo});
                }
                    break;
            }
        }

        /// <summary>
        /// Skipped when there are no results. Names are trimmed before matching.
        /// ExtendedProperties.Add throws when Mascara already exists on a column, so masks must be
        /// set only once per result table, before the base step.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null || _Resultados.Rows.Count == 0)
                return;

            foreach (DataColumn column in _Resultados.Columns)
                switch (column.ColumnName.ToString().Trim())
                {
                    case "coste_transformacion":
                    case "coste_partes":
                    case "coste_estructura":
                    case "total_coste":
                    case "subtotal":
                        column.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        break;
                    case "unidades":
                        column.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "porcentaje_coste_estructura":
                        column.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                }

            base._SetColumnMasks();
        }

        /// <summary>
        /// This map replaces tldTranslate when calling the base. talla, color and peso are not
        /// mapped and keep whatever caption the base gives them.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>
            {
                {"documento", "Documento"},
                {"fecha", "Fecha"},
                {"fecha_acabado", "Fecha acabado"},
                {"articulo", "Artículo"},
                {"nombre_articulo", "Nombre artículo"},
                {"unidades", "Unidades"},
                {"coste_transformacion", "Coste transformación"},
                {"coste_partes", "Coste partes"},
                {"subtotal", "Subtotal"},
                {"porcentaje_coste_estructura", "%C. Estructura"},
                {"coste_estructura", "Coste estructura"},
                {"total_coste", "Total coste"}
            };

            base._SetColumnCaptions(ldTranslate);
        }


        /// <summary>
        /// The base defaults are applied first. Then, if the filter controls include the reference
        /// range box, its _EsProduccion flag is cleared. The entry stored under that key must be a
        /// txtReferenciaFabDesdeHasta, or the cast throws.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
            Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsFiltros.ContainsKey("txtReferenciaFabDesdeHasta"))
                ((txtReferenciaFabDesdeHasta) toControlsFiltros["txtReferenciaFabDesdeHasta"])._EsProduccion = false;
        }

        /// <summary>
        /// SqlQuery leaves the WHERE clause open, Filters appends to it and Sort closes the
        /// statement, so the three must stay in this order. Agrupaciones then adds totals to the
        /// filled table.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable loTable = new DataTable();
            string lcSQL = string.Empty;

            DB.SQLExec(SqlQuery() + Filters() + Sort(), ref loTable);
            Agrupaciones(ref loTable);
            return loTable;
        }

        /// <summary>
        /// One row per transformation document with its article name. The INNER JOIN removes
        /// documents whose article is missing from ARTICULO. subtotal is computed in SQL; for
        /// example, totalartic 12.00 plus totalparte 3.00 gives 15.00. The trailing company
        /// condition leaves room for Filters to append.
        /// </summary>
        private string SqlQuery()
        {
            return "SELECT ctrans.numero AS documento,\r\n" +
                   "\t\t                             ctrans.fecha,\r\n" +
                   "\t\t                             ctrans.f_acabado AS fecha_acabado,\r\n" +
                   "\t\t                             ctrans.articulo,\r\n" +
                   "\t\t                             articuloc.nombre AS nombre_articulo,\r\n" +
                   "\t\t                             ctrans.salida AS unidades,\r\n" +
                   "                                     ctrans.peso,             \r\n" +
                   "                                     ctrans.talla,\r\n" +
                   "                                     ctrans.color,\r\n" +
                   "                                     ctrans.totalartic AS coste_transformacion,\r\n" +
                   "                                     ctrans.totalparte AS coste_partes,\r\n" +
                   "                                     ctrans.totalartic + ctrans.totalparte AS subtotal,\r\n" +
                   "                                     ctrans.porc_estruc AS porcentaje_coste_estructura,\r\n" +
                   "                                     ctrans.totalestruc AS coste_estructura,\r\n" +
                   "                                     ctrans.totalcoste AS total_coste\r\n" +
                   "                              FROM " + DB.SQLDatabase("GESTION", "C_TRANS") + " AS ctrans\r\n" +
                   "                              INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " AS articuloc ON ctrans.articulo = articuloc.codigo\r\n" +
                   "                              WHERE " + EW_GLOBAL._Consolida("ctrans.Empresa") + " ";
        }

        /// <summary>
        /// All helpers read their values from _Filtros. The brand, family and subfamily filters use
        /// the articuloc alias, so they depend on the join in SqlQuery.
        /// </summary>
        private string Filters()
        {
            string lcSql = string.Empty;
            lcSql = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "ctrans", "fecha");
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.AlbaranTransformacion, "ctrans", "numero", _Operador_Condicional.And, false);
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "ctrans", "almacen", _Operador_Condicional.And, false);
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Obra, "ctrans", "obra", _Operador_Condicional.And, false);
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "articuloc", "marca", _Operador_Condicional.And, false);
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "articuloc", "familia", _Operador_Condicional.And, false);
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "articuloc", "subfamilia", _Operador_Condicional.And, false);
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "ctrans", "articulo", _Operador_Condicional.And, false);
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "ctrans", "talla", _Operador_Condicional.And, false);
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "ctrans", "color", _Operador_Condicional.And, false);
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Referencia, "ctrans", "referencia", _Operador_Condicional.And, false);

            if (_Opcion_Entero("nPendientesAcabado") == (int) TipoEstado.Pendientes)
                lcSql += " AND (ctrans.acabado = " + DB.SQLFalse() + " OR ctrans.acabado IS NULL)";
            else if (_Opcion_Entero("nPendientesAcabado") == (int) TipoEstado.Acabados)
                lcSql += " AND ctrans.acabado = " + DB.SQLTrue();

            return lcSql;
        }

        private string Sort()
        {
            string lcSql = string.Empty;
            lcSql = " ORDER BY ctrans.numero";
            return lcSql;
        }

        /// <summary>
        /// Sums the listed cost columns under the TOTAL GENERAL label. The only difference between
        /// the branches is that coste_partes is included when partesCostes is on.
        /// </summary>
        private void Agrupaciones(ref DataTable componentes)
        {
            if (!partesCostes)
            {
                componentes.__Totalizar(new List<string> {"coste_transformacion", "Subtotal", "coste_estructura", "total_coste"}, 4, "TOTAL GENERAL", _Operacion_Calculo.Suma, "");
            }
            else
            {
                componentes.__Totalizar(new List<string> {"coste_transformacion", "coste_partes", "Subtotal", "coste_estructura", "total_coste"}, 4, "TOTAL GENERAL", _Operacion_Calculo.Suma, "");
            }
        }

        #endregion
    }
}
