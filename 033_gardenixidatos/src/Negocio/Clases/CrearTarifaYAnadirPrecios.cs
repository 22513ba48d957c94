/*
 * Imports prices from the CSV rows held in dtCSV into the price lists of one article at a time.
 * The constructor that takes size and colour tables reads the guide configuration into static
 * fields: the CSV columns for code or name, the price, size and colour columns, and the price list
 * behind each price column, creating a new price list when the configuration says NUEVA.
 * TarifaYAnadirPrecios then picks the CSV rows that match the current article and passes each one
 * to SaveTarifaYAnadirPrecios. For each price column, that method writes a main price or a
 * size-and-colour price, or records an incident, depending on the guide's price mode, the
 * article's _PreciosDistintos and the inherited lbActualizar flag. The configuration is static and
 * shared by every instance, so the loading constructor must have run before TarifaYAnadirPrecios
 * is called; prices for new articles or articles without size and colour are gathered and written
 * together at the end of each row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using brinoria.articulo;
using System.Data;
using brinoria.listados.Clases;

using brinoria.db;
using gardenix.amortiza;
namespace gardenix.idatos.Negocio.Clases
{
    /// <summary>
    /// Gets dtCSV, dtCSVLines, codigoGuia, lbActualizar, incidenc and the lookup and incident
    /// helpers from ImportacionBase; everything here works on the CSV already loaded there.
    /// </summary>
    public class CrearTarifaYAnadirPrecios : ImportacionBase

    {
        /// <summary>
        /// The numeric values are compared with, and assigned to, the article's _PreciosDistintos:
        /// 1 keeps one main price per price list, 2 keeps a price per size and colour.
        /// </summary>
        private enum PrecioArticulo
        {
            [Description("Precio principal")]
            PrecioPrincipal = 1,

            [Description("Precio distinto por talla y/o color")]
            DistintoPrecio = 2,
        }

        /// <summary>
        /// Set by TarifaYAnadirPrecios and read by every save helper below, so those helpers only
        /// act on the right article after that method has stored the code.
        /// </summary>
        public static string lcCodigo = ""; //Codigo actual a actualizar

        //Con tabla
        public static string columnaCodigo = "";
        /// <summary>
        /// CargarValoresGuia sets either this or nombreColumnaNombre: when the code column is
        /// configured, rows are matched by code, otherwise by article name.
        /// </summary>
        public static string nombreColumnaCodigo = "";
        public static string columnaNombre = "";
        public static string nombreColumnaNombre = "";
        /// <summary>
        /// Holds the number of configuration rows for size (50000) and colour (50001); a value of
        /// zero turns off the size-and-colour branch of SaveTarifaYAnadirPrecios even when the
        /// caller asks for it.
        /// </summary>
        public static decimal propiedades = 0;
        /// <summary>
        /// The key is the ID_RELA of a price-column configuration row and the value is its CSV
        /// column; the key is then looked up in codTarifaUsable to find the target price list.
        /// </summary>
        public static Dictionary<string, string> columnaPVP = null;
        public static string columnaCodTalla = "";
        public static string columnaNomTalla = "";
        public static string columnaCodColor = "";
        public static string columnaNomColor = "";
        /// <summary>
        /// Maps each configuration ID_D to a price-list code; while it is empty,
        /// SaveTarifaYAnadirPrecios writes nothing at all.
        /// </summary>
        public static Dictionary<string, string> codTarifaUsable = null;
        /// <summary>
        /// Tables with "nombre" and "codigo" columns, used to turn a size or colour name into its
        /// code when dtCodigos holds no mapping for it.
        /// </summary>
        public static DataTable dtAuxTallas = null;
        public static DataTable dtAuxColores = null;
        /// <summary>
        /// The raw guide value for the price mode, read again at the start of every
        /// TarifaYAnadirPrecios call; loPrecio holds its parsed form, and a value Enum.TryParse
        /// cannot read leaves loPrecio at 0, which matches neither member.
        /// </summary>
        object precio;
        PrecioArticulo loPrecio;

        /// <summary>
        /// Leaves the static configuration as it is, so an instance built this way uses whatever
        /// the last loading constructor stored.
        /// </summary>
        public CrearTarifaYAnadirPrecios() : base()
        {
           
        }

        /// <summary>
        /// Replaces both dictionaries and the lookup tables before loading, so building a second
        /// instance overwrites the configuration that any earlier instance relies on;
        /// CargarValoresGuia reads codigoGuia and dtCSV, so both must be usable once base() has
        /// run.
        /// </summary>
        public CrearTarifaYAnadirPrecios(DataTable dtTallas, DataTable dtColores) : base()
        {
            columnaPVP = new Dictionary<string, string>();
            codTarifaUsable = new Dictionary<string, string>();
            dtAuxTallas = dtTallas;
            dtAuxColores = dtColores;
            CargarValoresGuia();
        }






        /// <summary>
        /// Entry point for one article code: it finds the CSV rows that belong to the article and
        /// saves the prices of each one in file order. lbArticuloTallaColor may be switched to true
        /// inside SaveTarifaYAnadirPrecios for later rows, and lbExisteActu is passed through by
        /// reference.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void TarifaYAnadirPrecios(string codigo, bool lbArticuloTallaColor, ref bool lbExisteActu, bool lbEdito)
        {

            // With no guide value, the mode falls back to PrecioPrincipal; a numeric text such as
            // "2" also parses, to DistintoPrecio.
            precio = BuscarValorTablaPlinter2(861, codigoGuia, "VAL_DEF");
            if (precio != null)
            {
                Enum.TryParse(Convert.ToString(precio).Trim(), out loPrecio);
            }
            else
            {
                Enum.TryParse(Convert.ToString(PrecioArticulo.PrecioPrincipal).Trim(), out loPrecio);
            }



            // Stored before any lookup because the query filters and every save helper read the
            // static code.
            lcCodigo = codigo;
            int count = 0;
            string lcNombre = string.Empty;
            // When no code column is configured, the article's name is read from the ARTICULO
            // table and the CSV is matched on the name column instead.
            if (!string.IsNullOrEmpty(nombreColumnaCodigo))
            {
                // The cell is trimmed but lcCodigo is not, and the comparison is exact and
                // case-sensitive, so "A1 " in the file matches the code "A1", while "a1" does not.
                count = dtCSV.AsEnumerable()
                         .Where(g => g.Field<string>(nombreColumnaCodigo).Trim() == lcCodigo) // ojo con comillas en el valor
                         .Select(g => g.Field<string>(nombreColumnaCodigo))
                         .Count();
            }
            else
            {
                //Buscar 
                DataTable dtDatos = new DataTable();
                // The code goes in as a parameter rather than being built into the SQL text.
                var lparam = new List<DB.QueryParams>();
                lparam.Add(new DB.QueryParams("@codigo", codigo, SqlDbType.Char));
                DB.SQLExecParams($"SELECT nombre FROM {DB.SQLDatabase("GESTION", "ARTICULO")} WHERE codigo = @codigo", ref dtDatos, lparam, 0, false);
                if (dtDatos != null && dtDatos.Rows.Count > 0)
                {
                    lcNombre = dtDatos.Rows[0]["nombre"].ToString().Trim();
                }

                count = dtCSV.AsEnumerable()
                        .Where(g => g.Field<string>(nombreColumnaNombre).Trim() == lcNombre)
                        .Select(g => g.Field<string>(nombreColumnaNombre))
                        .Count();
            }
            // The count is checked first because CopyToDataTable throws on an empty sequence,
            // which would happen if no row matched.
            if (count > 0)
            {
                DataTable dtResult = null;
                if (!string.IsNullOrEmpty(nombreColumnaCodigo))
                {
                    // Uses the same filter as the count; the copy keeps every dtCSV column,
                    // including filafichero, which is read below.
                    dtResult = dtCSV.AsEnumerable()
                    .Where(g => g.Field<string>(nombreColumnaCodigo).Trim() == lcCodigo) // ojo con comillas en el valor
                    .Select(g => g)
                    .CopyToDataTable();
                }
                else
                {
                    dtResult = dtCSV.AsEnumerable()
                    .Where(g => g.Field<string>(nombreColumnaNombre).Trim() == lcNombre) // ojo con comillas en el valor
                    .Select(g => g)
                    .CopyToDataTable();
                }


                // numerofila is the position among this article's rows, starting at 1, while
                // filafichero is the row's place in the file; for an article on file rows 4 and 9,
                // the two calls get (1, 4) and (2, 9).
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    DataRow row = null;
                    int numerofila = 1;
                    foreach (DataRow item in dtResult.Rows)
                    {
                        // Cleared for each row so that a message from the previous row is not
                        // registered again; SaveTarifaYAnadirPrecios only registers an incident
                        // while incidenc is non-empty.
                        incidenc = "";
                        row = item;
                        SaveTarifaYAnadirPrecios(row, ref lbArticuloTallaColor, numerofila, Convert.ToInt32(item["filafichero"].ToString()), ref lbExisteActu, lbEdito);
                        // When not updating and not in size-and-colour mode, only the first
                        // matching row is imported and the rest are ignored.
                        if (!lbActualizar && !lbArticuloTallaColor)
                        {
                            return;
                        }
                        numerofila++;
                    }
                }
            }
        }

        /// <summary>
        /// Inicializar valores necesarios
        /// </summary>
        private void CargarValoresGuia()
        {
            // Reads the price-column configuration rows (idTabla 68, idCampo 50002) for the
            // current guide.
            DataTable dtPlinterD = new DataTable();
            //Columna precios
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia) + " And idTabla = 68 And idCampo = 50002 ORDER BY CODIGO, LINEA", ref dtPlinterD);

            if (dtPlinterD != null || dtPlinterD.Rows.Count > 0)
            {
                //Cargar Tarifas 
                DataTable dtTarifa = new DataTable();
                // Each row for idCampo 579 names a price list in VAL_DEF, either an existing code
                // or the word NUEVA, which asks for a new one to be created.
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " WHERE CODIGO = " + DB.SQLString(codigoGuia) + " And idTabla = 136 And idCampo = 579 ORDER BY CODIGO", ref dtTarifa);
                if (dtTarifa != null && dtTarifa.Rows.Count > 0)
                {
                    foreach (DataRow drTarifa in dtTarifa.Rows)
                    {
                        // The comparison is exact after trimming, so "nueva" is treated as an
                        // existing price-list code.
                        if (drTarifa["VAL_DEF"].ToString().Trim() == "NUEVA")
                        {
                            valorPropuesto = "";
                            // The new code comes from the rule stored for field 579, evaluated
                            // with empty arguments; valorPropuesto is cleared just before the
                            // call.
                            string lcCodTarifa = ValidarRegla(BuscarValorTablaCampos(579, "REGLAS").ToString().Trim(), Convert.ToInt32(BuscarValorTablaCampos(579, "IDTABLA")), null, "", "", null, "", false, "", "", 0);
                            string lcNomtarifa = BuscarValorTablaCampos(591, "VAL_DEF").ToString();
                            var valor = BuscarValorTablaPlinter2(578, codigoGuia, "VAL_DEF");
                            // Missing settings fall back to currency "000", 1 decimal place, VAT
                            // not included and a cost of 0.
                            string lcMoneda = valor == null ? "000" : BuscarValorTablaPlinter2(578, codigoGuia, "VAL_DEF").ToString();
                            valor = BuscarValorTablaPlinter2(592, codigoGuia, "VAL_DEF");
                            int lnDecimales = valor == null ? 1 : Convert.ToInt32(valor);
                            valor = BuscarValorTablaPlinter2(596, codigoGuia, "VAL_DEF");
                            string lcIva = valor == null ? string.Empty : valor.ToString().Trim();
                            // Any non-empty value other than ".F." counts as VAT included: ".T."
                            // gives true, while "" and ".F." give false.
                            var lbIvaIncluido = string.IsNullOrEmpty(lcIva) || lcIva == ".F." ? false : true;
                            valor = BuscarValorTablaCampos(597, "VAL_DEF");
                            // The decimal point is fixed to '.', so "0.5" reads as 0.5 whatever
                            // the machine culture is.
                            decimal lbCosteDecimales = valor == null ? 0 : decimal.Parse(valor.ToString(), new NumberFormatInfo() { NumberDecimalSeparator = "." });
                            Tarifa loTarifa = new Tarifa();
                            loTarifa._New();
                            loTarifa._Codigo = lcCodTarifa;
                            loTarifa._Nombre = lcNomtarifa;
                            loTarifa._Moneda = lcMoneda;
                            loTarifa._IVA_Inc = lbIvaIncluido;
                            loTarifa._NumDec = lnDecimales;
                            loTarifa._Coste = lbCosteDecimales;
                            // The new price list is saved at once, during construction, even if no
                            // CSV row later uses it.
                            loTarifa._Save();
                            // Dictionary.Add throws on a repeated ID_D, and that exception leaves
                            // the constructor.
                            codTarifaUsable.Add(drTarifa["ID_D"].ToString().Trim(), lcCodTarifa);

                        }
                        else
                        {

                            codTarifaUsable.Add(drTarifa["ID_D"].ToString().Trim(), drTarifa["VAL_DEF"].ToString().Trim());

                        }
                    }
                }
                // Reloads dtPlinterD with every idTabla 68 row of the guide, not just the price
                // columns, because code, name, size and colour columns are all read from it below.
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia) + " And idTabla = 68", ref dtPlinterD);

                if (dtPlinterD != null && dtPlinterD.Rows.Count > 0)
                {
                    //Obtener columnas para codigo y nombre
                    columnaCodigo = (from F in dtPlinterD.Rows.OfType<DataRow>()
                                     where Convert.ToInt32(F["IDCAMPO"]) == 809
                                     select F).First()["COLUMNA"].ToString().Trim();
                    columnaNombre = (from F in dtPlinterD.Rows.OfType<DataRow>()
                                     where Convert.ToInt32(F["IDCAMPO"]) == 810
                                     select F).First()["COLUMNA"].ToString().Trim();

                    //Compobrar nombre de las columnas del CSV
                    if (!string.IsNullOrEmpty(columnaCodigo))
                    {
                        int columnaPosition = posicionColumna(columnaCodigo);
                        nombreColumnaCodigo = dtCSV.Columns[columnaPosition].ColumnName;
                    }
                    else
                    {
                        int columnaPosition = posicionColumna(columnaNombre);
                        nombreColumnaNombre = dtCSV.Columns[columnaPosition].ColumnName;
                    }
                    //Obtener columnas de precios
                    try
                    {
                        // If ToDictionary throws, for instance on a repeated ID_RELA, the empty
                        // catch leaves columnaPVP as the empty dictionary the constructor created,
                        // and then no price column is processed.
                        columnaPVP = (from F in dtPlinterD.Rows.OfType<DataRow>()
                                      where Convert.ToInt32(F["IDCAMPO"]) == 50002
                                      select F).ToDictionary(dr => dr.Field<string>("ID_RELA").Trim(), dr => dr.Field<string>("COLUMNA").Trim());//sino incluimos el campo id_rela no podemos saber cual es la tarifa asiciado a cada columna
                    }
                    catch
                    {
                    }

                }

                //Buscar columnas de talla y color
                columnaCodTalla = ObtenerColumnaCodigoPropiedad((from F in dtPlinterD.Rows.OfType<DataRow>() where Convert.ToInt32(F["IDCAMPO"]) == 50000 select F).ToList());
                columnaNomTalla = ObtenerColumnaNombrePropiedad((from F in dtPlinterD.Rows.OfType<DataRow>() where Convert.ToInt32(F["IDCAMPO"]) == 50000 select F).ToList());

                columnaCodColor = ObtenerColumnaCodigoPropiedad((from F in dtPlinterD.Rows.OfType<DataRow>() where Convert.ToInt32(F["IDCAMPO"]) == 50001 select F).ToList());
                columnaNomColor = ObtenerColumnaNombrePropiedad((from F in dtPlinterD.Rows.OfType<DataRow>() where Convert.ToInt32(F["IDCAMPO"]) == 50001 select F).ToList());

                propiedades = (from F in dtPlinterD.Rows.OfType<DataRow>() where Convert.ToInt32(F["IDCAMPO"]) == 50000 || Convert.ToInt32(F["IDCAMPO"]) == 50001 select F).Count();
            }
        }

        /// <summary>
        /// Handles one CSV row. Every configured price column is treated on its own: it is skipped
        /// when the cell does not parse, and otherwise it is written as a main price, written as a
        /// size-and-colour price, collected for a batch write, or turned into an incident.
        /// </summary>
        private void SaveTarifaYAnadirPrecios(DataRow row, ref bool lbArticuloTallaColor, int numerofila, int nFilaFichero, ref bool lbExisteActu, bool lbEdito)
        {

            // One more than PosColumna's result for the code field; it is only used as the column
            // number shown in incident messages.
            int columnaPrecio = PosColumna(68, 809, false) + 1;
            //grabar solo si estan activos las tarifas que usa la guia
            if (codTarifaUsable.Count > 0)
            {
                //Mantener Precios , clave codtarifa, valorpvp
                List<KeyValuePair<string, decimal>> listaPrecio = new List<KeyValuePair<string, decimal>>();
                //Contador precios
                int precioContador = 0;
                //recorrer todas las tarifas destino
                foreach (var item in columnaPVP)
                {
                    int contlinea = 0;
                    string lcCodTarifa = string.Empty;
                    decimal pvp = 0;
                    string lcTalla = string.Empty;
                    string lcColor = string.Empty;

                    //Obtener valores
                    //Tarifa
                    lcCodTarifa = valorlcCodTarifa(item.Key);
                    if (!pvpInformado(row, item.Value))
                    {
                        continue;
                    }
                    //Pvp
                    pvp = valorPvp(row, item.Value);
                    //Talla
                    lcTalla = valorlcTalla(row);
                    //Color
                    lcColor = valorlcColor(row);

                    //TYC - activado y que el articulo tenga propiedades
                    if (lbArticuloTallaColor && propiedades > 0)
                    {

                        // A fresh Articulo is built and loaded for each price column and disposed
                        // of when that column is done.
                        using (var lobjArticulo = new Articulo(lcCodigo, lcTalla, lcColor))
                        {
                            lobjArticulo._Codigo = lcCodigo;
                            lobjArticulo._Load();
                            // A price per size and colour is only possible when both values are
                            // non-empty; otherwise only the main-price cases further down apply.
                            if (lcTalla != null && lcColor != null && !string.IsNullOrEmpty(lcTalla) && !string.IsNullOrEmpty(lcColor))
                            {
                                // The article keeps one main price, so the row's price goes to the
                                // main price list even though it carries a size and colour.
                                if (lobjArticulo._PreciosDistintos == 1)
                                { // Precio principal
                                    // Runs for a row after the first file row when not updating:
                                    // the price is written only when the article's key appears on
                                    // exactly one CSV row. Either way, the return ends the whole
                                    // row, so later price columns and the batch write are skipped;
                                    // an article on rows 5 and 6 gets no price from row 6.
                                    if (nFilaFichero > 1 && lbArticuloTallaColor && !lbActualizar)
                                    { //Para no actualizar precio en fichero para prestashop multiples lineas del mismo articulo
                                        var lcColumnaClave = string.IsNullOrEmpty(nombreColumnaCodigo) ? nombreColumnaNombre : nombreColumnaCodigo;
                                        var lcClave = row.Field<string>(lcColumnaClave).Trim();
                                        var TotalLineasFicheroActual = dtCSV.AsEnumerable()
                                         .Where(g => g.Field<string>(lcColumnaClave).Trim() == lcClave) // ojo con comillas en el valor
                                         .Select(g => g.Field<string>(lcColumnaClave))
                                         .Count();
                                        if (TotalLineasFicheroActual == 1)
                                        {
                                            LoadPrecioArticulo(lobjArticulo, lcCodTarifa, pvp, precioContador);
                                        }
                                        return;
                                    }
                                    else
                                    {
                                        LoadPrecioArticulo(lobjArticulo, lcCodTarifa, pvp, precioContador);
                                        // Both checks assign incidenc, so if both hold, only the
                                        // second message is registered.
                                        if (lbArticuloTallaColor && lbActualizar && lbExisteActu)
                                        {
                                            incidenc = MensajeIncidencia(nFilaFichero.ToString().Trim(), columnaPrecio.ToString(), lcCodigo, "Se ha informado un precio por talla y color y en datos adicionales de precio en la configuración de la guía se indica que el precio es principal. Se ha importado/actualizado a un precio principal.");
                                            contlinea = nFilaFichero;
                                        }
                                        if (lbActualizar && Convert.ToInt32(loPrecio) == (int)PrecioArticulo.DistintoPrecio)
                                        {
                                            incidenc = MensajeIncidencia(nFilaFichero.ToString().Trim(), columnaPrecio.ToString(), lcCodigo, "El artículo tiene precios en tarifas. No se actualizará el precio por talla y color.");
                                            contlinea = nFilaFichero;
                                        }
                                    }
                                }
                                else
                                { //Precios por tarifas dipersos
                                    // This reached the non-main branch, so _PreciosDistintos is
                                    // anything but 1; unless it is 2, a guide mode of main price
                                    // turns the row into an incident and nothing is written.
                                    if (lobjArticulo._PreciosDistintos != 2 && lbActualizar && Convert.ToInt32(loPrecio) == (int)PrecioArticulo.PrecioPrincipal)
                                    {
                                        incidenc = MensajeIncidencia(nFilaFichero.ToString().Trim(), columnaPrecio.ToString(), lcCodigo, "El artículo tiene precios en tarifas. No se actualizará el precio por talla y color.");
                                        contlinea = nFilaFichero;
                                    }
                                    else
                                          if ((lbEdito && nFilaFichero == 1 && lbActualizar) && lbExisteActu && lbArticuloTallaColor && lobjArticulo._PreciosDistintos == 2 && Convert.ToInt32(loPrecio) == (int)PrecioArticulo.DistintoPrecio)
                                    { //en la tarifa principal para la primera fila
                                        // Only for an edit on the first file row, while updating,
                                        // of an existing per-variant article with a per-variant
                                        // guide mode. condicion becomes true when the guide value
                                        // reads as main price or when any main price of the
                                        // article is non-zero; for main prices 0, 0 and 12.5 it
                                        // becomes true and an incident replaces the variant write.
                                        var condicion = false;
                                        if (precio != null)
                                        {
                                            Enum.TryParse(Convert.ToString(precio).Trim(), out loPrecio);
                                            if (Convert.ToInt32(loPrecio) == (int)PrecioArticulo.PrecioPrincipal)
                                            {
                                                condicion = true;
                                            }
                                        }
                                        if (!condicion)
                                        {
                                            foreach (Articulo.Precios.Precio itemPrecio in lobjArticulo._Precios)
                                            {
                                                if (itemPrecio._Pvp != 0)
                                                {
                                                    condicion = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (condicion)
                                        {
                                            incidenc = MensajeIncidencia(numerofila.ToString().Trim(), columnaPrecio.ToString(), lcCodigo, "El artículo tiene precios en tarifas. No se actulizará el precio por talla y color.");
                                            contlinea = numerofila;
                                        }
                                        else
                                        {
                                            LoadPrecioArticuloTyC(lobjArticulo, lcCodTarifa, pvp, lcTalla, lcColor);
                                        }
                                    }
                                    else
                                    {
                                        // Every other case writes the price for this size, colour
                                        // and price list.
                                        LoadPrecioArticuloTyC(lobjArticulo, lcCodTarifa, pvp, lcTalla, lcColor);
                                    }
                                }
                            }
                            else
                            {
                                // With no size or colour on the row, prices change only while
                                // updating, and the case is chosen by the article's stored price
                                // mode.
                                if (lbActualizar)
                                {
                                    switch (lobjArticulo._PreciosDistintos)
                                    {
                                        case (int)PrecioArticulo.PrecioPrincipal:
                                            LoadPrecioArticulo(lobjArticulo, lcCodTarifa, pvp, precioContador);
                                            break;

                                        case (int)PrecioArticulo.DistintoPrecio:
                                            if (lbEdito)
                                            {
                                                // An edited per-variant article that has no variant
                                                // price rows still gets its main price; once it has
                                                // any, the row becomes an incident.
                                                var articuloPrecioTyC = lobjArticulo._PreciosTyC._Items.Count();
                                                if (articuloPrecioTyC == 0)
                                                {
                                                    LoadPrecioArticulo(lobjArticulo, lcCodTarifa, pvp, precioContador);
                                                }
                                                else
                                                {
                                                    incidenc = MensajeIncidencia(numerofila.ToString().Trim(), columnaPrecio.ToString(), lcCodigo, "No se ha indicado talla y color y en datos adicionales de precio en la configuración de la guía se indica que el precio es por talla y color. No se ha actualizado el precio del articulo.");
                                                    contlinea = numerofila;
                                                }

                                            }
                                            else
                                            {
                                                incidenc = MensajeIncidencia(numerofila.ToString().Trim(), columnaPrecio.ToString(), lcCodigo, "No se ha indicado talla y color y en datos adicionales de precio en la configuración de la guía se indica que el precio es por talla y color. No se ha actualizado el precio del articulo.");
                                                contlinea = numerofila;
                                            }
                                            break;

                                        default:
                                            // Articles with a mode other than 1 or 2 only get the
                                            // main price when editing.
                                            if (lbEdito)
                                            {
                                                LoadPrecioArticulo(lobjArticulo, lcCodTarifa, pvp, precioContador);
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    else if (lbActualizar) //Actualizando
                    {
                        //Verificar si es un articulo que no tiene talla y color o es Nuevo
                        if (lcTalla != null && lcColor != null && !string.IsNullOrEmpty(lcTalla) && !string.IsNullOrEmpty(lcColor)) //tiene talla y color
                        {
                            // Updating outside size-and-colour mode, but the row carries a size
                            // and colour, so the article is loaded to decide between its main
                            // prices and a variant price.
                            using (var lobjArticulo = new Articulo(lcCodigo, lcTalla, lcColor))
                            {
                                lobjArticulo._Codigo = lcCodigo;
                                lobjArticulo._Load();
                                // condicion follows the same rule as above: the guide value reads
                                // as main price, or some main price of the article is non-zero.
                                var condicion = false;
                                if (precio != null)
                                {
                                    Enum.TryParse(Convert.ToString(precio).Trim(), out loPrecio);
                                    if (Convert.ToInt32(loPrecio) == (int)PrecioArticulo.PrecioPrincipal)
                                    {
                                        condicion = true;
                                    }
                                }
                                if (!condicion)
                                {
                                    foreach (Articulo.Precios.Precio itemPrecio in lobjArticulo._Precios)
                                    {
                                        if (itemPrecio._Pvp != 0)
                                        {
                                            condicion = true;
                                            break;
                                        }
                                    }
                                }
                                // An incident is raised only when the article's stored mode
                                // differs from the guide mode; for a stored 2 and a guide mode of
                                // 1, the message is recorded. The article is then switched to main
                                // price and size-and-colour, and the caller's flag is set so that
                                // later rows take the first branch.
                                if (condicion)
                                {
                                    if (lobjArticulo._PreciosDistintos != Convert.ToInt32(loPrecio))
                                    {
                                        incidenc = MensajeIncidencia(numerofila.ToString().Trim(), columnaPrecio.ToString(), lcCodigo, "El artículo tiene precios en tarifas. No se actulizará el precio por talla y color.");
                                        contlinea = numerofila;
                                    }
                                    lobjArticulo._Con_TallasyColores = true;
                                    lobjArticulo._PreciosDistintos = (int)PrecioArticulo.PrecioPrincipal;
                                    lbArticuloTallaColor = true;
                                }
                                else
                                {

                                    // The variant price is written and the article is switched to
                                    // per-variant prices, and an incident is recorded in this case
                                    // too.
                                    LoadPrecioArticuloTyC(lobjArticulo, lcCodTarifa, pvp, lcTalla, lcColor);
                                    lobjArticulo._Con_TallasyColores = true;
                                    lobjArticulo._PreciosDistintos = (int)PrecioArticulo.DistintoPrecio;
                                    lbArticuloTallaColor = true;
                                    incidenc = MensajeIncidencia(numerofila.ToString().Trim(), columnaPrecio.ToString(), lcCodigo, "No se ha indicado talla y color y en datos adicionales de precio en la configuración de la guía se indica que el precio es por talla y color. No se ha actualizado el precio del articulo.");
                                    contlinea = numerofila;
                                }
                                // Saves the flag changes made above; the price rows themselves are
                                // saved by the helpers.
                                lobjArticulo._Save();
                            }
                        }
                        else //nuevo o articulo sin talla ni color
                        {
                            // Rows with no size or colour are collected and written together after
                            // the loop, through NegocioPrecioArticuloMultiple.
                            listaPrecio.Add(new KeyValuePair<string, decimal>(lcCodTarifa, pvp));
                        }
                    }
                    else // NUEVO
                    {
                        listaPrecio.Add(new KeyValuePair<string, decimal>(lcCodTarifa, pvp)); //Para nuevos
                    }
                    precioContador++;
                    // The incident is registered under contlinea, and the source line at
                    // filaenproceso in dtCSVLines is copied to the output CSV.
                    if (!string.IsNullOrEmpty(incidenc))
                    {
                        RegistrarIncidencia(contlinea, incidenc, 2);
                        GestionIncidencias();
                        WriteCSVOut(dtCSVLines.Rows[filaenproceso]["LINE"].ToString());
                    }

                }
                //Precios
                if (listaPrecio.Count > 0)
                {
                    // One load and one save cover all the main prices gathered from this row.
                    NegocioPrecioArticuloMultiple(listaPrecio);
                }
            }
        }

       

        /// <summary>
        /// Writes one main price through a fresh Articulo for lcCodigo; the flags set here belong
        /// to that object only and are not saved, because LoadPrecioArticulo saves just the price
        /// collection.
        /// </summary>
        private void NegocioPrecioArticulo(string lcCodTarifa, decimal pvp, int nTarifa)
        {
            using (var lobjArticulo = new Articulo(lcCodigo, "", ""))
            {
                lobjArticulo._Codigo = lcCodigo;
                lobjArticulo._Con_TallasyColores = false;
                lobjArticulo._PreciosDistintos = 0;

                LoadPrecioArticulo(lobjArticulo, lcCodTarifa, pvp, nTarifa);
            }
        }

        /// <summary>
        /// Loads the article's price rows once, sets the price on the first row of each listed
        /// price list, and saves once. A price list with no existing row is skipped rather than
        /// added: for ("A", 10) and ("B", 20) against rows for A and C, only A becomes 10.
        /// </summary>
        private void NegocioPrecioArticuloMultiple(List<KeyValuePair<string, decimal>> tarifas)
        {
            using (var lobjArticulo = new Articulo(lcCodigo, "", ""))
            {
                lobjArticulo._Codigo = lcCodigo;
                lobjArticulo._Con_TallasyColores = false;
                lobjArticulo._PreciosDistintos = 0;

                // The collection must be loaded before searching; nTarifa counts the position
                // during the foreach, so _Items[nTarifa] is the entry that matched.
                lobjArticulo._Precios._Load();
                foreach (KeyValuePair<string, decimal> kvp in tarifas)
                {
                    int nTarifa = 0;
                    foreach (Articulo.Precios.Precio loprecio in lobjArticulo._Precios)
                    {
                        if (loprecio._Tarifa == kvp.Key)
                        { //codigo tarifa
                            lobjArticulo._Precios._Items[nTarifa]._Articulo = lcCodigo;
                            lobjArticulo._Precios._Items[nTarifa]._Tarifa = kvp.Key;
                            lobjArticulo._Precios._Items[nTarifa]._Pvp = kvp.Value;
                            break;
                        }
                        nTarifa++;
                    }
                }
                lobjArticulo._Precios._Save();
            }
        }

        /// <summary>
        /// Loads the price rows, updates the first row whose price list matches and saves at once;
        /// when no row matches, nothing is written. The incoming nTarifa is reset to 0 and reused
        /// as the position counter.
        /// </summary>
        private void LoadPrecioArticulo(brinoria.articulo.Articulo loArticulo, string lcCodTarifa, decimal pvp, int nTarifa)
        {
            loArticulo._Precios._Load();
            nTarifa = 0;
            foreach (Articulo.Precios.Precio loPrecio in loArticulo._Precios)
            {
                if (loPrecio._Tarifa == lcCodTarifa)
                { //codigo tarifa
                    loArticulo._Precios._Items[nTarifa]._Articulo = lcCodigo;
                    loArticulo._Precios._Items[nTarifa]._Tarifa = lcCodTarifa;
                    loArticulo._Precios._Items[nTarifa]._Pvp = pvp;
                    loArticulo._Precios._Save();
                    return;
                }
                nTarifa++;
            }
            return;
        }

        /// <summary>
        /// Searches the loaded variant prices for an exact match on size, colour and price list,
        /// sets its price and saves the collection; with no match, nothing is added. The
        /// comparisons are exact, so the values must match the stored codes character for
        /// character.
        /// </summary>
        private void LoadPrecioArticuloTyC(brinoria.articulo.Articulo loArticulo, string lcCodTarifa, decimal pvp, string lcTalla, string lcColor)
        {

            foreach (var item in loArticulo._PreciosTyC)
            {
                Articulo.PreciosTyC.PrecioTyC loPrecio = (Articulo.PreciosTyC.PrecioTyC)item;
                if (loPrecio._Talla == lcTalla && loPrecio._Color == lcColor && loPrecio._Tarifa == lcCodTarifa)
                { //codigo tarifa
                    loPrecio._Articulo = lcCodigo;
                    loPrecio._Talla = lcTalla;
                    loPrecio._Color = lcColor;
                    loPrecio._Tarifa = lcCodTarifa;
                    loPrecio._Pvp = pvp;
                    loArticulo._PreciosTyC._Save();
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// Returns the price-list code mapped to a price-column key, or an empty string when the
        /// key is not mapped.
        /// </summary>
        private string valorlcCodTarifa(string keyColumPVP)
        {
            string lcCodTarifa = "";
            if (codTarifaUsable.ContainsKey(keyColumPVP))
            {
                lcCodTarifa = codTarifaUsable.FirstOrDefault(x => x.Key == keyColumPVP).Value;
            }
            return lcCodTarifa;
        }

        /// <summary>
        /// Any exception while reading the cell leaves the price at 0; callers only use it after
        /// pvpInformado has returned true.
        /// </summary>
        private decimal valorPvp(DataRow dr, string valueColumPVP)
        {
            decimal pvp = 0;
            try
            {

                int columnaPosition = posicionColumna(valueColumPVP);

                // Parsed with the current culture; a blank or non-numeric cell, or a missing
                // column, is skipped by pvpInformado before this is read.
                pvp = Convert.ToDecimal(Convert.ToString(dr[columnaPosition]));
            }
            catch
            {
            }
            return pvp;
        }

        /// <summary>
        /// Uses the current culture, like valorPvp, so a value accepted here converts there too. An
        /// empty cell returns false, and so does any exception while finding the column or reading
        /// the cell.
        /// </summary>
        private bool pvpInformado(DataRow dr, string valueColumPVP)
        {
            try
            {
                int columnaPosition = posicionColumna(valueColumPVP);
                decimal valor;
                return decimal.TryParse(Convert.ToString(dr[columnaPosition]), out valor);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the size code column first. If that throws, the catch falls back to translating
        /// the name column. The finally block uses the name column when no code column is
        /// configured, so with a null code column and a name column set, the size comes from the
        /// name lookup.
        /// </summary>
        private string valorlcTalla(DataRow dr)
        {
            string lcTalla = "";
            try
            {
                if (columnaCodTalla != null)
                {
                    int columnaPosition = posicionColumna(columnaCodTalla);
                    lcTalla = Convert.ToString(dr[columnaPosition]);
                }
            }
            catch
            {
                if (columnaNomTalla != null)
                {
                    lcTalla = buscarColNombreTalla(columnaNomTalla, dr);
                }
            }
            finally
            {
                if (columnaCodTalla == null && columnaNomTalla != null)
                {
                    lcTalla = buscarColNombreTalla(columnaNomTalla, dr);
                }
            }

            return lcTalla;
        }



        /// <summary>
        /// Same order as for size: the code column first, then a name lookup in the catch when the
        /// code column is set, and in the finally block when only the name column is configured.
        /// </summary>
        private string valorlcColor(DataRow dr)
        {
            string lcColor = "";
            //Color
            try
            {
                if (columnaCodColor != null)
                {
                    int columnaPosition = posicionColumna(columnaCodColor);
                    lcColor = dr[columnaPosition].ToString();
                }
            }
            catch
            {
                if (columnaCodColor != null)
                {
                    lcColor = buscarColNombreColor(columnaNomColor, dr);
                }
            }
            finally
            {
                if (columnaCodColor == null && columnaNomColor != null)
                {
                    lcColor = buscarColNombreColor(columnaNomColor, dr);
                }
            }

            return lcColor;
        }


        /// <summary>
        /// The parameter hides the static field of the same name, and only the parameter is used. A
        /// name cell " XL " is trimmed to "XL" and first looked up as nombrepropuesto in the
        /// dtCodigos size mappings, returning its idasignado; it is then looked up by nombre in
        /// dtAuxTallas.
        /// </summary>
        private string buscarColNombreTalla(string columnaNomTalla, DataRow dr)
        {
            var lcTalla = "";
            string nombreTalla = string.Empty;

            if (!string.IsNullOrEmpty(columnaNomTalla))
            {
                int columnaPosition = posicionColumna(columnaNomTalla);

                nombreTalla = dr[columnaPosition].ToString();
                string Codigo = dtCodigos.AsEnumerable()
                   .Where(g => g.Field<Int32>("idtabla") == (int)TablasIDatos.TABLA_TALLAS && g.Field<string>("nombrepropuesto") == (nombreTalla.Trim()))
                   .Select(g => g.Field<string>("idasignado")).FirstOrDefault();

                if (Codigo == null)
                {
                    Codigo = dtAuxTallas.AsEnumerable()
                                        .Where(g => g.Field<string>("nombre").Trim() == (nombreTalla.Trim()))
                                        .Select(g => g.Field<string>("codigo")).FirstOrDefault();
                }

                // A name found in neither table gives an empty size.
                lcTalla = Codigo == null ? "" : Codigo.Trim();

            }
            return lcTalla;
        }

        /// <summary>
        /// Turns a colour name into a code in the same two steps: first the dtCodigos colour
        /// mappings, then dtAuxColores by trimmed name.
        /// </summary>
        private string buscarColNombreColor(string columnaNomColor, DataRow dr)
        {
            var lcColor = "";
            string nombreColor = string.Empty;

            if (!string.IsNullOrEmpty(columnaNomColor))
            {
                int columnaPositionColor = posicionColumna(columnaNomColor);

                nombreColor = dr[columnaPositionColor].ToString();
                string Codigo = dtCodigos.AsEnumerable()
                    .Where(g => g.Field<Int32>("idtabla") == (int)TablasIDatos.TABLA_COLORES && g.Field<string>("nombrepropuesto") == nombreColor.Trim())
                    .Select(g => g.Field<string>("idasignado")).FirstOrDefault();

                if (Codigo == null)
                {
                    Codigo = dtAuxColores.AsEnumerable()
                                        .Where(g => g.Field<string>("nombre").Trim() == (nombreColor.Trim()))
                                        .Select(g => g.Field<string>("codigo")).FirstOrDefault();
                }

                // Same rule as for sizes: an unknown colour name gives an empty colour.
                lcColor = Codigo == null ? "" : Codigo.Trim();
            }
            return lcColor;
        }

    }
}
