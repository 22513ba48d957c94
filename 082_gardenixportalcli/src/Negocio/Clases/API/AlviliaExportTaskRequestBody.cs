/*
 * Builds the JSON body that names a company by numeric id, VAT number and ERP code. _RequestBody
 * serializes the instance with the keys given in its attributes.
 */
using Newtonsoft.Json;


namespace gardenix.portalcli.Negocio.Clases.API
{
    public class AlviliaExportTaskRequestBody
    {
		[JsonProperty("company_id")]
		public int _Id { get; set; }
		[JsonProperty("company_vat_number")]
		public string _CIF { get; set; }
		[JsonProperty("company_erp_code")]
		public string _IdERP { get; set; }

		public AlviliaExportTaskRequestBody(int tnId, string tcCIF, string tcIdERP)
		{
			_Id = tnId; 
			_CIF = tcCIF; 
			_IdERP = tcIdERP;
		}

		public string _RequestBody()
		{
			return JsonConvert.SerializeObject(this);
		}
	}
}
