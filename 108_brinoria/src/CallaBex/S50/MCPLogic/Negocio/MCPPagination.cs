// Written from its callers (the MCP business classes beside it and part 065's MCP program):
// the page of a listing returned to the MCP tools.
using System;
using System.Collections.Generic;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPPagination
    {
        public int Page { get; set; }
        public int PageSize { get; set; }
        public int TotalItems { get; set; }
        public int TotalPages { get; set; }
    }
}
