/*
 * Declares, inside the partial Services document class, the callback shapes for notifications
 * before and after a state change, and a private set of e-mail recipient kinds.
 */
using gardenix.services.Negocio.Clases;
using gardenix.services.Negocio.Mantes;
using brinoria;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.serie;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;

namespace gardenix.services.Negocio.Documentos
{
	public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
	{
		public delegate void DelegarEstadoCambiadoAfter(object sender);

		/// <summary>
		/// tlOk is passed by reference, so a handler can change it and the caller reads back the
		/// new value.
		/// </summary>
		public delegate void DelegarEstadoCambiadoBefore(object sender, string tcValorCandidato, ref bool tlOk);

		private enum DestinoEmail
		{
			Cliente,
			TecnicoAviso,
			TecnicoDestino
		}
	}
}
