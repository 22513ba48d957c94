/*
 * Exposes two flags, _Mostrar and _Visible, and an ewSello control.
 */
using brinoria.objetos.UserControls;

namespace gardenix.portalcli.Negocio.Interficies
{
	public interface IStamp
	{
		bool _Mostrar { get; set; }
		ewSello _Control { get; set; }
		bool _Visible { get; set; }
	}
}
