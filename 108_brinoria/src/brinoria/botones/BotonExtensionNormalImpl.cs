/*
 * Fallback for lines that use neither series nor lots. Run by hand, it shows a stop-icon message
 * built from the installation's series and lot settings. Run automatically, it does nothing.
 */
using brinoria.enumerations;
using brinoria.functions;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace brinoria.botones
{

    class BotonExtensionNormalImpl : BotonesExtensiones
    {

        /// <summary>
        /// These three fields are read from the global variables once, when the instance is
        /// created, so later changes to the settings are not seen by an existing instance.
        /// </summary>
        private bool intalacionConSeries = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_series"));
        private global.LotesConfig _oLotesConfig = (global.LotesConfig)global.EW_GLOBAL._GetVariable("wo_lotesconfig");
        private bool intalacionConLotes = ((global.LotesConfig)global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;

        public BotonExtensionNormalImpl() : base(eTipoExtension.ninguna)
        {

        }

        public BotonExtensionNormalImpl(dynamic toDocumento) : base(eTipoExtension.ninguna)
        {
            setDocumento(toDocumento);
        }

        public override void EjecutarAsignacion(ewbase.ewCampo toUnidades = null, bool tlAutomatico = false)
        {
            // Only manual runs show the message; an automatic run returns with no effect.
            if (!tlAutomatico)
            {
                FUNCTIONS._MessageBox(createCustomErrorMessage(), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None, true);
            }
        }

        private string createCustomErrorMessage()
        {
            string mensaje = "Este artículo no trabaja con ";
            string stringSeries = "series / montajes";
            string stringLotes = _oLotesConfig._Definicion.Trim();
            string stringY = " ni con ";
            // The " ni con " joiner survives only when both modules are installed. For example,
            // with series on and lots off the result is "Este artículo no trabaja con series /
            // montajes.".
            if (!intalacionConLotes || !intalacionConSeries)
            {
                stringY = "";
            }
            return mensaje + (intalacionConSeries ? stringSeries : "") + stringY + (intalacionConLotes ? stringLotes : "") + ".";
        }
    }
}
