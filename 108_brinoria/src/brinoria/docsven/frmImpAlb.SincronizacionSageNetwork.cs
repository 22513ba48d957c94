/*
 * Asks the SageNetwork business classes whether the current company is connected and synchronized,
 * and whether the document's customer is synchronized, returning each answer as a bool.
 */
using System;
using CallaBex.S50.SageNetwork.Negocio;
using brinoria.cliente;
using brinoria.@global;

namespace brinoria.docsven
{
	public partial class frmImpAlb : brinoria.formul.Forms.FormPrintDialog
	{
		private bool empresaConectadaSincronizadaSageNetwork()
		{
			SageNetworkEmpresaBU empresaBU = new SageNetworkEmpresaBU(EW_GLOBAL._Empresa);
			bool result = empresaBU.EmpresaConectadaSincronizada(EW_GLOBAL._Empresa._Codigo, EW_GLOBAL._Empresa._Guid_Id);
			empresaBU = null;
			return result;
		}

		private bool clienteSincronizadoSageNetwork()
		{
			// Uses the billing customer code when it is not blank, otherwise the header's customer
			// code.
			string clienteCodigo = !string.IsNullOrWhiteSpace(_Documento._Cabecera._oCliente._ClienteFactura) ? _Documento._Cabecera._oCliente._ClienteFactura : _Documento._Cabecera._Cliente;
			Cliente item = new Cliente(clienteCodigo);
			SageNetworkClienteBU clienteBU = new SageNetworkClienteBU(EW_GLOBAL._Empresa._Codigo, item);
			// The returned state is converted to an integer, and only values above zero count as
			// synchronized.
			bool result = Convert.ToInt32(clienteBU.EstadoCliente(EW_GLOBAL._Empresa._Codigo, clienteCodigo, item._Guid_Id)) > 0;
			item = null;
			clienteBU = null;
			return result;
		}
	}
}
