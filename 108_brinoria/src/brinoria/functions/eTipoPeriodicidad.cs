namespace brinoria.functions
{
    /// <summary>
    /// Tipos de periodicidad usados en el cálculo de las previsiones
    /// </summary>
    public enum eTipoPeriodicidad
    {
        /// <summary>
        /// No se puede calcular
        /// </summary>
        ninguna = 0,
        /// <summary>
        /// Es diario
        /// </summary>
        día,
        /// <summary>
        /// Es semanal
        /// </summary>
        semana,
        /// <summary>
        /// Es mensual
        /// </summary>
        mes,
        /// <summary>
        /// Es trimestral
        /// </summary>
        trimestre,
        /// <summary>
        /// Es semestral
        /// </summary>
        semestre,
        /// <summary>
        /// Es anual
        /// </summary>
        año
    }
}
