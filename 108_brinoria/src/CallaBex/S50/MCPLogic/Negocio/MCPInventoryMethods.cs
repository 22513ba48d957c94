/*
 * Forwards inventory item calls to a new MCPInventoryItemBU with its default data access, built
 * for each call.
 */
using CallaBex.S50.MCPLogic.DataAccess;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPInventoryMethods
    {
        public MCPInventoryMethods()
        {

        }

        #region Inventory Items

        /// <summary>
        /// By default sorts by name ascending and returns page 1 of 10; any value passed in is
        /// still checked and clamped by the business unit.
        /// </summary>
        public MCPInventoryItemListResult ListItems(string query = null, string orderByField = "name", string orderByDirection = "asc", int page = 1, int pageSize = 10)
        {
            MCPInventoryItemBU businessUnit = new MCPInventoryItemBU();
            return businessUnit.ListItems(query, orderByField, orderByDirection, page, pageSize);
        }

        public MCPInventoryItemDetailResult GetItem(string id)
        {
            MCPInventoryItemBU businessUnit = new MCPInventoryItemBU();
            return businessUnit.GetItem(id);
        }

        #endregion
    }
}
