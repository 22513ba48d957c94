/*
 * A from/to range filter whose two ends are txtAlmacen lookup controls. The parameterless
 * constructor runs _Init, which calls base._Init, then InitializeComponent to set the filter title
 * and variable name, then _Parametrizacion_Demorada. The constructor taking tlEditando only passes
 * it to the base.
 */
using brinoria.functions;
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    public class txtAlmacenDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtAlmacenDesdeHasta() 
        {
            _Init();
        }
        public txtAlmacenDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();
            // InitializeComponent calls SuspendLayout on ewRecuadro1, so it throws if that frame
            // is still null at this point.
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            //0.Creamos los objetos desde y hasta. Los lanzamos como locales para que se usen en el parametrizar y si se necesitan se podrán acceder desde cada evento
            _oFiltroDesde = new txtAlmacen();
            _oFiltroHasta = new txtAlmacen();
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
            // txtAlmacenDesdeHasta
            // 
            this._TituloFiltro = "Almacenes";
            this._VariableFiltro = "Almacen";
            this.Name = "txtAlmacenDesdeHasta";
			this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
			this.ResumeLayout(false);
			
        }

        #endregion
    }
}
