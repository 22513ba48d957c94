using System.Windows.Forms;


namespace brinoria.objetos

{
	public partial class txtFechaEntrega
	{
		private void _Refrescar_bindings()
		{
			DataBindings.Clear();
			DataBindings.Add("Value", _oDocumento._Cabecera, "_Entrega", true);
		}
	}
}
