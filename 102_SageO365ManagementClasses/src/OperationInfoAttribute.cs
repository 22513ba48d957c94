/*
 * Records, for an enum operation member, its HTTP method, resource templates by id and by path,
 * expected return type, and whether filtering and paging apply. Values are fixed at construction,
 * since every setter is private.
 */
using System;

namespace Sage.O365Management.Classes
{
    public class OperationInfoAttribute : Attribute
    {
        //Constructor
        public OperationInfoAttribute(string httpMethod, string resourceById, string resourceByPath = null, Type returnType = null, bool filtering = false, bool paging = false)
        {
            SetProperties(httpMethod, resourceById, resourceByPath, returnType, filtering, paging);
        }

        //Functions
        private void SetProperties(string httpMethod, string resourceById, string resourceByPath = null, Type returnType = null, bool filtering = false, bool paging = false)
        {
            sHttpMethod = httpMethod;
            ResourceById = resourceById;
            ResourceByPath = resourceByPath;
            ReturnType = returnType;
            Filtering = filtering;
            Paging = paging;
        }

        //Properties
        public string sHttpMethod { get; private set; }
        public string ResourceById { get; private set; }
        public string ResourceByPath { get; private set; }
        /// <summary>
        /// Given with typeof in attribute usages, because attribute arguments must be constants,
        /// typeof expressions or arrays of these.
        /// </summary>
        public Type ReturnType { get; private set; }
        public bool Filtering { get; private set; }
        public bool Paging { get; private set; }
    }
}
