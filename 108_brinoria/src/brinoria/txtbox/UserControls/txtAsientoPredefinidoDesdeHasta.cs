/*
 * A from/to range filter titled Asientos predefinidos whose ends are txtAsientoPredefinido
 * controls. Through _Init, the parameterless constructor runs base._Init, then
 * InitializeComponent, then _Parametrizacion_Demorada.
 */
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    public class txtAsientoPredefinidoDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtAsientoPredefinidoDesdeHasta() 
        {
            _Init();
        }
        /// <summary>
        /// This overload only forwards tlEditando to the base and calls neither _Init nor
        /// InitializeComponent itself.
        /// </summary>
        public txtAsientoPredefinidoDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            // _Parametrizacion_Demorada runs last, after the title and variable name have been
            // set.
            _Parametrizacion_Demorada();
        }

        /// <summary>
        /// Each end gets its own txtAsientoPredefinido instance.
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            //0.Creamos los objetos desde y hasta. Los lanzamos como locales para que se usen en el parametrizar y si se necesitan se podrán acceder desde cada evento
            _oFiltroDesde = new txtAsientoPredefinido();
            _oFiltroHasta = new txtAsientoPredefinido();
        }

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
            // txtAsientoPredefinidoDesdeHasta
            // 
            this._TituloFiltro = "Asientos predefinidos";
            this._VariableFiltro = "Asiento predefinido";
            this.Name = "txtAsientoPredefinidoDesdeHasta";
			this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
			this.ResumeLayout(false);
			
        }

        #endregion
    }
}
