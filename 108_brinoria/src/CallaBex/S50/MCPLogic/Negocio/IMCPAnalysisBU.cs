namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Interfaz de la capa de negocio para análisis de datos MCP.
    /// </summary>
    public interface IMCPAnalysisBU
    {
        /// <summary>
        /// Ejecuta una agregación de análisis sobre una entidad contable.
        /// </summary>
        /// <param name="input">Parámetros de entrada (entidad, campos, grupos, filtros, periodo)</param>
        /// <returns>Resultado con datos agrupados por los campos solicitados</returns>
        MCPAggregateEntityResult AggregateEntity(MCPAggregateEntityInput input);
    }
}
