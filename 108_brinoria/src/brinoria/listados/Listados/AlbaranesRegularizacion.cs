/*
 * Lists regularization delivery notes by joining each C_ALBARE header to its D_ALBARE lines, with
 * warehouse, article and regularization-type names, filtered by date, warehouse and regularization
 * type. The lDesglosardocumento option selects one of two shapes. When it is off, the lines are
 * collapsed into one row per document. When it is on, the lines stay as detail under per-document
 * headers with totals. The flag is held in a field that only _DataTable sets, so the report file,
 * entity map, columns and captions all follow the value from the last run and default to the
 * summary shape. Navigation opens the regularization screen with the document number taken from
 * the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class AlbaranesRegularizacion : Clases.Listados
    {
        //Opciones predefinidas
        bool lDesglosarDocumento;

        #region Acciones
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The key is the screen name as a string, and _Navigate compares tcKeyNavigate
                // against the same string.
                return new Dictionary<string, string> { { Pantalla.AlbaRegu.ToString(), "&Ver documento" } };
            }
        }
        /// <summary>
        /// Propiedad que especifica el informe
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                if (!lDesglosarDocumento)
                    return "list_albaranesregularizacion.opc1.report";
                else
                    return "list_albaranesregularizacion.opc2.report";
            }
        }        
        public override List<string> _ReportColumns
        {
            get
            {
                // The entity map is rebuilt on every read, so its keys always match the column
                // list returned for the current flag.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                List<string> _Columnas = null;

                if (!lDesglosarDocumento)
                {
                    _dicDefEntidades.Add("albaran", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBARE", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("almacen", new DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    _Columnas = new List<string> { "albaran", "fecha", "almacen", "nomalm", "tipo_reg", "nomtiporeg" };
                }
                else
                {
                    // In the detailed shape, the document and warehouse entities are keyed by
                    // codtitulo and codtitulo2 rather than by SQL column names, because after
                    // __Agrupar those are the columns that carry the codes.
                    _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBARE", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("codtitulo2", new DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    // titulo to titulo5 are captioned Albarán, Fecha, Almacén, Denominación, Tipo
                    // regularización and Nombre tipo regularización, in the same order as the
                    // grouping keys passed to __Agrupar.
                    _Columnas = new List<string> { "titulo", "titulo1", "titulo2", "titulo3", "titulo4", "titulo5", "articulo", "nomart", "talla", "color", "peso" };

                    // The boxes column is shown only when wl_torbetro is false; the grouping in
                    // _DataTable still totals "cajas" either way.
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                        _Columnas.Add("cajas");

                    _Columnas.Add("unidades");
                }

                return _Columnas;
            }
            set { base._ReportColumns = value; }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            if (!lDesglosarDocumento)
            {
                // Any dictionary passed in by the caller is discarded and replaced with the
                // captions for the current shape.
                tldTranslate = new Dictionary<string, string>()
                { 
                    {"albaran","Albarán"}, 
                    {"almacen","Almacén"},
                    {"nomalm","Nombre almacén"},
                    {"tipo_reg","Tipo regularización"},
                    {"nomtiporeg","Nombre tipo regularización"},

                 };
            }
            else
            {
                tldTranslate = new Dictionary<string, string>()
                { 
                    {"titulo","Albarán"},
                    {"titulo1","Fecha"},
                    {"titulo2","Almacén"},
                    {"titulo3","Denominación"},
                    {"titulo4","Tipo regularización"},
                    {"titulo5","Nombre tipo regularización"},
                    {"articulo","Artículo"}, 
                    {"nomart","Definición"}, 


                 };
            }

            base._SetColumnCaptions(tldTranslate);
        }

        public override DataTable _DataTable()
        {
            // The option is read on every run, and the property getters then reflect the value
            // read here.
            lDesglosarDocumento = _Opcion_Logico("lDesglosardocumento", false);

            DataTable tdtListado = new DataTable();

            // Both shapes start from the same line-level query; only the later in-memory grouping
            // differs.
            tdtListado = AlbaranesRegulDesglosadoLineas();

            if (lDesglosarDocumento)
            {
                // Rows are grouped by the six header fields with albaran as the group key, and
                // peso, cajas and unidades are totalled.
                tdtListado = tdtListado.__Agrupar(new List<string> { "albaran", "fecha", "almacen", "nomalm", "tipo_reg", "nomtiporeg" }, "albaran", new List<string> { "peso", "cajas", "unidades" }, true, true, 3);
                // Left-pads the document code to 10 characters with spaces, so "123" becomes seven
                // spaces followed by "123".
                tdtListado.AsEnumerable().ToList().ForEach(lin => lin["codtitulo"] = Convert.ToString(lin["codtitulo"]).PadLeft(10, ' '));
            }
            else
                tdtListado = Agrupado_Albaran(tdtListado);

            return tdtListado;
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
            if (tcKeyNavigate == Pantalla.AlbaRegu.ToString())
            {
                string tcNumAlbaran = "";
                if (trRowList.Table.Columns.Contains("albaran"))
                    tcNumAlbaran = Convert.ToString(trRowList["albaran"]);

                // Summary rows carry the number in albaran and detailed header rows carry it in
                // titulo. If both are absent or blank, nothing is opened.
                if (string.IsNullOrWhiteSpace(tcNumAlbaran) && trRowList.Table.Columns.Contains("titulo"))
                    tcNumAlbaran = Convert.ToString(trRowList["titulo"]);

                if (!string.IsNullOrWhiteSpace(tcNumAlbaran))
                    _Navegar(Pantalla.AlbaRegu, new List<string> { tcNumAlbaran });
            }
        }

        private DataTable AlbaranesRegulDesglosadoLineas()
        {
            DataTable tdtListado = new DataTable();

            // Because lines are joined with INNER JOIN, a document with no lines never appears.
            // Missing warehouse, type or article names come back as a single space instead of
            // null.
            string tcSql = "SELECT c.numero as albaran, c.fecha, c.almacen, coalesce(a.nombre,' ') as nomalm, c.tipo_reg, coalesce(t.nombre,' ') as nomtiporeg, " +
                               " d.articulo, coalesce(art.nombre ,' ') as nomart, d.talla, d.color, d.cajas, d.unidades, d.peso " +
                            $" FROM {DB.SQLDatabase("GESTION", "C_ALBARE")} as c" +
                            $" INNER JOIN {DB.SQLDatabase("GESTION", "D_ALBARE")} as d ON c.numero = d.numero AND c.EMPRESA = d.EMPRESA" +
                            $" LEFT JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} as art ON d.articulo = art.codigo" +
                            $" LEFT JOIN {DB.SQLDatabase("GESTION", "ALMACEN")} as a ON c.almacen = a.codigo" +
                            $" LEFT JOIN {DB.SQLDatabase("COMUNES", "TIPO_REG")} as t ON c.tipo_reg = t.codigo" +
                            $" WHERE {EW_GLOBAL._Consolida("c.empresa")}";
            // Each filter helper appends its own AND condition after the company consolidation
            // condition. A filter that is not set adds nothing.
            tcSql += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            tcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
            tcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoRegularizacion, "c", "tipo_reg", _Operador_Condicional.And, false);
           
            // Rows come back ordered by document number, which keeps the lines of each document
            // together for the grouping step.
            tcSql += " ORDER BY c.numero ";

            DB.SQLExec(tcSql, ref tdtListado);

            return tdtListado;
        }

        private DataTable Agrupado_Albaran(DataTable tdtListado)
        {
            // All lines of one document come from the same C_ALBARE row, so Max over the header
            // fields simply returns that shared value. For example, three lines of document A1
            // become one row carrying A1's date, warehouse and type.
            return tdtListado.AsEnumerable().GroupBy(detalle => new { albaran = detalle.Field<string>("albaran") }).
                Select(Agrup => new
                {
                    albaran = Agrup.Key.albaran,
                    fecha = Agrup.Max(max => max.Field<DateTime>("fecha")),
                    almacen = Agrup.Max(max => max.Field<string>("almacen")),
                    nomalm = Agrup.Max(max => max.Field<string>("nomalm")),
                    tipo_reg = Agrup.Max(max => max.Field<string>("tipo_reg")),
                    nomtiporeg = Agrup.Max(max => max.Field<string>("nomtiporeg")),

                }).OrderBy(c => c.albaran).ThenBy(d => d.fecha).__CopyToDataTable();
        }
        #endregion Acciones
    }
}
