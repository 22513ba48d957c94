/*
 * Builds a lot movement history report as one DataTable, with the movements split into titled
 * sections. _DataTable first reads the options and filters into instance fields. It then queries
 * purchases, deposits, regularisations, production and transformation with the shared filter and
 * reduces them to distinct article/size/colour/lot/type keys. For each key of type "V" it runs
 * narrower queries and accumulates the results, sorts each set by date or by number, and appends
 * the sets to _dtDades in a fixed section order. _cLote and _cArticulo are set during _DataTable
 * and drive the row highlighting in AnalisisResultados; _Navigate maps each row's tipo code to a
 * document screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.db;
using brinoria.reports;
using brinoria.@global;
using brinoria.lote.Clases;

namespace gardenix.trazabilidad.Negocio.Listados
{
    /// <summary>
    /// Histórico de movimientos de un lote
    /// </summary>
    public partial class LotesHistoricoMovimientos : brinoria.listados.Clases.Listados
    {
        #region Variables de clase
        /// <summary>
        /// Both option flags are read again from the report options at the start of every
        /// _DataTable call.
        /// </summary>
        private Boolean _lOrdenarFecha;
        private Boolean _lExcluirRelacionados;

        /// <summary>
        /// Table returned by _DataTable; each call rebuilds it from the purchase query's columns
        /// and fills it section by section.
        /// </summary>
        private DataTable _dtDades;
        // Class variables the listing's pieces read, declared as the sibling listings declare them
        // (LotesArticuloAgrupado, LotesMovimientos, ManteExtEmpresa_Trazabilidad).
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Lot configuration: its _Definicion supplies the lot wording used in captions and filter
        /// labels, and its _wn_Lote seeds _nLotes.
        /// </summary>
        private LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
        /// <summary>
        /// Current period; the detailed purchase query compares it with l.periodo, and the
        /// inventory regularisation query writes it as the periodo literal.
        /// </summary>
        private string _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// SQL condition fragment built from the report filters against alias "c"; the initial
        /// queries share it, so it must be rebuilt before they run.
        /// </summary>
        private string _cFiltro = string.Empty;
        /// <summary>
        /// Filled from the LoteUnico and ArticuloUnico filters; used only to build the highlight
        /// condition.
        /// </summary>
        private string _cLote = string.Empty;
        private string _cArticulo = string.Empty;
        private int _nLotes;
        /// <summary>
        /// Width of an account code; the regularisation queries emit SPACE of this width as a blank
        /// cuenta so it lines up with real account columns.
        /// </summary>
        private readonly int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        private readonly int _nArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
        private readonly int _nTalla = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla));
        private readonly int _nColor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color));

        /// <summary>Campos del select inicial</summary>
        public override List<string> _ReportColumns
        {
            // Rebuilds _dicDefEntidades on every read, so any column named articulo, cuenta, talla
            // or color gets its description looked up by CODIGO in the mapped table; then returns
            // the fixed list of initial columns.
            get
            {
                //Introducir si es necesario las tablas externas que se usan para la descripción de campos
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("cuenta", new DefEntidad() { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("talla", new DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("color", new DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                //Columnas de la select inicial
                List<string> _list_Campos = new List<string> { "fecha", "letra", "numero", "cuenta", "nomcuen", "cliprov", "articulo", "nombre", "talla", "color",
                                            "lote", "caducidad", "unidades", "peso"};

                return _list_Campos;
            }
        }
        /// <summary>Fichero de definición de la lista</summary>
        /// <remarks>
        /// Ubicación
        /// Comunes: _EW_DATA _UID Listados _ListFile (*.rpt/*.repx)
        /// Proyecto: _UID Listados _ListFile (*.rpt/*.repx)
        /// </remarks>
        public override string _ReportFile { get { return "list_lmovlot.report"; } }
        /// <summary>Captions de las columnas</summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Only these keys get custom captions; the account captions switch to client wording
            // when _lTorbetro is set, and the lot-units caption appends the configured lot
            // definition.
            Dictionary<string, string> ldtTranslate = new Dictionary<string, string>() {            
                { "tipo_documento", "Tipo"},
                { "letra", "Serie" },
                { "numero", "Documento"},
                { "cliprov", _lTorbetro ? "Cliente" : "Cliente/Proveedor"},
                { "cuenta", _lTorbetro ? "Cliente" : "Cuenta"},
                { "nomcuen", _lTorbetro ? "Nombre cliente / Tipo regularización" : "Nombre cuenta / Tipo regularización"},
                { "nombre", "Nombre artículo"},
                { "unilot", "Uds. " + _oLotesConfig._Definicion}
            };

            if (_lTorbetro)
            {
                // The client filter label also follows _lTorbetro: client only, or
                // supplier/client.
                _AddFilterReport("DefCliente", "Cliente", FilterReportBase.TypeFilter.Especial);
            }
            else
            {
                _AddFilterReport("DefCliente", "Prov/Cli", FilterReportBase.TypeFilter.Especial);
            }
            _AddFilterReport("DefTitulo", "Búsqueda por artículo y " + _oLotesConfig._Definicion.ToLower(), FilterReportBase.TypeFilter.Especial);
            // Capitalises the lot definition: for "LOTE" this takes "L" plus "ote" lowered and
            // trimmed, giving "Lote".
            _AddFilterReport("DefLote", Char.ToUpper(_oLotesConfig._Definicion.First()) + _oLotesConfig._Definicion.Substring(1).ToLower().Trim(), FilterReportBase.TypeFilter.Especial);

            base._SetColumnCaptions(ldtTranslate);
        }
        /// <summary>Botones navegables del ewgrid</summary>
        public override Dictionary<String, String> _NavigateButtons
        {
            get
            {
                // Exposes a single "Albaran" button; _Navigate acts only on that key.
                return new Dictionary<string, string> { { "Albaran", "Ver documento" } };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        /// <summary>Navegación a través de los botones del ewgrid. Puede ser una pantalla distinta o el formulario origen</summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;
            // Company code is passed to several screens, and nothing opens when it is blank.
            String cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (tcKeyNavigate == "Albaran")
            {
                // The row must carry numero, letra, tipo, almacen, fecha and cuenta columns; the
                // queries in this class select all of them.
                String cCodigo = Convert.ToString(trRow["numero"]);
                String cLetra = Convert.ToString(trRow["letra"]);
                String cTipo = Convert.ToString(trRow["tipo"]);
                String cAlmacen = Convert.ToString(trRow["almacen"]);
                string cFecha = Convert.ToString(trRow["fecha"]);
                string cCodCli = Convert.ToString(trRow["cuenta"]);
                // A row needs a non-blank company and a document number, except "RE" rows, whose
                // screen is also keyed by store and date; for example, an "SI" row with a blank
                // numero opens nothing.
                if (!string.IsNullOrWhiteSpace(cEmpresa) && (!string.IsNullOrWhiteSpace(cCodigo) || cTipo == "RE"))
                {
                    // Each tipo gets the key list its screen expects: purchase notes add the
                    // supplier account, sales and deposit sales add the series letra, initial
                    // stock uses store and date. Paired codes share one screen, and unknown codes
                    // fall through without navigating.
                    switch (cTipo.Trim())
                    {
                        case "AC":
                            _Navegar(Pantalla.AlbaCom, new List<string> { cEmpresa, cCodigo, cCodCli });
                            break;
                        case "AV":
                            _Navegar(Pantalla.AlbaVen, new List<string> { cEmpresa, cCodigo, cLetra });
                            break;
                        case "AT":
                            _Navegar(Pantalla.AlbaTras, new List<string> { cCodigo });
                            break;
                        case "AR":
                            _Navegar(Pantalla.AlbaRegu, new List<string> { cCodigo });
                            break;
                        case "RE":
                            _Navegar(Pantalla.Regulari, new List<string> { cCodigo, cAlmacen, cFecha });
                            break;
                        case "SI":
                            _Navegar(Pantalla.StockInicial, new List<string> { cAlmacen, cFecha });
                            break;
                        case "EP":
                        case "SP":
                            _Navegar(Pantalla.Produccion, new List<string> { cCodigo });
                            break;
                        case "ET":
                        case "ST":
                            _Navegar(Pantalla.Transformacion, new List<string> { cCodigo });
                            break;
                        case "DC":
                            _Navegar(Pantalla.DepoCom, new List<string> { cEmpresa, cCodigo });
                            break;
                        case "DV":
                            _Navegar(Pantalla.Depositos, new List<string> { cEmpresa, cCodigo, cLetra });
                            break;
                    }
                };
            }
        }
        /// <summary>Opciones del report con valor por defecto</summary>
        public override void _SetDefaultValues(Dictionary<String, object> toControlsFiltros = null, Dictionary<String, object> toControlsOpciones = null)
        {
            //Si no es protran ocultamos la opción para excluir movimientos relacionados
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ProTran")))
            {
                // When the ProTran variable is false, the option to exclude related movements is
                // hidden and unchecked, so it stays off.
                if (toControlsOpciones.ContainsKey("chExcluirmovimientos"))
                {
                    ewcheckbox ewChkCopiar = (ewcheckbox)toControlsOpciones["chExcluirmovimientos"];
                    ewChkCopiar.Visible = false;
                    ewChkCopiar.Checked = false;
                }
            }
        }

        /// <summary>Análisis de los registros (cambios de color, ...)</summary>
        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            get
            {
                Dictionary<string, Dictionary<string, object>> _res = new Dictionary<string, Dictionary<string, object>>();

                // Builds one row filter expression; rows matching it are drawn red on white. With
                // _cLote "L1" and _cArticulo "A9" the key is "[lote] <> 'L1' and [lote] <> ''  and
                // [articulo] <> 'A9' and [articulo] <> '' ", so rows with another non-blank lot
                // and article stand out.
                string cCondiciones = string.Empty;
                string cAnd = string.Empty;
                if (!string.IsNullOrWhiteSpace(_cLote))
                {
                    // cAnd is set only here, so when only the article is given the condition
                    // starts without a leading "and".
                    cCondiciones = "[lote] <> '" + _cLote + "' and [lote] <> '' "; cAnd = " and ";
                }
                if (!string.IsNullOrWhiteSpace(_cArticulo))
                {
                    cCondiciones += cAnd + "[articulo] <> '" + _cArticulo + "' and [articulo] <> '' ";
                }
                // With neither value set, no rule is added and rows keep their default colours.
                if (!string.IsNullOrWhiteSpace(cCondiciones))
                {
                    _res.Add(cCondiciones, new Dictionary<string, object> { { "backcolor", System.Drawing.Color.White }, { "forecolor", System.Drawing.Color.Red } });
                }

                return _res;
            }
            set { base.AnalisisResultados = value; }
        }
        /// <summary>Datatable con los datos</summary>
        public override DataTable _DataTable()
        {
            DataTable ldtcurlote = new DataTable();
            string cSqlFiltroProdTrans = string.Empty;
            bool lSeHanCargadoDatos = false;
            Lote oLote = new Lote();
            _nLotes = _oLotesConfig._wn_Lote;
            _dtDades = null;

            // Opciones
            _lOrdenarFecha = _Opcion_Logico("lOrdenarporfecha", false);
            _lExcluirRelacionados = _Opcion_Logico("lExcluirmovimientos", false);


            //Query AL ALBARAN
            _cFiltro = string.Empty;
            _cLote = string.Empty;
            _cArticulo = string.Empty;
            // Each helper appends a condition on alias "c" for its filter, and the initial queries
            // all alias their lot table as "c", so the same fragment fits each of them.
            _cFiltro += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha");
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "c", "articulo");
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Lote, "c", "lote");
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "c", "talla");
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "c", "color");

            // These two keys only feed AnalisisResultados; they do not change any query.
            if (_Filtros.ContainsKey("LoteUnico"))
            {
                _cLote = _Filtros["LoteUnico"].ToString();
            }
            if (_Filtros.ContainsKey("ArticuloUnico"))
            {
                _cArticulo = _Filtros["ArticuloUnico"].ToString();
            }


            // Initial fetches over the whole filter. Apart from production and transformation,
            // which are reused as detail further down, their rows only serve to find which
            // article/lot keys exist.
            DataTable ldtcurlalbco = _Compra();
            DataTable ldtcurldepco = _Diposit_Compra();
            DataTable ldtcurlregul = _Regularitzacio_Inventari();
            DataTable ldtcurlalbre = _Regularitzacio_Albara();
            DataTable ldtcurlprod_e = _Produccio_Entrada();
            DataTable ldtcurlprod_s = _Produccio_Sortida();
            DataTable ldtcurltrans_e = _Transformacio_Entrada();
            DataTable ldtcurltrans_s = _Transformacio_Sortida();

            DataTable ldtProdAgrup = _Produccio_Agrupar(ldtcurlprod_e, ldtcurlprod_s);
            DataTable ldtransagrup = _Transformacio_Agrupar(ldtcurltrans_e, ldtcurltrans_s);

            // Fucnionem els datatables amb una UNION ja que son consultes diferents i no podem afegirho al query directament
            DataTable ldtcurlote_1 = _Union_Compras(ldtcurlalbco, ldtcurldepco);

            DataTable ldtcurlote_2 = _Union_Regularizaciones(ldtcurlregul, ldtcurlalbre);

            DataTable ldtcurlote_3 = _Union_ProdTrans(ldtProdAgrup, ldtransagrup);

            // Funcionem tots els datatables en un sol
            ldtcurlote = ldtcurlote_1;
            // Unions are skipped for null or empty tables; ldtcurlote_1 is the base table the
            // others are merged into.
            if (ldtcurlote_2 != null && ldtcurlote_2.Rows.Count > 0)
                DBfunctions.SQLUnionDatatable(ref ldtcurlote, ldtcurlote_2);

            // Funcionem els datatables amb la funció DBfunctions.SQLUnionDatatable
            if (ldtcurlote_3 != null && ldtcurlote_3.Rows.Count > 0)
                DBfunctions.SQLUnionDatatable(ref ldtcurlote, ldtcurlote_3);

            // Collapses duplicate keys from the three sources into one row per key and tipo,
            // ordered by article, size and colour.
            ldtcurlote = _Agrupar(ldtcurlote);

            DataTable ldtcurlote_venda = null;
            DataTable ldtcurlote_diposit_venda = null;
            DataTable ldtcurlote_alb_regul_venda = null;
            DataTable ldtcurlote_reg_venda = null;
            DataTable ldtcurlote_compra = null;
            DataTable ldtcurlote_diposit_compra = null;

            // For each key, builds a condition on alias "l" and fetches every movement of that
            // key. Each call receives the table from the previous call, so results accumulate
            // across all keys.
            foreach (System.Data.DataRow nf_linia in ldtcurlote.Rows)
            {
                // Rows with both article and lot blank are skipped.
                if (!string.IsNullOrWhiteSpace(nf_linia["articulo"].ToString()) || !string.IsNullOrWhiteSpace(nf_linia["lote"].ToString()))
                {
                    switch (nf_linia["tipo"].ToString())
                    {

                        case "V":

                            cSqlFiltroProdTrans = string.Empty;
                            // A blank article or lot widens to any non-blank value rather than
                            // matching blanks. For articulo "A1" with an empty lote, the condition
                            // is an equality on A1 plus " AND l.lote != '' ", which means every
                            // lotted line of A1. Size and colour are added only when they have a
                            // value.
                            if (!string.IsNullOrWhiteSpace(nf_linia["articulo"].ToString()))
                            {
                                cSqlFiltroProdTrans += " AND l.articulo = " + DB.SQLString(nf_linia["articulo"]);
                            }
                            else
                            {
                                cSqlFiltroProdTrans += " AND l.articulo != '' ";
                            }

                            if (!string.IsNullOrWhiteSpace(nf_linia["lote"].ToString()))
                            {
                                cSqlFiltroProdTrans += " AND l.lote = " + DB.SQLString(nf_linia["lote"]);  //lote va ligado a cada registro no al general q estem tractan i per aixo no ho faig abans ni en aquest if-else
                            }
                            else
                            {
                                cSqlFiltroProdTrans += " AND l.lote != '' ";
                            }

                            if (!string.IsNullOrWhiteSpace(nf_linia["talla"].ToString()))
                            {
                                cSqlFiltroProdTrans += " AND l.talla = " + DB.SQLString(nf_linia["talla"]);
                            }

                            if (!string.IsNullOrWhiteSpace(nf_linia["color"].ToString()))
                            {
                                cSqlFiltroProdTrans += " AND l.color = " + DB.SQLString(nf_linia["color"]);
                            }

                            ldtcurlote_venda = _Venda(cSqlFiltroProdTrans, ldtcurlote_venda);
                            ldtcurlote_diposit_venda = _Diposit_Venda(cSqlFiltroProdTrans, ldtcurlote_diposit_venda);
                            ldtcurlote_alb_regul_venda = _Regularitzacio_Albara(cSqlFiltroProdTrans, ldtcurlote_alb_regul_venda);
                            ldtcurlote_reg_venda = _Regularitzacio_Inventari(cSqlFiltroProdTrans, ldtcurlote_reg_venda);
                            ldtcurlote_compra = _Compra(cSqlFiltroProdTrans, ldtcurlote_compra);
                            ldtcurlote_diposit_compra = _Diposit_Compra(cSqlFiltroProdTrans, ldtcurlote_diposit_compra);

                            break;
                    }
                }
                // Set for every grouped row whatever its tipo, so it only records that the grouped
                // table has rows.
                lSeHanCargadoDatos = true;
            }

            // Detailed production and transformation come straight from the initial fetches:
            // outputs are merged into the inputs table when there are any.
            DataTable ldtcurlote_produccio = ldtcurlprod_e;
            if (ldtcurlprod_s != null && ldtcurlprod_s.Rows.Count > 0)
                DBfunctions.SQLUnionDatatable(ref ldtcurlote_produccio, ldtcurlprod_s);

            DataTable ldtcurlote_transf = ldtcurltrans_e;
            if (ldtcurltrans_s != null && ldtcurltrans_s.Rows.Count > 0)
                DBfunctions.SQLUnionDatatable(ref ldtcurlote_transf, ldtcurltrans_s);

            // Copy then Clear keeps the purchase query's columns without rows, which gives
            // _dtDades the schema that the section inserts fill.
            _dtDades = ldtcurlalbco.Copy();
            _dtDades.Clear();

            if (lSeHanCargadoDatos)
            {
                // Sort is applied through DefaultView and then made real with ToTable, because
                // setting Sort does not reorder DataTable.Rows. Production and transformation also
                // sort on componente and comlot, so those tables must carry those columns.
                if (_lOrdenarFecha)
                {
                    ldtcurlote_compra.DefaultView.Sort = "fecha ASC, articulo ASC, lote ASC ";
                    ldtcurlote_diposit_compra.DefaultView.Sort = "fecha ASC, articulo ASC, lote ASC ";
                    ldtcurlote_produccio.DefaultView.Sort = "fecha ASC, articulo ASC, lote ASC, componente ASC, comlot ASC ";
                    ldtcurlote_transf.DefaultView.Sort = "fecha ASC, articulo ASC, lote ASC, componente ASC, comlot ASC ";
                    ldtcurlote_venda.DefaultView.Sort = "fecha ASC, articulo ASC, lote ASC ";
                    ldtcurlote_diposit_venda.DefaultView.Sort = "fecha ASC, articulo ASC, lote ASC ";
                    ldtcurlote_alb_regul_venda.DefaultView.Sort = "fecha ASC, articulo ASC, lote ASC ";
                    ldtcurlote_reg_venda.DefaultView.Sort = "fecha ASC, articulo ASC, lote ASC ";
                }
                else
                {
                    ldtcurlote_compra.DefaultView.Sort = "numero ASC, articulo ASC, lote ASC ";
                    ldtcurlote_diposit_compra.DefaultView.Sort = "numero ASC, articulo ASC, lote ASC ";
                    ldtcurlote_produccio.DefaultView.Sort = "numero ASC, articulo ASC, lote ASC, componente ASC, comlot ASC ";
                    ldtcurlote_transf.DefaultView.Sort = "numero ASC, articulo ASC, lote ASC, componente ASC, comlot ASC ";
                    ldtcurlote_venda.DefaultView.Sort = "numero ASC, articulo ASC, lote ASC ";
                    ldtcurlote_diposit_venda.DefaultView.Sort = "numero ASC, articulo ASC, lote ASC ";
                    ldtcurlote_alb_regul_venda.DefaultView.Sort = "numero ASC, articulo ASC, lote ASC ";
                    ldtcurlote_reg_venda.DefaultView.Sort = "numero ASC, articulo ASC, lote ASC ";
                }
                ldtcurlote_compra = ldtcurlote_compra.DefaultView.ToTable();
                ldtcurlote_diposit_compra = ldtcurlote_diposit_compra.DefaultView.ToTable();
                ldtcurlote_produccio = ldtcurlote_produccio.DefaultView.ToTable();
                ldtcurlote_transf = ldtcurlote_transf.DefaultView.ToTable();
                ldtcurlote_venda = ldtcurlote_venda.DefaultView.ToTable();
                ldtcurlote_diposit_venda = ldtcurlote_diposit_venda.DefaultView.ToTable();                
                ldtcurlote_alb_regul_venda = ldtcurlote_alb_regul_venda.DefaultView.ToTable();
                ldtcurlote_reg_venda = ldtcurlote_reg_venda.DefaultView.ToTable();                
            }

            // Insertion order sets the section order in the report: purchase entries, deposit
            // entries, inventory regularisation, production, transformation, sales, deposit sales,
            // then regularisation notes, each labelled with the given title.
            _Insertar_Dades(ldtcurlote_compra, "ENTRADAS POR ALBARAN DE COMPRA");
            _Insertar_Dades(ldtcurlote_diposit_compra, "ENTRADAS POR DEPÓSITO DE COMPRA");
            _Insertar_Dades(ldtcurlote_reg_venda, "STOCK EN INVENTARIO DE REGULARIZACIÓN");
            _Insertar_Dades_Produccio(ldtcurlote_produccio, "COMPONENTE Y GENERADO EN PRODUCCIÓN");
            _Insertar_Dades_Transformacio(ldtcurlote_transf, "COMPONENTE Y GENERADO EN TRANSFORMACIÓN");
            _Insertar_Dades(ldtcurlote_venda, "SALIDAS POR ALBARÁN DE VENTA");
            _Insertar_Dades(ldtcurlote_diposit_venda, "SALIDAS POR DEPÓSITO DE VENTA");
            _Insertar_Dades_Regularitzacio_Albara(ldtcurlote_alb_regul_venda, "ALBARÁN DE REGULARIZACIÓN");

            return _dtDades;
        }

        /// <summary>Agrupa datos iguales de los diferentes documentos  </summary> 
        private DataTable _Agrupar(DataTable ldtcurlote)
        {
            //  !!! agrupar rows q sean iguals en articulo, talla, color i lot !!!
            var qryResultGroup = from row in ldtcurlote.AsEnumerable()
                                 group row by new
                                 {
                                     // The grouping key includes tipo, so the same article and lot
                                     // seen as "V" and as another type stays as two rows. The
                                     // later OrderBy chain is stable, so ties on article, size and
                                     // colour keep the order in which the groups first appeared.
                                     articulo = row.Field<string>("articulo"),
                                     talla = row.Field<string>("talla"),
                                     color = row.Field<string>("color"),
                                     lote = row.Field<string>("lote"),
                                     tipo = row.Field<string>("tipo")
                                 } into g
                                 select new
                                 {
                                     // nombre is the greatest name in the group under the default
                                     // string comparer; the union methods set it to "", so grouped
                                     // rows from them carry an empty name.
                                     g.Key.articulo,
                                     g.Key.talla,
                                     g.Key.color,
                                     g.Key.lote,
                                     g.Key.tipo,
                                     nombre = g.Max(x => x.Field<string>("nombre"))
                                 };

            // Convertir a datatable 
            ldtcurlote = qryResultGroup.OrderBy(c => c.articulo).ThenBy(c => c.talla).ThenBy(c => c.color).__CopyToDataTable();

            return ldtcurlote;
        }

        /// <summary>Agrupa los datos de produccion y transformacion  </summary> 
        private DataTable _Union_ProdTrans(DataTable ldtcurlotep, DataTable ldtcurlotet)
        {
            // Union compares the anonymous rows by value on all six properties, so duplicate keys
            // within and across the two tables are dropped. Blanking nombre keeps differing names
            // from splitting a key.
            var qryRes = ldtcurlotep.AsEnumerable()
                .Select(a => new
                {
                    articulo = a.Field<string>("articulo"),
                    talla = a.Field<string>("talla"),
                    color = a.Field<string>("color"),
                    lote = a.Field<string>("lote"),
                    tipo = a.Field<string>("tipo"),
                    nombre = ""
                })
                .Union(ldtcurlotet
                .AsEnumerable()
                 .Select(b => new
                 {
                     articulo = b.Field<string>("articulo"),
                     talla = b.Field<string>("talla"),
                     color = b.Field<string>("color"),
                     lote = b.Field<string>("lote"),
                     tipo = b.Field<string>("tipo"),
                     nombre = ""
                 }));

            return qryRes.__CopyToDataTable();
        }

        /// <summary>Agrupa los datos de Regularizacion y Albaran de regularizacion  </summary> 
        private DataTable _Union_Regularizaciones(DataTable ldtcurlregul, DataTable ldtcurlalbre)
        {
            // Same de-duplication as _Union_ProdTrans, but tipo is forced to "V", so a key found
            // in both regularisation tables appears once.
            var qryRes = ldtcurlregul
                      .AsEnumerable()
                      .Select(a => new
                      {
                          articulo = a.Field<string>("articulo"),
                          talla = a.Field<string>("talla"),
                          color = a.Field<string>("color"),
                          lote = a.Field<string>("lote"),
                          tipo = "V",
                          nombre = ""
                      })
                      .Union(ldtcurlalbre
                      .AsEnumerable()
                       .Select(b => new
                       {
                           articulo = b.Field<string>("articulo"),
                           talla = b.Field<string>("talla"),
                           color = b.Field<string>("color"),
                           lote = b.Field<string>("lote"),
                           tipo = "V",
                           nombre = ""
                       }));
            
            return qryRes.__CopyToDataTable();
        }

        /// <summary>Agrupa los datos de compras de albaranes y depositos  </summary> 
        private DataTable _Union_Compras(DataTable ldtcurlalbco, DataTable ldtcurldepco)
        {
            // Same de-duplication for purchase notes and purchase deposits, with tipo forced to
            // "V".
            var qryRes = ldtcurlalbco.AsEnumerable()
            .Select(a => new
            {
                articulo = a.Field<string>("articulo"),
                talla = a.Field<string>("talla"),
                color = a.Field<string>("color"),
                lote = a.Field<string>("lote"),
                tipo = "V",
                nombre = ""
            })
            .Union(ldtcurldepco
            .AsEnumerable()
             .Select(b => new
             {
                 articulo = b.Field<string>("articulo"),
                 talla = b.Field<string>("talla"),
                 color = b.Field<string>("color"),
                 lote = b.Field<string>("lote"),
                 tipo = "V",
                 nombre = ""
             }));

            return qryRes.__CopyToDataTable();
        }      

        #region Acumula Datatable
        /// <summary>Acumula datatables</summary>
        private DataTable _Acumular(DataTable tdtDataTable1, DataTable tdtDataTable2)
        {
            // Takes the second table when the first is null or empty and the second has rows;
            // otherwise merges the second into the first. If the second is empty, a non-null first
            // is kept, while a null first is replaced by the second as is. Example: null plus a
            // 0-row table returns the 0-row table, so later code gets columns instead of null.
            if (tdtDataTable2 != null && tdtDataTable2.Rows.Count > 0)
            {
                if (tdtDataTable1 == null || tdtDataTable1.Rows.Count == 0)
                {
                    tdtDataTable1 = tdtDataTable2;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref tdtDataTable1, tdtDataTable2);
                }
            }
            if (tdtDataTable1 == null)
            {
                tdtDataTable1 = tdtDataTable2;
            }
            return tdtDataTable1;
        }
        #endregion

        #region Compra

        /// <summary>Datos de los albaranes de compra</summary>
        private DataTable _Compra()
        {
            string cSql; DataTable ldtCurTemp = new DataTable();

            // Purchase-note lot lines joined to supplier and article; the inner joins drop lines
            // whose supplier or article code has no match. letra is two blanks and bold is false
            // so the columns line up with the other sources.
            cSql =                                  " SELECT c.fecha,space(2) as letra,'AC' as tipo,c.proveedor as cuenta,p.nombre as nomcuen, ";
            cSql = cSql +                           " c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad, ";
            cSql = cSql +                           " c.unidades,c.peso,c.talla,c.color, a.nombre, cast(0 as bit) as bold, c.almacen ";
            cSql = cSql + " FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + " c ";
            cSql = cSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " p ";
            cSql = cSql + " ON c.proveedor=p.codigo ";
            cSql = cSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ";
            // _cFiltro is appended right after the company condition from _Consolida, so each
            // fragment in it has to start with its own connector.
            cSql = cSql + " ON c.articulo=a.codigo WHERE " + EW_GLOBAL._Consolida("c.Empresa") + _cFiltro;

            DB.SQLExec(cSql, ref ldtCurTemp);
            return ldtCurTemp;
        }
        /// <summary>Datos de los albaranes de compra segun filtro</summary>
        private DataTable _Compra(string tcWhere, DataTable tdtDataTable)
        {
            string cSql; DataTable ldtCurTemp = new DataTable();

            // Detail variant with the same columns from alias l. It also joins the purchase header
            // on company, number and supplier and keeps only lines whose periodo equals _cAny; the
            // result is merged into tdtDataTable through _Acumular.
            cSql =                                  " SELECT l.fecha,space(2) as letra,'AC' as tipo,l.proveedor as cuenta,p.nombre as nomcuen, ";
            cSql = cSql +                           " l.periodo,l.empresa,l.numero,l.articulo,l.lote,l.caducidad, ";
            cSql = cSql +                           " l.unidades,l.peso,l.talla,l.color, a.nombre, cast(0 as bit) as bold, l.almacen ";
            cSql = cSql + " FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + " l ";
            cSql = cSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " c ";
            cSql = cSql + " ON l.empresa=c.empresa AND l.numero=c.numero AND l.proveedor=c.proveedor AND l.periodo = " + DB.SQLString(_cAny);
            cSql = cSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " p ";
            cSql = cSql + " ON l.proveedor = p.codigo ";
            cSql = cSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ";
            cSql = cSql + " ON l.articulo=a.codigo WHERE " + EW_GLOBAL._Consolida("l.Empresa") + tcWhere;

            DB.SQLExec(cSql, ref ldtCurTemp);

            return _Acumular(tdtDataTable, ldtCurTemp);
        }

        #endregion

        #region Regularitzacio

        /// <summary>Datos de los albaranes de regularizacion</summary>
        private DataTable _Regularitzacio_Albara()
        {
            string cSql; DataTable ldtCurTemp = new DataTable();

            // Regularisation notes have no account: cuenta is blank at account width and nomcuen
            // is empty, with tipo 'AR'.
            cSql =                                  " SELECT c.fecha,space(2) as letra,'AR' as tipo,SPACE(" + _nDigitos.ToString() + ") as cuenta,'' as nomcuen, ";
            cSql = cSql +                           " c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad, ";
            cSql = cSql +                           " c.unidades,c.peso,c.talla,c.color, a.nombre, cast(0 as bit) as bold, c.almacen ";
            cSql = cSql + " FROM " + DB.SQLDatabase("LOTES", "LTALBRE") + " c ";
            cSql = cSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ";
            cSql = cSql + " ON c.articulo=a.codigo WHERE " + EW_GLOBAL._Consolida("c.Empresa") + _cFiltro;

            DB.SQLExec(cSql, ref ldtCurTemp);

            return ldtCurTemp;
        }
        /// <summary>Inventario de regularizacion</summary>
        private DataTable _Regularitzacio_Inventari()
        {
            string cSql; DataTable ldtCurTemp = new DataTable();

            // Inventory regularisations expose documento as numero and the current period as a
            // literal periodo, with tipo 'RE'; _Navigate opens these by numero, almacen and fecha.
            cSql =                                  " SELECT c.fecha,space(2) as letra,'RE' as tipo,SPACE(" + _nDigitos.ToString() + ") as cuenta,'' as nomcuen, ";
            cSql = cSql + DB.SQLString(_cAny) +     " as periodo,c.empresa,c.documento as numero,c.articulo,c.lote,c.caducidad, ";
            cSql = cSql +                           " c.unidades,c.peso,c.talla,c.color, a.nombre, cast(0 as bit) as bold, c.almacen ";
            cSql = cSql + " FROM " + DB.SQLDatabase("LOTES", "LTREGUL") + " c ";
            cSql = cSql + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ";
            cSql = cSql + " ON c.articulo=a.codigo WHERE " + EW_GLOBAL._Consolida("c.Empresa") + _cFiltro;

            DB.SQLExec(cSql, ref ldtCurTemp);

            return ldtCurTemp;
        }
        #endregion

        #endregion
    }
}
