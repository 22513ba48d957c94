/*
 * Undoes a remittance's accounting posting: builds the document key from the retrieved code, hands
 * the document to a button set to de-post, clicks it, then releases the document and refreshes.
 */
using System;
using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.@global;

namespace brinoria.formul.UserControls
{
	public partial class ListasPreviasDocs : ListasPreviasUI, IListasPreviasDocumento, IListasPreviasPage
	{
		protected void DesContabRemesa(dynamic toDoc, dynamic toBoton)
		{
			string lcCodigo = "";
			string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			if (toDoc != null && (toBoton != null))
			{
				if (RecuperarCodigo(ref lcCodigo, "|"))
				{
					if ((lcCodigo.Contains("|")))
					{
						toDoc._Codigo = lcCodigo;
					}
					else
					{
						// A bare code gets the company prefixed and is right-aligned to ten
						// characters, e.g. company "01" and code "123" give "01|       123".
						toDoc._Codigo = lcEmpresa + "|" + lcCodigo.Trim().PadLeft(10, ' ');
					}
					toBoton._Documento = toDoc;
					toBoton._eAccionRealizar = AccionContabDescontabRemesa.Descontabilizar;
					toBoton.Enabled = true;
					toBoton.PerformClick();
					// Runs only after the click has used the document.
					toDoc._Abandonar_Documento();
					Refresco();
				}
			}
		}
	}
}
