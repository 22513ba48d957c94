/*
 * Declares Json, a dictionary from string keys to dynamic values that the workbook function calls
 * take as arguments, WorkbookFunctionResults wrapping one such dictionary as Value, and two
 * classes without members.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Principal;
using Microsoft.OData.Edm;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using CallaBex.Repository.Aspects.Cache;
using Sage.O365Management.Classes.OData;

namespace Sage.O365Management.Classes
{
    public class Json : Dictionary<string, dynamic>
    {

    }
    public class O365WorkBooksManager
    {

        public O365WorkBooksManager()
        {
        }

    }

    public class WorkbookFunctionResults
    {
        public Json Value { get; set; }

    }

    public class O365Workbooks
    {
        
    }
}
