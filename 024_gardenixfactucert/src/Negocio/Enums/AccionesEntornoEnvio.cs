/*
 * Sending environment, real (PRO) or testing (PRE), plus Cancelar; PROEnvioReal is 0 and therefore
 * the default.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum AccionesEntornoEnvio
    {
        [Description("PRO-EnvioReal")]PROEnvioReal,
        [Description("PRE-EnvioPruebas")] PREEnvioPruebas,
        [Description("Cancelar")]Cancelar

    }
}
