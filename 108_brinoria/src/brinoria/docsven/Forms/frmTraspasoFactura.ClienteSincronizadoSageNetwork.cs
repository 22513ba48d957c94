/*
 * Reports whether the document's billing customer is synchronized with Sage Network by asking
 * SageNetworkClienteBU for its status in the current company.
 */
#region
using brinoria.@global;
using System;
#endregion // UsingDirectives
namespace brinoria.docsven.Forms
{
public partial class frmTraspasoFactura : brinoria.formul.Forms.FormDialog
    {
#region MethodsPrivate
private bool clienteSincronizadoSageNetwork()
        {
            // Takes the invoice customer when it is set and not blank, otherwise the header
            // customer.
            string codigoCliente = !string.IsNullOrWhiteSpace(_Documento._Cabecera._oCliente._ClienteFactura) ? _Documento._Cabecera._oCliente._ClienteFactura : _Documento._Cabecera._Cliente;
            brinoria.cliente.Cliente cliente = new brinoria.cliente.Cliente(codigoCliente);
            var seNetCliente = new CallaBex.S50.SageNetwork.Negocio.SageNetworkClienteBU(EW_GLOBAL._Empresa._Codigo, cliente);
            // Any status above zero counts as synchronized; zero or negative does not.
            bool sincronziadoSagenetwork = Convert.ToInt32(seNetCliente.EstadoCliente(EW_GLOBAL._Empresa._Codigo, codigoCliente, cliente._Guid_Id)) > 0;
            cliente = null;
            seNetCliente = null;
            return sincronziadoSagenetwork;
        }
#endregion // MethodsPrivate

}
}
