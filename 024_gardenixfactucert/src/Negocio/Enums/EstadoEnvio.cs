using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    /// <summary>
    /// Estado del envio de remesa facturacion
    /// </summary>
    public enum EstadoEnvio
    {
        [Description("Todos")] Todos = 0,
        [Description("Enviados")] Enviados = 1,
        [Description("Pendientes")] Pendientes = 2
    }
}
