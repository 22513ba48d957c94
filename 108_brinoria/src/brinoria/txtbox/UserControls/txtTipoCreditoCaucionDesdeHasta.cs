using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control de usuario para la selección de un rango de tipos de crédito y caución.
    /// </summary>
    public class txtTipoCreditoCaucionDesdeHasta : brinoria.txtbox.UserControls.txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        #region Constructor
        /// <summary>
        /// txtTipoCreditoCaucionDesdeHasta
        /// </summary>
        public txtTipoCreditoCaucionDesdeHasta()
        {
            // Only this constructor calls _Init. The tlEditando overload adds no _Init call of its
            // own.
            this._Init();
        }
        /// <summary>
        /// txtTipoCreditoCaucionDesdeHasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtTipoCreditoCaucionDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
        {

        }

        /// <summary>
        /// _Init
        /// </summary>
        public override void _Init()
        {
            base._Init();
            // Unlike most sibling filters, _Init ends without a _Parametrizacion_Demorada call.
            this.InitializeComponent();
        }
        #endregion
        /// <summary>
        /// _InitFiltrosDesdeHasta
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            /// Se vuelven a inicializar los objetos que nos interesan de tal forma que apunten al fichero original.
            this._oFiltroDesde = new txtTipoCreditoCaucion();
            // Both ends are separate txtTipoCreditoCaucion instances, and the range is published
            // under the variable TipoCredito.
            this._oFiltroHasta = new txtTipoCreditoCaucion();
        }

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent creates components, so it is disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "Tipo de crédito";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "TipoCredito";
        }
    }
}
