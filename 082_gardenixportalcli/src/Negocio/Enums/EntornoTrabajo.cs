/*
 * Lists working environments, with NOTESTABLISHED as zero, the default value.
 */
namespace gardenix.portalcli.Negocio.Enums
{
	public enum EntornoTrabajo
	{
		NOTESTABLISHED = 0,
		QA = 1,
		PREPRODUCTION = 2,
		PRODUCTION = 3,
		DEV = 4
	}

}
