/*
 * Asks the source document whether a transfer into an existing destination document is compatible,
 * shows the returned error message to the user when it is not, and returns the verdict.
 */
#define USARDOCSSERIE
#define FAC24042006331FV9CNS

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using brinoria.formul.Classes;
using System.Web.Script.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;
using CallaBex.SII.Interfaces;
using brinoria.formul.Forms;

namespace brinoria.docscompra.Forms
{
	public partial class frmDocumentosPorProveedor : FormSalirProveedorArticulo
	{
		private bool ValidarCompatibilidadOrigenDestino(object documentoOrigen, object documentoDestino)
		{
			Dictionary<string, object> resultado = new Dictionary<string, object>();
			string mensajeError = "";

			// Resolved at runtime through dynamic, so the origin object must expose this method.
			// The returned dictionary must hold an "ok" key.
			resultado = ((dynamic)documentoOrigen)._Traspaso_DocDestino_Existente_Compatible(documentoDestino);

			var esCorrecto = Convert.ToBoolean(resultado["ok"]);

			if (!esCorrecto)
			{
				// The "mensajeerror" key is read only when the transfer is refused.
				mensajeError = Convert.ToString(resultado["mensajeerror"]);

				NotificarAlUsuario(mensajeError);
			}

			return esCorrecto;
		}
	}
}
