/*
 * Builds and prints payment receipts from the PREVI_CL prevision records that match the listing
 * filters. _Process runs ObtenerRecibos, which fills a detail table (one row per prevision) and a
 * table grouped by customer. Unless the run is a scheduled task, _Process then lets the user pick
 * rows and print settings in a form, and passes the selected detail rows to ImprimirRecibo.
 * ImprimirRecibo prints each row on its own or as one combined document, and marks each one as
 * printed. The private properties below carry the print settings between these steps.
 */
namespace brinoria.listados.Procesos {
    using brinoria.cliente;
    using brinoria.db;
    using brinoria.docsven.Forms;
    using brinoria.ewbase;
    using brinoria.global;
    using brinoria.interficies;
    using brinoria.interficies.Diccionario;
    using brinoria.listados.Clases;
    using brinoria.objetos;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class EmisionRecibos : Clases.Procesos {
        /// <summary>
        /// Print settings set in _Process from the options and replaced by the form's values only
        /// when the form is accepted. _Printer, _ExportarRecibos, _PathExp and _FormatoExportacion
        /// are set only by the form, so scheduled runs keep their initial values.
        /// </summary>
        private brinoria.cliente.DocPrintRecibo.TipoRecibo _TipoRecibo { get; set; }
        private bool _UnReciboPagina { get; set; }
        private int _NumeroCopias { get; set; }
        private bool _ExportarRecibos { get; set; }
        private string _PathExp { get; set; } = "";
        private DocPrint.eFormato_exportacion _FormatoExportacion { get; set; }

        private string _Printer { get; set; } = "";

        /// <summary>
        /// Establecemos los valores por defecto de los controles.
        /// </summary>
        /// <param name="toControlsFiltros"></param>
        /// <param name="toControlsOpciones"></param>
        public override void
            _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
                              Dictionary<string, object> toControlsOpciones = null) {
            _CerrarForm = false;
            // The options dictionary must hold a nudValornumerico control. The default null
            // argument would fail at this indexer, and a control of another type fails the cast.
            ewnumericupdown nup = (ewnumericupdown)toControlsOpciones["nudValornumerico"];
            nup.DecimalPlaces = 0;
            nup.Minimum = 0;
            nup.Maximum = 100;
            nup.Size = new Size(72, 22);
            // The configured recibos value becomes the default shown, as a whole number.
            // NumericUpDown throws if Value falls outside the 0 to 100 range set just above.
            nup.Value = Convert.ToInt32( EW_GLOBAL._diccionarioCfgFact.GetValue("recibos"));
        }

        // Método a ejecutar 
        public override bool _Process() {
            DataTable ldtAgrupado = new DataTable();
            DataTable ldtDetallado = new DataTable();
            bool ok = false;
            // If the query fails, the ref table is never reassigned and stays the empty table
            // created here, so the else branch also reports that there are no receipts.
            if (ObtenerRecibos(ref ldtAgrupado, ref ldtDetallado) && ldtAgrupado.Rows.Count > 0) {
                // 1 selects Cuota and 2 selects LetraCanvio. Any other value, including 0, gives
                // Normal.
                switch (_Opcion_Entero("nNormalCuotaLetrad")) {
                    case 1:
                        this._TipoRecibo = DocPrintRecibo.TipoRecibo.Cuota;
                        break;
                    case 2:
                        this._TipoRecibo = DocPrintRecibo.TipoRecibo.LetraCanvio;
                        break;
                    default:
                        this._TipoRecibo = DocPrintRecibo.TipoRecibo.Normal;
                        break;
                }

                this._UnReciboPagina = _Opcion_Logico("lImprimirunrecibopo");
                this._NumeroCopias = _Opcion_Entero("nValornumerico");

                // With no form, every detail row keeps the Sel default of true and the option
                // values are used as they stand.
                if (!this._EjecucionTareaProgramada) {
                    this._ShowDocumentos(ref ldtAgrupado, ref ldtDetallado);
                }

                // Commits the edits made in the form before the rows are filtered on the boolean
                // sel column.
                ldtDetallado.AcceptChanges();
                // A cancelled form clears every sel flag, so nothing prints and ok stays false.
                if (ldtDetallado.Select("sel").Count() > 0) {
                    ok = this.ImprimirRecibo(ldtDetallado);
                }
            } else if (ldtAgrupado.Rows.Count == 0) {
                _Error_Message = "No hay recibos según los filtros seleccionados.";
            }

            return ok;
        }

        /// <summary>
        /// Read once when the object is built. It decides whether _getFiltroFacturas filters on the
        /// first two characters of prev.factura.
        /// </summary>
        bool _lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

        /// <summary>
        /// Obtiene los recibos en función de los filtros seleccionados
        /// </summary>
        /// <returns></returns>
        private bool ObtenerRecibos(ref DataTable tdtAgrupado, ref DataTable tdtDetallado) {
            string strsql = string.Empty;
            string filtro = string.Empty;
            string todb = string.Empty;
            // Unless the lImprimirrecibosenn option is on, receipts with a negative amount are
            // left out.
            string lsInyNoEmImporteNeg = _Opcion_Logico("lImprimirrecibosenn") ? "" : " And prev.importe >= 0 ";
            int lnTodosSINo = _Opcion_Entero("nTodosSiNocombo");
            // 0 applies no filter, 1 keeps only rows with impreso = 'S', and any other value keeps
            // rows whose flag is not 'S'.
            string filtroImpreso = lnTodosSINo == 0 ? "" : " And prev.impreso " + (lnTodosSINo == 1 ? " = " : "<>") + " 'S'";
            string lsImpreso = $"MAX({DB.SQLIif("prev.impreso = 'S'", "'Sí'", "'No'")})";
            // For cash customers (Contado = 1), the name comes from the CONTADO row when one
            // exists, otherwise from the customer record.
            string lsMaxNomCliEscalar = $"MAX({DB.SQLIif("coalesce(cli.Contado,0) = 1", "coalesce(con.nombre,cli.nombre)", "cli.nombre")})";

            filtro = _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "prev", "emision");

            filtro += _getFiltroFacturas() + Environment.NewLine;

            filtro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cliente, "prev", "cliente");
            filtro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.FPago, "prev", "f_pago");
            filtro += _DivisaConfig.ObtenerFiltroDivisa("divisa", "prev");

            // The six GROUP BY columns identify one prevision. The left join to C_ALBVEN can match
            // several rows per invoice, so every other column is wrapped in MAX to collapse them.
            // mascara is always an empty string.
            strsql = "Select prev.empresa, prev.periodo, prev.factura, prev.orden, prev.impagado, prev.pendiente, " +
                     "max(prev.vencim) as vencim, max(prev.emision) as emision, max(prev.importe) as importe, max(prev.importediv) as importediv, max(prev.cliente) as cliente, " + lsMaxNomCliEscalar + " as nomcli, " +
                     "max(prev.num_banco) as num_banco, max(prev.f_pago) as fpag, coalesce(max(fp.nombre),'') as nombre_fpag, " +
                     "max(prev.divisa) as divisa, max(" + Divisa._ObtenerSqlDivisa("m", "") + ") as divisaabrev, " +
                     "max(m.total) as mtotal, max('') as mascara, max(" + DB.SQLIif("coalesce(cli.contado,0) = 1", "coalesce(con.cif,'')", "''") + ") as cifcontado, " + lsImpreso + " as impreso ";

            // CONTADO is reached only through the invoice's delivery note and only for tipo 7. The
            // WHERE clause keeps the current company and rows with impagado = 0.
            todb = " From " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " prev " +
                   " Inner Join " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli " +
                   " On prev.cliente = cli.codigo " +
                   " Left Join " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c On c.Empresa=prev.Empresa And c.factura=prev.factura " +
                   " Left Join " + DB.SQLDatabase("GESTION", "CONTADO") + " con On con.tipo = 7 and con.Empresa = c.Empresa And con.Numero = c.Numero And con.Letra = c.Letra " +
                   " Left Join " + DB.SQLDatabase("GESTION", "FPAG") + " fp " +
                   " On prev.f_pago = fp.codigo " +
                   " Left Join " + DB.SQLDatabase("GESTION", "MONEDA") + " m" +
                   "  ON prev.divisa = m.codigo " +
                   " Where prev.empresa=" + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + " " + filtro + " And prev.impagado = 0 " + lsInyNoEmImporteNeg + filtroImpreso;

            strsql = strsql + todb + " GROUP BY prev.empresa, prev.periodo, prev.factura, prev.orden, prev.impagado, prev.pendiente " +
                     " ORDER BY prev.empresa, prev.periodo, prev.factura, prev.orden, prev.impagado, prev.pendiente ";

            bool ok = DB.SQLExec(strsql, ref tdtDetallado);
            if (ok) {
                // A column added with a DefaultValue is filled in for rows already in the table,
                // so every fetched receipt starts selected.
                DataColumn Col = new DataColumn("Sel", typeof(bool));
                Col.DefaultValue = true;
                tdtDetallado.Columns.Add(Col);
                // Groups by customer and by cash CIF, so cash sales under one customer code split
                // per CIF, and the CIF is appended to the name in brackets. Two rows for one
                // customer with importe 10 and 15.5 and a blank CIF become one row with importe
                // 25.5. sel is true when any row in the group is true, because true is the maximum
                // of a bool. Rows are ordered by the displayed name.
                tdtAgrupado = (from detalle in tdtDetallado.AsEnumerable()
                               group detalle by new {
                                   cliente = detalle.Field<string>("cliente"),
                                   cifcontado = detalle.Field<string>("cifcontado").Trim()
                               } into Agrup
                               select new {
                                   Agrup.Key.cliente,
                                   cifcontado = Agrup.Key.cifcontado.Trim(),
                                   nomcli = Agrup.Max(max => max.Field<string>("nomcli").Trim() + (!string.IsNullOrWhiteSpace(Agrup.Key.cifcontado) ? " (" + Agrup.Key.cifcontado.Trim() + ")" : "")),
                                   importe = Agrup.Sum(max => max.Field<decimal>("importe")),
                                   sel = Agrup.Max(max => max.Field<bool>("sel"))
                               } into c
                               orderby c.nomcli
                               select c).__CopyToDataTable();
            }

            return ok;
        }

        /// <summary>
        /// Builds the invoice part of the WHERE clause. Without series, only the standard factura
        /// filter applies.
        /// </summary>
        private string _getFiltroFacturas() {
            string localFiltro = string.Empty;
            if (_lSerFact) {
                // The factura filter is skipped when FacturaUnico is present but blank.
                if (!_Filtros.ContainsKey("FacturaUnico") || !string.IsNullOrWhiteSpace(Convert.ToString(_Filtros["FacturaUnico"]).Trim())) {
                    // It is also skipped when FacturaUnico has 10 characters and everything after
                    // the first two is blank, for example two letters followed by eight spaces.
                    // Such a value carries no invoice number.
                    if (!(_Filtros.ContainsKey("FacturaUnico") && Convert.ToString(_Filtros["FacturaUnico"]).Length == 10 && string.IsNullOrWhiteSpace(Convert.ToString(_Filtros["FacturaUnico"]).Substring(2).Trim()))) {
                        localFiltro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Factura, "prev", "factura");
                    }
                }

                // Letter filters compare the first two characters of prev.factura, each value
                // passed through DB.SQLString.
                if (_Filtros.ContainsKey("LetraUnico")) {
                    localFiltro += " AND SUBSTRING(prev.factura, 1, 2) = " + DB.SQLString(Convert.ToString(_Filtros["LetraUnico"]));
                }

                if (_Filtros.ContainsKey("LetraDesde")) {
                    localFiltro += " And SUBSTRING(prev.factura, 1, 2) >= " + DB.SQLString(Convert.ToString(_Filtros["LetraDesde"]));
                }

                if (_Filtros.ContainsKey("LetraHasta")) {
                    localFiltro += " And SUBSTRING(prev.factura, 1, 2) <= " + DB.SQLString(Convert.ToString(_Filtros["LetraHasta"]));
                }

                // For the list [AB, CD], this appends " And ( SUBSTRING(...) = AB OR
                // SUBSTRING(...) = CD)", with each value quoted by DB.SQLString. The closing
                // bracket is added only after the loop, and only when the list is non-empty.
                if (_Filtros.ContainsKey("LetraLista") && ((List<string>)_Filtros["LetraLista"]).Count > 0) {
                    int lnAuxiliar = 0;
                    foreach (string factura in ((List<string>)_Filtros["LetraLista"])) {
                        if (lnAuxiliar == 0) {
                            localFiltro += " And (";
                        } else {
                            localFiltro += " OR ";
                        }

                        localFiltro += " SUBSTRING(prev.factura, 1, 2) = " + DB.SQLString(factura);
                        lnAuxiliar++;
                    }

                    localFiltro += ")";
                }
            } else {
                localFiltro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Factura, "prev", "factura");
            }

            return localFiltro;
        }

        /// <summary>
        /// Imprime anuncio de cobro
        /// </summary>
        /// <param name="ldtResultado">Conjunto de datos sobre el que <b>putilizar</b> </param>
        /// <returns></returns>
        private bool ImprimirRecibo(DataTable ldtResultado) {
            // ok is never set to false below, so the method returns true whenever it finishes
            // without an exception.
            bool ok = true;
            int lnProgres = 0;
            int cont = 0;
            string nombreRecibo;

            // Collects the previsions when they are printed together as one document rather than
            // one per page.
            MultiDocPrint<PrevisionCobro> __Recibo = new MultiDocPrint<PrevisionCobro>();
            DocPrintRecibo.TipoRecibo lTipoRecibo;
            // nombreRecibo becomes the prefix of the export file name in combined mode.
            switch (_TipoRecibo) {
                case DocPrintRecibo.TipoRecibo.Cuota:
                    lTipoRecibo = DocPrintRecibo.TipoRecibo.Cuota;
                    __Recibo._ReportTitlePreview = "Cuotas";
                    __Recibo._Nombre = "Cuotas";
                    nombreRecibo = __Recibo._Nombre.ToUpper();
                    break;
                case DocPrintRecibo.TipoRecibo.LetraCanvio:
                    lTipoRecibo = DocPrintRecibo.TipoRecibo.LetraCanvio;
                    __Recibo._ReportTitlePreview = "Letras de canvio";
                    __Recibo._Nombre = "Letras de canvio";
                    nombreRecibo = "LETRAS";
                    break;
                default:
                    lTipoRecibo = DocPrintRecibo.TipoRecibo.Normal;
                    __Recibo._ReportTitlePreview = "Recibos";
                    __Recibo._Nombre = "Recibos";
                    nombreRecibo = __Recibo._Nombre.ToUpper();
                    break;
            }



            // Spreads progress over 99 points. With 3 selected rows the step is 33, reported as
            // 33, 66 and 99. Convert.ToInt32 rounds each product, so with 7 rows the fourth report
            // is 57 (56.57 rounded).
            decimal lnIncrementCompte = ldtResultado.Select("sel").Count() > 0 ? 99.0m / ldtResultado.Select("sel").Count() : 0;
            // Observers get OnStart once, OnNext once per selected row and OnCompleted at the end.
            _lisObservadores.ForEach(loEle => loEle.OnStart());

            foreach (DataRow FilLin in ldtResultado.Select("sel")) {
                cont++;
                lnProgres = Convert.ToInt32(cont * lnIncrementCompte);
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")));

                // Each prevision is identified by the same six key columns used in the query's
                // GROUP BY.
                PrevisionCobro previ = new PrevisionCobro();
                previ._Empresa = Convert.ToString(FilLin["empresa"]);
                previ._Ejercicio = Convert.ToInt32(FilLin["periodo"]);
                previ._Pendiente = Convert.ToInt32(FilLin["pendiente"]);
                previ._Orden = Convert.ToInt32(FilLin["orden"]);
                previ._Impagado = Convert.ToInt32(FilLin["impagado"]);
                previ._Factura = Convert.ToString(FilLin["factura"]);

                // In one-per-page mode each prevision is printed straight away without a preview,
                // using its own DocPrint settings. The export path is combined with that receipt's
                // own name.
                if (this._UnReciboPagina) {
                    DocPrintPrevisionCobro docPrint = ((DocPrintPrevisionCobro)previ._DocPrint);
                    docPrint._TipoRecibo = lTipoRecibo;
                    docPrint._Numero_Copias = this._NumeroCopias;
                    docPrint._Printer = this._Printer;
                    docPrint._Exportar = _ExportarRecibos;//Indicamos si exportar el recibo actual
                    docPrint._Formato_exportacion = _FormatoExportacion;
                    docPrint._Ruta_Fichero = System.IO.Path.Combine(_PathExp, docPrint._Recibo._Nombre);
                    docPrint._Vista_Preliminar = false;
                    previ._Print(false);
                } else {
                    __Recibo._Items.Add(previ);
                }

                // Only previsions not already marked 'S' are saved. The flag is saved in the loop,
                // so in combined mode it is written before the batch print runs.
                if (previ._Impreso != "S") {
                    previ._Impreso = "S";
                    previ._Save();
                }
            }

            // Combined mode sends every collected prevision in one print job. The file name is the
            // receipt name plus a timestamp, where hh is a 12-hour hour.
            if (!this._UnReciboPagina) {
                DocPrintPrevisionCobro docPrint = ((DocPrintPrevisionCobro)(__Recibo._DocPrint));
                docPrint._TipoRecibo = lTipoRecibo;
                docPrint._Printer = this._Printer;
                __Recibo._Printer = this._Printer;
                __Recibo._Numero_Copias = this._NumeroCopias;
                __Recibo._Exportar = _ExportarRecibos;//Indicamos si exportar el documento actual
                __Recibo._Formato_exportacion = _FormatoExportacion;
                __Recibo._Ruta_Fichero = System.IO.Path.Combine(_PathExp, nombreRecibo + "_" + DateTime.Now.ToString("yyyyMMddhhmmss"));
                __Recibo._Print();
            }

            _lisObservadores.ForEach(loEle => loEle.OnCompleted());

            return ok;
        }

        /// <summary>
        /// Función que pinta el formulario de emisión rápida de anuncio de cobro en función de los filtros.
        /// </summary>
        /// <param name="tdtAgrupado">La tabla de datos agrupada por cliente.</param>
        /// <param name="tdtDetalle">La tabla de datos con el detalle de recibos.</param> 
        /// <returns>True si se acepta el formulario; en caso contrario, false.</returns>
        protected virtual bool _ShowDocumentos(ref DataTable tdtAgrupado, ref DataTable tdtDetalle) {
            // The form receives both tables and the current settings as its defaults.
            frmEmisionRecibos ofrmEmisionRecibos = new frmEmisionRecibos(tdtAgrupado, tdtDetalle);
            ofrmEmisionRecibos._TipoRecibo = this._TipoRecibo;
            ofrmEmisionRecibos._UnReciboPagina = this._UnReciboPagina;
            ofrmEmisionRecibos._NumeroCopias = this._NumeroCopias;

            // The form's tables are copied back through the ref parameters whatever the dialog
            // result. This replaces the tables the caller passed in.
            DialogResult ar = ofrmEmisionRecibos.ShowDialog();
            tdtAgrupado = ofrmEmisionRecibos._Clientes.Copy();
            tdtDetalle = ofrmEmisionRecibos._Recibos.Copy();

            // Only an accepted form updates the settings, including the printer and export options
            // that the print step reads.
            if (ar == DialogResult.OK) {
                _TipoRecibo = ofrmEmisionRecibos._TipoRecibo;
                _UnReciboPagina = ofrmEmisionRecibos._UnReciboPagina;
                _NumeroCopias = ofrmEmisionRecibos._NumeroCopias;
                _Printer = ofrmEmisionRecibos._Printer;
                _ExportarRecibos = ofrmEmisionRecibos._Exportar;
                _PathExp = ofrmEmisionRecibos._PathExp;
                _FormatoExportacion = ofrmEmisionRecibos._FormatoExportacion;
            } else {
                // _Process ignores the return value, so clearing every sel flag in both tables is
                // what stops printing after a cancel.
                tdtAgrupado.Select().ToList().ForEach(lin => lin["sel"] = false);
                tdtDetalle.Select().ToList().ForEach(lin => lin["sel"] = false);
                return false;
            }
            return true;
        }
    }
}
