/*
 * A purchase-document button that opens the supplier's proposals, filtered by the supplier code
 * and currency from the current document header. It returns the form after the modal dialog
 * closes.
 */
using System.Windows.Forms;

using brinoria.docscompra.Forms;

namespace brinoria.botones
{
public partial class btPropuestasProveedor : btDocCompra
{
    public btPropuestasProveedor()
    // ----------------------------
    {
        InitializeComponent();
        Text = "Propuestas del proveedor";
    }

    public override frmDocumentosPorProveedor _Open_Net()
    // ------------------------------------------------------
    {
        frmDocumentosPorProveedor _frmDocumentosPorProveedor = new frmDocumentosPropuestasPorProveedor();

        _frmDocumentosPorProveedor._Proveedor = _Documento._Cabecera._oProveedor._Codigo;
        _frmDocumentosPorProveedor._Divisa = _Documento._Cabecera._Divisa;

        _frmDocumentosPorProveedor._ShowDialog();

        return _frmDocumentosPorProveedor;
    }        
}
}
