/*
 * Part of the profile-management form that sets touch flags on controls, links child controls to
 * the document number field, article grid and touch keypad, refreshes controls while editing, and
 * passes the delete and save button clicks on. Controls are found by name with Controls.Find,
 * which also searches nested children. The grid found during linking is kept in _oGridArt, and
 * Enlazar_Teclado_Tactil reads it, falling back to a control named gridArtDocVenta when it is
 * null. Properties such as _Tactil, _txtNumero and _GridArt are set through dynamic, so a missing
 * member only fails at run time.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.PowerPacks;
using Newtonsoft.Json.Linq;
using brinoria.formul;
using brinoria.objetos;
using brinoria.perfiles;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
	public partial class frmGestionPerfil : FormBase
	{
		private void Opcion_Menu_Deseleccionar_Todos(string tcTipo)
		{
			string text = string.Empty;
			bool flag = this._lGestion && this._Lista_Controles_Seleccionados.Count > 0;
			if (flag)
			{
				// Each selected control's name goes to Opcion_Menu with "Quitar_Todos". The list
				// is cleared only after the loop, so it is not changed while this foreach walks
				// it.
				foreach (Control control in this._Lista_Controles_Seleccionados)
				{
					text = control.Name.ToString();
					this.Opcion_Menu("Quitar_Todos", text, false);
				}
				this._Lista_Controles_Seleccionados.Clear();
			}
		}

		private void Cambiar_Propiedad_Tactil_Controles(string tcTipo = "")
		{
			// Only direct children of the form are visited. "Cambiar_TipoFormulario" sets _Tactil
			// to false, while "Cargar_Perfil", or any value on a touch form, sets it to true.
			bool flag = this._TipoFormulario == _TiposFormulario.Tactil || tcTipo == "Cambiar_TipoFormulario" || tcTipo == "Cargar_Perfil";
			if (flag)
			{
				foreach (object obj in this.Controls)
				{
					dynamic obj2 = (Control)obj;
					// The check comes first because assigning a missing member through dynamic
					// would throw a RuntimeBinderException.
					bool flag2 = (this.Control_Tiene_Propiedad(obj2, "_Tactil") ? true : false);
					if (flag2)
					{
						bool flag3 = tcTipo == "Cambiar_TipoFormulario";
						if (flag3)
						{
							obj2._Tactil = false;
						}
						else
						{
							obj2._Tactil = true;
						}
					}
				}
			}
		}

		private void Enlazar_Propiedades_TxtNumero_GridArt_Controles()
		{
			dynamic obj = null;
			dynamic obj2 = null;
			Control[] array = this.Controls.Find("btNavegacion", true);
			bool flag = array.Length != 0;
			if (flag)
			{
				brinoria.botones.UserControls.btNavegacion btNavegacion = (brinoria.botones.UserControls.btNavegacion)array[0];
				btNavegacion._Navegacion = this._Documento._Navegacion;
			}
			// Devolver_Clase_Documento turns the key into the control name to search for, and only
			// the first match is used.
			array = this.Controls.Find(this.Devolver_Clase_Documento("numero"), true);
			bool flag2 = array.Length != 0;
			if (flag2)
			{
				obj = array[0];
			}
			array = this.Controls.Find(this.Devolver_Clase_Documento("grid"), true);
			bool flag3 = array.Length != 0;
			if (flag3)
			{
				obj2 = array[0];
				// Kept so that Enlazar_Teclado_Tactil can attach the keypad to this grid later.
				this._oGridArt = obj2;
			}
			// Linking goes ahead if either control was found, and the missing one is assigned as
			// null.
			bool flag4 = obj != null || obj2 != null;
			if (flag4)
			{
				bool flag5 = this._controlesEnlazar_txtNumero.Count > 0;
				if (flag5)
				{
					foreach (Control control in this._controlesEnlazar_txtNumero)
					{
						try
						{
							((dynamic)control)._txtNumero = obj;
						}
						catch (Exception ex)
						{
							bool flag6 = this.MensajesError();
							if (flag6)
							{
								this._Documento._MessageBox("Se ha producido la siguiente incidencia en la asignación de '_txtNumero' del control " + control.Name + ": " + Environment.NewLine + Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
							}
						}
					}
				}
				bool flag7 = this._controlesEnlazar_GridArt.Count > 0;
				if (flag7)
				{
					foreach (Control control2 in this._controlesEnlazar_GridArt)
					{
						try
						{
							((dynamic)control2)._GridArt = this._oGridArt;
						}
						catch (Exception ex2)
						{
							bool flag8 = this.MensajesError();
							if (flag8)
							{
								this._Documento._MessageBox("Se ha producido la siguiente incidencia en la asignación de '_GridArt' del control " + control2.Name + ": " + Environment.NewLine + Environment.NewLine + ex2.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
							}
						}
					}
				}
			}
		}

		private void Enlazar_Teclado_Tactil()
		{
			// Purchase forms skip keypad linking entirely.
			bool lCompras = this._lCompras;
			if (!lCompras)
			{
				Control[] array = null;
				array = this.Controls.Find("btNumerosTactiles", true);
				bool flag = array.Count<Control>() > 0;
				if (flag)
				{
					brinoria.botones.UserControls.btNumerosTactiles btNumerosTactiles = (brinoria.botones.UserControls.btNumerosTactiles)array[0];
					bool flag2 = this._oGridArt != null;
					if (flag2)
					{
						this._oGridArt._btNumerosTactiles = btNumerosTactiles;
					}
					else
					{
						array = this.Controls.Find("gridArtDocVenta", true);
						bool flag3 = array.Count<Control>() > 0;
						if (flag3)
						{
							((brinoria.docsven.UserControls.gridArtDocVenta)array[0])._btNumerosTactiles = btNumerosTactiles;
						}
					}
				}
			}
		}

		private void Enviar_Rejilla_Al_Fondo(string tcTipo)
		{
			bool lGestion = this._lGestion;
			if (lGestion)
			{
				// Sent to the back so the grid and its shapes draw behind the controls being
				// edited.
				this.rsRejilla.SendToBack();
				this.shapeContainerRejilla.SendToBack();
			}
		}

		private void RefrescarControlesEdicion(string tcTipo = "")
		{
			bool lGestion = this._lGestion;
			if (lGestion)
			{
				// A single queued control takes priority: only it is refreshed and the slot is
				// cleared. Otherwise the whole form is refreshed.
				bool flag = this._ctrObjeto_A_Refrescar != null;
				if (flag)
				{
					this._ctrObjeto_A_Refrescar.Refresh();
					this._ctrObjeto_A_Refrescar = null;
				}
				else
				{
					for (int i = this.Controls.Count - 1; i >= 0; i--)
					{
						Control control = this.Controls[i];
						// ewPanelPerfil is always refreshed. Other controls are skipped when
						// Objeto_Propio_Gestion_Perfil flags them, and gridArtDocVenta is also
						// skipped when tcTipo names it.
						bool flag2 = control.Name == "ewPanelPerfil" || ((tcTipo != "gridArtDocVenta" || !(control.Name == "gridArtDocVenta")) && !this.Objeto_Propio_Gestion_Perfil(control.Name));
						if (flag2)
						{
							this.Refrescar_Controles_ewtabcontrol(control);
							// Controls whose type name is ewselloenuso, ignoring case, still get
							// tab handling but are not refreshed.
							bool flag3 = !string.Equals(control.GetType().Name.ToString().ToLower().Trim(), "ewselloenuso");
							if (flag3)
							{
								control.Refresh();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Works only on ewtabcontrol. Controls on the selected page are shown and controls on the
		/// other pages are hidden.
		/// </summary>
		private void Refrescar_Controles_ewtabcontrol(Control toControl)
		{
			bool flag = false;
			bool flag2 = true;
			bool flag3 = false;
			bool flag4 = string.Equals(this.Devolver_Nombre_Clase(toControl), "ewtabcontrol");
			if (flag4)
			{
				ewtabcontrol ewtabcontrol = (ewtabcontrol)toControl;
				flag3 = this.tabControl_Tabulable(ewtabcontrol);
				foreach (object obj in ewtabcontrol.TabPages)
				{
					TabPage tabPage = (TabPage)obj;
					flag = ewtabcontrol.SelectedTab == tabPage;
					TabPage tabPage2 = tabPage;
					foreach (Control control in tabPage2.Controls)
					{
						bool flag5 = control.Name == "ewImagen_Tabulacion";
						if (flag5)
						{
							control.Visible = flag2 && this._TipoFormulario == _TiposFormulario.Normal && flag3;
						}
						else
						{
							control.Visible = flag;
						}
						// flag2 is never set back to true, so only the very first control across
						// all pages can show ewImagen_Tabulacion. It shows only on a Normal form
						// where tabControl_Tabulable returns true.
						flag2 = false;
						bool flag6 = control.Name != "panel_Perfil";
						if (flag6)
						{
							control.Refresh();
						}
					}
				}
			}
		}

		private void cmdBorrar_Click(object sender, EventArgs e)
		{
			// The caller's name is passed as a tag telling Borrar_Perfil where the request came
			// from.
			this.Borrar_Perfil("cmdBorrar_Click", false);
		}

		private void cmdGuardar_Click(object sender, EventArgs e)
		{
			this.Guardar_Perfil("cmdGuardar_Click", "", "", false);
		}
	}
}
