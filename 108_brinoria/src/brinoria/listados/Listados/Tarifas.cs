/*
 * Builds a price list with one column per rate. _DataTable loads the rates allowed by the rate
 * filter, the currency setting and, on the wl_torbetro system, the ORDERP list. It then pivots
 * each article's prices into columns named t01, t02 and so on. While that column list is built,
 * each rate is registered in loTarifas with its currency mask and title; the caption, mask,
 * report-column and row-pruning members read that dictionary afterwards, so they rely on
 * _DataTable having run first. Colour articles come from a second query and are unioned with the
 * plain ones, and the ordering option picks the sort, the grouping and the report template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.@global;
using brinoria.interficies;
using System.Data;
using brinoria.db;
using brinoria.formul;
using brinoria.ewbase;
using brinoria.reports;
using brinoria.listados.Clases;
using brinoria.functions;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    public class Tarifas : Clases.Listados
    {
        /// <summary>
        /// Written from its caller (PreciosArticulo.cs): how a rate uses the prices of its quantity
        /// bands, the value of column COSTE of GESTION.TARIFAS. A manual rate keeps 0 there
        /// (Tarifa._TipoCalculo); 7 adds the band's value as a percentage of the standard rate's
        /// price and 8 adds it as an amount (PreciosMurano). Precio keeps 1, which no rate of this
        /// version holds: the rates it calculates (2 to 5, ModoCalculoPreciosTarifa) get no label.
        /// </summary>
        public enum classCoste
        {
            Manual = 0,
            Precio = 1,
            Incremento_porcentaje = 7,
            Incremento_valor = 8
        }

        public Tarifas()
        {
            _Pantalla = "TARIFAS";
        }

        #region Overrides

        protected override List<IListadoComunicado> _GetComunicadosByListado()
        {
            return new List<IListadoComunicado>
            {
                new ComunicadoIndeterminado()
            };
        }

        /// <summary>
        /// Number of rate columns the printed templates have room for: the pivot column list is
        /// padded up to this count, and printing warns when there are more rate columns than this.
        /// </summary>
        private const int NUMTarifasEnPlantilla = 4;

        public override string _ReportFile
        {
            get
            {
                // Reading the template name also stores the ordering option in _nOrden, which
                // _ReportColumns reads to decide whether titulo comes first; 0 means by article
                // name, any other value means grouped by family.
                _nOrden = _Opcion_Entero("npornombredearticu");

                if (_nOrden == 0)
                    return "list_tarifas_opc1.report";

                return "list_tarifas_opc2.report";
            }
        }
        /// <summary>
        /// Offers one navigation, to the article of the selected row; the setter hands its value to
        /// the base class, but the getter always builds the same one-entry dictionary.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                Dictionary<string, string> ldic = new Dictionary<string, string>();
                ldic.Add("Articulo", "Ver artículo");

                return ldic;
            }
            set { base._NavigateButtons = value; }
        }
        /// <summary>
        /// A null row or a blank article code does nothing; otherwise the article screen opens on
        /// that code.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            if (tcKeyNavigate == "Articulo")
            {
                var lcCodigo = Convert.ToString(trRow["articulo"]);
                if (!string.IsNullOrWhiteSpace(lcCodigo))
                    _Navegar(Clases.Listados.Pantalla.Articulo, new List<string> { lcCodigo });
            }
        }
        #region Columns
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldicColumnas = new Dictionary<string, string>
            {
                { "titulo", "Familia/Subfamilia" },
                { "nombre", "Nombre artículo" },
            };

            // Blank titles for the four template slots t01 to t04 are registered first, so a slot
            // with no rate still has an entry. The loop then adds, for each registered rate, a
            // caption for its column and its uppercased title under TituloTarifa_ plus the column
            // key.
            _AddFilterReport("TituloTarifa_t01", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloTarifa_t02", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloTarifa_t03", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloTarifa_t04", "", FilterReportBase.TypeFilter.Especial);


            foreach (KeyValuePair<string, cdgDesTarifa> par in loTarifas)
            {
                ldicColumnas.Add(par.Key.ToLower(), par.Value.descripcion.ToUpper());

                _AddFilterReport("TituloTarifa_" + par.Key.ToLower(), par.Value.descripcion.ToUpper(), FilterReportBase.TypeFilter.Especial);
            }

            base._SetColumnCaptions(ldicColumnas);
        }

        /// <summary>
        /// Display data of one registered rate column: the number mask of the rate's currency and
        /// the title used in captions. The constructor prefixes the title with @ unless it already
        /// starts with it; _AñadirTarifa then writes the title field directly, so the titles it
        /// stores carry no prefix.
        /// </summary>
        private struct cdgDesTarifa
        {
            internal string mascara;
            internal string descripcion;

            internal cdgDesTarifa(string masca, string des)
            {
                mascara = masca;
                descripcion = des.StartsWith("@") ? des : string.Format("@{0}", des);
            }
        }

        public override void _SetColumnMasks()
        {
            if (_Resultados == null)
            {
                return;
            }
            // The all-currencies flag is saved because the loop may switch it off to take a rate's
            // own currency; it is restored after the loop.
            bool lTodas = _DivisaConfig._DivisaTodas;
            foreach (DataColumn dc in _Resultados.Columns)
            {
                string lcNomColum = dc.ColumnName.ToLower().ToString().Trim();

                if (lcNomColum == "articulo" || lcNomColum == "nombre" || lcNomColum == "talla" || lcNomColum == "color") //si alguna vez esto cambia, siempre se ha de colocar una máscara
                    continue;

                foreach (KeyValuePair<string, cdgDesTarifa> par in loTarifas)
                {
                    // Rate columns are matched by lowercased key (t01 and so on). With all
                    // currencies shown, the rate's MONEDA is looked up in GESTION.TARIFAS by the
                    // first two characters of the uppercased title, which _AñadirTarifa built from
                    // the rate code, and the mask is read from _DivisaMascaraPrecio after that
                    // switch.
                    if (dc.ColumnName.ToLower().ToString().Trim().Equals(par.Key))
                    {
                        if (string.IsNullOrWhiteSpace(par.Value.descripcion))
                            break;

                        if (lTodas)
                        {
                            _DivisaConfig._DivisaTodas = false;
                            _DivisaConfig._DivisaCodigo = DB.SQLValor("TARIFAS", "CODIGO", par.Value.descripcion.ToUpper().Substring(0, 2), "MONEDA", "GESTION").ToString();
                        }
                        dc.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraPrecio);
                        break;
                    }
                }

                // Any column still without a mask or the personalizada mark gets the configured
                // price mask.
                if (!dc.ExtendedProperties.ContainsKey("Mascara") && !dc.ExtendedProperties.ContainsKey("personalizada"))
                {
                    dc.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraPrecio);
                }

            }
            _DivisaConfig._DivisaTodas = lTodas;
            base._SetColumnMasks();
        }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> lstNomColumnas = new List<string>();
                // Rate columns are listed only up to the number of loaded rates. Example: three
                // rates loaded and t01 to t03 registered: the counter goes 3, 2, 1, 0 and the loop
                // stops after t03. Padding columns such as t04 are never in loTarifas, so they
                // never reach this list.
                int lConstColumn = _odtTarifas.Rows.Count;
                //Campos de BBDD
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                // The column links are rebuilt on every read: articulo points to GESTION.ARTICULO,
                // and talla and color point to the COMUNES tables only when _lColor, set by
                // _DataTable, is on.
                _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                if (_nOrden == 1)
                {
                    lstNomColumnas.Add("titulo");
                }

                lstNomColumnas.Add("ARTICULO");
                lstNomColumnas.Add("NOMBRE");

                //si son multicolores añadimos también talla y color
                if (_lColor)
                {
                    _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    lstNomColumnas.Add("TALLA");
                    lstNomColumnas.Add("COLOR");
                }

                foreach (KeyValuePair<string,cdgDesTarifa> par in loTarifas)
                {
                    lstNomColumnas.Add(par.Key);

                    lConstColumn--;
                    if (lConstColumn <= 0)
                        break;
                }
                return lstNomColumnas;
            }
        }

        /// <summary>
        /// Only the fixed columns get widths here; rate columns get no entry.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldicColumnas = new Dictionary<string, int>
            {
                { "articulo", 200 },
                { "nombre", 400 },
                { "talla", 50 },
                { "color", 50 }
            };

            base._SetColumnWidth(ldicColumnas);
        }
        #endregion
        #region SetDefaultValues
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // On the wl_torbetro system the check tied to lIncluirarticulosde, which decides
            // whether articles with baja set are listed, is hidden. When any rate is found, the
            // rate range filter is set to all rates.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && toControlsOpciones.ContainsKey("chIncluirarticulosde"))
            {
                ((ewcheckbox)toControlsOpciones["chIncluirarticulosde"]).Visible = false;
            }
            if (_ExistenTarifas)
            {
                ((brinoria.txtbox.UserControls.txtTarifaDesdeHasta)toControlsFiltros["txtTarifaDesdeHasta"])._Todos = true;
            }
        }
        #endregion

        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            // Rate columns are those named t plus two characters. Padding always yields at least
            // four of them (two rates still give t03 and t04), so the count passes four only when
            // more than four real rates are listed. Configurable reports skip the warning.
            if (tdtDataTableListado.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("t") && c.ColumnName.Length == 3).Count() > NUMTarifasEnPlantilla && !_EjecucionInformeConfigurable)
            {
                FUNCTIONS._MessageBox("Hay más de cuatro tarifas en el resultado del listado. El report de este listado sólo muestra las cuatro primeras tarifas", "Tarifas", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return base._PrintPersonalize(tdtDataTableListado);
        }

        #endregion

        /// <summary>
        /// Loads the rates on first use; later reads reuse _odtTarifas until _DataTable reloads it.
        /// </summary>
        private bool _ExistenTarifas
        {
            get
            {
                if (_odtTarifas == null)
                {
                    _ObtenerTarifas();
                }
                return _odtTarifas.Rows.Count > 0;
            }
        }

        /// <summary>
        /// Rates found by _ObtenerTarifas: codigo, nombre and moneda, ordered by code.
        /// </summary>
        private DataTable _odtTarifas;
        private string lcFiltroErp = "ORDERP IN (1, 2, 3, 99)";
        /// <summary>
        /// Registered rate columns keyed by alias plus two-digit position (t01 and up). The
        /// dictionary is cleared at each _DataTable and refilled while the pivot column list is
        /// built.
        /// </summary>
        private Dictionary<string, cdgDesTarifa> loTarifas = new Dictionary<string, cdgDesTarifa>();

        /// <summary>
        /// When false, the price rows come back unpivoted, one per article and rate with tarifa and
        /// pvp columns, instead of one column per rate.
        /// </summary>
        public bool _SqlPivot = true;

        #region Métodos privados
        public override DataTable _DataTable()
        {
            DataTable ldtResultado = new DataTable();

            // Options are read and the rates reloaded on every run. loTarifas is emptied so that
            // _ObtenerDatos registers only this run's rates.
            _nOrden = _Opcion_Entero("npornombredearticu");
            _lIncluir = _Opcion_Logico("lNoincluirarticulos");
            _ObtenerTarifas();
            loTarifas.Clear();
            _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

            if (_odtTarifas.Rows.Count > 0)
            {
                _lBaja = _Opcion_Logico("lIncluirarticulosde", false);
                //si no son colores montamos una select pelada, si son con colores pues haremos los dos y los unimos
                if (!_lColor)
                {
                    ldtResultado = _ObtenerDatos(_lColor);
                    ldtResultado.Columns.Remove("TALLA");
                    ldtResultado.Columns.Remove("COLOR");
                }
                else
                {
                    ldtResultado = _ObtenerDatos(false);
                    DataTable ldtResultado2 = _ObtenerDatos(true);

                    DBfunctions.SQLUnionDatatable(ref ldtResultado, ldtResultado2);
                }

                if (_lIncluir)
                {
                    // With lNoincluirarticulos set, rows whose registered rate columns are all 0
                    // are dropped after the union.
                    ldtResultado = _EliminarPvp(ldtResultado);
                }

                //hay que ordenar a lo bestia
                if (_nOrden == 0)
                {
                    ldtResultado.DefaultView.Sort = "NOMBRE ASC";
                    ldtResultado = ldtResultado.DefaultView.ToTable();
                }
                else
                {
                    ldtResultado.DefaultView.Sort = "FAMILIA ASC, SUBFAMILIA ASC, NOMBRE ASC";
                    ldtResultado = ldtResultado.DefaultView.ToTable();

                    List<string> lstCampos = new List<string> { "FAMILIA", "SUBFAMILIA" };
                    List<string> lstTitulos = new List<string> { "NOMBREFAMILIA", "NOMBRESUBFAMILIA" };
                    // The bold column is removed before grouping and added back as a constant
                    // False column if it is absent afterwards.
                    if (ldtResultado.Columns.Contains("bold"))
                        ldtResultado.Columns.Remove("bold");
                    ldtResultado = ldtResultado.__Agrupar(lstCampos, lstTitulos, new List<string>());

                    if (!ldtResultado.Columns.Contains("bold"))
                        ldtResultado.Columns.Add(new DataColumn("bold", typeof(bool), "False"));

                }
                // Family code and name are dropped in both orders; the subfamily columns stay.
                ldtResultado.Columns.Remove("familia");
                ldtResultado.Columns.Remove("nombrefamilia");
            }
            else
            {
                // With no rates there is nothing to pivot, so the plain statement runs without
                // option filters and the listing still gets its columns.
                ldtResultado = _ObtenerDatos(_lColor, true);
            }

            return ldtResultado;
        }

        private DataTable _ObtenerDatos(bool tlColor, bool tlEstructura = false)
        {
            DataTable ldtResultado = new DataTable();
            string lcColumnas = string.Empty;
            string lcFiltros = string.Empty;
            string lcSqlSentence = string.Empty;
            string lcSqlPriflds = string.Empty;
            string lcFiltroTarifas = string.Empty;
            string lcFiltroFormato = string.Empty;

            // The aliased call builds the pivot column list ([01] AS t01 and so on) and registers
            // each rate in loTarifas. The unaliased call gives the bare list for the tarifa IN
            // clause passed to SQLPivot.
            lcFiltroFormato = _Filtro_Lista_Tarifa(Clases.Listados._Tipo_Filtro_String.Tarifa, "t");
            lcFiltroTarifas = "tarifa IN (" + _Filtro_Lista_Tarifa(Clases.Listados._Tipo_Filtro_String.Tarifa, "") + ")";
            
            string lnColor = Convert.ToString(EW_GLOBAL._GetVariable("wn_Color"));
            string lnTalla = Convert.ToString(EW_GLOBAL._GetVariable("wn_Talla"));
            // The widths of the blank talla and color strings come from wn_Talla and wn_Color,
            // with 0 replaced by 4.
            lnColor = lnColor == "0" ? "4" : lnColor;
            lnTalla = lnTalla == "0" ? "4" : lnTalla;

            // The plain query reads pvp for articles without colour or with actua_colo set. The
            // colour query below reads pvpcol for colour articles without actua_colo, so the two
            // conditions never select the same article.
            if (!tlColor)
            {
                lcColumnas = "ARTICULO, NOMBRE, FAMILIA, NOMBREFAMILIA, SUBFAMILIA, NOMBRESUBFAMILIA, TALLA, COLOR, " + lcFiltroFormato;

                lcSqlSentence = "SELECT p.articulo, a.nombre, a.familia, f.nombre as nombrefamilia, ";
                lcSqlSentence += "coalesce(a.subfamilia,'_') as subfamilia , coalesce(s.nombre, 'SIN SUBFAMILIA') as nombresubfamilia, ";
                lcSqlSentence += "space(" + lnTalla + ") AS talla, space(" + lnColor + ") as color, ";
                lcSqlSentence += "p.tarifa, p.pvp";
                lcSqlSentence += " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                                 " LEFT JOIN " + DB.SQLDatabase("GESTION", "pvp") + " P on a.codigo = p.articulo ";
                lcSqlSentence += " LEFT JOIN " + DB.SQLDatabase("GESTION", "familias") + " f on a.familia = f.codigo " +
                                 " LEFT JOIN " + DB.SQLDatabase("GESTION", "subfam") + " s on a.familia = s.familia and a.subfamilia = s.codigo " +
                                 " LEFT JOIN " + DB.SQLDatabase("GESTION", "tarifas") + " t on p.tarifa = t.codigo " +
                                 " WHERE p.TARIFA is not null and (a.lcolor=0 or a.actua_colo=1)";
            }
            else
            {
                lcColumnas = "ARTICULO, NOMBRE, FAMILIA, NOMBREFAMILIA, SUBFAMILIA, NOMBRESUBFAMILIA, TALLA, COLOR, " + lcFiltroFormato;

                lcSqlSentence = "SELECT p.articulo, a.nombre, a.familia, f.nombre as nombrefamilia, ";
                lcSqlSentence += "coalesce(a.subfamilia,'_') as subfamilia , coalesce(s.nombre, 'SIN SUBFAMILIA') as nombresubfamilia, ";
                lcSqlSentence += "p.talla, p.color, ";
                lcSqlSentence += "p.tarifa, p.pvp ";
                lcSqlSentence += " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                                 " LEFT JOIN " + DB.SQLDatabase("GESTION", "pvpcol") + " P on a.codigo = p.articulo ";
                lcSqlSentence += " LEFT JOIN " + DB.SQLDatabase("GESTION", "familias") + " f on a.familia = f.codigo " +
                                 " LEFT JOIN " + DB.SQLDatabase("GESTION", "subfam") + " s on a.familia = s.familia and a.subfamilia = s.codigo " +
                                 " LEFT JOIN " + DB.SQLDatabase("GESTION", "tarifas") + " t on p.tarifa = t.codigo " +
                                 " WHERE p.TARIFA is not null and (a.lcolor=1 and a.actua_colo!=1) ";
                                              
            }

            // Both this statement and _ObtenerTarifas filter on the rate's MONEDA, so price rows
            // keep to the same currencies as the loaded rates.
            string lcFiltroDivisa = _DivisaConfig.ObtenerFiltroDivisa("MONEDA", "t");
            lcSqlSentence = lcSqlSentence + lcFiltroDivisa;

            if (tlEstructura)
            {
                DB.SQLExec(lcSqlSentence, ref ldtResultado);
                return ldtResultado;
            }

            // Option filters are appended to the full statement, which SQLPivot receives as its
            // source.
            lcFiltros = lcSqlSentence;
            
            if (!_lBaja)
            {
                lcFiltros += " and a.baja = " + DB.SQLString(false) + " ";
            }
            
            lcFiltros += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia", Clases.Listados._Operador_Condicional.And);
            lcFiltros += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", Clases.Listados._Operador_Condicional.And);
            lcFiltros += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca", Clases.Listados._Operador_Condicional.And);
            lcFiltros += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "a", "codigo", Clases.Listados._Operador_Condicional.And);
            
            // This is the same option _DataTable stores in _lIncluir; with it, null and zero
            // prices never enter the pivot.
            if (_Opcion_Logico("lNoincluirarticulos"))
            {
                lcFiltros += " and coalesce(p.pvp, 0) > 0 ";
            }

            // Each pivot cell takes the largest price among rows sharing the listed columns for
            // that rate.
            lcSqlPriflds = " Max(pvp) ";

            if (_SqlPivot)
            {
                DB.SQLPivot(lcColumnas, lcFiltros, lcSqlPriflds, lcFiltroTarifas, ref ldtResultado);
            }
            else
            {
                DB.SQLExec(lcFiltros, ref ldtResultado);
            }

            // A constant False bold column is added so that later steps can count on it being
            // there.
            if (!ldtResultado.Columns.Contains("bold"))
                ldtResultado.Columns.Add(new DataColumn("bold", typeof(bool), "False"));

            return ldtResultado;
        }

        private string _Filtro_Lista_Tarifa(Clases.Listados._Tipo_Filtro_String teFiltro, string tcAlias)
        {
            //'Seteamos las variables solicitadas para filtrar
            string lcFiltro = string.Empty, lcNumero = string.Empty;
            tcAlias = tcAlias.Trim();
            object loLista = null;
            List<string> llstLista = new List<string>();


            // The rate list is read from the filter name plus Lista; without one, every loaded
            // rate is used, in code order.
            _Filtros.TryGetValue(teFiltro.ToString() + "Lista", out loLista);

            if(loLista!=null)//si tiene filtro obtenemos el collection
                llstLista = (List<string>)loLista;
            else //si no tiene filtro obtenemos todas las tarifas
                foreach (DataRow ldrFila in _odtTarifas.Rows)
                    llstLista.Add(ldrFila["codigo"].ToString());


            //procedemos a montar el String o StringCollection a devolver
            if (llstLista.Count > 0)
            {
                int i = 0;
                foreach (string lcLista in llstLista)
                {
                    //Montamos corrido el Collection que vamos a filtrar, poniéndolo entre corchetes mássss fácil para el devolvivo de la función
                    i += 1;
                    lcNumero = Convert.ToString(i).PadLeft(2, '0');
                    // Closing brackets inside a code are doubled so that the code stays one
                    // bracketed identifier.
                    lcFiltro = lcFiltro + "[" + (lcLista ?? "").Replace("]", "]]") + "]";
                    if (tcAlias != "")
                    {
                        lcFiltro = lcFiltro + " AS " + tcAlias + lcNumero;
                        _AñadirTarifa(lcLista, tcAlias, lcNumero);
                    }

                    if (llstLista.Count == i)
                    {
                        lcFiltro = lcFiltro ?? "";
                    }
                    else
                    {
                        lcFiltro += ",";

                    }
                }

                // Padding keeps all template columns present. Example with rates 01 and 02 and
                // alias t: [01] AS t01,[02] AS t02, [null3] AS t03, [null4] AS t04; without an
                // alias the AS parts are left out. An empty rate list returns an empty string with
                // no padding.
                if (llstLista.Count < NUMTarifasEnPlantilla)
                {
                    for (int i2 = llstLista.Count + 1; i2 <= NUMTarifasEnPlantilla; i2++)
                    {
                        lcFiltro = lcFiltro + ", [null" + i2.ToString() + "]";
                        if (tcAlias != "")
                        {
                            lcFiltro = lcFiltro + " AS " + tcAlias + 
                                                            String.Format("{0,2:00}", i2);
                        }
                    }
                }
            }

            return lcFiltro;          
        }

        


        #region OBTENER TARIFAS

        private void _ObtenerTarifas()
        {
            bool llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            string lcSqlEnt = string.Empty;
            string lcFiltro = string.Empty;

            lcFiltro = _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Tarifa, "t", "codigo", Clases.Listados._Operador_Condicional.None);
            if (llTorbetro)
            {
                if (!string.IsNullOrWhiteSpace(lcFiltro))
                    lcFiltro += " AND ";

                // On the system flagged "wl_torbetro", only lists with these ORDERP values are taken.
                lcFiltro += lcFiltroErp;
            }

            lcSqlEnt = "SELECT t.codigo, t.nombre, t.moneda FROM " + DB.SQLDatabase("GESTION", "TARIFAS") + " AS t ";
            // The always-true condition lets each added condition begin with AND.
            lcSqlEnt += " WHERE null is null ";
            if (!string.IsNullOrWhiteSpace(lcFiltro))
                lcSqlEnt += " AND " + lcFiltro;

            lcSqlEnt += _DivisaConfig.ObtenerFiltroDivisa("MONEDA", "t");

            lcSqlEnt += " ORDER BY t.codigo";

            // A new table is created on every call, so the rates follow the current filters.
            _odtTarifas = new DataTable();
            DB.SQLExec(lcSqlEnt, ref _odtTarifas);
        }

        /// <summary>
        /// Loads the rates only if they were never loaded; otherwise returns the table as it
        /// stands.
        /// </summary>
        public DataTable _GetTarifas()
        {
            if (_odtTarifas == null)
            {
                _ObtenerTarifas();
            }
            return _odtTarifas;
        }

        /// <summary>
        /// Registers a rate once per column key. The title is the rate code, with the currency
        /// symbol appended when the selected currency is the global one or all currencies are
        /// shown. The mask is the rate currency's preuventa mask, falling back to _Mascara_Precios
        /// when the rate is not in _odtTarifas or has no mask.
        /// </summary>
        private void _AñadirTarifa(string tcTarifa, string tcAlias, string tcKey)
        {
            if (!loTarifas.ContainsKey(tcAlias + tcKey))
            {
                cdgDesTarifa ltarTarifa = new cdgDesTarifa("", "");
                ltarTarifa.descripcion = tcTarifa;

                // Quotes in the code are doubled for the DataTable.Select expression.
                DataRow[] ldrTar = _odtTarifas.Select("codigo = '" + (tcTarifa ?? "").Replace("'", "''") + "'");

                if (ldrTar != null && ldrTar.Length > 0)
                {
                    Divisa loDivisa = new Divisa((string)ldrTar[0]["moneda"]);
                    if (loDivisa != null)
                    {
                        string lcSimboloDivisa = loDivisa._ObtenerSimboloDivisa();
                        ltarTarifa.mascara = loDivisa._MascaraDivisa("preuventa")._Mascara_Net;

                        if (_DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo || _DivisaConfig._DivisaTodas)
                        {
                            if (!string.IsNullOrWhiteSpace(lcSimboloDivisa))
                            {
                                ltarTarifa.descripcion += " (" + lcSimboloDivisa + ")";
                            }
                        }
                    }
                }

                if (string.IsNullOrWhiteSpace(ltarTarifa.mascara))
                {
                    ltarTarifa.mascara = _Mascara_Precios;
                }

                loTarifas.Add(tcAlias + tcKey, ltarTarifa);
            }
        }

        /// <summary>
        /// Fails with a message when no rate passes the rate filter, the currency setting and, on
        /// wl_torbetro, the ORDERP list.
        /// </summary>
        public override bool _Valid()
        {
            if (!_ExistenTarifas)
            {
                _Error_Message = "No se han encontrado tarifas.";
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Options captured at the start of _DataTable; _lColor is also read later by
        /// _ReportColumns.
        /// </summary>
        private bool _lColor;
        private int _nOrden;
        private bool _lIncluir;
        private bool _lBaja;

        /// <summary>
        /// Keeps rows where any registered rate column is not 0, with a filter like t01 &lt;&gt; 0
        /// OR t02 &lt;&gt; 0. With no registered rates the filter is empty and Select returns every
        /// row; when no row matches, an empty copy of the table's columns is returned.
        /// </summary>
        private DataTable _EliminarPvp(DataTable ldtResultado)
        {
            DataTable ldtRet = ldtResultado.Clone();
            string lcFiltro = string.Empty;

            foreach (KeyValuePair<string, cdgDesTarifa> par in loTarifas)
            {
                lcFiltro += string.IsNullOrEmpty(lcFiltro) ? "" : " OR ";
                lcFiltro += par.Key + " <> 0";
            }

            var lda = ldtResultado.Select(lcFiltro);
            if (lda.Length > 0)
            {
                ldtRet = lda.CopyToDataTable();
            }

            return ldtRet;
        }


        #endregion

    }
}
