using System;
using System.Collections.Generic;
using brinoria.interficies;
using System.Windows.Forms;

namespace brinoria.ewbase
{
	public partial class _ExtensionManteTRel<_LinTRel,_ClaveTRel> : IExtensionManteTRel where _ClaveTRel : IClaves where _LinTRel : ILinTRel
	{
		/// <summary>
		/// New generico para replcicar la funcion añadir en cuanto se añada en el _IetemAdded, las extensiones y/o las llinea de la extension si se traspasan personalizadas
		/// </summary>
		/// <param name="tnInsertLinea"></param>
		/// <returns></returns>
		public bool _NewItem(int tnInsertLinea=-1)
		{
			bool _eventCancelled=true;
			// During the Before phase nothing is added and the call reports true, so only the
			// After phase creates the extension line.
			if (_eBeforeAfter == TipoExecute.Before)
			{
				return true;
			}
			// Dynamic so that LiniaManteTRelPrincipal and _Extension, set below, are resolved on
			// the concrete line type at run time.
			dynamic loAdded= manteTRelBase._NewItem(tnInsertLinea);
			// A null result from the base grid makes this method return false.
			if (loAdded==null) return false;
			//Items del mantenimiento
			int lnItemIndex = manteTRelBase._Items.IndexOf(loAdded);
			//_ItemAdded se reciben pues las contraparidas todavia no existen del todo en en sus propios _Items.
			this._ItemAdded(loAdded, ManteTRelPrincipal._Items[lnItemIndex]);

			//Le pasamos la linia  y lamanteTRel para poder hacer referencia de la Extension.
			loAdded.LiniaManteTRelPrincipal = ManteTRelPrincipal._Items[lnItemIndex];
			// These links are set after _ItemAdded runs, so the hook sees the new line before it
			// points back to its main line or to this extension.
			loAdded._Extension = this;
			return _eventCancelled;


		}
		/// <summary>
		/// Cuando se ejecuta _NewItem se ejecuta este metodo para especificar que se quiere hacer en el  _ItemAdded.
		/// </summary>
		/// <param name="newitem"></param>
		/// <param name="principalitem"></param>
		public virtual void _ItemAdded(ILinTRel newitem, ILinTRel principalitem) {}
		/// <summary>
		/// Añade un campo a los campos del mantenimiento principal creado con el "ewCampoTRel" para definir uno a uno los campos que crearemos en nuestro mantenimiento especialmente los calculados.
		/// </summary>
		/// <param name="toCampoTRel">Solo necesita recibir la propiedad principal que es un campoTRel, este resto suplen las propiedades que faltan luego</param>
		protected void _AddCampoTRel(ewCampoTRel toCampoTRel){
			toCampoTRel._oewManteTRel = this;
			// A blank or whitespace table name falls back to this extension's table.
			if (string.IsNullOrWhiteSpace(toCampoTRel._Tabla))
			{
				toCampoTRel._Tabla = _Tabla;
			}
			if (toCampoTRel._Visible)
				if (toCampoTRel._ColumnOrder == 0)
				{
					// Visible fields with no order of their own get consecutive slots ten apart.
					// If OrdenAddon is 500, the first gets 500, the next 510, and so on. Hidden
					// fields and fields with an explicit order leave the counter unchanged.
					toCampoTRel._ColumnOrder = OrdenAddon;
					OrdenAddon += 10;
				}
			// The same field instance goes into both the extension's list and the main grid's
			// list, so any later change to it shows in both.
			manteTRelBase._ListDefCampos.Add(toCampoTRel._Nombre, toCampoTRel);
			ManteTRelPrincipal._ListDefCampos.Add(toCampoTRel._Nombre, toCampoTRel);
		}
		/// <summary>
		/// Lo mismo que el anterior pero teniendo que pasar todas las propiedades necesarias para crear el campo.
		/// </summary>
		/// <param name="tcPropiedadLinTRel"></param>
		/// <param name="tcCampoTabla"></param>
		/// <param name="tbVisible"></param>
		/// <param name="tbUpdatable"></param>
		/// <param name="tbEditable"></param>
		/// <param name="tcTitulo"></param>
		/// <param name="teTipoColumna"></param>
		/// <param name="toMascara"></param>
		/// <param name="tnAnchoColumna"></param>
		/// <param name="toComboValues"></param>
		/// <param name="tcTextButton"></param>
		/// <returns></returns>
		protected ewCampoTRel _AddCampoTRel(String tcPropiedadLinTRel, String tcCampoTabla, Boolean tbVisible=true , Boolean tbUpdatable=true, Boolean tbEditable = true, String tcTitulo = "", gridColumnsTypes teTipoColumna = gridColumnsTypes.Texto, Object toMascara = null, decimal tnAnchoColumna = 0, List<object> toComboValues = null, string tcTextButton = "" )
		{
			ewCampoTRel loCampo = new ewCampoTRel
			{
				_Nombre = tcPropiedadLinTRel,
				_CampoTabla = tcCampoTabla,
				_Visible = tbVisible,
				_Updatable = tbUpdatable,
				_Editable = tbEditable
			};
			// Only an exactly empty title falls back to the property name; a title of spaces is
			// kept as is.
			if (tcTitulo == "")
				loCampo._Titulo = tcPropiedadLinTRel;
			else
				loCampo._Titulo = tcTitulo;

			loCampo._TipoColumna = teTipoColumna;
			loCampo._oewManteTRel = this;
			loCampo._AnchoColumna = tnAnchoColumna;
			loCampo._ComboValues = toComboValues;
			loCampo._TextButton = tcTextButton;

			// The mask may be an ewMascara or a format string. Any other type is ignored, and a
			// null mask leaves both unset.
			if (toMascara != null)
			{
				if (toMascara is ewMascara) loCampo._Mascara = (ewMascara)toMascara;
				else if (toMascara is string) loCampo._FormatString = toMascara.ToString();
			}

			if (string.IsNullOrWhiteSpace(loCampo._Tabla))
			{
				loCampo._Tabla = _Tabla;
			}
			if (loCampo._Visible)
				if (loCampo._ColumnOrder == 0)
				{
					loCampo._ColumnOrder = OrdenAddon;
					OrdenAddon += 10;
				}
			// The property name is the key in both lists, just as _Nombre is in the overload that
			// takes a ready-built field.
			manteTRelBase._ListDefCampos.Add(tcPropiedadLinTRel, loCampo);
			ManteTRelPrincipal._ListDefCampos.Add(tcPropiedadLinTRel, loCampo);
			return loCampo;
		}
		/// <summary>
		/// Igual que el anterior de las propiedades necesarias, solo que este se debe utilizar cuando se quiere un autosize en las columnas.
		/// </summary>
		/// <param name="tcPropiedadLinTRel"></param>
		/// <param name="tcCampoTabla"></param>
		/// <param name="teAutoSize"></param>
		/// <param name="tbVisible"></param>
		/// <param name="tbUpdatable"></param>
		/// <param name="tbEditable"></param>
		/// <param name="tcTitulo"></param>
		/// <param name="teTipoColumna"></param>
		/// <param name="toMascara"></param>
		/// <param name="toComboValues"></param>
		/// <param name="tcTextButton"></param>
		/// <returns></returns>
		protected ewCampoTRel _AddCampoTRel(String tcPropiedadLinTRel, String tcCampoTabla, DataGridViewAutoSizeColumnMode teAutoSize, Boolean tbVisible = true, Boolean tbUpdatable = true, Boolean tbEditable = true, String tcTitulo = "", gridColumnsTypes teTipoColumna = gridColumnsTypes.Texto, Object toMascara = null, List<object> toComboValues = null, string tcTextButton="")
		{
			ewCampoTRel loCampo = new ewCampoTRel
			{
				_Nombre = tcPropiedadLinTRel,
				_CampoTabla = tcCampoTabla,
				_Visible = tbVisible,
				_Updatable = tbUpdatable,
				_Editable = tbEditable
			};
			if (tcTitulo == "")
				loCampo._Titulo = tcPropiedadLinTRel;
			else
				loCampo._Titulo = tcTitulo;

			loCampo._TipoColumna = teTipoColumna;
			loCampo._oewManteTRel = this;
			// The fixed width is left at 0 and the autosize mode is set instead.
			loCampo._AnchoColumna = 0;
			loCampo._AutoModeSizeColumna = teAutoSize;
			loCampo._ComboValues = toComboValues;
			loCampo._TextButton = tcTextButton;

			if (toMascara != null)
			{
				if (toMascara is ewMascara) loCampo._Mascara = (ewMascara)toMascara;
				else if (toMascara is string) loCampo._FormatString = toMascara.ToString();
			}

			if (string.IsNullOrWhiteSpace(loCampo._Tabla))
			{
				loCampo._Tabla = _Tabla;
			}
			if (loCampo._Visible)
				if (loCampo._ColumnOrder == 0)
				{
					loCampo._ColumnOrder = OrdenAddon;
					OrdenAddon += 10;
				}
			manteTRelBase._ListDefCampos.Add(tcPropiedadLinTRel, loCampo);
			ManteTRelPrincipal._ListDefCampos.Add(tcPropiedadLinTRel, loCampo);
			return loCampo;
		}
	}
}
