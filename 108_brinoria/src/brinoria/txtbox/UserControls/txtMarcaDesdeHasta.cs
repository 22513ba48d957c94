/*
 * Range filter over brands, where two txtMarca boxes hold the "from" and "to" codes. Only the
 * parameterless constructor runs _Init, which does the base setup, then sets the "Marca" title and
 * variable, then runs _Parametrizacion_Demorada.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;
using brinoria.functions;
using brinoria.global;

namespace brinoria.txtbox.UserControls
{
	public class txtMarcaDesdeHasta : txtFiltroBase
	{
        private System.ComponentModel.IContainer components;

        #region Métodos generados por el Diseñador de componentes
        public txtMarcaDesdeHasta()
        {
            _Init();
        }
        /// <summary>
        /// Passes the editing flag to the base and does not run _Init.
        /// </summary>
        public txtMarcaDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
        {
        }
        public override void _Init()
        {
            base._Init();

            InitializeComponent();

            _Parametrizacion_Demorada();
        }
        /// <summary>
        /// Each end gets its own txtMarca instance.
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtMarca();
            _oFiltroHasta = new txtMarca();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMarcaDesdeHasta
            // 
            this._TituloFiltro = "Marca";
            this._VariableFiltro = "Marca";
            this.Name = "txtMarcaDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }

}
