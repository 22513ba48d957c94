/*
 * Builds a listing of deposit documents (C_ALBDEP headers joined to D_ALBDEP lines) for customers,
 * either one row per document or one row per line, and can break lines down into serial-number or
 * lot rows. It also fits the option controls to the series and lot settings and checks option
 * combinations in _Valid before the data is built. _DataTable turns the transferred/pending option
 * into lTraspasados, then uses the base query or, when a series or lot breakdown is on, runs
 * _DesglosadoBase and expands its result. _ReportColumns, _ReportFile and _Navigate all read the
 * same _Opciones values, so the column set, the report template and the navigation keys follow the
 * chosen layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.ewbase;
using brinoria.@global;


namespace brinoria.listados.Listados
{
    public class DepositosVenta : Depositos
    {
        #region Atributos
        /// <summary>
        /// Keys into diccionarioControlesOpciones for the "show lines" check box and the two
        /// breakdown check boxes; _Valid reads their live Checked state through checkboxMarcado.
        /// </summary>
        private string lcNombreControlDesglose = "chMostrarlineas";
        private string lcNombreControlDesgloseSeries = "chDesglosarseries";
        private string lcNombreControlDesgloseLotes = "chDesglosarlotes";
        #endregion

        /// <summary>
        /// Runs the base defaults first, then fits the breakdown controls to the series and lot
        /// modules. The series and lot check boxes are shown and enabled only when _lUsaSeries or
        /// _lUsaLotes is set. The lot caption comes from getNombreLotes, so it reads for example
        /// "Desglosar lote" or "Desglosar partida".
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsOpciones.ContainsKey(lcNombreControlDesgloseSeries))
            {
                ewcheckbox desglosarSerie = (ewcheckbox)toControlsOpciones[lcNombreControlDesgloseSeries];
                desglosarSerie.Enabled = desglosarSerie.Visible = _lUsaSeries;
            }

            if (toControlsOpciones.ContainsKey(lcNombreControlDesgloseLotes))
            {
                ewcheckbox desglosarLote = (ewcheckbox)toControlsOpciones[lcNombreControlDesgloseLotes];
                desglosarLote.Enabled = desglosarLote.Visible = _lUsaLotes;
                desglosarLote.Text = "Desglosar " + getNombreLotes();
            }

            if (toControlsOpciones.ContainsKey("chMostrarlineas"))
            {
                ewcheckbox checkLineas = (ewcheckbox)toControlsOpciones["chMostrarlineas"];
                // Removing the handler before adding it keeps a single subscription when defaults
                // are applied more than once to the same control.
                checkLineas.CheckedChanged -= LoCheckNotas_CheckedChanged;
                checkLineas.CheckedChanged += LoCheckNotas_CheckedChanged;
            }
        }

        /// <summary>
        /// Unchecking "show lines" also clears "show notes", which matches the rule in _Valid that
        /// notes are only allowed together with lines. Checking it leaves notes as they were.
        /// </summary>
        private void LoCheckNotas_CheckedChanged(object sender, EventArgs e)
        {
            if (!((ewcheckbox)sender).Checked && diccionarioControlesOpciones.ContainsKey("chMostrarnotas"))
            {
                ((ewcheckbox)diccionarioControlesOpciones["chMostrarnotas"]).Checked = false;
            }
        }

        /// <summary>
        /// Rejects option combinations the data builders cannot produce and sets _Error_Message for
        /// the caller. Checks run in order and stop at the first failure.
        /// </summary>
        public override bool _Valid()
        {
            // Compares the on-screen check boxes, not _Opciones: asking for a series or lot
            // breakdown while "show lines" is unchecked fails. A control missing from the
            // dictionary counts as unchecked.
            if ((checkboxMarcado(lcNombreControlDesgloseSeries) && !checkboxMarcado(lcNombreControlDesglose)) ||
                (checkboxMarcado(lcNombreControlDesgloseLotes) && !checkboxMarcado(lcNombreControlDesglose)))
            {
                _Error_Message = "Las opciones de desglose requieren tener la opción de mostrar líneas activa.";
                return false;
            }

            // _lIncluirDescuentoProntoPago is stored even when a later check fails. A missing
            // option key counts as false.
            _lIncluirDescuentoProntoPago = _Opciones.ContainsKey("lIncluirdescuentopr") && _Opcion_Logico("lIncluirdescuentopr", false);
            bool llMostrarLineas = _Opciones.ContainsKey("lMostrarlineas") && _Opcion_Logico("lMostrarlineas", false);
            if (_lIncluirDescuentoProntoPago && llMostrarLineas)
            {
                _Error_Message = "No es posible aplicar el descuento por pronto pago en listados con desglose por líneas." + Environment.NewLine + Environment.NewLine +
                               "Para aplicar este descuento, debes desmarcar la opción \"Mostrar líneas\". ";
                return false;
            }

            // Notes need line mode. The same rule is kept on screen by
            // LoCheckNotas_CheckedChanged.
            if (_Opciones.ContainsKey("lMostrarnotas") && _Opcion_Logico("lMostrarnotas", false) && !llMostrarLineas)
            {
               _Error_Message = "La opción 'Mostrar notas' sólo está disponible con la opción 'Mostrar líneas'.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds _dicDefEntidades on every read, so the entity links always match the current
        /// layout. When lMostrarlineas is off, it returns document-level columns keyed
        /// letra/documento/cliente. When it is on, it returns line columns keyed titulo to titulo4,
        /// which _SetColumnCaptions labels.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>();
                bool llMostrarLineas = !_Opcion_Logico("lMostrarlineas", false);
                int lnTraspasados = _Opcion_Entero("nTodosPendientesTr", 0);
                bool llDesgloseSeries = _Opcion_Logico("lDesglosarseries", false);
                bool llDesgloseLotes = _Opcion_Logico("lDesglosarlotes", false);

                if (llMostrarLineas)
                {
                    _dicDefEntidades.Add("letra", new DefEntidad { _DB = DB.DB_GESTION, _Tabla = "C_ALBDEP", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    // _Relacion "letra" ties the document number to its series letter, because a
                    // number alone does not identify a deposit.
                    _dicDefEntidades.Add("documento", new DefEntidad { _DB = DB.DB_GESTION, _Tabla = "C_ALBDEP", _Campo = "NUMERO", _Relacion = "letra", _Empresa = true });
                    _dicDefEntidades.Add("cliente", new DefEntidad { _DB = DB.DB_GESTION, _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    return new List<string> { "letra", "documento", "fecha", "cliente", "nombre_cliente", "unidades", "servidas", "coste", "divisa", "importe", "divisa_importe" };
                }
                else
                {
                    _dicDefEntidades.Add("titulo", new DefEntidad { _DB = DB.DB_GESTION, _Tabla = "C_ALBDEP", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("titulo1", new DefEntidad { _DB = DB.DB_GESTION, _Tabla = "C_ALBDEP", _Campo = "NUMERO", _Relacion = "titulo", _Empresa = true });
                    _dicDefEntidades.Add("titulo3", new DefEntidad { _DB = DB.DB_GESTION, _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("articulo", new DefEntidad { _DB = DB.DB_GESTION, _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("talla", new DefEntidad { _DB = DB.DB_COMUNES, _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad { _DB = DB.DB_COMUNES, _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    // Full line-mode column set. Entries are removed below according to the
                    // options, so the order of the remaining columns stays fixed.
                    List<string> ldsOpc1 = new List<string> { "titulo", "titulo1", "titulo2", "titulo3", "titulo4", "talla", "color", "cajas", "unidades", "numserie", "numlote", "peso", "servidas", "divisa", "precio", "divisa_precio", "dto1", "dto2", "coste", "importe", "divisa_importe", "importepte", "divisa_importepte" };
                    // Pending amounts only make sense for the pending-to-transfer filter (value
                    // 1). For 0 or 2, both pending columns are dropped.
                    if (lnTraspasados != 1)
                    {
                        ldsOpc1.Remove("importepte");
                        ldsOpc1.Remove("divisa_importepte");
                    }
                    if (!llDesgloseSeries)
                    {
                        ldsOpc1.Remove("numserie");
                    }
                    if (!llDesgloseLotes)
                    {
                        ldsOpc1.Remove("numlote");
                    }
                    return ldsOpc1;
                }
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Sets the captions used for the grouped header keys in line mode (serie, documento,
            // fecha, código, nombre) before the base class applies the general translations.
            _dicTranslateAgrupado = new Dictionary<string, string> { { "titulo", "Serie" }, { "titulo1", "Documento" }, { "titulo2", "Fecha" }, { "titulo3", "Código" }, { "titulo4", "Nombre" } };
            base._SetColumnCaptions(tldTranslate);
        }

        public override string _ReportFile
        {
            get
            {
                // opc2 is the line-level template and opc1 the document-level one. The choice
                // follows the same lMostrarlineas option that drives _ReportColumns.
                if (_Opcion_Logico("lMostrarlineas", false))
                    return "list_depositos_venta.opc2.report";
                else
                    return "list_depositos_venta.opc1.report";
            }
        }

        public override DataTable _DataTable()
        {
            bool llDesgloseSeries = _Opcion_Logico("lDesglosarseries", false);
            bool llDesgloseLotes = _Opcion_Logico("lDesglosarlotes", false);
            int lnTraspasados = _Opcion_Entero("nTodosPendientesTr", 0);
            // Converts the three-way filter into lTraspasados: 1 (pending) adds false, 2
            // (transferred) adds true, and 0 (all) adds nothing. The base data path can then
            // filter on it.
            switch (lnTraspasados)
            {
                case 1:
                    _Opciones.Add("lTraspasados", false);
                    break;
                case 2:
                    _Opciones.Add("lTraspasados", true);
                    break;
            }

            // Without a breakdown, the base listing is enough. With one, the series and lot rows
            // need the line-expansion path below.
            if (!llDesgloseSeries && !llDesgloseLotes)
            {
               return base._DataTable();
            }
            else
            {
                DataTable ldtResult = new DataTable();
                ldtResult = _DocumentosDesglosadoLineasSeriesLotes(ldtResult);
                return ldtResult;
            }
        }

        /// <summary>
        /// Expands each deposit line into the line itself followed by one row per serial number or
        /// per lot. For any runtime type whose name is neither Depositos nor DepositosVenta, the
        /// table passed in comes back unchanged; from _DataTable that table is empty.
        /// </summary>
        protected DataTable _DocumentosDesglosadoLineasSeriesLotes(DataTable ldtResult)
        {
            if (this.GetType().Name == typeof(Depositos).Name || this.GetType().Name == typeof(DepositosVenta).Name)
            {
                ldtResult = _DesglosadoBase();

                bool llDesgloseSeries = _Opcion_Logico("lDesglosarseries", false);
                bool llDesgloseLotes = _Opcion_Logico("lDesglosarlotes", false);
                // Column list handed to _FilterDataTable. Series columns are appended only for a
                // series breakdown, and lot columns (number, units, weight) only for a lot
                // breakdown.
                string tcReplace = "letra,documento,linia,fecha,cliente,nombre_cliente,articulo,nombre_articulo,talla,color,cajas,unidades,peso,servidas,precio,dto1,dto2,importe,tipo_iva,divisa_precio,divisa_importe,divisa,empresa,importepte,divisa_importepte";
                if (llDesgloseSeries)
                    tcReplace += ",numserie";
                if (llDesgloseLotes)
                    tcReplace += ",numlote,udslote,pesolote";

                if (!llDesgloseSeries && !llDesgloseLotes)
                {
                    _FilterDataTable(ref ldtResult, tcReplace);
                }
                else
                {
                    // The LEFT JOINs in _DesglosadoBase repeat a line once per serial or lot, so
                    // rows are grouped back by empresa, letra, documento and linia. Max returns
                    // the single value shared by the copies of a line. Example: a line with 3
                    // serials and unidades 3 gives 3 rows and one group with unidades 3. On the
                    // bool flags, Max is true if any copy was transferred.
                    DataTable ldtAux = ldtResult.AsEnumerable().GroupBy(item => new { empresa = item.Field<string>("empresa"), letra = item.Field<string>("letra"), documento = item.Field<string>("documento"), linia = item.Field<int>("linia") }).Select(g => new
                    {
                        empresa = g.Key.empresa,
                        letra = g.Key.letra,
                        documento = g.Key.documento,
                        linia = g.Key.linia,
                        fecha = g.Max(y => y.Field<DateTime>("fecha")),
                        cliente = g.Max(y => y.Field<string>("cliente")),
                        nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                        articulo = g.Max(y => y.Field<string>("articulo")),
                        nombre_articulo = g.Max(y => y.Field<string>("nombre_articulo")),
                        talla = g.Max(y => y.Field<string>("talla")),
                        color = g.Max(y => y.Field<string>("color")),
                        cajas = g.Max(y => y.Field<decimal>("cajas")),
                        unidades = g.Max(y => y.Field<decimal>("unidades")),
                        peso = g.Max(y => y.Field<decimal>("peso")),
                        servidas = g.Max(y => y.Field<decimal>("servidas")),
                        precio = g.Max(y => y.Field<decimal>("precio")),
                        dto1 = g.Max(y => y.Field<decimal>("dto1")),
                        dto2 = g.Max(y => y.Field<decimal>("dto2")),
                        tipo_iva = g.Max(y => y.Field<string>("tipo_iva")),
                        importe = g.Max(y => y.Field<decimal>("importe")),
                        divisa_precio = g.Max(y => y.Field<decimal>("divisa_precio")),
                        divisa_importe = g.Max(y => y.Field<decimal>("divisa_importe")),
                        divisa = g.Max(y => y.Field<string>("divisa")),
                        importepte = g.Max(y => y.Field<decimal>("importepte")),
                        divisa_importepte = g.Max(y => y.Field<decimal>("divisa_importepte")),
                        traspasadolote = g.Max(y => y.Field<bool>("traspasadolote")),
                        traspasadoserie = g.Max(y => y.Field<bool>("traspasadoserie"))
                    }).__CopyToDataTable();

                    _FilterDataTable(ref ldtAux, tcReplace);

                    // Each line that has detail rows gets an insertion point (its row index + 1).
                    // The stack hands these back last-first, so inserting below a later line never
                    // shifts the index recorded for an earlier one. Example: lines at 0 and 2 give
                    // points 1 and 3. Rows go in at 3 first, then at 1.
                    Stack<int> loRowsDocumento = new Stack<int>();
                    // Maps each insertion point to the raw joined rows of that line that carry a
                    // non-blank serial or lot.
                    Dictionary<int, IEnumerable<DataRow>> loIndexAndRowsLineaDoc = new Dictionary<int, IEnumerable<DataRow>>();
                    // Insertion points whose line has at least one serial. These lines are
                    // expanded as series rows even when lots were also requested.
                    List<int> llAgrupadoSerie = new List<int>();

                    foreach (DataRow ldr in ldtAux.Rows)
                    {
                        string lcDocumento = System.Convert.ToString(ldr["documento"]);
                        // Rows with a blank document number get no detail rows.
                        if (!string.IsNullOrWhiteSpace(lcDocumento))
                        {
                            int lnLinia = Convert.ToInt32(ldr["linia"]);
                            string lcLetra = System.Convert.ToString(ldr["letra"]);
                            string lcEmpresa = Convert.ToString(ldr["empresa"]);
                            EnumerableRowCollection<DataRow> ldrColLineasDocumento = ldtResult.AsEnumerable().Where(dr => dr.Field<string>("documento") == lcDocumento && dr.Field<string>("letra") == lcLetra && dr.Field<int>("linia") == lnLinia && dr.Field<string>("empresa") == lcEmpresa &&
                                                      (!string.IsNullOrWhiteSpace(dr.Field<string>("numserie")) || !string.IsNullOrWhiteSpace(dr.Field<string>("numlote"))));

                            if (ldrColLineasDocumento.Any())
                            {
                                int lnIndexLinInsertar = ldtAux.Rows.IndexOf(ldr) + 1;
                                loRowsDocumento.Push(lnIndexLinInsertar);
                                loIndexAndRowsLineaDoc.Add(lnIndexLinInsertar, ldrColLineasDocumento);
                                if (llDesgloseSeries)
                                {
                                    bool HayQueAgruparPorSerie = ldrColLineasDocumento.Any(loEle => !string.IsNullOrWhiteSpace(loEle.Field<string>("numserie")));
                                    if (HayQueAgruparPorSerie)
                                        llAgrupadoSerie.Add(lnIndexLinInsertar);
                                }
                            }
                        }
                    }

                    // The grouped projection carries no numserie or numlote fields, so the columns
                    // are added here before detail rows fill them.
                    if (loRowsDocumento != null || loRowsDocumento.Count > 0)
                    {
                        if (llDesgloseSeries)
                            ldtAux.Columns.Add("numserie");
                        if (llDesgloseLotes)
                            ldtAux.Columns.Add("numlote");
                    }

                    int lnInsertarDespues = 0;
                    foreach (int lnInsertarLinea in loRowsDocumento)
                    {
                        lnInsertarDespues = lnInsertarLinea;
                        foreach (DataRow ldrLineaDoc in loIndexAndRowsLineaDoc[lnInsertarLinea])
                        {
                            // Each serial row stands for one unit, with the sign of the line's
                            // units. Example: a line of -2 units gives two rows of -1. Servidas
                            // equals those units when the serial was transferred and is zero
                            // otherwise.
                            if (llAgrupadoSerie.Contains(lnInsertarLinea))
                            {
                                DataRow ldrSerie = ldtAux.NewRow();
                                ldrSerie["numserie"] = ldrLineaDoc["numserie"];
                                if (Convert.ToDecimal(ldrLineaDoc["unidades"]) > decimal.Zero)
                                    ldrSerie["unidades"] = decimal.One;
                                else
                                    ldrSerie["unidades"] = decimal.MinusOne;

                                ldrSerie["servidas"] = decimal.Zero;
                                if (Convert.ToBoolean(ldrLineaDoc["traspasadoserie"]))
                                    ldrSerie["servidas"] = ldrSerie["unidades"];

                                ldtAux.Rows.InsertAt(ldrSerie, lnInsertarDespues);
                            }
                            else
                            {
                                // A lot row takes the lot's own units and weight. Servidas is the
                                // lot's full units when the lot was transferred, otherwise zero.
                                DataRow ldrLote = ldtAux.NewRow();
                                ldrLote["numlote"] = ldrLineaDoc["numlote"];
                                ldrLote["unidades"] = ldrLineaDoc["udslote"];
                                ldrLote["peso"] = ldrLineaDoc["pesolote"];

                                ldrLote["servidas"] = decimal.Zero;
                                if (Convert.ToBoolean(ldrLineaDoc["traspasadolote"]))
                                    ldrLote["servidas"] = Convert.ToDecimal(ldrLineaDoc["udslote"]);

                                ldtAux.Rows.InsertAt(ldrLote, lnInsertarDespues);
                            }
                            // Advancing the position keeps the detail rows in source order
                            // directly under their line.
                            lnInsertarDespues++;
                        }
                    }
                    // Copies the expanded rows into a fresh table in their current order, since
                    // the view has no sort set.
                    ldtResult = ldtAux.DefaultView.ToTable();
                }
            }
            return ldtResult;
        }

        /// <summary>
        /// Builds and runs the SQL that returns one row per deposit line, or one row per line and
        /// serial or lot when a breakdown is on. Header filters apply to c. Article filters (d,
        /// art) go through _MostrarComentarios. The query runs across _Ejercicios, and the result
        /// then goes through _FiltrarComentarios.
        /// </summary>
        protected DataTable _DesglosadoBase()
        {
            DataTable ldtResult = new DataTable();
            string lcSql = "", lcSqlWhere = "", lcSqlWhereArticulo = "";
            string lcImporte = "", lcCampoCliente = "", lcUnidades = "", lcImporteDivisa = "", lcCampoPreciosPr = "", lcCampoPreciosDivisa = "";
            string lcCampoImportePte = string.Empty, lcDivisaImportePte = string.Empty, lcNoMostrar = "";
            // With wl_torbetro set, the customer code shown is the ERP code instead of the internal
            // code.
            lcCampoCliente = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "cli.clienteerp" : "cli.codigo";
            // By default, units are the full line units. For the pending filter (1), they become
            // the part not yet served: boxes minus served boxes when TipoPrec=1, otherwise units
            // minus served units. With _lPeso, that amount is multiplied by the weight per unit.
            // Example: 10 units, 4 served, weight 20 gives 6 * 2 = 12.
            lcUnidades = "d.unidades";
            if (_Opciones.ContainsKey("nTodosPendientesTr") && _Opcion_Entero("nTodosPendientesTr", 0) == 1)//Para pendientes traspasar
            {
                if (_lPeso)
                {
                    lcUnidades = DB.SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas") + "*" + DB.SQLIif("d.Unidades!=0 and d.Peso!=0", "d.Peso/d.Unidades", "1");
                }
                else
                {
                    lcUnidades = DB.SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas");
                }
            }
            // _llListIVAInc switches the prices and amounts to their VAT-inclusive fields.
            lcCampoPreciosPr = _llListIVAInc ? "d.precioiva" : "d.precio";
            lcCampoPreciosDivisa = _llListIVAInc ? "d.prediviva" : "d.preciodiv";
            lcImporte = _llListIVAInc ? "d.importeiva" : "d.importe";
            lcImporteDivisa = _llListIVAInc ? "d.impdiviva" : "d.importediv";
            // Pending amount is units times price with both discounts applied in sequence, rounded
            // to the company's decimals. Example: 6 * 10 * 0.90 * 0.95 = 51.30. Outside the
            // pending filter, lcUnidades is d.unidades, so this is the full line value.
            lcCampoImportePte = "(" + lcUnidades + "*" + lcCampoPreciosPr + "*(1-(d.dto1/100))*(1-(d.dto2/100)))";
            lcCampoImportePte = DB.SQLRound(lcCampoImportePte, lnDecimalesEmpresa) + " ";
            lcDivisaImportePte = "(" + lcUnidades + "*" + lcCampoPreciosDivisa + "*(1-(d.dto1/100))*(1-(d.dto2/100)))";
            lcDivisaImportePte = DB.SQLRound(lcDivisaImportePte, lnDecimalesEmpresa) + " ";
            // Cost is the chosen units times the line's unit cost.
            lcNoMostrar = lcUnidades + " * d.coste";

            // Header-level filters go into lcSqlWhere. Article, brand, family, size and colour
            // filters are collected separately for _MostrarComentarios.
            lcSqlWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Numero, "c", "numero", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhere += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Clases.Listados._Operador_Condicional.And);
            lcSqlWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Letra, "c", "letra", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "c", "fpag", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Obra, "c", "obra", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Operario, "c", "operario", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhereArticulo += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhereArticulo += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "art", "marca", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhereArticulo += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "art", "familia", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhereArticulo += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Subfamilia, "art", "subfamilia", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhereArticulo += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Talla, "d", "talla", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhereArticulo += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Color, "d", "color", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Ruta, "c", "ruta", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", Clases.Listados._Operador_Condicional.And, false);
            lcSqlWhere += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            lcSql = "SELECT c.letra as letra, c.numero as documento, c.fecha, c.empresa, c.letra as serie, " + lcCampoCliente + @" as cliente, cli.nombre as nombre_cliente,"
                                                                                                             + DB.SQLNvl("cli.codpost", DB.SQLString(new string(' ', 10), 0, ' ', false)) + @" as codpos, "
                                                                                                             + DB.SQLNvl("cli.poblacion", DB.SQLString(new string(' ', 50), 0, ' ', false)) + @" as poblacion, "
                                                                                                             + "d.articulo, d.definicion as nombre_articulo, d.talla, d.color, d.tipo_iva, d.linia, d.cajas, d.unidades, d.peso, "
                                                                                                             + Divisa._ObtenerSqlDivisa("m", "divisa") + ", "
                                                                                                             + lcCampoPreciosPr + " as precio, " + lcCampoPreciosDivisa + " as divisa_precio, " + lcNoMostrar + " as coste, "
                                                                                                             + lcImporte + " as importe, " + lcImporteDivisa + " as divisa_importe, "
                                                                                                             + lcCampoImportePte + " As importepte, " + lcDivisaImportePte + " As divisa_importepte, d.servidas, d.dto1, d.dto2 ";
            // When series are not broken down, constant placeholder columns are selected instead.
            // The result then always has the numserie and traspasadoserie fields that
            // _DocumentosDesglosadoLineasSeriesLotes reads.
            if (_Opcion_Logico("lDesglosarseries", false))
            {
                lcSql += ", DEPSER.SERIE as NUMSERIE ";
                lcSql += ", (CASE WHEN (DEPSER.TRASPASO = 0) THEN CAST(0 as bit) ELSE CAST(1 as bit) end) as TRASPASADOSERIE ";
            }
            else
            {
                lcSql += ", '' as NUMSERIE, CAST(0 as bit) as TRASPASADOSERIE ";
            }
            // The same placeholder approach applies to lots: an empty lot, zero units and weight,
            // and not transferred.
            if (_Opcion_Logico("lDesglosarlotes", false))
            {
                lcSql += ",LTDEPVE.LOTE as NUMLOTE, LTDEPVE.UNIDADES as UDSLOTE, LTDEPVE.PESO as PESOLOTE ";
                lcSql += ", (CASE WHEN (LTDEPVE.TRASPAS = 0) THEN CAST(0 as bit) ELSE CAST(1 as bit) end) as TRASPASADOLOTE ";
            }
            else
            {
                lcSql += ",'' as NUMLOTE, 0 as UDSLOTE, 0 as PESOLOTE, CAST(0 as bit) as TRASPASADOLOTE ";
            }
            lcSql += ", c.vendedor as vendedor, v.nombre as nombre_vendedor, c.ruta as ruta, cli.provincia as provincia, 0 as importe_vendido, 0 as divisa_importe_vendido  ";
            lcSql += "FROM " + DB.SQLDatabase(DB.DB_GESTION, "c_albdep") + " c inner join " + DB.SQLDatabase(DB.DB_GESTION, "d_albdep") + " d on c.empresa = d.empresa and c.numero=d.numero and c.letra = d.letra " +
                     "inner join " + DB.SQLDatabase(DB.DB_GESTION, "clientes") + " cli on c.cliente = cli.codigo left join " + DB.SQLDatabase(DB.DB_GESTION, "articulo") + " art on d.articulo = art.codigo left join " + DB.SQLDatabase(DB.DB_GESTION, "moneda") + " m ON c.divisa = m.codigo " +
                     "left join " + DB.SQLDatabase(DB.DB_GESTION, "vendedor") + " v ON c.vendedor = v.codigo ";
            // A LEFT JOIN keeps lines without serials in the result as a single row, while a line
            // with N serials yields N rows.
            if (_Opcion_Logico("lDesglosarseries", false))
            {
                lcSql += " LEFT JOIN " + DB.SQLDatabase(DB.DB_GESTION, "DEPSER") + " DEPSER ON C.EMPRESA = DEPSER.EMPRESA AND C.NUMERO = DEPSER.DEPOSITO AND C.LETRA = DEPSER.LETRA AND D.LINIA = DEPSER.LINEA ";
            }
            if (_Opcion_Logico("lDesglosarlotes", false))
            {
                // Lot rows are matched by company, document, letter and line, and only for the
                // period held in wc_any.
                lcSql += " LEFT JOIN " + DB.SQLDatabase(DB.DB_LOTES, "LTDEPVE") + " LTDEPVE ON C.EMPRESA = LTDEPVE.EMPRESA AND C.NUMERO = LTDEPVE.NUMERO AND C.LETRA = LTDEPVE.LETRA " +
                " AND D.LINIA = LTDEPVE.LINIA AND LTDEPVE.PERIODO = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
            }
            // Lines whose description and VAT type are both empty are excluded.
            lcSql += "WHERE " + EW_GLOBAL._Consolida("c.empresa", false, false) + " and (d.definicion <> '' or d.tipo_iva <> '') ";
            // Matches the header's Traspasado flag: 1 keeps only non-transferred deposits, 2 keeps
            // only transferred ones, and 0 adds no condition.
            switch (_Opcion_Entero("nTodosPendientesTr", 0))
            {
                case 1:
                    lcSql += " And c.Traspasado=" + DB.SQLFalse() + " ";
                    break;
                case 2:
                    lcSql += " And c.Traspasado=" + DB.SQLTrue() + " ";
                    break;
                case 0:
                    break;
            }
            lcSql += lcSqlWhere;
            lcSql += _MostrarComentarios(lcSqlWhereArticulo);
            DB.SQLExecEjer(lcSql, ref ldtResult, _Ejercicios);
            ldtResult = _FiltrarComentarios(ldtResult);
            return ldtResult;
        }

        /// <summary>
        /// Opens the deposit or customer behind a report row, chosen by tcKeyNavigate. Any other
        /// key does nothing.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            string lcDocumento = Convert.ToString(trRow["documento"]);
            string lcLetra = Convert.ToString(trRow["letra"]);
            string lcCliente = Convert.ToString(trRow["cliente"]);

            // Line-mode rows can carry their keys in the titulo columns. These are used when the
            // plain columns are blank, and the number is right-aligned to 10 characters (e.g.
            // "123" becomes seven spaces + "123").
            if (_Opcion_Logico("lMostrarlineas", false))
            {
                if (string.IsNullOrWhiteSpace(lcLetra))
                    lcLetra = Convert.ToString(trRow["titulo"]);
                if (string.IsNullOrWhiteSpace(lcDocumento))
                    lcDocumento = Convert.ToString(trRow["titulo1"]).PadLeft(10);
                if (string.IsNullOrWhiteSpace(lcCliente))
                    lcCliente = Convert.ToString(trRow["titulo3"]);
            }

            switch (tcKeyNavigate)
            {
                case "Depósitos":
                    // Both the company and the document number are needed to open a deposit;
                    // otherwise an error box is shown.
                    if (!string.IsNullOrWhiteSpace(_lcEmpresa) && !string.IsNullOrWhiteSpace(lcDocumento))
                    {
                        _Navegar(Clases.Listados.Pantalla.Depositos, new List<string> { _lcEmpresa, lcDocumento, lcLetra });
                    }
                    else
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un número de documento.", "Ver documento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case "Clientes":
                    if (!string.IsNullOrWhiteSpace(lcCliente))
                    {
                        _Navegar(Clases.Listados.Pantalla.Clientes, new List<string> { lcCliente });
                    }
                    else
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un código de cliente.", "Ver cliente", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Sums units, served units, amounts and pending amounts per group. The foreign-currency
        /// amount columns are summed only when a specific currency is in use.
        /// </summary>
        protected override DataTable _Desglosado_Documento_EjecutarAgrupacion(DataTable ldtResult, List<string> lcGroupBy)
        {
            if (hayQueUsarDivisaEspecifica())
            {
                ldtResult = ldtResult.__Agrupar(lcGroupBy, "", new List<string>() { "unidades", "servidas", "importe", "divisa_importe", "importepte", "divisa_importepte" }, true, true, 4);
            }
            else
            {
                ldtResult = ldtResult.__Agrupar(lcGroupBy, "", new List<string>() { "unidades", "servidas", "importe", "importepte" }, true, true, 4);
            }
            return ldtResult;
        }

        /// <summary>
        /// Returns false when the control is not present, so optional controls never block
        /// validation.
        /// </summary>
        private bool checkboxMarcado(string tcNombreControl)
        {
            return diccionarioControlesOpciones.ContainsKey(tcNombreControl) && ((ewcheckbox)diccionarioControlesOpciones[tcNombreControl]).Checked;
        }

        /// <summary>
        /// The lot label follows configuration in this order: "partida" when wl_torbetro is set,
        /// otherwise the lot module's own definition when that module is active, otherwise "lote".
        /// The result is always lower-cased and trimmed.
        /// </summary>
        private string getNombreLotes()
        {
            string lcNombreLote = "Lote";
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                lcNombreLote = "Partida";
            }
            else if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                lcNombreLote = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion;
            }
            return lcNombreLote.ToLower().Trim();
        }
    }
}
