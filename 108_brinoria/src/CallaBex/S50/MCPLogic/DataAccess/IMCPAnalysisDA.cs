using CallaBex.S50.MCPLogic.DTO;
namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// The business layer passes its input here as a DTO. Group and filter fields must already be
    /// in a form the data layer accepts.
    /// </summary>
    public interface IMCPAnalysisDA
    {
        /// <summary>
        /// Ejecuta una agregación de análisis sobre una entidad contable.
        /// </summary>
        /// <param name="input">Parámetros de entrada (entidad, campos, grupos, filtros, periodo)</param>
        /// <returns>Resultado con datos agrupados por los campos solicitados</returns>
        MCPAggregateEntityResultDTO AggregateEntity(MCPAggregateEntityInputDTO input);
    }
}
