/*
 * A notice carrying a colour, a text and a tooltip, always typed LimiteConsentimiento by its
 * constructor.
 */
using System.Drawing;
using brinoria.objetos;

namespace gardenix.rgpd.Negocio.Clases
{
    public class AvisoEntidad : AvisoRgpd
    {
        /// <summary>
        /// Until assigned, this holds default(Color), which is Color.Empty.
        /// </summary>
        public Color _ForeColor;
        public string _Texto = "";
        public string _ToolTipText = "";

        public AvisoEntidad() : base(eTipoAvisoRgpd.LimiteConsentimiento)
        {
        }
    }
}
