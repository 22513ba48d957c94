/*
 * Customises remittance-printing options for collections: the base class does the setup, and the
 * options control returned by the overridden property is always switched to collection mode.
 */
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.contabilidad.UserControls;

namespace brinoria.contabilidad
{
    public class DocPrintRemesaBancariaCobro : DocPrintRemesaBancaria
    {
        public DocPrintRemesaBancariaCobro(IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible)
        {
            configuracionInicialImpRemCobro();
        }

        public override UserControl _UserControlAdicional
        {
            set { base._UserControlAdicional = value; }
            get
            {
                // Each read casts the base control and sets its mode to Cobro again, so any
                // earlier mode set on it is overridden.
                var voUserControlAdicional = (OpcionesImpresionRemesa)base._UserControlAdicional;
                voUserControlAdicional._TipoPagoCobro = OpcionesImpresionRemesa.TipoPagoCobro.Cobro;
                return voUserControlAdicional;
            }
        }

        private void configuracionInicialImpRemCobro()
        {

        }
    }
}
