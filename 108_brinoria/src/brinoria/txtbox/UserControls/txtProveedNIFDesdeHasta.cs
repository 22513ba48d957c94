/*
 * Range filter for suppliers made of two txtProveedNIF boxes, one for the start and one for the
 * end of the range. A _MostrarCuentasNivel3Proveedor flag on the range is pushed down to both
 * boxes whenever it is set. _Init runs the base setup, then InitializeComponent, which titles the
 * filter and its variable Proveedor, then _Parametrizacion_Demorada.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.txtbox.UserControls
{
    public class txtProveedNIFDesdeHasta : txtFiltroBase
    {

        private bool MostrarCuentasNivel3Proveedor;

        [Bindable(false), Category("Varios"), DefaultValue(false), DisplayName("MostrarCuentasNivel3Proveedor"), Description("Muestra las cuentas de proveedores, acreedores y cuentas cuyo nivel3 está marcado ficha de proveedor."), Localizable(false), Browsable(true)]
        public bool _MostrarCuentasNivel3Proveedor
        {
            get { return MostrarCuentasNivel3Proveedor; }
            set
            {
                this.MostrarCuentasNivel3Proveedor = value;
                // The null checks let the property be set before the boxes are created. The casts
                // rely on _InitFiltrosDesdeHasta creating txtProveedNIF instances.
                if (this._oFiltroDesde != null)
                {
                    ((txtProveedNIF)this._oFiltroDesde)._MostrarCuentasNivel3Proveedor = this.MostrarCuentasNivel3Proveedor;
                }
                if (this._oFiltroHasta != null)
                {
                    ((txtProveedNIF)this._oFiltroHasta)._MostrarCuentasNivel3Proveedor = this.MostrarCuentasNivel3Proveedor;
                }
            }
        }

        private System.ComponentModel.IContainer components;

        public txtProveedNIFDesdeHasta()
        {
            this._Init();
        }

        public txtProveedNIFDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {

        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            // Only creates the boxes; the flag reaches them through the property setter once they
            // exist.
            this._oFiltroDesde = new txtProveedNIF();
            this._oFiltroHasta = new txtProveedNIF();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();

            _TituloFiltro = "Proveedor";
            _VariableFiltro = "Proveedor";

            this.Name = "txtProveedNIFDesdeHasta";

            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
