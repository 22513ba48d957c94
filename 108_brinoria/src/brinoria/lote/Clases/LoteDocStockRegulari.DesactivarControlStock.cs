/*
 * Answers whether stock control is switched off for this lot type by reading a flag from the lot
 * configuration.
 */
using System.Windows.Forms;
using brinoria.interficies;
using System.Security.Cryptography;
using CallaBex.Onboarding;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockRegulari : Lote, IStockExt, ILinVenDetOperable
    {
        public override bool _Desactivar_Control_Stock()
        {
            // The flag is returned unchanged, so its current setting alone decides the result.
            return _oLotesConfig._SinMov_Ltalbre;
        }
    }
}
