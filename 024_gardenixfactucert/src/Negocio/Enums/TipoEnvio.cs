using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    /// <summary>
    /// PRE sends to the test endpoint and PRO to production; there is no zero value.
    /// </summary>
    public enum TipoEnvio
    {
        [Description("PRE-Envío facturas de prueba")]
        PRE = 1, //Enviar al endpoint de pruebas sino a producción
        [Description("PRO-Envío facturas reales")]
        PRO = 2
    }
}
