/*
 * Exposes a company's id, name, VAT number, ERP code and export flag.
 */
namespace gardenix.portalcli.Negocio.Interficies
{
	public interface IAlviliaEmpresa
	{
		int _Id { get; set; }
		string _Name { get; set; }
		string _CIF { get; set; }
		string _CodigoEmpresaERP { get; set; }
		bool _PermisosExportacion { get; set; }
	}
}
