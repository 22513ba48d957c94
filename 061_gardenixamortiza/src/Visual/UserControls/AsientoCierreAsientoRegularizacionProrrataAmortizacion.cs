/*
 * Edits a prorrata regularization closing entry for amortization. The entry object lives in the
 * base class's `_AsientoCierre`. `_Binding` ties the period, date, percentages, adjustment
 * accounts, concept and "baja" checkbox to that object, and `GridDatos` builds the grid columns
 * that show its calculated rows. Editing the definitive percentage or toggling the "baja" checkbox
 * sets the `_llRefrescar` flag. `Refrescar` consumes that flag: it runs `_ObtenerCalculo`, rebinds
 * the grid and clears the flag. `OnCreateControl` must run
 * `ConfigurarAsientoRegularizacionProrrataAmortizacion` before any of this works, since that
 * method creates the entry, binds it, hooks every runtime event and builds the columns. Most edits
 * end in `base.RaiseReloadEvent`, and `_bNoRaise` suppresses that event while every row's
 * selection is changed in bulk.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using gardenix.amortiza.Negocio.Clases;
using gardenix.amortiza.Negocio.Mantes;
using brinoria.ewbase;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace gardenix.amortiza.Visual.UserControls
{
    public partial class AsientoCierreAsientoRegularizacionProrrataAmortizacion : brinoria.contabilidad.UserControls.AsientoCierreAsientoBase
    {
        /// <summary>
        /// Typed view of the base `_AsientoCierre`, obtained with `as`. It is null whenever the
        /// base holds an entry of another type, which is why `_Binding` and `Refrescar` test it
        /// before use.
        /// </summary>
        private AsientoCierreRegularizacionProrrataAmortizacion _RegularizacionProrrataAmortizacion
        {
            get { return _AsientoCierre as AsientoCierreRegularizacionProrrataAmortizacion; }
        }

        #region Miembros

        /// <summary>
        /// Mask for amount columns. `GridDatos` also uses it for the provisional and definitive
        /// percentage columns, so those show the amount format.
        /// </summary>
        private ewMascara _oMascaraTotal = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        /// <summary>
        /// Mask for the IVA percentage columns. It also sets the decimal places of both percentage
        /// spinners, replacing the 2 set by the designer.
        /// </summary>
        private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

        /// <summary>
        /// Dirty flag for the calculation. The definitive percentage's `ValueChanged` and the
        /// "baja" click set it; `Refrescar` clears it. While it is false, `Refrescar` does nothing,
        /// so validating an unchanged percentage does not recompute.
        /// </summary>
        private bool _llRefrescar = false;
        /// <summary>
        /// Backing field for `_ReadOnly`. It is read only in the `VisibleChanged` handler.
        /// </summary>
        private bool _llReadOnly = false;
        /// <summary>
        /// While true, `_Grid_CellValueChanged` skips its reload event.
        /// `EwchkSeleccionar_CheckedChanged` raises it around the loop that writes every row.
        /// </summary>
        private bool _bNoRaise = false;

        private string _lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
        /// <summary>
        /// Company code read once at construction and passed to the `Partidas` form opened from the
        /// grid.
        /// </summary>
        private string _lcEmpresa      = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        #endregion

        #region Constructor y Propiedades

        /// <summary>
        /// Takes effect only on the next `VisibleChanged`. Setting it while the control is already
        /// shown does not enable or disable anything until visibility changes again.
        /// </summary>
        public bool _ReadOnly
        {
            get { return this._llReadOnly; }
            set { this._llReadOnly = value; }
        }

        /// <summary>
        /// The entry created here is replaced by
        /// `ConfigurarAsientoRegularizacionProrrataAmortizacion` when the control is created, and
        /// again by `_Reload`. Only that later instance ends up bound to the controls.
        /// </summary>
        public AsientoCierreAsientoRegularizacionProrrataAmortizacion ()
        {
            this.InitializeComponent();
            this._AsientoCierre = new AsientoCierreRegularizacionProrrataAmortizacion();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Runtime setup is skipped in the designer, because it reads global variables and cuts
        /// substrings of them.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (DesignMode)
                return;

            this.ConfigurarAsientoRegularizacionProrrataAmortizacion();
        }

        /// <summary>
        /// Starts over with a fresh entry and points every binding at it. The grid's `DataSource`
        /// is dropped so no old rows remain. `_llRefrescar` and the mark-all checkbox are left as
        /// they were.
        /// </summary>
        public override void _Reload()
        {
            _AsientoCierre = new AsientoCierreRegularizacionProrrataAmortizacion();
            this._Binding();

            this.ewgridDatos._Grid.DataSource = null;
            this.ewgridDatos.Refresh();
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Runs once per control creation. The order matters: the new entry must exist before
        /// `_Binding`, and `GridDatos` must build the columns before any calculation result is
        /// assigned to the grid.
        /// </summary>
        private void ConfigurarAsientoRegularizacionProrrataAmortizacion ()
        {
            _AsientoCierre = new AsientoCierreRegularizacionProrrataAmortizacion();
            _Binding();

            this.ewgridDatos._Grid.RowPrePaint += _Grid_RowPrePaint;
            this.ewgridDatos._Grid.CellValueChanged += _Grid_CellValueChanged;
            this.ewgridDatos._Grid.CurrentCellDirtyStateChanged += _Grid_CurrentCellDirtyStateChanged;

            this.VisibleChanged += AsientoCierreAsientoRegularizacionProrrata_VisibleChanged;

            this.ewbtHistorico.Click += EwbtHistorico_Click;
            this.ewnumDefinitivo.ValueChanged += EwnumDefinitivo_ValueChanged;
            this.ewnumDefinitivo.Validated += EwnumDefinitivo_Validated;
            this.ewchkBaja.Click += EwchkBaja_Click;
            this.btPartida.Click += BtPartida_Click;
            this.ewchkSeleccionar.CheckedChanged += EwchkSeleccionar_CheckedChanged;

            // Both spinners take their decimal places from the percentage mask, whatever the
            // designer set.
            this.ewnumProvisional.DecimalPlaces = _oMascaraPorcent._Num_Decimales;
            this.ewnumDefinitivo.DecimalPlaces = _oMascaraPorcent._Num_Decimales;

            // Each account picker lists only codes starting with the first four characters of a
            // trimmed global variable. For example, "ABCDEF" gives "codigo like 'ABCD%' ". A value
            // shorter than four characters makes `Substring` throw `ArgumentOutOfRangeException`
            // during setup.
            this.txtCuentaAjustesPositivos._Browser_Condicion = DesignMode ? "" : "codigo like '" +  EW_GLOBAL._GetVariable("wc_prtrgapii").ToString().Trim().Substring(0, 4) + "%' ";
            this.txtCuentaAjustesNegativos._Browser_Condicion = DesignMode ? "" : "codigo like '" +  EW_GLOBAL._GetVariable("wc_prtrganii").ToString().Trim().Substring(0, 4) + "%' ";

            GridDatos();
        }

        /// <summary>
        /// A checkbox cell stays dirty until the cell is left. Committing it here makes
        /// `CellValueChanged` fire at the moment of the click. Any exception from the commit is
        /// swallowed, so a failed commit leaves the edit pending without an error.
        /// </summary>
        private void _Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.ewgridDatos._Grid.IsCurrentRowDirty || this.ewgridDatos._Grid.IsCurrentCellDirty)
                {
                    this.ewgridDatos._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    this.ewgridDatos._Grid.EndEdit();
                }
            }
            catch { }
        }

        /// <summary>
        /// Only changes in the "Seleccionar" column count. During the mark-all loop `_bNoRaise` is
        /// true, so the single reload comes from that handler instead.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.ewgridDatos._Grid.Columns[e.ColumnIndex].Name == "Seleccionar" && !_bNoRaise)
            {
                base.RaiseReloadEvent();
            }
        }

        /// <summary>
        /// Writes the checkbox state into every row with per-cell reload events suppressed, then
        /// raises one reload. With 50 rows that is one `RaiseReloadEvent` instead of 50.
        /// `CheckedChanged` fires only on a real change of state, so assigning the same value does
        /// not reach this handler.
        /// </summary>
        private void EwchkSeleccionar_CheckedChanged(object sender, EventArgs e)
        {
            _bNoRaise = true;
            foreach (DataGridViewRow Fila in this.ewgridDatos._Grid.Rows)
            {
                Fila.Cells["Seleccionar"].Value = ewchkSeleccionar.Checked;
            }
            _bNoRaise = false;

            base.RaiseReloadEvent();
        }

        /// <summary>
        /// Opens the account-entry form for the current row's account and reference. It does
        /// nothing when the grid is empty or either value is blank after `TrimEnd`.
        /// </summary>
        private void BtPartida_Click(object sender, EventArgs e)
        {
            string cuenta = string.Empty;
            string referencia = string.Empty;

            if (this.ewgridDatos != null)
            {
                if (this.ewgridDatos._Grid.Rows.Count > 0)
                {
                    cuenta = Convert.ToString(this.ewgridDatos._Grid.CurrentRow.Cells["cuenta"].Value).TrimEnd();
                    referencia = Convert.ToString(this.ewgridDatos._Grid.CurrentRow.Cells["referencia"].Value).TrimEnd();
                }
            }

            if (!string.IsNullOrWhiteSpace(cuenta) && !string.IsNullOrWhiteSpace(referencia))
            {
                // The form receives `_lcEmpresa`, the company read at construction. It must be
                // loaded before it is shown.
                Partidas frm = new Partidas() { _Empresa = _lcEmpresa, _Cuenta = cuenta, _Referencia = referencia };
                frm._Load();
                frm._Show();
            }
        }

        /// <summary>
        /// Colors rows whose data item already has a non-blank `_AsientoCierre`, that is, rows
        /// already tied to an entry. The cast assumes every bound item is a
        /// `DatosRegularizacionProrrataAmortizacion`, which holds while the grid's source is
        /// `_DatosRegularizacionAmortizacion`.
        /// </summary>
        private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (!DesignMode)
            {
                if (!string.IsNullOrWhiteSpace((((AsientoCierreRegularizacionProrrataAmortizacion.DatosRegularizacionProrrataAmortizacion)ewgridDatos._Grid.Rows[e.RowIndex].DataBoundItem))._AsientoCierre))
                {
                    // The color goes on the row's `DefaultCellStyle`, so it stays for later paints
                    // of that row.
                    this.ewgridDatos._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(245, 188, 199);
                }
            }         
        }

        /// <summary>
        /// Shows the history of prorrata configuration changes as a modal dialog. The company comes
        /// from `EW_GLOBAL._Empresa`, not from `_lcEmpresa`.
        /// </summary>
        private void EwbtHistorico_Click(object sender, EventArgs e)
        {
            brinoria.formul.Forms.frmHistoPrcProrrata frm = new brinoria.formul.Forms.frmHistoPrcProrrata(EW_GLOBAL._Empresa);
            frm._ShowDialog();
        }

        /// <summary>
        /// Recalculation waits for validation, so typing a value digit by digit does not recompute
        /// on each keystroke. `Refrescar` still does nothing unless `ValueChanged` set the dirty
        /// flag first.
        /// </summary>
        private void EwnumDefinitivo_Validated(object sender, EventArgs e)
        {
            this._ValidacionVisual();
            this.Refrescar();
        }

        /// <summary>
        /// Toggles the bound `_MostrarPartidasBaja` directly, without waiting for the binding to
        /// write the checkbox state back on validation. It recalculates only when a definitive
        /// percentage is set. With 0%, the flag stays set and the next validated percentage
        /// triggers the calculation.
        /// </summary>
        private void EwchkBaja_Click(object sender, EventArgs e)
        {
            _llRefrescar = true;
            _RegularizacionProrrataAmortizacion._MostrarPartidasBaja = !_RegularizacionProrrataAmortizacion._MostrarPartidasBaja;

            if (_RegularizacionProrrataAmortizacion._ProrrataDefinitivo != 0)
                this.Refrescar();
        }

        /// <summary>
        /// Only marks the calculation as stale. The actual work runs in `EwnumDefinitivo_Validated`
        /// through `Refrescar`.
        /// </summary>
        private void EwnumDefinitivo_ValueChanged(object sender, EventArgs e)
        {
            _llRefrescar = true;
        }

        /// <summary>
        /// Applies `_ReadOnly` to the three editable inputs. The period and the provisional
        /// percentage are forced to disabled in every case, because they are filled from the entry.
        /// Controls that are not visible keep their current `Enabled` state.
        /// </summary>
        private void AsientoCierreAsientoRegularizacionProrrata_VisibleChanged(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                if (this.ewnumDefinitivo.Visible)
                    this.ewnumDefinitivo.Enabled = !this._ReadOnly;
                if (this.ewdateFechaAsiento.Visible)
                    this.ewdateFechaAsiento.Enabled = !this._ReadOnly;
                if (this.ewtxtConcepto.Visible)
                    this.ewtxtConcepto.Enabled = !this._ReadOnly;
                if (this.ewtxtPeriodo.Visible)
                    this.ewtxtPeriodo.Enabled = false;
                if (ewnumProvisional.Visible)
                    ewnumProvisional.Enabled = false;
            }
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Each control is expected to hold at most one binding, at index 0. It is removed before
        /// the new one is added. Adding a second binding for the same property would make WinForms
        /// throw `ArgumentException`. When the typed entry is null, nothing is touched and the old
        /// bindings stay on the previous object.
        /// </summary>
        private void _Binding ()
        {
            if (this._RegularizacionProrrataAmortizacion != null)
            {
                if (this.ewtxtPeriodo.DataBindings.Count > 0)
                    this.ewtxtPeriodo.DataBindings.RemoveAt(0);
                this.ewtxtPeriodo.DataBindings.Add("Text", this._RegularizacionProrrataAmortizacion, "_PeriodoRegularizacion", true);

                if (this.ewdateFechaAsiento.DataBindings.Count > 0)
                    this.ewdateFechaAsiento.DataBindings.RemoveAt(0);
                // The date picker binds its `Text`, not a `DateTime` value.
                // `ewdateFechaAsiento_ValueChanged` pushes it to the entry at once through this
                // binding.
                this.ewdateFechaAsiento.DataBindings.Add("Text", this._RegularizacionProrrataAmortizacion, "_FechaAsiento", true);

                if (this.ewnumProvisional.DataBindings.Count > 0)
                    this.ewnumProvisional.DataBindings.RemoveAt(0);
                this.ewnumProvisional.DataBindings.Add("Value", this._RegularizacionProrrataAmortizacion, "_ProrrataProvisional", true);

                if (this.ewnumDefinitivo.DataBindings.Count > 0)
                    this.ewnumDefinitivo.DataBindings.RemoveAt(0);
                this.ewnumDefinitivo.DataBindings.Add("Value", this._RegularizacionProrrataAmortizacion, "_ProrrataDefinitivo", true);

                if (this.txtCuentaAjustesPositivos.DataBindings.Count > 0)
                    this.txtCuentaAjustesPositivos.DataBindings.RemoveAt(0);
                this.txtCuentaAjustesPositivos.DataBindings.Add("_Codigo", this._RegularizacionProrrataAmortizacion, "_CuentaAjustesPositivos", true);

                if (this.txtCuentaAjustesNegativos.DataBindings.Count > 0)
                    this.txtCuentaAjustesNegativos.DataBindings.RemoveAt(0);
                this.txtCuentaAjustesNegativos.DataBindings.Add("_Codigo", this._RegularizacionProrrataAmortizacion, "_CuentaAjustesNegativos", true);

                if (this.ewtxtConcepto.DataBindings.Count > 0)
                    this.ewtxtConcepto.DataBindings.RemoveAt(0);
                this.ewtxtConcepto.DataBindings.Add("Text", this._RegularizacionProrrataAmortizacion, "_ConceptoAsiento", true);

                if (this.ewchkBaja.DataBindings.Count > 0)
                    this.ewchkBaja.DataBindings.RemoveAt(0);
                // This binding sits on the same property that `EwchkBaja_Click` toggles by hand,
                // so the checkbox reflects the entry after each rebind.
                this.ewchkBaja.DataBindings.Add("Checked", this._RegularizacionProrrataAmortizacion, "_MostrarPartidasBaja", true);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from scratch. Auto-generation is turned off, so only these
        /// columns appear. Each one maps by `DataPropertyName` to a property of the calculated row
        /// type. Only the selection column is editable; every other column is read-only.
        /// </summary>
        private void GridDatos ()
        {
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn Scheckbox = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            brinoria.objetos.UserControls.Mantegrid.CalendarColumn sFecha = new brinoria.objetos.UserControls.Mantegrid.CalendarColumn();
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn sCuenta = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn sReferencia = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn sTipo = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn sCodigo = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn sNombre = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn sPorcetanjeProv = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn sPorcentajeDef = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn sBimpoProv = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn sIvaProv = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn sCuotaProv = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn sBimpoDef = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn sIvaDef = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn sCuotaDef = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn sDiferencia = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();

            this.ewgridDatos._Grid.Columns.Clear();
            this.ewgridDatos._Grid.AutoGenerateColumns = false;

            // `Name` "Seleccionar" is the key used by `_Grid_CellValueChanged` and the mark-all
            // loop. Renaming it breaks both.
            Scheckbox.Name = "Seleccionar";
            Scheckbox.DataPropertyName = "_Seleccionar";
            Scheckbox.HeaderText = "Sel.";
            Scheckbox.ValueType = typeof(bool);
            Scheckbox.Visible = true;
            Scheckbox._NoParar = false;
            Scheckbox.ReadOnly = false;
            Scheckbox.Width = 40;
            Scheckbox.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Scheckbox.ToolTipText = "Seleccionar";
            this.ewgridDatos._Grid.Columns.Add(Scheckbox);

            sFecha.DataPropertyName = "_Fecha";
            sFecha.Name = "Fecha";
            sFecha.HeaderText = "Fecha";
            sFecha.ValueType = typeof(DateTime);
            sFecha.Visible = true;
            sFecha._NoParar = false;
            sFecha.ReadOnly = true;
            sFecha.Width = 70;
            sFecha.ToolTipText = "Fecha Adquisición";
            this.ewgridDatos._Grid.Columns.Add(sFecha);

            sCuenta.DataPropertyName = "_Cuenta";
            sCuenta.Name = "Cuenta";
            sCuenta.HeaderText = "Cuenta";
            sCuenta.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            sCuenta.ValueType = typeof(string);
            sCuenta.Visible = true;
            sCuenta._NoParar = false;
            sCuenta.ReadOnly = true;
            sCuenta.Width = 70;
            sCuenta.ToolTipText = "Cuenta de inmovilizado";
            this.ewgridDatos._Grid.Columns.Add(sCuenta);

            sReferencia.DataPropertyName = "_Referencia";
            sReferencia.Name = "Referencia";
            sReferencia.HeaderText = "Referencia";
            sReferencia.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            sReferencia.ValueType = typeof(string);
            sReferencia.Visible = true;
            sReferencia._NoParar = false;
            sReferencia.ReadOnly = true;
            sReferencia.Width = 80;
            sReferencia.ToolTipText = "Cuenta Inmovilizado";
            this.ewgridDatos._Grid.Columns.Add(sReferencia);

            sTipo.DataPropertyName = "_NombreTipo";
            sTipo.Name = "Tipo";
            sTipo.HeaderText = "Tipo";
            sTipo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            sTipo.ValueType = typeof(string);
            sTipo.Visible = true;
            sTipo._NoParar = false;
            sTipo.ReadOnly = true;
            sTipo.Width = 45;
            sTipo.ToolTipText = "Tipo";
            this.ewgridDatos._Grid.Columns.Add(sTipo);

            sCodigo.DataPropertyName = "_TipoIva";
            sCodigo.Name = "Codigo";
            sCodigo.HeaderText = "Código";
            sCodigo.ValueType = typeof(string);
            sCodigo.Visible = true;
            sCodigo._NoParar = false;
            sCodigo.ReadOnly = true;
            sCodigo.Width = 60;
            sCodigo.ToolTipText = "Código";
            this.ewgridDatos._Grid.Columns.Add(sCodigo);

            sNombre.DataPropertyName = "_NombreTipoIVA";
            sNombre.Name = "Nombre";
            sNombre.HeaderText = "Nombre";
            sNombre.ValueType = typeof(string);
            sNombre.Visible = true;
            sNombre._NoParar = false;
            sNombre.ReadOnly = true;
            sNombre.Width = 150;
            sNombre.MinimumWidth = 150;
            sNombre.ToolTipText = "Nombre";
            sNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ewgridDatos._Grid.Columns.Add(sNombre);

            sPorcetanjeProv.Name = "PorcentajeProv";
            sPorcetanjeProv.DataPropertyName = "_PorcentajeProrrataProvisional";
            sPorcetanjeProv.HeaderText = "% Provisional";
            sPorcetanjeProv.ValueType = typeof(decimal);
            sPorcetanjeProv.Visible = true;
            sPorcetanjeProv._NoParar = true;
            sPorcetanjeProv.ReadOnly = true;
            sPorcetanjeProv.Width = 110;
            sPorcetanjeProv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            sPorcetanjeProv.DefaultCellStyle.Format = _oMascaraTotal._Mascara_Net;
            sPorcetanjeProv.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            sPorcetanjeProv.Maximum = _oMascaraTotal._Rango_Max;
            sPorcetanjeProv.Minimum = _oMascaraTotal._Rango_Min;
            sPorcetanjeProv.Increment = 1;
            sPorcetanjeProv.ThousandsSeparator = false;
            sPorcetanjeProv.ToolTipText = "% Prorrata provisional";
            this.ewgridDatos._Grid.Columns.Add(sPorcetanjeProv);

            sPorcentajeDef.Name = "PorcentajeDef";
            sPorcentajeDef.DataPropertyName = "_PorcentajeProrrataDefinitivo";
            sPorcentajeDef.HeaderText = "% Definitivo";
            sPorcentajeDef.ValueType = typeof(decimal);
            sPorcentajeDef.Visible = true;
            sPorcentajeDef._NoParar = true;
            sPorcentajeDef.ReadOnly = true;
            sPorcentajeDef.Width = 110;
            sPorcentajeDef.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            sPorcentajeDef.DefaultCellStyle.Format = _oMascaraTotal._Mascara_Net;
            sPorcentajeDef.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            sPorcentajeDef.Maximum = _oMascaraTotal._Rango_Max;
            sPorcentajeDef.Minimum = _oMascaraTotal._Rango_Min;
            sPorcentajeDef.Increment = 1;
            sPorcentajeDef.ThousandsSeparator = false;
            sPorcentajeDef.ToolTipText = "% Prorrata definitivo";
            this.ewgridDatos._Grid.Columns.Add(sPorcentajeDef);

            // The provisional and definitive base columns both show `_Bimpo`. The two IVA columns
            // below likewise share `_PorcenIVA`, so only the deductible amounts differ between the
            // two groups.
            sBimpoProv.Name = "BimpoProv";
            sBimpoProv.DataPropertyName = "_Bimpo";
            sBimpoProv.HeaderText = "Base imponible";
            sBimpoProv.ValueType = typeof(decimal);
            sBimpoProv.Visible = true;
            sBimpoProv._NoParar = true;
            sBimpoProv.ReadOnly = true;
            sBimpoProv.Width = 110;
            sBimpoProv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            sBimpoProv.DefaultCellStyle.Format = _oMascaraTotal._Mascara_Net;
            sBimpoProv.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            sBimpoProv.Maximum = _oMascaraTotal._Rango_Max;
            sBimpoProv.Minimum = _oMascaraTotal._Rango_Min;
            sBimpoProv.Increment = 1;
            sBimpoProv.ThousandsSeparator = false;
            sBimpoProv.ToolTipText = "Base imponible provisional";
            this.ewgridDatos._Grid.Columns.Add(sBimpoProv);

            sIvaProv.Name = "IvaProv";
            sIvaProv.DataPropertyName = "_PorcenIVA";
            sIvaProv.HeaderText = "% ";
            sIvaProv.ValueType = typeof(decimal);
            sIvaProv.Visible = true;
            sIvaProv._NoParar = true;
            sIvaProv.ReadOnly = true;
            sIvaProv.Width = 45;
            sIvaProv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            sIvaProv.DefaultCellStyle.Format = _oMascaraPorcent._Mascara_Net;
            sIvaProv.DecimalPlaces = _oMascaraPorcent._Num_Decimales;
            sIvaProv.Maximum = _oMascaraPorcent._Rango_Max;
            sIvaProv.Minimum = _oMascaraPorcent._Rango_Min;
            sIvaProv.Increment = 1;
            sIvaProv.ThousandsSeparator = false;
            sIvaProv.ToolTipText = "% ";
            this.ewgridDatos._Grid.Columns.Add(sIvaProv);

            sCuotaProv.Name = "CuotaProv";
            sCuotaProv.DataPropertyName = "_CuotaProvisional";
            sCuotaProv.HeaderText = "Cuota deducible";
            sCuotaProv.ValueType = typeof(decimal);
            sCuotaProv.Visible = true;
            sCuotaProv._NoParar = true;
            sCuotaProv.ReadOnly = true;
            sCuotaProv.Width = 110;
            sCuotaProv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            sCuotaProv.DefaultCellStyle.Format = _oMascaraTotal._Mascara_Net;
            sCuotaProv.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            sCuotaProv.Maximum = _oMascaraTotal._Rango_Max;
            sCuotaProv.Minimum = _oMascaraTotal._Rango_Min;
            sCuotaProv.Increment = 1;
            sCuotaProv.ThousandsSeparator = false;
            sCuotaProv.ToolTipText = "Cuota deducible provisional";
            this.ewgridDatos._Grid.Columns.Add(sCuotaProv);

            sBimpoDef.Name = "BimpoDef";
            sBimpoDef.DataPropertyName = "_Bimpo";
            sBimpoDef.HeaderText = "Base imponible";
            sBimpoDef.ValueType = typeof(decimal);
            sBimpoDef.Visible = true;
            sBimpoDef._NoParar = true;
            sBimpoDef.ReadOnly = true;
            sBimpoDef.Width = 110;
            sBimpoDef.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            sBimpoDef.DefaultCellStyle.Format = _oMascaraTotal._Mascara_Net;
            sBimpoDef.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            sBimpoDef.Maximum = _oMascaraTotal._Rango_Max;
            sBimpoDef.Minimum = _oMascaraTotal._Rango_Min;
            sBimpoDef.Increment = 1;
            sBimpoDef.ThousandsSeparator = false;
            sBimpoDef.ToolTipText = "Base imponible definitiva";
            this.ewgridDatos._Grid.Columns.Add(sBimpoDef);

            sIvaDef.Name = "IvaDef";
            sIvaDef.DataPropertyName = "_PorcenIVA";
            sIvaDef.HeaderText = "% ";
            sIvaDef.ValueType = typeof(decimal);
            sIvaDef.Visible = true;
            sIvaDef._NoParar = true;
            sIvaDef.ReadOnly = true;
            sIvaDef.Width = 45;
            sIvaDef.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            sIvaDef.DefaultCellStyle.Format = _oMascaraPorcent._Mascara_Net;
            sIvaDef.DecimalPlaces = _oMascaraPorcent._Num_Decimales;
            sIvaDef.Maximum = _oMascaraPorcent._Rango_Max;
            sIvaDef.Minimum = _oMascaraPorcent._Rango_Min;
            sIvaDef.Increment = 1;
            sIvaDef.ThousandsSeparator = false;
            sIvaDef.ToolTipText = "% ";
            this.ewgridDatos._Grid.Columns.Add(sIvaDef);

            sCuotaDef.Name = "CuotaDef";
            sCuotaDef.DataPropertyName = "_CuotaDefinitiva";
            sCuotaDef.HeaderText = "Cuota deducible";
            sCuotaDef.ValueType = typeof(decimal);
            sCuotaDef.Visible = true;
            sCuotaDef._NoParar = true;
            sCuotaDef.ReadOnly = true;
            sCuotaDef.Width = 110;
            sCuotaDef.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            sCuotaDef.DefaultCellStyle.Format = _oMascaraTotal._Mascara_Net;
            sCuotaDef.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            sCuotaDef.Maximum = _oMascaraTotal._Rango_Max;
            sCuotaDef.Minimum = _oMascaraTotal._Rango_Min;
            sCuotaDef.Increment = 1;
            sCuotaDef.ThousandsSeparator = false;
            sCuotaDef.ToolTipText = "Cuota deducible definitiva";
            this.ewgridDatos._Grid.Columns.Add(sCuotaDef);

            sDiferencia.Name = "Diferencia";
            sDiferencia.DataPropertyName = "_Diferencia";
            sDiferencia.HeaderText = "Diferencia";
            sDiferencia.ValueType = typeof(decimal);
            sDiferencia.Visible = true;
            sDiferencia._NoParar = true;
            sDiferencia.ReadOnly = true;
            sDiferencia.Width = 100;
            sDiferencia.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            sDiferencia.DefaultCellStyle.Format = _oMascaraTotal._Mascara_Net;
            sDiferencia.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            sDiferencia.Maximum = _oMascaraTotal._Rango_Max;
            sDiferencia.Minimum = _oMascaraTotal._Rango_Min;
            sDiferencia.Increment = 1;
            sDiferencia.ThousandsSeparator = false;
            sDiferencia.ToolTipText = "Diferencia";
            this.ewgridDatos._Grid.Columns.Add(sDiferencia);

            // Add, insert and delete are all hidden. Rows come only from the calculation in
            // `Refrescar`.
            this.ewgridDatos._Grid.AllowUserToAddRows = false;
            this.ewgridDatos._MostrarBrowMante = false;
            this.ewgridDatos._Insertar_Visible = false;
            this.ewgridDatos._Borrar_Visible = false;
            this.ewgridDatos._Anadir_Visible = false;
        }

        /// <summary>
        /// Recalculates only when the entry exists and the dirty flag is set. The flag is cleared
        /// and the reload raised even when the calculation returns no rows. In that case the grid
        /// keeps whatever `DataSource` it already had.
        /// </summary>
        private void Refrescar ()
        {
            if (this._RegularizacionProrrataAmortizacion != null && _llRefrescar )
            {
                this._RegularizacionProrrataAmortizacion._ObtenerCalculo();
                if (this._RegularizacionProrrataAmortizacion._DatosRegularizacionAmortizacion.Count > 0)
                {
                    this.ewgridDatos._Grid.DataSource = this._RegularizacionProrrataAmortizacion._DatosRegularizacionAmortizacion;
                    this.ewgridDatos.Refresh();
                    // Setting the mark-all checkbox to true selects every row only if it was
                    // false, because that is when `CheckedChanged` fires. If it was already
                    // checked, the rows keep the selection values the calculation produced.
                    this.ewchkSeleccionar.Checked = true;
                }
                _llRefrescar = false;
                base.RaiseReloadEvent();
            }
        }
        #endregion

        /// <summary>
        /// Only refreshes the visual validation state. A change of concept does not recalculate or
        /// reload.
        /// </summary>
        private void ewtxtConcepto_Validated(object sender, EventArgs e)
        {
            this._ValidacionVisual();
        }

        /// <summary>
        /// Writes the date to the entry immediately, instead of waiting for validation. This way
        /// `_ValidacionVisual` and the reload see the new date. Index 0 is the binding added by
        /// `_Binding`. If the control has no binding yet, only the validation and reload run.
        /// </summary>
        private void ewdateFechaAsiento_ValueChanged(object sender, EventArgs e)
        {
            if (ewdateFechaAsiento.DataBindings.Count > 0)
                ewdateFechaAsiento.DataBindings[0].WriteValue();

            this._ValidacionVisual();
            base.RaiseReloadEvent();
        }
    }
}
