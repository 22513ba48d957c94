/*
 * Lets a JavaScriptSerializer write DateTime and DateTime? values as a one-entry dictionary under
 * the key "DateTime" and read them back. Serialize formats the value and Deserialize parses it
 * with Convert.ToDateTime. Failures in either direction are logged through Registrar_Error and do
 * not throw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Web.Script.Serialization;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class JavaScriptSerializer_DateTimeConverter : JavaScriptConverter
    {
        public override IEnumerable<Type> SupportedTypes
        {
            get
            {
                return new List<Type>(new[] { typeof(DateTime), typeof(DateTime?) });
            }
        }

        public override IDictionary<string, object> Serialize(object toObj, JavaScriptSerializer toSerializer)
        {
            var RetVal = new Dictionary<string, object>();
            if (toObj == null)
                return RetVal;

            try
            {
                // The format has no milliseconds or offset. A value of 10:15:30.750 comes back as
                // 10:15:30, with no zone information.
                RetVal["DateTime"] = ((DateTime)toObj).ToString("yyyy-MM-dd HH:mm:ss").Trim();
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
            }
            return RetVal;
        }

        public override object Deserialize(IDictionary<string, object> toDictSerialice, Type toType, JavaScriptSerializer toSerializer)
        {
            if (toDictSerialice.ContainsKey("DateTime"))
            {
                try
                {
                    return Convert.ToDateTime(toDictSerialice["DateTime"]);
                }
                catch (Exception ex)
                {
                    brinoria.db.DB.Registrar_Error(ex);
                }
            }
            // A missing "DateTime" key or an unparsable value both end here and yield null.
            return null;
        }
    }
}
