// En este archivo no se documenta nada porque ha superado el límite de elementos a documentar
#pragma warning disable 1591

namespace brinoria.functions
{
    /// <summary>
    /// Listado de tipos de iconos disponibles para las notificaciones
    /// </summary>
    public enum NotificaIconos
    {
        /// <summary>
        /// Values 1 to 5 match Correcto to Error in NotificaEstados one for one, so a state can be
        /// cast to its icon.
        /// </summary>
        ok = 1,
        warning = 2,
        info = 3,
        alert = 4,
        error = 5
    }
}
#pragma warning restore 1591
