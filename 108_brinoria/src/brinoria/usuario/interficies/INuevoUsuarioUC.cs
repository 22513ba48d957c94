using System.Windows.Forms;
using brinoria.db;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.usuario.Clases;
using System;

namespace brinoria.usuario.interficies
{
	/// <summary>Interfaz que desacopla objeto de negocio del UserControl NuevoUsuarioUC</summary>
	public interface INuevoUsuarioUC
	{
		/// <summary>
		/// _Load prepares the control before _IsValid runs; on failure the callback receives the
		/// error text.
		/// </summary>
		void _Load();
        bool _IsValid(Action<String> callback);

		/// <summary>
		/// Text of the last validation error.
		/// </summary>
		String _Error_Message { get; set; }

		/// <summary>
		/// Business object behind the control.
		/// </summary>
		NuevoUsuarioBU _Negocio { get; set; }
	}
}
