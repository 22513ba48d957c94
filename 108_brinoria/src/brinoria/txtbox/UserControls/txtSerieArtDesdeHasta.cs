using System.Windows.Forms;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// txtSerieArtDesdeHasta
    /// </summary>
    public class txtSerieArtDesdeHasta : brinoria.txtbox.UserControls.txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        #region Constructor
        /// <summary>
        /// txtSerieArtDesdeHasta
        /// </summary>
        public txtSerieArtDesdeHasta()
        {
            // Only this constructor calls _Init here. The tlEditando overload adds no _Init call
            // of its own.
            this._Init();
        }

        /// <summary>
        /// txtSerieArtDesdeHasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtSerieArtDesdeHasta(bool tlEditando = false)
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
            // ewRecuadro1 and expects it to be built already.
            InitializeComponent();
            
            // This runs last, after _TituloFiltro and _VariableFiltro have been set.
            this._Parametrizacion_Demorada();
        }
        #endregion


        /// <summary>
        /// _InitFiltrosDesdeHasta
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            /// Se vuelven a inicializar los objetos que nos interesan de tal forma que apunten al fichero original.
            _oFiltroDesde = new txtSerieArt();
            // Both ends are separate txtSerieArt instances, so each one holds its own code. The
            // range is published under the filter variable SerieArticulo.
            _oFiltroHasta = new txtSerieArt();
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

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "Series art.";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "SerieArticulo";
            // 
            // txtSerieArtDesdeHasta
            // 
            this.Name = "txtSerieArtDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
