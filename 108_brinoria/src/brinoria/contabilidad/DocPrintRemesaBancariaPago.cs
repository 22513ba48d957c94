/*
 * Specialises the bank remittance print document for payment remittances. Each read of the extra
 * options control marks that control as a payment before returning it, so the shared remittance
 * options screen behaves as the payment variant.
 */
using System.Windows.Forms;
using brinoria.contabilidad.UserControls;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.global;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public class DocPrintRemesaBancariaPago : DocPrintRemesaBancaria
    {
        public DocPrintRemesaBancariaPago(IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible)
        {
            this.configuracionInicialImpRemPago();
        }
        //Prop creada para poder tratarla de diferente manera dependiendo del tipo de print que use.
        public override UserControl _UserControlAdicional
        {
            get
            {
                // The cast assumes the stored control is an OpcionesImpresionRemesa; any other
                // type assigned through the setter makes this getter throw.
                UserControls.OpcionesImpresionRemesa dcUserControl = (UserControls.OpcionesImpresionRemesa)base._UserControlAdicional;

                // The type is set on every read, so a control assigned after construction is still
                // marked as payment.
                dcUserControl._TipoPagoCobro = UserControls.OpcionesImpresionRemesa.TipoPagoCobro.Pago;

                return dcUserControl;
            }
            set
            {
                base._UserControlAdicional = value;
            }
        }
        private void configuracionInicialImpRemPago()
        {

        }


    }
}
