namespace CallaBex.S50.Modelos.enumerados
{
    /// <summary>
    /// Filtro de las filas que muestran los libros de un modelo fiscal.
    /// </summary>
    public enum TipoFiltroModelo
    {
        Todos,
        Habituales,
        PendientesGestionar,
        Enviados,
        Enviados_o_Rechazados,
        Generados
    }
}
