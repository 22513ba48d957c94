using CallaBex.S50.Update.Classes;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace CallaBex.S50.S50Update.Classes
{
	/// <summary>
	/// Resultado de la Request
	/// </summary>
	public class ResultadoRequest
	{
		/// <summary>
		/// Código de resultado.
		/// </summary>
		public int Code { get; set; }

		/// <summary>
		/// Mensaje de error.
		/// </summary>
		public string MsgError { get; set; }
	}
}
