/*
 * Holds the grid's KeyPress and KeyDown handlers in this part of the partial class; neither
 * handler acts on the event it receives.
 */
#region namespaces
using System.Windows.Forms;
using brinoria.db;
using brinoria.objetos.UserControls;
using brinoria.interficies;
#endregion

namespace brinoria.docscompra.UserControls
{
	public partial class gridArtDocCompra : Mantegrid, IObjetoDocumento, IObjetoRefresh
	{
		private void gridArtDocCompra__KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void gridArtDocCompra__KeyDown(object sender, KeyEventArgs e)
		{
		}
	}
}
