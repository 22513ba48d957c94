using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.interficies;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.formul.UserControls;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using brinoria.formul;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
	/// <summary>
	/// Clase frmAlbaranProduccion. Heredada de FormBaseDocumento
	/// </summary>
	/// <seealso cref="brinoria.formul.FormBaseDocumento" />
	public partial class frmAlbaranProduccion
	{
		#region METODOS
		protected override void _BtNavegacion__Click_Before(brinoria.@global.EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
		{
			// Bloquejem el formulari
			brinoria.functions.FUNCTIONS._BloquearFormulario(this, true);

			base._BtNavegacion__Click_Before(teAccion, ref tlOk);
		}
		private void btNavegacion__Click_After(brinoria.@global.EW_GLOBAL._AccionsBotonera teAccion, object toClave)
		{
			// Desbloquejem el formulari
			brinoria.functions.FUNCTIONS._BloquearFormulario(this, false);
		}
		#endregion
		#region EVENTOS

		/// <summary>
		/// Colores de los nombres que existen o no a nivel de artículo
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MantegridLinies__RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia loLinea = (Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia)mantegridLinies._Grid.Rows[e.RowIndex].DataBoundItem;

			Color llColorTexto = SystemColors.ControlText;
			Color llColorFondo = SystemColors.Window;
			if (mantegridLinies._Grid._AplicarEstilos)
			{
				llColorTexto = mantegridLinies._Grid._ColorFuenteCelda;
				llColorFondo = mantegridLinies._Grid._ColorFondoCelda;
			}

			Font box;
			box = new Font(mantegridLinies._Grid.DefaultCellStyle.Font, FontStyle.Regular);
			// A line with a name but no item code is a text-only line; it is drawn in blue italic
			// on the window background, whatever grid styling is active.
			if (!string.IsNullOrWhiteSpace(loLinea._Nombre) && string.IsNullOrWhiteSpace(loLinea._Articulo))
			{
				box = new Font(mantegridLinies._Grid.DefaultCellStyle.Font, FontStyle.Italic);
				mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.Format = "###,###.##";
				llColorTexto = Color.Blue;
				llColorFondo = SystemColors.Window;
			}
			// A new Font is created on every paint and compared by value, so the name cell style
			// is reassigned only when it differs.
			if (!box.Equals(mantegridLinies._Grid.Rows[e.RowIndex].Cells["_Nombre"].Style.Font))
			{
				mantegridLinies._Grid.Rows[e.RowIndex].Cells["_Nombre"].Style.Font = box;
			}

			// Colours are assigned only when they differ, so repainting does not keep resetting
			// the row style.
			if (llColorTexto != mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor)
			{
				mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = llColorTexto;
			}
			if (llColorFondo != mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor)
			{
				mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = llColorFondo;
			}
		}


		/// <summary>
		///  Seleccionar el browser de Colores dependiendo si el artículo lleva color o no
		/// </summary>
		/// <param name="tlOk"></param>
		private void TxtColor__Browser_Click_Before(ref bool tlOk)
		{
			// Custom colour and size lists are set only when the item uses colours; otherwise the
			// browser keeps its default source.
			if (System.Convert.ToBoolean(albaranProduccion._oArticulo._Campo("lColor")))
			{
				DataTable solucion = new DataTable();
				solucion = albaranProduccion._oArticulo._Colores();
				// The rgb column is removed so it does not appear in the colour browser.
				solucion.Columns.Remove("rgb");

				txtColor._Browser_Datatable_Personalizado = solucion;
			}
		}

		/// <summary>
		/// Seleccionar el browser de Tallas dependiendo si el artículo lleva color o no
		/// </summary>
		/// <param name="tlOk"></param>
		private void TxtTalla__Browser_Click_Before(ref bool tlOk)
		{
			// The size list is also gated on the item's colour flag.
			if (System.Convert.ToBoolean(albaranProduccion._oArticulo._Campo("lColor")))
			{
				DataTable solucion = new DataTable();
				solucion = albaranProduccion._oArticulo._Tallas();

				txtTalla._Browser_Datatable_Personalizado = solucion;
			}
		}


		/// <summary>
		/// Cambiar el valor del artículo de la cabecera
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="tcValorCandidato"></param>
		/// <param name="tlOk"></param>
		private void TxtArticulo__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
		{
			// While the note is loading, the stored item code is accepted without checks.
			if (albaranProduccion._IsLoading)
			{

				return;
			}

			// A warehouse is required before choosing the item; the message is shown and the
			// change refused when it is blank.
			if (string.IsNullOrWhiteSpace(albaranProduccion._Almacen))
			{
				_MessageBox(
					"Se debe informar primero el almacén.",
					"Albarán de producción",
					System.Windows.Forms.MessageBoxButtons.OK,
					 System.Windows.Forms.MessageBoxIcon.Hand,
					 System.Windows.Forms.MessageBoxDefaultButton.Button1);

				tlOk = false;
			}

			// A blank candidate skips validation, so the item can be cleared.
			if (tlOk && !string.IsNullOrWhiteSpace(tcValorCandidato))
			{
				if (!albaranProduccion._ValorCorrectoArticulo(tcValorCandidato))
				{
					tlOk = false;
				}
			}
		}
		#region REFRESH

		// Hay cambios en el txtColor para actualizar el Label de cabecera.
		// Usamos el Validated, porque es donde se está actualizando la variable que se está
		private void TxtColor_Validated(object sender, EventArgs e)
		{
			if (albaranProduccion._oArticulo == null)
				return;

			actualizarLabelProduccionCabecera();
		}
		// Hay cambios en el txTalla para actualizar el Label de cabecera
		// Usamos el Validated, porque es donde se está actualizando la variable que se está
		private void TxtTalla_Validated(object sender, EventArgs e)
		{
			if (albaranProduccion._oArticulo == null)
				return;


			actualizarLabelProduccionCabecera();
		}

		private void BtComponentes_Click(object sender, EventArgs e)
		{
			if (_SePuedeEditar())
			{
				albaranProduccion._Produccion_Copiar_Previstas();

				_Refresh();
			}
		}

		/// <summary>
		/// Mira si el documento tiene cerrado y si ha sido traspasado a otro documento,
		/// si es el caso, no se puede modificar los datos
		/// </summary>
		/// <returns></returns>
		private bool _SePuedeEditar()
		{
			bool lrRes = true;
			// Finished is checked first, so a note that is both finished and transferred reports
			// only as finished.
			if (albaranProduccion._Acabado || albaranProduccion._Traspasado)
			{

				string lsMensaje = string.Empty;
				lrRes = false;
				if (albaranProduccion._Acabado)
				{
					lsMensaje = "El albarán de producción está acabado.";
				}
				else
				{
					lsMensaje = "El albarán de producción está traspasado a otro ejercicio.";
				}

				brinoria.functions.FUNCTIONS._MessageBox(
						lsMensaje,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Warning);
			}

			return lrRes;
		}
		#endregion
		private void _Grid_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
		{
			// _lSemaforo guards against re-entry, since rewriting the cell value inside
			// SeleccionarArticulosRaiz can raise validation again for the same cell.
			if (e.ColumnIndex == mantegridLinies._Grid.Columns["_Articulo"].Index && !_lSemaforo)
			{
				_lSemaforo = true;
				bool llRes = true;
				SeleccionarArticulosRaiz(((ewgrid)sender).CurrentCell, ref llRes);
				_lSemaforo = false;
			}
		}

		/// <summary>
		/// Evento CellValidating del grid de líneas.
		/// -> Se encarga de la funcionalidad de seleccionar los Artículos Raíz
		/// </summary>
		/// <param name="tdgvCurrentCel">Celda del grid que está cambiando de valor</param>
		/// <param name="tlOk">Indica si se ha realizado correctamente la funcionalidad, si no es así, no se sale de la celda</param>
		private void MantegridLinies__CellValidating(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
		{
			if (tdgvCurrentCel.ColumnIndex == mantegridLinies._Grid.Columns["_Articulo"].Index)
			{
				SeleccionarArticulosRaiz(tdgvCurrentCel, ref tlOk);
			}
		}

		/// <summary>
		/// Función que se encarga de seleccionar los artículos raíz, es decir,
		/// cuando introducimos un artículo que es una familia de variantes o que
		/// no controla stock, lo que hacemos es buscar el artículo raíz y mostrar
		/// un mensaje avisando. 
		/// </summary>
		/// <param name="tdgvCurrentCel"></param>
		/// <param name="tlOk"></param>
		private void SeleccionarArticulosRaiz(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
		{
			string lsRes = albaranProduccion._Buscar_Articulo(tdgvCurrentCel.EditedFormattedValue.ToString());

			if (lsRes != tdgvCurrentCel.EditedFormattedValue.ToString())
			{
				mantegridLinies._Grid.CancelEdit();
				mantegridLinies._Grid.BeginEdit(true);
				tdgvCurrentCel.Value = lsRes;

				tlOk = string.IsNullOrWhiteSpace(lsRes) ? false : true;
			}

		}

		#region INICIALIZACION
		/// <summary>
		/// Añado los sellos al formulario y los hago visibles.
		/// </summary>
		private void configurarSellos()
		{
			_loSelloAcabada = new brinoria.objetos.UserControls.ewSelloAcabada();
			_loSelloAcabada.Name = "_loSelloAcabada";
			_loSelloAcabada.Visible = false;
			_loSelloAcabada.Left = 407;
			_loSelloAcabada.Top = 400;


			_loSelloTraspasado = new brinoria.objetos.UserControls.ewSelloTraspasado();
			_loSelloTraspasado.Name = "_loSelloTraspasado";
			_loSelloTraspasado.Visible = false;
			_loSelloTraspasado.Left = 607;
			_loSelloTraspasado.Top = 400;

			// Each stamp is added and brought to the front so it draws over the other controls;
			// both start hidden.
			this.Controls.Add(_loSelloAcabada);
			this.Controls["_loSelloAcabada"].BringToFront();

			this.Controls.Add(_loSelloTraspasado);
			this.Controls["_loSelloTraspasado"].BringToFront();

		}
		#endregion

		private void TxtAlmacen_Validated(object sender, EventArgs e)
		{
			actualizarLabelProduccionCabecera();
		}

		private void EwnumericupdownEntrada_ValueChanged(object sender, EventArgs e)
		{
			actualizarLabelProduccionCabecera();
		}

		private void _Grid_CurrentCellChanged(object sender, EventArgs e)
		{
			if (mantegridLinies._Grid.CurrentRow == null)
				return;

			if (mantegridLinies._Grid.CurrentRow.DataBoundItem is Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia loLinea)
			{
				// The detail label is refreshed only when the current row changes to a different
				// line object, while column setup runs on every cell move.
				if (!ReferenceEquals(_currentRow, loLinea))
				{
					actualizarLabelProduccionDetalle(loLinea);
					_currentRow = loLinea;
				}

				// Llamada para ocultar columnas en caso de que la línea actual sea un grupo.
				_Configurar_Columnas();
			}
		}
		private void actualizarLabelProduccionDetalle(Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia currentRow)
		{
			// The document is set on first use so the label can be refreshed without extra setup.
			if (labelProduccionDetalle._Documento == null)
			{
				labelProduccionDetalle._Documento = albaranProduccion;
			}

			// A null line clears the label instead of refreshing it.
			if (currentRow == null)
			{
				labelProduccionDetalle._Reset();
				return;
			}

			labelProduccionDetalle._Linea = currentRow;
			labelProduccionDetalle._Refresh();
		}

		private void EwTxtCosteEstructura_ValueChanged(object sender, EventArgs e)
		{
			bindingPie(false);
		}




		private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Units change both the cost footer and the yield; cost changes only the footer, and
			// weight changes the yield only when weight is in use.
			if (mantegridLinies._Grid.Columns["_Unidades"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex)
			{
				bindingPie(true);
				bindingRendimiento();
			}
			if (mantegridLinies._Grid.Columns["_Coste"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex)
			{
				bindingPie(true);
			}
			if (_lPeso && mantegridLinies._Grid.Columns["_Peso"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex)
			{
				bindingRendimiento();
			}
		}

		private void BtConsultarAsignacion_Click(object sender, EventArgs e)
		{
			if (_oDocumento != null)
			{
				// The current document line is assumed to be a manufacturing line; the cast throws
				// if it is not.
				brinoria.interficies.IDocLineaFabricacion loLinea = (brinoria.interficies.IDocLineaFabricacion)_oDocumento;
				if (loLinea._UsaLotes || loLinea._UsaSeries)
				{
					string lsErr = string.Empty;

					// A read-only line opens the lot/serial view with null, so it is only shown;
					// otherwise false is passed and the assignments can be edited.
					if (loLinea._Solo_Lectura)
					{
						loLinea.__Gestion_Delegada_Ext_Unidades(null, ref lsErr);
					}
					else
					{
						// The units before the lot/serial dialog are kept so a change can be
						// detected; only then is the note saved, totals recalculated and the
						// breakdown recalculated from the previous quantity.
						decimal ld = loLinea._Unidades;
						loLinea.__Gestion_Delegada_Ext_Unidades(false, ref lsErr);
						if (ld != loLinea._Unidades)
						{
							albaranProduccion._Save();
							albaranProduccion._CalcularTotales();

							albaranProduccion._Escandallo_Recalcular(ld);
						}
					}
				}
				else
				{
					_oDocumento._Mostrar_Mensaje_Error(createCustomErrorMessage());
				}
			};

		}
		private void BtProducciones_Click(object sender, EventArgs e)
		{
			albaranProduccion._Produccion_Capturar();
		}

		private void BtPartesCostes_Click(object sender, EventArgs e)
		{
			frmPartesCostes frmPartes = new frmPartesCostes();
			frmPartes.ShowDialog();

			albaranProduccion._Produccion_LineasPartes();
		}

		private void BtAcabada_Click(object sender, EventArgs e)
		{
			// A transferred note can be neither opened nor closed.
			if (albaranProduccion._Traspasado)
			{
				brinoria.functions.FUNCTIONS._MessageBox("No se puede modificar un albarán de producción traspasado.",
						"Atención!", System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Information);

				return;
			}

			if (albaranProduccion._Acabado)
			{
				// A finished note is reopened only if _SePuedeAbrir allows it; an open note is
				// closed directly.
				if (albaranProduccion._SePuedeAbrir(true))
				{
					albaranProduccion._Produccion_Abrir();
				}
			}
			else
			{
				albaranProduccion._Produccion_Cerrar();
			}

			refrescarAbrirCerrar();
			_Refresh();
			_Bloquear_Controles();

			// After the state change, the current row is reselected on its name and item cells;
			// this needs a current row whenever rows exist.
			if (mantegridLinies._Grid != null && mantegridLinies._Grid.Rows.Count > 0)
			{
				int index = mantegridLinies._Grid.CurrentRow.Index;
				mantegridLinies._Grid["_Nombre", index].Selected = true;
				mantegridLinies._Grid["_Articulo", index].Selected = true;
			}
		}

		private void BtPropiedad_Click(object sender, EventArgs e)
		{
			if (mantegridLinies._Grid.CurrentRow != null)
			{
				brinoria.interficies.IDocLineaFabricacion loLinea = (brinoria.interficies.IDocLineaFabricacion)mantegridLinies._Grid.CurrentRow.DataBoundItem;
				if (loLinea._UsaLotes || loLinea._UsaSeries)
				{
					string lsErr = string.Empty;

					// The line is opened for viewing only when either the line or the whole form
					// is read-only.
					if (loLinea._Solo_Lectura || _ReadOnly)
					{
						loLinea.__Gestion_Delegada_Ext_Unidades(null, ref lsErr);
					}
					else
					{
						loLinea.__Gestion_Delegada_Ext_Unidades(false, ref lsErr);
						//Si hay cambios aquí debemos refrescar los valores           
						((Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia)loLinea)._nUnidades._NewVal = loLinea._Unidades;
						((Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia)loLinea)._nPeso._NewVal = loLinea._Peso;
						albaranProduccion._Save();
					}
				}
				else
				{
					_oDocumento._Mostrar_Mensaje_Error(createCustomErrorMessage());
				}
			}
		}

		/// <summary>
		/// Función que se encarga de generar el mensaje de qué tipos de líneas
		/// no disponen de la propiedad capturada.
		/// La forma de generar el mensaje es:
		/// - Instalación con lotes y series activas:
		///   Este artículo no trabaja con series / montajes ni con lotes/montajes.
		/// - Instalación con solo lotes activa:
		///   Este artículo no trabaja con lotes / montajes.
		/// - Instalación con solo series activas:
		///   Este artículo no trabaja con series / montajes.
		/// </summary>
		/// <returns>Cadena de texto que es el mensaje</returns>
		private string createCustomErrorMessage()
		{
			// Mensaje General
			string leerrorMessage = "Este artículo no trabaja con ";

			// Mensaje Serie / Montaje
			string leerrorMessageSeries = "series / montajes";

			// Mensaje Lotes. Se quita el espacio del final
			string leerrorMessageLotes = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_Deflote")).TrimEnd(new char[] { });

			// Concatenador de los dos Mensajes.Por si activamos que ninguno de los dos
			// se cumplen aunque en teoría si están activamos siempre tendríamos que tener
			// un mensaje
			string leerrorConcatenador = " ni con ";

			// Si alguno de los dos es falso lo que hacemos es limpiar 
			// el concatenador para no fallar.
			if (!instalacionConLotes || !instalacionConSeries)
			{
				leerrorConcatenador = "";
			}

			return leerrorMessage + (instalacionConSeries ? leerrorMessageSeries : "") + leerrorConcatenador + (instalacionConLotes ? (leerrorMessageLotes) : "") + ".";
		}


		/// <summary>
		/// Hago binding justo al entrar, luego también se tiene que refrescar el valor en las olas situaciones/eventos que hagan variar el valor de los costes que forman parte de él
		/// </summary>
		private void actualizarLabelProduccionCabecera()
		{
			if (labelProduccionCabecera._Documento == null)
			{
				labelProduccionCabecera._Documento = albaranProduccion;
			}
			labelProduccionCabecera._Refresh();
		}
		#endregion
		#region METODOS
		/// <summary>
		/// Crea un nuevo documento.
		/// </summary>
		protected override void _Nuevo_Documento()
		{
			// Empty-value checking on the item box is turned off while the base class clears the
			// form, then turned back on, so creating a note does not stop on a blank item.
			txtArticulo._Control_Valor_Vacio = false;

			base._Nuevo_Documento();

			txtArticulo._Control_Valor_Vacio = true;

			ewtextboxNumero.Focus();


		}
		#endregion
	}
}
