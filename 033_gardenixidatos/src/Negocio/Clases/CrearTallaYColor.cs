/*
 * Imports the talla and colour variants of article codes from the parsed CSV rows: it creates
 * missing talla and colour records, links them to the article and records import incidences. The
 * constructor reads the guide's column mapping (PLINTER_D rows with idTabla 68) into static fields
 * and collects the name values used in the file. TallaYColor is then called once per article code;
 * it filters the CSV rows for that code and hands each row to SaveTallaYColor. SaveTallaYColor
 * reads the row through the valorlc helpers, then runs insertTalla, insertColor and
 * relacionarArticuloConPropiedades in that order, because each later step uses the codes the
 * earlier ones settle. All per-row state lives in static fields, so a value stays visible to later
 * rows and instances until it is overwritten.
 */
using brinoria.articulo;
using brinoria.db;
using brinoria.empresa;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace gardenix.idatos.Negocio.Clases
{
    /// <summary>
    /// Builds on ImportacionBase, which supplies the CSV tables, the guide lookups and the
    /// incidence helpers used here.
    /// </summary>
    public class CrearTallaYColor : ImportacionBase
    {
        /// <summary>
        /// Holds the article code being imported. TallaYColor sets it, and every per-row step reads
        /// it to build and link records.
        /// </summary>
        public static string lcCodigo = "";

        /// <summary>
        /// Holds the guide's column reference for field 809. CargarValoresGuia turns it into a real
        /// dtCSV column name, stored in nombreColumnaCodigo, which is used to filter rows by
        /// article code.
        /// </summary>
        public static string columnaCodigo = "";

        public static string nombreColumnaCodigo = "";

        public static string columnaNombre = "";

        /// <summary>
        /// Holds the number of guide rows mapped to fields 50000 (talla) and 50001 (colour). When
        /// it is 0, SaveTallaYColor skips all property handling and saves the article with _lColor
        /// off.
        /// </summary>
        public static decimal propiedades = 0m;

        /// <summary>
        /// The four column references come from fields 50000 and 50001. A name column equal to its
        /// code column is cleared, so the name then falls back to the guide default.
        /// </summary>
        public static string columnaCodTalla = "";

        public static string columnaNomTalla = "";

        public static string columnaCodColor = "";

        public static string columnaNomColor = "";

        /// <summary>
        /// Holds the column reference for guide field 50005. If the guide has no such row, the
        /// lookup throws, the exception is swallowed, and the field keeps its previous static
        /// value.
        /// </summary>
        public static string columnaIdCombinacion = "";

        /// <summary>
        /// Is true only when no name column is configured, so the talla name came from the guide
        /// default (field 937). insertTalla then avoids overwriting an existing record's name with
        /// that default.
        /// </summary>
        public static bool lbNomTalla_valdef = false;

        public static bool lbNomColor_valdef = false;

        /// <summary>
        /// Is set while reading the combination id. It is true once a non-blank id is read from the
        /// row, and false when the cell is blank.
        /// </summary>
        public static bool lbIdCombinatorio = false;

        /// <summary>
        /// Is set when the row gives no talla code but its name equals the guide default. It leads
        /// to the "created from an empty value" incidence, and insertTalla clears it when the
        /// record already exists.
        /// </summary>
        public static bool lbNewTalla = false;

        public static bool lbNewColor = false;

        /// <summary>
        /// These hold the current row's values. insertTalla and insertColor may replace lcTalla and
        /// lcColor with a looked-up or generated code before the article is linked.
        /// </summary>
        public static string lcTalla = "";

        public static string lcColor = "";

        public static string lcNomTalla = "";

        public static string lcNomColor = "";

        public static string idCombinacionTallaColor = "";

        private int posicTalla;

        private int posicColor;

        private int posicTC;

        /// <summary>
        /// Holds the raw guide value for field 861, which TallaYColor parses into loPrecio.
        /// </summary>
        private object precio;

        /// <summary>
        /// Holds the price mode. 1 is a main price and 2 is a price per talla and colour. If the
        /// value doesn't parse, Enum.TryParse leaves it at 0, and then no branch tests for 1 or 2.
        /// </summary>
        private PrecioArticulo loPrecio;

        /// <summary>
        /// Is the lookup table passed to the constructor. valoridCombinacionTallaColor reads its
        /// id, codigo, talla and color columns to detect ids already taken by another combination.
        /// </summary>
        public static DataTable dtTallaColorID = null;

        /// <summary>
        /// Each list collects the name-column value from every CSV row. ValidarRegla receives the
        /// list when it generates a new code.
        /// </summary>
        public static List<string> propiedadesTallaUsadas = null;

        public static List<string> propiedadesColorUsadas = null;

        public CrearTallaYColor()
        {
        }

        /// <summary>
        /// Must run before TallaYColor, because it fills the static column mapping. The lists are
        /// created before CargarValoresGuia runs, because that method adds to them.
        /// </summary>
        public CrearTallaYColor(DataTable dtTallaColor_ID)
        {
            propiedadesTallaUsadas = new List<string>();
            propiedadesColorUsadas = new List<string>();
            dtTallaColorID = dtTallaColor_ID;
            CargarValoresGuia();
        }

        public void TallaYColor(string codigo, ref bool lbArticuloTallaColor, ref bool lbExisteActu)
        {
            // The price mode is read again on every call. A missing value defaults to
            // PrecioPrincipal, which parses by name to 1.
            precio = BuscarValorTablaPlinter2(861, codigoGuia, "VAL_DEF");
            if (precio != null)
            {
                Enum.TryParse<PrecioArticulo>(Convert.ToString(precio).Trim(), out loPrecio);
            }
            else
            {
                Enum.TryParse<PrecioArticulo>(Convert.ToString(PrecioArticulo.PrecioPrincipal).Trim(), out loPrecio);
            }
            lcCodigo = codigo;
            // A row's code cell is trimmed before it is compared, while lcCodigo is used as passed
            // in. When nothing matches, the method does nothing.
            if ((from g in dtCSV.AsEnumerable()
                 where g.Field<string>(nombreColumnaCodigo).Trim() == lcCodigo
                 select g.Field<string>(nombreColumnaCodigo)).Count() > 0)
            {
                DataTable dataTable = null;
                dataTable = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(from g in dtCSV.AsEnumerable()
                             where g.Field<string>(nombreColumnaCodigo).Trim() == lcCodigo
                             select g);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    DataRow dataRow = null;
                    // Holds the row's 1-based position within this article's rows. SaveTallaYColor
                    // sets the article's talla/colour flags and price mode only when it is 1.
                    int num = 1;
                    foreach (DataRow dataRow4 in dataTable.Rows)
                    {
                        incidenc = "";
                        // The two flags are passed by ref and updated by SaveTallaYColor, so the
                        // first row's save changes how the next rows are handled. For example, in
                        // mode 2 the first row sets lbArticuloTallaColor, so row 2 skips the
                        // rejection below and is saved as another variant.
                        if (lbExisteActu && !lbActualizar)
                        {
                            if (Convert.ToInt32(loPrecio) == 2 && !lbArticuloTallaColor)
                            {
                                // Reports the article code column's position plus one as the
                                // column of the incidence.
                                int num2 = PosColumna(68, 809, lbVirtual: false) + 1;
                                incidenc = MensajeIncidencia(dataRow4["filafichero"].ToString().Trim(), (num2).ToString(), lcCodigo, "El artículo no ha sido traspasado porque ya existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                                RegistrarIncidencia(Convert.ToInt32(dataRow4["filafichero"].ToString().Trim()), incidenc, 3);
                                GestionIncidencias();
                                // Writes the line at filaenproceso to the output CSV after the
                                // incidence is recorded, and this row is not saved.
                                WriteCSVOut(dtCSVLines.Rows[filaenproceso]["LINE"].ToString());
                            }
                            else
                            {
                                dataRow = dataRow4;
                                SaveTallaYColor(dataRow, ref lbArticuloTallaColor, num, Convert.ToInt32(dataRow4["filafichero"].ToString().Trim()), ref lbExisteActu);
                            }
                        }
                        else
                        {
                            dataRow = dataRow4;
                            SaveTallaYColor(dataRow, ref lbArticuloTallaColor, num, Convert.ToInt32(dataRow4["filafichero"].ToString().Trim()), ref lbExisteActu);
                        }
                        num++;
                    }
                }
            }
        }

        private void CargarValoresGuia()
        {
            DataTable filas = new DataTable();
            new DataTable();
            // Loads every guide mapping row for table 68. If there are none, the method returns
            // early and all column fields keep their previous static values.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia) + " And idTabla = 68", ref filas);
            if (filas == null || filas.Rows.Count <= 0)
            {
                return;
            }
            // First() throws if the guide has no row for field 809 or 810, so both mappings are
            // required once any table 68 row exists.
            columnaCodigo = filas.Rows.OfType<DataRow>().Where((DataRow F) => Convert.ToInt32(F["IDCAMPO"]) == 809).First()["COLUMNA"].ToString().Trim();
            columnaNombre = filas.Rows.OfType<DataRow>().Where((DataRow F) => Convert.ToInt32(F["IDCAMPO"]) == 810).First()["COLUMNA"].ToString().Trim();
            if (!string.IsNullOrEmpty(columnaCodigo))
            {
                int columnPosition = posicionColumna(columnaCodigo);
                nombreColumnaCodigo = dtCSV.Columns[columnPosition].ColumnName;
            }
            columnaCodTalla = ObtenerColumnaCodigoPropiedad(filas.Rows.OfType<DataRow>().Where((DataRow F) => Convert.ToInt32(F["IDCAMPO"]) == 50000).ToList());
            columnaNomTalla = ObtenerColumnaNombrePropiedad(filas.Rows.OfType<DataRow>().Where((DataRow F) => Convert.ToInt32(F["IDCAMPO"]) == 50000).ToList());
            columnaCodColor = ObtenerColumnaCodigoPropiedad(filas.Rows.OfType<DataRow>().Where((DataRow F) => Convert.ToInt32(F["IDCAMPO"]) == 50001).ToList());
            columnaNomColor = ObtenerColumnaNombrePropiedad(filas.Rows.OfType<DataRow>().Where((DataRow F) => Convert.ToInt32(F["IDCAMPO"]) == 50001).ToList());
            if (columnaCodTalla != null && columnaNomTalla != null && columnaCodTalla == columnaNomTalla)
            {
                columnaNomTalla = "";
            }
            if (columnaCodColor != null && columnaNomColor != null && columnaCodColor == columnaNomColor)
            {
                columnaNomColor = "";
            }
            try
            {
                columnaIdCombinacion = filas.Rows.OfType<DataRow>().Where((DataRow F) => Convert.ToInt32(F["IDCAMPO"]) == 50005).First()["COLUMNA"].ToString().Trim();
            }
            catch
            {
            }
            // The two try blocks are separate, so a missing or unreadable talla name column
            // doesn't stop the colour names from being collected, and the reverse. A failure skips
            // only that row's value.
            if (!string.IsNullOrWhiteSpace(columnaNomTalla) || !string.IsNullOrWhiteSpace(columnaNomColor))
            {
                foreach (DataRow row in dtCSV.Rows)
                {
                    try
                    {
                        int columnPosition = posicionColumna(columnaNomTalla);
                        row.ItemArray[columnPosition].ToString();
                        propiedadesTallaUsadas.Add(row.ItemArray[columnPosition].ToString());
                    }
                    catch
                    {
                    }
                    try
                    {
                        int columnPosition2 = posicionColumna(columnaNomColor);
                        row.ItemArray[columnPosition2].ToString();
                        propiedadesColorUsadas.Add(row.ItemArray[columnPosition2].ToString());
                    }
                    catch
                    {
                    }
                }
            }
            // Counts mapping rows, not distinct columns. Two rows for field 50000 therefore give
            // 2.
            propiedades = filas.Rows.OfType<DataRow>().Where((DataRow F) => Convert.ToInt32(F["IDCAMPO"]) == 50000 || Convert.ToInt32(F["IDCAMPO"]) == 50001).Count();
        }

        private void SaveTallaYColor(DataRow row, ref bool lbArticuloTallaColor, int numerofila, int nFilaFichero, ref bool lbExisteActu)
        {
            // Resets the per-row flags, because they are static and would otherwise carry over
            // from the previous row.
            lbNomTalla_valdef = false;
            lbNomColor_valdef = false;
            lbIdCombinatorio = false;
            lbNewTalla = false;
            lbNewColor = false;
            int num = PosColumna(68, 809, lbVirtual: false) + 1;
            Articulo articulo = new Articulo();
            articulo._Codigo = lcCodigo;
            // Loads the article by code. The branches below decide whether it becomes a
            // talla/colour article, stays a plain one, or is rejected.
            articulo._Load();
            if (propiedades > 0m)
            {
                // The order matters. valorlcNomTalla and valorlcNomColor test lcTalla and lcColor,
                // and the combination check compares against all three current values.
                lcTalla = valorlcTalla(row);
                lcColor = valorlcColor(row);
                lcNomTalla = valorlcNomTalla(row);
                lcNomColor = valorlcNomColor(row);
                idCombinacionTallaColor = valoridCombinacionTallaColor(row);
                // A row with no talla or colour code and both placeholder names is treated as
                // having no variants. A new article is saved without tallas and colours. An
                // existing one is either rejected (type 3) when neither update option is set, or
                // saved the same way if it isn't already a talla/colour article.
                if (string.IsNullOrEmpty(lcTalla) && string.IsNullOrEmpty(lcColor) && lcNomTalla.ToString().Trim() == "TALLA IMPORTADA" && lcNomColor.ToString().Trim() == "COLOR IMPORTADO")
                {
                    if (!lbExisteActu)
                    {
                        if (!lbExisteActu)
                        {
                            lbArticuloTallaColor = false;
                            articulo._lColor = false;
                            articulo._Con_TallasyColores = false;
                            articulo._PreciosDistintos = 0;
                            articulo._Save();
                            lbExisteActu = true;
                        }
                    }
                    else if (!lbActualizar && !lbActExistente)
                    {
                        incidenc = MensajeIncidencia(nFilaFichero.ToString().Trim(), (num).ToString(), lcCodigo, "El artículo no ha sido traspasado porque ya existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                        RegistrarIncidencia(nFilaFichero, incidenc, 3);
                    }
                    else if (!lbArticuloTallaColor)
                    {
                        lbArticuloTallaColor = false;
                        articulo._lColor = false;
                        articulo._Con_TallasyColores = false;
                        articulo._PreciosDistintos = 0;
                        articulo._Save();
                        lbExisteActu = true;
                    }
                }
                else
                {
                    insertTalla();
                    insertColor();
                    relacionarArticuloConPropiedades();
                    // Only the first row turns the article into a talla/colour article and stores
                    // the price mode. Later rows only add their talla and colour through the three
                    // calls above.
                    if (numerofila == 1)
                    {
                        articulo._lColor = true;
                        articulo._Con_TallasyColores = true;
                        articulo._PreciosDistintos = Convert.ToInt32(loPrecio);
                        articulo._Save();
                        lbExisteActu = true;
                        lbArticuloTallaColor = true;
                        // In mode 1 a per-variant row still imports, but a type 2 warning records
                        // that the main price was kept.
                        if (Convert.ToInt32(loPrecio) == 1 && !lbActualizar)
                        {
                            incidenc = MensajeIncidencia(nFilaFichero.ToString().Trim(), (num).ToString(), lcCodigo, "Se ha informado un precio por talla y color y en datos adicionales de precio en la configuración de la guía se indica que el precio es principal. Se ha importado/actualizado a un precio principal.");
                            RegistrarIncidencia(nFilaFichero, incidenc, 2);
                        }
                    }
                    else if (Convert.ToInt32(loPrecio) == 2)
                    {
                        // In mode 2, a later row for an article that isn't yet a talla/colour
                        // article gets a type 3 rejection. The talla and colour were still created
                        // and linked above.
                        if (!lbActualizar && !lbArticuloTallaColor)
                        {
                            incidenc = MensajeIncidencia(nFilaFichero.ToString().Trim(), (num).ToString(), lcCodigo, "El artículo no ha sido traspasado porque ya existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                            RegistrarIncidencia(nFilaFichero, incidenc, 3);
                        }
                    }
                    else if (Convert.ToInt32(loPrecio) == 1)
                    {
                        if (!lbActualizar && !lbArticuloTallaColor)
                        {
                            articulo._lColor = true;
                            articulo._Con_TallasyColores = true;
                            articulo._PreciosDistintos = 1;
                            articulo._Save();
                        }
                        else if (!lbActualizar & lbArticuloTallaColor)
                        {
                            incidenc = MensajeIncidencia(nFilaFichero.ToString().Trim(), (num).ToString(), lcCodigo, "Se ha informado un precio por talla y color y en datos adicionales de precio en la configuración de la guía se indica que el precio es principal. Se ha importado/actualizado a un precio principal.");
                            RegistrarIncidencia(nFilaFichero, incidenc, 2);
                        }
                    }
                }
            }
            else
            {
                // With no talla or colour mapping in the guide, the article is saved with _lColor
                // off, and no talla or colour record is touched.
                articulo._lColor = false;
                articulo._Save();
            }
            // incidenc is a shared field, so it may hold a message from this method or from
            // insertTalla, insertColor or valoridCombinacionTallaColor. Any of these leads to the
            // current line being written to the output CSV.
            if (!string.IsNullOrEmpty(incidenc))
            {
                GestionIncidencias();
                WriteCSVOut(dtCSVLines.Rows[filaenproceso]["LINE"].ToString());
            }
        }

        /// <summary>
        /// Returns "" when no code column is configured or the column lookup fails. Otherwise it
        /// returns the cell as text.
        /// </summary>
        private string valorlcTalla(DataRow dr)
        {
            string result = "";
            try
            {
                if (string.IsNullOrEmpty(columnaCodTalla))
                {
                    return result;
                }
                int columnPosition = posicionColumna(columnaCodTalla);
                result = Convert.ToString(dr[columnPosition]);
                if (string.IsNullOrWhiteSpace(result))
                {
                    throw new Exception();
                }
                return result;
            }
            catch
            {
                return result;
            }
        }

        private string valorlcColor(DataRow dr)
        {
            string result = "";
            try
            {
                if (string.IsNullOrEmpty(columnaCodColor))
                {
                    return result;
                }
                int columnPosition = posicionColumna(columnaCodColor);
                result = dr[columnPosition].ToString();
                if (string.IsNullOrWhiteSpace(result))
                {
                    throw new Exception();
                }
                return result;
            }
            catch
            {
                return result;
            }
        }

        /// <summary>
        /// Uses the row's name when it is non-blank. A blank cell or a missing column falls back to
        /// the guide default for field 937, and only the missing-column case sets
        /// lbNomTalla_valdef.
        /// </summary>
        private string valorlcNomTalla(DataRow dr)
        {
            string result = "";
            string valording;
            try
            {
                if (columnaNomTalla != null && !string.IsNullOrEmpty(columnaNomTalla))
                {
                    int columnPosition = posicionColumna(columnaNomTalla);
                    result = dr[columnPosition].ToString();
                }
                if (string.IsNullOrWhiteSpace(result))
                {
                    throw new Exception();
                }
                valording = BuscarValorTablaPlinter1(937, codigoGuia, "VAL_DEF").ToString().Trim();
                // A name equal to the default (compared without regard to case) with no talla code
                // means the talla will be made from an empty value. lcTalla must already hold this
                // row's code.
                if (string.IsNullOrEmpty(lcTalla) && result.Trim().ToUpper() == valording.ToUpper())
                {
                    lbNewTalla = true;
                }
                return result;
            }
            catch
            {
                result = BuscarValorTablaPlinter1(937, codigoGuia, "VAL_DEF").ToString().Trim();
                if (string.IsNullOrEmpty(columnaNomTalla))
                {
                    lbNomTalla_valdef = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Works like valorlcNomTalla but for colour, using guide field 946 and setting
        /// lbNomColor_valdef and lbNewColor.
        /// </summary>
        private string valorlcNomColor(DataRow dr)
        {
            string result = "";
            string valording;
            try
            {
                if (columnaNomColor != null && !string.IsNullOrEmpty(columnaNomColor))
                {
                    int columnPosition = posicionColumna(columnaNomColor);
                    result = dr[columnPosition].ToString();
                }
                if (string.IsNullOrWhiteSpace(result))
                {
                    throw new Exception();
                }
                valording = BuscarValorTablaPlinter1(946, codigoGuia, "VAL_DEF").ToString().Trim();
                if (string.IsNullOrEmpty(lcColor) && result.Trim().ToUpper() == valording.ToUpper())
                {
                    lbNewColor = true;
                }
                return result;
            }
            catch
            {
                result = BuscarValorTablaPlinter1(946, codigoGuia, "VAL_DEF").ToString().Trim();
                if (string.IsNullOrEmpty(columnaNomColor))
                {
                    lbNomColor_valdef = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the row's combination id, or a new upper-case GUID when the id is blank, no id
        /// column is configured, or any lookup step throws.
        /// </summary>
        private string valoridCombinacionTallaColor(DataRow dr)
        {
            string idCombinacionTallaColor = "";
            try
            {
                posicTC = posicionColumna(columnaIdCombinacion);
                idCombinacionTallaColor = dr[posicTC].ToString();
                lbIdCombinatorio = true;
                if (string.IsNullOrWhiteSpace(idCombinacionTallaColor))
                {
                    lbIdCombinatorio = false;
                    throw new Exception();
                }
                DataTable dataTable = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(from g in dtTallaColorID.AsEnumerable()
                                       where g.Field<string>("id") == idCombinacionTallaColor.Trim()
                                       select g);
                if (dataTable.Rows.Count > 0)
                {
                    string text = dataTable.Rows[0]["codigo"].ToString();
                    string text2 = dataTable.Rows[0]["talla"].ToString();
                    string text3 = dataTable.Rows[0]["color"].ToString();
                    // If dtTallaColorID already holds this id for a different article, talla or
                    // colour, a type 2 incidence is recorded. The id is still returned unchanged.
                    if (text != lcCodigo || text2 != lcTalla || text3 != lcColor)
                    {
                        incidenc = MensajeIncidencia(filaenproceso.ToString(), posicTC.ToString(), idCombinacionTallaColor.Trim(), "No se pasará la propiedad de talla y color para el artículo " + lcCodigo.Trim() + " con talla " + lcTalla + " y color " + lcColor + " ya que el Id combinatorio " + idCombinacionTallaColor.Trim() + " ya está asignado a otra talla y color. ");
                        RegistrarIncidencia(filaenproceso, incidenc, 2);
                        GestionIncidencias();
                    }
                }
            }
            catch
            {
                idCombinacionTallaColor = Guid.NewGuid().ToString().ToUpper();
            }
            return idCombinacionTallaColor;
        }

        private void insertTalla()
        {
            int IdTabla = 292;
            string codigo = string.Empty;
            string nombre = string.Empty;
            valorPropuesto = string.Empty;
            codigo = lcTalla;
            nombre = lcNomTalla;
            // ComprobarExisteNegocio may rewrite codigo and nombre through ref. A code is
            // generated by the rule of field 936 only when it returns true and the row gave no
            // talla code.
            if (ComprobarExisteNegocio(ref IdTabla, ref codigo, ref nombre, lbNomTalla_valdef) && string.IsNullOrEmpty(lcTalla))
            {
                valorPropuesto = "";
                lcTalla = ValidarRegla(BuscarValorTablaCampos(936, "REGLAS").ToString().Trim(), Convert.ToInt32(BuscarValorTablaCampos(936, "IDTABLA")), propiedadesTallaUsadas, "", "", null, "", false, "", "", 0);
            }
            // A non-empty codigo from the check replaces lcTalla, including a code just generated.
            // A generated code survives only when codigo comes back empty.
            if (!string.IsNullOrEmpty(codigo))
            {
                lcTalla = codigo;
            }
            lcNomTalla = nombre;
            using (Talla talla = new Talla())
            {
                talla._Codigo = lcTalla;
                talla._Load();
                // _Estado after _Load tells a new record (EntrandoNuevo) from an existing one
                // (EditandoRegistro). The name is always written for a new record, but for an
                // existing one only when it didn't come from the default.
                if (talla._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    talla._Codigo = "";
                }
                talla._Codigo = lcTalla;
                if (talla._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    talla._Nombre = lcNomTalla;
                }
                else if (talla._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro && !lbNomTalla_valdef)
                {
                    talla._Nombre = lcNomTalla;
                    lbNewTalla = false;
                }
                talla._Save();
            }
            // lbNewTalla survives only for a newly created talla, because the existing-record
            // branch clears it.
            if (lbNewTalla)
            {
                incidenc = MensajeIncidencia(filaenproceso.ToString(), posicTalla.ToString(), lcTalla.ToString(), "Se ha creado la talla " + lcTalla.ToString() + " que tenía un valor vacío.");
                RegistrarIncidencia(filaenproceso, incidenc, 2);
                GestionIncidencias();
            }
        }

        /// <summary>
        /// Mirrors insertTalla for colours, using table 290 and rule field 945 with the colour
        /// flags and used-name list.
        /// </summary>
        private void insertColor()
        {
            int IdTabla = 290;
            string codigo = string.Empty;
            string nombre = string.Empty;
            valorPropuesto = string.Empty;
            codigo = lcColor;
            nombre = lcNomColor;
            if (ComprobarExisteNegocio(ref IdTabla, ref codigo, ref nombre, lbNomColor_valdef) && string.IsNullOrEmpty(lcColor))
            {
                valorPropuesto = "";
                lcColor = ValidarRegla(BuscarValorTablaCampos(945, "REGLAS").ToString().Trim(), Convert.ToInt32(BuscarValorTablaCampos(945, "IDTABLA")), propiedadesColorUsadas, "", "", null, "", false, "", "", 0);
            }
            if (!string.IsNullOrEmpty(codigo))
            {
                lcColor = codigo;
            }
            lcNomColor = nombre;
            using (Colores colores = new Colores())
            {
                colores._Codigo = lcColor;
                colores._Load();
                if (colores._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    colores._Codigo = "";
                }
                colores._Codigo = lcColor;
                if (colores._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    colores._Nombre = lcNomColor;
                }
                else if (colores._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro && !lbNomColor_valdef)
                {
                    colores._Nombre = lcNomColor;
                    lbNewColor = false;
                }
                colores._Save();
            }
            if (lbNewColor)
            {
                incidenc = MensajeIncidencia(filaenproceso.ToString(), posicColor.ToString(), lcColor.ToString(), "Se ha creado la color " + lcColor.ToString() + " que tenía un valor vacío.");
                RegistrarIncidencia(filaenproceso, incidenc, 2);
                GestionIncidencias();
            }
        }

        /// <summary>
        /// Must run after insertTalla and insertColor so that it links the final codes. It adds one
        /// talla item and one colour item to the article's lists and saves each.
        /// </summary>
        private void relacionarArticuloConPropiedades()
        {
            var articuloTallas = new Articulo.ArticuloTallas(lcCodigo);
            articuloTallas._Load();
            Articulo.ArticuloTallas.ArticuloTalla articuloTalla = new Articulo.ArticuloTallas.ArticuloTalla();
            articuloTalla._Articulo = lcCodigo;
            articuloTalla._Talla = lcTalla;
            articuloTallas._Items.Add(articuloTalla);
            articuloTallas._Save();
            var articuloColores = new Articulo.ArticuloColores(lcCodigo);
            articuloColores._Load();
            Articulo.ArticuloColores.ArticuloColor articuloColor = new Articulo.ArticuloColores.ArticuloColor();
            articuloColor._Articulo = lcCodigo;
            articuloColor._Color = lcColor;
            articuloColores._Items.Add(articuloColor);
            articuloColores._Save();
            Articulo articulo = new Articulo();
            articulo._Load();
            articulo._Codigo = lcCodigo;
            // The article is marked as having tallas and colours if either code is non-blank. The
            // state is set to EditandoRegistro so that the save treats the record as existing.
            articulo._Con_TallasyColores = !string.IsNullOrWhiteSpace(lcTalla) || !string.IsNullOrWhiteSpace(lcColor);
            articulo._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro;
            articulo._Save();
            // Switches on company option 9004 and the global wl_color variable after each linked
            // row.
            EW_GLOBAL._Empresa._SetOpcEmp("9004", true, "");
            EW_GLOBAL._SetVariable("wl_color", true);
        }

        /// <summary>
        /// Its numeric values are compared directly through Convert.ToInt32(loPrecio), so 1 and 2
        /// must stay as they are.
        /// </summary>
        private enum PrecioArticulo
        {
            [Description("Precio principal")]
            PrecioPrincipal = 1,
            [Description("Precio distinto por talla y/o color")]
            DistintoPrecio = 2
        }
    }
}
