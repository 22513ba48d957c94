/*
 * Range filter for potential customers, titled "Cliente potencial". It builds on txtFiltroBase and
 * uses two txtFuturoCliente lookups as the from and to ends, publishing the range under the filter
 * variable FuturoCliente. The parameterless constructor runs _Init, which calls the base setup,
 * then InitializeComponent to set the title and variable, then _Parametrizacion_Demorada.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtFuturoClienteDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtFuturoClienteDesdeHasta() : base()
        {
            _Init();
        }
        /// <summary>
        /// Unlike the parameterless constructor, this one does not call _Init in its own body.
        /// </summary>
        public txtFuturoClienteDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {

        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            this._oFiltroDesde = new txtFuturoCliente();
            this._oFiltroHasta = new txtFuturoCliente();
        }

        #region Código generado por el Diseñador de Windows Forms

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // NOTA: el Diseñador de Windows Forms necesita el siguiente procedimiento
        // Puede modificarse utilizando el Diseñador de Windows Forms.  
        // No lo modifique con el editor de código.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ewRecuadro1.SuspendLayout();
            this.SuspendLayout();

            this._TituloFiltro = "Cliente potencial";
            this._VariableFiltro = "FuturoCliente";

            this.Name = "txtFuturoClienteDesdeHasta";
            ewRecuadro1.ResumeLayout(false);
            ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
