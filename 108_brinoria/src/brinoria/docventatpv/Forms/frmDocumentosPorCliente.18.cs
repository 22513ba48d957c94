using brinoria.formul.Forms;

namespace brinoria.docventatpv.Forms
{
	public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
	{
	}
}
