/*
 * Builds the row table that a purchase invoice hands to report printing, and handles unloading,
 * reloading, observation updates and record navigation for the invoice. The report method reads
 * global feature switches and print options, writes one row per accepted line, and can collapse
 * rows per article through _AgruparPorArticulo. It then merges delivery-note columns through
 * _Obtener_Datos_SageReports_Adicional and drops the columns the active options leave unused.
 * _Refresh and _Reload save company, number and supplier before _DescargarDatos resets state, then
 * load the same invoice again. The navigation methods read the three key fields from
 * _oNavegacion._Clave by position, as company, supplier and number.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.docscompra
{
    public partial class ewDocCompraFACTURA : DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>, interficies.IDocumentoMarcas, interficies.IGridPlanesAnaliticos
    
    {
        /// <summary>
        /// Mostra les dades per els llistats (Sage Report).
        /// Hashtable:
        /// _Valorado -> bool: Import segons valoració.
        /// _IVA_Desglosado -> bool: Import sense IVA.
        /// _Imprimir_Series -> bool: Mostra informació de les sèries.
        /// _SoloPenReci -> bool: Només albarans amb líneas pendents de recibir.
        /// _Agrupar_Articulo -> bool: Agrupa les línies per article.
        /// </summary>
        /// <returns>DataTable amb les dades pel Sage Report.</returns>
        public override System.Data.DataTable _Obtener_Datos_SageReports(System.Collections.Generic.Dictionary<string, object> tdicParametros)
        {
            // The table is filled in a fixed order: define every column, fill rows, optionally
            // group, merge extra columns, and only then remove unused columns, because grouping
            // and merging read columns that may be dropped at the end.
            System.Data.DataTable rdtResult = new System.Data.DataTable();
            // Every column mask and several flags below are read from loDocprint, so the method
            // stops here with an exception rather than failing later on a null reference.
            DocPrintCompra loDocprint = _DocPrint as DocPrintCompra;
            if (loDocprint == null)
            {
                throw new NullReferenceException("_Obtener_Datos_SageReports: No se ha podido convertir IDocPrint a DocPrintCompra.");
            }

            // Global feature switches decide which optional fields get real values and which
            // columns survive the final trimming.
            bool lbActivoTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            bool lbColoresTallas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            bool lbPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
            bool lbCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            bool lbEsValorado = false;
            bool lbAgrupar_Articulo = false;
            bool lbSoloPenReci = false;
            string lcIdioma = "";//Vacio porque cogerá el predeterminado de la impresora

            // With a null dictionary the flags stay false and the language stays empty, so the
            // print object's defaults are not consulted. With a dictionary, each present key
            // overrides the print setting, and each absent key falls back to it. Example:
            // {"_Valorado": true} with no "_Agrupar_Articulo" key gives valued rows, with grouping
            // taken from loDocprint._Agrupar_Articulo.
            if (tdicParametros != null)
            {
                #region Inicializar parámetros

                if (tdicParametros.ContainsKey("_Valorado"))
                {
                    lbEsValorado = Convert.ToBoolean(tdicParametros["_Valorado"]);
                }
                else
                {
                    lbEsValorado = loDocprint._Valorado;
                }

                if (tdicParametros.ContainsKey("_IVA_Desglosado"))
                {
                    bool _IVA_Desglosado = Convert.ToBoolean(tdicParametros["_IVA_Desglosado"]);
                }
                else
                {
                    bool _IVA_Desglosado = this._DocPrint._IVA_Desglosado;
                }

                if (tdicParametros.ContainsKey("_Imprimir_Series"))
                {
                    bool _Imprimir_Series = Convert.ToBoolean(tdicParametros["_Imprimir_Series"]);
                }
                else
                {
                    bool _Imprimir_Series = loDocprint._Imprimir_Series;
                }

                if (tdicParametros.ContainsKey("_SoloPenReci"))
                {
                    lbSoloPenReci = Convert.ToBoolean(tdicParametros["_SoloPenReci"]);
                }
                else
                {
                    lbSoloPenReci = loDocprint._SoloPenReci;
                }

                if (tdicParametros.ContainsKey("_Agrupar_Articulo"))
                {
                    lbAgrupar_Articulo = Convert.ToBoolean(tdicParametros["_Agrupar_Articulo"]);
                }
                else
                {
                    lbAgrupar_Articulo = loDocprint._Agrupar_Articulo;
                }

                if (tdicParametros.ContainsKey("_Idioma"))
                {
                    lcIdioma = Convert.ToString(tdicParametros["_Idioma"]);
                }
                else
                {
                    lcIdioma = loDocprint._Idioma;
                }
                #endregion
            }

            #region Inicializar columnas DataTable
            // Each numeric column carries its display mask in the "Mascara" extended property. All
            // columns are created even when a feature is off, since the grouping step reads peso,
            // cajas, talla, color and series by name.
            rdtResult.Columns.Add("codigo", typeof(string));
            rdtResult.Columns.Add("descripcion", typeof(string));
            rdtResult.Columns.Add("peso", typeof(decimal));
            rdtResult.Columns["peso"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Pesos._Mascara_Net);
            rdtResult.Columns.Add("color", typeof(string));
            rdtResult.Columns.Add("talla", typeof(string));
            rdtResult.Columns.Add("unidades", typeof(decimal));
            rdtResult.Columns["unidades"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Unidades._Mascara_Net);
            rdtResult.Columns.Add("cajas", typeof(decimal));
            rdtResult.Columns["cajas"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Cajas._Mascara_Net);
            rdtResult.Columns.Add("precio", typeof(decimal));
            // When the document prints in a foreign currency, precio and importe take the masks of
            // the header currency, while preciomon and importemon keep the local price mask.
            rdtResult.Columns["precio"].ExtendedProperties.Add("Mascara", loDocprint._DivisaActiva ? _Cabecera._oDivisa._MascaraPrecioVenta._Mascara_Net : loDocprint._Mascara_Precios._Mascara_Net);
            rdtResult.Columns.Add("preciomon", typeof(decimal));
            rdtResult.Columns["preciomon"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Precios._Mascara_Net);
            rdtResult.Columns.Add("dto1", typeof(decimal));
            rdtResult.Columns["dto1"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Porcentajes._Mascara_Net);
            rdtResult.Columns.Add("dto2", typeof(decimal));
            rdtResult.Columns["dto2"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Porcentajes._Mascara_Net);
            rdtResult.Columns.Add("dto3", typeof(decimal));
            rdtResult.Columns["dto3"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Porcentajes._Mascara_Net);
            rdtResult.Columns.Add("dto4", typeof(decimal));
            rdtResult.Columns["dto4"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Porcentajes._Mascara_Net);
            rdtResult.Columns.Add("dto5", typeof(decimal));
            rdtResult.Columns["dto5"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Porcentajes._Mascara_Net);
            rdtResult.Columns.Add("dto6", typeof(decimal));
            rdtResult.Columns["dto6"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Porcentajes._Mascara_Net);
            rdtResult.Columns.Add("importe", typeof(decimal));
            rdtResult.Columns["importe"].ExtendedProperties.Add("Mascara", loDocprint._DivisaActiva ? _Cabecera._oDivisa._MascaraImporte._Mascara_Net : loDocprint._Mascara_Importes._Mascara_Net);
            rdtResult.Columns.Add("importemon", typeof(decimal));
            rdtResult.Columns["importemon"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Precios._Mascara_Net);
            rdtResult.Columns.Add("series", typeof(string));
            rdtResult.Columns.Add("pendientes", typeof(decimal));
            rdtResult.Columns["pendientes"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Unidades._Mascara_Net);
            rdtResult.Columns.Add("servidas", typeof(decimal));
            rdtResult.Columns["servidas"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Unidades._Mascara_Net);
            rdtResult.Columns.Add("linia", typeof(Int32));
            rdtResult.Columns.Add("numero", typeof(string));
            rdtResult.Columns.Add("ubica", typeof(string));
            rdtResult.Columns.Add("escandal", typeof(string));
            rdtResult.Columns.Add("percen_iva", typeof(decimal));
            rdtResult.Columns["percen_iva"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Porcentajes._Mascara_Net);
            rdtResult.Columns.Add("percen_recarg_iva", typeof(decimal));
            rdtResult.Columns["percen_recarg_iva"].ExtendedProperties.Add("Mascara", loDocprint._Mascara_Porcentajes._Mascara_Net);

            #endregion

            _Contiene_Series();

            foreach (ewDocCompraLinFACTURA loLinea in _Lineas)
            {
                // Virtual lines are left out only when grouping by article; without grouping they
                // go on to _ValidaLineaSageReports like any other line.
                if (lbAgrupar_Articulo && loLinea != null && loLinea._LineaVirtual)
                {
                    continue;
                }

                if (_ValidaLineaSageReports(loLinea))
                {
                    System.Data.DataRow loRow = rdtResult.NewRow();
                    loRow["codigo"] = loLinea._Articulo;
                    loRow["descripcion"] = loLinea._Definicion.Trim();

                    // A translated description replaces the line text only when both the language
                    // and the article code are non-blank, and only if the translation is not
                    // blank. Example: language "EN" and article "A1" with an empty EN definition
                    // keep the line's own _Definicion.
                    if (!(string.IsNullOrWhiteSpace(lcIdioma) || string.IsNullOrWhiteSpace(loLinea._Articulo)))
                    {
                        string lcDefinicion = loLinea._oArticulo._Idiomas._ObtenerDefinicion(lcIdioma).TrimEnd();
                        if (!string.IsNullOrWhiteSpace(lcDefinicion)) { loRow["descripcion"] = lcDefinicion; }
                    }

                    // The series column holds an empty string here. Grouping later collects its
                    // non-blank values, and the column is removed before returning.
                    loRow["series"] = string.Empty;
                    // Disabled features write 0 or an empty string instead of leaving DBNull,
                    // because grouping reads peso and cajas with Field<decimal>, which throws on a
                    // null value.
                    loRow["peso"] = lbPeso ? loLinea._Peso : 0;
                    loRow["color"] = lbColoresTallas ? loLinea._Color.Trim() : string.Empty;
                    loRow["talla"] = lbColoresTallas ? loLinea._Talla.Trim() : string.Empty;
                    loRow["unidades"] = loLinea._Unidades;
                    loRow["cajas"] = lbCajas ? loLinea._Cajas : 0;
                    // An unvalued print still keeps the discount, price and amount columns, but
                    // fills them with zeros.
                    loRow["dto1"] = lbEsValorado ? loLinea._Dto1 : 0;
                    loRow["dto2"] = lbEsValorado ? loLinea._Dto2 : 0;
                    loRow["dto3"] = lbEsValorado ? loLinea._Dto3 : 0;
                    loRow["dto4"] = lbEsValorado ? loLinea._Dto4 : 0;
                    loRow["dto5"] = lbEsValorado ? loLinea._Dto5 : 0;
                    loRow["dto6"] = lbEsValorado ? loLinea._Dto6 : 0;
                    // precio and importe follow the document currency when _DivisaActiva is set,
                    // while preciomon and importemon always hold the line's local _Precio and
                    // _Importe.
                    loRow["precio"] = lbEsValorado ? (loDocprint._DivisaActiva ? loLinea._PrecioDivisa : loLinea._Precio) : 0;
                    loRow["importe"] = lbEsValorado ? (loDocprint._DivisaActiva ? loLinea._ImporteDivisa : loLinea._Importe) : 0;
                    loRow["preciomon"] = lbEsValorado ? loLinea._Precio : 0;
                    loRow["importemon"] = lbEsValorado ? loLinea._Importe : 0;
                    // linia and numero together are the key that
                    // _Obtener_Datos_SageReports_Adicional uses to find the matching delivery-note
                    // row.
                    loRow["linia"] = loLinea._LineaReal;
                    // When grouping, every row gets the invoice number, so lines with otherwise
                    // equal values merge into one group; otherwise each row keeps the line's own
                    // _Numero.
                    loRow["numero"] = lbAgrupar_Articulo ? _Numero : loLinea._Numero;
                    loRow["ubica"] = loLinea._oArticulo._Ubicacion;


                    loRow["escandal"] = loLinea._Escandal;

                    _AddInfoIVA(loLinea, loRow, lbEsValorado);

                    rdtResult.Rows.Add(loRow);
                }
            }

            // Grouping returns a new table, so rdtResult is replaced, not edited in place.
            if (lbAgrupar_Articulo)
            {
                rdtResult = _AgruparPorArticulo(rdtResult);
            }

            // This runs after grouping. Grouped rows carry the invoice number and linia -1, so
            // unless a delivery-note row has linia -1 they fall through to the header lookup
            // inside that method.
            _Obtener_Datos_SageReports_Adicional(rdtResult);

            // The table is passed by ref, so the object returned below is whatever this call
            // leaves in rdtResult.
            _Obtener_Datos_ReferPro(_Lineas, "referpro", ref rdtResult);

            // Columns are trimmed only now, because the earlier steps need the full schema.
            rdtResult.Columns.Remove("series");
            if (!lbPeso) { rdtResult.Columns.Remove("peso"); }
            if (!lbColoresTallas) { rdtResult.Columns.Remove("color"); rdtResult.Columns.Remove("talla"); }
            if (!lbCajas) { rdtResult.Columns.Remove("cajas"); }
            // In pending-only mode, pendientes takes over the name unidades, so the report reads
            // pending quantities from the usual column. Otherwise the pending column is dropped.
            if (lbSoloPenReci)
            {
                rdtResult.Columns.Remove("unidades");
                rdtResult.Columns["pendientes"].ColumnName = "unidades";
            }
            else { rdtResult.Columns.Remove("pendientes"); }

            // wn_cAlbDtos limits the visible discounts: 0 removes dto1 and dto2, 1 removes only
            // dto2, and any other value keeps both. dto3 to dto6 are never removed here.
            switch (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_cAlbDtos")))
            {
                case 0:
                    rdtResult.Columns.Remove("dto1");
                    rdtResult.Columns.Remove("dto2");
                    break;
                case 1:
                    rdtResult.Columns.Remove("dto2");
                    break;
            }

            return rdtResult;
        }

        protected override DataTable _AgruparPorArticulo(DataTable tdtLineas)
        {
            // Rows whose escandal starts with "AMP" act as heads. Each head looks for child rows
            // whose trimmed escandal is its code with "AMP" moved to the end.
            List<DataRow> ldtCabLinSinEscAMP = (from loRowEscandall in tdtLineas.AsEnumerable()
                                            where (Convert.ToString(loRowEscandall["escandal"]).StartsWith("AMP"))
                                            select loRowEscandall).ToList<DataRow>();

            foreach (DataRow loRowCabecera in ldtCabLinSinEscAMP)
            {
                string lcEscandall = @"{0}AMP";
                // Example: a head with "AMP12" gives "12" after the Replace and Trim, so the child
                // key is "12AMP".
                lcEscandall = string.Format(lcEscandall, Convert.ToString(loRowCabecera["escandal"]).Replace("AMP", "").Trim());
                List<DataRow> ldtHijosEscandall = (from loRowEscandall in tdtLineas.AsEnumerable()
                                                   where (Convert.ToString(loRowEscandall["escandal"]).Trim() == lcEscandall)
                                                   select loRowEscandall).ToList<DataRow>();

                if (ldtHijosEscandall.Count > 0)
                {
                    // When children exist, the head's key fields are packed into one
                    // "@AMP@"-prefixed string, with the trimmed child descriptions joined by "@"
                    // appended after it.
                    lcEscandall = @"@AMP@{0}@{1}@{2}@{3}@{4}@{5}@{6}@{7}@{8}@{9}";
                    lcEscandall = string.Format(lcEscandall,
                                                 loRowCabecera["codigo"], loRowCabecera["descripcion"], loRowCabecera["talla"],
                                                 loRowCabecera["color"], loRowCabecera["precio"],
                                                 loRowCabecera["percen_iva"], loRowCabecera["percen_recarg_iva"],
                                                 loRowCabecera["dto1"], loRowCabecera["dto2"], loRowCabecera["ubica"]);
                    lcEscandall += string.Join(@"@", ldtHijosEscandall.Select(a => Convert.ToString(a["descripcion"]).Trim()));

                    // The head and all its children share the same string. Since grouping keeps
                    // escandal in its key only when it starts with "@AMP@", these rows never merge
                    // with plain rows of the same article, while other escandal values are blanked
                    // and do not split groups.
                    loRowCabecera["escandal"] = lcEscandall;
                    ldtHijosEscandall.ForEach(a => a["escandal"] = lcEscandall);

                }
            }

            // Rows merge only when every descriptive field in the key matches. Null discounts
            // count as 0, and unidades, cajas, importe and pendientes are summed. pendientes adds
            // up unidades minus servidas, with a missing or null servidas counting as 0. Example:
            // two rows of one article at price 10 with units 3 and 2 and servidas 1 and null give
            // unidades 5 and pendientes (3-1)+(2-0)=4.
            var datos = tdtLineas.AsEnumerable().GroupBy(linea => new
            {
                codigo = linea.Field<string>("codigo"),
                definicion = linea.Field<string>("descripcion"),
                talla = linea.Field<string>("talla"),
                color = linea.Field<string>("color"),
                peso = linea.Field<decimal>("peso"),
                precio = linea.Field<decimal>("precio"),
                percen_iva = linea.Field<decimal>("percen_iva"),
                percen_recarg_iva = linea.Field<decimal>("percen_recarg_iva"),
                dto1 = linea.IsNull("dto1") == true ? 0 : Convert.ToDecimal(linea.Field<decimal>("dto1")),
                dto2 = linea.IsNull("dto2") == true ? 0 : Convert.ToDecimal(linea.Field<decimal>("dto2")),
                dto3 = linea.IsNull("dto3") == true ? 0 : Convert.ToDecimal(linea.Field<decimal>("dto3")),
                dto4 = linea.IsNull("dto4") == true ? 0 : Convert.ToDecimal(linea.Field<decimal>("dto4")),
                dto5 = linea.IsNull("dto5") == true ? 0 : Convert.ToDecimal(linea.Field<decimal>("dto5")),
                dto6 = linea.IsNull("dto6") == true ? 0 : Convert.ToDecimal(linea.Field<decimal>("dto6")),
                ubica = linea.Field<string>("ubica"),
                numero = linea.Field<string>("numero"),
                escandal = linea.Field<string>("escandal").StartsWith("@AMP@") ? linea.Field<string>("escandal").Trim() : string.Empty,
            }).Select(grup => new
            {
                grup.Key.codigo,
                grup.Key.definicion,
                grup.Key.talla,
                grup.Key.color,
                grup.Key.peso,
                grup.Key.precio,
                grup.Key.dto1,
                grup.Key.dto2,
                grup.Key.dto3,
                grup.Key.dto4,
                grup.Key.dto5,
                grup.Key.dto6,
                grup.Key.ubica,
                grup.Key.percen_iva,
                grup.Key.percen_recarg_iva,
                grup.Key.numero,
                series = (grup.Select(linea => linea.Field<string>("series"))).Where(serie => serie.Trim().Equals(string.Empty) == false),
                unidades = grup.Sum(camp => camp.Field<decimal>("unidades")),
                pendientes = grup.Sum(camp => camp.Field<decimal>("unidades") - (camp.Table.Columns.Contains("servidas") && !camp.IsNull("servidas") ? camp.Field<decimal>("servidas") : 0)),
                cajas = grup.Sum(camp => camp.Field<decimal>("cajas")),
                importe = grup.Sum(camp => camp.Field<decimal>("importe"))
            });

            // Clone copies the column structure without rows, so the grouped table has the same
            // columns as the input.
            DataTable ldtLineas = tdtLineas.Clone();
            foreach (var dato in datos)
            {
                System.Data.DataRow loRow = ldtLineas.NewRow();
                loRow["codigo"] = dato.codigo;
                loRow["descripcion"] = Convert.ToString(dato.definicion).Trim();
                // Collected series go on a new line after the description. Example: "Tornillo"
                // with series S1 and S2 becomes "Tornillo", a line break, then "SERIES: S1, S2".
                if (dato.series.Count() > 0)
                {
                    string lcSeries = string.Join(", ", dato.series);
                    if (!string.IsNullOrEmpty(lcSeries))
                        loRow["descripcion"] = string.Format("{0}{1}SERIES: {2}", loRow["descripcion"], Environment.NewLine, lcSeries);
                }
                loRow["peso"] = dato.peso;
                loRow["color"] = dato.color;
                loRow["talla"] = dato.talla;
                loRow["unidades"] = dato.unidades;
                loRow["cajas"] = dato.cajas;
                loRow["precio"] = dato.precio;
                loRow["dto1"] = dato.dto1;
                loRow["dto2"] = dato.dto2;
                loRow["importe"] = dato.importe;
                loRow["ubica"] = dato.ubica;
                loRow["percen_iva"] = dato.percen_iva;
                loRow["percen_recarg_iva"] = dato.percen_recarg_iva;
                loRow["numero"] = dato.numero;
                // linia -1 marks a grouped row that stands for no single source line.
                loRow["linia"] = -1;
                // pendientes is written only when the column exists in the table being filled.
                if (loRow.Table.Columns.Contains("pendientes"))
                    loRow["pendientes"] = dato.pendientes;
                ldtLineas.Rows.Add(loRow);
            }

            return ldtLineas;
        }

        public override void _Obtener_Datos_SageReports_Adicional(System.Data.DataTable tdtDatos)
        {
            System.Data.DataTable ldtAlbaranes = new System.Data.DataTable();
            List<string> lcColumnas = new List<string>();

            // The delivery-note table must have numero and linia columns, since each report row is
            // matched against it by those two values below.
            ldtAlbaranes = _Albaranes_Factura();

            foreach (System.Data.DataColumn loColumn in ldtAlbaranes.Columns)
            {
                // Names are compared in lower case. A column is added only if it is missing and is
                // not a name ending in "1" whose stem already exists. Example: "precio1" is
                // skipped because "precio" exists, while an absent "fecha" is added. Columns added
                // by name alone are string columns.
                string lcColumna = loColumn.ColumnName.ToLower();
                if (!tdtDatos.Columns.Contains(lcColumna))
                {
                    if (!(lcColumna.EndsWith("1") && tdtDatos.Columns.Contains(lcColumna.Substring(0, lcColumna.Length - 1))))
                    {
                        tdtDatos.Columns.Add(lcColumna);
                        lcColumnas.Add(lcColumna);
                    }
                }
            }

            foreach (System.Data.DataRow loRow in tdtDatos.Rows)
            {
                // The first matching delivery-note row supplies the values of every added column.
                System.Data.DataRow[] ldtRows = ldtAlbaranes.Select(string.Format("numero = '{0}' AND linia = {1}", loRow["numero"], loRow["linia"]));

                if (ldtRows.Length > 0)
                {
                    foreach (string lcColumna in lcColumnas)
                    {
                        loRow[lcColumna] = ldtRows[0][lcColumna];
                    }
                }
                else
                {
                    // With no line match, the delivery-note header with this number is queried
                    // instead. Only added columns that the header result also contains are copied;
                    // the rest stay null.
                    DataTable dt = ConsultaCaberceraAlbaranesCompra(string.Format(" and c.numero = {0} ", DB.SQLString(loRow["numero"])));

                    if (dt.Rows.Count > 0)
                    {
                        foreach (string lcColumna in lcColumnas)
                        {
                            if (dt.Columns.Contains(lcColumna))
                            {
                                loRow[lcColumna] = dt.Rows[0][lcColumna];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Desbloquea los documentos albaranes
        /// </summary>
        public void _DesbloquearAlbaranes()
        {
            // Each delivery note in _ListaAlbaranesCompra is unlocked. _DescargarDatos calls this,
            // so unloading the invoice releases its notes.
            foreach (ewDocCompraALBARAN loDocAlbaran in this._ListaAlbaranesCompra)
            {
                loDocAlbaran._Bloquear_Documento(false);
            }
        }
        /// <summary>
        /// Actualiza el coste de los albaranes dependiendo de si es o no directa la Factura
        /// </summary>
        protected internal void _RecalcularCosteAlbaranesFactura()
        {
            // A direct invoice recalculates each line's additional-process amounts and saves
            // itself, skipping both when the document is empty. Otherwise each linked delivery
            // note recalculates its line costs and is saved, one at a time in list order.
            if (this._Cabecera._FacturaDirecta)
            {
                if (!this._Documento_Vacio())
                {
                    foreach (ewDocCompraLinFACTURA loLinea in this._Lineas)
                    {
                        loLinea._Recalcular_Importe_Procesos_Adicionales();
                    }
                    this._Save();
                }
            }
            else
            {
                for (int liAlb = 0; liAlb < _ListaAlbaranesCompra.Count; liAlb++)
                {
                    _ListaAlbaranesCompra[liAlb]._RecalcularCosteLineas();
                    _ListaAlbaranesCompra[liAlb]._SaveDocumento(true);
                }
            }
        }
        /// <summary>
        /// Comprueba el origen de la factura a repetir
        /// </summary>
        /// <param name="tnTipo">1: Repetir_Cabecera - 2:Borrar_Documento - 3: Repetir_Factura</param>
        /// <returns>True: Traspasada desde FacturaPlus - False: Otro Tipo de Factura</returns>
        private bool EsFacturaDTS(int tnTipo)
        {
            // Returns true when any delivery-note header of this company, invoice and supplier
            // carries either asi mark. Only tnTipo 1 and 2 set _Mensaje_Error; other values still
            // return true, but leave the message untouched. A failed query or an empty result
            // returns false.
            DataTable ldtFactura = new System.Data.DataTable();
            // The marks are the fixed-width asi values of notes brought over from the earlier program or posted
            // outside, as the sales invoice's EsFacturaDTS (obveVanFRA.ValidacionesYPropiedadesAdicionales.cs) compares them.
            string lcSQL = @"Select c.proveedor, c.numero "
                           + " From " + DB.SQLDatabase("GESTION", "c_albcom") + " c "
                           + " Where c.empresa = " + DB.SQLString(_Empresa)
                           + " And c.factura = " + DB.SQLString(_Cabecera._Factura)
                           + " And c.proveedor = " + DB.SQLString(_Cabecera._Proveedor)
                           + @" And (c.asi=" + DB.SQLString("FACTURAPLUS         ") + @" or c.asi=" + DB.SQLString("CONTABILIZADA       ") + @") ";

            if (DB.SQLExec(lcSQL, ref ldtFactura) && ldtFactura != null && ldtFactura.Rows.Count > 0)
            {
                switch (tnTipo)
                {
                    case 1:
                        this._Mensaje_Error = "No se puede repetir la factura '" + this._Cabecera._Factura.Trim() + "' porque se ha traspasado desde FacturaPlus y no está relacionada con ningún asiento contable.";
                        break;
                    case 2:
                        this._Mensaje_Error = "No se puede borrar la factura '" + this._Cabecera._Factura.Trim() + "' porque se ha traspasado desde FacturaPlus.";
                        break;
                }
                return true;
            }
            return false;
        }
        public bool _Load(string tcEmpresa, string tcNumero, string tcProveedor, bool tlSinAviso)
        {
            // _llAvisarFactura is cleared only for the four-argument load and then set to true,
            // whatever its value was before the call.
            this._llAvisarFactura = false;
            bool llOk = this._Load(tcEmpresa, tcNumero, tcProveedor, "GESTION");
            this._llAvisarFactura = true;
            return llOk;
        }
        public override void _Refresh(bool tlSave = false)
        {
            // Nothing happens unless company, invoice number and supplier are all non-blank. The
            // three values are saved first because the reload needs them after _DescargarDatos has
            // run.
            if (!String.IsNullOrWhiteSpace(this._Empresa) && this._Cabecera != null && !String.IsNullOrWhiteSpace(this._Cabecera._Factura) && !String.IsNullOrWhiteSpace(this._Cabecera._Proveedor))
            {
                if (tlSave)
                {
                    this._Save();
                }

                string lcEmpresa = this._Empresa;
                string lcNumero = this._Cabecera._Factura;
                string lcProveedor = this._Cabecera._Proveedor;
                this._DescargarDatos();
                this._Load(lcEmpresa, lcNumero, lcProveedor, "GESTION");
            }
        }
        public override void _DescargarDatos()
        {
            // The log is written once per loaded document: only when start properties were
            // captured and no log exists yet. Current properties are passed only for a numbered
            // document, and without a log controller _lLog stays null.
            if (this._dicGetPropiedadesInicio != null && this._lLog == null)
            {
                this._lLog = functions.FUNCTIONS._LogController()?._Log(this, this._dicGetPropiedadesInicio, string.IsNullOrWhiteSpace(this._Numero) ? null : this._GetPropiedades());
            }

            if (_AlbaranesCompraFactura.Count > 0)
                _AlbaranesCompraFactura.Clear();
            // Linked delivery notes are unlocked before the invoice state is reset.
            this._DesbloquearAlbaranes();
            this._eBorrarRefProv = eReferenciaProveedor.Nada;
            this._ProrrataRegEspAplicar = false;
            this._ProrrataRegEspOperNoDeducible = false;

            this._lFacturaCompraEsAutoFacturaFactura = null;
            this._cGuidFactura = String.Empty;

            this._llBaseAlbaran = false;
            this._cAsi = String.Empty;
            this._eActRefProv = eReferenciaProveedor.Nada;
            // The header is unloaded and the form refreshed only for a document that has a
            // supplier but no number yet.
            if (string.IsNullOrWhiteSpace(_Numero) && !string.IsNullOrWhiteSpace(_Cabecera._Proveedor))
            {
                _Cabecera._DescargarDatos();
                _Refrescar_Form();
            }
            this._Cabecera._GastosAdicionales._DescargarDatos();
            this.lstAlbaranesActualiza.Clear();
            this.cNumeroAlb = String.Empty;
            this._dicAlbaranes.Clear();
            this._oFacturaPlanes = null;
            this._lSoloLectura = false;
            this._lAddAlbaranes = false;
            this._llRepeticionFactura = false;
            // Class-level fields are reset before the base unload, and the attached asiento is
            // unloaded and detached after it.
            base._DescargarDatos();

            if (this._oAsiento != null)
            {

                this._oAsiento._DescargarDatos();
                this._oAsiento = null;
            }
        }
        public override void _UpdateObservaciones(string tcObservaciones)
        {
            // Only a numbered direct invoice writes here. It sets the same observation on every
            // c_albcom row of this company, invoice and supplier.
            if (!this._Cabecera._FacturaDirecta)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(this._Numero))
            {
                return;
            }
            DB.SQLExec("update " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " set observacio=" + DB.SQLString(tcObservaciones) + " where empresa=" + DB.SQLString(this._Empresa) + " and factura=" + DB.SQLString(this._Numero) + " and proveedor=" + DB.SQLString(this._Cabecera._Proveedor));
        }
        public override void _UpdateObservaciones(Dictionary<string, string> toDicObservaAlbaranesFactura)
        {
            // This overload acts only on non-direct invoices. Each key is "ALBARÁN " followed by
            // the note number padded to 10, so Substring(8) yields the padded number used in the
            // update.
            if (this._Cabecera._FacturaDirecta)
            {
                return;
            }
            string lcNumero = "";
            foreach (KeyValuePair<string, string> loDicPair in toDicObservaAlbaranesFactura)
            {
                if (!string.IsNullOrWhiteSpace(loDicPair.Key))
                {
                    lcNumero = loDicPair.Key.Substring(8);

                    if (!string.IsNullOrWhiteSpace(lcNumero))
                    {
                        DB.SQLExec("update " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " set observacio=" + DB.SQLString(loDicPair.Value) + " where empresa=" + DB.SQLString(this._Empresa) + " and proveedor=" + DB.SQLString(this._Cabecera._Proveedor) + " and numero=" + DB.SQLString(lcNumero));
                    }
                }
            }
            // The same text is copied into the delivery notes held in memory, whose keys are
            // rebuilt in the same format so they match the dictionary keys.
            string lcAlbaran;
            string lcObservacio;
            lcAlbaran = string.Empty;
            lcObservacio = string.Empty;
            foreach (ewDocCompraALBARAN oDocAlbaran in this._dicAlbaranes.Values)
            {
                if (!string.IsNullOrWhiteSpace(oDocAlbaran._Numero))
                {
                    // Example: a note number "12" gives "ALBARÁN " followed by eight spaces and
                    // "12".
                    lcAlbaran = "ALBARÁN " + oDocAlbaran._Numero.Trim().PadLeft(10, ' ');
                    if (toDicObservaAlbaranesFactura.TryGetValue(lcAlbaran, out lcObservacio))
                    {
                        oDocAlbaran._Cabecera._Observacio = lcObservacio;
                    }
                }
            }
        }
        public override void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Factura, _NavegacionOrdenCampo _Cuenta)
        {
            // Three navigation orders are set up, all visible and active: by invoice, by invoice
            // then supplier, and by supplier then invoice.
            _Documento._AliasCamp = "C.Empresa, C.Factura";
            _Documento._TitolBoto = "Documento";
            _Documento._Visible = true;
            _Documento._Activo = true;

            _Factura._AliasCamp = "C.Empresa, C.Factura, C.Proveedor";
            _Factura._TitolBoto = "Factura";
            _Factura._Visible = true;
            _Factura._Activo = true;

            _Cuenta._AliasCamp = "C.Empresa, C.Proveedor, C.Factura";
            _Cuenta._TitolBoto = "Proveedor";
            _Cuenta._Visible = true;
            _Cuenta._Activo = true;

        }
        protected override void _Navegacion__ValorActual_Change_After(Dictionary<string, object> teClave)
        {
            string lcEmpresa = "";
            string lcProveedor = "";
            string lcNumero = "";
            // Key positions 0, 1 and 2 are read as company, supplier and number. If the current
            // numbered document cannot be abandoned, navigation is sent back to it and nothing is
            // loaded.
            string[] lcCampos = _oNavegacion._Clave.Split(',');

            lcEmpresa = teClave[lcCampos[0]].ToString();
            lcNumero = teClave[lcCampos[2]].ToString();
            lcProveedor = teClave[lcCampos[1]].ToString();
            if (!string.IsNullOrWhiteSpace(this._Numero) && !this._Abandonar_Documento(true, false))
            {
                Dictionary<string, object> CampoClaveNAvegacion = new Dictionary<string, object>();
                lcCampos = _oNavegacion._Clave.Split(',');
                CampoClaveNAvegacion.Add(lcCampos[0], _Empresa);
                CampoClaveNAvegacion.Add(lcCampos[1], _Cabecera._Proveedor);
                CampoClaveNAvegacion.Add(lcCampos[2], _Numero);
                _oNavegacion._GoTo(CampoClaveNAvegacion, true); return;
            }
            this._Load(lcEmpresa, lcNumero, lcProveedor, "GESTION");
        }
        protected override void _Navegacion_Configuracion_Load(string tcNumero)
        {
            Dictionary<string, object> CampoClaveNAvegacion = new Dictionary<string,object>();
            string[] lcCampos = _oNavegacion._Clave.Split(',');
            CampoClaveNAvegacion.Add(lcCampos[0], _Empresa);
            CampoClaveNAvegacion.Add(lcCampos[1], _Cabecera._Proveedor);
            // The number is left-padded with spaces to 10 characters, so it matches the stored key
            // width.
            CampoClaveNAvegacion.Add(lcCampos[2], tcNumero.PadLeft(10, ' '));
            _oNavegacion._GoTo(CampoClaveNAvegacion, true);
        }
        /// <summary>
        /// Saves company, number and supplier, unloads, loads again and refreshes the form. It
        /// returns true whatever the load result, and tcNumero is not read or changed.
        /// </summary>
        public bool _Reload(ref string tcNumero)
        {
            string lcEmpresa = this._Empresa;
            string lcNumero = this._Numero;
            string lcProveedor = this._Cabecera._Proveedor;
            this._DescargarDatos();
            this._Load(lcEmpresa, lcNumero, lcProveedor, "GESTION");
            this._Refrescar_Form();
            return true;
        }
        /// <summary>
        /// Adds no extra condition to the query.
        /// </summary>
        protected internal override void _Condicion_Consulta()
        {
            
        }
    }
}
