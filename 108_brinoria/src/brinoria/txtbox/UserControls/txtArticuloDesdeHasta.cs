/*
 * A from/to range filter titled Artículo whose two ends are txtArticulo lookup controls. The
 * parameterless constructor runs _Init, which calls base._Init, then InitializeComponent, then
 * _Parametrizacion_Demorada. The constructor taking tlEditando hands it to the base and runs none
 * of these steps itself.
 */
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    public class txtArticuloDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtArticuloDesdeHasta() 
        {
            _Init();
        }
        public txtArticuloDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        /// <summary>
        /// Creates a separate txtArticulo for each end, so the two boundaries keep independent
        /// codes and settings.
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            //0.Creamos los objetos desde y hasta. Los lanzamos como locales para que se usen en el parametrizar y si se necesitan se podrán acceder desde cada evento
            _oFiltroDesde = new txtArticulo();
            _oFiltroHasta = new txtArticulo();
        }

        #region  Usuario

        #endregion

        #region Propiedades

        #endregion  

        #region Overrides

        #endregion

        #region Codigo generado por el Diseñador de Windows Forms

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
			
			// 
            // txtArticuloDesdeHasta
            // 
            this._TituloFiltro = "Artículo";
            this._VariableFiltro = "Articulo";
            this.Name = "txtArticuloDesdeHasta";
			this.ewRecuadro1.ResumeLayout(false);
			this.ResumeLayout(false);
			
        }

        #endregion
    }
}
