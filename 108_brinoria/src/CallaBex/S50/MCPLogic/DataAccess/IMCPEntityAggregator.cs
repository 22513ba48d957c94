using System;
using System.Collections.Generic;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// EntityName tells aggregators apart. Two aggregators with the same name would make the choice
    /// between them ambiguous.
    /// </summary>
    public interface IMCPEntityAggregator
    {
        /// <summary>
        /// Nombre de la entidad que gestiona este agregador
        /// </summary>
        string EntityName { get; }

        /// <summary>
        /// Ejecuta la agregación de datos para la entidad concreta
        /// </summary>
        /// <param name="input">Parámetros de entrada</param>
        /// <param name="resolvedFrom">Fecha de inicio resuelta</param>
        /// <param name="resolvedTo">Fecha de fin resuelta</param>
        /// <returns>Lista de resultados de agregación</returns>
        List<MCPAggregationResultDTO> ExecuteAggregation(
            MCPAggregateEntityInputDTO input,
            DateTime? resolvedFrom,
            DateTime? resolvedTo);
    }
}
