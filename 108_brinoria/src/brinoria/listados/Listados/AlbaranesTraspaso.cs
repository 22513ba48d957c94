/*
 * Builds the transfer delivery note listing from header and line rows in the GESTION database,
 * values each line, and returns either one row per note or a grouped breakdown. The boolean option
 * "lDesglosado" picks the mode. _ReportFile and _DataTable store it in lDesglosarDocumentos, and
 * _ReportColumns and _SetColumnCaptions read that field, so one of the first two must run before
 * them or they act as if the option were false. _DataTable always loads lines through
 * Albaranes_Traspaso_Desglosado_Lineas, then either passes them to __Agrupar or folds them per
 * note in Agrupar_Albaran_Traspaso. _Navigate opens the transfer note screen for the number on a
 * selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class AlbaranesTraspaso : Clases.Listados
    {
        /// <summary>
        /// Mode flag shared by report file, columns, captions and data: false gives one row per
        /// note, true the grouped breakdown by note.
        /// </summary>
        private bool lDesglosarDocumentos;
        private bool llTorbetro = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro"));

        /// <summary>
        /// Only one button is offered, and its key is the same Pantalla.AlbaTras string that
        /// _Navigate compares against.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {Pantalla.AlbaTras.ToString(), "&Ver documento"}
                };
            }
        }

        public override string _ReportFile
        {
            get
            {
                // Reading the report file also stores the option, so later reads of columns and
                // captions follow the same mode.
                lDesglosarDocumentos = _Opcion_Logico("lDesglosado", false);

                if (!lDesglosarDocumentos)
                    return "list_albaranestraspaso.opc1.report";
                else
                    return "list_albaranestraspaso.opc2.report";
            }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                //Base para cargar traducciones
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                // The entity dictionary above is rebuilt on every read, so reading the columns
                // more than once never adds a key twice.
                List<string> _Result;
                brinoria.usuario.Usuario _Usuario = new brinoria.usuario.Usuario();

                // Column set follows the stored mode, which a read of _ReportFile or a call to
                // _DataTable sets first.
                if (!lDesglosarDocumentos)
                {
                    _dicDefEntidades.Add("numero", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_ALBATR", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("almorig", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("almadest", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    _Result = new List<string>
                    {
                        "numero",
                        "fecha",
                        "almorig",
                        "nomorig",
                        "almdest",
                        "nomdest"

                    };
                    //Valoración
                    if (!_Usuario._Opcesp("0013"))
                        _Result.Add("importe");
                }
                else
                {

                    _dicDefEntidades.Add("codtitulo1", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_ALBATR", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("codtitulo3", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("codtitulo4", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("articulo", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("talla", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    // titulo1 to titulo4 are not selected by the SQL query, so in this mode they
                    // must come from the grouped table that _DataTable builds with __Agrupar.
                    _Result = new List<string>
                    {
                        "titulo1",
                        "titulo2",
                        "titulo3",
                        "titulo4",
                        "articulo",
                        "nombre",
                        "talla",
                        "color",
                        "peso",
                        "unidades"
                    };
                    //Valoración
                    if (!_Usuario._Opcesp("0013"))
                    {
                        // Unit cost comes from d.pmcom, and importe is the line value that the
                        // query computes from it.
                        _Result.Add("preciocompra");
                        _Result.Add("importe");
                    }

                }

                return _Result;
            }
            // The getter above always rebuilds its list, so a value assigned here is handed to the
            // base class but is not what this getter returns.
            set
            {
                base._ReportColumns = value;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The caller's dictionary is always replaced, so captions depend only on the stored
            // mode.
            if (!lDesglosarDocumentos)
                tldTranslate = new Dictionary<string, string>
                {
                    {"numero", "Albarán"},
                    {"almorig", "Almacén origen"},
                    {"nomorig", "Nombre almacén origen"},
                    {"almdest", "Almacén destino"},
                    {"nomdest", "Nombre almacén destino"}
                };
            else
                tldTranslate = new Dictionary<string, string>
                {
                    {"titulo1", "Albarán"}, 
                    {"titulo2", "Fecha"},
                    {"titulo3", "Origen"},
                    {"titulo4", "Destino"},
                    {"articulo", "Artículo"},
                    {"nombre", "Definición"},
                    {"preciocompra", "Valoración"}
                };

            base._SetColumnCaptions(tldTranslate);
        }

        public override DataTable _DataTable()
        {
            DataTable _Return = new DataTable();

            // The option is read again here so the data shape matches the mode even when
            // _ReportFile has not been read yet.
            lDesglosarDocumentos = _Opcion_Logico("lDesglosado", false);

            _Return = Albaranes_Traspaso_Desglosado_Lineas();

            if (lDesglosarDocumentos)
            {
                // In the broken-down mode, lines are grouped on the note key columns, with
                // "numero" passed as the grouping title and peso, unidades and importe as the
                // summed columns.
                _Return = _Return.__Agrupar(new List<string>
                                                {
                                                    "empresa",
                                                    "numero",
                                                    "fecha",
                                                    "almorig",
                                                    "almdest"
                                                },
                                                "numero",
                                                new List<string>
                                                {
                                                    "peso",
                                                    "unidades",
                                                    "importe"
                                                }, true, true, 4);
            }
            else
            {
                // In the summary mode, the lines are folded into one row per note, with a grand
                // total added at the end.
                _Return = Agrupar_Albaran_Traspaso(_Return);
            }

            return _Return;
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
            if (tcKeyNavigate == Clases.Listados.Pantalla.AlbaTras.ToString())
            {
                //En la opción 2 no existe esta columna, imposible navegar
                String lc_numero = "";
                // In the summary mode the number is in "numero". Otherwise the code falls back to
                // "titulo1", and when neither column holds a value nothing is opened.
                if (trRowList.Table.Columns.Contains("numero"))
                    lc_numero = Convert.ToString(trRowList["numero"]);
                if (String.IsNullOrWhiteSpace(lc_numero) && trRowList.Table.Columns.Contains("titulo1"))
                    lc_numero = Convert.ToString(trRowList["titulo1"]);
                if (!String.IsNullOrWhiteSpace(lc_numero))
                    _Navegar(Clases.Listados.Pantalla.AlbaTras, new List<string> { lc_numero }, null);
            }
        }

        /// <summary>
        /// Builds one SQL query joining each note header to its lines, appends the user's filters,
        /// and returns the rows ordered by company, number and date.
        /// </summary>
        private DataTable Albaranes_Traspaso_Desglosado_Lineas()
        {
            DataTable Result = new DataTable();
            string swDatabase = string.Empty;
            // A line with weight is valued by weight, otherwise by units. For example, peso 2.5
            // and pmcom 4 give 10, while peso 0, unidades 3 and pmcom 4 give 12.
            string lc_ImporteValorado = "CASE WHEN d.peso!=0 THEN (d.peso*d.pmcom) ELSE (d.unidades*d.pmcom) END";
            // Lines with a blank article code are left out of the listing.
            var lc_Filtro_Articulo = " and d.articulo!='' ";

            // Lines join their header on both number and company. Left joins keep a line whose
            // article or warehouse has no match: warehouse names then show as 'SIN NOMBRE', and
            // the item name falls back to the line's own name and then to ''.
            swDatabase = "Select c.empresa, c.numero, c.fecha, c.almorig, coalesce(almorig.nombre,'SIN NOMBRE') as nomorig, c.almdest, coalesce(almdest.nombre,'SIN NOMBRE') as nomdest, " +
                           "d.articulo, coalesce(art.nombre,coalesce(d.nombre,'')) as nombre, d.unidades, d.pmcom as preciocompra, " + lc_ImporteValorado + " as importe, d.talla, d.color, d.peso " +
                           "From " + DB.SQLDatabase("GESTION", "C_ALBATR") + " as c " +
                           "Inner Join " + DB.SQLDatabase("GESTION", "D_ALBATR") + " as d On c.numero = d.numero And c.EMPRESA = d.EMPRESA " +
                           "Left Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " as art On d.articulo = art.codigo " +
                           "Left Join " + DB.SQLDatabase("GESTION", "ALMACEN") + " as almorig ON c.almorig = almorig.codigo " +
                           "Left Join " + DB.SQLDatabase("GESTION", "ALMACEN") + " as almdest ON c.almdest = almdest.codigo " +
                           "Where " + brinoria.@global.EW_GLOBAL._Consolida("c.empresa", false) + lc_Filtro_Articulo;

            // Each filter is appended with And after the company condition from _Consolida, so
            // every active filter narrows the result.
            swDatabase += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Clases.Listados._Operador_Condicional.And);
            swDatabase += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almorig", Clases.Listados._Operador_Condicional.And, false);
            // The destination warehouse uses the Almacen key with "1" appended, so it filters
            // apart from the origin warehouse.
            swDatabase += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Almacen + "1", "c", "almdest", Clases.Listados._Operador_Condicional.And, false);
            swDatabase += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo", Clases.Listados._Operador_Condicional.And, false);

            // Size and colour filters apply only when the global variable wl_color is true.
            if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_color")))
            {
                swDatabase += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Talla, "d", "talla", Clases.Listados._Operador_Condicional.And, false);
                swDatabase += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Color, "d", "color", Clases.Listados._Operador_Condicional.And, false);
            }
            swDatabase += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "art", "familia", Clases.Listados._Operador_Condicional.And, false);
            swDatabase += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Subfamilia, "art", "subfamilia", Clases.Listados._Operador_Condicional.And, false);
            swDatabase += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "art", "marca", Clases.Listados._Operador_Condicional.And, false);

            // The obra filter applies only when the global variable wl_obra is true.
            if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_obra")))
            {
                swDatabase += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Obra, "c", "obra", Clases.Listados._Operador_Condicional.And, false);
            }

            // This ordering keeps each note's lines together for the grouping steps in _DataTable.
            swDatabase += " Order by c.empresa,c.numero,c.fecha ";

            // DB.SQLExec fills Result through the ref parameter, and that table is returned as is.
            DB.SQLExec(swDatabase, ref Result);

            return Result;
        }

        /// <summary>
        /// Folds the line rows into one row per company and note number. Date, warehouse codes and
        /// names take the group's Max, since they come from the single header. importe is summed,
        /// so a note whose lines are worth 10 and 12 gives one row of 22. Rows are then ordered by
        /// number and date.
        /// </summary>
        private DataTable Agrupar_Albaran_Traspaso(DataTable tdtListado)
        {
            //Agrupar documentos
            //Salía sumado dos veces
            DataTable dt = (from c in (from detalle in tdtListado.AsEnumerable()
                                       group detalle by new
                                       {
                                           empresa = detalle.Field<string>("empresa"),
                                           numero = detalle.Field<string>("numero")
                                       } into Agrup
                                       select new
                                       {
                                           empresa = Agrup.Key.empresa,
                                           numero = Agrup.Key.numero,
                                           fecha = Agrup.Max(max => max.Field<DateTime>("fecha")),
                                           almorig = Agrup.Max(max => max.Field<string>("almorig")),
                                           nomorig = Agrup.Max(max => max.Field<string>("nomorig")),
                                           almdest = Agrup.Max(max => max.Field<string>("almdest")),
                                           nomdest = Agrup.Max(max => max.Field<string>("nomdest")),
                                           importe = Agrup.Sum(sum => sum.Field<decimal>("importe"))
                                       })
                           orderby c.numero, c.fecha
                           select c).__CopyToDataTable();

            List<string> llcGrupoTot = new List<string> { "importe" };
            // Adds a row labelled "TOTAL FINAL" holding the sum of the importe column over all
            // notes.
            dt.__Totalizar(llcGrupoTot, 4, "TOTAL FINAL", Clases.Listados._Operacion_Calculo.Suma);

            return dt;
        }

    }
}
