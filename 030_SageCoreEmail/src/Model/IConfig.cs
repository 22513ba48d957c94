namespace Sage.Core.Email.Model
{
    using System;

    /// <summary>
    /// Identifies the licence, user and product. Config also exposes these values to COM.
    /// </summary>
    public interface IConfig
    {
        String LicenseSerialNum { get; set; }

        String UserID { get; set; }

        /// <summary>
        /// Product Database Version
        /// </summary>
        String DatabaseVersion { get; set; }
        /// <summary>
        /// Product Code
        /// </summary>
        String ProductCode { get; set; }
    }
}
