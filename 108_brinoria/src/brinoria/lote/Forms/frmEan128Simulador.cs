/*
 * Eleven row controls each show one variable taken from the business object by position 1 to 11,
 * and a combo box lists its formats. Ticking a row sends the change to the business object,
 * rebinds every row from the updated state and rewrites the two read-only text boxes with the
 * format and construction texts. Choosing a format sends its list index to the business object and
 * refreshes only those texts. Handlers are attached only once the form is shown, after the first
 * binding, so setup does not trigger an evaluation.
 */
using System;


namespace brinoria.lote.Forms
{
    public partial class frmEan128Simulador : brinoria.formul.Forms.FormSalir
    {
        #region Variables
        /// <summary>
        /// Set while a checkbox change is processed, so any CheckedChanged raised during the
        /// rebinding that follows returns at once instead of re-entering the evaluation.
        /// </summary>
        private bool _Evaluando;
        /// <summary>
        /// Holds the variable and format state that every handler reads and changes; the controls
        /// only mirror it.
        /// </summary>
        private SimuladorVariablesEan _Negocio = new SimuladorVariablesEan();
        #endregion 

        #region Constructor
        public frmEan128Simulador() : base()
        {
            InitializeComponent();
            _Pantalla = "CONS128";
            // Both boxes show derived results and are written only by PresentarDatos.
            this.txtFormato.ReadOnly = true;
            this.txtConstruccion.ReadOnly = true;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarCrearTareaProgramada = false;
            this._MostrarAccesoFavoritos = false;
            this._MostrarGestionAccesos = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ewImgInfo.Image = brinoria.images.Properties.Resources.info_16;
            this.ewImgInfo.Cursor = System.Windows.Forms.Cursors.Hand;
        }
        #endregion

        #region Eventos de Formulario
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // DisplayMember and ValueMember are set after DataSource, overriding the "Variable"
            // members from the designer.
            this.cmbFormato.DataSource = _Negocio.GetFormatos();
            this.cmbFormato.DisplayMember = "Descripcion";
            this.cmbFormato.ValueMember = "Codigo";
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Rows are bound before the handlers are attached, so the checkbox states set during
            // this first binding do not run Evento_CheckedChanged.
            Binding();
            if (!DesignMode)
            {
                this.VariableUC01.CheckedChanged += Evento_CheckedChanged;
                this.VariableUC02.CheckedChanged += Evento_CheckedChanged;
                this.VariableUC10.CheckedChanged += Evento_CheckedChanged;
                this.VariableUC15.CheckedChanged += Evento_CheckedChanged;
                this.VariableUC17.CheckedChanged += Evento_CheckedChanged;
                this.VariableUC30.CheckedChanged += Evento_CheckedChanged;
                this.VariableUC37.CheckedChanged += Evento_CheckedChanged;
                this.VariableUC3100.CheckedChanged += Evento_CheckedChanged;
                this.VariableUC3101.CheckedChanged += Evento_CheckedChanged;
                this.VariableUC3102.CheckedChanged += Evento_CheckedChanged;
                this.VariableUC3103.CheckedChanged += Evento_CheckedChanged;
                // Attached here rather than in OnLoad, so the selection set when DataSource is
                // assigned does not call EvaluarCambioFormato.
                this.cmbFormato.SelectedValueChanged += Evento_CambioDeFormato;
            }
        }
        #endregion

        #region Métodos
        private void Evento_CheckedChanged(object sender, EventArgs e)
        {
            if (!_Evaluando)
            {
                _Evaluando = true;
                // The sender must be an ewcheckbox whose Tag carries the row's variable; any other
                // sender makes the cast throw.
                var moClick = ((brinoria.objetos.ewcheckbox)sender).Tag as SimuladorVariablesEan.VariableEan;
                // Only Checked counts as active, so an Indeterminate state is sent as false.
                bool activado = ((brinoria.objetos.ewcheckbox)sender).CheckState.Equals(System.Windows.Forms.CheckState.Checked);
                _Negocio.EvaluarCambioVariable(moClick, activado);
                // The whole set is rebound, not just the clicked row, because the business object
                // may change other variables in response.
                Binding();
                PresentarDatos();
                _Evaluando = false;
            }
        }

        private void Evento_CambioDeFormato(object sender, EventArgs e)
        {
            if (sender != null)
            {
                int index = this.cmbFormato.SelectedIndex;
                // The combo's list index is passed rather than its value, so the list order must
                // match what the business object expects; with no selection the index is -1.
                _Negocio.EvaluarCambioFormato(index);
                PresentarDatos();
            }
        }

        private void EwImgInfo_Click(object sender, EventArgs e)
        {
            // The help page address joins a global setting with a fixed relative path and opens in
            // a modal window.
            brinoria.formul.Forms.frmInformativo moForm = new brinoria.formul.Forms.frmInformativo(true)
            {
                _Web = brinoria.@global.EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/lotes_simulador_ean128.html",
            };
            moForm.ShowDialog();
        }
        #endregion

        #region Métodos Privados
        private void Binding()
        {
            // The position argument, not the control's name, decides which variable each row
            // shows; for example, VariableUC10 is bound to position 3.
            this.VariableUC01.AsignarNegocio(_Negocio.GetByPosition(1));
            this.VariableUC02.AsignarNegocio(_Negocio.GetByPosition(2));
            this.VariableUC10.AsignarNegocio(_Negocio.GetByPosition(3));
            this.VariableUC15.AsignarNegocio(_Negocio.GetByPosition(4));
            this.VariableUC17.AsignarNegocio(_Negocio.GetByPosition(5));
            this.VariableUC30.AsignarNegocio(_Negocio.GetByPosition(6));
            this.VariableUC37.AsignarNegocio(_Negocio.GetByPosition(7));
            this.VariableUC3100.AsignarNegocio(_Negocio.GetByPosition(8));
            this.VariableUC3101.AsignarNegocio(_Negocio.GetByPosition(9));
            this.VariableUC3102.AsignarNegocio(_Negocio.GetByPosition(10));
            this.VariableUC3103.AsignarNegocio(_Negocio.GetByPosition(11));
        }

        private void PresentarDatos()
        {
            this.txtFormato.Text = _Negocio.ObtenerLiteralFormato();
            this.txtConstruccion.Text = _Negocio.ObtenerLiteralConstruccion();
        }
        #endregion

        #region Métodos Públicos
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
