// Written from its caller, ConceptoGastosIngresos, which names this type as its maintenance form
// (_FormManteBaseType). Built like frmConceptosComunes: the code and name of the base
// maintenance form, and on its general page the concept's group (TipoGastoIngreso, as the concept
// boxes filter them), whether it is deductible for IRPF and whether it goes to the VAT/IRPF books.
using System;
using System.Linq;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.contabilidad.Forms
{
    public class frmConceptosGastosIngresos : FormMante
    {
        private System.ComponentModel.IContainer components = null;
        private ewlabel ewlabelTipoGrupo;
        private ewcombobox ewcomboTipoGrupo;
        private ewcheckbox ewchkDeducible;
        private ewcheckbox ewchkLibro;

        #region Constructores

        public frmConceptosGastosIngresos()
        {
            InitializeComponent();
            ewcomboTipoGrupo.DisplayMember = "Key";
            ewcomboTipoGrupo.ValueMember = "Value";
            ewcomboTipoGrupo.DataSource = Enum.GetValues(typeof(TipoGastoIngreso)).Cast<TipoGastoIngreso>().ToDictionary(t => ExtensionesControles.__GetDescription(t), t => (int)t).ToList();
        }

        #endregion

        #region _Binding

        /// <summary>
        /// Existing bindings are only reread; adding them again would throw.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();
            if (ewcomboTipoGrupo.DataBindings["SelectedValue"] != null) ewcomboTipoGrupo.DataBindings[0].ReadValue();
            else ewcomboTipoGrupo.DataBindings.Add("SelectedValue", _ewMante, "_TipoGrupo", true);
            if (ewchkDeducible.DataBindings["Checked"] != null) ewchkDeducible.DataBindings[0].ReadValue();
            else ewchkDeducible.DataBindings.Add("Checked", _ewMante, "_Deducible", true);
            if (ewchkLibro.DataBindings["Checked"] != null) ewchkLibro.DataBindings[0].ReadValue();
            else ewchkLibro.DataBindings.Add("Checked", _ewMante, "_Libro", true);
        }
        #endregion

        /// <summary>
        /// Bloqueamos campos que no pueden ser editados nunca
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();
            bool llSoloConsulta = ewtextboxNombre.ReadOnly;
            ewcomboTipoGrupo.Enabled = ewchkDeducible.Enabled = ewchkLibro.Enabled = !llSoloConsulta;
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
            this.ewlabelTipoGrupo = new ewlabel();
            this.ewcomboTipoGrupo = new ewcombobox();
            this.ewchkDeducible = new ewcheckbox();
            this.ewchkLibro = new ewcheckbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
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
            this.ewtcPaginas.Size = new System.Drawing.Size(637, 229);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Size = new System.Drawing.Size(629, 197);
            this.tpGeneral.Controls.Add(this.ewlabelTipoGrupo);
            this.tpGeneral.Controls.Add(this.ewcomboTipoGrupo);
            this.tpGeneral.Controls.Add(this.ewchkDeducible);
            this.tpGeneral.Controls.Add(this.ewchkLibro);
            // 
            // ewlabelTipoGrupo
            // 
            this.ewlabelTipoGrupo.AutoSize = true;
            this.ewlabelTipoGrupo.Location = new System.Drawing.Point(18, 22);
            this.ewlabelTipoGrupo.Name = "ewlabelTipoGrupo";
            this.ewlabelTipoGrupo.Text = "Tipo de grupo:";
            // 
            // ewcomboTipoGrupo
            // 
            this.ewcomboTipoGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoGrupo.Location = new System.Drawing.Point(140, 18);
            this.ewcomboTipoGrupo.Name = "ewcomboTipoGrupo";
            this.ewcomboTipoGrupo.Size = new System.Drawing.Size(300, 25);
            this.ewcomboTipoGrupo.TabIndex = 1;
            // 
            // ewchkDeducible
            // 
            this.ewchkDeducible.AutoSize = true;
            this.ewchkDeducible.Location = new System.Drawing.Point(18, 55);
            this.ewchkDeducible.Name = "ewchkDeducible";
            this.ewchkDeducible.TabIndex = 2;
            this.ewchkDeducible.Text = "Deducible IRPF";
            // 
            // ewchkLibro
            // 
            this.ewchkLibro.AutoSize = true;
            this.ewchkLibro.Location = new System.Drawing.Point(18, 85);
            this.ewchkLibro.Name = "ewchkLibro";
            this.ewchkLibro.TabIndex = 3;
            this.ewchkLibro.Text = "Libro de IVA/IRPF";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(637, 401);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(623, 17);
            // 
            // frmConceptosGastosIngresos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 434);
            this.Name = "frmConceptosGastosIngresos";
            this.Text = "Mantenimiento de conceptos de gastos e ingresos";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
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
