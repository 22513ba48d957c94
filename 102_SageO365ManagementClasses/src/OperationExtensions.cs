/*
 * Extension getters over any enum value, each reading one property from the value's
 * OperationInfoAttribute; the operation classes call them when an operation is assigned.
 */
using System;

namespace Sage.O365Management.Classes
{
    #region Extensions Class

    public static class OperationExtensions
    {
        /// <summary>
        /// Each call repeats the reflection lookup, and a value with no attribute fails on the null
        /// result.
        /// </summary>
        public static string GetMethod(this Enum p)
        {
            return p.GetAttribute<OperationInfoAttribute>().sHttpMethod;
        }

        public static string GetResourceById(this Enum p)
        {
            return p.GetAttribute<OperationInfoAttribute>().ResourceById;
        }

        public static string GetResourceByPath(this Enum p)
        {
            return p.GetAttribute<OperationInfoAttribute>().ResourceByPath;
        }

        public static Type GetReturnType(this Enum p)
        {
            return p.GetAttribute<OperationInfoAttribute>().ReturnType;
        }

        public static bool GetFiltering(this Enum p)
        {
            return p.GetAttribute<OperationInfoAttribute>().Filtering;
        }

        public static bool GetPaging(this Enum p)
        {
            return p.GetAttribute<OperationInfoAttribute>().Paging;
        }
    }

    #endregion
}
