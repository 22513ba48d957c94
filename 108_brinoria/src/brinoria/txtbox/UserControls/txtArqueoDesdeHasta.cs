/*
 * A from/to range filter over arqueos with txtArqueo controls at both ends, each with its
 * maintenance option hidden. It follows the same _Init sequence as the other range filters and
 * adds _Configurar_Lista for preparing the list browser.
 */
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    public class txtArqueoDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtArqueoDesdeHasta()
        {
            _Init();
        }
        public txtArqueoDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }
        
        public override void _Init()
        {
            base._Init();
            // InitializeComponent sets _Mostrar_Mante on both ends, so _oFiltroDesde and
            // _oFiltroHasta must be non-null by the time base._Init returns.
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            //0.Creamos los objetos desde y hasta. Los lanzamos como locales para que se usen en el parametrizar y si se necesitan se podrán acceder desde cada evento
            _oFiltroDesde = new txtArqueo();
            _oFiltroHasta = new txtArqueo();
        }

        #region  Usuario
        /// <summary>
        /// Copies the Hasta end's current browse condition into lcCondicionOriginal before calling
        /// Configurar_btBrowser. The version in txtAsientoDesdeHasta omits this copy.
        /// </summary>
        public void _Configurar_Lista()
        {
            lcCondicionOriginal = _oFiltroHasta._Browser_Condicion;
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
            // txtArqueoDesdeHasta
            // 
            this._oFiltroDesde._Mostrar_Mante = false;
            this._oFiltroHasta._Mostrar_Mante = false;
			this._TituloFiltro = "Arqueos";
			this._VariableFiltro = "Arqueo";
            this.Name = "txtArqueoDesdeHasta";
			this.ewRecuadro1.ResumeLayout(false);
			this.ResumeLayout(false);
			
        }

        #endregion
    }
}
