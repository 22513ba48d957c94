// En este archivo no se documenta nada porque ha superado el límite de elementos a documentar
#pragma warning disable 1591

namespace brinoria.functions
{
    /// <summary>
    /// Listado de estados disponibles para las notificaciones
    /// </summary>
    public enum NotificaEstados
    {
        Todos = 0,
        Correcto = 1,
        Aviso = 2,
        Informativo = 3,
        Alerta = 4,
        Error = 5
    }
}
#pragma warning restore 1591
