/*
 * Extends the Articulo maintenance class with copying between article instances, direct database
 * updates of derived fields, and queries that build DataTables for grids and dialogs. Most methods
 * are keyed on _Codigo and read global switches through EW_GLOBAL._GetVariable, such as sizes and
 * colours, multi-warehouse stock or group filtering. The update methods write to the database
 * first and then copy the stored value into the matching _lisCampos entry, so the in-memory record
 * matches the row without a full reload. Some methods open modal forms filled from the current
 * article, and two private routines reset cached child objects and per-record state around a load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using brinoria.articulo.Clases;
using brinoria.articulo.DataAccess.Clases;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.articulo.Forms;
using brinoria.db;
using brinoria.docscompra.Forms;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.lote.Clases;
using velnetor;

namespace brinoria.articulo
{
    public partial class Articulo : ewMante, IArticulo, IMante, IGestionTipoIVA, IDisposable
    {
        /// <summary>
        /// Returns one row per active article of type 1 for each combination of its sizes and
        /// colours. The two LEFT JOINs multiply, so 2 sizes and 3 colours give 6 rows. An article
        /// with neither gives a single row, with TALLA and COLOR set to empty strings by COALESCE.
        /// </summary>
        public static DataTable TodosLosArticulosDeAlta()
        {
            DataTable odt = new DataTable();
            string lcFiltroGrupo = "";

            // With group filtering on, only articles of the configured wc_grupo are kept. The
            // fragment starts with "and" so it can follow the fixed WHERE conditions directly.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem")))
                lcFiltroGrupo = "and articulo.grupo = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_grupo").ToString(), 0, ' ', false) + " ";
            // si hay torbetro hay que miarnos el grupo de torbetro también
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                lcFiltroGrupo += " and articulo.grupoerp = t.grupo ";
            }

            DB.SQLExec("SELECT articulo.CODIGO as ARTICULO, articulo.NOMBRE, COALESCE(ART_TALL.TALLA,'') as TALLA, COALESCE(ART_COLO.COLOR, '') as COLOR, articulo.COST_ULT1, articulo.PMCOM1 FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " articulo LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_TALL") + " ART_TALL on articulo.CODIGO = ART_TALL.ARTICULO LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_COLO") + " ART_COLO on articulo.CODIGO = ART_COLO.ARTICULO where articulo.BAJA = 0 AND articulo.TIPO = 1 " + lcFiltroGrupo, ref odt);
            return odt;
        }


        #region Clonar

        /// <summary>
        /// Funcion que devuelve un clon de este Articulo
        /// </summary>
        /// <returns></returns>
        public virtual Articulo _Clonar()
        {
            // Builds a new Articulo with this instance's configuration and key fields. Every
            // member is assigned as it stands except _Stock, which goes through its own _Clonar
            // instead of sharing the same reference. Prices, barcodes and other child collections
            // are not part of this copy.
            return new Articulo
            {
                Navegacion = Navegacion,
                _cEmpresa = _cEmpresa,
                _cGrupo = _cGrupo,
                _Clave = _Clave,
                _cMascaraMon = _cMascaraMon,
                _cMascPrecioVen = _cMascPrecioVen,
                _cMoneda = _cMoneda,
                _Color = _Color,
                _DataBase = _DataBase,
                _lalbcost = _lalbcost,
                _lCajas = _lCajas,
                _lColor = _lColor,
                _lColorGrupem = _lColorGrupem,
                _lPeso = _lPeso,
                _lpmcomp = _lpmcomp,
                _lreferpro = _lreferpro,
                _lSeries = _lSeries,
                _lTodos = _lTodos,
                _nLongArt = _nLongArt,
                _nLongColor = _nLongColor,
                _nLongTalla = _nLongTalla,
                _Tabla = _Tabla,
                _Talla = _Talla,
                _Codigo = _Codigo,
                _Stock = _Stock._Clonar()
            };
        }

        /// <summary>
        /// Completes a copy from manteOrigen after base._Clonar. The additional fields are rebuilt
        /// for the current _Codigo and refilled from the source, then saved. Lot attributes are
        /// copied onto this article's own lot record. The barcode, weight EAN and EAN128 lists are
        /// emptied, so the copy starts without the source's codes.
        /// </summary>
        public override ewMante _Clonar(ewMante manteOrigen)
        {
            _Idiomas._Items.Clear();
            base._Clonar(manteOrigen);
            _ListCamposAdicionales = new ListCamposAdicionales(ListCamposAdicionales.TipoDocumento.Articulos, _Codigo);
            _ListCamposAdicionales._AddNewValues();
            _ListCamposAdicionales._Load();
            _ListCamposAdicionales._Delete();
            // Values are matched by index, not by field name, so the i-th source field fills the
            // i-th field of the list just loaded.
            int i = 0;
            foreach (var item in ((Articulo)manteOrigen)._ListCamposAdicionales._ListaCampos)
            {
                _ListCamposAdicionales._ListaCampos[i]._Valor = item._Valor;
                ++i;
            }
            _ListCamposAdicionales._Save();

            // The lot record is loaded and given this article's code first, so only the listed
            // attributes come from the source and the key stays with the copy.
            _ArtLot._Load();
            _ArtLot._Codigo = _Codigo;
            _ArtLot._Lote = ((Articulo)manteOrigen)._ArtLot._Lote;
            _ArtLot._Lote2 = ((Articulo)manteOrigen)._ArtLot._Lote2;
            _ArtLot._Categoria = ((Articulo)manteOrigen)._ArtLot._Categoria;
            _ArtLot._Registro = ((Articulo)manteOrigen)._ArtLot._Registro;
            _ArtLot._Fecha = ((Articulo)manteOrigen)._ArtLot._Fecha;
            _ArtLot._Fitoges = ((Articulo)manteOrigen)._ArtLot._Fitoges;
            _ArtLot._SoloPeso = ((Articulo)manteOrigen)._ArtLot._SoloPeso;

            _Barras._Items.Clear();
            _EANPesos._Items.Clear();
            _EAN128._Items.Clear();

            return this;
        }

        /// <summary>
        /// Copies every public writable property except _Codigo from toArtOrigen onto toArticulo by
        /// reflection, then loads and saves toArtOrigen. The code is settled last: a non-blank code
        /// on this instance is pushed to toArticulo, and this instance always ends with
        /// toArticulo's code. If this._Codigo is blank and toArticulo has "A1", both end as "A1";
        /// if this._Codigo is "B2", both become "B2".
        /// </summary>
        public virtual Articulo _Clonar(Articulo toArticulo, Articulo toArtOrigen)
        {
            foreach (PropertyInfo item in typeof(Articulo).GetProperties())
            {
                if (item.CanWrite && item.Name != "_Codigo")
                {
                    item.SetValue(toArticulo, item.GetValue(toArtOrigen, null), null);
                }
            }
            toArtOrigen._Load();
            toArtOrigen._Save();
            if (!String.IsNullOrWhiteSpace(_Codigo))
            { toArticulo._Codigo = _Codigo; }

            _Codigo = toArticulo._Codigo;

            return toArticulo;
        }
        /// <summary>
        /// Clonar los datos que tenemos del formulario a otro articulo no tenemos que clonar todo ya que habria movimientos que daria un bug de escandallos reciprocos
        /// </summary>
        public void _Clonar(Articulo toArticulo)
        {
            // Properties left out of the copy: the key, the child collections, and the flags that
            // switch lots, series, boxes, weight and sizes-colours handling. Every other public
            // writable property is read from toArticulo and written into this instance, so data
            // flows from the argument into this object.
            List<string> lArtNoClon = new List<string>() {"_Codigo"                       ,"_Escandallos"             ,"_ListCamposAdicionales"  ,
                                                          "_Juntar_en_Ventas"              ,"_Desactivar_Escandallo"   ,"_Ofertas"                ,"_EANPeso",
                                                          "_Venlote"                       ,"_Venserie"                ,"_Con_Cajas"              ,"_Con_Peso",
                                                          "_Con_TallasyColores"            ,"_Barras"                  ,"_EAN128"                     ,
                                                          "_Precios"                       ,"_PreciosTyC"              ,"_Imagenes"                      ,
                                                          "_StockMaxMinAlmacen"            ,"_EANPesos"                ,"_ArticuloTallas"         ,"_ArticuloColores",
                                                          "_Idiomas"                       ,"_Referencias"            , "_Categorias"

                                                   };

            foreach (PropertyInfo item in typeof(Articulo).GetProperties())
            {
                // Para clonar
                if (item.CanWrite && !lArtNoClon.Contains(item.Name))
                {
                    item.SetValue(this, item.GetValue(toArticulo, null), null);
                }
            }
            // para despues hacer el load del articulo y clonar el codigo
            // tambien podria poniendo la Tabla del origen pero en caso de clone de idiomas habria un
            // bug de articulos repetidos en los idiomas
            _Codigo = toArticulo._Codigo;

            lArtNoClon.Clear();
            lArtNoClon = null;

        }

        #endregion
        /// <summary>
        /// Sets ULT_FECHA to the latest header date of any purchase delivery note with a line for
        /// this article, joining headers to lines on company, number and supplier. The same UPDATE
        /// stamps modified with the current time. When no such line exists, the subquery's MAX
        /// yields NULL.
        /// </summary>
        public bool _ActualizarUltimaFechaCompra()
        {
            int lnReg = 0;

            bool lbModifico = DB.SQLExec($@"update {DB.SQLDatabase("gestion", "articulo")} SET modified = {DB.SQLString(DateTime.Now)}, ULT_FECHA =
                                                (SELECT max(c.fecha) as fecha 
                                                FROM {DB.SQLDatabase("GESTION", "C_ALBCOM")} c 
                                                INNER JOIN {DB.SQLDatabase("GESTION", "D_ALBCOM")} d 
                                                ON c.empresa = d.empresa AND c.numero= d.numero AND c.proveedor = d.proveedor 
                                                WHERE d.articulo={DB.SQLString(_Codigo)} ) 
                                                WHERE codigo = {DB.SQLString(_Codigo)}", out lnReg);
            // The field cache is refreshed only when the statement succeeded and touched at least
            // one row. The value is read back from the database, so _NewVal holds what was stored.
            // The return value is DB.SQLExec's result, whatever the row count.
            if (lbModifico && lnReg > 0)
            {
                if (_lisCampos.ContainsKey("ULT_FECHA"))
                {
                    _lisCampos["ULT_FECHA"]._NewVal = DB.SQLValor("ARTICULO", "CODIGO", _Codigo, "ULT_FECHA", "GESTION");
                }
            }
            return lbModifico;
        }

        /// <summary>
        /// Same pattern as the purchase version, but for sales: FECHA_ULT gets the latest sales
        /// delivery note date for this article, with headers and lines joined on company, number
        /// and letter. Nothing is returned, so callers cannot tell whether the update ran.
        /// </summary>
        public void _Actualizar_Ultima_Fecha_Venta()
        {
            int lnReg = 0;

            bool lbModifico = DB.SQLExec($@"update {DB.SQLDatabase("gestion", "articulo")} SET modified = {DB.SQLString(DateTime.Now)}, fecha_ult =
                                                (SELECT max(c.fecha) as fecha 
                                                FROM {DB.SQLDatabase("GESTION", "C_ALBVEN")} c 
                                                INNER JOIN {DB.SQLDatabase("GESTION", "D_ALBVEN")} d 
                                                ON c.empresa = d.empresa AND c.numero= d.numero AND c.letra = d.letra 
                                                WHERE d.articulo={DB.SQLString(_Codigo)} ) 
                                                WHERE codigo = {DB.SQLString(_Codigo)}", out lnReg);
            if (lbModifico && lnReg > 0)
            {
                if (_lisCampos.ContainsKey("FECHA_ULT"))
                {
                    _lisCampos["FECHA_ULT"]._NewVal = DB.SQLValor("ARTICULO", "CODIGO", _Codigo, "fecha_ult", "GESTION");
                }
            }
        }

        /// <summary>
        /// Stores tnCoste as the last cost through the data-access layer and copies it into
        /// COST_ULT1 only if that write reports success. Tariffs are recalculated whenever
        /// tlRefrescar_Tarifas is true, whether or not the write succeeded. The result returned is
        /// that of the write alone.
        /// </summary>
        public bool _Actualizar_Coste(decimal tnCoste, bool tlRefrescar_Tarifas = true)
        {
            bool lbActualiza = _ArticulosDA.ModificarUltimoCoste(_Codigo, tnCoste);
            if (lbActualiza && _lisCampos.ContainsKey("COST_ULT1"))
            {
                _lisCampos["COST_ULT1"]._NewVal = tnCoste;
            }
            if (tlRefrescar_Tarifas)
            { _Recalcular_Tarifas(tlRefrescar_Tarifas); }

            return lbActualiza;
        }

        /// <summary>
        /// Writes the cost for the given warehouse and this article's current _Talla and _Color. An
        /// insert is attempted first, then the same DTO is applied as a modification. Only the
        /// modification's result is returned; the insert's result is not checked.
        /// </summary>
        public bool _Actualizar_Coste_TablaUltimosCostes(decimal tnCoste, string tcAlmacen)
        {
            var ldto = new UltimoCosteDto() { _Articulo = _Codigo, _Almacen = tcAlmacen, _Talla = _Talla, _Color = _Color, _Cost_ult = tnCoste };

            _UltimosCostes._UltimosCostesDA.InsertarUltimoCoste(ldto);

            return _UltimosCostes._UltimosCostesDA.ModificarUltimoCoste(ldto);
        }

        /// <summary>
        /// Shorthand for the overload below with an empty warehouse code.
        /// </summary>
        public decimal Calcular_Ultimo_Coste()
        {
            return Calcular_Ultimo_Coste("");
        }

        /// <summary>
        /// Passes the code, current size and colour, and the _UltimoCoste object to the data-access
        /// layer; the returned decimal comes entirely from there.
        /// </summary>
        public decimal Calcular_Ultimo_Coste(string almacen)
        {
            return _ArticulosDA.Calcular_Ultimo_Coste(_Codigo, _Talla, _Color, _UltimoCoste, almacen);
        }

        /// <summary>
        /// Returns a single-column IMAGEN table. A non-blank main image from ARTICULO.IMAGEN is
        /// added first, before the ART_FOTO query runs on the same table. That query reads the
        /// article's photos by descending ORDEN and skips any equal to the main image. Bare image
        /// file names get a path: "foto1.jpg" becomes the wc_iniservidor folder followed by
        /// COMUNES\FOTOS\foto1.jpg.
        /// </summary>
        public DataTable _Recuperar_Imagenes()
        {
            DataTable ldtDatos = new DataTable();
            ldtDatos.Columns.Add("IMAGEN");
            object lcImagen = DB.SQLValor("ARTICULO", "CODIGO", _Codigo, "IMAGEN", "GESTION");
            if (!string.IsNullOrWhiteSpace(lcImagen.ToString()))
            {
                DataRow ldrFila = ldtDatos.NewRow();
                ldrFila[0] = lcImagen.ToString();
                ldtDatos.Rows.Add(ldrFila);
            }
            DB.SQLExec($@" Select IMAGEN 
                             From {DB.SQLDatabase("GESTION", "ART_FOTO")} 
                             Where Articulo= {DB.SQLString(_Codigo)} 
                                and imagen != {DB.SQLString(lcImagen.ToString())} 
                            ORDER BY ORDEN DESC ", ref ldtDatos, 0, true);
            if (ldtDatos.Rows.Count > 0)
            {
                foreach (DataRow ldr in ldtDatos.Rows)
                {
                    // A value counts as bare when Path.GetDirectoryName returns null or empty for
                    // it, as it does for a name without a folder separator.
                    if (functions.FUNCTIONS._Es_Imagen(ldr["IMAGEN"].ToString()) && String.IsNullOrEmpty(System.IO.Path.GetDirectoryName(ldr["IMAGEN"].ToString())))
                    {
                        String lcRuta = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();
                        ldr[0] = System.IO.Path.Combine(lcRuta, @"COMUNES\FOTOS\", ldr["IMAGEN"].ToString());
                        ldtDatos.Rows[ldtDatos.Rows.IndexOf(ldr)].ItemArray[0] = ldr[0].ToString();
                    }
                }
            }
            return ldtDatos;
        }

        /// <summary>
        /// Passing empty size and colour turns off the size-colour filter below, so every min/max
        /// row of the article is returned, optionally for one warehouse.
        /// </summary>
        public DataTable _StockAlmacenMinimoMaximo(string tcAlmacen = "")
        {
            return _StockAlmacenMinimoMaximo(string.Empty, string.Empty, tcAlmacen);
        }
        /// <summary>
        /// Reads the article's rows from stoalmmm. The size-colour filter applies only when sizes
        /// and colours are on globally, the article's LCOLOR field is set, and both tcTalla and
        /// tcColor are non-blank. Both values are trimmed and right-padded to _nLongTalla and
        /// _nLongColor: with a length of 3, "M" is compared as "M" plus two spaces.
        /// </summary>
        public DataTable _StockAlmacenMinimoMaximo(string tcTalla, string tcColor, string tcAlmacen = "")
        {
            string lcWhere = string.Empty;
            string lcSQL = string.Empty;
            DataTable toDatos = new DataTable();
            string lcFiltroColor = string.Empty;

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && Convert.ToBoolean(_Campo("LCOLOR")) && !string.IsNullOrWhiteSpace(tcTalla) &&
                 !string.IsNullOrWhiteSpace(tcColor))
            {
                lcFiltroColor = " AND TALLA = " + DB.SQLString(tcTalla.Trim().PadRight(_nLongTalla)) + "AND COLOR = " + DB.SQLString(tcColor.Trim().PadRight(_nLongColor));
            }

            lcSQL = "SELECT * FROM " + DB.SQLDatabase("GESTION", "stoalmmm") + " WHERE ARTICULO = " + DB.SQLString(_Codigo) + lcFiltroColor;

            if (!string.IsNullOrWhiteSpace(tcAlmacen))
            {
                lcSQL += " AND ALMACEN = " + DB.SQLString(tcAlmacen);
            }
            lcSQL += lcWhere;
            DB.SQLExec(lcSQL, ref toDatos);
            return toDatos;
        }
        /// <summary>
        /// Lists other active articles that share this article's abbreviation, either as is or with
        /// a leading "*", with their stock and an optional price. Abbreviation "XK1" matches "XK1"
        /// and "*XK1". For "*XK1" both candidates are the same string, so only "*XK1" matches. A
        /// blank abbreviation returns a table without columns; an unknown code returns the
        /// abbreviation query's empty table.
        /// </summary>
        public DataTable _Articulos_Equivalentes(string tcAlmacen = "", string tcTarifa = "")
        {
            string lcAbrev = string.Empty;
            string lcSQL = string.Empty;
            string lcAbrevNeg = string.Empty;
            DataTable toDatos = new DataTable();

            //Calcular abreviatura
            lcSQL = "SELECT abrev" +
                     " FROM " + DB.SQLDatabase("GESTION", "articulo") +
                    " WHERE codigo = " + DB.SQLString(_Codigo);
            DB.SQLExec(lcSQL, ref toDatos);
            if (toDatos != null && toDatos.Rows.Count > 0)
            {
                lcAbrev = toDatos.Rows[0]["abrev"].ToString().Trim();
                lcAbrevNeg = lcAbrev;
                if (lcAbrev != "" && lcAbrev[0] != '*')
                {
                    lcAbrevNeg = "*" + lcAbrevNeg;
                }
                toDatos = new DataTable();
                if (lcAbrev != "")
                {
                    // With a tariff, the INNER JOIN to pvp keeps only articles priced in it, and
                    // p.pvp joins the GROUP BY; otherwise pvp is a constant 0. The warehouse and
                    // EW_GLOBAL._Consolida company conditions sit in the LEFT JOIN's ON clause, so
                    // articles without stock rows still appear, with a stock of 0.
                    lcSQL = " SELECT a.codigo as articulo, a.nombre, " + (string.IsNullOrEmpty(tcTarifa) ? " 0 as pvp " : " p.pvp ") + ", coalesce(sum(s.final), 0.0) as stock " +
                        " FROM " + DB.SQLDatabase("GESTION", "articulo") + " AS a " +
                        (string.IsNullOrEmpty(tcTarifa) ? "" : " INNER JOIN " + DB.SQLDatabase("GESTION", "pvp") + " AS p ON a.codigo = p.articulo AND p.tarifa = " + DB.SQLString(tcTarifa) + " ") +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "stocks2") + " AS s ON s.articulo = a.codigo " + (string.IsNullOrEmpty(tcAlmacen) ? "" : " AND s.almacen = " + DB.SQLString(tcAlmacen) + " ") + " AND " + EW_GLOBAL._Consolida("s.empresa") +
                      " WHERE (a.abrev = " + DB.SQLString(lcAbrev) + " OR a.abrev = " + DB.SQLString(lcAbrevNeg) + ") " +
                        " AND a.abrev <> '' AND a.codigo <> " + DB.SQLString(_Codigo) + " AND a.baja = 0 ";

                    lcSQL += " GROUP BY a.codigo, a.nombre ";
                    if (!string.IsNullOrEmpty(tcTarifa))
                    {
                        lcSQL += ", p.pvp ";
                    }
                    DB.SQLExec(lcSQL, ref toDatos);
                }
            }
            return toDatos;
        }

        /// <summary>
        /// Returns minimum, maximum and a per-warehouse stock table through the ref parameters.
        /// With multi-warehouse stock on, the limits come from the first stoalmmm row for
        /// tcAlmacen, without a size-colour filter, and the incoming values are kept if no row
        /// exists. Otherwise they are the article's own _Minimo and _Maximo.
        /// </summary>
        public void _EstadoAlmacenes(string tcAlmacen, string tcTalla, string tcColor, ref decimal tdMaximo, ref decimal tdMinimo, ref DataTable tdtDatosStock)
        {
            bool lbMultiAlmacen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm"));
            decimal ldMinimo = tdMinimo;
            decimal ldMaximo = tdMaximo;
            bool lbTallasColores = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && Convert.ToBoolean(_Campo("LCOLOR"));
            Articulo loArticulo = this;
            if (lbMultiAlmacen)
            {
                DataTable ldtStockArt = new DataTable();
                ldtStockArt = loArticulo._StockAlmacenMinimoMaximo(tcAlmacen);
                if (ldtStockArt != null && ldtStockArt.Rows.Count > 0)
                {
                    ldMinimo = Convert.ToDecimal(ldtStockArt.Rows[0]["MINIMO"]);
                    ldMaximo = Convert.ToDecimal(ldtStockArt.Rows[0]["MAXIMO"]);
                }
                FUNCTIONS._DisposeDatatable(ldtStockArt);
            }
            else
            {
                //Coger Minimo y Maximo del propio artículo.
                ldMinimo = loArticulo._Minimo;
                ldMaximo = loArticulo._Maximo;
            }
            DataTable ldtDatos = new DataTable();
            // mete los artículos de stocks en un datatable pra cuadrar los stocks de los almacenes y talla/color entre sí.
            StockArt loStockArt = new StockArt();
            loStockArt._Articulo = _Codigo;
            if (lbTallasColores)
            {
                loStockArt._Talla = tcTalla;
                loStockArt._Color = tcColor;
            }
            loStockArt._Fecha = DateTime.Today;
            loStockArt._Almacen = "";
            if (loArticulo._UsaSeries)
            {   //Si mueve series necesitamos que muestre el desglose por números de series.
                loStockArt._TipoCalculo = velnetor.Stock.TipoCalculo.Series;
            }
            else
            {
                loStockArt._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks2;
            }
            loStockArt._GetStock();

            ldtDatos = loStockArt._dtDetallStock;
            DataView lldtDatosAlmacen = new DataView(ldtDatos);
            // sólo devuelvo el almacen, talla, color y final
            ldtDatos = lbTallasColores ? lldtDatosAlmacen.ToTable(false, "ALMACEN", "TALLA", "COLOR", "FINAL") : lldtDatosAlmacen.ToTable(false, "ALMACEN", "FINAL");

            // For example, two serial rows of 1 and 2 units in warehouse "01" become one row with
            // 3.
            if (loArticulo._UsaSeries)
            {
                // hay que agrupar por almacen para que salgan agrupados. si no se sobreescriben el stock de un almacen que esté mas abajo en el datatable si hay
                // mas de un mismo almacen con diferentes series
                ldtDatos = ExtensionesListados.__CopyToDataTable(ldtDatos.AsEnumerable()
                        .GroupBy(ldrFila => new { ALMACEN = ldrFila.Field<string>("ALMACEN") })
                        .OrderBy(Agrupado => Agrupado.Key.ALMACEN)
                        .Select(Agrupado => new { Agrupado.Key.ALMACEN, FINAL = Agrupado.Sum(r => r.Field<decimal>("FINAL")), }));
            }
            // Later lookups such as "ALMACEN" still work after the renaming, because DataTable
            // column lookup falls back to a case-insensitive match. The new "nombre" column is
            // moved to position 1, right after the warehouse.
            ldtDatos.Columns["FINAL"].ColumnName = "stock";
            ldtDatos.Columns["ALMACEN"].ColumnName = "almacen";
            if (ldtDatos.Columns.Contains("TALLA"))
                ldtDatos.Columns["TALLA"].ColumnName = "talla";
            if (ldtDatos.Columns.Contains("COLOR"))
                ldtDatos.Columns["COLOR"].ColumnName = "color";

            ldtDatos.Columns.Add("nombre");
            ldtDatos.Columns["nombre"].SetOrdinal(1);


            DataTable ldtDatosAlm = new DataTable();

            List<string> lcAlmacenesExiste = new List<string>();
            // mete los almacenes en el datatable de stocks pero com stock 0
            lcAlmacenesExiste = ldtDatos.AsEnumerable().Select(s => s.Field<string>("ALMACEN")).ToList();
            DB.SQLExec("SELECT CODIGO AS ALMACEN, NOMBRE FROM " + DB.SQLDatabase("GESTION", "ALMACEN"), ref ldtDatosAlm);
            if (ldtDatosAlm != null && ldtDatosAlm.Rows.Count > 0)
            {
                // Each warehouse in ALMACEN is merged in. A missing one is added with stock 0 and
                // no size or colour. An existing one gets its name, written only to the first
                // matching row when sizes and colours give several rows per warehouse.
                foreach (DataRow item in ldtDatosAlm.Rows)
                {
                    if (!lcAlmacenesExiste.Contains<object>(item["ALMACEN"]))
                    {
                        DataRow ldrFila = ldtDatos.NewRow();
                        ldrFila["ALMACEN"] = item["ALMACEN"];
                        ldrFila["nombre"] = item["NOMBRE"];
                        ldrFila["stock"] = 0.0m;
                        ldtDatos.Rows.Add(ldrFila);
                    }
                    else
                    {
                        DataRow[] ldrDatos = ldtDatos.Select("almacen = " + DB.SQLString(item["ALMACEN"]));
                        ldrDatos[0]["nombre"] = item["NOMBRE"];
                    }
                }
                // Sorting by warehouse code only happens when the warehouse query returned rows;
                // otherwise the stock rows keep their order and have no names.
                ldtDatos = ldtDatos.AsEnumerable().OrderBy(row => row["ALMACEN"]).AsDataView().ToTable();
            }

            lcAlmacenesExiste.Clear();
            lcAlmacenesExiste = null;
            FUNCTIONS._DisposeDatatable(ldtDatosAlm);
            tdtDatosStock = ldtDatos;
            tdMinimo = ldMinimo;
            tdMaximo = ldMaximo;
        }
        /// <summary>
        /// Opens the label dialog for this article. With sizes and colours, three parallel lists
        /// get one entry per size-colour pair, so 2 sizes and 3 colours give 6 entries with the
        /// same article code. Otherwise only the code is passed, and the size and colour lists are
        /// not assigned to the form.
        /// </summary>
        public virtual void _Show_Etiquetas()
        {
            List<string> lcArticulos = new List<string>();
            List<string> lcTallas = new List<string>();
            List<string> lcColores = new List<string>();
            frmEtiquetasArticulos lofrmEtiquetasArticulos = new frmEtiquetasArticulos();

            if (_Con_TallasyColores)
            {
                DataTable ldtTallas = _Tallas();
                string lcTalla = string.Empty;
                foreach (DataRow ldrTalla in ldtTallas.Rows)
                {
                    lcTalla = Convert.ToString(ldrTalla["codigo"]).Trim();
                    // _Colores() is queried again for each size and disposed after the inner loop.
                    DataTable ldtColores = _Colores();
                    string lcColor = string.Empty;
                    foreach (DataRow ldrColor in ldtColores.Rows)
                    {
                        lcColor = Convert.ToString(ldrColor["codigo"]).Trim();
                        lcArticulos.Add(this._Codigo);
                        lcTallas.Add(lcTalla);
                        lcColores.Add(lcColor);
                    }
                    FUNCTIONS._DisposeDatatable(ldtColores);
                }
                lofrmEtiquetasArticulos._Articulos = lcArticulos;
                lofrmEtiquetasArticulos._Tallas = lcTallas;
                lofrmEtiquetasArticulos._Colores = lcColores;
                FUNCTIONS._DisposeDatatable(ldtTallas);
            }
            else
            {
                lofrmEtiquetasArticulos._Articulos = new List<string> { this._Codigo };
            }
            lofrmEtiquetasArticulos._ShowDialog();

            lcArticulos.Clear();
            lcTallas.Clear();
            lcColores.Clear();
            lcArticulos = null;
            lcTallas = null;
            lcColores = null;

        }
        public virtual void _Show_Extension_Info(object toValor)
        {
            ExtensionesArticulosExtendidos.__Show_Info(this, toValor);
        }

        /// <summary>
        /// Opens the last purchase prices dialog for this article, filtered by tcProveedor when one
        /// is given.
        /// </summary>
        public virtual void _Show_Ultimos_Precios(string tcProveedor = "")
        {
            new frmUltimosPreciosCompra
            {
                _Articulo = this._Codigo,
                _Proveedor = tcProveedor
            }._ShowDialog();
        }

        /// <summary>
        /// Clears tcMensaje before the check, so any message left afterwards comes from this call.
        /// The check uses this article's company and code.
        /// </summary>
        public bool _ArticuloCompradoEjercicioActual(ref string tcMensaje, string almacen = "", string talla = "", string color = "")
        {
            tcMensaje = string.Empty;
            ArticuloAlbaranes ArticuloAlbaranes = new ArticuloAlbaranes();
            return ArticuloAlbaranes.ArticuloCompradoEjercicioActual(ref tcMensaje, _cEmpresa, _Codigo, almacen, talla, color);
        }
        /// <summary>
        /// Records a pending price change keyed by tariff, size and colour, with "-" for a blank
        /// size or colour: tariff "01", no size and colour "RO" give "01-RO". A later call with the
        /// same key replaces the entry, so only the last price per combination is kept until
        /// accionesPostLoad clears the dictionary.
        /// </summary>
        public void _ActualizarModifPvp(string tcTarifa, string tcTalla, string tcColor, decimal tnPvp)
        {
            string lcKey = tcTarifa + (string.IsNullOrWhiteSpace(tcTalla) ? "-" : tcTalla) + (string.IsNullOrWhiteSpace(tcColor) ? "-" : tcColor);
            ModifPvp ldicmodifPvp = new ModifPvp(tcTarifa, tcTalla, tcColor, tnPvp);
            if (_dicModifPvp.ContainsKey(lcKey))
            {
                _dicModifPvp[lcKey] = ldicmodifPvp;
            }
            else
            {
                _dicModifPvp.Add(lcKey, ldicmodifPvp);
            }

        }

        /// <summary>
        /// Acciones a ejecutar antes de hacer load del articulo
        /// 
        /// </summary>
        private void accionesPreLoad()
        {
            // borramos todos los que no se crean dinamicamente con addons
            _ListewManteTRel.RemoveAll(x => !x.GetType().FullName.Trim().ToLower().Contains("addons"));

            // Si el elemento no esta instanciado en memoria y al hacer la desactivacion o creamos un barras nuevo si esta en memoria si que aparece en el load pro que lo coge de memoria
            // por ello hay que pasar claves de 
            if (string.IsNullOrWhiteSpace(_Codigo))
            {
                // Each cached child object still keyed to an article gets a blank key and is
                // reloaded, so an article without a code does not show another article's rows.
                // Objects never created, or already with a blank key, are left as they are.
                if (_oPrecios != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oPrecios._Claves._Articulo._Valor)))
                {
                    _oPrecios._Claves._Articulo._Valor = "";
                    _oPrecios._Load();
                }
                if (_oPreciosTyC != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oPreciosTyC._Claves._Articulo._Valor)))
                {
                    _oPreciosTyC._Claves._Articulo._Valor = "";
                    _oPreciosTyC._Load();
                }
                if (_oEscandallos != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oEscandallos._Claves._Articulo._Valor)))
                {
                    _oEscandallos._Claves._Articulo._Valor = "";
                    _oEscandallos._Load();
                }
                if (_oBarras != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oBarras._Claves._Articulo._Valor)))
                {
                    _oBarras._Claves._Articulo._Valor = "";
                    _oBarras._Load();
                }
                if (_oEAN128 != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oEAN128._Claves._Articulo._Valor)))
                {
                    _oEAN128._Claves._Articulo._Valor = "";
                    _oEAN128._Load();
                }
                if (_oEANPesos != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oEANPesos._Claves._Articulo._Valor)))
                {
                    _oEANPesos._Claves._Articulo._Valor = "";
                    _oEANPesos._Load();
                }
                if (_oOfertas != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oOfertas._Claves._Articulo._Valor)))
                {
                    _oOfertas._Claves._Articulo._Valor = "";
                    _oOfertas._Load();
                }
                if (_oIdiomas != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oIdiomas._Claves._Articulo._Valor)))
                {
                    _oIdiomas._Claves._Articulo._Valor = "";
                    _oIdiomas._Load();
                }
                if (_oReferencias != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oReferencias._Claves._Articulo._Valor)))
                {
                    _oReferencias._Claves._Articulo._Valor = "";
                    _oReferencias._Load();
                }
                if (_oImagenes != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oImagenes._Claves._Articulo._Valor)))
                {
                    _oImagenes._Claves._Articulo._Valor = "";
                    _oImagenes._Load();
                }
                if (_oStockMaxMinAlmacen != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oStockMaxMinAlmacen._Claves._Articulo._Valor)))
                {
                    _oStockMaxMinAlmacen._Claves._Articulo._Valor = "";
                    _oStockMaxMinAlmacen._Load();
                }
                if (_oArticuloColores != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oArticuloColores._Claves._Articulo._Valor)))
                {
                    _oArticuloColores._Claves._Articulo._Valor = "";
                    _oArticuloColores._Load();
                }
                if (_oArticuloTallas != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oArticuloTallas._Claves._Articulo._Valor)))
                {
                    _oArticuloTallas._Claves._Articulo._Valor = "";
                    _oArticuloTallas._Load();
                }
                if (_oCategorias != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oCategorias._Claves._Articulo._Valor)))
                {
                    _oCategorias._Claves._Articulo._Valor = "";
                    _oCategorias._Load();
                }
                if (_oUltimosCostes != null && !String.IsNullOrWhiteSpace(Convert.ToString(_oUltimosCostes._Claves._Articulo._Valor)))
                {
                    _oUltimosCostes._Claves._Articulo._Valor = "";
                    _oUltimosCostes._Load();

                }

            }

        }

        /// <summary>
        /// Resets per-record working state: the lot object, pending price changes, the referpro
        /// change flag, and the origin margin and tcp values. This runs after the prices,
        /// size-colour prices and languages properties are read for a new record that already has a
        /// code.
        /// </summary>
        private void accionesPostLoad()
        {
            if (_Estado == _EstadosMantenimiento.EntrandoNuevo && !string.IsNullOrWhiteSpace(_Codigo))
            {
                var ldtPrecios = _Precios;
                var ldtpreciosTyC = _PreciosTyC;
                var ldtIdiomas = _Idiomas;
            }
            _oArtLot = null;
            _dicModifPvp.Clear();
            _ModifReferpro = false;
            _MargenOrigen = 0.0m;
            _TcpOrigen = "";
        }
        /// <summary>
        /// Metodo que asigna la Talla y Color del Artículo al Stock si han cambiado
        /// </summary>
        private bool Asignar_Talla_Color_Stock()
        {
            // Always copies the article's size and colour into _Stock and reports whether either
            // was different before. A stock at "M"/"RO" with the article at "L"/"RO" returns true.
            // The comparison is ordinal string equality, so a padding difference alone counts as a
            // change.
            String lcTalla = _Stock._Talla,
               lcCol = _Stock._Color;
            _Stock._Talla = _Talla;
            _Stock._Color = _Color;
            return (lcTalla != _Stock._Talla || lcCol != _Stock._Color);
        }
    }
}
