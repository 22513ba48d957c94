/*
 * Range filter for journal-entry review types whose from and to fields are txtTipoRevision
 * instances created by _InitFiltrosDesdeHasta. The title and filter variable name are set in
 * InitializeComponent.
 */
namespace brinoria.txtbox.UserControls
{
    public class txtTipoRevisionDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components = null;

        #region Constructor

        public txtTipoRevisionDesdeHasta()
        {
            _Init();
        }

        /// <summary>
        /// This constructor does not call _Init, unlike the parameterless one.
        /// </summary>
        public txtTipoRevisionDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        #endregion Constructor
        #region Inicializadores

        /// <summary>
        /// Función de inicialización del control
        /// </summary>
        public override void _Init()
        {
            base._Init();

            // This runs after base._Init, so the title and variable name it sets are the values
            // left in place.
            InitializeComponent();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtTipoRevision();
            _oFiltroHasta = new txtTipoRevision();
        }

        #endregion Inicializadores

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
            // txtTipoRevisionDesdeHasta
            // 
            this._TituloFiltro = "Tipo revisión";
            this._VariableFiltro = "TipoRevision";
            this.Name = "txtTipoRevisionDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
