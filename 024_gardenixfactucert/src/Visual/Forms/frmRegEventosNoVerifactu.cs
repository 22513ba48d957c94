/*
 * Lists event records from the add-on's eventos table in a read-only grid and lets the user open
 * one event, print the list or copy the listed rows' XML files to a chosen folder. The constructor
 * reads global settings into fields, sets default dates and hooks the handlers. Load builds the
 * grid columns, and Shown queries at once only when _MostrarDatosAlEntrar is set; Refrescar
 * queries again. Choosing a period only rewrites the two date pickers, which obtenerDatos reads on
 * the next query. Printing and copying both work on the grid table's DefaultView, and OnClosing
 * removes every handler before clearing the bound tables.
 */
using brinoria.botones.Clases;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.DataAccess.Dto;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using brinoria.db;
using System.Collections.Generic;
using static brinoria.objetos.UserControls.Mantegrid;


namespace gardenix.factucert.Visual.Forms
{
    public partial class frmRegEventosNoVerifactu : FormSalir
    {

        /// <summary>
        /// Set in constructorVarios to a path of the form
        /// server\MODULOS\add-on\group\company\wc_any value, each part trimmed.
        /// </summary>
        private string _cRutaRaizFicherosXml = string.Empty;
        private string _cTerminal = string.Empty;
        /// <summary>
        /// These initializers run before the constructor body, so every global value is read once
        /// when the form is created and kept for its lifetime.
        /// </summary>
        ewMascara _oMascaraImporte = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven);
        string _lcAny = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        string _cMonedaEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private string _cEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Chooses how TxtPeriodo__Codigo_Cambiado parses the period code: a plain number when
        /// false, a two-part "a/b" code when true.
        /// </summary>
        private Boolean _lEjerPartido = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        private Boolean _llSerFact = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        DateTime _dPeriodoIni = System.Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        DateTime _dPeriodoFin = System.Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        /// <summary>
        /// True filters on the single company in _cEmpresa; false builds an OR list from the
        /// wa_consolid array.
        /// </summary>
        private Boolean _lEmpresaNormal = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// Filled from the add-on configuration in constructorVarios and used as the ev.tipoenvio
        /// filter value.
        /// </summary>
        private int _nTipoEnvio;

        /// <summary>
        /// Read only in the Shown handler, so the caller must set it before the form is shown for
        /// the first query to run on entry.
        /// </summary>
        public bool _MostrarDatosAlEntrar { get; set; }

        public frmRegEventosNoVerifactu()
        {
            InitializeComponent();
            // Setup and handler wiring run after InitializeComponent so that every control they
            // touch already exists.
            if (!this.DesignMode)
            {
                constructorVarios();
                programarEventos();
            }
        }

        private void constructorVarios()
        {
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearTareaProgramada = false;
            this._MostrarGestionAccesos = true;
            this._MostrarCrearAccesoDirecto = false;
            this._Pantalla = "REGEVENTNOVERIFACTU";
            this.btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            this.btRefrescar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btImprimir.Image = brinoria.images.Properties.Resources.doc_print;
            this.btImprimir.ImageAlign = ContentAlignment.MiddleLeft;
            // The date range starts as the global period bounds; a period code or manual edits
            // narrow it before a query.
            this.dtFechaDesde.Value = _dPeriodoIni;
            this.dtFechaHasta.Value = _dPeriodoFin;
            // Overrides the designer value of true for this selector.
            this.txtPeriodo._PermitirFiltradoAutomaticoTextoParcial = false;


            this.ewEmpresa.Text = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empnombre1"));
            this.ewEjercicio.Text = _lcAny;

            // Example with parts "srv", add-on "A", group "G1", company "E1" and wc_any "Y1":
            // srv\MODULOS\A\G1\E1\Y1.
            string sRutaBase = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor").ToString().Trim(), "MODULOS");
            sRutaBase = System.IO.Path.Combine(sRutaBase, FACTUCERT._NombreAddOn);
            sRutaBase = System.IO.Path.Combine(sRutaBase, GrupoEmpresa._CodigoGrupoActual().ToString().Trim());
            sRutaBase = System.IO.Path.Combine(sRutaBase, EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
            sRutaBase = System.IO.Path.Combine(sRutaBase, EW_GLOBAL._GetVariable("wc_any").ToString().Trim()); 

            _cRutaRaizFicherosXml = sRutaBase;
            _cTerminal = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
            this._nTipoEnvio= FACTUCERT._FactuCertConfig._EntornoEnvio;
        }

        private void programarEventos()
        {
            // Each of the seven handlers added here has a matching removal in cancelarEventos;
            // keep both lists in step.
            this.btRefrescar.Click += btRefrescar_Click;
            this.btVerEvento.Click += btVerDatosCertif_Click;
            this.Shown += frmRegFactVerifactu_Shown;
            this.Load += frmRegFactVerifactu_Load;
            this.btImprimir._Click_Before += BtImprimir__Click_Before;
            this.txtPeriodo._Codigo_Cambiado += TxtPeriodo__Codigo_Cambiado;
            this.btCopiarFichero.Click += btCopiarFichero_Click;
        }

        private void cancelarEventos()
        {
            this.btRefrescar.Click -= btRefrescar_Click;
            this.btVerEvento.Click -= btVerDatosCertif_Click;
            this.Load -= frmRegFactVerifactu_Load;
            this.Shown -= frmRegFactVerifactu_Shown;
            this.btImprimir._Click_Before -= BtImprimir__Click_Before;
            this.txtPeriodo._Codigo_Cambiado -= TxtPeriodo__Codigo_Cambiado;
            this.btCopiarFichero.Click -= btCopiarFichero_Click;
        }

        /// <summary>
        /// Setting tlOk to false stops the print when nothing has been queried yet. Otherwise the
        /// print table becomes a copy of the grid's DefaultView, so only rows that pass its current
        /// filter are printed, in view order.
        /// </summary>
        private void BtImprimir__Click_Before(ref bool tlOk)
        {
            if (!(this.ewgridDatos.DataSource is System.Data.DataTable))
            {
                tlOk = false;
                return;
            }
            this.btImprimir._DataTable = ((System.Data.DataTable)this.ewgridDatos.DataSource).DefaultView.ToTable();
        }

        /// <summary>
        /// Handlers are removed first so that no event fires while the print and grid tables are
        /// being cleared.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            cancelarEventos();

            if ((this.btImprimir != null) && (this.btImprimir._DataTable != null))
            {
                this.btImprimir._DataTable.Clear();
                this.btImprimir._DataTable = null;
                this.btImprimir = null;
            }

            if (this.ewgridDatos != null && this.ewgridDatos.DataSource != null && this.ewgridDatos.DataSource is DataTable)
            {
                ((DataTable)this.ewgridDatos.DataSource).Clear();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Works from the current cell's row. The bound item is a DataRowView because the grid
        /// source is a DataTable, and guid_id is read from the underlying row even though no grid
        /// column shows it.
        /// </summary>
        private void btVerDatosCertif_Click(object sender, EventArgs e)
        {
            if (this.ewgridDatos.CurrentCell == null || this.ewgridDatos.CurrentCell.RowIndex < 0)
            {
                return;
            }

            string sGuid = Convert.ToString(((System.Data.DataRowView)this.ewgridDatos.Rows[this.ewgridDatos.CurrentCell.RowIndex].DataBoundItem).Row["guid_id"]);

            if (string.IsNullOrWhiteSpace(sGuid))
            {
                FUNCTIONS._MessageBox("No se ha detectado el GUID_ID del evento.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            // The detail form is opened modally for the selected event's GUID; the list is not
            // requeried when it closes.
            EventosDTO oEventosDTO = new EventosDTO(sGuid);
            frmEventoNoVerifactu oForm = new frmEventoNoVerifactu(oEventosDTO);
            oForm._ShowDialog();
        }

        private void frmRegFactVerifactu_Load(object sender, EventArgs e)
        {
            // Columns are built on Load, before Shown can bind data, so the first binding already
            // uses these columns.
            configurarGrid();
        }

        private void frmRegFactVerifactu_Shown(object sender, EventArgs e)
        {
            // With the flag off the grid stays empty until Refrescar is pressed.
            if (this._MostrarDatosAlEntrar)
            {
                obtenerDatos();
            }

            this.btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            this.btRefrescar.ImageAlign = ContentAlignment.MiddleLeft;

            // Places the print and exit buttons on the same row and at the same height as
            // btVerEvento, and aligns the print button with the grid's left edge.
            this.btImprimir.Top = this.btVerEvento.Top;
            this.btImprimir.Left = this.ewgridDatos.Left;
            this.btImprimir.Height = this.btVerEvento.Height;
            this.btImprimir.Image = brinoria.images.Properties.Resources.doc_print;

            this.btSalir1.Top = this.btVerEvento.Top;
            this.btSalir1.Height = this.btVerEvento.Height;
        }

        private void configurarGrid()
        {
            this.ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridDatos.ReadOnly = true;
            // With auto generation off only the five columns below appear; the other query
            // columns, such as guid_id, stay reachable through the bound rows.
            this.ewgridDatos.AutoGenerateColumns = false;
            this.ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.ewgridDatos.AllowUserToAddRows = false;
            this.ewgridDatos.AllowUserToDeleteRows = false;

            // Clearing first keeps the column set from being added twice if this method runs
            // again.
            this.ewgridDatos.Columns.Clear();

            ewDataGridViewTextBoxColumn tDGTBFecha = new ewDataGridViewTextBoxColumn();
            tDGTBFecha.Name = "Fecha";
            // Each DataPropertyName must match a column alias produced by the query in
            // obtenerDatos.
            tDGTBFecha.DataPropertyName = "Fecha";
            tDGTBFecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tDGTBFecha.HeaderText = "Fecha";
            tDGTBFecha.ValueType = typeof(String);
            tDGTBFecha.Visible = true;
            tDGTBFecha._NoParar = false;
            tDGTBFecha.ReadOnly = true;
            tDGTBFecha.Width = 80;
            this.ewgridDatos.Columns.Add(tDGTBFecha);

            ewDataGridViewTextBoxColumn tDGTBHora = new ewDataGridViewTextBoxColumn();
            tDGTBHora.Name = "Hora";
            tDGTBHora.DataPropertyName = "Hora";
            tDGTBHora.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            tDGTBHora.HeaderText = "Hora";
            tDGTBHora.ValueType = typeof(String);
            tDGTBHora.Visible = true;
            tDGTBHora._NoParar = false;
            tDGTBHora.ReadOnly = true;
            tDGTBHora.Width = 100;
            this.ewgridDatos.Columns.Add(tDGTBHora);

            ewDataGridViewTextBoxColumn tDGTBTerminal = new ewDataGridViewTextBoxColumn();
            tDGTBTerminal.Name = "Terminal";
            tDGTBTerminal.DataPropertyName = "Terminal";
            tDGTBTerminal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            tDGTBTerminal.HeaderText = "Terminal";
            tDGTBTerminal.ValueType = typeof(String);
            tDGTBTerminal.Visible = true;
            tDGTBTerminal._NoParar = false;
            tDGTBTerminal.ReadOnly = true;
            tDGTBTerminal.Width = 150;
            this.ewgridDatos.Columns.Add(tDGTBTerminal);

            ewDataGridViewTextBoxColumn tDGTBDescrip = new ewDataGridViewTextBoxColumn();
            // Named TipoEvento but bound to descrip, which revisarDescripcionesEventos fills as
            // code plus text.
            tDGTBDescrip.Name = "TipoEvento";
            tDGTBDescrip.DataPropertyName = "Descrip";
            tDGTBDescrip.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            tDGTBDescrip.HeaderText = "Tipo de evento";
            tDGTBDescrip.ValueType = typeof(String);
            tDGTBDescrip.Visible = true;
            tDGTBDescrip._NoParar = false;
            tDGTBDescrip.ReadOnly = true;
            // Fill makes this column take whatever width the fixed-width columns leave.
            tDGTBDescrip.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ewgridDatos.Columns.Add(tDGTBDescrip);
            
            ewDataGridViewTextBoxColumn tDGTBXml = new ewDataGridViewTextBoxColumn();
            tDGTBXml.Name = "Xml";
            tDGTBXml.DataPropertyName = "Xml";
            tDGTBXml.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            tDGTBXml.HeaderText = "Xml";
            tDGTBXml.ValueType = typeof(String);
            // Hidden column holding the file name; CopiarFichero reads the same value from the
            // bound row rather than from this column.
            tDGTBXml.Visible = false;
            tDGTBXml._NoParar = false;
            tDGTBXml.ReadOnly = true;
            tDGTBXml.Width = 100;
            this.ewgridDatos.Columns.Add(tDGTBXml);

            this.ewgridDatos._FiltrarPorColumna = true;
        }

        /// <summary>
        /// Builds five parameterized WHERE parts (company, wc_any value, terminal, sending type,
        /// dates), joins them with "and", runs the query and binds the result.
        /// </summary>
        private void obtenerDatos()
        {
            DataTable tdtDatos = new DataTable();
            string lcOrderBy = string.Empty;
            string lcWhereConsolidacion = string.Empty;
            string lcWhereEjercicio = string.Empty;
            string lcWhereFecha = string.Empty;
            string lcWhereTipoRegistro = string.Empty;
            string lcWhereTerminal = string.Empty;

            DateTime dtFechaDesde = this.dtFechaDesde.Value;
            DateTime dtFechaHasta = this.dtFechaHasta.Value;

            List<DB.QueryParams> oLstParams = new List<DB.QueryParams>();

            if (_lEmpresaNormal)
            {
                oLstParams.Add(new DB.QueryParams("@empresa", _cEmpresa, System.Data.SqlDbType.Char));
                lcWhereConsolidacion = "ev.empresa = @empresa";
            }
            else // Si es consolidada
            {
                // One parameter per consolidated company. With three companies the clause becomes
                // "(ev.empresa = @empresaparam0 or ev.empresa = @empresaparam1 or ev.empresa =
                // @empresaparam2)" after the trailing four-character " or " is cut.
                String[] oWaConsolid = ((string[])(EW_GLOBAL._GetVariable("wa_consolid")));
                lcWhereConsolidacion = "(";
                for (int i = 0; i < oWaConsolid.Length; i++)
                {
                    oLstParams.Add(new DB.QueryParams("@empresaparam" + i.ToString().Trim() + "", oWaConsolid[i].ToString(), System.Data.SqlDbType.Char));
                    lcWhereConsolidacion = lcWhereConsolidacion + "ev.empresa = @empresaparam" + i.ToString().Trim() + " or ";
                }
                if (lcWhereConsolidacion.EndsWith(" or "))
                {
                    lcWhereConsolidacion = lcWhereConsolidacion.Substring(0, lcWhereConsolidacion.Length - 4);
                }
                lcWhereConsolidacion = lcWhereConsolidacion + ")";
            }

            oLstParams.Add(new DB.QueryParams("@ejercicio", _lcAny, System.Data.SqlDbType.Char));
            lcWhereEjercicio = "ev.ejercicio = @ejercicio";

            // Both sides are compared as dates, so every record on the end day is included
            // whatever its time.
            oLstParams.Add(new DB.QueryParams("@fechainicial", dtFechaDesde.ToShortDateString(), System.Data.SqlDbType.DateTime));
            oLstParams.Add(new DB.QueryParams("@fechafinal", dtFechaHasta.ToShortDateString(), System.Data.SqlDbType.DateTime));
            lcWhereFecha = "cast(ev.fechareg as date) >= @fechainicial" + " and " + "cast(ev.fechareg as date) <= @fechafinal";

            // Only events of this workstation's terminal are listed.
            oLstParams.Add(new DB.QueryParams("@terminal", this._cTerminal, System.Data.SqlDbType.Char));
            lcWhereTerminal = " ev.terminal = @terminal";

            oLstParams.Add(new DB.QueryParams("@tipoenvio", this._nTipoEnvio.ToString(), System.Data.SqlDbType.Int));
            lcWhereTipoRegistro = " ev.tipoenvio = @tipoenvio";

            // Despite its name this string is the select list. space(150) makes an empty descrip
            // column to fill later. hora keeps the first eight characters of the time text, for
            // example "09:05:07", then a space and husohora.
            lcOrderBy = @"ev.empresa, ev.guid_emp, ev.terminal, ev.tipoevento, space(150) as descrip, ev.detalle, 
                            ev.encadena, 
                            ev.huella, ev.firma, 
                            ev.fechareg as fechahora,                            
                            cast(ev.fechareg as date) as fecha, 
                            substring(cast(cast(ev.fechareg as time) as varchar),1,8)+' '+ev.husohora as hora, 
                            ev.husohora, ev.guid_id, ev.xml ";

            // Rows come back ordered by terminal, guid_emp, timestamp and time zone.
            DB.SQLExecParams(@"Select " + lcOrderBy + @" 
                       From " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "eventos") + @" ev 
                       where " + lcWhereConsolidacion + @" and 
                       " + lcWhereEjercicio + @" and 
                       " + lcWhereTerminal + @" and 
                       " + lcWhereTipoRegistro + @" and 
                       " + lcWhereFecha + @" " + @" Order by terminal, guid_emp, fechahora, husohora Asc", ref tdtDatos, oLstParams);

            // Descriptions are written into the table before binding, so the grid never shows the
            // blank descrip values.
            revisarDescripcionesEventos(ref tdtDatos);

            this.ewgridDatos.DataSource = tdtDatos;

            ((System.Data.DataTable)this.ewgridDatos.DataSource).DefaultView.ToTable();

            // Gives the print button the unfiltered table and the current date range; the print
            // handler later swaps in the filtered view.
            configurarImpresion(tdtDatos);
        }

        /// <summary>
        /// For each row descrip becomes tipoevento, a hyphen and the text returned by the add-on
        /// helper; for code "03" that is "03-" followed by its text.
        /// </summary>
        private void revisarDescripcionesEventos(ref System.Data.DataTable ldtDatos)
        {
            string lcTipoEvento = string.Empty;
            string lcDescrip = string.Empty;

            foreach (DataRow odr in ldtDatos.Rows)
            {
                lcTipoEvento = Convert.ToString(odr["tipoevento"]);
                lcDescrip = FunctionsFactuCert._ObtenerDescripcionEventoNoVerifactu(lcTipoEvento);

                odr["descrip"] = lcTipoEvento + "-" + lcDescrip;
            }
        }

        /// <summary>
        /// Replaces the designer's report settings with the events report as a list. The wc_fechas
        /// filter shows the range as "from - to" in short date format.
        /// </summary>
        private void configurarImpresion(System.Data.DataTable tdtRegistros)
        {

            this.btImprimir._Filtros.Clear();
            this.btImprimir._Filtros.Add("wc_fechas", this.dtFechaDesde.Value.ToShortDateString() + " - " + this.dtFechaHasta.Value.ToShortDateString());
            this.btImprimir._Report = "registroseventos.report";
            this.btImprimir._DataTable = tdtRegistros;
            this.btImprimir._TipoReport = Report.TipoReport.Lista;
            this.btImprimir._Modulo = "FACTUCERT";
        }

        /// <summary>
        /// An empty code is ignored. Otherwise the IVA periods of the company are loaded and
        /// searched for the chosen one.
        /// </summary>
        private void TxtPeriodo__Codigo_Cambiado()
        {
            if (string.IsNullOrWhiteSpace(this.txtPeriodo._Codigo))
            {
                return;
            }

            var oPeriodos = new brinoria.contabilidad.Clases.PeriodosIva(_cEmpresa);

            oPeriodos._Load();

            brinoria.contabilidad.Clases.Periodo oPeriodoSeleccionado = null;

            // Here the code is a plain period number; a non-numeric code makes Convert.ToInt32
            // throw.
            if (!_lEjerPartido)
            {
                var lPeriodoSel = Convert.ToInt32(this.txtPeriodo._Codigo);

                oPeriodoSeleccionado = oPeriodos._Items.Where(x => x._Periodo == lPeriodoSel).FirstOrDefault();
            }
            else
            {
                // A split-year code is "a/b", where 2000 is added to a for the year and b is the
                // period. "5/2" gives year 2005, period 2, and any code without exactly two parts
                // matches nothing.
                string[] lcValores = this.txtPeriodo._Codigo.Split('/');

                if (lcValores.Length == 2)
                {
                    var lEjercicioSel = Convert.ToInt32(2000 + Convert.ToInt32(lcValores[0]));
                    var lPeriodoSel = Convert.ToInt32(lcValores[1]);

                    oPeriodoSeleccionado = oPeriodos._Items.Where(x => x._Ejercicio == lEjercicioSel && x._Periodo == lPeriodoSel).FirstOrDefault();
                }
            }

            // When no period matches, the dates stay as they were. The grid is not requeried here
            // either way, so Refrescar must be pressed.
            if (oPeriodoSeleccionado != null)
            {
                this.dtFechaDesde.Value = Convert.ToDateTime(oPeriodoSeleccionado._FechaIniReper);
                this.dtFechaHasta.Value = Convert.ToDateTime(oPeriodoSeleccionado._FechaFinalReper);
            }

            oPeriodos = null;
            oPeriodoSeleccionado = null;

        }

        /// <summary>
        /// Queries first, then resets the pickers, scrolls to and selects the first row when there
        /// is one, and moves focus to the grid.
        /// </summary>
        private void btRefrescar_Click(object sender, EventArgs e)
        {
            obtenerDatos();
            this.dtFechaDesde.Initialize();
            this.dtFechaHasta.Initialize();
            if (this.ewgridDatos.Rows.Count > 0)
            {
                this.ewgridDatos.FirstDisplayedScrollingRowIndex = 0;
                this.ewgridDatos.Rows[0].Selected = true;
            }

            this.ewgridDatos.Focus();
        }

        
        /// <summary>
        /// Counts rows in the grid's current view, so a column filter that hides every row leads to
        /// the warning instead of the copy dialog.
        /// </summary>
        private void btCopiarFichero_Click(object sender, EventArgs e)
        {
            if ((this.ewgridDatos != null) && (this.ewgridDatos.DataSource != null) &&
                (this.ewgridDatos.DataSource as System.Data.DataTable).DefaultView.ToTable().Rows.Count > 0)
            {
                // Same folder layout as the one built in constructorVarios.
                string sRutaBase = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor").ToString().Trim(), "MODULOS");
                sRutaBase = System.IO.Path.Combine(sRutaBase, FACTUCERT._NombreAddOn);
                sRutaBase = System.IO.Path.Combine(sRutaBase, GrupoEmpresa._CodigoGrupoActual().ToString().Trim());
                sRutaBase = System.IO.Path.Combine(sRutaBase, EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
                sRutaBase = System.IO.Path.Combine(sRutaBase, EW_GLOBAL._GetVariable("wc_any").ToString().Trim());

                CopiarFichero(sRutaBase, this.dtFechaDesde.Value, this.dtFechaHasta.Value);
            }
            else
            {
                FUNCTIONS._MessageBox("No hay registros de eventos para copiar sus ficheros.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Source files are taken from the eventos subfolder of the root path. Nothing is copied
        /// unless the dialog returns OK with a non-blank destination.
        /// </summary>
        private void CopiarFichero(string _cRutaRaizFicherosXml, DateTime dtFechaDesde, DateTime dtFechaHasta)
        {
            string lcRutaOrigen = System.IO.Path.Combine(_cRutaRaizFicherosXml, "eventos");

            frmCopiarXmlRegCertVerifactu loFrm = new frmCopiarXmlRegCertVerifactu();

            loFrm.Text = "Copiar XML de registros de eventos";
            loFrm._Informacion = "Indique la ruta para copiar los ficheros XML de los registros de eventos filtrados.";
            loFrm._PanelAgrupacion = "Copiar XML de registros de eventos ";
            loFrm._InformacionRutaSeleccion = "Ruta para copiar los ficheros XML de los registros de eventos.";

            if (loFrm.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(loFrm._Ruta))
                {
                    DataRow roPrimeraFila = null;
                    DataRow roUltimaFila = null;
                    // Rows are walked in DefaultView order, so only rows that pass the grid filter
                    // are copied.
                    var loView = ((DataTable)this.ewgridDatos.DataSource).DefaultView;
                    int lnNumeroDeEventoExportados = 0;

                    if (loView.Count > 0)
                    {
                        // The first row is the first row of the view even when it has no file
                        // name; the last row is the last one actually copied and stays null if
                        // none is.
                        roPrimeraFila = loView[0].Row;
                    }

                    foreach (DataRowView odtv in loView)
                    {
                        string lcFileName = odtv["Xml"].ToString();

                        if (!string.IsNullOrWhiteSpace(lcFileName))
                        {
                            // Each file is copied as soon as its row is read. A file that cannot
                            // be read or copied is skipped and not counted.
                            try
                            {
                                RealizarCopiarFichero(lcFileName, lcRutaOrigen, loFrm._Ruta);
                            }
                            catch (System.IO.IOException)
                            {
                                continue;
                            }
                            lnNumeroDeEventoExportados++;
                            roUltimaFila = odtv.Row;
                        }
                    }

                    // The export event is recorded only when these configuration flags allow it.
                    // It is recorded even when no file was copied, with a count of zero.
                    if (FACTUCERT._FactuCertConfig._SistemaCertificacionRequerido && (!FACTUCERT._FactuCertConfig._BajaNV))
                    {
                        Dictionary<string, object> loArgumentos = new Dictionary<string, object>()
                            {
                                { "FechaInicial", dtFechaDesde},
                                { "FechaFinal", dtFechaHasta},
                                { "RowInicial", roPrimeraFila},
                                { "RowFinal", roUltimaFila},
                                { "NumeroDeEventoExportados", lnNumeroDeEventoExportados}
                            };

                        // On failure the generator's own error text is shown. On success no
                        // message is shown at all.
                        if (!GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item09, loArgumentos))
                        {
                            FUNCTIONS._MessageBox("No se pudo generar correctamente el evento NO VERIFACTU 09 Exportación de registros de eventos." + System.Environment.NewLine + System.Environment.NewLine
                                + "Mensaje de error: " + System.Environment.NewLine + System.Environment.NewLine + GeneradorEventosNoVerifactu._MensajeError,
                                "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                            return;
                        }
                    }
                }
                else
                {
                    FUNCTIONS._MessageBox("Debe seleccionar una ruta válida." , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Creates the destination folder if needed and overwrites any file with the same name.
        /// IOException is caught by the caller, but exceptions of other types, such as
        /// UnauthorizedAccessException, are not.
        /// </summary>
        private void RealizarCopiarFichero(string fileName, string lcRutaOrigen, String lcRutaDestino)
        {
            if (!System.IO.Directory.Exists(lcRutaDestino))
            {
                System.IO.Directory.CreateDirectory(lcRutaDestino);
            }

            string sFichero = System.IO.Path.Combine(lcRutaOrigen, fileName);
            string sFicheroDestino = System.IO.Path.Combine(lcRutaDestino, fileName);

            System.IO.File.Copy(sFichero, sFicheroDestino, true);
        }
    }
}
