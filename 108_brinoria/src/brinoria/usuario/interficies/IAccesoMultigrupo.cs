using System;
using System.Windows.Forms;

namespace brinoria.usuario.interficies
{
	/// <summary>
	/// Interfaz que proporciona datos de acceso multigrupo.
	/// </summary>
	public interface IAccesoMultigrupo : ICloneable
	{
		/// <summary>
		/// Group, company and user that identify one access context in a multi-group setup.
		/// </summary>
		string CodigoGrupo { get; set; }
		string CodigoEmpresa { get; set; }
		string CodigoUsuario { get; set; }

		/// <summary>
		/// Database names for the common data and the management data of that context.
		/// </summary>
		string BaseDeDatosComunes { get; set; }
		string BaseDeDatosGestion { get; set; }
	}
}
