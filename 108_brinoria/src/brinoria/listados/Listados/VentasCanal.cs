/*
 * Builds a sales listing for each channel or each article on top of the detail sales data from the
 * base class. Two options drive every member together. nCanalArticulocomb selects channel (0) or
 * article (1), and lAgrupado selects summed rows or document-level detail. _ReportFile,
 * _ReportColumns and _SetColumnCaptions pick the layout and captions that match the table
 * _DataTable reshapes. In detail mode, _NavigateButtons and _Navigate let a row open its document
 * on the AlbaVen screen, using the company code read when the instance is built.
 */
#region Using namespace

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;


using brinoria.listados.Clases;

#endregion Using namespace




namespace brinoria.listados.Listados
{
    /// <summary>
    /// Inherits data loading, option access (_Opcion_Entero, _Opcion_Logico) and currency
    /// configuration from VentasDetalle, and overrides only the shaping and presentation members.
    /// </summary>
    public class VentasCanal : VentasDetalle
    {

        #region PROPIEDADES / VARIABLES PRIVADAS

        /// <summary>
        /// Global variables are read once, when the instance is constructed, so later changes to
        /// them are not seen by an existing listing object.
        /// </summary>
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Company code passed as the first navigation key in _Navigate; when it is blank,
        /// navigation does nothing.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        #endregion PROPIEDADES / VARIABLES PRIVADAS




        #region METODES VIRTUALS


        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }



        /// <summary>
        /// Maps the two options to a layout file: channel grouped gives opc1, channel detail opc2,
        /// article grouped opc3, article detail opc4; any selector value other than 0 or 1 yields
        /// an empty string.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                string lcReportFile = "";
                int lnSelect = _Opcion_Entero("nCanalArticulocomb", 0);
                bool llAgrupado = _Opcion_Logico("lAgrupado", false);
                switch (lnSelect)
                {
                    case 0:
                        lcReportFile = llAgrupado ? @"list_ventas_canal.opc1.report" : @"list_ventas_canal.opc2.report";
                        break;
                    case 1:
                        lcReportFile = llAgrupado ? @"list_ventas_canal.opc3.report" : @"list_ventas_canal.opc4.report";
                        break;
                }
                return lcReportFile;
            }
        }


        public override List<string> _ReportColumns
        {
            get
            {
                // The entity map is replaced on every read, so it always matches the current
                // options rather than accumulating entries from earlier reads.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                int lnSelect = _Opcion_Entero("nCanalArticulocomb", 0);
                List<string> llstCheckedListCols;
                bool llAgrupado = _Opcion_Logico("lAgrupado", false);
                // Any non-zero selector takes the article branch here, while _ReportFile and
                // _DataTable only act on the exact values 0 and 1.
                if (lnSelect == 0)
                { //Por Canal
                    if (llAgrupado)
                    {
                        _dicDefEntidades.Add("canal", new DefEntidad { _DB = "TPV", _Tabla = "CANALES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        // Only this shape omits "titulo", matching _DataTable, where grouped
                        // channel data gets a single total row from __Totalizar instead of going
                        // through __Agrupar.
                        llstCheckedListCols = new List<string> { "canal", "nombre_canal", "cajas", "peso", "unidades", "divisa", "importe", "divisa_importe" };
                    }
                    else
                    {
                        // Series and document come from the same table with _Empresa set, and the
                        // document entity names "serie" as its relation, so a document number is
                        // resolved together with its series.
                        _dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                        _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        llstCheckedListCols = new List<string> { "titulo", "fecha", "serie", "documento", "cliente", "nombre_cliente", "articulo", "nombre_articulo", "talla", "color", "codagrup", "cajas", "uniagrup", "peso", "unidades", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe" };
                    }
                }
                else
                {//Por Articulo
                    if (llAgrupado)
                    {
                        _dicDefEntidades.Add("canal", new DefEntidad { _DB = "TPV", _Tabla = "CANALES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        llstCheckedListCols = new List<string> { "titulo", "canal", "nombre_canal", "cajas", "peso", "unidades", "divisa", "importe", "divisa_importe" };
                    }
                    else
                    {
                        _dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                        _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("canal", new DefEntidad { _DB = "TPV", _Tabla = "CANALES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        llstCheckedListCols = new List<string> { "titulo", "fecha", "serie", "documento", "cliente", "nombre_cliente", "canal", "nombre_canal", "talla", "color", "codagrup", "cajas", "uniagrup", "peso", "unidades", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe" };
                    }

                }
                return llstCheckedListCols;

            }
        }


        /// <summary>
        /// The incoming tldTranslate dictionary is not forwarded; the base always receives the
        /// captions built here.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>();
            // The "titulo" column holds the grouping heading, so its caption follows the selected
            // mode.
            if (_Opcion_Entero("nCanalArticulocomb", 0) == 0)
            {
                ldTranslate.Add("titulo", "Canal");
            }
            else
            {
                ldTranslate.Add("titulo", "Artículo");
            }

            ldTranslate.Add("divisa", "Divisa");
            // The "@" prefix is kept as given, and the symbol comes from the currency chosen in
            // _DivisaConfig at the moment captions are set.
            ldTranslate.Add("divisa_precio", "@Precio (" + _DivisaConfig.ObtenerSimboloDivisa() + ")");
            ldTranslate.Add("divisa_importe", "@Importe (" + _DivisaConfig.ObtenerSimboloDivisa() + ")");
            base._SetColumnCaptions(ldTranslate);
        }

        public override DataTable _DataTable()
        {
            DataTable dtDades;
            // The base table must already hold every column read below; Field<decimal> and
            // Field<DateTime> throw on a missing column, a different type or a DBNull value.
            dtDades = base._DataTable();
            int lnSelect = _Opcion_Entero("nCanalArticulocomb", 0);
            bool llAgrupado = _Opcion_Logico("lAgrupado", false);
            // Columns summed in total rows for every mode.
            List<string> llstCheckedListCols = new List<string>();
            llstCheckedListCols.Add("cajas");
            llstCheckedListCols.Add("unidades");
            llstCheckedListCols.Add("peso");
            llstCheckedListCols.Add("importe");
            // The foreign-currency amount is totalled only when one specific currency other than
            // the global currency is selected; with all currencies, or with the global one,
            // divisa_importe is left out of the totals.
            if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
            {
                llstCheckedListCols.Add("divisa_importe");
            }
            switch (lnSelect)
            {
                case 0://Por Canal
                    if (llAgrupado)
                    {
                        // One row per channel and currency. For example, channel A with EUR rows
                        // of importe 10 and 20 and a USD row of 5 gives two rows: A/EUR 30 and
                        // A/USD 5.
                        dtDades = (from row0 in dtDades.AsEnumerable()
                                   group row0 by
                                   new
                                   {
                                       canal = row0.Field<string>("canal"),
                                       nombre_canal = row0.Field<string>("nombre_canal"),
                                       divisa = row0.Field<string>("divisa")
                                   } into g
                                   select new
                                   {
                                       g.Key.canal,
                                       g.Key.nombre_canal,
                                       cajas = g.Sum(y => y.Field<decimal>("cajas")),
                                       unidades = g.Sum(y => y.Field<decimal>("unidades")),
                                       peso = g.Sum(y => y.Field<decimal>("peso")),
                                       g.Key.divisa,
                                       importe = g.Sum(y => y.Field<decimal>("importe")),
                                       divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe"))

                                   } into x
                                   orderby x.canal
                                   select x).__CopyToDataTable();
                        // Appends a row labelled "TOTAL FINAL" that sums the columns in
                        // llstCheckedListCols over the grouped rows.
                        dtDades.__Totalizar(llstCheckedListCols, 1, "TOTAL FINAL", Clases.Listados._Operacion_Calculo.Suma, "");

                    }
                    else
                    {
                        // Sorted by channel, then date, series and document, so rows reach
                        // __Agrupar already in channel order with documents listed
                        // chronologically.
                        dtDades = (from row0 in dtDades.AsEnumerable()
                                   orderby row0.Field<string>("canal")
                                       , row0.Field<DateTime>("fecha")
                                       , row0.Field<string>("serie")
                                       , row0.Field<string>("documento")
                                   select new
                                   {
                                       // The projection fixes the column set and order of the
                                       // detail table, which must match the detail column list in
                                       // _ReportColumns.
                                       canal = row0.Field<string>("canal"),
                                       nombre_canal = row0.Field<string>("nombre_canal"),
                                       articulo = row0.Field<string>("articulo"),
                                       nombre_articulo = row0.Field<string>("nombre_articulo"),
                                       cliente = row0.Field<string>("cliente"),
                                       nombre_cliente = row0.Field<string>("nombre_cliente"),
                                       fecha = row0.Field<DateTime>("fecha"),
                                       serie = row0.Field<string>("serie"),
                                       documento = row0.Field<string>("documento"),
                                       talla = row0.Field<string>("talla"),
                                       color = row0.Field<string>("color"),
                                       codagrup = row0.Field<string>("codagrup"),
                                       cajas = row0.Field<decimal>("cajas"),
                                       uniagrup = row0.Field<decimal>("uniagrup"),
                                       peso = row0.Field<decimal>("peso"),
                                       unidades = row0.Field<decimal>("unidades"),
                                       divisa = row0.Field<string>("divisa"),
                                       precio = row0.Field<decimal>("precio"),
                                       divisa_precio = row0.Field<decimal>("divisa_precio"),
                                       dto1 = row0.Field<decimal>("dto1"),
                                       dto2 = row0.Field<decimal>("dto2"),
                                       importe = row0.Field<decimal>("importe"),
                                       divisa_importe = row0.Field<decimal>("divisa_importe"),
                                   }).__CopyToDataTable();

                                // Splits the sorted rows into blocks by channel, using
                                // nombre_canal as the block title and totalling the listed
                                // columns.
                                dtDades = dtDades.__Agrupar("canal"//Ordenar Por
                                , "nombre_canal"//Titulo columna
                                , llstCheckedListCols // lista columnas a totalizar
                                , true, true, true, "");
                                }
                    break; //Fin Por Canal

                case 1://Por Articulo
                    if (llAgrupado)
                    {
                        // The key includes channel and currency, so each article gets one row for
                        // each channel and currency combination, and these rows are then blocked
                        // by article.
                        dtDades = (from row0 in dtDades.AsEnumerable()
                                   group row0 by new
                                   {
                                       articulo = row0.Field<string>("articulo"),
                                       canal = row0.Field<string>("canal"),
                                       nombre_canal = row0.Field<string>("nombre_canal"),
                                       divisa = row0.Field<string>("divisa")
                                   } into g
                                   select new
                                   {
                                       g.Key.articulo,
                                       nombre_articulo = g.Max(y => y.Field<string>("nombre_articulo")),
                                       g.Key.canal,
                                       g.Key.nombre_canal,
                                       cajas = g.Sum(y => y.Field<decimal>("cajas")),
                                       unidades = g.Sum(y => y.Field<decimal>("unidades")),
                                       peso = g.Sum(y => y.Field<decimal>("peso")),
                                       g.Key.divisa,
                                       importe = g.Sum(y => y.Field<decimal>("importe")),
                                       divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe"))
                                   } into x
                                   orderby x.articulo
                                   , x.canal
                                   select x).__CopyToDataTable();

                        // Blocks the summed rows by article, with nombre_articulo as the block
                        // title and totals for the listed columns.
                        dtDades = dtDades.__Agrupar("articulo"//Ordenar Por
                                                , "nombre_articulo"//Titulo columna
                                                , llstCheckedListCols // lista columnas a totalizar
                                                , true, true, true, "");


                    }
                    else
                    {
                        // Same projection as the channel detail, but sorted by article first so
                        // __Agrupar receives rows already in article order.
                        dtDades = (from row0 in dtDades.AsEnumerable()
                                   orderby row0.Field<string>("articulo")
                                       , row0.Field<DateTime>("fecha")
                                       , row0.Field<string>("serie")
                                       , row0.Field<string>("documento")
                                   select new
                                   {
                                       canal = row0.Field<string>("canal"),
                                       nombre_canal = row0.Field<string>("nombre_canal"),
                                       articulo = row0.Field<string>("articulo"),
                                       nombre_articulo = row0.Field<string>("nombre_articulo"),
                                       cliente = row0.Field<string>("cliente"),
                                       nombre_cliente = row0.Field<string>("nombre_cliente"),
                                       fecha = row0.Field<DateTime>("fecha"),
                                       serie = row0.Field<string>("serie"),
                                       documento = row0.Field<string>("documento"),
                                       talla = row0.Field<string>("talla"),
                                       color = row0.Field<string>("color"),
                                       codagrup = row0.Field<string>("codagrup"),
                                       cajas = row0.Field<decimal>("cajas"),
                                       uniagrup = row0.Field<decimal>("uniagrup"),
                                       peso = row0.Field<decimal>("peso"),
                                       unidades = row0.Field<decimal>("unidades"),
                                       divisa = row0.Field<string>("divisa"),
                                       precio = row0.Field<decimal>("precio"),
                                       divisa_precio = row0.Field<decimal>("divisa_precio"),
                                       dto1 = row0.Field<decimal>("dto1"),
                                       dto2 = row0.Field<decimal>("dto2"),
                                       importe = row0.Field<decimal>("importe"),
                                       divisa_importe = row0.Field<decimal>("divisa_importe"),
                                   }).__CopyToDataTable();

                        // Blocks detail rows by article; the result has the "titulo" and "bold"
                        // columns that the relabelling below filters on.
                        dtDades = dtDades.__Agrupar("articulo"//Ordenar Por
                                                , "nombre_articulo"//Titulo columna
                                                , llstCheckedListCols // lista columnas a totalizar
                                                , true, true, true, "");



                    }

                    //Titulo 'CONCEPTOS VARIOS'
                    DataRow[] ldrConceptosVarios = dtDades.Select("titulo=' ' and bold=true ");
                    // A bold row whose titulo is a single space gets the heading "CONCEPTOS
                    // VARIOS". Only the first such row returned by Select is relabelled.
                    if (ldrConceptosVarios.Count() > 0)
                    {
                        ldrConceptosVarios[0]["titulo"] = "CONCEPTOS VARIOS";
                        // The rename to "TOTAL CONCEPTOS VARIOS" runs only when that blank heading
                        // was found, and affects only the first row whose titulo is exactly
                        // "TOTAL".
                        DataRow[] ldrTotal = dtDades.Select("titulo='TOTAL'");
                        if (ldrTotal.Count() > 0)
                        {
                            ldrTotal[0]["titulo"] = "TOTAL CONCEPTOS VARIOS";
                        }
                    }
                    break; //FIN: Por Articulo
            }
            // The same variable receives both out parameters, so it ends up with whichever mask
            // the call assigns last.
            ewMascara ewTotalMascara = new ewMascara();

            Divisa._obtenerMascarasMaximas(out ewTotalMascara, out ewTotalMascara);
            // Runs for every mode, including an unmatched selector, so all numeric columns share
            // the _Mascara_Net mask.
            FormatearColumnas(ref dtDades, ewTotalMascara._Mascara_Net);

            return dtDades;

        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // Grouped tables have no serie or documento columns, so they get no navigation
                // buttons.
                if (_Opcion_Logico("lAgrupado", false))
                {
                    return new Dictionary<string, string> { };
                }
                // The key "Albaven" must match the key tested in _Navigate.
                return new Dictionary<string, string> { { "Albaven", "Ver documento" } };

            }
            // The setter stores into the base, but the getter above always builds its own
            // dictionary from the current options.
            set => base._NavigateButtons = value;
        }


        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            string lcDocumento;
            string lcSerie;
            // No selected row means nothing to open.
            if (trRow == null)
            {
                return;
            }
            if (tcKeyNavigate == "Albaven")
            {
                // Convert.ToString turns DBNull into an empty string, so rows without a document
                // number, such as headings or totals, fail the check below instead of throwing.
                lcDocumento = Convert.ToString(trRow["documento"]);
                lcSerie = Convert.ToString(trRow["serie"]);

                // Requires both the company code and a document number. The series may be empty
                // and is passed as it is.
                if ((!string.IsNullOrWhiteSpace(_lcEmpresa)) &&
                (!string.IsNullOrWhiteSpace(lcDocumento)))
                {
                    // Key order is company, document, series, as the AlbaVen screen receives them.
                    _Navegar(Clases.Listados.Pantalla.AlbaVen, new List<string> { _lcEmpresa, lcDocumento, lcSerie }, null);
                }
            }
        }




        #endregion METODES VIRTUALS

        #region METODES PRIVATS

        /// <summary>
        /// Adds a "Mascara" extended property, holding the given mask, to numeric columns so the
        /// report can format them.
        /// </summary>
        private void FormatearColumnas(ref DataTable tdtDades, string mascaraDeMaximaPrecision)
        {
            // Starts at index 1, so the first column never receives a mask even if it is numeric.
            for (int i = 1; i < tdtDades.Columns.Count; i++)
            {
                var lcTipoColumna = tdtDades.Columns[i].DataType.Name.ToString();
                // Only Int32, Double and Decimal columns are masked; other numeric types such as
                // Int64 are left unformatted.
                if (lcTipoColumna == "Int32" || lcTipoColumna == "Double" || lcTipoColumna == "Decimal")
                {
                    // ExtendedProperties.Add throws if the column already has a "Mascara" key, so
                    // this must run only once per table.
                    tdtDades.Columns[i].ExtendedProperties.Add("Mascara", mascaraDeMaximaPrecision);
                }
            }
        }


        #endregion METODES PRIVATS
    }
}
