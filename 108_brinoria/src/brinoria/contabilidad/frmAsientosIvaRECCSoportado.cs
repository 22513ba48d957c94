/*
 * Specialises the shared RECC VAT form for payment entries: type "S" is set before the base
 * configuration runs, the RECC date field is rebound to the payment date, a purchase invoice box
 * is bound to the invoice, and the title takes the tax name from _cIva.
 */
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class frmAsientosIvaRECCSoportado : brinoria.contabilidad.frmAsientosIvaRECC
    {
        public frmAsientosIvaRECCSoportado()
        {
            InitializeComponent();
        }

        protected override void _ConfigurarFormulario()
        {
            _cTipo = "S";
            base._ConfigurarFormulario();
        }

        protected override void _VisibleChanged()
        {
            // Skips the work only when the form is hidden while not disposing.
            if (!this.IsDisposed && !this.Disposing && !this.Visible)
            {
                return;
            }
            
            base._VisibleChanged();

            this.Text = "Desglose de " + _cIva + " RECC en asientos de pagos";
        }

        protected override void _Binding()
        {
            base._Binding();

            Control oControl = base.BuscarControl("ewdateFechaRECC");

            if (oControl != null)
            {
                if (oControl.DataBindings.Count > 0)
                {
                    // Drops the first existing binding so that Add does not fail on an
                    // already-bound Value property.
                    oControl.DataBindings.RemoveAt(0);
                }
                oControl.DataBindings.Add("Value", _oAsientoLineaBind._DatosIvaRECC, "_FechaPago", true);
            }

            if (this.txtFactura.DataBindings.Count > 0)
            {
                this.txtFactura.DataBindings.RemoveAt(0);
            }
            this.txtFactura.DataBindings.Add("_Factura", _oAsientoLineaBind._DatosIvaRECC, "_Factura", true);
        }
    }
}
