/*
 * Imports the barcodes of one article from the loaded CSV table into that article's barcode list.
 * The constructor reads the import guide (PLINTER_D and PLINTER_D1 rows for codigoGuia) and stores
 * in static fields which CSV columns hold the article code, the barcodes, the units and the size
 * and colour. CodigosBarras is then called per article code: it selects the matching CSV rows, and
 * SaveCodigosBarras checks each configured barcode against the BARRAS table, then creates or
 * updates the entry, or records an incident with severity 2. Because this configuration is static,
 * all instances share it and each new instance overwrites it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.articulo;
using brinoria.db;
using brinoria.listados.Clases;

namespace gardenix.idatos.Negocio.Clases
{
    /// <summary>
    /// Must be constructed before CodigosBarras is called, since that method relies on the column
    /// names resolved during construction.
    /// </summary>
    public class CrearCodigosBarras : ImportacionBase
    {
        /// <summary>
        /// Number of guide rows with IDCAMPO 50000 (size) or 50001 (colour); size and colour are
        /// only read and written when this is above zero.
        /// </summary>
        public static decimal propiedades = 0;
        /// <summary>
        /// Article code being processed, set by CodigosBarras and read by SaveCodigosBarras through
        /// this shared static field.
        /// </summary>
        public static string lcCodigo = "";
        public static string columnaCodigo = "";
        public static string nombreColumnaCodigo = "";
        public static string columnaNombre = "";
        public static string columnaArtCodBarras = "";

        /// <summary>
        /// Parallel lists: for the same index, idColumnaCodBarras holds the PLINTER_D1 ID_D,
        /// columnaCodBarras the guide column and nombreColumnaCodBarras the matching dtCSV column
        /// name.
        /// </summary>
        public static List<string> columnaCodBarras = null;
        public static List<string> nombreColumnaCodBarras = null;
        public static List<string> idColumnaCodBarras = null;
        /// <summary>
        /// Holds the column position last computed by CargarValoresGuia (the units column when one
        /// is configured, otherwise the last barcode column), and is what incident messages report
        /// as the column.
        /// </summary>
        private int posicBarras;

        public static string idColumnaUnidades = "";
        public static string nombreColumnaUnidades = "";
        /// <summary>
        /// Fallback units used when a row's units cell is empty, unparsable or zero; reset to 1 on
        /// each load and replaced by the guide's val_def only when a units column is configured.
        /// </summary>
        public static int unidadesValDef = 1;

        public static string columnaCodTalla = "";
        public static string columnaNomTalla = "";
        public static string columnaCodColor = "";
        public static string columnaNomColor = "";

        /// <summary>
        /// Size and colour master tables from the constructor, used to turn a size or colour name
        /// into its code when the code column can't be read.
        /// </summary>
        public static DataTable dtAuxTallas = null;
        public static DataTable dtAuxColores = null;

        public CrearCodigosBarras(DataTable dtTallas, DataTable dtColores)
        {
            // The lists are recreated here so that barcode columns from an earlier instance are
            // not carried over, since CargarValoresGuia only appends to them.
            columnaCodBarras = new List<string>();
            nombreColumnaCodBarras = new List<string>();
            idColumnaCodBarras = new List<string>();
            dtAuxTallas = dtTallas;
            dtAuxColores = dtColores;
            // Buscamos los codigos de barras q se tienen al menos configurado un campo
            CargarValoresGuia();
        }
        /// <summary>
        /// Matches against the trimmed CSV cell but not a trimmed codigo, so an argument with
        /// surrounding spaces finds no rows. Each matching row is passed on in turn with the same
        /// size/colour flag.
        /// </summary>
        public void CodigosBarras(string codigo, bool lbArticuloTallaColor)
        {
            lcCodigo = codigo;

            if (dtCSV.AsEnumerable().Where(g => g.Field<string>(nombreColumnaCodigo).Trim() == lcCodigo).Select(g => g.Field<string>(nombreColumnaCodigo)).Count() > 0)
            {
                DataTable dtAuxFiltro = null;
                dtAuxFiltro = (from g in dtCSV.AsEnumerable()
                               where g.Field<string>(nombreColumnaCodigo).Trim() == lcCodigo
                               select g).__CopyToDataTable();
                if (dtAuxFiltro != null && dtAuxFiltro.Rows.Count > 0)
                {
                    foreach (DataRow row in dtAuxFiltro.Rows)
                    {
                        SaveCodigosBarras(row, lbArticuloTallaColor);
                    }
                }

            }
        }

        /// <summary>
        /// Loads the guide rows for codigoGuia and resolves each configured column into a dtCSV
        /// column name. Barcode, units and code-column resolution happen only when a guide row with
        /// IDTABLA 19 names a column; size and colour are resolved afterwards in either case.
        /// </summary>
        private void CargarValoresGuia()
        {
            DataTable dtCargaGuiaImp = new DataTable();
            DataTable dtCargaGuiaImp_D1 = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") +
                    " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref dtCargaGuiaImp);
            if (dtCargaGuiaImp != null && dtCargaGuiaImp.Rows.Count > 0)
            {
                // First() requires a guide row with IDCAMPO 809; its COLUMNA is the code column
                // used to filter the CSV.
                columnaCodigo = Convert.ToString(dtCargaGuiaImp.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 809).First()["COLUMNA"]).Trim();

                columnaNombre = Convert.ToString(dtCargaGuiaImp.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 810).First()["COLUMNA"]).Trim();

                columnaArtCodBarras = "";
                idColumnaUnidades = "";
                nombreColumnaUnidades = "";
                unidadesValDef = 1;
                // The IDTABLA 19 row marks that barcodes are configured; without it the barcode
                // lists stay empty and SaveCodigosBarras processes no columns.
                if (dtCargaGuiaImp.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDTABLA"]) == 19).FirstOrDefault() != null)
                {
                    columnaArtCodBarras = Convert.ToString(dtCargaGuiaImp.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDTABLA"]) == 19).First()["COLUMNA"]).Trim();
                }
                if (!string.IsNullOrEmpty(columnaArtCodBarras))
                {
                    if (!string.IsNullOrEmpty(columnaCodigo))
                    {
                        int posicCod = posicionColumna(columnaCodigo);
                        // nombreColumnaCodigo is assigned only on this path, so when no barcode
                        // column is configured it keeps whatever value it had before.
                        nombreColumnaCodigo = dtCSV.Columns[posicCod].ColumnName;
                    }
                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref dtCargaGuiaImp_D1);
                    if (dtCargaGuiaImp_D1 != null || dtCargaGuiaImp_D1.Rows.Count >= 0)
                    {
                        try
                        {
                            // Every PLINTER_D1 row with IDCAMPO 956 contributes one barcode column
                            // id; if the query throws, the empty list from the constructor stays
                            // in place.
                            idColumnaCodBarras = dtCargaGuiaImp_D1.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 956).Select(dr => dr.Field<string>("ID_D").Trim()).ToList();
                        }
                        catch
                        {

                        }
                        try
                        {
                            // Only the first IDCAMPO 957 row is taken as the units column id; if
                            // there is none, First() throws, the catch swallows it and units stay
                            // unconfigured.
                            idColumnaUnidades = dtCargaGuiaImp_D1.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 957).First()["ID_D"].ToString().Trim();
                        }
                        catch
                        {
                        }
                        if (idColumnaCodBarras.Count() > 0)
                        {
                            foreach (var loColumnRela in idColumnaCodBarras)
                            {
                                // Each ID_D is linked back to the PLINTER_D row whose ID_RELA
                                // equals it, which gives the guide column; posicionColumna then
                                // turns that into an index into dtCSV to get the actual column
                                // name.
                                string loColumna = dtCargaGuiaImp.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == loColumnRela).First()["COLUMNA"].ToString().Trim();
                                columnaCodBarras.Add(loColumna);
                                posicBarras = posicionColumna(loColumna);
                                nombreColumnaCodBarras.Add(dtCSV.Columns[posicBarras].ColumnName);
                            }
                        }
                        if (idColumnaUnidades != null && !string.IsNullOrEmpty(idColumnaUnidades))
                        {
                            string columnaUnidades = dtCargaGuiaImp.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == idColumnaUnidades.ToString()).First()["COLUMNA"].ToString().Trim();
                            posicBarras = posicionColumna(columnaUnidades);
                            nombreColumnaUnidades = dtCSV.Columns[posicBarras].ColumnName;
                            // An empty or missing val_def makes the default 0, not 1, so a row
                            // with no usable units then keeps 0 units.
                            string valDefUnidades = dtCargaGuiaImp_D1.AsEnumerable().Where(g => g.Field<int>("IDCAMPO") == 957).Select(g => g.Field<string>("val_def")).FirstOrDefault();
                            unidadesValDef = string.IsNullOrEmpty(valDefUnidades) ? 0 : Convert.ToInt32(valDefUnidades);
                        }
                    }
                }
                // Size (50000) and colour (50001) rows are counted together, so one of them alone
                // is enough to enable both lookups.
                propiedades = dtCargaGuiaImp.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 50000 || Convert.ToInt32(F["IDCAMPO"]) == 50001).Count();
                if (propiedades > 0)
                {
                    columnaCodTalla = ObtenerColumnaCodigoPropiedad(dtCargaGuiaImp.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 50000).ToList());
                    columnaNomTalla = ObtenerColumnaNombrePropiedad(dtCargaGuiaImp.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 50000).ToList());

                    columnaCodColor = ObtenerColumnaCodigoPropiedad(dtCargaGuiaImp.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 50001).ToList());
                    columnaNomColor = ObtenerColumnaNombrePropiedad(dtCargaGuiaImp.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 50001).ToList());
                }
            }
        }

        /// <summary>
        /// Runs once per configured barcode column for one CSV row. Units go through a fallback
        /// chain: the cell "abc" fails to parse and gives 0, and 0 is replaced by unidadesValDef,
        /// so with a val_def of "6" the barcode gets 6 units; with no units column, lcUnidades is
        /// "" and the reset default 1 applies.
        /// </summary>
        private void SaveCodigosBarras(DataRow row, bool lbArticuloTallaColor)
        {
            foreach (var columnaBarra in nombreColumnaCodBarras)
            {
                string lcCodBarras = row[columnaBarra].ToString();
                string lcUnidades = !string.IsNullOrEmpty(nombreColumnaUnidades) ? row[nombreColumnaUnidades].ToString() : "";
                decimal lnUnidades = 0;
                try
                {
                    lnUnidades = !string.IsNullOrEmpty(lcUnidades) ? Convert.ToDecimal(lcUnidades) : 0;
                }
                catch (Exception)
                {
                    lnUnidades = 0;
                }
                if (lnUnidades == 0)
                {
                    lnUnidades = unidadesValDef;
                }
                string lcTalla = string.Empty;
                string lcColor = string.Empty;
                // Size and colour are read only when the caller says the article uses them and the
                // guide configures at least one of them; otherwise both stay empty.
                if (lbArticuloTallaColor && propiedades > 0)
                {
                    lcTalla = valorlcTalla(row);
                    lcColor = valorlcColor(row);
                }
                // Comprobamos que el cod de barras no exista en la tabla BARRAS de la empresa.
                // Si no existe realizamos el alta (se hace un _Save() en este caso) y en caso de que ya exista y el
                // _Articulo del Barra coincide con el código del artículo con el que estamos trabajando actualizaremos la Barra
                // (se hace un _Save() también pero se ha indicado que _Articulo es ReadOnly) y en caso de que
                // exista y no coincida el código del artículo se guardará una incidencia.
                DataTable dtDatosBarras = new DataTable();
                // The existing owner of this barcode decides the branch below: no row means it can
                // be created, a row means it belongs to this article or to another.
                DB.SQLExec("SELECT articulo FROM " + DB.SQLDatabase("GESTION", "BARRAS") +
                    " WHERE barras = " + DB.SQLString(lcCodBarras), ref dtDatosBarras);
                if (dtDatosBarras != null)
                {
                    // The article's barcode collection is loaded first so that _GetItem can find
                    // an existing entry and _Save writes back the whole collection.
                    Articulo lArticulo = new Articulo(lcCodigo, "", "");
                    // cargamos codigo de barras
                    lArticulo._Barras._Load();
                    if (!string.IsNullOrEmpty(lcCodBarras))
                    {
                        // In update mode with an existing barcode, the entry is only changed when
                        // it already belongs to this article; the else branch handles every other
                        // case, including an existing barcode when not updating.
                        if (ImportacionBase.lbActualizar && dtDatosBarras.Rows.Count > 0)
                        {
                            if (lcCodigo.Trim() == dtDatosBarras.Rows[0]["ARTICULO"].ToString().Trim())
                            {
                                // Looks up the loaded entry by its barcode value and overwrites
                                // article, barcode and units from the CSV row.
                                var lFichaBarras = lArticulo._Barras._GetItem("_Barras", lcCodBarras, true);
                                lFichaBarras._Articulo = lcCodigo;
                                lFichaBarras._Barras = lcCodBarras;
                                lFichaBarras._Unidades = lnUnidades;
                                if (lbArticuloTallaColor && propiedades > 0)
                                {
                                    // Size and colour are assigned only when they differ from the
                                    // stored trimmed values.
                                    if (lFichaBarras._TallaErp.ToString().Trim() != lcTalla)
                                    {
                                        lFichaBarras._TallaErp = lcTalla;
                                    }
                                    if (lFichaBarras._ColorErp.ToString().Trim() != lcColor)
                                    {
                                        lFichaBarras._ColorErp = lcColor;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A new entry is created only when the barcode is absent from BARRAS.
                            // If any property setter throws, the row gets an incident saying the
                            // barcode exists for another article.
                            if (dtDatosBarras.Rows.Count == 0)
                            {
                                int lnRow = -1;
                                var lFichaBarras = lArticulo._Barras._NewItem(lnRow);
                                lFichaBarras._Articulo = lcCodigo;
                                try
                                {
                                    lFichaBarras._Barras = lcCodBarras;
                                    lFichaBarras._Unidades = lnUnidades;
                                    if (lbArticuloTallaColor && propiedades > 0)
                                    {
                                        lFichaBarras._TallaErp = lcTalla;
                                        lFichaBarras._ColorErp = lcColor;
                                    }
                                }
                                catch
                                {
                                    incidenc = MensajeIncidencia(row["filafichero"].ToString().Trim(), posicBarras.ToString(), lcCodBarras, " No se añade el código de barras " + lcCodBarras + " indicado para el artículo " + lcCodigo.ToString() + " por existir previamente para otro artículo.");
                                    RegistrarIncidencia(Convert.ToInt32(row["filafichero"].ToString().Trim()), incidenc, 2);
                                    GestionIncidencias();
                                }
                            }
                            else
                            {
                                // An existing barcode outside update mode only produces an
                                // incident when its owner differs; if it already belongs to this
                                // article nothing is changed.
                                if (lcCodigo.Trim() != dtDatosBarras.Rows[0]["ARTICULO"].ToString().Trim())
                                {
                                    incidenc = MensajeIncidencia(row["filafichero"].ToString().Trim(), posicBarras.ToString(), lcCodBarras, " No se añade el código de barras " + lcCodBarras + " indicado para el artículo " + lcCodigo.ToString() + " por existir previamente para otro artículo.");
                                    RegistrarIncidencia(Convert.ToInt32(row["filafichero"].ToString().Trim()), incidenc, 2);
                                    GestionIncidencias();
                                }
                            }
                        }
                        // Saving happens for every non-empty barcode, whichever branch ran,
                        // including those that only recorded an incident.
                        lArticulo._Barras._Save();
                    }
                }
                else
                {
                    // Incidents use the CSV row number from the filafichero column, which must
                    // parse as an integer for RegistrarIncidencia; severity 2 is passed in all
                    // three places.
                    incidenc = MensajeIncidencia(row["filafichero"].ToString().Trim(), posicBarras.ToString(), lcCodBarras, "El código de barras " + lcCodBarras + " indicado para el artículo " + lcCodigo.ToString() + " no se añadió por existir previamente.");
                    RegistrarIncidencia(Convert.ToInt32(row["filafichero"].ToString().Trim()), incidenc, 2);
                    GestionIncidencias();
                }
            }
        }
        /// <summary>
        /// Returns "" when no size code column is configured, without consulting the name column.
        /// The name lookup is reached only when reading the code column throws, for example when
        /// posicionColumna or the index fails.
        /// </summary>
        private string valorlcTalla(DataRow dr)
        {
            string lcCodTalla = "";
            try
            {
                if (string.IsNullOrEmpty(columnaCodTalla))
                {
                    return lcCodTalla;
                }
                int posic = posicionColumna(columnaCodTalla);
                lcCodTalla = Convert.ToString(dr[posic]);
            }
            catch
            {
                if (!string.IsNullOrEmpty(columnaNomTalla))
                {
                    int posic = posicionColumna(columnaNomTalla);
                    string nombreTalla = dr[posic].ToString();
                    string lcCodTallaAsig = string.Empty;
                    // The name is matched first against the codes assigned during the import
                    // (dtCodigos rows with idtabla 292) and then against the size master by
                    // trimmed name; if neither matches, the result is null rather than "".
                    lcCodTallaAsig = (from g in dtCodigos.AsEnumerable()
                                      where g.Field<int>("idtabla") == 292 && g.Field<string>("nombrepropuesto") == nombreTalla.Trim()
                                      select g.Field<string>("idasignado")).FirstOrDefault();
                    if (lcCodTallaAsig == null)
                    {
                        lcCodTallaAsig = (from g in dtAuxTallas.AsEnumerable()
                                          where g.Field<string>("nombre").Trim() == nombreTalla.Trim()
                                          select g.Field<string>("codigo")).FirstOrDefault();
                    }
                    lcCodTalla = lcCodTallaAsig;
                }
            }
            return lcCodTalla;
        }
        /// <summary>
        /// Same flow as valorlcTalla for colour: "" when no code column is configured, and the name
        /// lookup only when reading the code column throws.
        /// </summary>
        private string valorlcColor(DataRow dr)
        {
            string lcCodColor = "";

            try
            {
                if (string.IsNullOrEmpty(columnaCodColor))
                {
                    return lcCodColor;
                }
                int posic = posicionColumna(columnaCodColor);
                lcCodColor = dr[posic].ToString();
            }
            catch
            {
                if (!string.IsNullOrEmpty(columnaNomColor))
                {
                    int posic = posicionColumna(columnaNomColor);
                    string nombreColor = dr[posic].ToString();
                    string lcCodColorAsig = string.Empty;
                    // Assigned codes use idtabla 290 for colours, falling back to dtAuxColores by
                    // trimmed name; no match in either leaves null, which SaveCodigosBarras then
                    // writes to _ColorErp.
                    lcCodColorAsig = (from g in dtCodigos.AsEnumerable()
                                      where g.Field<int>("idtabla") == 290 && g.Field<string>("nombrepropuesto") == nombreColor.Trim()
                                      select g.Field<string>("idasignado")).FirstOrDefault();
                    if (lcCodColorAsig == null)
                    {
                        lcCodColorAsig = (from g in dtAuxColores.AsEnumerable()
                                          where g.Field<string>("nombre").Trim() == nombreColor.Trim()
                                          select g.Field<string>("codigo")).FirstOrDefault();
                    }
                    lcCodColor = lcCodColorAsig;
                }
            }
            return lcCodColor;
        }
    }
}
