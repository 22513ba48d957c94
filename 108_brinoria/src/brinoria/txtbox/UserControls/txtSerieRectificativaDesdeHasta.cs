using System.Windows.Forms;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// txtSerieRectificativaDesdeHasta
    /// </summary>
    public class txtSerieRectificativaDesdeHasta : brinoria.txtbox.UserControls.txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        #region Constructor
        /// <summary>
        /// Constructor txtSerieRectificativaDesdeHasta
        /// </summary>
        public txtSerieRectificativaDesdeHasta()
        {
            // Only this constructor calls _Init. The tlEditando overload adds no _Init call of its
            // own.
            this._Init();
        }
        /// <summary>
        /// txtSerieRectificativaDesdeHasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtSerieRectificativaDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
        {

        }

        /// <summary>
        /// _Init
        /// </summary>
        public override void _Init()
        {
            base._Init();
            // Keep this after base._Init, because InitializeComponent writes to the inherited
            // ewRecuadro1.
            this.InitializeComponent();
            // This runs after the title and filter variable are set.
            this._Parametrizacion_Demorada();
        }
        #endregion

        /// <summary>
        /// _InitFiltrosDesdeHasta
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            /// Se vuelven a inicializar los objetos que nos interesan de tal forma que apunten al fichero original.
            this._oFiltroDesde = new txtSerieRectificativa();
            // Both ends are txtSerieRectificativa instances, so each end carries the
            // corrective-series browser condition. Letra is the same filter variable
            // txtSerieDesdeHasta uses.
            this._oFiltroHasta = new txtSerieRectificativa();
        }

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados</param>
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
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "Series rectificativas";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "Letra";
            // 
            // txtSerieRectificativaDesdeHasta
            // 
            this.Name = "txtSerieRectificativaDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
