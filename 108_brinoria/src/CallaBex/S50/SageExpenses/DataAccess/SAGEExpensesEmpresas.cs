/*
 * Holds the data shapes used to synchronise companies and accounts. SincroCompanyDTO is a plain
 * property bag of company details and identifiers. SageExpensesEmpresaDTO can be filled from a
 * DataRow whose upper-case column names it reads directly, and SincroCuentasDTO is a small account
 * record.
 */
using System;
using System.Data;

namespace CallaBex.S50.SageExpenses.DataAccess
{
    public class SincroCompanyDTO
    {
        public string S50Code { get; set; }

        public string S50Name { get; set; }

        public string S50GuidId { get; set; }

        public int OnMatchAction { get; set; }

        public string ErpKey { get; set; }

        public string CompanyName { get; set; }

        public string CompanyType { get; set; }

        public bool IsActive { get; set; }

        public string ParentCompanyErpKey { get; set; }

        public Guid? ParentCompanyNetworkId { get; set; }

        public string DefaultCurrencyCode { get; set; }

        public string CompanyLogoUrl { get; set; }

        public string PrimaryContactErpKey { get; set; }

        public Guid? PrimaryContactNetworkId { get; set; }

        public string Address1 { get; set; }

        public string City { get; set; }

        public string StateRegion { get; set; }

        public string PostalCode { get; set; }

        public string Country { get; set; }

        public string PhoneNumber { get; set; }

        public string FaxNumber { get; set; }

        public DateTime Created { get; set; }

        public DateTime Modified { get; set; }

        public string TaxId { get; set; }

        public string EmailAddress { get; set; }

        public string ExternalReference { get; set; }

        public string CompanyRegistrationNumber { get; set; }

        public string CompanyIdentifiers { get; set; }

        public Guid? NetworkId { get; set; }

    }

    /// <summary>
    /// String properties default to empty strings, and FechaEnv defaults to the time the object is
    /// created.
    /// </summary>
    public class SageExpensesEmpresaDTO
    {
        public string Codigo { get; set; } = string.Empty;

        public string ErpKey { get; set; } = string.Empty;

        public int EstadoSinc { get; set; }

        public bool Deleted { get; set; }

        public DateTime? FechaSinc { get; set; } = null;

        public string DatasetId { get; set; } = string.Empty;

        public string InstanceId { get; set; } = string.Empty;

        public int FreqSinc { get; set; }

        public string BusinessId { get; set; } = string.Empty;

        public string NetworkId { get; set; } = string.Empty;

        public DateTime? UltFechaSinc { get; set; } = null;

        public string ContactId { get; set; } = string.Empty;

        public string ResponBoar { get; set; } = string.Empty;

        public string Guid_id { get; set; } = string.Empty;

        public DateTime FechaEnv { get; set; } = DateTime.Now;


        public SageExpensesEmpresaDTO() { }

        /// <summary>
        /// Reads fixed column names, so a row missing any of them throws. String columns lose
        /// trailing spaces, for example "ABC   " becomes "ABC".
        /// </summary>
        public SageExpensesEmpresaDTO(DataRow row) : this()
        {
            this.Codigo = Convert.ToString(row["CODIGO"]).TrimEnd();
            this.ErpKey = Convert.ToString(row["ERPKEY"]).TrimEnd();
            this.BusinessId = Convert.ToString(row["BUSINESSID"]).TrimEnd();
            this.NetworkId = Convert.ToString(row["NETWORKID"]).TrimEnd();
            this.ContactId = Convert.ToString(row["CONTACTID"]).TrimEnd();
            // EstadoSinc, Deleted, FreqSinc and FechaEnv are converted without a DBNull check, so
            // a DBNull in those columns makes Convert throw.
            this.EstadoSinc = Convert.ToInt32(row["ESTADOSINC"]);
            this.Deleted = Convert.ToBoolean(row["DELETED"]);
            // Only the two nullable dates check for DBNull and store null in that case.
            this.FechaSinc = Convert.IsDBNull(row["FECHASINC"]) ? null : Convert.ToDateTime(row["FECHASINC"]);
            this.Guid_id = Convert.ToString(row["GUID_ID"]).TrimEnd();
            this.DatasetId = Convert.ToString(row["DATASETID"]).TrimEnd();
            this.InstanceId = Convert.ToString(row["INSTANCEID"]).TrimEnd();
            this.ResponBoar = Convert.ToString(row["RESPONBOAR"]).TrimEnd();
            this.FreqSinc = Convert.ToInt32(row["FREQSINC"]);
            this.FechaEnv = Convert.ToDateTime(row["FECHAENV"]);
            // UltFechaSinc is filled from the ULTSINCAUT column, whose name does not match the
            // property.
            this.UltFechaSinc = Convert.IsDBNull(row["ULTSINCAUT"]) ? null : Convert.ToDateTime(row["ULTSINCAUT"]);
        }
    }
    public class SincroCuentasDTO
    {
        public string id { get; set; }
        public string number { get; set; }
        public string text { get; set; }
        public bool delete { get; set; }
    }
}
