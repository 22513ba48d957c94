namespace brinoria.txtbox.UserControls
{
    using System.ComponentModel;

    /// <summary>
    /// User control for Billing Type
    /// </summary>
    public class txtTipoFacturacionDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="txtTipoFacturacionDesdeHasta"/> class.
        /// </summary>
        public txtTipoFacturacionDesdeHasta()
        {
            // A call with no arguments binds to this overload, not to the bool one with its
            // default. Only this overload runs _Init here.
            this._Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="txtTipoFacturacionDesdeHasta"/> class.
        /// </summary>
        public txtTipoFacturacionDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        /// <summary>
        /// Inicializa el Control
        /// </summary>
        public override void _Init()
        {
            // The base setup runs first. InitializeComponent then uses ewRecuadro1, and
            // _Parametrizacion_Demorada runs after the title and filter variable are set.
            base._Init();

            this.InitializeComponent();

            this._Parametrizacion_Demorada();
        }

        /// <summary>
        /// Funcion que inicializa objetos filtros que corresponda a todos los textbox que compongan el filtro
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            // The from and to ends are two separate txtTipoFacturacion instances, so both ends of
            // the range use the same lookup.
            this._oFiltroDesde = new txtTipoFacturacion();
            this._oFiltroHasta = new txtTipoFacturacion();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            //
            // txtTipoFacturacionDesdeHasta
            //
            this._TituloFiltro = "Tipos facturación";
            this._VariableFiltro = "TipoFacturacion";
            this.Name = "txtTipoFacturacionDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
