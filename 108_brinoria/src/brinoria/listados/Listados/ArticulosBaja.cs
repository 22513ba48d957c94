/*
 * Lists articles flagged as discontinued and works out how long each stayed active between its
 * registration and discontinuation dates, split into years, months and days. _DataTable runs one
 * query, with the family, subfamily, brand and article conditions built by _Filtro_String
 * appended, and then rewrites the day count of each row in place. _ReportColumns picks the printed
 * columns and ties the article column to its entity definition, _SetColumnCaptions supplies
 * captions, and _Navigate opens the article screen for a row.
 */
namespace brinoria.listados.Listados
{
    #region CLASE ArticulosBaja
    public class ArticulosBaja : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// The getter builds a new dictionary on every read with the single "Articulo" button, so a
        /// value given to the setter goes to the base but is not what this getter returns.
        /// </summary>
        public override System.Collections.Generic.Dictionary<System.String, System.String> _NavigateButtons
        {
            get
            {
                return new System.Collections.Generic.Dictionary<System.String, System.String>() { { "Articulo", "Ver artículo" } }; 
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        public override void _Navigate(System.String tcKeyNavigate, System.Data.DataRow trRowList)
        {
            // Only the "Articulo" key is handled; any other key returns without doing anything.
            if (tcKeyNavigate == "Articulo")
            {
                // The column lookup finds the query's lowercase articulo alias, and its code is
                // passed as the only argument to the article screen.
                _Navegar(brinoria.listados.Clases.Listados.Pantalla.Articulo, new System.Collections.Generic.List<System.String> {  System.Convert.ToString(trRowList["ARTICULO"]) });
                return;
            }
        }
        public override System.Data.DataTable _DataTable()
        {
            System.Data.DataTable ldtbResult = new System.Data.DataTable();
            System.String lcSortExpression = System.String.Empty;
            // The three zero columns are placeholders so the rows have somewhere to hold years,
            // months and days, which the loop below fills in. If either date is null, DATEDIFF
            // gives null and the row keeps its zeros.
            brinoria.db.DB.SQLExec("SELECT "
                + "a.codigo AS articulo,"
                + "a.nombre,"
                + "a.fechaalta,"
                + "a.fechabaja,"
                + "DATEDIFF(DAY, a.fechaalta, a.fechabaja) as diferencia, "
                + "0 as anysactiu, " 
                + "0 as mesosactiu, "
                + "0 as diesactiu "
                + "FROM " + brinoria.db.DB.SQLDatabase("articulo") + " AS a "
                + "WHERE baja = " + brinoria.db.DB.SQLString(true, brinoria.db.DB.EnumDBFieldTypes.BitField, '|', true)
                + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "FAMILIA", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
                + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
                + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "MARCA", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
                + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "a", "CODIGO", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
                + " ORDER BY a.nombre ", ref ldtbResult);

            foreach (System.Data.DataRow dr in ldtbResult.Rows)
            {
                // A null difference happens when either date is null; such rows keep zero years,
                // months and days.
                if (dr["diferencia"] == System.DBNull.Value)
                    continue;

                // Years are taken in 365-day blocks and only while more than 365 days remain; for
                // example, 800 days becomes 2 years with 70 left, and exactly 365 days gives 0
                // years. A negative difference skips both loops and ends up as negative days.
                for (System.Int32 liDias = System.Convert.ToInt32(dr["diferencia"]); liDias > 365; liDias = liDias - 365)
                {
                    dr["anysactiu"] = System.Convert.ToInt32(dr["anysactiu"]) + 1;
                    // The stored difference is reduced along with liDias so the month loop and the
                    // day column start from the remainder.
                    dr["diferencia"] = System.Convert.ToInt32(dr["diferencia"]) - 365;
                }

                // Months are 30-day blocks taken while more than 30 days remain; the 70 days left
                // above become 2 months and 10 days, and 365 days become 12 months and 5 days.
                for (System.Int32 liDias = System.Convert.ToInt32(dr["diferencia"]); liDias > 30; liDias = liDias - 30)
                {
                    dr["mesosactiu"] = System.Convert.ToInt32(dr["mesosactiu"]) + 1;
                    dr["diferencia"] = System.Convert.ToInt32(dr["diferencia"]) - 30;
                }

                // For a non-negative difference the remainder here is between 0 and 30.
                dr["diesactiu"] = System.Convert.ToInt32(dr["diferencia"]);
            }
            return ldtbResult;
        }
        public override System.String _ReportFile
        {
            get
            {
                return "list_articulos_baja.report";
            }
        }
        public override void _SetColumnCaptions(System.Collections.Generic.Dictionary<System.String, System.String> tldTranslate = null)
        {
            // The base receives this fixed map, not tldTranslate; columns absent from it, such as
            // articulo and nombre, keep whatever caption the base gives them.
            System.Collections.Generic.Dictionary<System.String, System.String> ldTranslate = new System.Collections.Generic.Dictionary<System.String, System.String>() {
                                                                                                { "fechaalta", "Fecha alta" },
                                                                                                { "fechabaja", "Fecha baja" },
                                                                                                { "anysactiu", "Años activo" },
                                                                                                { "mesosactiu", "Meses activo" },
                                                                                                { "diesactiu", "Días activo" },
                                                                                              };
            base._SetColumnCaptions(ldTranslate);
        }
        public override System.Collections.Generic.List<System.String> _ReportColumns
        {
            get
            {
                // The order of additions is the column order; diferencia is left out because its
                // value is only a working remainder by now.
                System.Collections.Generic.List<System.String> _ReportColumns = new System.Collections.Generic.List<System.String>();
                _ReportColumns.Add("articulo");
                _ReportColumns.Add("nombre");
                _ReportColumns.Add("fechaalta");
                _ReportColumns.Add("fechabaja");
                _ReportColumns.Add("anysactiu");
                _ReportColumns.Add("mesosactiu");
                _ReportColumns.Add("diesactiu");

                // Reading this property also replaces _dicDefEntidades, so the entity definitions
                // exist only after the column list has been read.
                _dicDefEntidades = new System.Collections.Generic.Dictionary<System.String, brinoria.interficies.IDefEntidad>();
                // Links the articulo column to CODIGO in the ARTICULO table of the GESTION
                // database, with no company scoping.
                _dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad
                {
                    _DB = "GESTION",
                    _Tabla = "ARTICULO",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });
                return _ReportColumns;
            }
        }
    }
    #endregion
}
