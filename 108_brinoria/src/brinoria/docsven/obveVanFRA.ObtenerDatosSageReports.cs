/*
 * Builds the DataTable that Sage Reports prints for a sales invoice. Each print option is read
 * from the filter dictionary when present, and otherwise from the DocPrintVentaFRA settings. One
 * row is then filled per valid invoice line with amounts, series, lots and VAT data. When grouping
 * by article or route is on, those rows are collapsed into a cloned table, keyed by article
 * fields, by family, or by Albarán number and label. The result then goes through the
 * additional-data and article-reference steps, loses the optional columns that global variables
 * switch off, and goes through the punto verde step last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.@global;
using static brinoria.docsven.Docsven;
using System.Data;
using brinoria.lote;
using brinoria.lote.Clases;
using brinoria.serie;
using brinoria.db;
using brinoria.clientes;
using brinoria.ewbase;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.docventatpv;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase que implementa un documento de venta de factura para debidas.
    /// </summary>
    public partial class obveVanFRA : obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider,IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
    {
        /// <summary>
        /// Método que obtiene los datos para imprimir.
        /// </summary>
        /// <param name="tdicParametros">Diccionario con los parámetros que vienen de los filtros del printer.</param>
        /// <returns>DataTable</returns>
        public override DataTable _Obtener_Datos_SageReports (Dictionary<string , object> tdicParametros)
        {
            // Working table for the report; when grouping is active it is replaced wholesale by
            // the grouped copy further down.
            DataTable loDT = new DataTable();
            // lcNumero remembers the line number last seen and lcObserva the label tied to it, so
            // consecutive lines of the same number share one label instead of rebuilding it.
            string lcNumero = string.Empty;
            string lcObserva = string.Empty;
            // These two say whether the document has any series or lots at all (set from
            // _Contiene_Series and _Contiene_Lotes), unlike llContieneSerie and llContieneLote
            // below, which are the print options deciding whether they are shown.
            bool llContieneSeries = false;
            bool llContieneLotes = false;

            // The FRA-specific print object is needed for grouping, series, lot, language and mask
            // settings, so anything that is not a DocPrintVentaFRA stops the method here with a
            // NullReferenceException.
            DocPrintVentaFRA loPrint = _DocPrint as DocPrintVentaFRA;
            if (loPrint == null)
            {
                throw new NullReferenceException("_Obtener_Datos_SageReports: No se ha podido convertir IDocPrint a ewDocPrintFRA.");
            }

            //VARIABLE PARA SABER SI DEBE DE CALCULAR LOS IMPORTES CON DIVISA O EN MONEDA.

            bool llValorado;
            bool llDesglosado;  // IVA Desglosado
            bool llAgruparArticulo;
            bool llContieneSerie;
            bool llContieneLote;
            string llIdioma = "";
            int lnTipo = 0;
            int lnTipoAgrupacion = 0;
            bool lbRutaAgrupada;
            bool lbImprimirCabecera;

            // Each option follows the same rule: a key in the dictionary overrides the stored
            // setting, and a missing key falls back to the print object. For example,
            // {"_Valorado": false} prints without values even if _DocPrint._Valorado is true.
            if (tdicParametros != null)
            {
                if (tdicParametros.ContainsKey("_Valorado"))
                {
                    llValorado = Convert.ToBoolean(tdicParametros["_Valorado"]);
                }
                else
                {
                    llValorado = _DocPrint._Valorado;
                }
                if (tdicParametros.ContainsKey("_IVA_Desglosado"))
                {
                    llDesglosado = Convert.ToBoolean(tdicParametros["_IVA_Desglosado"]);
                }
                else
                {
                    llDesglosado = _DocPrint._IVA_Desglosado;
                }
                if (tdicParametros.ContainsKey("_Agrupar_Articulo"))
                {
                    llAgruparArticulo = Convert.ToBoolean(tdicParametros["_Agrupar_Articulo"]);
                }
                else
                {
                    llAgruparArticulo = loPrint._Agrupar_Articulo;
                }
                if (tdicParametros.ContainsKey("_Imprimir_Series"))
                {
                    llContieneSerie = Convert.ToBoolean(tdicParametros["_Imprimir_Series"]);
                }
                else
                {
                    llContieneSerie = loPrint._Imprimir_Series;
                }
                if (tdicParametros.ContainsKey("_Imprimir_Lotes"))
                {
                    llContieneLote = Convert.ToBoolean(tdicParametros["_Imprimir_Lotes"]);
                }
                else
                {
                    llContieneLote = loPrint._Imprimir_Lotes;
                }
                if (tdicParametros.ContainsKey("_Tipo_Report"))
                {
                    lnTipo = Convert.ToInt32(tdicParametros["_Tipo_Report"]);
                }
                else
                {
                    lnTipo = loPrint._Tipo_Report;
                }
                if (tdicParametros.ContainsKey("_Tipo_Agrupacion"))
                {
                    lnTipoAgrupacion = Convert.ToInt32(tdicParametros["_Tipo_Agrupacion"]);
                }
                else
                {
                    lnTipoAgrupacion = loPrint._Tipo_Agrupacion;
                }
                if (tdicParametros.ContainsKey("_Imprimir_Cabecera"))
                {
                    lbImprimirCabecera = Convert.ToBoolean(tdicParametros["_Imprimir_Cabecera"]);
                }
                else
                {
                    lbImprimirCabecera = loPrint._Imprimir_Cabecera;
                }
                if (tdicParametros.ContainsKey("_Imprimir_Agrupado"))
                {
                    lbRutaAgrupada = Convert.ToBoolean(tdicParametros["_Imprimir_Agrupado"]);
                }
                else
                {
                    lbRutaAgrupada = loPrint._Imprimir_Agrupado;
                }
                if (tdicParametros.ContainsKey("_Idioma"))
                {
                    llIdioma = Convert.ToString(tdicParametros["_Idioma"]);
                }
                else
                {
                    llIdioma = loPrint._Idioma;
                }
            }
            else
            {
                // With no dictionary at all, every option comes straight from the print objects.
                llValorado = _DocPrint._Valorado;
                llDesglosado = _DocPrint._IVA_Desglosado;
                llAgruparArticulo = loPrint._Agrupar_Articulo;
                llContieneSerie = loPrint._Imprimir_Series;
                llContieneLote = loPrint._Imprimir_Lotes;
                lnTipo = loPrint._Tipo_Report;
                lnTipoAgrupacion = loPrint._Tipo_Agrupacion;
                lbImprimirCabecera = loPrint._Imprimir_Cabecera;
                lbRutaAgrupada = loPrint._Imprimir_Agrupado;
                llIdioma = loPrint._Idioma;
            }
           
            // These global flags decide both whether weight, colour/size and boxes get real values
            // in each row and whether those columns survive at the end.
            bool llwl_torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            bool llwl_color = Convert.ToBoolean (EW_GLOBAL._GetVariable ("wl_color"));
            bool llwl_peso = Convert.ToBoolean (EW_GLOBAL._GetVariable ("wl_peso"));
            bool llwl_cajas = Convert.ToBoolean (EW_GLOBAL._GetVariable ("wl_cajas"));
            // The column schema is fixed before any row is built; the "Mascara" extended property
            // carries the numeric format mask the report applies to that column.
            loDT.Columns.Add("numero",typeof(string));
            loDT.Columns.Add("codigo",typeof(string));
            loDT.Columns.Add("descripcion" , typeof (string));
            loDT.Columns.Add("peso" , typeof (decimal));
            loDT.Columns["peso"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Pesos._Mascara_Net);
            loDT.Columns.Add("color" , typeof (string));
            loDT.Columns.Add("talla" , typeof (string));
            loDT.Columns.Add("unidades" , typeof (decimal));
            loDT.Columns["unidades"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Unidades._Mascara_Net);
            loDT.Columns.Add("cajas" , typeof (int));
            loDT.Columns.Add("precio" , typeof (decimal));
            // When a currency is active, precio takes the currency's sale price mask, and
            // otherwise the local price mask; preciomon always holds the local price, so it always
            // uses the local mask.
            loDT.Columns["precio"].ExtendedProperties.Add("Mascara", loPrint._DivisaActiva ? _Cabecera._oDivisa._MascaraPrecioVenta._Mascara_Net : loPrint._Mascara_Precios._Mascara_Net);
            loDT.Columns.Add("preciomon", typeof(decimal));
            loDT.Columns["preciomon"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Precios._Mascara_Net);
            loDT.Columns.Add("dto1" , typeof (decimal));
            loDT.Columns["dto1"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);
            loDT.Columns.Add("dto2" , typeof (decimal));
            loDT.Columns["dto2"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);
            loDT.Columns.Add("importe" , typeof (decimal));
            // Same rule for importe: currency amount mask when a currency is active, local amount
            // mask otherwise.
            loDT.Columns["importe"].ExtendedProperties.Add("Mascara", loPrint._DivisaActiva ? _Cabecera._oDivisa._MascaraImporte._Mascara_Net : loPrint._Mascara_Importes._Mascara_Net);
            loDT.Columns.Add("importemon", typeof(decimal));
            loDT.Columns["importemon"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Precios._Mascara_Net);
            loDT.Columns.Add("importeiva", typeof(decimal));
            loDT.Columns["importeiva"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Precios._Mascara_Net);
            loDT.Columns.Add("familia" , typeof (string));
            loDT.Columns.Add("descripcionalbaran" , typeof (string));
            loDT.Columns.Add("series", typeof(string));
            loDT.Columns.Add("lotes", typeof(string));
            loDT.Columns.Add("linia", typeof(int));
            loDT.Columns.Add("letra", typeof (string));
            loDT.Columns.Add("ubica", typeof (string));
            loDT.Columns.Add("escandal", typeof(string));
            loDT.Columns.Add("percen_iva", typeof(decimal));
            loDT.Columns["percen_iva"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);
            loDT.Columns.Add("percen_recarg_iva", typeof(decimal));
            loDT.Columns["percen_recarg_iva"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);
            loDT.Columns.Add("tipo_iva", typeof(string));

            // True when grouping by article or route with grouping type 0 or 1; rows then take the
            // document's own _Numero and _Letra instead of each line's, so every row carries the
            // invoice number. With type 2, for example, lines keep their own numbers.
            bool llContieneNumerosletra = (llAgruparArticulo || lbRutaAgrupada) && (lnTipoAgrupacion == 0 || lnTipoAgrupacion == 1);
            // Computed once before the loop so per-line series and lot tables are only queried
            // when the document has some.
            llContieneSeries = _Contiene_Series();
            llContieneLotes = _Contiene_Lotes();

            foreach (obveVanLin loLin in _Lineas)
            {
                // When the header is not printed, virtual lines produce no row. Their number and
                // trimmed definition become the label for the following lines of that number, and
                // because lcNumero is updated here, the check further down does not overwrite that
                // label with the built Albarán text.
                if (!lbImprimirCabecera && loLin is obveVanLinFRA && ((obveVanLinFRA)loLin)._LineaVirtual)
                {
                    if (lcNumero != loLin._Numero)
                    {
                        lcNumero = loLin._Numero;
                        lcObserva = loLin._Definicion.Trim();
                    }
                    continue;
                }

                // Only lines accepted by _ValidaLineaSageReports produce a row; the others are
                // skipped without changing lcNumero or lcObserva.
                if (_ValidaLineaSageReports (loLin))
                {
                    DataRow loRow = loDT.NewRow ();
                    
                    loRow["familia"] = loLin._Familia;
                    // On the first line of a new number not preceded by its virtual line, the
                    // label is built from letter and number. Letra "A" with number "123" gives
                    // "Albarán A-123"; a blank letter gives "Albarán 123".
                    if (lcNumero != loLin._Numero)
                    {
                        lcNumero = loLin._Numero;
                        lcObserva = "Albarán " + (string.IsNullOrWhiteSpace(loLin._Letra) ? "" : loLin._Letra + "-") + loLin._Numero;
                    }
                    loRow["numero"] = (object)(llContieneNumerosletra ? _Numero : loLin._Numero);
                    loRow["descripcionalbaran"] = lcObserva;
                    string lcArticulo = loLin._Articulo;
                    loRow["codigo"] = (object)(string.IsNullOrEmpty(lcArticulo.Trim()) ? loLin._Articulo : lcArticulo);
                    loRow["descripcion"] = loLin._Definicion.Trim();
                    // With a language selected and an article on the line, the article's
                    // translated definition replaces the line text, unless the translation is
                    // blank.
                    if (!string.IsNullOrWhiteSpace(llIdioma) && !string.IsNullOrWhiteSpace(loLin._Articulo)){
                        string lcDef = loLin._oArticulo._Idiomas._ObtenerDefinicion(llIdioma).TrimEnd();
                        if (!string.IsNullOrWhiteSpace(lcDef))
                            loRow["descripcion"] = lcDef;
                    }
                    // Empty strings rather than DBNull, because the grouping below calls Trim on
                    // every series value.
                    loRow["series"] = string.Empty;
                    loRow["lotes"] = string.Empty;

                    if (llContieneSeries)
                    {
                        // Each serial number is prefixed with a space and joined by commas, so
                        // "S1" and "S2" become " S1, S2".
                        DataTable loTableSeries = new DataTable ();
                        if (((obveVanLinTPV)loLin).__Contiene_Series (ref loTableSeries) && loTableSeries.Rows.Count > 0)
                        {
                            string lcSerie = string.Empty;

                            foreach (DataRow loDataRow in loTableSeries.Rows)
                            {
                                if (!string.IsNullOrEmpty (lcSerie))
                                {
                                    lcSerie += ",";
                                }

                                lcSerie += string.Format (" {0}", Convert.ToString (loDataRow["SERIE"]).Trim ());
                            }

                            // Series reach the row only when the print option asks for them. The
                            // extra SERIES line in the description is added here only for
                            // ungrouped output, because the grouping branches append the collected
                            // series themselves.
                            if (llContieneSerie)
                            {
                                loRow["series"] = lcSerie;

                                if (!(llAgruparArticulo | lbRutaAgrupada)){
                                    loRow["descripcion"] = string.Format("{0}{1}SERIES:{2}", loRow["descripcion"], Environment.NewLine, lcSerie);
                                }
                            }
                        }
                    }

                    if (llContieneLotes)
                    {
                        // Masks and lot flags are read again for every line that may carry lots.
                        ewMascara loMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
                        ewMascara loMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
                        var lbPrimeroLot = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Lot_Imp_Agru"));
                        var lbSinCad = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sinCaducidad"));

                        decimal lnUnidadesPesoLote = 0;
                        DataTable loTableLotes = new DataTable ();
                        if (((obveVanLinTPV)loLin).__Contiene_Lotes (ref loTableLotes) && loTableLotes.Rows.Count > 0)
                        {
                            lnUnidadesPesoLote = 0;
                            string lcLote = string.Empty;

                            foreach (DataRow loDataRow in loTableLotes.Rows)
                            {
                                // With wl_Lot_Imp_Agru off, lots are separated by new lines and
                                // each one gets its units (and weight); with it on, lots are only
                                // comma-separated. For example, lots L1 (10 units) and L2 (5
                                // units) give "L1 U: 10" and "L2 U: 5" on separate lines, or "L1,
                                // L2".
                                if (!string.IsNullOrEmpty (lcLote))
                                {
                                    if (!lbPrimeroLot)
                                    {
                                        lcLote += Environment.NewLine;
                                    }
                                    else
                                    {
                                        lcLote += ", ";
                                    }
                                }

                                lcLote += Convert.ToString(loDataRow["LOTE"]).Trim ();
                                // The expiry date is appended in parentheses unless
                                // wl_sinCaducidad is set, and only when the lot table has a
                                // CADUCIDAD column with a non-null value.
                                if (!lbSinCad)
                                {
                                    //Y05532 19/09/2017 IMPRIMIR FECHA CADUCIDAD LOTE
                                    if (loTableLotes.Columns.Contains("CADUCIDAD") && loDataRow["CADUCIDAD"] != System.DBNull.Value) /*Y06555*/
                                    {
                                        lcLote += " (" + Convert.ToDateTime(loDataRow["CADUCIDAD"]).ToShortDateString() + ")";
                                    }
                                }

                                if (!lbPrimeroLot)
                                {
                                    // lnUnidadesPesoLote is overwritten for each lot and only
                                    // serves to format that lot's units and then its weight.
                                    lnUnidadesPesoLote = Convert.ToDecimal (loDataRow["UNIDADES"]);
                                    lcLote = lcLote + " U: " + lnUnidadesPesoLote.ToString(loMascara._Mascara_Net);

                                    // Weight is shown only when _llPeso is set and the lot has a
                                    // non-null, non-zero PESO.
                                    if (_llPeso && loTableLotes.Columns.Contains("PESO")) //y30814
                                    {
                                        if (loDataRow["PESO"] != System.DBNull.Value && Convert.ToDecimal(loDataRow["PESO"]) != 0) { 
                                            lnUnidadesPesoLote = Convert.ToDecimal(loDataRow["PESO"]);
                                            lcLote = lcLote + " P: " + lnUnidadesPesoLote.ToString(loMascaraPeso._Mascara_Net);
                                        }
                                    }
                                }
                            }

                            // Unlike series, the lot text is appended to the description even when
                            // grouping is active, labelled with the upper-cased wc_deflote
                            // variable.
                            if (llContieneLote)
                            {
                                loRow["lotes"] = lcLote;
                                loRow["descripcion"] = string.Format("{0}{1}{2}: {3}"
                                                            , loRow["descripcion"]
                                                            , Environment.NewLine
                                                            , Convert.ToString(EW_GLOBAL._GetVariable("wc_deflote")).ToUpper()
                                                            , lcLote);
                                                            // Añadir el valor del lote al final de la definición.
                            }
                        }
                    }

                    // With VAT included in the header, price and amount columns take the
                    // VAT-inclusive line values, and otherwise the net values.
                    bool llIvaInc = _Cabecera._IvaInc;
                    // Switched-off features still write zero or empty instead of leaving DBNull,
                    // because the grouping sums and keys read peso, color, talla and cajas with
                    // Field<T>, which throws on DBNull for value types.
                    loRow["peso"] = (object) (llwl_peso ? loLin._Peso : 0);
                    loRow["color"] = (object) (llwl_color ? loLin._Color.Trim () : string.Empty);
                    loRow["talla"] = (object) (llwl_color ? loLin._Talla.Trim () : string.Empty);
                    loRow["unidades"] = loLin._Unidades;
                    loRow["cajas"] = (object) (llwl_cajas ? loLin._Cajas : 0);
                    if (llIvaInc)
                    {                       
                        // precio and importe follow the active currency, while preciomon and
                        // importemon always hold local values. In an unvalued print all four are
                        // zero.
                        loRow["precio"] = (object)(llValorado ? (loPrint._DivisaActiva ? loLin._PrecioDivisaIva : loLin._PrecioIva) : 0);
                        loRow["importe"] = (object) (llValorado ? (loPrint._DivisaActiva ? loLin._ImporteDivisaIva : loLin._ImporteIva) : 0);
                        loRow["preciomon"] = (object)(llValorado ? loLin._PrecioIva : 0);
                        loRow["importemon"] = (object) (llValorado ? loLin._ImporteIva : 0);
                    }
                    else
                    {                        
                        loRow["precio"] = (object)(llValorado ? (loPrint._DivisaActiva ? loLin._PrecioDivisa : loLin._Precio) : 0);
                        loRow["importe"] = (object) (llValorado ? (loPrint._DivisaActiva ? loLin._ImporteDivisa : loLin._Importe) : 0);
                        loRow["preciomon"] = (object)(llValorado ? loLin._Precio : 0);
                        loRow["importemon"] = (object) (llValorado ? loLin._Importe : 0);
                    }
                    // importeiva always takes the line's currency VAT-inclusive amount, or zero
                    // when not valued.
                    loRow["importeiva"] = (object)(llValorado ? loLin._ImporteDivisaIva : 0);
                    loRow["dto1"] = (object)(llValorado ? loLin._Dto1 : 0);
                    loRow["dto2"] = (object)(llValorado ? loLin._Dto2 : 0);

                    // The row is dropped only when grouping by article with type 1 and the code is
                    // empty. It is added before linia, letra, ubica, escandal and the VAT data are
                    // set; a DataRow is a reference, so those later writes still land in the
                    // table.
                    if ((!llAgruparArticulo || lnTipoAgrupacion != 1 || !string.IsNullOrEmpty(Convert.ToString(loRow["codigo"]))))
                    {
                        loDT.Rows.Add(loRow);
                    }
                    loRow["linia"] = loLin._LineaReal;
                    loRow["letra"] = (object)(llContieneNumerosletra ? _Letra : loLin._Letra);
                    loRow["ubica"] = loLin._oArticulo._Ubicacion;
                    loRow["escandal"] = loLin._Escandal;

                    // The article grouping reads percen_iva and percen_recarg_iva with
                    // Field<decimal> and tipo_iva as a key, so these must hold non-null values
                    // once this call returns, or the grouping throws.
                    _AddInfoIVA(loLin, loRow, llValorado);
                }
            }

            // The bitwise | evaluates both flags, with the same result as ||. The grouped rows go
            // into a clone with the same columns, and each grouping type builds them differently.
            if (llAgruparArticulo | lbRutaAgrupada)
            {
                DataTable loDTempo = loDT.Clone();
                if (lnTipoAgrupacion == 0)
                {
                    string lcEscandall;
                    // Type 0 first links rows whose escandal starts with "AMP" to the rows whose
                    // escandal is the same text with "AMP" moved to the end. For example, "AMP7"
                    // loses "AMP", giving "7", and matches rows whose trimmed escandal is "7AMP".
                    foreach(var loLinea in loDT.AsEnumerable().Where(loRow => Convert.ToString(loRow["escandal"]).StartsWith("AMP")).ToList())
                    {
                        lcEscandall = string.Format("{0}AMP", Convert.ToString(loLinea["escandal"]).Replace("AMP","").Trim());
                        List<DataRow> loArticulos = loDT.AsEnumerable().Where(loRowEscandall=> Convert.ToString(loRowEscandall["escandal"]).Trim() == lcEscandall).ToList();
                        if (loArticulos.Count > 0)
                        {
                            // When matches exist, the base row and every linked row get one shared
                            // key, built from "@AMP@", the base row's fields and the linked
                            // descriptions joined with "@". Only keys starting "@AMP@" take part
                            // in the grouping, so otherwise identical rows with different linked
                            // sets stay apart.
                            lcEscandall = string.Format("@AMP@{0}@{1}@{2}@{3}@{4}@{5}@{6}@{7}@{8}@{9}", loLinea["codigo"], loLinea["descripcion"], loLinea["talla"], loLinea["color"], loLinea["precio"], loLinea["percen_iva"], loLinea["percen_recarg_iva"], loLinea["dto1"], loLinea["dto2"], loLinea["ubica"]);
                            lcEscandall += string.Join("@", loArticulos.Select(a => Convert.ToString(a["descripcion"]).Trim()));
                            
                            loLinea["escandal"] = lcEscandall;
                            loArticulos.ForEach(a => a["escandal"] = lcEscandall);
                        }
                    }
                    // Rows equal in every key field merge into one. Units, weight, boxes and the
                    // three amounts are summed, and non-empty series are collected. Two rows for
                    // the same article at price 10 with 2 and 3 units and amounts 20 and 30 become
                    // one row with 5 units and amount 50.
                    foreach (var loGrupo in loDT.AsEnumerable()
                                                .GroupBy(linea => new
                                                {
                                                    codigo = linea.Field<string>("codigo")
                                                    , definicion = linea.Field<string>("descripcion")
                                                    , talla = linea.Field<string>("talla")
                                                    , color = linea.Field<string>("color")
                                                    , precio = linea.Field<decimal>("precio")
                                                    , preciomon = linea.Field<decimal>("preciomon")
                                                    , dto1 = linea.Field<decimal>("dto1")
                                                    , dto2 = linea.Field<decimal>("dto2")
                                                    , ubica = linea.Field<string>("ubica")
                                                    , numero = linea.Field<string>("numero")
                                                    , letra = linea.Field<string>("letra")
                                                    , percen_iva = linea.Field<decimal>("percen_iva")
                                                    , tipo_iva = linea.Field<string>("tipo_iva")
                                                    , percen_recarg_iva = linea.Field<decimal>("percen_recarg_iva")
                                                    , escandal = linea.Field<string>("escandal").StartsWith("@AMP@") ? linea.Field<string>("escandal").Trim () : string.Empty
                                                })
                                                .Select(grup => new
                                                {
                                                    grup.Key.codigo, grup.Key.definicion, grup.Key.talla, grup.Key.color, grup.Key.precio, grup.Key.preciomon, grup.Key.dto1, grup.Key.dto2, grup.Key.ubica, grup.Key.numero, grup.Key.letra, grup.Key.percen_iva, grup.Key.tipo_iva, grup.Key.percen_recarg_iva
                                                    , series = grup.Select(linea => linea.Field<string>("series")).Where(serie => !serie.Trim().Equals(string.Empty))
                                                    , unidades = grup.Sum(camp => camp.Field<decimal>("unidades"))
                                                    , peso = grup.Sum(camp => camp.Field<decimal>("peso"))
                                                    , cajas = grup.Sum(camp => camp.Field<int>("cajas"))
                                                    , importe = grup.Sum(camp => camp.Field<decimal>("importe"))
                                                    , importemon = grup.Sum(camp => camp.Field<decimal>("importemon"))
                                                    , importeiva = grup.Sum(camp => camp.Field<decimal>("importeiva"))
                                                }))
                    {
                        DataRow loTempoRow = loDTempo.NewRow ();
                        loTempoRow["codigo"] = loGrupo.codigo;
                        loTempoRow["descripcion"] = Convert.ToString(loGrupo.definicion).Trim();
                        // The collected series are appended to the grouped description under a
                        // "SERIES: " label; each item still carries the leading space it was built
                        // with.
                        if (loGrupo.series.Count() > 0)
                        {
                            string lcSeries = string.Join(",", loGrupo.series);
                            if (!string.IsNullOrEmpty(lcSeries))
                                loTempoRow["descripcion"] = string.Format("{0}{1}SERIES: {2}", loTempoRow["descripcion"], Environment.NewLine, lcSeries);
                        }
                        loTempoRow["peso"] = loGrupo.peso;
                        loTempoRow["color"] = loGrupo.color;
                        loTempoRow["talla"] = loGrupo.talla;
                        loTempoRow["unidades"] = loGrupo.unidades;
                        loTempoRow["cajas"] = loGrupo.cajas;
                        loTempoRow["precio"] = loGrupo.precio;
                        loTempoRow["dto1"] = loGrupo.dto1;
                        loTempoRow["dto2"] = loGrupo.dto2;
                        loTempoRow["importe"] = loGrupo.importe;
                        loTempoRow["numero"] = loGrupo.numero;
                        loTempoRow["letra"] = loGrupo.letra;
                        loTempoRow["preciomon"] = loGrupo.preciomon;
                        loTempoRow["importemon"] = loGrupo.importemon;
                        loTempoRow["ubica"] = loGrupo.ubica;
                        loTempoRow["series"] = (llContieneSerie ? string.Join(", ", loGrupo.series) : string.Empty);
                        // -1 in linia marks a grouped row that no longer stands for a single
                        // document line.
                        loTempoRow["linia"] = -1;
                        loTempoRow["tipo_iva"] = loGrupo.tipo_iva;
                        loTempoRow["percen_iva"] = loGrupo.percen_iva;
                        loTempoRow["percen_recarg_iva"] = loGrupo.percen_recarg_iva;
                        loTempoRow["importeiva"] = loGrupo.importeiva;
                        loDTempo.Rows.Add (loTempoRow);
                    }
                }
                else if (lnTipoAgrupacion == 1)
                {
                    // Type 1 gives one row per family, letter and number. Only importe and
                    // importemon are summed, and quantities, prices and discounts are zeroed,
                    // because they have no meaning across a whole family.
                    foreach (var loGrupo in loDT.AsEnumerable ()
                                                .GroupBy(linea => new
                                                {
                                                    familia = linea.Field<string>("familia"), letra = linea.Field<string>("letra"), numero = linea.Field<string>("numero")
                                                })
                                                .Select(grup => new
                                                {
                                                    grup.Key.familia, grup.Key.numero, grup.Key.letra
                                                    , series = grup.Select(linea => linea.Field<string>("series")).Where(serie => !serie.Trim().Equals(string.Empty))
                                                    , importe = grup.Sum(camp => camp.Field<decimal>("importe"))
                                                    , importemon = grup.Sum(camp => camp.Field<decimal>("importemon"))
                                                }))
                    {
                        DataRow loTempoRow = loDTempo.NewRow ();
                        loTempoRow["codigo"] = "";
                        // The description is the family name looked up in the familias table, one
                        // database query per group.
                        loTempoRow["descripcion"] = brinoria.db.DB.SQLValor("familias", "codigo", loGrupo.familia, "nombre", "GESTION");
									
                        if (loGrupo.series.Count() > 0)
                            loTempoRow["descripcion"] = string.Format("{0}{1}SERIES: {2}", loTempoRow["descripcion"], Environment.NewLine, string.Join(", ", loGrupo.series));
                        loTempoRow["peso"] = 0;
                        loTempoRow["color"] = "";
                        loTempoRow["talla"] = "";
                        loTempoRow["unidades"] = 0;
                        loTempoRow["cajas"] = 0;
                        loTempoRow["precio"] = 0;
                        loTempoRow["dto1"] = 0;
                        loTempoRow["dto2"] = 0;
                        loTempoRow["series"] = (llContieneSerie ? string.Join(", ", loGrupo.series) : string.Empty);
                        loTempoRow["importe"] = loGrupo.importe;
                        loTempoRow["importemon"] = loGrupo.importemon;
                        loTempoRow["linia"] = -1;
                        loTempoRow["numero"] = loGrupo.numero;
                        loTempoRow["letra"] = loGrupo.letra;
                        loDTempo.Rows.Add (loTempoRow);
                    }
                }
                else
                {
                    // Any other type gives one row per letter, number and Albarán label, summing
                    // only the two amount columns, so each Albarán prints as one total line.
                    foreach (var loGrupo in loDT.AsEnumerable ()
                                                .GroupBy(linea => new
                                                {
                                                    letra = linea.Field<string>("letra"), numero = linea.Field<string>("numero"), descripcion = linea.Field<string>("descripcionalbaran")
                                                })
                                                .Select(grup => new
                                                {
                                                    grup.Key.letra, grup.Key.numero, grup.Key.descripcion
                                                    , series = grup.Select(linea => linea.Field<string>("series")).Where(serie => !serie.Trim().Equals(string.Empty))
                                                    , importe = grup.Sum(camp => camp.Field<decimal>("importe"))
                                                    , importemon = grup.Sum(camp => camp.Field<decimal>("importemon"))
                                                }))
                    {
                        DataRow loTempoRow = loDTempo.NewRow ();
                        loTempoRow["codigo"] = "";
                        // The Albarán label (built text or virtual-line definition) becomes the
                        // row description.
                        loTempoRow["descripcion"] = Convert.ToString(loGrupo.descripcion).Trim();

                        if (loGrupo.series.Count () > 0)
                            loTempoRow["descripcion"] = string.Format("{0}{1}SERIES: {2}", loTempoRow["descripcion"], Environment.NewLine, string.Join(", ", loGrupo.series));
                        loTempoRow["peso"] = 0;
                        loTempoRow["color"] = "";
                        loTempoRow["talla"] = "";
                        loTempoRow["unidades"] = 0;
                        loTempoRow["cajas"] = 0;
                        loTempoRow["precio"] = 0;
                        loTempoRow["dto1"] = 0;
                        loTempoRow["dto2"] = 0;
                        loTempoRow["series"] = (llContieneSerie ? string.Join(", ", loGrupo.series) : string.Empty);
                        loTempoRow["importe"] = loGrupo.importe;
                        loTempoRow["importemon"] = loGrupo.importemon;
                        loTempoRow["linia"] = -1;
                        loTempoRow["numero"] = loGrupo.numero;
                        loTempoRow["letra"] = loGrupo.letra;
                        loDTempo.Rows.Add (loTempoRow);
                    }
                }
                // The ungrouped rows are discarded; every later step sees only the grouped table.
                loDT = loDTempo;
            }

            // The additional-data step gets the flag saying whether rows carry the document number
            // instead of each line's.
            _Obtener_Datos_SageReports_Adicional(loDT, llContieneNumerosletra);

            // Passed by reference, so the article-reference step may replace the table itself.
            _UsarRefereciaArticulo(this._Lineas, ref loDT);

            // Optional columns are removed only now, because the grouping above reads peso, color,
            // talla and cajas and would fail on a missing column.
            if (!llwl_peso)
            {
                loDT.Columns.Remove("peso");
            }
            if (!llwl_color)
            {
                loDT.Columns.Remove("color");
                loDT.Columns.Remove("talla");
            }
            if (!llwl_cajas)
            {
                loDT.Columns.Remove("cajas");
            }
            //Modificación yay18765 controlar Dtos Albaranes/Facturas
            switch (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_vAlbDtos")))
            {
                // wn_vAlbDtos 0 hides both discounts and 1 hides only the second; any other value
                // keeps both columns.
                case 0:
                    loDT.Columns.Remove("dto1"); loDT.Columns.Remove("dto2");
                    break;
                case 1:
                    loDT.Columns.Remove("dto2");
                    break;
                default:
                    break;
            }

            // The punto verde step runs on the finished table, after all columns are settled.
            ObtenerDatosSageReportsPuntoVerde(loDT);
            return loDT;
        }
    }
}
