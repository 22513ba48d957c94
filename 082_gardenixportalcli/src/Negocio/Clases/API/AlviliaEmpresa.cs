/*
 * Holds one company record read from the portal's JSON, mapping keys such as vat_number and
 * export_enabled onto the IAlviliaEmpresa properties used elsewhere.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using gardenix.portalcli.Negocio.Interficies;


namespace gardenix.portalcli.Negocio.Clases.API
{
	public class AlviliaEmpresa: IAlviliaEmpresa
	{
		#region ## Propiedades

		[JsonProperty("id")]
		public int _Id { get; set; }
		[JsonProperty("name")]
		public string _Name { get; set; }
		[JsonProperty("vat_number")]
		public string _CIF { get; set; }
		[JsonProperty("company_erp_code")]
		public string _CodigoEmpresaERP { get; set; }
		/// <summary>
		/// False when export_enabled is absent.
		/// </summary>
		[JsonProperty("export_enabled")]
		public bool _PermisosExportacion { get; set; }

		#endregion

		public AlviliaEmpresa()
		{
		}

	}
}
