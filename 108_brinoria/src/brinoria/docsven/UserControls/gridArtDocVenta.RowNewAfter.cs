using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.docsven;
using brinoria.interficies;
using System.Windows.Interop;
using CallaBex.S50.ValidationsAttribute;

namespace brinoria.docsven.UserControls 
{
  /// <Summary>
  /// Descripción breve de gridArtDocVenta.
  /// </Summary>
  public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
	{

		/// <Summary>
    /// evento que gestiona cuándo se ha creado una línea nueva. NO ES EL EVENTO ROW_NEW() 
		/// </Summary>
    /// <param name="tdgvRowLastInsert">la línea insertada</param>
    /// <param name="tlInsert">si la línea se ha inertado o no</param>
    private void gridArtDocVenta__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
		{
		}
  }
}
