/*
 * Entry point for aggregation requests: each AggregateEntity call builds a new MCPAnalysisBU and
 * returns its result as is.
 */
using CallaBex.S50.MCPLogic.DataAccess;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPAnalysisMethods
    {
        public MCPAnalysisMethods()
        {

        }

        #region Aggregation

        public MCPAggregateEntityResult AggregateEntity(MCPAggregateEntityInput input)
        {
            MCPAnalysisBU businessUnit = new MCPAnalysisBU();
            return businessUnit.AggregateEntity(input);
        }

        #endregion
    }
}
