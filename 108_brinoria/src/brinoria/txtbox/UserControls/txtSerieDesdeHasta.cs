using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control de filtro desde/hasta de series de documentos.
    /// </summary>
    public class txtSerieDesdeHasta : brinoria.txtbox.UserControls.txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// txtSerieDesdeHasta
        /// </summary>
        public txtSerieDesdeHasta()
        {
            // Only this constructor calls _Init. The tlEditando overload adds no _Init call of its
            // own.
            this._Init();
        }
        /// <summary>
        /// txtSerieDesdeHasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtSerieDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
        {

        }
        /// <summary>
        /// _Init
        /// </summary>
        public override void _Init()
        {
            base._Init();
            // This sits between base._Init, whose members it writes to, and
            // _Parametrizacion_Demorada, which sees the title and variable it sets.
            this.InitializeComponent();
            this._Parametrizacion_Demorada();
        }
        /// <summary>
        /// _InitFiltrosDesdeHasta
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            /// Se vuelven a inicializar los objetos que nos interesan de tal forma que apunten al fichero original.
            this._oFiltroDesde = new txtSerie();
            // Both ends use txtSerie. The filter variable Letra is the same name
            // txtSerieRectificativaDesdeHasta publishes its range under.
            this._oFiltroHasta = new txtSerie();
        }

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so the check skips it.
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
            this._TituloFiltro = "Series";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "Letra";
            // 
            // txtSerieDesdeHasta
            // 
            this.Name = "txtSerieDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
