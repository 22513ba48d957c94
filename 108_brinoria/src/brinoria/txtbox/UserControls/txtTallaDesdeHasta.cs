using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control de filtro desde/hasta de tallas.
    /// </summary>
    public class txtTallaDesdeHasta : brinoria.txtbox.UserControls.txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        #region Constructor
        /// <summary>
        /// Constructor txtTallaDesdeHasta.
        /// </summary>
        public txtTallaDesdeHasta()
        {
            // Only this constructor calls _Init. The tlEditando overload adds no _Init call of its
            // own.
            this._Init();
        }
        /// <summary>
        /// txtTallaDesdeHasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtTallaDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
        {

        }
        /// <summary>
        /// _Init
        /// </summary>
        public override void _Init()
        {
            base._Init();
            // Keep this after base._Init and before _Parametrizacion_Demorada, which runs once the
            // title and variable are set.
            this.InitializeComponent();
            
            this._Parametrizacion_Demorada();
        }
        #endregion

        /// <summary>
        /// _InitFiltrosDesdeHasta
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            /// Se vuelven a inicializar los objetos que nos interesan de tal forma que apunten al fichero original.
            this._oFiltroDesde = new txtTalla();
            // Both ends are separate txtTalla instances, and the range is published under the
            // variable Talla.
            this._oFiltroHasta = new txtTalla();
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
            this._TituloFiltro = "Tallas";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "Talla";
        }
    }
}
