/*
 * Exposes one error entry: its location path, message text and type.
 */
using System.Collections.Generic;


namespace gardenix.portalcli.Negocio.Interficies
{
	public interface IAlviliaError
	{
		List<string> _Loc { get; set; }
		string _Message { get; set; }
		string _Type { get; set; }
	}
}
