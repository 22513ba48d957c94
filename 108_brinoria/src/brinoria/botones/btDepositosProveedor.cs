/*
 * A btDocCompra button for supplier deposits, whose _Open_Net opens a deposits listing for the
 * current document's supplier and currency.
 */
namespace brinoria.botones
{
    public partial class btDepositosProveedor : btDocCompra
    {
        public btDepositosProveedor()
        {
            InitializeComponent();
            Text = "Depósitos del proveedor";
        }

        public override brinoria.docscompra.Forms.frmDocumentosPorProveedor _Open_Net()
        {
            brinoria.docscompra.Forms.frmDocumentosPorProveedor loFormulario = new brinoria.docscompra.Forms.frmDocumentosDepositosPorProveedor();

            // _Documento, its header and its supplier must be set before this runs.
            loFormulario._Proveedor = _Documento._Cabecera._oProveedor._Codigo;
            loFormulario._Divisa = _Documento._Cabecera._Divisa;
            loFormulario._ShowDialog();

            return loFormulario;
        }
    }
}
