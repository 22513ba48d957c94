/*
 * Validates rows of a supplier-reference import and stages them, then writes the staged rows into
 * each article's supplier references. It works in one of two modes chosen by the business-table
 * id. In the article mode, values are read by column position from the imported row and collected
 * as new rows of ImportacionBase.dtReferPro. In the other mode, values come through an
 * ImportManager, and the rows are checked against the article, supplier, size and colour tables
 * and against the other rows of dtCSV. CargarValoresGuia must run first, as both constructors
 * ensure, because every check depends on the static column fields it fills from the guide tables
 * PLINTER_D and PLINTER_D1. RegistrosReferpro later takes the staged rows for one article code and
 * saves each through SaveReferpro, which either updates a matching reference of the Articulo or
 * adds a new one.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

#endregion

namespace gardenix.idatos.Negocio.Clases
{
    /// <summary>
    /// Most column settings are static, so they are shared by every instance and keep their values
    /// from one guide load to the next. The dictionaries belong to each instance and only fill up
    /// as rows are checked.
    /// </summary>
    public class ReferenciasProveedor : ImportacionBase
    {
        #region VALImportacionVariables

        /// <summary>
        /// Holds the article code last passed to RegistrosReferpro, which is used to filter the
        /// staged rows.
        /// </summary>
        public static string lcCodigo = "";
        /// <summary>
        /// Each field is paired: columnaX holds the guide's column identifier, which
        /// posicionColumna turns into an index, and nombreColumnaX holds the dtCSV column name at
        /// that index. Checks test the name to decide whether a field is mapped, and read values
        /// through the identifier.
        /// </summary>
        public static string columnaArticulo = "";
        public static string nombreColumnaArticulo = "";
        public static string columnaNombreArticulo = "";
        public static string nombreColumnaNombreArticulo = "";
        public static string columnaProveedor = "";
        public static string nombreColumnaProveedor = "";
        /// <summary>
        /// Holds the VAL_DEF of the supplier field from the guide. It replaces an empty supplier
        /// read from a row.
        /// </summary>
        public static string proveedor_valdef = "";
        public static string columnaPredeterminado = "";
        public static string nombreColumnaPredeterminado = "";
        public static string columnaTalla = "";
        public static string nombreColumnaTalla = "";
        public static string columnaColor = "";
        public static string nombreColumnaColor = "";
        public static string columnaMoneda = "";
        /// <summary>
        /// Starts as "MONEDA" but is overwritten with the resolved column name, or with an empty
        /// string, when the article layout of the guide is loaded.
        /// </summary>
        public static string nombreColumnaMoneda = "MONEDA";
        public static string columnaReferencia = "";
        public static string nombreColumnaReferencia = "";
        public static string columnaCambio = "";
        public static string nombreColumnaCambio = "";
        public static string columnaPcompra = "";
        public static string nombreColumnaPcompra = "";
        public static string columnaFechacompra = "";
        public static string nombreColumnaFechacompra = "";
        public static string columnaDto1 = "";
        public static string nombreColumnaDto1 = "";
        public static string columnaDto2 = "";
        public static string nombreColumnaDto2 = "";
        public static string columnaDto3 = "";
        public static string nombreColumnaDto3 = "";
        public static string columnaDto4 = "";
        public static string nombreColumnaDto4 = "";
        public static string columnaDto5 = "";
        public static string nombreColumnaDto5 = "";
        public static string columnaDto6 = "";
        public static string nombreColumnaDto6 = "";
        public static string columnaGasto = "";
        public static string nombreColumnaGasto = "";

        /// <summary>
        /// Rows whose article is a key here skip all article checks in the non-article mode. This
        /// file only reads it and never adds to it.
        /// </summary>
        public Dictionary<string, bool> dcArticulo = new Dictionary<string, bool>();
        /// <summary>
        /// Maps an article code to the first incidence message recorded when one of its rows was
        /// rejected. Later rejections for the same article do not replace it.
        /// </summary>
        public Dictionary<string, string> dcIncidenc = new Dictionary<string, string>();

        /// <summary>
        /// Keyed by the trimmed article code followed directly by the trimmed supplier code. For
        /// example, "A1" and "400001" give "A1400001". It remembers the first pair seen, so that
        /// repeats of the same pair can be detected.
        /// </summary>
        public Dictionary<string, ValidaProveedor> dcArtProv = new Dictionary<string, ValidaProveedor>();
        /// <summary>
        /// Compared with ImportacionCampos.Artículo in CargarValoresGuia to choose which guide
        /// layout to read. The parameterless constructor leaves it at 0.
        /// </summary>
        protected int idCampoArt;

        /// <summary>
        /// Lookup tables that map a name to a code. valorlcTalla and valorlcColor use them when a
        /// size or colour cannot be read directly. They are static, so each constructor call that
        /// passes them replaces the tables for all instances.
        /// </summary>
        public static DataTable dtAuxTallas = null;
        public static DataTable dtAuxColores = null;
        #endregion

        #region GestiónImportación
        /// <summary>
        /// Guía
        /// </summary>
        public ReferenciasProveedor()
        {
            // Loads the column settings from whatever guide code and CSV table ImportacionBase
            // already holds.
            CargarValoresGuia();
        }

        /// <summary>
        /// Fichero
        /// </summary>
        /// <param name="_codigoGuia"></param>
        /// <param name="_dtCSV"></param>
        /// <param name="_idCampoArt"></param>
        /// <param name="dtTallas"></param>
        /// <param name="dtColores"></param>
        public ReferenciasProveedor(string _codigoGuia, DataTable _dtCSV, int _idCampoArt, DataTable dtTallas = null,
            DataTable dtColores = null)
        {
            // The guide code, the CSV table and idCampoArt must be set before CargarValoresGuia.
            // That method reads all three to find the guide rows, resolve column names and choose
            // the layout.
            codigoGuia = _codigoGuia;
            dtCSV = _dtCSV;
            idCampoArt = _idCampoArt;
            // Omitted arguments set these static tables to null. That replaces any tables an
            // earlier instance provided.
            dtAuxTallas = dtTallas;
            dtAuxColores = dtColores;
            CargarValoresGuia();
        }

        /// <summary>
        /// Comprobaciones previas a la importación.
        /// </summary>
        /// <param name="fila"></param>
        /// <param name="dtCSV"></param>
        public bool ComprobarRegistrosPredeterminados(int fila, DataTable dtCSV, DataRow dataRowEnImportacion, DataTable dtAuxArticulo,
        List<string> lstArtPredet, List<string> lstArtPro, int idTablaNegocio, ref DataRow rowReferpro)
        {
            #region Variables
            // Used to recognise the "default" flag in CSV cells. Comparison is case-insensitive,
            // and ".T." is also accepted as true.
            string lcBooleanoTrue = cs._BooleanoTrue.Trim();
            string lcBooleanoFalse = cs._BooleanoFalse.Trim();
            bool lbImportar = true;
            string articulo = null;
            // Placeholder names that are looked up in dtCodigos when the row gives no article,
            // size or colour code. A name column that is present replaces the article name.
            string nombrearticulo = "ARTICULO IMPORTADO";
            string nombretalla = "TALLA IMPORTADO";
            string nombrecolor = "COLOR IMPORTADO";
            string proveedor = null;
            string predeterminado = null;
            string talla = null;
            string color = null;
            // The starting currency is the global "wc_moneda" value passed through
            // ObtenerNombreMoneda. A currency whose name matches that value gives its code;
            // otherwise the global value itself is kept.
            string _monedaPred = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            string moneda = ObtenerNombreMoneda(_monedaPred);
            string referencia = null;
            string cambio = null;
            string pcompra = null;
            string gasto = null;
            string fechacompra = null;
            string dto1 = null;
            string dto2 = null;
            string dto3 = null;
            string dto4 = null;
            string dto5 = null;
            string dto6 = null;
            #endregion

            #region Datos tabla negocio

            // In the article mode, values are read by position from the imported row, and each
            // field is read only when its resolved column name is non-empty.
            if (idTablaNegocio == (int)TablaNegocio.Articulo)
            {
                if (!string.IsNullOrEmpty(nombreColumnaArticulo))
                {
                    // posicionColumna turns the guide's column identifier into the index used on
                    // ItemArray. A wrong index makes ItemArray throw.
                    var iColumn = posicionColumna(columnaArticulo);
                    articulo = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaNombreArticulo))
                {
                    var iColumn = posicionColumna(columnaNombreArticulo);
                    nombrearticulo = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaProveedor))
                {
                    var iColumn = posicionColumna(columnaProveedor);
                    proveedor = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();

                    // Trim never returns null, so only an empty cell falls back to the guide's
                    // default supplier.
                    if(proveedor == null || string.IsNullOrEmpty(proveedor))
                    {
                        proveedor = proveedor_valdef;
                    }
                    
                }
                // The currency is read only when both the column name and the identifier are set,
                // because nombreColumnaMoneda can hold its "MONEDA" default even when no currency
                // column is mapped.
                if (!string.IsNullOrEmpty(nombreColumnaMoneda) && !string.IsNullOrEmpty(columnaMoneda))
                {
                    var iColumn = posicionColumna(columnaMoneda);
                    moneda = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                    
                }
                if (!string.IsNullOrEmpty(nombreColumnaReferencia))
                {
                    var iColumn = posicionColumna(columnaReferencia);
                    referencia = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaCambio))
                {
                    var iColumn = posicionColumna(columnaCambio);
                    cambio = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaPcompra))
                {
                    var iColumn = posicionColumna(columnaPcompra);
                    pcompra = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaGasto))
                {
                    var iColumn = posicionColumna(columnaGasto);
                    gasto = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaFechacompra))
                {
                    var iColumn = posicionColumna(columnaFechacompra);
                    fechacompra = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaDto1))
                {
                    var iColumn = posicionColumna(columnaDto1);
                    dto1 = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaDto2))
                {
                    var iColumn = posicionColumna(columnaDto2);
                    dto2 = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaDto3))
                {
                    var iColumn = posicionColumna(columnaDto3);
                    dto3 = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaDto4))
                {
                    var iColumn = posicionColumna(columnaDto4);
                    dto4 = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaDto5))
                {
                    var iColumn = posicionColumna(columnaDto5);
                    dto5 = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (!string.IsNullOrEmpty(nombreColumnaDto6))
                {
                    var iColumn = posicionColumna(columnaDto6);
                    dto6 = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                // Size and colour stay null when unmapped. Later checks treat null and empty
                // alike.
                if (nombreColumnaTalla != null && !string.IsNullOrEmpty(nombreColumnaTalla))
                {
                    var iColumn = posicionColumna(columnaTalla);
                    talla = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
                if (nombreColumnaColor != null && !string.IsNullOrEmpty(nombreColumnaColor))
                {
                    var iColumn = posicionColumna(columnaColor);
                    color = dataRowEnImportacion.ItemArray[iColumn].ToString().Trim();
                }
            }
            else
            {
                // In the non-article mode, values are fetched by field key from the "REFERPRO"
                // definition of the guide, not by column position.
                var objImportManager = new ImportManager(null, codigoGuia, "REFERPRO");
                objImportManager.SetDataRow(dataRowEnImportacion);
                //Values
                articulo = objImportManager.getValue("ARTICULO", "");
                proveedor = objImportManager.getValue("PROVEEDOR", "");
                if(proveedor == null || string.IsNullOrEmpty(proveedor))
                {
                    proveedor = proveedor_valdef;
                }
                // The optional fields are each wrapped in their own try. If a lookup throws, that
                // value stays as it was (null, or the default currency) and the other fields are
                // still read.
                try
                {
                    predeterminado = objImportManager.getValue("PREDET", "");
                }
                catch
                {
                }
                try
                {
                    talla = objImportManager.getValue("TALLA", "");
                }
                catch
                {
                }
                try
                {
                    color = objImportManager.getValue("COLOR", "");
                }
                catch
                {
                }

                try
                {
                    moneda = objImportManager.getValue("MONEDA", "");
                }
                catch
                {
                }
            }
            // A value of up to three characters is taken as a currency code and kept as it is. An
            // empty or longer value is looked up by name. For example, "Euro" gives the CODIGO of
            // the MONEDA row named "EURO", and "EUR" is kept unchanged. An empty value, or a name
            // that is not found, gives the global default.
            if (string.IsNullOrEmpty(moneda) || moneda.Length > 3)
            {
                moneda = ObtenerNombreMoneda(moneda);
            }
            #endregion

            #region Comprobaciones

            // Rows are reported to the user counting from 1, so data row 0 is reported as row 1.
            var numFila = fila + 1;
            var lbArticuloPredeterminado = false;
            var GenerarDataRow = true;
            if (idTablaNegocio == (int)TablaNegocio.Articulo)
            {
                // In the article mode, the supplier check decides alone whether the row is
                // imported. A failure is recorded inside ComprobacionesProveedor.
                lbImportar = ComprobacionesProveedor(proveedor, numFila);
                if (string.IsNullOrEmpty(articulo))
                {
                    // With no article code, the code assigned during this import is used: the
                    // dtCodigos entry for the article table that has an empty proposed id and an
                    // assigned name equal to the row's article name. If none exists, the article
                    // stays null.
                    articulo = ImportacionBase.dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == idTablaNegocio &&
                            g.Field<string>("idpropuesto") == "" && g.Field<string>("nombreasignado") == nombrearticulo.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault();
                }
                if (nombreColumnaTalla != null && !string.IsNullOrEmpty(nombreColumnaTalla) && string.IsNullOrEmpty(talla))
                {
                    // With a size column mapped but no size in the row, the code assigned to the
                    // placeholder size name is used. Colour below follows the same rule.
                    talla = ImportacionBase.dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == (int)TablaNegocio.Talla &&
                            g.Field<string>("nombrepropuesto") == nombretalla.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault();
                }
                if (nombreColumnaColor != null && !string.IsNullOrEmpty(nombreColumnaColor) && string.IsNullOrEmpty(color))
                {
                    color = ImportacionBase.dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == (int)TablaNegocio.Color &&
                            g.Field<string>("nombrepropuesto") == nombrecolor.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault();
                }

                if (lbImportar)
                {
                    // The duplicate check against rows already staged runs only when not updating.
                    // In update mode, duplicates reach SaveReferpro, which merges them into
                    // existing references.
                    if (!ImportacionBase.lbActualizar)
                    {
                        if(ImportacionBase.dtReferPro.Rows.Count > 0)
                        {
                            // Null size and colour become "" because staged rows store "" for
                            // them. Otherwise the equality test below could never match.
                            talla = talla != null ? talla : "";
                            color = color != null ? color : "";

                            // A staged row matches when article, supplier, currency, size and
                            // colour are all equal, with case taken into account.
                            int _count = ImportacionBase.dtReferPro.AsEnumerable().Where(g => g.Field<string>("articulo") == articulo && g.Field<string>("proveedor") == proveedor &&
                            g.Field<string>("moneda") == moneda && g.Field<string>("talla") == talla && g.Field<string>("color") == color).Select(g => g.Field<string>("articulo")).Count();
                            if (_count > 0)
                            {
                                GenerarDataRow = false;
                            }
                        }
                    }
                    if (GenerarDataRow)
                    {
                        // NewRow only creates a row with the staged table's columns. The caller
                        // receives it through rowReferpro and decides whether to add it.
                        rowReferpro = ImportacionBase.dtReferPro.NewRow();
                        rowReferpro["articulo"] = articulo;
                        rowReferpro["referencia"] = referencia;
                        rowReferpro["proveedor"] = proveedor;
                        rowReferpro["moneda"] = moneda;
                        // A missing exchange rate defaults to 1 and a missing purchase price to 0,
                        // so the decimal conversions always get text.
                        if (string.IsNullOrEmpty(cambio))
                        {
                            cambio = "1";
                        }
                        // Convert.ToDecimal uses the current culture. Text it cannot parse throws
                        // out of this method.
                        rowReferpro["cambio"] = Convert.ToDecimal(cambio);
                        rowReferpro["pcompra"] = Convert.ToDecimal(string.IsNullOrEmpty(pcompra) ? "0" : pcompra);
                        // Only a missing date column (null) gets the current time. Any text read
                        // from the column is converted as a date.
                        if (fechacompra == null)
                        {
                            rowReferpro["fecha_ult"] = DateTime.Now;
                        }
                        else
                        {
                            rowReferpro["fecha_ult"] = Convert.ToDateTime(fechacompra);
                        }

                        if (string.IsNullOrEmpty(gasto))
                        {
                            gasto = "0";
                        }
                        // Empty discounts become "0". A null discount, when the column is not
                        // mapped, also converts to 0 because Convert.ToDecimal returns 0 for a
                        // null string.
                        if (dto1 == "")
                        {
                            dto1 = "0";
                        }
                        if (dto2 == "")
                        {
                            dto2 = "0";
                        }
                        if (dto3 == "")
                        {
                            dto3 = "0";
                        }
                        if (dto4 == "")
                        {
                            dto4 = "0";
                        }
                        if (dto5 == "")
                        {
                            dto5 = "0";
                        }
                        if (dto6 == "")
                        {
                            dto6 = "0";
                        }

                        // Gasto is defaulted earlier with IsNullOrEmpty, so it converts to 0
                        // whether it is empty or null.
                        rowReferpro["gasto"] = Convert.ToDecimal(gasto);
                        rowReferpro["dto1"] = Convert.ToDecimal(dto1);
                        rowReferpro["dto2"] = Convert.ToDecimal(dto2);
                        rowReferpro["dto3"] = Convert.ToDecimal(dto3);
                        rowReferpro["dto4"] = Convert.ToDecimal(dto4);
                        rowReferpro["dto5"] = Convert.ToDecimal(dto5);
                        rowReferpro["dto6"] = Convert.ToDecimal(dto6);
                        rowReferpro["talla"] = talla != null ? talla : "";
                        rowReferpro["color"] = color != null ? color : "";
                    }
                    else
                    {
                        // The duplicate is reported against the article column, as a 1-based
                        // number, and marks the row as not importable.
                        var numColumna = posicionColumna(columnaArticulo) + 1;
                        ImportacionBase.incidenc = MensajeIncidencia(numFila.ToString(), numColumna.ToString(), articulo.ToString().Trim(),
                            "No se importará para el artículo " + articulo.ToString().Trim() +
                            " la tarifa de proveedor al existir ya un registro con el mismo proveedor y divisa.");
                        RegistrarIncidencia(numFila, ImportacionBase.incidenc, (int)TipoIncidencia.Critico);
                        GestionIncidencias();

                        lbImportar = false;
                    }
                }
            }
            else
            {
                // In the non-article mode, the checks run only for a non-empty article code that
                // is not in dcArticulo.
                if (!string.IsNullOrEmpty(articulo) && !dcArticulo.ContainsKey(articulo))
                {
                    #region COMPROBACIONES ARTICULO
                    // ComprobarExiste returns an empty dictionary when the article is not in
                    // dtAuxArticulo. Otherwise it has a single entry: key true, and as its value
                    // the article's LCOLOR flag.
                    Dictionary<bool, bool> comprobarExiste = ComprobarExiste(articulo, dtAuxArticulo);

                    bool bExisteArticulo = false;
                    if (comprobarExiste.Count() > 0)
                    {
                        // With the single entry {true: LCOLOR}, Key gives true and the Value
                        // filter gives LCOLOR. If LCOLOR is false, FirstOrDefault yields a default
                        // pair whose Value is also false.
                        bExisteArticulo = comprobarExiste.Where(p => p.Key == true).FirstOrDefault().Key;
                        lbArticuloPredeterminado = comprobarExiste.Where(p => p.Value == true).FirstOrDefault().Value;
                    }

                    // An unknown article rejects the row. The message names the product from the
                    // global "wc_nameproducto".
                    if (!bExisteArticulo)
                    {
                        //No se encuentra en la base de datos el articulo
                        var numColumna = posicionColumna(columnaArticulo) + 1;
                        ImportacionBase.incidenc = MensajeIncidencia(numFila.ToString(), numColumna.ToString(), articulo.ToString().Trim(),
                            "No se importará el registro porque no existe el artículo " + articulo.ToString().Trim() + " en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                        RegistrarIncidencia(numFila, ImportacionBase.incidenc, (int)TipoIncidencia.Critico);
                        GestionIncidencias();

                        lbImportar = false;
                    }


                    if (lbImportar)
                    {
                        // The supplier is checked only after the article passed, so a row gets at
                        // most one of these incidences.
                        lbImportar = ComprobacionesProveedor(proveedor, numFila);
                    }

                    if (lbImportar)
                    {
                        var numColumna = posicionColumna(columnaArticulo) + 1;
                        // lbArticuloPredeterminado holds the article's LCOLOR flag. If the article
                        // does not handle size and colour, a row giving either one is rejected.
                        if (!lbArticuloPredeterminado)
                        {
                            if ((talla != null && !string.IsNullOrEmpty(talla)) || (color != null && !string.IsNullOrEmpty(color)))
                            {
                                ImportacionBase.incidenc = MensajeIncidencia(numFila.ToString(), numColumna.ToString(), articulo.ToString().Trim(),
                             "No se importará el registro porque el artículo no tiene activo tratamiento de talla y color y en el registro tiene talla o color indicado.");
                                RegistrarIncidencia(numFila, ImportacionBase.incidenc, (int)TipoIncidencia.Critico);
                                GestionIncidencias();

                                lbImportar = false;
                            }
                        }
                        else
                        {
                            // If the article handles size and colour, any size or colour given
                            // must exist for the article in both ART_TALL and ART_COLO. A row
                            // giving only one of them is checked with the other as null.
                            if ((talla != null && !string.IsNullOrEmpty(talla)) || (color != null && !string.IsNullOrEmpty(color)))
                            {
                                var existeTallColor = ComprobarExisteTallColor(articulo, talla, color);
                                if (!existeTallColor)
                                {
                                    ImportacionBase.incidenc = MensajeIncidencia(numFila.ToString(), numColumna.ToString(), articulo.ToString().Trim(),
                                "No se importará el registro porque el artículo no tiene asociada la talla o color indicado.");
                                    RegistrarIncidencia(numFila, ImportacionBase.incidenc, (int)TipoIncidencia.Critico);
                                    GestionIncidencias();

                                    lbImportar = false;
                                }
                            } 
                        }
                    }

                    if (lbImportar)
                    {
                        // Defaults are checked only when a PREDET value was read, which happens
                        // only in the non-article mode.
                        if (predeterminado != null && !string.IsNullOrEmpty(predeterminado))
                        {
                            DataTable _dtProveedPredet = null;
                            // Rows in dtCSV for the same article that are flagged as default are
                            // compared as a whole when the article does not handle size and
                            // colour, or when neither size nor colour is mapped. Otherwise only
                            // rows with the same size and colour count.
                            if (!lbArticuloPredeterminado || (string.IsNullOrEmpty(nombreColumnaColor) && string.IsNullOrEmpty(nombreColumnaTalla)))
                            {
                                _dtProveedPredet = dtCSV.Rows.OfType<DataRow>().Where(g => g.Field<string>(nombreColumnaArticulo).Trim().ToUpper() == articulo.Trim().ToUpper() &&
                                            (g.Field<string>(nombreColumnaPredeterminado).Trim().ToUpper() == lcBooleanoTrue.ToUpper() ||
                                             g.Field<string>(nombreColumnaPredeterminado).Trim().ToUpper() == ".T.")).Select(dr => dr).Distinct().__CopyToDataTable();
                            }
                            else
                            {
                                _dtProveedPredet = dtCSV.Rows.OfType<DataRow>().Where(g => {
                                    if (g.Field<string>(nombreColumnaArticulo).Trim().ToUpper() == articulo.Trim().ToUpper() &&
                                    (g.Field<string>(nombreColumnaPredeterminado).Trim().ToUpper() == lcBooleanoTrue.ToUpper() ||
                                    g.Field<string>(nombreColumnaPredeterminado).Trim().ToUpper() == ".T.") &&
                                    ComprobarColumna(g, nombreColumnaTalla, talla) && ComprobarColumna(g, nombreColumnaColor, color))
                                    {
                                        return true;
                                    }
                                    return false;
                                }).Select(dr => dr).Distinct().__CopyToDataTable();
                            }
                            
                            // More than one default row for the same article, or article, size and
                            // colour, is a conflict.
                            if (_dtProveedPredet != null && _dtProveedPredet.Rows.Count > 1)
                            {
                                if (!ImportacionBase.lbActualizar)
                                {
                                    var numColumna = posicionColumna(columnaArticulo) + 1;
                                    ImportacionBase.incidenc = MensajeIncidencia(numFila.ToString(), numColumna.ToString(), articulo.ToString().Trim(),
                                       "No se importará porque existen registros del artículo " + articulo.ToString().Trim() + " y diferentes proveedores marcados como predeterminados.");
                                    RegistrarIncidencia(numFila, ImportacionBase.incidenc, (int)TipoIncidencia.Critico);
                                    GestionIncidencias();

                                    lbImportar = false;
                                }
                                else
                                {
                                    // In update mode the conflict is not rejected. The last
                                    // default row in the file gives the supplier, which is
                                    // compared with the article's current default in REFERPRO. If
                                    // they differ, the article is added once to lstArtPredet.
                                    int _numFila = _dtProveedPredet.Rows.Count;

                                    var _proveedor = _dtProveedPredet.Rows[_numFila - 1][nombreColumnaProveedor].ToString().Trim();
                                    var _predeterminado = ComprobarProveedorPredetArticulo(articulo);

                                    if (_proveedor != _predeterminado && !lstArtPredet.Contains(articulo))
                                    {
                                        lstArtPredet.Add(articulo);
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        // For a row that failed its checks in update mode, the article is still
                        // added once to lstArtPro when the file has rows for the same article and
                        // supplier (and size and colour, if the article handles them).
                        if (ImportacionBase.lbActualizar)
                        {
                            DataTable _dtProveeds = null;
                            if (!lbArticuloPredeterminado)
                            {
                                // ComprobarColumna accepts any row when a column is not mapped, so
                                // an unmapped supplier column matches on the article alone.
                                _dtProveeds = dtCSV.Rows.OfType<DataRow>().Where(g => g.Field<string>(nombreColumnaArticulo).Trim().ToUpper() == articulo.Trim().ToUpper() &&
                            ComprobarColumna(g, nombreColumnaProveedor, proveedor)).Select(dr => dr).__CopyToDataTable();
                            }
                            else
                            {
                                _dtProveeds = dtCSV.Rows.OfType<DataRow>().Where(g => g.Field<string>(nombreColumnaArticulo).Trim().ToUpper() == articulo.Trim().ToUpper() &&
                            ComprobarColumna(g, nombreColumnaProveedor, proveedor) && ComprobarColumna(g, nombreColumnaTalla, talla) && ComprobarColumna(g, nombreColumnaColor, color)).Select(dr => dr).__CopyToDataTable();
                            }


                            var _lastProvPred = "";
                            if (_dtProveeds != null && _dtProveeds.Rows.Count > 0)
                            {
                                int _numFila = _dtProveeds.Rows.Count;
                                if (!string.IsNullOrEmpty(nombreColumnaProveedor))
                                {
                                    _lastProvPred = _dtProveeds.Rows[_numFila - 1][nombreColumnaProveedor].ToString().Trim();
                                }
                                

                                if (!lstArtPro.Contains(articulo))
                                {
                                    lstArtPro.Add(articulo);
                                }
                            }
                        }
                    }
                    #endregion
                }
                else if (string.IsNullOrEmpty(articulo))
                {
                    // An empty article code always rejects the row. A code found in dcArticulo
                    // gets no checks and no incidence.
                    var numColumna = posicionColumna(columnaArticulo) + 1;
                    ImportacionBase.incidenc = MensajeIncidencia(numFila.ToString(), numColumna.ToString(), (articulo ?? "").Trim(),
                "No se importará el registro porque no se indicó un código de artículo.");
                    RegistrarIncidencia(numFila, ImportacionBase.incidenc, (int)TipoIncidencia.Critico);
                    GestionIncidencias();

                    lbImportar = false;
                }
            }

            // Runs in both modes and regardless of lbImportar. Only a duplicate already found in
            // the article mode clears GenerarDataRow and skips it.
            if (GenerarDataRow && !string.IsNullOrEmpty(articulo) && !string.IsNullOrEmpty(proveedor))
            {
                // The key is the two codes joined without a separator.
                string ArtProv = articulo.ToString().Trim() + proveedor.ToString().Trim();
                if (!dcArtProv.ContainsKey(ArtProv))
                {
                    ValidaProveedor _value = new ValidaProveedor(ImportacionBase.incidenc, proveedor);
                    dcArtProv.Add(ArtProv, _value);
                }
                else
                {
                    // A repeated article and supplier pair needs further checks only in the
                    // non-article mode, when not updating, and with a stored value.
                    if (idTablaNegocio != (int)TablaNegocio.Articulo)
                    {
                        var _value = dcArtProv.Where(p => p.Key == ArtProv).FirstOrDefault().Value;

                        if (!ImportacionBase.lbActualizar && _value != null)
                        {
                            DataTable _dtArticulos = new DataTable();
                            // Rows of dtCSV are compared on article and supplier. The currency is
                            // also compared when a currency column is mapped.
                            if (string.IsNullOrEmpty(nombreColumnaMoneda))
                            {
                                _dtArticulos = dtCSV.Rows.OfType<DataRow>().Where(g => g.Field<string>(nombreColumnaArticulo).Trim().ToUpper() == articulo.Trim().ToUpper() &&
                                ComprobarColumna(g, nombreColumnaProveedor, proveedor)).Select(dr => dr).__CopyToDataTable();
                            }
                            else
                            {
                                _dtArticulos = dtCSV.Rows.OfType<DataRow>().Where(g => g.Field<string>(nombreColumnaArticulo).Trim().ToUpper() == articulo.Trim().ToUpper() &&
                                ComprobarColumna(g, nombreColumnaProveedor, proveedor) && ComprobarColumna(g, nombreColumnaMoneda, moneda)).Select(dr => dr).__CopyToDataTable();
                            }

                            // More than one such row rejects the row, but only for articles that
                            // do not handle size and colour. For those that do, size and colour
                            // tell the rows apart.
                            if (_dtArticulos != null && _dtArticulos.Rows.Count > 1)
                            {
                                if (!lbArticuloPredeterminado)
                                {
                                    lbImportar = false;
                                    // The rejection always applies. An incidence is written only
                                    // when the stored first occurrence carried no message, which
                                    // avoids reporting the same pair again.
                                    if (string.IsNullOrEmpty(_value.inciden))
                                    {
                                        var numColumna = posicionColumna(columnaArticulo) + 1;
                                        ImportacionBase.incidenc = MensajeIncidencia(numFila.ToString(), numColumna.ToString(), articulo.ToString().Trim(),
                                        "No se importará porque existen el artículo " + articulo.ToString().Trim() +
                                        " y proveedores " + proveedor.ToString().Trim() + " en varios registros.");
                                        RegistrarIncidencia(numFila, ImportacionBase.incidenc, (int)TipoIncidencia.Critico);
                                        GestionIncidencias();

                                        lbImportar = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Each rejected article keeps only the first message, taken from the shared
            // ImportacionBase.incidenc.
            if (!lbImportar && articulo != null && !dcIncidenc.ContainsKey(articulo) && !string.IsNullOrEmpty(ImportacionBase.incidenc))
            {
                dcIncidenc.Add(articulo, ImportacionBase.incidenc);
            }

            #endregion
            return lbImportar;
        }

        /// <summary>
        /// Returns true when the column is not mapped, so callers can chain it in filters.
        /// Otherwise it compares the cell and the value after trimming and upper-casing.
        /// </summary>
        bool ComprobarColumna(DataRow g, string lcColumna, string lcCampo)
        {
            if(string.IsNullOrEmpty(lcColumna))
            {
                return true;
            }
            return g.Field<string>(lcColumna).Trim().ToUpper() == lcCampo.Trim().ToUpper();
        }

        /// <summary>
        /// Guarda en tabla Referpro
        /// </summary>
        public void RegistrosReferpro(string codigo, bool lbArticuloTallaColor)
        {
            // Writes the staged rows of one article. SaveReferpro decides for each one whether to
            // update or insert.
            lcCodigo = codigo;
            if (ImportacionBase.dtReferPro != null && ImportacionBase.dtReferPro.Rows.Count > 0)
            {
                // The article code is compared without regard to case. __CopyToDataTable can
                // return null, which the next check allows for.
                var dtReferArticulo = (from r in ImportacionBase.dtReferPro.AsEnumerable()
                                       where r.Field<string>("articulo").ToUpper() == lcCodigo.ToUpper()
                                       select r).__CopyToDataTable();

                if (dtReferArticulo != null && dtReferArticulo.Rows.Count > 0)
                {
                    var row1 = dtReferArticulo.Rows[0];
                    var row2 = dtReferArticulo.Rows[dtReferArticulo.Rows.Count - 1];
                    DataRow row = null;
                    // The rows are saved in staged order, each through the same article collection
                    // logic.
                    foreach (var item in dtReferArticulo.Rows)
                    {
                        row = (DataRow)item;
                        this.SaveReferpro(row, lbArticuloTallaColor);
                    }
                }
            }
        }
        #endregion

        #region ComprobacionesCampos

        /// <summary>
        /// Carga los valores guía seleccionados en formato dictionary
        /// </summary>
        void CargarValoresGuia()
        {
            // Does nothing when no guide code is set, leaving the static fields as they were.
            if (!string.IsNullOrEmpty(ImportacionBase.codigoGuia))
            {
                #region Datos de las guías
                DataTable dtGuia = new DataTable();
                DataTable dtGuiaValoresDef = new DataTable();

                // Reads every definition row of the guide. Each row links a field id (IDCAMPO) to
                // a source column (COLUMNA), and may carry a default value (VAL_DEF).
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(ImportacionBase.codigoGuia), ref dtGuia);
                if (dtGuia != null || dtGuia.Rows.Count > 0)
                {
                    // With the article layout, the article and supplier rows are required: First
                    // throws if either is missing. Default flag, size, colour and currency are
                    // optional and become null when absent.
                    if (idCampoArt == (int)ImportacionCampos.Artículo)
                    {
                        // Example: a guide row with the article's IDCAMPO and COLUMNA "B" sets
                        // columnaArticulo to "B". posicionColumna then turns it into the index of
                        // a dtCSV column.
                        columnaArticulo = dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportacionCampos.Artículo).First()["COLUMNA"].ToString().Trim();
                        columnaProveedor = dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportacionCampos.Proveedor).First()["COLUMNA"].ToString().Trim();
                        proveedor_valdef = dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportacionCampos.Proveedor).First()["VAL_DEF"].ToString().Trim();
                        // Optional fields are reset to null before each lookup so that a value
                        // from an earlier guide does not remain.
                        columnaPredeterminado = null;
                        if (dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportacionCampos.Predeterminado).FirstOrDefault() != null)
                        {
                            columnaPredeterminado = dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportacionCampos.Predeterminado).First()["COLUMNA"].ToString().Trim();
                        }
                        columnaTalla = null;
                        if (dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportacionCampos.TallaArticulo).FirstOrDefault() != null)
                        {
                            columnaTalla = dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportacionCampos.TallaArticulo).First()["COLUMNA"].ToString().Trim();
                        }
                        columnaColor = null;
                        if (dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportacionCampos.ColorArticulo).FirstOrDefault() != null)
                        {
                            columnaColor = dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportacionCampos.ColorArticulo).First()["COLUMNA"].ToString().Trim();
                        }
                        columnaMoneda = null;
                        if (dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportacionCampos.MonedaArticulo).FirstOrDefault() != null)
                        {
                            columnaMoneda = dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportacionCampos.MonedaArticulo).First()["COLUMNA"].ToString().Trim();
                        }

                        //Incializar nombre columnas con resultados
                        nombreColumnaArticulo = string.Empty;
                        // Each resolved name is reset to an empty string and then filled only when
                        // its identifier is set. The checks rely on this empty name to mean "not
                        // mapped".
                        if (!string.IsNullOrEmpty(columnaArticulo))
                        {
                            var iColumn = posicionColumna(columnaArticulo);
                            nombreColumnaArticulo = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                        }
                        nombreColumnaProveedor = string.Empty;
                        if (!string.IsNullOrEmpty(columnaProveedor))
                        {
                            var iColumn = posicionColumna(columnaProveedor);
                            nombreColumnaProveedor = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                        }
                        nombreColumnaPredeterminado = string.Empty;
                        if (!string.IsNullOrEmpty(columnaPredeterminado))
                        {
                            var iColumn = posicionColumna(columnaPredeterminado);
                            nombreColumnaPredeterminado = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                        }
                        nombreColumnaTalla = string.Empty;
                        if (!string.IsNullOrEmpty(columnaTalla))
                        {
                            var iColumn = posicionColumna(columnaTalla);
                            nombreColumnaTalla = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                        }
                        nombreColumnaColor = string.Empty;
                        if (!string.IsNullOrEmpty(columnaColor))
                        {
                            var iColumn = posicionColumna(columnaColor);
                            nombreColumnaColor = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                        }
                        // This also replaces the "MONEDA" initial value, so without a currency
                        // column the currency name is empty.
                        nombreColumnaMoneda = string.Empty;
                        if (!string.IsNullOrEmpty(columnaMoneda))
                        {
                            var iColumn = posicionColumna(columnaMoneda);
                            nombreColumnaMoneda = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                        }
                    }
                    else
                    {
                        // With the reference layout, the article column is required and the
                        // article-name column is optional. Fields not assigned in this branch keep
                        // their previous static values.
                        columnaArticulo = dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportCampos.Artículo_Referencias).First()["COLUMNA"].ToString().Trim();
                        if (!string.IsNullOrEmpty(columnaArticulo))
                        {
                            var iColumn = posicionColumna(columnaArticulo);
                            nombreColumnaArticulo = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                        }
                        if (dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportCampos.PropietarioNombre).FirstOrDefault() != null)
                        {
                            columnaNombreArticulo = dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportCampos.PropietarioNombre).First()["COLUMNA"].ToString().Trim();
                        }
                        if (!string.IsNullOrEmpty(columnaNombreArticulo))
                        {
                            var iColumn = posicionColumna(columnaNombreArticulo);
                            nombreColumnaNombreArticulo = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                        }

                        // The size and colour identifiers and names are taken from the guide rows
                        // for those properties by the two helper methods.
                        columnaTalla = ObtenerColumnaCodigoPropiedad(dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportCampos.TallaCodigoPropiedad_Referencias).ToList());
                        nombreColumnaTalla = ObtenerColumnaNombrePropiedad(dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportCampos.TallaCodigoPropiedad_Referencias).ToList());
                        columnaColor = ObtenerColumnaCodigoPropiedad(dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportCampos.ColorCodigoPropiedad_Referencias).ToList());
                        nombreColumnaColor = ObtenerColumnaNombrePropiedad(dtGuia.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == (int)ImportCampos.ColorCodigoPropiedad_Referencias).ToList());

                        //Propiedades introducidas
                        DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(ImportacionBase.codigoGuia) + " AND IDTABLA = '" + (int)TablaNegocio.RelacionNegocio_Referencias + "'", ref dtGuia);
                        // The guide is queried again, limited to its supplier-reference relation
                        // rows. Each of those rows points through id_rela to a PLINTER_D1 row that
                        // gives the field id and default value.
                        if (dtGuia != null || dtGuia.Rows.Count > 0)
                        {
                            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE CODIGO = " + DB.SQLString(ImportacionBase.codigoGuia) + " AND IDTABLA = '" + (int)TablaNegocio.RelacionNegocio_Referencias + "'", ref dtGuiaValoresDef);
                            if (dtGuiaValoresDef != null || dtGuiaValoresDef.Rows.Count > 0)
                            {
                                // Each relation row is matched to its PLINTER_D1 row by ID_D.
                                // First throws when no row has that id.
                                foreach (DataRow dr in dtGuia.Rows)
                                {
                                    string id_rela = dr["id_rela"].ToString();
                                    string columna = dr["columna"].ToString().Trim();
                                    var iCampo = dtGuiaValoresDef.AsEnumerable().Where(g => Convert.ToString(g["ID_D"]) == id_rela).First()["IDCAMPO"].ToString().Trim();

                                    int iColumn = 0;
                                    if (columna != null && !string.IsNullOrEmpty(columna))
                                    {
                                        iColumn = posicionColumna(columna);
                                        int idCampo;
                                        // A field id that does not parse stays 0. Any id that
                                        // matches no case leaves the static fields unchanged.
                                        int.TryParse(iCampo, out idCampo);
                                        switch (idCampo)
                                        {
                                            case ((int)ImportCampos.ProveedorReferenciaGuia):
                                                // Only the supplier field takes a default value,
                                                // from the VAL_DEF of the matching PLINTER_D1 row.
                                                columnaProveedor = columna;
                                                nombreColumnaProveedor = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                proveedor_valdef = dtGuiaValoresDef.AsEnumerable().Where(g => Convert.ToString(g["ID_D"]) == id_rela).First()["VAL_DEF"].ToString().Trim();
                                                break;
                                            case ((int)ImportCampos.ReferenciaGuia):
                                                columnaReferencia = columna;
                                                nombreColumnaReferencia = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                            case ((int)ImportCampos.MonedaGuia):
                                                columnaMoneda = columna;
                                                nombreColumnaMoneda = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                            case ((int)ImportCampos.PrecioCompraGuia):
                                                columnaPcompra = columna;
                                                nombreColumnaPcompra = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                            case ((int)ImportCampos.FechaCompraGuia):
                                                columnaFechacompra = columna;
                                                nombreColumnaFechacompra = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                            case ((int)ImportCampos.CambioGuia):
                                                columnaCambio = columna;
                                                nombreColumnaCambio = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                            case ((int)ImportCampos.Dto1Guia):
                                                columnaDto1 = columna;
                                                nombreColumnaDto1 = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                            case ((int)ImportCampos.Dto2Guia):
                                                columnaDto2 = columna;
                                                nombreColumnaDto2 = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                            case ((int)ImportCampos.Dto3Guia):
                                                columnaDto3 = columna;
                                                nombreColumnaDto3 = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                            case ((int)ImportCampos.Dto4Guia):
                                                columnaDto4 = columna;
                                                nombreColumnaDto4 = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                            case ((int)ImportCampos.Dto5Guia):
                                                columnaDto5 = columna;
                                                nombreColumnaDto5 = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                            case ((int)ImportCampos.Dto6Guia):
                                                columnaDto6 = columna;
                                                nombreColumnaDto6 = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                            case ((int)ImportCampos.GastoGuia):
                                                columnaGasto = columna;
                                                nombreColumnaGasto = ImportacionBase.dtCSV.Columns[iColumn].ColumnName;
                                                break;
                                        }
                                    }
                                
                                }
                            }
                        }
                    }

                }
                #endregion

            }
        }

        /// <summary>
        /// The result is empty when the code is not in dtAuxArticulo; otherwise it is {true:
        /// LCOLOR}. LCOLOR is read from GESTION.ARTICULO and is false when no row comes back.
        /// </summary>
        private Dictionary<bool, bool> ComprobarExiste(string codigo, DataTable dtAuxArticulo)
        {
            Dictionary<bool, bool> list = new Dictionary<bool, bool>();
            // The code must match a trimmed CODIGO of dtAuxArticulo exactly, with case taken into
            // account.
            if (dtAuxArticulo.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().Contains(codigo))
            {
                var _articuloConColor = false;

                DataTable dtArticulo = new DataTable();
                DB.SQLExec("SELECT CODIGO, LCOLOR FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " WHERE CODIGO=" + DB.SQLString(codigo), ref dtArticulo);
                if (dtArticulo.Rows.Count > 0)
                {
                    _articuloConColor = Convert.ToBoolean(dtArticulo.Rows[0]["LCOLOR"].ToString().Trim());
                }

                // The returned dictionary holds one key at most, so callers can read both flags
                // from it.
                list.Add(true, _articuloConColor);
            }
            return list;
        }
        /// <summary>
        /// Returns true only when the article has a row for the size in ART_TALL and also one for
        /// the colour in ART_COLO.
        /// </summary>
        private bool ComprobarExisteTallColor(string articulo, string talla, string color)
        {
            bool existeTallColor = false;

            DataTable dt = new DataTable();
            // The colour table is queried only after the size is found, so a missing size never
            // reaches the second query.
            DB.SQLExec("SELECT ARTICULO, TALLA FROM " + DB.SQLDatabase("COMUNES", "ART_TALL") + " WHERE ARTICULO =" + DB.SQLString(articulo) + 
                " AND TALLA =" + DB.SQLString(talla), ref dt);
            if(dt.Rows.Count > 0)
            {
                DataTable dtB = new DataTable();
                DB.SQLExec("SELECT ARTICULO, COLOR FROM " + DB.SQLDatabase("COMUNES", "ART_COLO") + " WHERE ARTICULO =" + DB.SQLString(articulo) + 
                    " AND COLOR =" + DB.SQLString(color), ref dtB);
                if (dtB.Rows.Count > 0)
                {
                    existeTallColor = true;
                }
            }

            return existeTallColor;
        }

        /// <summary>
        /// Returns false, without any incidence, for an empty supplier. Each failing step below
        /// records a critical incidence and returns false. True is returned only after all four
        /// checks pass.
        /// </summary>
        public bool ComprobacionesProveedor(string proveedor, int numFila)
        {
            bool lbImportar = false;

            if(!string.IsNullOrEmpty(proveedor))
            {
                long proveednum;
                // The supplier must parse as a whole number (a long), because it is treated as a
                // ledger account code.
                bool isNum = long.TryParse(proveedor, out proveednum);

                // The column reported in messages is the 1-based position from PosColumna for the
                // supplier field.
                var posArtInc = PosColumna(20, (int)ImportacionCampos.Proveedor);
                int numColumna = posArtInc + 1;

                if (!isNum)
                {
                    ImportacionBase.incidenc = MensajeIncidencia(numFila.ToString(), numColumna.ToString(), proveedor.ToString().Trim(),
                        "No se importará el registro porque el valor " + proveedor.ToString().Trim() + " no es una cuenta contable.");
                    RegistrarIncidencia(numFila, ImportacionBase.incidenc, (int)TipoIncidencia.Critico);
                    GestionIncidencias();

                    return lbImportar;
                }

                DataTable dt = new DataTable();
                // Up to the first three characters select the level-3 account. For example,
                // "400001" looks up CODIGO "400", and "40" looks up "40".
                string strProveedor = proveedor.Substring(0, Math.Min(3, proveedor.Length));
                DB.SQLExec("SELECT CODIGO, PROVEEDOR FROM " + DB.SQLDatabase("gestion", "nivel3") + " WHERE CODIGO=" + DB.SQLString(strProveedor) + " ORDER BY 1", ref dt);
                if (dt == null || dt.Rows.Count == 0)
                {
                    ImportacionBase.incidenc = MensajeIncidencia(numFila.ToString(), numColumna.ToString(), proveedor.ToString().Trim(),
                        "No se importará el registro porque el proveedor " + proveedor.ToString().Trim() + 
                        " no se corresponde con una cuenta contable incluida en el plan contable.");
                    RegistrarIncidencia(numFila, ImportacionBase.incidenc, (int)TipoIncidencia.Critico);
                    GestionIncidencias();

                    return lbImportar;
                }
                // The level-3 account must be flagged as a supplier account in its PROVEEDOR
                // column, which is parsed as a boolean.
                if (!Convert.ToBoolean(dt.Rows[0]["PROVEEDOR"].ToString().Trim()))
                {
                    ImportacionBase.incidenc = MensajeIncidencia(numFila.ToString(), numColumna.ToString(), proveedor.ToString().Trim(),
                        "No se importará el registro porque el proveedor " + proveedor.ToString().Trim() +
                        " no se corresponde con una cuenta contable. Revise el mantenimiento de Nivel 3 de cuentas contables.");
                    RegistrarIncidencia(numFila, ImportacionBase.incidenc, (int)TipoIncidencia.Critico);
                    GestionIncidencias();

                    return lbImportar;
                }

                // The full trimmed code must also exist in the supplier table.
                var existeProveedor = ComprobarExisteProveedor(proveedor.ToString().Trim());
                if (!existeProveedor)
                {
                    // This message is recorded only when the log file does not exist yet or does
                    // not already contain the same text, so an identical message is written once.
                    ImportacionBase.incidenc = MensajeIncidencia(numFila.ToString(), numColumna.ToString(), proveedor.ToString().Trim(),
                "No se importará el registro porque el proveedor " + proveedor.ToString().Trim() +
                " no existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));

                    //Control de si la incidencia se ha registrado ya en el proceso de importación
                    if (!File.Exists(lcPathInicio + ImportacionBase.logFile) || !File.ReadAllText(lcPathInicio + ImportacionBase.logFile).Contains(ImportacionBase.incidenc))
                    {
                        RegistrarIncidencia(numFila, ImportacionBase.incidenc, (int)TipoIncidencia.Critico);
                        GestionIncidencias();
                    }

                    return lbImportar;
                }

                lbImportar = true;
            }
            
            return lbImportar;
        }

        /// <summary>
        /// Checks GESTION.PROVEED for an exact trimmed code and returns true on any row.
        /// </summary>
        private bool ComprobarExisteProveedor(string proveedor)
        {
            var existeProveedor = false;

            DataTable dt = new DataTable();
            DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("gestion", "proveed") + " WHERE CODIGO=" + DB.SQLString(proveedor.ToString().Trim()), ref dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                return existeProveedor = true;
            }

            return existeProveedor;
        }

        /// <summary>
        /// Returns the supplier of the first REFERPRO row of the article with PREDET '1', or ""
        /// when there is none.
        /// </summary>
        private string ComprobarProveedorPredetArticulo(string codigo)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT ARTICULO, PROVEEDOR, PREDET FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " WHERE ARTICULO=" + DB.SQLString(codigo) + " AND PREDET ='1'", ref dt);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["PROVEEDOR"].ToString().Trim();
            }
            return "";
        }

        /// <summary>
        /// Returns a currency code although the value passed in is a name. It is the CODIGO of the
        /// MONEDA row whose upper-cased name equals the value, or else the global "wc_moneda".
        /// </summary>
        private string ObtenerNombreMoneda(string valor)
        {
            string currencyCodeDefect = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            
            DataTable dtMoneda = new DataTable();
            // A null value is searched as an empty name. This normally finds nothing and gives the
            // global default.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "MONEDA") + " WHERE UPPER(nombre) = " + DB.SQLString((valor ?? "").ToUpper()), ref dtMoneda);
            if (dtMoneda != null && dtMoneda.Rows.Count > 0)
            {
                currencyCodeDefect = dtMoneda.Rows[0]["CODIGO"].ToString().Trim();
            }
            return currencyCodeDefect;
        }

        /// <summary>
        /// Guarda los registros en tabla Referpro
        /// </summary>
        /// <param name="loRow"></param>
        private void SaveReferpro(DataRow loRow, bool lbArticuloTallaColor)
        {
            //Valores columnas
            string lcTalla = string.Empty;
            string lcColor = string.Empty;

            // Values are taken from the staged row by column name and trimmed before they are
            // compared or converted.
            string articulo = loRow["ARTICULO"].ToString().Trim();
            string proveedor = loRow["PROVEEDOR"].ToString().Trim();
            string referencia = loRow["REFERENCIA"].ToString().Trim();
            string moneda = loRow["MONEDA"].ToString().Trim();
            // A three-character currency is kept as a code. Anything else is looked up by name, as
            // in ObtenerNombreMoneda.
            string divisa = moneda.Length == 3 ? moneda : ObtenerNombreMoneda(moneda);

            var fecha_ult = DateTime.Now;
            // The literal "DATE()" stands for the current time. Any other text is parsed as a date
            // and throws if it cannot be parsed.
            if (loRow["FECHA_ULT"].ToString().Trim() != "DATE()")
            {
                fecha_ult = Convert.ToDateTime(loRow["FECHA_ULT"].ToString().Trim());
            }

            // All amounts are parsed with the current culture. Staged rows built in the article
            // mode always hold numbers here.
            decimal pcompra = Convert.ToDecimal(loRow["PCOMPRA"].ToString().Trim());
            decimal cambio = Convert.ToDecimal(loRow["CAMBIO"].ToString().Trim());
            decimal gasto = Convert.ToDecimal(loRow["GASTO"].ToString().Trim());
            decimal dto1 = Convert.ToDecimal(loRow["DTO1"].ToString().Trim());
            decimal dto2 = Convert.ToDecimal(loRow["DTO2"].ToString().Trim());
            decimal dto3 = Convert.ToDecimal(loRow["DTO3"].ToString().Trim());
            decimal dto4 = Convert.ToDecimal(loRow["DTO4"].ToString().Trim());
            decimal dto5 = Convert.ToDecimal(loRow["DTO5"].ToString().Trim());
            decimal dto6 = Convert.ToDecimal(loRow["DTO6"].ToString().Trim());

            // Size and colour are resolved only for articles flagged for size and colour.
            // Otherwise both stay "", which changes how existing references are matched below.
            if (lbArticuloTallaColor)
            {
                lcTalla = valorlcTalla(loRow);
                lcColor = valorlcColor(loRow);
            }
            
            bool lbArticuloPredeterminado = true;

            // The article's existing supplier references are loaded so that a row can either
            // update a match or be added to the same collection.
            Articulo E = new Articulo();
            E = new Articulo(articulo);
            var lProveedores = E._Referencias;
            lProveedores._Load();
            bool GenerarDataRow = true;

            string idProveed = "";
            // Existing references are looked at only in update mode. Otherwise every row becomes a
            // new reference.
            if (ImportacionBase.lbActualizar)
            {
                foreach (var item in lProveedores._Items)
                {
                    // The last default reference seen before the loop stops gives idProveed. It
                    // later decides whether a new reference can be the default.
                    idProveed = item._Predet ? item._Proveedor : idProveed;
                    // With a size or colour, a match needs article, supplier, currency, size and
                    // colour to be equal. Without them, article, supplier and currency are enough.
                    if (!string.IsNullOrEmpty(lcTalla) || !string.IsNullOrEmpty(lcColor))
                    {
                        if (item._Articulo.ToString().Trim() == articulo && item._Proveedor.ToString().Trim() == proveedor && 
                            item._Moneda.ToString().Trim() == divisa && item._Talla.ToString().Trim() == lcTalla && item._Color.ToString().Trim() == lcColor)
                        {
                            GenerarDataRow = false;
                        }
                    }
                    else
                    {
                        if (item._Articulo.ToString().Trim() == articulo && item._Proveedor.ToString().Trim() == proveedor && item._Moneda.ToString().Trim() == divisa)
                        {
                            GenerarDataRow = false;
                        }
                    }

                    // Only the first matching reference is updated. The break after saving ends
                    // the loop.
                    if (!GenerarDataRow)
                    {
                        item._LinkImport = true;
                        lProveedores._bIsLoading = true;
                        
                        // Text fields are replaced only by a non-empty value that differs from the
                        // current one, so empty cells keep what is stored.
                        item._Referencia = (item._Referencia.ToString().Trim() != referencia.ToString().Trim() && !string.IsNullOrEmpty(referencia)) ? referencia : item._Referencia;
                        item._Moneda = (item._Moneda.ToString().Trim() != divisa.ToString().Trim() && !string.IsNullOrEmpty(divisa)) ? divisa : item._Moneda;
                        item._Fecha_Ult = fecha_ult;

                        // Numeric fields are replaced only by a non-zero value that differs from
                        // the current one. An imported 0 can therefore never clear an existing
                        // discount or cost.
                        item._Cambio = (cambio != (decimal)0.0 && cambio != item._Cambio) ? cambio : item._Cambio;
                        item._Talla = (item._Talla.ToString().Trim() != lcTalla.ToString().Trim() && !string.IsNullOrEmpty(lcTalla)) ? lcTalla : item._Talla;
                        item._Color = (item._Color.ToString().Trim() != lcColor.ToString().Trim() && !string.IsNullOrEmpty(lcColor)) ? lcColor : item._Color;
                        item._Gastos = (gasto != (decimal)0.0 && gasto != item._Gastos) ? gasto : item._Gastos;
                        item._Dto1 = (dto1 != (decimal)0.0 && dto1 != item._Dto1) ? dto1 : item._Dto1;
                        item._Dto2 = (dto2 != (decimal)0.0 && dto2 != item._Dto2) ? dto2 : item._Dto2;
                        item._Dto3 = (dto3 != (decimal)0.0 && dto3 != item._Dto3) ? dto3 : item._Dto3;
                        item._Dto4 = (dto4 != (decimal)0.0 && dto4 != item._Dto4) ? dto4 : item._Dto4;
                        item._Dto5 = (dto5 != (decimal)0.0 && dto5 != item._Dto5) ? dto5 : item._Dto5;
                        item._Dto6 = (dto6 != (decimal)0.0 && dto6 != item._Dto6) ? dto6 : item._Dto6;

                        // _bIsLoading is true for every assignment except _Pcompra. _CosteEuro is
                        // copied from _SubTotalCoste only after the purchase price is set, so the
                        // order of these lines matters.
                        lProveedores._bIsLoading = false;

                        item._Pcompra = (pcompra != (decimal)0.0 && pcompra != item._Pcompra) ? pcompra : item._Pcompra;
                        lProveedores._bIsLoading = true;
                        item._CosteEuro = item._SubTotalCoste;

                        // lbArticuloPredeterminado is always true at this point, so any matched
                        // reference that is not the default produces this notice before it is
                        // saved.
                        if (item._Predet != lbArticuloPredeterminado)
                        {
                            ImportacionBase.incidenc = "La referencia del artículo " + E._Codigo + " y proveedor " + proveedor.ToString() + 
                                " no se marcó como predeterminada al existir otro proveedor predeterminado." + Environment.NewLine;
                            GestionIncidencias();
                        }

                        lProveedores._Save();
                        break;
                    }
                }
            }

            // A row with no matching reference is added as a new reference, using the same
            // loading-flag order as the update.
            if (GenerarDataRow)
            {
                var objReferPro = lProveedores._NewItem();
                objReferPro._LinkImport = true;
                lProveedores._bIsLoading = true;

                objReferPro._Articulo = articulo;
                objReferPro._Proveedor = proveedor;
                objReferPro._Referencia = referencia;
                objReferPro._Talla = lcTalla;
                objReferPro._Color = lcColor;
                objReferPro._Moneda = divisa;
                objReferPro._Fecha_Ult = fecha_ult;

                objReferPro._Cambio = cambio;
                objReferPro._Gastos = gasto;
                objReferPro._Dto1 = dto1;
                objReferPro._Dto2 = dto2;
                objReferPro._Dto3 = dto3;
                objReferPro._Dto4 = dto4;
                objReferPro._Dto5 = dto5;
                objReferPro._Dto6 = dto6;

                // Only the purchase price is set with the loading flag cleared. The cost in euros
                // is then taken from the subtotal, as in the update path.
                lProveedores._bIsLoading = false;

                objReferPro._Pcompra = pcompra;
                lProveedores._bIsLoading = true;
                objReferPro._CosteEuro = objReferPro._SubTotalCoste;

                // The new reference is the default unless the update found a current default for a
                // different supplier. For example, with "400001" as default, importing "400002"
                // gives false. Importing "400001" again keeps true and records a notice.
                if (ImportacionBase.lbActualizar && !string.IsNullOrEmpty(idProveed))
                {
                    if (proveedor == idProveed)
                    {
                        ImportacionBase.incidenc = "La referencia del artículo " + E._Codigo + " y proveedor " + proveedor +
                            " se ha actualizado y marcado el proveedor predeterminado." + Environment.NewLine;
                        GestionIncidencias();
                    }
                    else
                    {
                        lbArticuloPredeterminado = false;
                    }
                }

                // When not updating, idProveed stays empty, so every new reference is marked as
                // the default.
                objReferPro._Predet = lbArticuloPredeterminado;
                lProveedores._SaveItem(objReferPro);
            }
        }

        /// <summary>
        /// Reads the size by the guide's column position. On any exception, it tries the name
        /// column and converts the name to a code.
        /// </summary>
        private string valorlcTalla(DataRow dr)
        {
            string _lcTalla = "";
            try
            {
                // With no size column identifier, the result is "" and no fallback is tried.
                if (string.IsNullOrEmpty(columnaTalla))
                {
                    return _lcTalla;
                }
                var iColumn = posicionColumna(columnaTalla);
                _lcTalla = Convert.ToString(dr[iColumn]);
            }
            catch
            {
                // The fallback passes the resolved column name to posicionColumna and treats the
                // cell as a size name.
                if (!string.IsNullOrEmpty(nombreColumnaTalla))
                {
                    var iColumn = posicionColumna(nombreColumnaTalla);
                    string nombreTalla = dr[iColumn].ToString();

                    string _talla = string.Empty;

                    // A code assigned during this import is preferred. dtAuxTallas is searched by
                    // trimmed name only when dtCodigos gives nothing.
                    _talla = ImportacionBase.dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == (int)TablaNegocio.Talla &&
                    g.Field<string>("nombrepropuesto") == nombreTalla.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault();
                    
                    // If neither table knows the name, the result is null, not "".
                    if(_talla == null)
                    {
                        _talla = dtAuxTallas.AsEnumerable().Where(g => g.Field<string>("nombre").Trim() == nombreTalla.Trim()).Select(g => g.Field<string>("codigo")).ToList().FirstOrDefault();
                    }
                    
                    _lcTalla = _talla;
                }
            }

            return _lcTalla;
        }


        /// <summary>
        /// Same steps as valorlcTalla, using the colour fields, the color table id and
        /// dtAuxColores.
        /// </summary>
        private string valorlcColor(DataRow dr)
        {
            string _lcColor = "";
            try
            {
                if (string.IsNullOrEmpty(columnaColor))
                {
                    return _lcColor;
                }
                var iColumn = posicionColumna(columnaColor);
                _lcColor = dr[iColumn].ToString();
            }
            catch
            {
                // The colour fallback runs only when a colour name column was resolved. Otherwise
                // the result stays "".
                if (!string.IsNullOrEmpty(nombreColumnaColor))
                {
                    var iColumn = posicionColumna(nombreColumnaColor);
                    string nombreColor = dr[iColumn].ToString();

                    string _color = string.Empty;

                    _color = ImportacionBase.dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == (int)TablaNegocio.Color &&
                    g.Field<string>("nombrepropuesto") == nombreColor.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault();
                    
                    if (_color == null)
                    {
                        _color = dtAuxColores.AsEnumerable().Where(g => g.Field<string>("nombre").Trim() == nombreColor.Trim()).Select(g => g.Field<string>("codigo")).ToList().FirstOrDefault();
                    }

                    _lcColor = _color;
                }
            }

            return _lcColor;
        }

        #endregion
    }
}
