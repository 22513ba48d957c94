/*
 * Decides whether stock control is disabled for these documents, using a configuration flag.
 */
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class LoteDocTransformacionCabecera : Lote, brinoria.interficies.IFabricacionExtendidas 
    {
        public override bool _Desactivar_Control_Stock()
        {
            // The answer comes only from _oLotesConfig's _SinMov_Ltctran setting.
            return _oLotesConfig._SinMov_Ltctran;
        }
    }
}
