/*
 * Keeps one controller for the process, created on first read of Instance, whose properties give
 * the sales, inventory, purchasing, analysis and accounting method groups.
 */
using System;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Central controller class that organizes all MCP method groups
    /// </summary>
    public class MCPController
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode is thread-safe, so simultaneous first reads of
        /// Instance still build only one controller.
        /// </summary>
        private static readonly Lazy<MCPController> _instance = new Lazy<MCPController>(() => new MCPController());
        public static MCPController Instance => _instance.Value;

        public MCPSalesMethods Sales { get; private set; }
        public MCPInventoryMethods Inventory { get; private set; }
        public MCPPurchasingMethods Purchasing { get; private set; }
        public MCPAnalysisMethods Analysis { get; private set; }
        public MCPAccountingMethods Accounting { get; private set; }

        private MCPController()
        {
            Initialize();
        }

        /// <summary>
        /// Public, so calling it again swaps all five groups for new instances, and callers holding
        /// an old group keep using that one.
        /// </summary>
        public void Initialize()
        {
            Sales = new MCPSalesMethods();
            Inventory = new MCPInventoryMethods();
            Purchasing = new MCPPurchasingMethods();
            Analysis = new MCPAnalysisMethods();
            Accounting = new MCPAccountingMethods();
        }
    }
}
