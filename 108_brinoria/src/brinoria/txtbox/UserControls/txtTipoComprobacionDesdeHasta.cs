namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control lógico para seleccionar un rango de tipos de comprobación .
    /// </summary>
    public class txtTipoComprobacionDesdeHasta : brinoria.txtbox.UserControls.txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        #region Constructor
        /// <summary>
        /// txtTipoComprobacionDesdeHasta
        /// </summary>
        public txtTipoComprobacionDesdeHasta()
        {
            // Only this constructor calls _Init. The tlEditando overload adds no _Init call of its
            // own.
            this._Init();
        }
        /// <summary>
        /// txtTipoComprobacionDesdeHasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtTipoComprobacionDesdeHasta(bool tlEditando = false)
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

            // This runs last, after the title and filter variable are set.
            this._Parametrizacion_Demorada();
        }
        #endregion

        /// <summary>
        /// _InitFiltrosDesdeHasta
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            /// Se vuelven a inicializar los objetos que nos interesan de tal forma que apunten al fichero original.
            this._oFiltroDesde = new txtTipoComprobacion();
            // Both ends are separate txtTipoComprobacion instances, each with its own copy of the
            // fixed list, and the range is published as TipoComprobacion.
            this._oFiltroHasta = new txtTipoComprobacion();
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
            this._TituloFiltro = "Tipo comprobación";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "TipoComprobacion";
            // 
            // txtTipoComprobacionDesdeHasta
            // 
            this.Name = "txtTipoComprobacionDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
