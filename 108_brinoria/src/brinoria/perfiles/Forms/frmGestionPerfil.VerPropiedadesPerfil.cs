/*
 * Supports the profile editor's order list and property display: deleting the selected control,
 * moving a list entry one place up or down, and choosing which object's properties are shown.
 * Reordering keeps _listElementos_Orden and the stored order numbers in step by calling
 * Existe_Control_En_Perfil for both swapped entries. Property filtering hides entries by rewriting
 * the flag inside each BrowsableAttribute and saves the previous flags in _dtFiltrar_Propiedades.
 * A hiding call must therefore come before the matching restore call, which writes the saved flags
 * back and empties the table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace brinoria.perfiles.Forms
{
	public partial class frmGestionPerfil: brinoria.formul.FormBase
	{
		#region COD AUX CONFIGURAR CONTROLES TABPAGE
		private void cmdBorrar_Control_Click(Object sender, System.EventArgs e)
		{
			int curIndex = listBoxOrden.SelectedIndex;
			if (curIndex == -1)
				return;
			KEY_elementos crObjeto = (KEY_elementos)listBoxOrden.Items[curIndex];
			Borrar_Control(crObjeto._Nombre_Objeto, "", false);
		}
		#endregion

		#region  VER PROPIEDADES DEL PERFIL  ***************************************************
		/// <summary>
		/// Swaps the selected entry with its neighbour: "subir" moves it up and any other value
		/// moves it down. Order numbers passed to Existe_Control_En_Perfil are one-based, so with
		/// index 2 moving up, the neighbour at 1 gets 3 and the moved entry gets 2.
		/// </summary>
		private void Ordenar_lista(string tcTipo)
		{
			int li_Ant = 0;
			int li_Nue = 0;
			string lc_Key_Inf = string.Empty;
			string lc_Key_Aux = string.Empty;
			int curIndex = listBoxOrden.SelectedIndex;
			if (curIndex == -1)
				return;
			if (tcTipo == "subir" && curIndex == 0)
				return;
			if (tcTipo == "bajar" && curIndex == (listBoxOrden.Items.Count - 1))
				return;
			KEY_elementos crObjetoA = (KEY_elementos)listBoxOrden.Items[curIndex];
			// li_Nue is curIndex + 1, the one-based slot of the selected entry, which the
			// neighbour takes over; li_Ant is the neighbour's index, which the moved entry takes.
			if (tcTipo == "subir")
			{
				li_Nue = curIndex + 1;
				li_Ant = curIndex - 1;
			}
			else
			{
				li_Nue = curIndex + 1;
				li_Ant = curIndex + 1;
			}
			KEY_elementos crObjetoB = (KEY_elementos)listBoxOrden.Items[li_Ant];
			Existe_Control_En_Perfil("Ordenar_Lista", crObjetoB._Nombre_Objeto, li_Nue, null, false);
			// The binding is dropped while the list changes and reattached afterwards so the list
			// box reads the new order. When moving down, RemoveAt shifts the neighbour into
			// curIndex, so inserting at curIndex + 1 puts the entry after it.
			listBoxOrden.DataSource = null;
			_listElementos_Orden.RemoveAt(curIndex);
			_listElementos_Orden.Insert(li_Ant, crObjetoA);
			Existe_Control_En_Perfil("Ordenar_Lista", crObjetoA._Nombre_Objeto, li_Ant + 1, null, false);
			listBoxOrden.DataSource = _listElementos_Orden;
			listBoxOrden.ClearSelected();
			listBoxOrden.SetSelected(li_Ant, true);
			listBoxOrden.Refresh();
		}
		#endregion

		#region VER PROPIEDADES DEL PERFIL Y filtrar  ***************************************************
		private void Ver_Propiedades_Filtrar_Categoria(string tcCategory, bool tlBrowsable)
		{
			// The "Category" column holds the property name, not its category, and "Browsable"
			// holds the flag as it was before hiding.
			DataRow drNuevaFila = _dtFiltrar_Propiedades.NewRow();
			drNuevaFila["Category"] = tcCategory;
			drNuevaFila["Browsable"] = tlBrowsable;
			_dtFiltrar_Propiedades.Rows.Add(drNuevaFila);
			drNuevaFila = null;
		}
		//
		private void Ver_Propiedades_Filtrar(ref object toClase_Propiedades, bool tlRestaurar_Propiedades = false,  bool tlOcultar_Titulo = false)
		{
			// In hide mode a property is hidden when its category or display name is in
			// cTitulosQuitar. In restore mode it takes the flag saved under its name, and a
			// property with no saved row keeps its current value.
			bool lbVisible = true;
			bool lbanterior = false;


			List<string> cTitulosQuitar = new List<string>();
			if (!tlRestaurar_Propiedades)
			{
				if (_Tipodoc == 3)
					cTitulosQuitar.Add("Valor por defecto");
				if (_TipoFormulario == brinoria.formul._TiposFormulario.Tactil)
					cTitulosQuitar.Add("Introducción");

				if (tlOcultar_Titulo)
					cTitulosQuitar.Add("Título");
			}

			// Restoring with nothing saved changes nothing.
			if (tlRestaurar_Propiedades && _dtFiltrar_Propiedades.Rows.Count == 0)
			{
				_dtFiltrar_Propiedades.Clear();
				return;
			}
			//
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(toClase_Propiedades))
			{
				BrowsableAttribute att = pd.Attributes[typeof(System.ComponentModel.BrowsableAttribute)] as BrowsableAttribute;
				lbVisible = pd.IsBrowsable;
				if (tlRestaurar_Propiedades)
				{
					// Quotes are doubled so a name containing an apostrophe still forms a
					// valid Select filter. If several rows match, the first saved value wins.
					DataRow[] drv = _dtFiltrar_Propiedades.Select("Category = '" + pd.Name.Replace("'", "''") + "'");
					if (drv != null && drv.Count() > 0)
						lbVisible = Convert.ToBoolean(drv[0]["Browsable"]);
					drv = null;
				}
				else
				{
					if (cTitulosQuitar.Contains(pd.Category) || cTitulosQuitar.Contains(pd.DisplayName))
						lbVisible = false;
				}
				//
				if (att != null && lbVisible != pd.IsBrowsable)
				{
					if (!tlRestaurar_Propiedades)
						lbanterior = pd.IsBrowsable;
					// set "browsable" field on the given attribute
					global::System.Reflection.FieldInfo fi = att.GetType()
						.GetField("browsable", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic);
					fi.SetValue(att, lbVisible);
					if (!tlRestaurar_Propiedades)
						Ver_Propiedades_Filtrar_Categoria(pd.Name, lbanterior);
				}
			}
			//
			if (tlRestaurar_Propiedades)
				_dtFiltrar_Propiedades.Clear();
		}
		#endregion

		#region VER PROPIEDADES DEL PERFIL ewTabControl ***********************************************
		private void Ver_Propiedades_ewTabControl(object sender, System.EventArgs e)
		{
			// Moves the target to the current object's parent, resolved at run time through
			// dynamic, before showing its properties.
			_ctrObjeto_Propiedades = ((dynamic)_ctrObjeto_Propiedades).Parent;
			Ver_Propiedades(sender, e);
		}
		private void Ver_Propiedades_Perfil(object sender, System.EventArgs e)
		{
			// The form itself becomes the object whose properties are shown.
			_ctrObjeto_Propiedades = this;
			Ver_Propiedades(this, e);
		}
		#endregion

	}
}
