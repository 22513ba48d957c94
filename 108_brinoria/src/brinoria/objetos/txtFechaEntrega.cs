/*
 * Date control bound to the _Entrega property of the document's _Cabecera. _Refresh rebinds Value
 * through _Refrescar_bindings and copies the host form's read-only state.
 */
using System.Windows.Forms;

namespace brinoria.objetos
{
	public partial class txtFechaEntrega : brinoria.objetos.ewdate, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
	{
		#region Variables Locales
		
			bool _bReadOnly;
			dynamic _oDocumento;
		
		#endregion

		#region Props

			public bool _ReadOnly
			{
		        get { return _bReadOnly; }
		        set {
			        // Enabled is set to the inverse of the flag, and only when the flag actually
			        // changes.
			        if(_bReadOnly != value)
			        {
				        _bReadOnly = value;
				        Enabled = !_bReadOnly;
			        }
		        }
	        }


			public object _Documento
			{
				get { return _oDocumento; }
				set { _oDocumento = value; }
			}


		#endregion

		#region Metodos
			public void _Refresh()
			{
				_Refrescar_bindings();

				dynamic loForm = this.FindForm();
				if (loForm != null)
					_ReadOnly = loForm._Controles_En_Formulario_De_Solo_Lectura();
			}

		#endregion 

	}

}
