// Written from its caller, ConceptoIRPF, which names this type as its maintenance form
// (_FormManteBaseType). Built like frmConceptosComunes: the code and name of the base
// maintenance form, with the expense/income concept (CONGASING) that is the other part of its key
// beside them, as the subfamily screen shows its family.
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad.Forms
{
    public class frmConceptosIRPF : FormMante
    {
        private System.ComponentModel.IContainer components = null;
        private ewlabel ewlabelConGasIng;
        private txtConceptoGastoIngreso txtConGasIng;

        #region Constructores

        public frmConceptosIRPF()
        {
            InitializeComponent();
        }

        #endregion

        #region _Binding

        /// <summary>
        /// Existing bindings are only reread; adding them again would throw.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();
            if (txtConGasIng.DataBindings["_Codigo"] != null) txtConGasIng.DataBindings[0].ReadValue();
            else txtConGasIng.DataBindings.Add("_Codigo", _ewMante, "_ConGasIng", true);
        }
        #endregion

        /// <summary>
        /// Bloqueamos campos que no pueden ser editados nunca
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();
            txtConGasIng._ReadOnly = ewtextboxNombre.ReadOnly;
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
            this.ewlabelConGasIng = new ewlabel();
            this.txtConGasIng = new txtConceptoGastoIngreso();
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
            // ewlabelConGasIng
            // 
            this.ewlabelConGasIng.AutoSize = true;
            this.ewlabelConGasIng.Location = new System.Drawing.Point(18, 70);
            this.ewlabelConGasIng.Name = "ewlabelConGasIng";
            this.ewlabelConGasIng.Text = "Concepto:";
            // 
            // txtConGasIng
            // 
            this.txtConGasIng.Location = new System.Drawing.Point(99, 66);
            this.txtConGasIng.Name = "txtConGasIng";
            this.txtConGasIng.Size = new System.Drawing.Size(400, 24);
            this.txtConGasIng.TabIndex = 3;
            this.tabPageCodigoNombre.Controls.Add(this.ewlabelConGasIng);
            this.tabPageCodigoNombre.Controls.Add(this.txtConGasIng);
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
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(637, 401);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(623, 17);
            // 
            // frmConceptosIRPF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 434);
            this.Name = "frmConceptosIRPF";
            this.Text = "Mantenimiento de conceptos de libros IVA/IRPF";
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
