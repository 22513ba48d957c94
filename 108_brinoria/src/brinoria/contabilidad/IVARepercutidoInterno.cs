/*
 * Builds an output VAT book listing on top of IVARepercutido, whose grand total is labelled as
 * internal self-charged invoices. It narrows the inherited query with its own filters, adds
 * supplier and country columns plus a countries join, then reshapes, orders and totals the result
 * rows. Once the results form is shown, it wires a CheckSelec column on the grid that stays
 * unchecked for rows without a cuenta. The Imprimir navigation button sends the checked rows to
 * _ImprimirDocumentos, which asks for print settings and runs _ExecutePrint under a ProcessBar.
 * That bar, held in _oProcessBar, is also what _isCancel reads to stop the loop.
 */
using brinoria.empresa;
using brinoria.formul.Classes;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using System.Threading;
using System.IO;
using brinoria.enumerations;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Each override below replaces one step of the inherited listing; steps not overridden keep
    /// the base behaviour.
    /// </summary>
    public class IVARepercutidoInterno : IVARepercutido
    {
        /// <summary>
        /// Set only after printing is confirmed in _ImprimirDocumentos; while it is null, _isCancel
        /// reads as not cancelled.
        /// </summary>
        private ProcessBar _oProcessBar;
        private bool _isCancel
        {
            get
            {
                return _oProcessBar != null && _oProcessBar._CancellationPending;
            }
        }

        public IVARepercutidoInterno() : base()
        {
            // Runs after the base constructor, so this value replaces whatever book identifier the
            // base set.
            _cLibro = "repercutidoInterno";
        }

        /// <summary>
        /// The base fills its defaults first, then both date filters are narrowed to the current
        /// working period from _dtPeriodosFechas. toControlsFiltros is read without a null check,
        /// so it must be non-null here despite its default.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsFiltros.ContainsKey("txtPeriodoDesdeHasta"))
            {
                string lcPeriodoTrabajo = _PeriodoTrabajoActual(_dtPeriodosFechas);

                txtPeriodoDesdeHasta loPeriodoDesdeHasta = (txtPeriodoDesdeHasta)toControlsFiltros["txtPeriodoDesdeHasta"];

                // From and to are the same period, so the filter starts on a single period.
                loPeriodoDesdeHasta._Desde = lcPeriodoTrabajo;
                loPeriodoDesdeHasta._Hasta = lcPeriodoTrabajo;

                // When _lParti is set and no current period was found, the all-periods flag is
                // cleared.
                if (_lParti && string.IsNullOrEmpty(lcPeriodoTrabajo))
                    loPeriodoDesdeHasta._Todos = false;
            }

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                Dictionary<string, string> lcfechafiltro = _FechaTrabajoActual(_dtPeriodosFechas);

                txtFechaDesdeHasta loFechaDesdeHasta = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];

                // Each pair overwrites the previous one, so only the last from/to pair in the
                // dictionary remains; an empty dictionary leaves the control untouched.
                foreach (KeyValuePair<string, string> ldiccionario in lcfechafiltro)
                {
                    loFechaDesdeHasta._Desde = ldiccionario.Key;
                    loFechaDesdeHasta._Hasta = ldiccionario.Value;
                }
            }
        }

        public override brinoria.formul.Forms.FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }
            set
            {
                base._FormListadoResultados = value;

                // The Shown handler is attached on every assignment of a non-null form; it sets up
                // the CheckSelec behaviour on the grid.
                if (_FormListadoResultados != null)
                    _FormListadoResultados.Shown += new EventHandler(FormListadoResultados_Shown);
            }
        }

        public override string _ReportFile
        {
            get
            {
                return "ivareperinterno.report";
            }
        }

        public override List<string> _ReportColumns 
        {
            get
            {
                List<string> loColumnas = new List<string>();

                // The new list is replaced at once by the base list, so the additions and removals
                // below act on whatever list object the base returns.
                loColumnas = base._ReportColumns;
                
                // nombre_pais is selected in _CamposExtra, and CheckSelec is the selection column
                // handled in the region at the end of the class.
                loColumnas.Add("nombre_pais");
                loColumnas.Add("CheckSelec");

                // The recc, ivacj, fecharecc, imprecc, medio, descripmed, ticketini and ticketfin
                // columns are dropped from this report; List.Remove takes out only the first
                // occurrence of each name.
                if(loColumnas.Contains("recc"))
                    loColumnas.Remove("recc");

                if (loColumnas.Contains("ivacj"))
                    loColumnas.Remove("ivacj");

                if (loColumnas.Contains("fecharecc"))
                    loColumnas.Remove("fecharecc");

                if (loColumnas.Contains("imprecc"))
                    loColumnas.Remove("imprecc");

                if (loColumnas.Contains("medio"))
                    loColumnas.Remove("medio");

                if (loColumnas.Contains("descripmed"))
                    loColumnas.Remove("descripmed");

                if (loColumnas.Contains("ticketini"))
                    loColumnas.Remove("ticketini");

                if (loColumnas.Contains("ticketfin"))
                    loColumnas.Remove("ticketfin");

                return loColumnas;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var loDictionary = new Dictionary<string, string>()
            {
                {"nombre_pais", "@País"}
            };

            // Only the country-name caption is handed to the base; tldTranslate is not passed on.
            base._SetColumnCaptions(loDictionary);
        }

        protected override void OcultarFiltroNoSujetas(Dictionary<string, object> toControlsOpciones = null)
        {
            // The dictionary must hold this key and must not be null, or the lookup throws; the
            // option ends up both hidden and disabled.
            var chk = (ewcheckbox)toControlsOpciones["chIncluirregistrosde"];
            chk.Enabled = chk.Visible = false;
        }

        protected override string _FiltroTipoMovimiento(bool lTablaIvaExen)
        {
            string lcFiltro;

            // When lTablaIvaExen is true, rows are picked by tipoc = 2, otherwise by the
            // comunitari bit; both branches then get the same country filter.
            if (lTablaIvaExen)
            {
                lcFiltro = " AND i.tipoc = 2 ";
            }
            else
            {
                lcFiltro = " AND i.comunitari = cast(1 as bit) ";
            }

            // Built from _Filtros against alias p and column pais, and appended exactly as
            // returned.
            string lcFiltroPais = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Pais, "p", "pais");
            lcFiltro += lcFiltroPais;

            return lcFiltro;
        }

        protected override string _FiltroProveedor(string tcAliasIva)
        {
            // Supplier filter on the codigo column of whichever alias the caller passes.
            return _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Proveedor, tcAliasIva, "codigo");
        }

        protected override string _FiltroFacturas()
        {
            // Invoice-number filter on i.numfra, using the FacturaAutorepercutida filter kind.
            return _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.FacturaAutorepercutida, "i", "numfra");
        }

        protected override void _FiltroRevisar(ref string tcFiltro, bool tlIvaExen = false)
        {
            // Redirects the date filter: the date column in use (i.fechaoper without
            // _lFechaExpedicion, i.fecha with it) becomes i_sop.fecha_asi, or i.fecha if the
            // filter already mentions i.fecha_asi. Example: with _lFechaExpedicion false,
            // "i.fechaoper >= X" becomes "i_sop.fecha_asi >= X". Replace works on substrings, so
            // with _lFechaExpedicion true every text starting with i.fecha is rewritten,
            // i.fechaoper included.
            if ((tcFiltro.Contains("i.fechaoper") && !_lFechaExpedicion) || (tcFiltro.Contains("i.fecha") && _lFechaExpedicion))
            {
                tcFiltro = tcFiltro.Replace((!_lFechaExpedicion) ? "i.fechaoper" : "i.fecha", (!tcFiltro.Contains("i.fecha_asi")) ? "i_sop" + ".fecha_asi" : "i.fecha");
            }
        }

        protected internal override string _CamposExtra()
        {
            // Company country, used when the supplier row has an empty pais.
            string lcPaisEmpresa = EW_GLOBAL._Empresa._Pais;

            // The selected pais falls back to the company country, but nombre_pais comes from the
            // pa join, which matches on pr.pais itself; the fallback code is not looked up for a
            // name.
            string lcCampoPais = ", " + DB.SQLIif("pr.pais != ''", "pr." + "pais", DB.SQLString(lcPaisEmpresa)) + " as pais, pa.nombre as nombre_pais ";
            string lcDireccion = ", pr.direccion ";
            string lcPoblacion = ", pr.poblacion ";
            string lcCodigoPostal = ", pr.codpost as codigo_postal";
            string lcProvincia = ", pr.provincia ";
            // Aliases a, pr and i_sop must be defined by the rest of the query. Every fragment
            // starts with a comma, so the whole string can follow the base select list.
            string lcDivisa = ", " + "a" + ".divisa ";
            string lcCambio = ", " + "a" + ".cambio ";
            string lcFactura = ", " + "a" + ".factura ";
            string lcFechaRecepcion = ", " + "i_sop" + ".fecha as fecha_recepcion ";
            string lcFechaAsiento = ", " + "i_sop" + ".fecha_asi as fecha_asiento ";
            string lcNumRegistroIva = ", " + "i_sop" + ".orden as numero_registro_iva ";


            return lcCampoPais + lcDireccion + lcPoblacion + lcCodigoPostal + lcProvincia + lcDivisa + lcCambio + lcFactura + lcFechaRecepcion + lcFechaAsiento + lcNumRegistroIva;
        }

        protected internal override string _JoinsExtra()
        {
            // The left join keeps rows whose supplier country has no match in COMUNES.PAISES;
            // their nombre_pais is null.
            string lcJoinPaises = "left join " + DB.SQLDatabase("COMUNES", "PAISES") + " pa on " + "pa.codigo = pr." + "pais ";

            return string.Concat(lcJoinPaises, base._JoinsExtra());
        }

        protected internal override void _TotalizarLibro(ref DataTable tdtResult, int tnColTexTo, List<int> toListColumnas, List<int> toListColumnasTotal)
        {
            tdtResult.Columns.Add(new DataColumn("bold", typeof(bool)));
            tdtResult.Columns["bold"].DefaultValue = false;

            tdtResult.Columns.Add(new DataColumn("resumen", typeof(bool)));
            tdtResult.Columns["resumen"].DefaultValue = false;

            // Each column is added before its DefaultValue is set, so rows already in the table
            // hold DBNull; this loop sets them to false explicitly.
            foreach (DataRow loDataRow in tdtResult.Rows)
            {
                loDataRow["resumen"] = false;
                loDataRow["bold"] = false;
            }

            _TotalesTipoIVA(ref tdtResult);

            // Sums toListColumnas into a row labelled in column tnColTexTo. Only rows where recc
            // and ivacj are false and resumen is not true are counted; rows present before
            // _TotalesTipoIVA have resumen false, so they pass.
            tdtResult.__Totalizar(toListColumnas, tnColTexTo, "TOTAL FACTURAS INTERNAS AUTOREPERCUTIDAS", Listados._Operacion_Calculo.Suma, "recc = false AND ivacj = false AND resumen <> true");
        }

        protected internal override void TicketsFacturasOrdenacion(ref DataTable tdtResult)
        {
            // Pillar los datos de tickets
            DataTable ldtTickets = ConsultarTickets();
            // Without ticket data the table is left exactly as it came in: not reshaped and not
            // reordered.
            if (ldtTickets == null)
            {
                return;
            }

            // Muy importante es crear un fila nueva tal cual el esquema de la tabla tickets, sin esto como la query de ivarepercibi
            // no trae nada relacionado con tickets, la consulta con join siguiente dará siempre null en el select EMPRESA
            DataRow ldrTicketVacio = ldtTickets.NewRow();

            // A group join on company plus invoice number against ticket EMPRESA and FACTURA.
            // Because of DefaultIfEmpty it acts as a left outer join, so an invoice with no
            // tickets still yields one pair with the empty ticket row.
            var liniciales =
            from iva in tdtResult.AsEnumerable()
            join tickets in ldtTickets.AsEnumerable() on new { inicial_emp = iva.Field<string>("EMPRESA"), inicial_fact = iva.Field<string>("NUMFRA") } equals new { inicial_emp = tickets.Field<string>("EMPRESA"), inicial_fact = tickets.Field<string>("FACTURA") } into subiva
            select new { iva, enum_tickets = subiva.DefaultIfEmpty(ldrTicketVacio) };

            // Flattening repeats the invoice once per matching ticket row. Two ticket rows give
            // two output rows; none gives one row whose ticket ranges are empty strings, since
            // Field<string> returns null on the empty row and null + null concatenates to "".
            // Default order is invoice number, then ticket company.
            var lclasiva =
            from ticketsiva in liniciales
            from niva in ticketsiva.enum_tickets
            orderby ticketsiva.iva.Field<string>("NUMFRA"), niva.Field<string>("EMPRESA")
            select new
            {
                // Fields are copied from the invoice row, except the two ticket ranges. recargo
                // holds BIMPO when RECARGO is non-zero, else 0, and reequi holds RECARGO: BIMPO
                // 100 with RECARGO 5.20 gives recargo 100 and reequi 5.20. imprecc is kept only
                // when IVACJ is true. COMUNITARI, FECHA_RECEPCION, FECHA_ASIENTO and
                // NUMERO_REGISTRO_IVA fall back to false, DateTime.MinValue or 0; Field<T> calls
                // without such a check expect the column to hold a value.
                empresa = ticketsiva.iva.Field<string>("EMPRESA"),
                numfra = ticketsiva.iva.Field<string>("NUMFRA"),
                numero = ticketsiva.iva.Field<int>("NUMERO"),
                fechaasi = ticketsiva.iva.Field<DateTime>("FECHAASI"),
                fechafact = ticketsiva.iva.Field<DateTime>("FECHAFACT"),
                fechaoper = ticketsiva.iva.Field<DateTime>("FECHAOPER"),
                cif = ticketsiva.iva.Field<string>("CIF"),
                nombre = ticketsiva.iva.Field<string>("NOMBRE"),
                cif_cont = ticketsiva.iva.Field<string>("CIF_CONT"),
                tipo_iva = ticketsiva.iva.Field<string>("TIPO_IVA"),
                bimpo = ticketsiva.iva.Field<decimal>("BIMPO"),
                porcen_iva = ticketsiva.iva.Field<decimal>("PORCEN_IVA"),
                iva = ticketsiva.iva.Field<decimal>("IVA"),
                recargo = ticketsiva.iva.Field<decimal>("RECARGO") != 0 ? ticketsiva.iva.Field<decimal>("BIMPO") : 0,
                porcen_rec = ticketsiva.iva.Field<decimal>("PORCEN_REC"),
                reequi = ticketsiva.iva.Field<decimal>("RECARGO"),
                imptotal = ticketsiva.iva.Field<decimal>("IMPTOTAL"),
                recc = ticketsiva.iva.Field<bool>("RECC"),
                liquidacio = ticketsiva.iva.Field<int>("LIQUIDACIO"),
                ticketinicio = niva.Field<string>("LETRA") + niva.Field<string>("NUM_INI"),
                ticketfinal = niva.Field<string>("LETRA") + niva.Field<string>("NUM_FIN"),
                ivacj = ticketsiva.iva.Field<bool>("IVACJ"),
                fecharecc = ticketsiva.iva.Field<DateTime>("FECHARECC"),
                imprecc = ticketsiva.iva.Field<bool>("IVACJ") ? ticketsiva.iva.Field<decimal>("IMPRECC") : 0,
                medio = ticketsiva.iva.Field<string>("MEDIO"),
                descripmed = ticketsiva.iva.Field<string>("DESCRIPMED"),
                cuenta = ticketsiva.iva.Field<string>("CUENTA"),
                referencia = ticketsiva.iva.Field<string>("REFERENCIA"),
                tiporeg = ticketsiva.iva.Field<string>("TIPOREG"),
                clave = Convert.ToString(ticketsiva.iva.Field<decimal>("TIPO")),
                nombre_iva = ticketsiva.iva.Field<string>("NOMBRE_IVA"),
                no_deducible = ticketsiva.iva.Field<bool>("NO_DEDUCIBLE"),
                nombre_pagador = ticketsiva.iva.Field<string>("NOMBRE_CONT"),
                pais = ticketsiva.iva.Field<string>("PAIS"),
                nombre_pais = ticketsiva.iva.Field<string>("NOMBRE_PAIS"),
                ejercicio = ticketsiva.iva.Field<string>("EJERCICIO"),
                comunitari = ticketsiva.iva.Field<object>("COMUNITARI") != null ? ticketsiva.iva.Field<bool>("COMUNITARI") : false,
                direccion = ticketsiva.iva.Field<string>("DIRECCION"),
                codigo_postal = ticketsiva.iva.Field<string>("CODIGO_POSTAL"),
                poblacion = ticketsiva.iva.Field<string>("POBLACION"),
                provincia = ticketsiva.iva.Field<string>("PROVINCIA"),
                divisa = ticketsiva.iva.Field<string>("DIVISA"),
                cambio = ticketsiva.iva.Field<decimal>("CAMBIO"),
                factura = ticketsiva.iva.Field<string>("FACTURA"),
                fecha_recepcion = ticketsiva.iva.Field<object>("FECHA_RECEPCION") != null && ticketsiva.iva.Field<object>("FECHA_RECEPCION") != System.DBNull.Value ? ticketsiva.iva.Field<DateTime>("FECHA_RECEPCION") : DateTime.MinValue,
                fecha_asiento = ticketsiva.iva.Field<object>("FECHA_ASIENTO") != null && ticketsiva.iva.Field<object>("FECHA_ASIENTO") != System.DBNull.Value ? ticketsiva.iva.Field<DateTime>("FECHA_ASIENTO") : DateTime.MinValue,
                numero_registro_iva = ticketsiva.iva.Field<object>("NUMERO_REGISTRO_IVA") != null && ticketsiva.iva.Field<object>("NUMERO_REGISTRO_IVA") != System.DBNull.Value ? ticketsiva.iva.Field<decimal>("NUMERO_REGISTRO_IVA") : 0.0m,
                operacion = ticketsiva.iva.Field<int>("OPERACION"),
                servicio = ticketsiva.iva.Field<bool>("servicio")
            };

            // Date ordering replaces the default order: by fechafact with _lFechaExpedicion,
            // otherwise by fechaoper, then by invoice number and company.
            if (_lOrdenFecha)
            {
                if (_lFechaExpedicion)
                {
                    lclasiva =
                        from orden in lclasiva
                        orderby orden.fechafact, orden.numfra, orden.empresa
                        select orden;
                }
                else
                {
                    lclasiva =
                        from orden in lclasiva
                        orderby orden.fechaoper, orden.numfra, orden.empresa
                        select orden;
                }
            }

            // The deferred queries run here, and the ref parameter is pointed at the newly built
            // table.
            tdtResult = lclasiva.__CopyToDataTable();
        }

        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            // A single navigation button; its key, Imprimir, is what _NavigateChecks matches.
            get { return new Dictionary<string, string>() { { "Imprimir", "Imprimir documentos seleccionados" } }; }
        }

        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            // Rows with a blank cuenta are removed with DataRow.Delete before printing, and
            // _ExecutePrint skips rows whose state is Detached. The base handler runs afterwards
            // for every key, Imprimir included.
            if (tcKeyNavigate == "Imprimir" && trRowList.Length > 0)
            {
                for (int i = 0; i < trRowList.Count(); i++)
                {
                    if (string.IsNullOrEmpty(trRowList[i]["cuenta"].ToString().Trim()))
                    {
                        trRowList[i].Delete();
                    }
                }

                _ImprimirDocumentos(trRowList);
            }

            base._NavigateChecks(tcKeyNavigate, trRowList);
        }
        
        void _ImprimirDocumentos(DataRow[] trRowList)
        {
            IVARepercutidoInternoAutofactura loFactura = null;
            loFactura = new IVARepercutidoInternoAutofactura();

            // An autofactura instance supplies the print configuration the user edits; the as cast
            // yields null if its _DocPrint is not a DocPrintAutorepercutidas.
            var loDocPrintConfig = loFactura._DocPrint as DocPrintAutorepercutidas;

            //Multiple: se hacen todos los documentos seleccionados
            //Unico: solo los que están filtrados por Navigate
            loDocPrintConfig._ImpresionNormalMultiple = ImpresionNormalMultiple.Multiple;
            // No preview and PDF export format are set before _Show_Print is called.
            loDocPrintConfig._Vista_Preliminar = false;
            loDocPrintConfig._Formato_exportacion = DocPrint.eFormato_exportacion.Pdf;

            // Only when _Show_Print(1) returns true is the ProcessBar created, stored in
            // _oProcessBar for _isCancel and _ExecutePrint, given the work delegate, and started.
            if (loDocPrintConfig._Show_Print(1))//Numero de copias
            {
                _oProcessBar = new ProcessBar(true, "Imprimir autofactura");
                _oProcessBar._Delegar_Work += delegate ()
                {
                    _ExecutePrint(loDocPrintConfig, trRowList);
                };

                _oProcessBar._Start();
            }
            else if(!string.IsNullOrEmpty(loDocPrintConfig._ErrorMessage))
            {
                // Reached on a false return only when the configuration recorded a message;
                // otherwise nothing is shown.
                FUNCTIONS._MessageBox(loDocPrintConfig._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void _ExecutePrint(DocPrintAutorepercutidas toDocPrintConfig, DataRow[] trRowList)
        {
            // lni counts only rows sent to print, so detached rows leave the gauge short: five
            // rows with one detached end the gauge at 4 of 5.
            int lni = 1;
            int lnTotal = trRowList.Length;

            _oProcessBar.InitGauge(0, lnTotal, "Imprimiendo autofacturas");

            foreach (var loRow in trRowList)
            {
                try
                {
                    // After cancellation the loop still visits the remaining rows but does nothing
                    // with them.
                    if (!_isCancel)
                    {
                        if (loRow.RowState == DataRowState.Detached)
                            continue;

                        _oProcessBar.UpdateGauge(lni++, string.Format("{1} autofactura {0} ", loRow["numfra"], toDocPrintConfig._Exportar ? "Exportando" : "Imprimiendo"));

                        var loFactura = new IVARepercutidoInternoAutofactura();
                        // The name is FA plus the invoice number without leading spaces, so numfra
                        // "  123" gives FA123; the name is also used for the export file.
                        loFactura._Nombre = "FA" + loRow["numfra"].ToString().TrimStart();

                        // Settings come from the object _Clonar returns for this invoice's
                        // _DocPrint; the row and the path below are set on that object.
                        var loDocPrintConfig = (DocPrintAutorepercutidas)toDocPrintConfig._Clonar(loFactura._DocPrint as DocPrint);

                        loDocPrintConfig._RowInvoice = loRow;

                        if (loDocPrintConfig._Exportar)
                        {
                            // The export path becomes the configured folder plus the document
                            // name, so folder out and FA123 give out\FA123 on Windows.
                            loDocPrintConfig._Ruta_Fichero = Path.Combine(loDocPrintConfig._Ruta_Fichero, loFactura._Nombre.Trim());
                        }

                        loFactura._DocPrint = loDocPrintConfig;

                        loFactura._DocPrint._Print();
                        // Waits one second after each document before moving to the next row.
                        Thread.Sleep(1000);
                    }
                }
                catch (Exception ex)
                {
                    // A failing row shows its message, and the loop goes on with the next row.
                    MessageBox.Show(ex.Message);
                }
            }
        }






        #region LÓGICA CHECKSELEC
        private void FormListadoResultados_Shown(object sender, EventArgs e)
        {
            // Rows with an empty cuenta get a read-only CheckSelec cell. Table rows are matched to
            // grid rows by position, so this expects the grid to list them in table order at this
            // point.
            gridViewList loGridview = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");

            if (loGridview != null)
            {
                int loIndex = 0;

                foreach (DataRow loRow in ((DataTable)loGridview.DataSource).Rows)
                {
                    if(string.IsNullOrEmpty(loRow["cuenta"].ToString()))
                        loGridview.Rows[loIndex].Cells["CheckSelec"].ReadOnly = true;

                    loIndex++;
                }

                // Attached on each Shown event; together these handlers keep rows without a cuenta
                // unchecked, whichever way the check is set.
                loGridview.CellValueChanged += Grid_CellValueChanged;
                loGridview.CurrentCellDirtyStateChanged += Grid_CurrentCellDirtyStateChanged;
                loGridview.ColumnHeaderMouseClick += Logrid_ColumnHeaderMouseClick;
                loGridview._Event_ToggleSeleccionCheck += Logrid__Event_ToggleSeleccionCheck;
            }
        }

        private void Logrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Any header click reruns the sweep that unchecks rows without a cuenta.
            Logrid__Event_ToggleSeleccionCheck(false);
        }

        /// <summary>
        /// tlEstado is not read: whether the event selects or clears, rows with a blank cuenta end
        /// up unchecked.
        /// </summary>
        private void Logrid__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            gridViewList loGridAsientos = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            int lnColIndexPagar = loGridAsientos.Columns["CheckSelec"].Index;

            for (int i = 0; i < loGridAsientos.Rows.Count; i++)
            {
                if (string.IsNullOrWhiteSpace(Convert.ToString(loGridAsientos.Rows[i].Cells["cuenta"].Value)))
                {
                    loGridAsientos.Rows[i].Cells[lnColIndexPagar].Value = false;
                    // The table row bound to the grid row is unselected too, whatever the grid's
                    // sort order.
                    ((DataRowView)loGridAsientos.Rows[i].DataBoundItem).Row["CheckSelec"] = false;
                }
            }
        }

        private void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            gridViewList loGrid = (gridViewList)sender;
            // Committing at once makes a checkbox click raise CellValueChanged immediately,
            // instead of when the cell loses focus.
            if (loGrid.IsCurrentCellDirty)
            {
                loGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row.
            if (e.RowIndex < 0)
                return;

            gridViewList loGrid = (gridViewList)sender;

            if (loGrid.Columns[e.ColumnIndex] == loGrid.Columns["CheckSelec"])
            {
                if ((DataRowView)loGrid.Rows[e.RowIndex].DataBoundItem != null)
                {
                    // The account is read from the table row bound to the grid row. Rows without
                    // one are forced back to unselected in both the grid and the table.
                    DataRow loBoundRow = ((DataRowView)loGrid.Rows[e.RowIndex].DataBoundItem).Row;
                    string psNroAsi = Convert.ToString(loBoundRow["cuenta"]);
                    // Nothing is reset when the grid has no current cell.
                    if (loGrid.CurrentCell != null && string.IsNullOrWhiteSpace(psNroAsi))
                    {
                        // Only the current cell is reset in the grid; a change to a cell in
                        // another column is undone in the bound row only.
                        if (loGrid.CurrentCell.ColumnIndex == e.ColumnIndex)
                        {
                            loGrid.CurrentCell.Value = false;
                            loGrid.Refresh();
                            loGrid.RefreshEdit();
                        }

                        // The bound row is written only when _ResultadoOriginal has a CheckSelec
                        // column.
                        if (_ResultadoOriginal.Columns.Contains("CheckSelec"))
                        {
                            loBoundRow["CheckSelec"] = false;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
