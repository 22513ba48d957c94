using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to seller range filter, built from two txtVendedor controls.
    /// </summary>
    public class txtVendedorDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtVendedorDesdeHasta() : base()
        {
            _Init();
        }

        //Constructor espefico para edición
        public txtVendedorDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {

        }
        /// <summary>
        /// Order: base setup, then the designer values (_TituloFiltro, _VariableFiltro), then the
        /// deferred parametrization that follows them.
        /// </summary>
        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtVendedor();
            _oFiltroHasta = new txtVendedor();
        }

        #region Dispose Cleanup
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TituloFiltro
            // 
            _TituloFiltro = "Vendedor";
            // 
            // _VariableFiltro
            // 
            _VariableFiltro = "Vendedor";
            // 
            // txtVendedorDesdeHasta
            // 
            this.Name = "txtVendedorDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
