/*
 * Reloads the form from its current document: its properties first, then the form data, then the
 * article list.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace brinoria.docscompra
{
	public partial class GastosAdicionales : System.Windows.Forms.Form
	{
		private void RefreshDocumento()
		{
			// With no document set, the call does nothing.
			if (_oDocumento != null)
			{
				this.RefreshPropertiesDocumento();
				this.Load(false);
				this._LoadArticulos(true, false);
			}
		} // RefreshDocumento
	}
}
