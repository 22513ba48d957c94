/*
 * A from/to range filter over asientos with txtAsiento controls at both ends, each with its
 * maintenance option hidden. Construction follows the usual _Init sequence, and _Configurar_Lista
 * lets callers run Configurar_btBrowser to prepare the list browser.
 */
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    public class txtAsientoDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtAsientoDesdeHasta()
        {
            _Init();
        }
        public txtAsientoDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();
            // InitializeComponent sets _Mostrar_Mante on both ends, so it throws if either end is
            // still null after base._Init.
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            //0.Creamos los objetos desde y hasta. Los lanzamos como locales para que se usen en el parametrizar y si se necesitan se podrán acceder desde cada evento
            _oFiltroDesde = new txtAsiento();
            _oFiltroHasta = new txtAsiento();
        }

        #region  Usuario
        /// <summary>
        /// Unlike txtArqueoDesdeHasta, this method does not save the Hasta end's browse condition
        /// before configuring the browser.
        /// </summary>
        public void _Configurar_Lista()
        {
            Configurar_btBrowser();
        }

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
            // txtAsientoDesdeHasta
            // 
            this._oFiltroDesde._Mostrar_Mante = false;
            this._oFiltroHasta._Mostrar_Mante = false;
			this._TituloFiltro = "Asientos";
			this._VariableFiltro = "Asiento";
			this.Name = "txtAsientoDesdeHasta";
			this.ewRecuadro1.ResumeLayout(false);
			this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
			
        }

        #endregion
    }
}
