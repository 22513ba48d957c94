/*
 * Helper extensions for the data layer: an emptiness test used when building key conditions, a
 * List add that skips duplicates, and a reflection mapper that turns DataTable rows into new
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace gardenix.offline.DataAccess.Clases
{
    public static class ObjectExtension
    {
        /// <summary>
        /// Null is always empty. A string is empty only when it is "", and a DateTime only when it
        /// equals DateTime.MinValue. Any other value, including 0 or false, is never empty.
        /// </summary>
        public static bool IsNullOrEmpty(this object obj)
        {
            bool result = false;

            if (obj == null)
            {
                return true;
            }

            switch (obj.GetType().Name.ToLower())
            {
                case "string":
                    result = obj == null || (string)obj == "";
                    break;
                case "datetime":
                    result = obj == null || (DateTime)obj == DateTime.MinValue;
                    break;
                default:
                    result = obj == null;
                    break;
            }
            return result;
        }

        public static void AddExt<T>(this List<T> lista, T dato)
        {
            // Contains uses the element type's equality, so for reference types without an
            // override only the same instance counts as a duplicate.
            if (!lista.Contains(dato))
            {
                lista.Add(dato);
            }
        }

        public static List<T> ToLista<T>(this DataTable dt)
        {
            List<T> data = new List<T>();
            foreach (DataRow row in dt.Rows)
            {
                T item = GetItem<T>(row);
                data.Add(item);
            }
            return data;
        }

        /// <summary>
        /// T needs a public parameterless constructor. Each column is copied to the property with
        /// exactly the same case-sensitive name. DBNull becomes null, and columns without a
        /// matching property are ignored.
        /// </summary>
        private static T GetItem<T>(DataRow dr)
        {
            Type temp = typeof(T);
            T obj = Activator.CreateInstance<T>();
            foreach (DataColumn column in dr.Table.Columns)
            {
                foreach (PropertyInfo pro in temp.GetProperties())
                {
                    if (pro.Name == column.ColumnName)
                    {
                        pro.SetValue
                            (
                                obj,
                                dr[column.ColumnName] == DBNull.Value ? null : dr[column.ColumnName],
                                null
                            );
                        break;
                    }
                }
            }
            return obj;
        }
    }
}
