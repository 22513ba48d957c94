/*
 * Holds license serial, user, product code and database version as a COM-creatable settings
 * object. ToString joins the readable property values into one semicolon-terminated string.
 */
namespace Sage.Core.Email.Model
{
    using System;
    using System.Text;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [ProgId("Sage.Core.Email.Config")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Config : IConfig
    {
        public String LicenseSerialNum { get; set; }

        public String UserID { get; set; }

        public String ProductCode { get; set; }

        public String DatabaseVersion { get; set; }

        /// <summary>
        /// Lists the readable property values, each followed by ';'.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A null value formats as empty, so an unset UserID leaves an empty segment, such as
            // "S1;;P1;V1;".
            foreach (var s in this.GetType().GetProperties())
            {
                if( s.CanRead )
                    sb.Append(String.Format("{0};", s.GetValue(this) ) );
            }
            return sb.ToString();
        }
    }
}
