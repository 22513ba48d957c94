using System.Windows.Forms;
using brinoria.objetos.Classes;
using brinoria.objetos.UserControls;
using brinoria.sistema.Classes;
using brinoria.sistema;
using brinoria.configuracion;
using brinoria.db.Classes;
using brinoria.objeto.Classes;
using brinoria.docsven.Classes;
using brinoria.docs.Classes;
using brinoria.utils;
using brinoria.docsven.Eventos;
using brinoria.navegacion;
using brinoria.precios;
using brinoria.docsven;
using brinoria.importar.Classes;
using brinoria.interficies;
using CallaBex.ERP.SEPA.Interface;
using System.Windows.Interop;
using lib.sistema.Clases.Interfaces;
using CallaBex.ERP.FR.Common;
using lib.sistema.Clases;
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
