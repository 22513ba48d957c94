/*
 * Backs a listing that either prints documents in bulk or changes their "printed" mark, depending
 * on the option nImprimirMarcardes. The document type picked in a combo drives everything else.
 * Derived classes supply the SQL for each type through _GetSQLPorTipoDocumento, and this class
 * sets up the captions, widths, hidden columns and the single navigation button. _NavigateChecks
 * sends the rows to printing or to _MarcarDocumentos. Marking keeps only rows whose checkbox
 * differs from IMPRESO, runs _ExecuteUpdate on a ProcessBar worker, and then
 * _ResultadoActualizacion shows the result and refreshes the listing. _SetDefaultValues wires the
 * combo; until it runs, assigning _TipoDocumento only stores the value.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.docscompra;
using brinoria.docventatpv;
using brinoria.formul.Classes;
using brinoria.functions;
using brinoria.global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.listados.Listados
{
    public abstract partial class ImpresionMasivaDocumentos:brinoria.listados.Clases.Listados
    {

        /// <summary>
        /// Created anew for each marking run in _MarcarDocumentos. While it is null, _isCancel
        /// reports false and _ExecuteUpdate skips all gauge and result updates.
        /// </summary>
        private ProcessBar _oProcessBar;
        /// <summary>
        /// Null means no type is chosen yet; the switches in _MarcarDocumentos and _ExecuteUpdate
        /// then fall to their default branch.
        /// </summary>
        private eTipoDocumento? _eTipoDocumento;
        /// <summary>
        /// Assigned only in _SetDefaultValues. Before that, setting _TipoDocumento cannot move the
        /// combo selection.
        /// </summary>
        private ewcombobox _oComboTipoDoc;

        /// <summary>
        /// Filter controls received by _SetDefaultValues, kept after the first
        /// _TipoDocumentoChanged call, because the combo's change handler passes no filter
        /// dictionary.
        /// </summary>
        protected Dictionary<string, object> _oControlsFiltrosTmp;

        /// <summary>
        /// An option value of 0, which is also the fallback when the option is absent, means
        /// printing; any other value means toggling the printed mark. This mode decides the
        /// navigation button, the hidden IMPRESO column, the checkbox caption and the result of
        /// _NoValidarRegistrosSeleccionados.
        /// </summary>
        protected Accion _Accion
        {
            get
            {
                if (_Opcion_Entero("nImprimirMarcardes", 0) == 0)
                {
                    return Accion.Imprimir;
                }
                else
                {
                    return Accion.MarcarDesMarcar;
                }
            }
        }

        public bool _FacturaE
        {
            get;
            set;
        }
        #region Variables abstractas (o propiedades)

        /// <summary>
        /// Gesitón del cambio de tipo de documento
        /// </summary>
        /// <param name="toCombo">Control de tipo combobox con el evento asociado</param>
        protected abstract void _TipoDocumentoChanged(ewcombobox toCombo, Dictionary<string, object> toControlsFiltros = null);


        /// <summary>
        /// Recupera el nombre del combo de selección del tipo de documento
        /// </summary>
        public abstract string _NombreComboTipoDocumento { get; }

        /// <summary>
        /// Recupera la consulta SQL según el tipo de documento
        /// </summary>
        protected abstract string _GetSQLPorTipoDocumento();

        #endregion

        #region Propiedades

        /// <summary>
        /// Read once per row in _ExecuteUpdate. It is true only while a ProcessBar exists and
        /// reports a pending cancellation.
        /// </summary>
        private bool _isCancel
        {
            get
            {
                return _oProcessBar != null ? _oProcessBar._CancellationPending : false;
            }
        }

        /// <summary>
        /// Tipo de documento a seleccionar
        /// </summary>
        public eTipoDocumento? _TipoDocumento
        {
            get
            {
                return this._eTipoDocumento;
            }
            set
            {
                // Assigning the value that is already current does nothing, so the combo is not
                // reselected and no change event is raised again.
                if (this._eTipoDocumento != value)
                {
                    this._eTipoDocumento = value;

                    if (this._oComboTipoDoc != null)
                    {
                        // Compares each lowercased item text with fixed Spanish captions, where
                        // sale and purchase variants share one item: PedidoCompra and PedidoVenta
                        // both select "pedido". If no item matches, for example after the deposit
                        // entry was removed, SelectedIndex keeps its old value. Changing
                        // SelectedIndex can raise SelectedIndexChanged, and the handler then calls
                        // _TipoDocumentoChanged.
                        for (int i = 0; i < this._oComboTipoDoc.Items.Count; i++)
                        {
                            string nombreItemcombo = this._oComboTipoDoc.Items[i].ToString().ToLower();
                            if (nombreItemcombo == "ticket" && this._TipoDocumento == eTipoDocumento.Ticket)
                            {
                                this._oComboTipoDoc.SelectedIndex = i;
                                break;
                            }

                            if (nombreItemcombo == "depósito" &&
                                (this._TipoDocumento == eTipoDocumento.DepositoVenta || this._TipoDocumento == eTipoDocumento.DepositoCompra))
                            {
                                this._oComboTipoDoc.SelectedIndex = i;
                                break;
                            }

                            if (nombreItemcombo == "propuesta" && this._TipoDocumento == eTipoDocumento.PropuestaCompra)
                            {
                                this._oComboTipoDoc.SelectedIndex = i;
                                break;
                            }

                            if (nombreItemcombo == "presupuesto" && this._TipoDocumento == eTipoDocumento.PresupuestoVenta)
                            {
                                this._oComboTipoDoc.SelectedIndex = i;
                                break;
                            }

                            if (nombreItemcombo == "pedido" &&
                                (this._TipoDocumento == eTipoDocumento.PedidoVenta || this._TipoDocumento == eTipoDocumento.PedidoCompra))
                            {
                                this._oComboTipoDoc.SelectedIndex = i;
                                break;
                            }

                            if (nombreItemcombo == "albarán" &&
                                (this._TipoDocumento == eTipoDocumento.AlbaranVenta || this._TipoDocumento == eTipoDocumento.AlbaranCompra))
                            {
                                this._oComboTipoDoc.SelectedIndex = i;
                                break;
                            }

                            if (nombreItemcombo == "factura" &&
                                (this._TipoDocumento == eTipoDocumento.FacturaVenta || this._TipoDocumento == eTipoDocumento.FacturaCompra))
                            {
                                this._oComboTipoDoc.SelectedIndex = i;
                                break;
                            }                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The filter for the current document type is handed to _SetFiltro only when base
        /// validation succeeds. The result of the base check is returned unchanged.
        /// </summary>
        public override bool _Valid()
        {
            bool lbValid = base._Valid();

            if (lbValid)
            {
                this._SetFiltro(this._TipoDocumento); 
            }
              
            return lbValid;
        }

        /// <summary>
        /// Whatever map is passed in, the base always receives this fixed map of lower-case column
        /// names to captions. For example, both "numero" and "factura" appear as "documento".
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            base._SetColumnCaptions(new Dictionary<string, string>()
            {
                {"fecha_fac","fecha"},
                {"letra","serie"},
                {"numero","documento"},
                {"factura","documento"},
                {"fraesi","factura electrónica"}
            });
        }

        /// <summary>
        /// As with the captions, the argument is not used and the base always gets these widths,
        /// keyed by upper-case column names. "nombre" is missing here because _DataTable sets it to
        /// fill the remaining width.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldTranslate = new Dictionary<string, int>()
            {
                {"NUMERO",70},
                {"FECHA_FAC",80},
                {"FECHA",80},
                {"CLIENTE",100},
                {"PROVEEDOR",100},
                {"NOMBRE",150},
                {"CANCELADO",60},
                {"TRASPASADO",60},
                {"ACEPTADO",60},
                {"IMPRESO",60},
                {"FRAESI",200}
            };

            base._SetColumnWidth(ldTranslate);
        }

        /// <summary>
        /// Returns true only in mark mode, where the checkbox states are the input rather than a
        /// selection to validate.
        /// </summary>
        public override bool _NoValidarRegistrosSeleccionados(string tcClave)
        {
            return this._Accion == Accion.MarcarDesMarcar;
        }

        /// <summary>
        /// Both dictionaries are read without a null check, so the caller must pass non-null ones.
        /// Each control is touched only when its key is present.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("cmbSiNoTodoscombo"))
                ((ewcombobox)toControlsOpciones["cmbSiNoTodoscombo"]).SelectedIndex = 1;//Todos

            if (toControlsOpciones.ContainsKey(this._NombreComboTipoDocumento))
            {
                ewcombobox loCombo = (ewcombobox)toControlsOpciones[this._NombreComboTipoDocumento];

                // When the global wl_depositos is false, the item at position 1 is removed. This
                // happens before the handler is attached, so the removal raises no call to
                // _TipoDocumentoChanged.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")))
                {
                    loCombo.Items.RemoveAt(1);
                }

                // The handler is attached first, then _TipoDocumentoChanged is called directly
                // with the filters to set up the initial type. _oComboTipoDoc is stored last, so
                // only later assignments to _TipoDocumento sync the combo.
                loCombo.SelectedIndexChanged += ImpresionMasivaDocumentos_SelectedIndexChanged;
                this._TipoDocumentoChanged(loCombo, toControlsFiltros);
                this._oControlsFiltrosTmp = toControlsFiltros;
                this._oComboTipoDoc = loCombo;
            }

            bool lbInfAdiPerzo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_inf_adi"));

            if (toControlsOpciones.ContainsKey("btOpcionesDefectoCamposAdic"))
                ((ewbutton)toControlsOpciones["btOpcionesDefectoCamposAdic"]).Visible = false;

            // The "from" date is set to today, formatted with EW_GLOBAL._CustomFormatDate, but
            // only when FUNCTIONS._Fecha_Ejercicio accepts today's date.
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
                if (FUNCTIONS._Fecha_Ejercicio(DateTime.Now, true, false))
                    ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"])._Desde = System.Convert.ToString(System.DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
        }

        /// <summary>
        /// A list passed in gets IDIOMA, EMAIL and EMPRESA added to it. A new list made when null
        /// is passed holds only IDIOMA and EMAIL, so EMPRESA stays visible in that case.
        /// </summary>
        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            if (toListColumsNoVisibles != null)
            {
                toListColumsNoVisibles.Add("IDIOMA");
                toListColumsNoVisibles.Add("EMAIL");
                toListColumsNoVisibles.Add("EMPRESA");
            }
            else
            {
                toListColumsNoVisibles = new List<string>() { "IDIOMA", "EMAIL" };
            }

            // In mark mode the checkbox column already shows the printed state under the caption
            // "Impreso", so the IMPRESO column is hidden.
            if (this._Accion == Accion.MarcarDesMarcar)
                toListColumsNoVisibles.Add("IMPRESO");

            base._SetVisibilityColumns(toListColumsNoVisibles);
        }

        /// <summary>
        /// Raised by the combo wired in _SetDefaultValues. It passes no filter dictionary, so
        /// _TipoDocumentoChanged gets its default null.
        /// </summary>
        private void ImpresionMasivaDocumentos_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this._TipoDocumentoChanged((ewcombobox)sender);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Runs the derived class's SQL for the current type into a new table. The ContainsKey
        /// checks stop the same extended property from being added twice to a table that already
        /// carries it.
        /// </summary>
        public override DataTable _DataTable() 
        {
            DataTable loTbl = new DataTable();
            DB.SQLExec(this._GetSQLPorTipoDocumento(),ref loTbl);

            if (loTbl != null)
            {
                if (loTbl.Columns.Contains("nombre") && !loTbl.Columns["nombre"].ExtendedProperties.ContainsKey("AutoSizeMode"))
                {
                    // Makes the "nombre" column fill the remaining grid width, which is why
                    // _SetColumnWidth gives it no fixed width.
                    loTbl.Columns["nombre"].ExtendedProperties.Add("AutoSizeMode", DataGridViewAutoSizeColumnMode.Fill);
                }

                if (this._Accion == Accion.MarcarDesMarcar && loTbl.Columns.Contains("checkselec") && !loTbl.Columns["checkselec"].ExtendedProperties.ContainsKey("CheckSelecCaption"))
                {
                    // Labels the selection checkbox "Impreso" in mark mode, so ticking it means
                    // "mark as printed" and unticking means "mark as not printed".
                    loTbl.Columns["checkselec"].ExtendedProperties.Add("CheckSelecCaption", "Impreso");
                }
            }

            return loTbl;
        }

        /// <summary>
        /// Exactly one button per mode. Its key, "Imprimir" or "Marcar", must match a case in
        /// _NavigateChecks.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get {

                if (this._Accion == Accion.Imprimir)
                    return new Dictionary<string, string>() { { "Imprimir", "Imprimir documentos seleccionados" } };
                else
                    return new Dictionary<string, string>() { { "Marcar", "Modificar marcas de documento impreso." } };
            }
        }

        /// <summary>
        /// Any key other than "Imprimir" or "Marcar" is ignored without effect.
        /// </summary>
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            switch (tcKeyNavigate)
            {
                case "Imprimir":
                    this._ImprimirDocumentos(trRowList);
                    break;
                case "Marcar":
                    this._MarcarDocumentos(trRowList);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Gets the rows from _NavigateChecks and shows a message instead of starting work when
        /// nothing has changed.
        /// </summary>
        protected virtual void _MarcarDocumentos(DataRow[] trRowList)
        {
            string lcTipoDocumentos;
            // Keeps only rows whose checkbox differs from IMPRESO. A row with CheckSelec true and
            // IMPRESO false will be marked printed, one with false and true will be unmarked, and
            // rows whose two values are equal are skipped.
            DataRow[] loList = trRowList.Where(loRow => Convert.ToBoolean(loRow["CheckSelec"]) != Convert.ToBoolean(loRow["IMPRESO"])).ToArray();

            if (loList.Length > 0)
            {
                // Picks the plural label used in the progress title and the result message. A null
                // or unlisted type falls back to "albaranes de venta".
                switch (this._TipoDocumento)
                {
                    case eTipoDocumento.AlbaranVenta:
                        lcTipoDocumentos = "albaranes de venta";
                        break;
                    case eTipoDocumento.Ticket:
                        lcTipoDocumentos = "tickets de venta";
                        break;
                    case eTipoDocumento.PedidoVenta:
                        lcTipoDocumentos = "pedidos de venta";
                        break;
                    case eTipoDocumento.PresupuestoVenta:
                        lcTipoDocumentos = "presupuestos de venta";
                        break;
                    case eTipoDocumento.DepositoVenta:
                        lcTipoDocumentos = "depósitos de venta";
                        break;
                    case eTipoDocumento.FacturaVenta:
                        lcTipoDocumentos = "facturas de venta";
                        break;

                    case eTipoDocumento.AlbaranCompra:
                        lcTipoDocumentos = "albaranes de compra";
                        break;
                    case eTipoDocumento.FacturaCompra:
                        lcTipoDocumentos = "facturas de compra";
                        break;
                    case eTipoDocumento.PedidoCompra:
                        lcTipoDocumentos = "pedidos de compra";
                        break;
                    case eTipoDocumento.PropuestaCompra:
                        lcTipoDocumentos = "propuestas de compra";
                        break;
                    case eTipoDocumento.DepositoCompra:
                        lcTipoDocumentos = "depósitos de compra";
                        break;

                    default:
                        lcTipoDocumentos = "albaranes de venta";
                        break;
                }

                // Both delegates are attached before _Start. The worker runs _ExecuteUpdate on the
                // changed rows, and the completion delegate passes the _Result string that
                // _ExecuteUpdate leaves behind to _ResultadoActualizacion.
                this._oProcessBar = new ProcessBar(true, String.Format("Actualizando {0}", lcTipoDocumentos));
                this._oProcessBar._Delegar_Work += (() => { this._ExecuteUpdate(lcTipoDocumentos, loList); });
                this._oProcessBar._Delegar_OnCompleteWork += (() => { this._ResultadoActualizacion((String)this._oProcessBar._Result); });
                this._oProcessBar._Start();
            }
            else
            {
                FUNCTIONS._MessageBox("No hay ningún cambio en los documentos.", "Selección", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// After the message, the listing is refreshed so the IMPRESO column shows the new marks.
        /// </summary>
        private void _ResultadoActualizacion(string tcResult)
        {
            FUNCTIONS._MessageBox(tcResult, "Actualización", MessageBoxButtons.OK, MessageBoxIcon.Information);

            this._FormListadoResultados._ImprimirExportarRefreshListado();
        }

        /// <summary>
        /// Gets the plural label and the changed rows from _MarcarDocumentos. It creates one
        /// document object for the type and reuses it for every row, clearing it with
        /// _DescargarDatos before each load.
        /// </summary>
        protected void _ExecuteUpdate(string lcTipoDocumentos, DataRow[] trRowList)
        {
            dynamic loDocumento;
            String lcDoc, lcSerie, lcEmpresa, lcTipoDocumento, lcValue;
            Int32 lnRowActual = 1, lnTotal = trRowList.Length;
            List<string> laErrores = new List<string>();
            if (this._oProcessBar != null)
                this._oProcessBar._SleepTime = 1000;
            // The gauge runs from 0 to the row count. For example, 4 rows give steps 1 to 4,
            // because lnRowActual starts at 1.
            this._oProcessBar?.InitGauge(0, lnTotal, String.Format("Actualizando {0}", lcTipoDocumentos));

            // Chooses the document class and the singular label. AlbaranVenta, Ticket and the
            // default all use obveVanTPV.
            switch (this._TipoDocumento)
            {
                case eTipoDocumento.AlbaranVenta:
                    loDocumento = new obveVanTPV();
                    lcTipoDocumentos = "albaranes de venta";
                    lcTipoDocumento = "albaran de venta";
                    break;
                case eTipoDocumento.Ticket:
                    loDocumento = new obveVanTPV();
                    lcTipoDocumento = "ticket de venta";
                    break;
                case eTipoDocumento.PedidoVenta:
                    loDocumento = new obveVanPED();
                    lcTipoDocumento = "pedido de venta";
                    break;
                case eTipoDocumento.PresupuestoVenta:
                    loDocumento = new obveVanPRESUP();
                    lcTipoDocumento = "presupuesto de venta";
                    break;
                case eTipoDocumento.DepositoVenta:
                    loDocumento = new obveVanDEPOSITO();
                    lcTipoDocumento = "depósito de venta";
                    break;
                case eTipoDocumento.FacturaVenta:
                    loDocumento = new obveVanFRA();
                    lcTipoDocumento = "factura de venta";
                    break;

                case eTipoDocumento.AlbaranCompra:
                    loDocumento = new ewDocCompraALBARAN();
                    lcTipoDocumento = "albaran de compra";
                    break;
                case eTipoDocumento.FacturaCompra:
                    loDocumento = new ewDocCompraFACTURA();
                    lcTipoDocumento = "factura de compra";
                    break;
                case eTipoDocumento.PedidoCompra:
                    loDocumento = new ewDocCompraPEDIDO();
                    lcTipoDocumento = "pedido de compra";
                    break;
                case eTipoDocumento.PropuestaCompra:
                    loDocumento = new ewDocCompraPROPUESTA();
                    lcTipoDocumento = "propuesta de compra";
                    break;
                case eTipoDocumento.DepositoCompra:
                    loDocumento = new ewDocCompraDEPOSITO();
                    lcTipoDocumento = "depósito de compra";
                    break;

                default:
                    loDocumento = new obveVanTPV();
                    lcTipoDocumento = "albaran de venta";
                    break;
            }
            bool lbSave = true;

            // After a cancellation, the rest of the loop only clears the document and skips each
            // remaining row.
            foreach (DataRow loRow in trRowList)
            {
                loDocumento._DescargarDatos(); //Limpiar 
                if (!_isCancel)
                {
                    
                    lcEmpresa = Convert.ToString(loRow["EMPRESA"]);
                    // Builds the load key and the progress text for each type. Sale documents use
                    // NUMERO plus LETRA as the series, so LETRA "A" and NUMERO "15" show as
                    // "pedido de venta (A15)". FacturaVenta uses FACTURA with an empty series, and
                    // purchase documents use the PROVEEDOR column as the series.
                    switch (this._TipoDocumento)
                    {
                        case eTipoDocumento.AlbaranVenta:
                        case eTipoDocumento.Ticket:
                        case eTipoDocumento.PedidoVenta:
                        case eTipoDocumento.PresupuestoVenta:
                        case eTipoDocumento.DepositoVenta:
                            lcDoc = Convert.ToString(loRow["NUMERO"]);
                            lcSerie = Convert.ToString(loRow["LETRA"]);
                            lcValue = string.Format("{0} ({1}{2})", lcTipoDocumento, lcSerie, lcDoc);
                            break;
                        case eTipoDocumento.FacturaVenta:
                            lcDoc = Convert.ToString(loRow["FACTURA"]);
                            lcSerie = "";
                            lcValue = string.Format("{0} ({1})", lcTipoDocumento, loRow["FACTURA"]);
                            break;
                        case eTipoDocumento.FacturaCompra:
                            lcDoc = Convert.ToString(loRow["FACTURA"]);
                            lcSerie = Convert.ToString(loRow["PROVEEDOR"]);
                            lcValue = string.Format("{0} ({1})", lcTipoDocumento, loRow["FACTURA"]);
                            break;
                        case eTipoDocumento.AlbaranCompra:
                        case eTipoDocumento.PedidoCompra:
                        case eTipoDocumento.PropuestaCompra:
                        case eTipoDocumento.DepositoCompra:
                            lcDoc = Convert.ToString(loRow["NUMERO"]);
                            lcSerie = Convert.ToString(loRow["PROVEEDOR"]);
                            lcValue = string.Format("{0} ({1})", lcTipoDocumento, loRow["NUMERO"]);
                            break;
                        default:
                            lcDoc = string.Empty; lcSerie = string.Empty; lcValue = string.Empty;
                            break;
                    }

                    // The post-increment numbers the first row 1, which matches the gauge range
                    // set above.
                    this._oProcessBar?.UpdateGauge(lnRowActual++, string.Format("{0} {1}","Actualizando ", lcValue));

                    //Cargar documento
                    if (this._DocumentLoad(ref loDocumento, lcDoc, lcSerie, lcEmpresa))
                    {
                        // Runs only when _DocumentLoad, which takes the document by ref, loads it.
                        // A row that fails to load is skipped without an error entry. A ticked row
                        // calls _Printed and an unticked one calls _UnPrinted.
                        bool lbOk = Convert.ToBoolean(loRow["CheckSelec"]) ? loDocumento._Printed() : loDocumento._UnPrinted();
                        // A single failure turns the final message into the error text. Each
                        // failure is listed as series followed by number, for example "A15".
                        lbSave &= lbOk;
                        if (!lbOk)
                            laErrores.Add(string.Format("{0}{1}", lcSerie, lcDoc));
                    }
                }
            }
            // On success the count comes from trRowList.Length: 3 rows give "Se han actualizado 3
            // albaranes de venta", while 1 row uses the singular label. _ResultadoActualizacion
            // reads this result.
            if (this._oProcessBar != null)
            {
                    if (lbSave)
                        this._oProcessBar._Result = trRowList.Length > 1 ? string.Format("Se han actualizado {0} {1}", trRowList.Length, lcTipoDocumentos) : string.Format("Se ha actualizado {0} {1}", trRowList.Length, lcTipoDocumento);
                    else
                        this._oProcessBar._Result = string.Format("Se ha producido un error al actualizar los datos. ({0})," ,string.Join(",", laErrores));
            }          
        }
    }
}
