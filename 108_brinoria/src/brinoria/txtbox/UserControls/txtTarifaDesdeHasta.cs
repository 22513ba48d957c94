using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control de filtro desde/hasta de tarifas.
    /// </summary>
    public class txtTarifaDesdeHasta : brinoria.txtbox.UserControls.txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        #region Constructor
        /// <summary>
        /// txtTarifaDesdeHasta
        /// </summary>
        public txtTarifaDesdeHasta()
        {
            // Only this constructor calls _Init. The tlEditando overload adds no _Init call of its
            // own.
            this._Init();
        }

        /// <summary>
        /// txtTarifaDesdeHasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtTarifaDesdeHasta(bool tlEditando = false)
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
            this._oFiltroDesde = new txtTarifa();
            // Both ends are separate txtTarifa instances, and the range is published under the
            // variable Tarifa.
            this._oFiltroHasta = new txtTarifa();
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
            this._TituloFiltro = "Tarifa";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "Tarifa";
            // 
            // txtTarifaDesdeHasta
            // 
            this.Name = "txtTarifaDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
