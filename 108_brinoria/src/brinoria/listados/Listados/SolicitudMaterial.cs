/*
 * Builds the internal material request listing from request headers (PEDINT_C), their lines
 * (PEDINT_D), articles, warehouses and PEDINT_REG receptions. The options lDesglose and
 * nAlmacenArticuloco pick the mode: a plain line list, or a breakdown by origin warehouse (0) or
 * by article (1). The same mode decides the report file, the column order, the captions, the SQL
 * ordering and how _DataTable groups or totals the result. The Sage 50 and Torbetro global flags
 * change the status filter, and without Sage 50 the received and confirmed columns are dropped.
 * _Navigate opens the request whose number is in a row's documento column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using static brinoria.listados.Clases.Listados;

namespace brinoria.listados.Listados
{
    public class SolicitudMaterial : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// The four flags below are read from global variables once, when the listing object is
        /// created, so later changes to those variables do not affect an existing instance.
        /// </summary>
        private bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        /// <summary>
        /// Used as the caption of the unidades column in _SetColumnCaptions.
        /// </summary>
        private string _lcDesUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();

        public override string _ReportFile
        {
            get
            {
                // Chooses one of three report layouts: opc1 when there is no breakdown, opc2 for
                // the breakdown by warehouse (0), and opc3 for any other value, which _Valid
                // limits to 1 (article).
                int lnAlmacenArticuloco = _Opcion_Entero("nAlmacenArticuloco", 0);

                if (!_Opcion_Logico("lDesglose", false))
                {
                    return "solicitudmaterial.opc1.report";
                }
                if (lnAlmacenArticuloco == 0)
                {
                    return "solicitudmaterial.opc2.report";
                }
                else
                {
                    return "solicitudmaterial.opc3.report";
                }
            }
        }

        /// <summary>
        /// The getter builds a new dictionary on every read, so a value passed to the setter is
        /// stored only in the base and is not returned here.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            // The key "SolicitudMaterial" is the value _Navigate compares tcKeyNavigate with.
            get { return new Dictionary<string, string>() { { "SolicitudMaterial", "Ver documento" } }; }
            set { base._NavigateButtons = value; }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // A call with no selected row, or one whose documento is empty or whitespace, returns
            // without navigating.
            if (trRow == null) { return; }
            if (tcKeyNavigate == "SolicitudMaterial")
            {
                // Reads the request number from the documento column that the query aliases from
                // c.numero.
                string lcNumeroDoc = Convert.ToString(trRow["documento"]);

                if (!string.IsNullOrWhiteSpace(lcNumeroDoc))
                    _Navegar(Pantalla.SolicitudMaterial, new List<string>() { lcNumeroDoc });
            }
        }

        public override bool _Valid()
        {
            // The breakdown mode is only checked when lDesglose is on; without it
            // nAlmacenArticuloco is ignored everywhere.
            if (_Opcion_Logico("lDesglose", false))
            {
                var lnAlmacenArticuloco = _Opcion_Entero("nAlmacenArticuloco", 0);

                // Only 0 (warehouse) and 1 (article) are accepted; for example -1 or 2 returns
                // false with the message, and the other members that switch on this value then
                // never meet an unlisted case.
                if (lnAlmacenArticuloco < 0 || lnAlmacenArticuloco > 1)
                {
                    _Error_Message = "Tiene que seleccionar si se desglosa por almacén o por artículo";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Hides "En proceso" from the status combo. With Torbetro, "Recibido" is hidden as well.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base defaults run first, so the two items are removed from the combo after it
            // has been filled.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // Nothing is hidden when no option controls are passed or the status combo is not
            // among them.
            if (toControlsOpciones == null || !toControlsOpciones.ContainsKey("cmbPendienteenvioEnv")) { return; }
            var cmbPendsEnv = (objetos.ewcombobox)toControlsOpciones["cmbPendienteenvioEnv"];

            cmbPendsEnv.Items.Remove("En proceso");
            if (_lTorbetro && toControlsOpciones.ContainsKey("cmbPendienteenvioEnv"))
            {
                cmbPendsEnv.Items.Remove("Recibido");
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Maps result column names to the captions shown for them; base._SetColumnCaptions
            // applies the map.
            Dictionary<string, string> loTranslateCols = new Dictionary<string, string>();

            loTranslateCols = new Dictionary<string, string>() {
                                                                   { "almacen", "Almacén origen" },
                                                                   { "nombre_almacen", "Nombre almacén origen" },
                                                                   { "almadest", "Almacén destino" },
                                                                   { "nombre_almadest", "Nombre almacén destino" },
                                                                   { "unidades", _lcDesUnidades},
                                                                   { "confirm", "Confirmadas" },
                                                               };
            // In breakdown mode the generic titulo and titulo1 columns take the captions of
            // whatever they hold: the origin warehouse code and name for 0, the article code and
            // name for 1.
            if (_Opcion_Logico("lDesglose", false))
            {
                switch (_Opcion_Entero("nAlmacenArticuloco", 0))
                {
                    case 0: // ALMACEN
                        loTranslateCols.Add("titulo", "Almacén origen");
                        loTranslateCols.Add("titulo1", "Nombre almacén origen");
                        break;
                    case 1: // ARTICULO
                        loTranslateCols.Add("titulo", "Artículo");
                        loTranslateCols.Add("titulo1", "Nombre artículo");
                        break;
                }
            }
            base._SetColumnCaptions(loTranslateCols);
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // _dicDefEntidades is rebuilt on every read of the property, linking columns to
                // the table and key field they refer to; documento is the only entry marked
                // _Empresa = true.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("documento", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "PEDINT_C", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("almadest", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("talla", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("color", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                // The column list and the extra entity links depend on the breakdown mode, so they
                // must match the grouping done in _DataTable.
                bool lDesglose = _Opcion_Logico("lDesglose", false);

                List<string> list = new List<string>();

                if (!lDesglose)
                {
                    _dicDefEntidades.Add("almacen", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    // Plain mode lists every line with its request data first, in the same order
                    // as the report columns.
                    list = new List<string>() { "documento", "fecha", "almacen", "nombre_almacen", "almadest", "nombre_almadest", "articulo", "nombre_articulo", "talla", "color", "codagrup", "cajas", "uniagrup", "peso", "unidades", "recibidas", "confirm", "estado" };
                }

                else
                {
                    switch (_Opcion_Entero("nAlmacenArticuloco", 0))
                    {
                        case 0: // ALMACEN
                            // In the warehouse breakdown titulo refers to ALMACEN, and the group
                            // columns titulo and titulo1 come first, followed by the article and
                            // the line data.
                            _dicDefEntidades.Add("titulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            _dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                            list = new List<string>() { "titulo", "titulo1", "articulo", "nombre_articulo", "almadest", "nombre_almadest", "documento", "fecha", "talla", "color", "codagrup", "cajas", "uniagrup", "peso", "unidades", "recibidas", "confirm", "estado" };
                            break;
                        case 1:
                            _dicDefEntidades.Add("almacen", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                            // In the article breakdown titulo refers to ARTICULO, and the origin
                            // warehouse columns follow the group columns instead.
                            _dicDefEntidades.Add("titulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                            list = new List<string>() { "titulo", "titulo1", "almacen", "nombre_almacen", "almadest", "nombre_almadest", "documento", "fecha", "talla", "color", "codagrup", "cajas", "uniagrup", "peso", "unidades", "recibidas", "confirm", "estado" };
                            break;
                        default:
                            list = _ReportColumns;
                            break;
                    }

                }

                // recibidas and confirm are only shown with Sage 50; the query still selects them,
                // and _DataTable still sums them.
                if (!_lSage50)
                {
                    list.Remove("recibidas");
                    list.Remove("confirm");
                }

                return list;
            }
        }

        public override void _SetColumnMasks()
        {
            base._SetColumnMasks();
            // The unit mask is only added to quantity columns that exist in _Resultados, after the
            // base masks are set.
            if (_Resultados.Columns.Contains("recibidas"))
            {
                _Resultados.Columns["recibidas"].ExtendedProperties.Add("Mascara", _Mascara_Unidades);
            }
            if (_Resultados.Columns.Contains("confirm"))
            {
                _Resultados.Columns["confirm"].ExtendedProperties.Add("Mascara", _Mascara_Unidades);
            }
        }

        public override DataTable _DataTable()
        {
            DataTable loTmp = new DataTable();
            string lcSql = string.Empty;
            string lcParams = string.Empty;

            // Filtros
            lcParams += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            // Aliases in the filters match the query: c is the request header, d its lines and a
            // the article, so family, subfamily and brand filter on the article, and the warehouse
            // filter applies to the destination warehouse c.almadest.
            lcParams += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true);
            lcParams += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true);
            lcParams += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true);
            lcParams += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
            lcParams += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almadest", _Operador_Condicional.And, false);

            // The status option maps to different estado codes depending on Sage 50 and Torbetro.
            // Option 0 always means estado 0 or 1, which the status text below shows as "Pendiente
            // de enviar". A value that matches no branch adds no status filter, so every status is
            // listed.
            if (!_lSage50)
            {
                // Without Sage 50, options 0, 1 and 2 select estado 0 or 1, estado 2 and estado 4,
                // with or without Torbetro.
                if (_Opcion_Entero("nPendienteenvioEnv", 0) == 0)
                {
                    if (!_lTorbetro)
                    {
                        lcParams += " AND (c.estado=0 or c.estado=1) ";
                    }
                    else{
                        lcParams += " AND (c.estado=0 or c.estado=1) ";
                    }
                }

                // These are separate if statements rather than an else chain, so each compares the
                // option with its own value; since only one value can match, at most one status
                // clause is appended.
                if (_Opcion_Entero("nPendienteenvioEnv", 0) == 1)
                {
                    lcParams += " AND c.estado=2 ";
                }
                if (_Opcion_Entero("nPendienteenvioEnv", 0) == 2)
                {
                    lcParams += " AND c.estado=4 ";
                }
            }
            else
            {
                // In this branch _lTorbetro is already true, so the condition compares the option with
                // 2.
                if (_lTorbetro)
                {
                    if (_Opcion_Entero("nPendienteenvioEnv", 0) == (_lTorbetro ? 2 : 4))
                    {
                        lcParams += " AND c.estado=4 ";
                    }
                    else
                    if (_Opcion_Entero("nPendienteenvioEnv", 0) == 1)
                    {
                        lcParams += " AND c.estado=2 ";
                    }
                    else
                    if (_Opcion_Entero("nPendienteenvioEnv", 0) == 0)
                    {
                        lcParams += " AND (c.estado=0 or c.estado=1) ";
                    }
                }
                else
                {
                    // Without Torbetro, option 1 selects estado 3 and option 2 selects estado 2, which
                    // is the reverse of the non-Sage 50 mapping.
                    if (_Opcion_Entero("nPendienteenvioEnv", 0) == 0)
                    {
                        lcParams += " AND (c.estado=0 or c.estado=1) ";
                    }
                    else
                    if (_Opcion_Entero("nPendienteenvioEnv", 0) == 1)
                    {
                        // Estado 3 is the status the text below calls "En proceso por parte de la
                        // central".
                        lcParams += " AND c.estado=3 ";
                    }
                    else
                    if (_Opcion_Entero("nPendienteenvioEnv", 0) == 2)
                    {
                        lcParams += " AND c.estado=2 ";
                    }
                    else
                    if (_Opcion_Entero("nPendienteenvioEnv", 0) == 4)
                    {
                        lcParams += " AND c.estado=4 ";
                    }
                }
            }

            // PEDINT_REG is left joined on company, request number and line number, so a line with
            // no reception still appears with recibidas 0, and each matching reception row gives
            // its own result row. When no warehouse matches, SQLNvl fills nombre_almacen and
            // nombre_almadest with a literal of 50 spaces. The nested SQLIif turns estado into
            // text, and any code other than 0 to 4 gives an empty string. lcParams is appended
            // after the company condition from EW_GLOBAL._Consolida, which is why every filter
            // clause starts with AND.
            lcSql = @"SELECT d.articulo, a.nombre as nombre_articulo, c.numero as documento, c.fecha, d.talla, d.color, d.codagrup, d.cajas, d.uniagrup, d.unidades, isnull(r.unidades, 0) as 'recibidas',  isnull(d.confirm, 0) as 'confirm', isnull(d.peso, 0) as 'peso' , c.almaini as almacen, c.almadest, "
                    + DB.SQLNvl("m.nombre", string.Concat("'", new string(' ', 50), "'")) + @" as nombre_almacen, "
                    + DB.SQLNvl("n.nombre", string.Concat("'", new string(' ', 50), "'")) + @" as nombre_almadest, "
                    +
                    DB.SQLIif("c.estado=0 or c.estado=1", "'Pendiente de enviar'",
                     DB.SQLIif("c.estado=2", "'Enviado a la central'",
                     DB.SQLIif("c.estado=3", "'En proceso por parte de la central'",
                     DB.SQLIif("c.estado=4", "'Recibido de la central'","''"))))

                    + @" as estado From " + DB.SQLDatabase("comunes", "pedint_c") + @" c 
                    Inner Join " + DB.SQLDatabase("comunes", "pedint_d") + @" d On c.empresa = d.empresa And d.numero = c.numero
                    Inner Join " + DB.SQLDatabase("gestion", "articulo") + @" a On d.articulo = a.codigo 
                    left Join " + DB.SQLDatabase("comunes", "PEDINT_REG") + @" r ON r.empresa = c.empresa AND r.numero = c.numero  and r.lineapedin = d.linea  
                    left Join " + DB.SQLDatabase("gestion", "almacen") + @" m On c.almaini = m.codigo
                    left Join " + DB.SQLDatabase("gestion", "almacen") + @" n On c.almadest = n.codigo
                    WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false) + @" " + lcParams;

            // The breakdown mode is read again here; it must match the mode used by _ReportColumns
            // and _ReportFile.
            bool lAlmacenArticulo = _Opcion_Logico("lDesglose", false);
            int lnAlmacenArticuloco = 0;

            if (lAlmacenArticulo)
            {
                lnAlmacenArticuloco = _Opcion_Entero("nAlmacenArticuloco", 0);

                // Rows are first sorted by the group key, the origin warehouse or the article, and
                // then by date and request number. An unlisted value adds no ORDER BY, but _Valid
                // rejects such values.
                switch (lnAlmacenArticuloco)
                {
                    case 0: // ALMACEN
                        lcSql += " order by c.almaini asc, c.fecha asc, c.numero asc";
                        break;
                    case 1: // ARTICULO
                        lcSql += " order by d.articulo asc, c.fecha asc, c.numero asc";
                        break;
                }
            }
            else
            {
                lcSql += " order by c.fecha asc, c.numero asc";
            }

            // When fiscal years are selected in _Ejercicios, the query runs through SQLExecEjer
            // with them; otherwise it runs once with SQLExec.
            if (_Ejercicios != null && _Ejercicios.Length > 0)
            {
                DB.SQLExecEjer(lcSql, ref loTmp, _Ejercicios);
            }
            else
            {
                DB.SQLExec(lcSql, ref loTmp);
            }

            // The query selects no titulo or titulo1 column; in breakdown mode the table returned
            // is the result of __Agrupar and not the raw query rows.
            if (lAlmacenArticulo)
            {
                switch (lnAlmacenArticuloco)
                {
                    case 0: // ALMACEN
                        // Groups by origin warehouse code and name, and passes cajas, peso,
                        // unidades, recibidas and confirm as the quantity columns.
                        loTmp = loTmp.__Agrupar(new List<string>() { "almacen", "nombre_almacen" }, "nombre_almacen", new List<string> { "cajas", "peso", "unidades", "recibidas", "confirm" }, true);
                        break;
                    case 1: // ARTICULO
                        // Same as the warehouse case, but keyed on the article code and name.
                        loTmp = loTmp.__Agrupar(new List<string>() { "articulo", "nombre_articulo" }, "nombre_articulo", new List<string> { "cajas", "peso", "unidades", "recibidas", "confirm" }, true);
                        break;
                }
            }
            else
            {
                // In plain mode the rows stay ungrouped, and a final row labelled TOTAL FINAL is
                // added over these quantity columns.
                List<string> lotCols = new List<string> {
                                                          "cajas",
                                                          "peso",
                                                          "unidades",
                                                          "recibidas",
                                                          "confirm"
                                                        };

                // Totalizamos las cantidades
                loTmp.__Totalizar(lotCols, 14, "TOTAL FINAL");
            }
            // Returns the grouped or totalled table for the listing to show.
            return loTmp;
        }
    }
}
