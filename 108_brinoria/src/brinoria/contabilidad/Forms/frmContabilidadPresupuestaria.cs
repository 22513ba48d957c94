// Written from its caller, ContabilidadPresupuestaria, which names this type as its maintenance form
// (_FormManteBaseType). Built like frmRutas and the accounts' analytic tab: besides the code and
// name of the base maintenance form, the budget's lines per account and month (CONTAPRE2,
// _ContabilidadPresupuestariaCuentas) in a grid, the analytic plan lines (CONTAPRE3,
// _ContabilidadPresupuestariaPlanes) of the current account and month when the company works with
// analytic plans (wl_secundar), keyed as the budget's _Load and the budget import (gardenix.idatos)
// key them, and the budget's BABEL and DASH_BUD flags. Both lists keep their lines only while bound
// to a grid (ContabilidadPresupuestaria._Load).
using System;
using System.Windows.Forms;
using brinoria.contabilidad.UserControls;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.Forms
{
    public class frmContabilidadPresupuestaria : FormMante
    {
        private System.ComponentModel.IContainer components = null;
        private Mantegrid mntGridCuentas;
        private gridPlanesAnaliticos gridPlanesAnaliticos1;
        private ewcheckbox ewcheckboxBabel;
        private ewcheckbox ewcheckboxDashboard;
        private readonly bool _lSecundarias = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));

        /// <summary>Months in the order of the lines' columns (_Mes 1 to 12).</summary>
        private static readonly string[] _aMeses = { "_Enero", "_Febrero", "_Marzo", "_Abril", "_Mayo", "_Junio", "_Julio", "_Agosto", "_Septiembre", "_Octubre", "_Noviembre", "_Diciembre" };

        #region Constructores

        public frmContabilidadPresupuestaria()
        {
            InitializeComponent();
            if (DesignMode)
                return;
            gridPlanesAnaliticos1.Visible = _lSecundarias;
            mntGridCuentas._Grid.CurrentCellChanged += mntGridCuentas_CurrentCellChanged;
            // Before the lines' list removes the row (it subscribes when bound), so the row still
            // holds its account.
            mntGridCuentas._DataSource_Row_Delete_Event += mntGridCuentas__DataSource_Row_Delete_Event;
        }

        #endregion

        #region _Binding

        protected override void _Binding()
        {
            base._Binding();
            ContabilidadPresupuestaria loPresupuesto = _ewMante as ContabilidadPresupuestaria;
            if (loPresupuesto == null)
                return;
            ewcheckboxBabel.DataBindings.Clear();
            ewcheckboxBabel.DataBindings.Add("Checked", _ewMante, "_Babel");
            ewcheckboxDashboard.DataBindings.Clear();
            ewcheckboxDashboard.DataBindings.Add("Checked", _ewMante, "_Dashboard");
            // Links each grid only once; the lists reload their lines when the budget loads.
            if (loPresupuesto._ContabilidadPresupuestariaCuentas._Grid == null)
                loPresupuesto._ContabilidadPresupuestariaCuentas._Grid = mntGridCuentas;
            if (_lSecundarias && loPresupuesto._ContabilidadPresupuestariaPlanes._Grid == null)
                gridPlanesAnaliticos1.InicializarControl(loPresupuesto);
        }
        #endregion

        /// <summary>
        /// The plan lines follow the account and month of the current amount cell: the lines typed
        /// for the cell left are saved under its key (the budget's _Save saves only the current
        /// key's), then the budget keeps the new cell's and the plans list is keyed to them and
        /// reloaded, with that month's amount.
        /// </summary>
        private void mntGridCuentas_CurrentCellChanged(object sender, EventArgs e)
        {
            ContabilidadPresupuestaria loPresupuesto = _ewMante as ContabilidadPresupuestaria;
            DataGridViewCell loCelda = mntGridCuentas._Grid.CurrentCell;
            if (!_lSecundarias || loPresupuesto == null || loCelda == null)
                return;
            var loLinea = mntGridCuentas._Grid.Rows[loCelda.RowIndex].DataBoundItem as ContabilidadPresupuestaria.ContabilidadPresupuestariaCuentas.ContabilidadPresupuestariaCuenta;
            int lnMes = Array.IndexOf(_aMeses, mntGridCuentas._Grid.Columns[loCelda.ColumnIndex].Name) + 1;
            if (loLinea == null || lnMes == 0)
                return;

            ContabilidadPresupuestaria.ContabilidadPresupuestariaPlanes loPlanes = loPresupuesto._ContabilidadPresupuestariaPlanes;
            if ((loPresupuesto._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro || loPresupuesto._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo) &&
                !string.IsNullOrWhiteSpace(Convert.ToString(loPlanes._Claves._Cuenta._Valor)) && Convert.ToInt32(loPlanes._Claves._Mes._Valor) > 0)
                loPlanes._Save();
            loPresupuesto._Cuenta = loLinea._Cuenta;
            loPresupuesto._Mes = lnMes;
            loPresupuesto._Importe = Convert.ToDecimal(loCelda.Value);
            loPlanes._Claves._Empresa._Valor = loPresupuesto._Empresa;
            loPlanes._Claves._Presupuestaria._Valor = loPresupuesto._Codigo;
            loPlanes._Claves._Cuenta._Valor = loPresupuesto._Cuenta;
            loPlanes._Claves._Mes._Valor = loPresupuesto._Mes;
            loPlanes._Importe = loPresupuesto._Importe;
            loPlanes._Load();
            gridPlanesAnaliticos1.TotalizarPorcentajesLinea();
        }

        /// <summary>
        /// A deleted account's plan lines leave CONTAPRE3 with it.
        /// </summary>
        private void mntGridCuentas__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            ContabilidadPresupuestaria loPresupuesto = _ewMante as ContabilidadPresupuestaria;
            if (_lSecundarias && loPresupuesto != null && trRowDelete.DataBoundItem != null)
                loPresupuesto._Eliminar_Contapre3(trRowDelete);
        }

        /// <summary>
        /// Cancelling puts back the plan lines read at load, as the cells left saved theirs.
        /// </summary>
        protected override void _Cancelar()
        {
            ContabilidadPresupuestaria loPresupuesto = _ewMante as ContabilidadPresupuestaria;
            if (_lSecundarias && loPresupuesto != null &&
                (loPresupuesto._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro || loPresupuesto._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo))
                loPresupuesto._Reemplazar_Contapre3();
            base._Cancelar();
        }

        /// <summary>
        /// Bloqueamos campos que no pueden ser editados nunca
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();
            // After the base call: the lines and flags follow the name box's read-only state.
            mntGridCuentas._ReadOnly = ewtextboxNombre.ReadOnly;
            gridPlanesAnaliticos1._BloquearControles(!ewtextboxNombre.ReadOnly);
            ewcheckboxBabel.Enabled = ewcheckboxDashboard.Enabled = !ewtextboxNombre.ReadOnly;
        }

        #region Diseñador

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mntGridCuentas = new Mantegrid();
            this.gridPlanesAnaliticos1 = new gridPlanesAnaliticos();
            this.ewcheckboxBabel = new ewcheckbox();
            this.ewcheckboxDashboard = new ewcheckbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcPaginas.Size = new System.Drawing.Size(637, 455);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewcheckboxDashboard);
            this.tpGeneral.Controls.Add(this.ewcheckboxBabel);
            this.tpGeneral.Controls.Add(this.gridPlanesAnaliticos1);
            this.tpGeneral.Controls.Add(this.mntGridCuentas);
            this.tpGeneral.Size = new System.Drawing.Size(629, 423);
            // 
            // mntGridCuentas
            // 
            this.mntGridCuentas._Anadir_Text = "&Añadir";
            this.mntGridCuentas._Anadir_Visible = true;
            this.mntGridCuentas._Borrar_Text = "&Borrar";
            this.mntGridCuentas._Borrar_Visible = true;
            this.mntGridCuentas._MostrarBrowMante = true;
            this.mntGridCuentas._Texto_Borrar_Registro = "¿ Desea borrar la cuenta del presupuesto ?";
            this.mntGridCuentas.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mntGridCuentas.Location = new System.Drawing.Point(3, 3);
            this.mntGridCuentas.Name = "mntGridCuentas";
            this.mntGridCuentas.Size = new System.Drawing.Size(623, 190);
            this.mntGridCuentas.TabIndex = 0;
            // 
            // gridPlanesAnaliticos1
            // 
            this.gridPlanesAnaliticos1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridPlanesAnaliticos1.Location = new System.Drawing.Point(0, 196);
            this.gridPlanesAnaliticos1.Name = "gridPlanesAnaliticos1";
            this.gridPlanesAnaliticos1.Size = new System.Drawing.Size(629, 197);
            this.gridPlanesAnaliticos1.TabIndex = 1;
            // 
            // ewcheckboxBabel
            // 
            this.ewcheckboxBabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ewcheckboxBabel.AutoSize = true;
            this.ewcheckboxBabel.Location = new System.Drawing.Point(6, 398);
            this.ewcheckboxBabel.Name = "ewcheckboxBabel";
            this.ewcheckboxBabel.TabIndex = 2;
            this.ewcheckboxBabel.Text = "Exportar a Babel";
            // 
            // ewcheckboxDashboard
            // 
            this.ewcheckboxDashboard.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ewcheckboxDashboard.AutoSize = true;
            this.ewcheckboxDashboard.Location = new System.Drawing.Point(200, 398);
            this.ewcheckboxDashboard.Name = "ewcheckboxDashboard";
            this.ewcheckboxDashboard.TabIndex = 3;
            this.ewcheckboxDashboard.Text = "Presupuesto del cuadro de mando";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(637, 627);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(623, 17);
            // 
            // frmContabilidadPresupuestaria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 660);
            this.Name = "frmContabilidadPresupuestaria";
            this.Text = "Mantenimiento de contabilidad presupuestaria";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
