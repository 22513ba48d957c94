/*
 * Builds the JSON body that names a company by id, VAT number and ERP code. Unlike the export
 * body, company_id is sent here as a string.
 */
using Newtonsoft.Json;

namespace gardenix.portalcli.Negocio.Clases.API
{
	/// <summary>
	/// Petición del TOTP a la API de Alvilia
	/// </summary>
	public class AlviliaTotpRequestBody
	{

		[JsonProperty("company_id")]
		public string _Id { get; set; }
		[JsonProperty("company_vat_number")]
		public string _CIF { get; set; }
		[JsonProperty("company_erp_code")]
		public string _IdERP { get; set; }

		public AlviliaTotpRequestBody(string tcId, string tcCIF, string tcIdERP)
		{
			_Id = tcId; 
			_CIF = tcCIF; 
			_IdERP = tcIdERP;
		}

		public string _RequestBody()
		{
			return JsonConvert.SerializeObject(this);
		}
	}
}
