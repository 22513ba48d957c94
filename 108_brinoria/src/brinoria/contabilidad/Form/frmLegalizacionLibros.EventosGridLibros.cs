using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using static brinoria.ewbase.ewMante;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.formul;
using System.Web.Script.Serialization;
using brinoria.objetos.UserControls;
using System.Runtime.CompilerServices;
using System.Threading;
using brinoria.txtbox;

namespace brinoria.contabilidad.Form
{
	public partial class frmLegalizacionLibros : FormBaseDocumento
	{
		#region EventoMantegrid
		private void mtgLibros__Row_Delete_After(DataGridViewRow trRowDelete)
		{
			#region cuerpo Sub
			// After a delete, the remaining books of the deleted row's type are renumbered so
			// their sequence has no gap.
			_oLegalizacionLibros._RenumerarLibrosTipoLibro(_cRegTipoLibroBorrado);
			refrescarDatosCabecera();
			focusGridLineas(mtgLibros , 0);
			#endregion
		}

		private void mtgLibros__Row_New_After(DataGridViewRow tdgvRowLastInsert , bool tlInsert)
		{
			#region cuerpo Sub
			// A null row means nothing was added, so the images and the added flag are left alone.
			if (tdgvRowLastInsert == null) { return; }
			#region Gestión columnas incrustadas imágenes mtgLibros
			// Image cells are filled per row because new rows do not get them from the data
			// binding.
			tdgvRowLastInsert.Cells["_VerFichero"].Value = brinoria.images.Properties.Resources.icon_eye16;
			tdgvRowLastInsert.Cells["_FicheroFirmado"].Value = brinoria.images.Properties.Resources.DocVenta_VentasCli_16x16;
			#endregion
			_lAnadidoRegistro = true;
			#endregion
		}
		private void mtgLibros_CellContentClick(object sender , DataGridViewCellEventArgs e)
		{
			#region cuerpo Sub
			// The sender is cast to the grid type, so this handler expects to be attached to a
			// grid.
			DataGridView ltdgvGridEspai = ((DataGridView)sender);
			if (ltdgvGridEspai == null) { return; }
			if (e == null || e.RowIndex < 0) { return; }

			string lcNumLibro = "";
			
			objetos.ewgrid ltdgvGridMante = (objetos.ewgrid)sender;
			if (ltdgvGridEspai.Columns[e.ColumnIndex] is DataGridViewButtonColumn)//BOTON CON MENU
			{
				LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros loFila = ((LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)ltdgvGridEspai.Rows[e.RowIndex].DataBoundItem);
				if (!string.IsNullOrWhiteSpace(loFila._TipoLibro))
				{
					// Funcionalidad buscar fichero
					if (mtgLibros._ReadOnly) return;
					OpenFileDialog lcArchivo = new OpenFileDialog();
					lcArchivo.Filter = "Archivos Excel (*.xlsx)|*.xlsx|Archivos Excel 97-2003 (*.xls)|*.xls|Archivos Word (*.doc,*.docx)|*.doc;*.docx|Archivos Pdf (*.pdf)|*.pdf|Archivos Rich Text Format (*.rtf)|*.rtf|Archivos Open Office (*.ods,*.odt)|*.ods;*.odt|Archivos Pdf (*.pdf)|*.pdf|Archivos Lotus (*.wk1)|*.wk1|Archivos QuatroPro (*.wq1)|*.wq1";
					lcArchivo.FilterIndex = 0;
					lcArchivo.RestoreDirectory = true;

					if (lcArchivo.ShowDialog() == DialogResult.OK)
					{
						if (!string.IsNullOrWhiteSpace(lcArchivo.FileName))
						{
							LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros loFilListaLibros = ((LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)ltdgvGridEspai.Rows[e.RowIndex].DataBoundItem);
							// The signature belongs to the file it was made for. It is dropped
							// only when a different file is picked and a signature existed, and
							// the signed icon is reset to match.
							if (loFila._RutaArchivo.Trim() != lcArchivo.FileName.Trim() && !string.IsNullOrWhiteSpace(loFila._Firma))
							{
								// Ha cambiado el archivo, se descarta la firma.
								loFilListaLibros._Firma = "";
								ltdgvGridMante.Rows[e.RowIndex].Cells["_FicheroFirmado"].Value = brinoria.images.Properties.Resources.DocVenta_VentasCli_16x16;
								refrescarDatosCabecera();
							}

							loFilListaLibros._RutaArchivo = lcArchivo.FileName;
							// Once a file is attached, the book type is locked. The row-change
							// handler applies the same rule, so the lock holds after moving away
							// and back.
							ltdgvGridEspai.Rows[e.RowIndex].Cells["_TipoLibroVisual"].ReadOnly = true;
							// The number is given only the first time a file is attached. Picking
							// another file later keeps the number and dates already set.
							if (string.IsNullOrWhiteSpace(loFila._NumLibro))
							{
								// The new number depends on the row's type, which is why a type
								// must be chosen before a file.
								lcNumLibro = _oLegalizacionLibros._NumNuevoDocumento(loFila._TipoLibro);
								actualizarDatosLibro(loFila , lcNumLibro);
							}
							refrescarDatosCabecera();
						}
					}
				}
				else
				{
					// A file cannot be chosen until the row has a type, because the book number
					// depends on the type.
					FUNCTIONS._MessageBox("Antes de seleccionar un archivo debe seleccionar primero el tipo de libro que le corresponde." , "Legalización de libros");
				}
				return;
			}
			#endregion
		}
		private void mtgLibros_CellContentDoubleClick(object sender , DataGridViewCellEventArgs e)
		{

			#region cuerpo Sub
			DataGridView ltdgvGridEspai = ((DataGridView)sender);
			if (ltdgvGridEspai == null) { return; }
			if (e == null || e.RowIndex < 0) { return; }
			#region Columnas Mantegrid
			objetos.ewgrid ltdgvGridMante = (objetos.ewgrid)sender;
			if (e.ColumnIndex == ltdgvGridEspai.Columns["_VerFichero"].Index)
			{
				// Rows with no file attached do nothing on double click.
				if (!string.IsNullOrWhiteSpace(((LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)ltdgvGridEspai.Rows[e.RowIndex].DataBoundItem)._RutaArchivo))
				{
					if (File.Exists(((LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)ltdgvGridEspai.Rows[e.RowIndex].DataBoundItem)._RutaArchivo.Trim()))
					{
						ltdgvGridMante.Cursor = Cursors.WaitCursor;
						// The file opens in the program associated with it on the system.
						Process.Start(((LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)ltdgvGridEspai.Rows[e.RowIndex].DataBoundItem)._RutaArchivo.Trim());
					}
					else
					{
						FUNCTIONS._MessageBox("El archivo '" + ((LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)ltdgvGridEspai.Rows[e.RowIndex].DataBoundItem)._RutaArchivo.Trim() + "' no existe en la ruta indicada.", "Legalización de libros");
					}
				}
			}
			#endregion


			#endregion
		}
		#endregion
		#region EventosGridMante
		private void mtgLibros__Grid_DataError(object sender , DataGridViewDataErrorEventArgs e)
		{
		}
		private void mtgLibros_CellMouseEnter(object sender , DataGridViewCellEventArgs e)
		{
			#region cuerpo Sub
			if (sender == null) { return; }
			if (e == null || e.RowIndex < 0) { return; }
			#region Mostrar cursor Hand !
			objetos.ewgrid ltdgvGridMante = (objetos.ewgrid)sender;
			// The hand cursor marks only the clickable cells: the file button and the view column.
			if (ltdgvGridMante.Columns[e.ColumnIndex] is DataGridViewButtonColumn || 
				e.ColumnIndex == ltdgvGridMante.Columns["_VerFichero"].Index)
			{
				ltdgvGridMante.Cursor = Cursors.Hand;
			}
			#endregion
			#endregion
		}
		private void mtgLibros_CellMouseLeave(object sender , DataGridViewCellEventArgs e)
		{
			#region cuerpo Sub
			if (sender == null) { return; }
			if (e == null || e.RowIndex < 0) { return; }
			#region Mostrar cursor default !
			objetos.ewgrid ltdgvGridMante = (objetos.ewgrid)sender;
			if (ltdgvGridMante.Columns[e.ColumnIndex] is DataGridViewButtonColumn || 
				e.ColumnIndex == ltdgvGridMante.Columns["_VerFichero"].Index)
			{
				ltdgvGridMante.Cursor = Cursors.Default;
			}
			#endregion
			#endregion
		}
		private void mtgLibros_Grid_EditingControlShowing(object sender , DataGridViewEditingControlShowingEventArgs e)
		{
			#region cuerpo Sub
			if ((mtgLibros._Grid.CurrentCell.ColumnIndex == mtgLibros._Grid.Columns["_TipoLibroVisual"].Index) && e.Control is DataGridViewComboBoxEditingControl)
			{
				DataGridViewComboBoxEditingControl ltdgvCmbSeleccionarLibro = e.Control as DataGridViewComboBoxEditingControl;
				// The grid reuses the same editing control for every combo cell. Detaching the
				// handler first keeps it attached once, so it does not fire several times per
				// selection.
				ltdgvCmbSeleccionarLibro.SelectedIndexChanged -= cmbTipoLibro__SelectedIndexChanged;
				ltdgvCmbSeleccionarLibro.SelectedIndexChanged += cmbTipoLibro__SelectedIndexChanged;
			}
			#endregion
		}

		private void mtgLibros__RowChange(DataGridViewRow tdgvCurrentRow)
		{
			#region cuerpo Sub
			if (tdgvCurrentRow == null) { return; }
			// Se ha cambiado de fila.
			// Actualizamos el estado de la celda de Selección de archivo a partir de si ya existe el path informado o no.
			LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros loFila = ((LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)tdgvCurrentRow.DataBoundItem);
			tdgvCurrentRow.Cells["_TipoLibroVisual"].ReadOnly = !string.IsNullOrWhiteSpace(loFila._RutaArchivo);
			#endregion
		}

		private void mtgLibros_Grid_CellEnter(object sender , DataGridViewCellEventArgs e)
		{
			#region cuerpo Sub
			if (mtgLibros._Grid.CurrentCell.ColumnIndex == mtgLibros._Grid.Columns["_RutaArchivo"].Index)
			{
				// Guardo en el tag el valor de las celdas por si no se puede cambiar el archivo y debemos restituirlo
				mtgLibros._Grid.CurrentCell.Tag = mtgLibros._Grid.CurrentCell.Value;
			}

			if (mtgLibros._Grid.CurrentCell.ColumnIndex == mtgLibros._Grid.Columns["_NumLibro"].Index)
			{
				// Guardo en el tag el valor de las celdas por si no se puede cambiar el nro de orden y debemos restituirlo
				mtgLibros._Grid.CurrentCell.Tag = mtgLibros._Grid.CurrentCell.Value;
				LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros loFila = ((LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)mtgLibros._Grid.Rows[e.RowIndex].DataBoundItem);
				// Only the first book of each type may have its order number edited by hand. The
				// others follow from it through renumbering.
				if (_oLegalizacionLibros._EsPrimerLibroTipo(loFila._TipoLibro, loFila._NumLibro))
				{
					mtgLibros._Grid.CurrentCell.ReadOnly = false;
				}
				else
				{
					mtgLibros._Grid.CurrentCell.ReadOnly = true;
				}
			}
			#endregion
		}

		private void mtgLibros_Grid_CellEndEdit(object sender , DataGridViewCellEventArgs e)
		{
			#region cuerpo Sub
			if (mtgLibros._Grid.CurrentCell.ColumnIndex == mtgLibros._Grid.Columns["_RutaArchivo"].Index)
			{
				// NO permite poner rutas que no existen, si ha cambiado el contenido validamos la ruta.
				string lcNuevoValor = Convert.ToString(mtgLibros._Grid.CurrentCell.Value).Trim();
				// The path is validated only when it has changed. An unchanged path is accepted
				// even if the file no longer exists.
				if (Convert.ToString(mtgLibros._Grid.CurrentCell.Tag).Trim() != lcNuevoValor && !File.Exists(lcNuevoValor))
				{
					// La nueva ruta no existe, volvemos a restaurar la que había.
					FUNCTIONS._MessageBox("El archivo '" + lcNuevoValor + "' no existe." , "Legalización de libros");
					mtgLibros._Grid.CurrentCell.Value = Convert.ToString(mtgLibros._Grid.CurrentCell.Tag);
				}
			}

			if (mtgLibros._Grid.CurrentCell.ColumnIndex == mtgLibros._Grid.Columns["_NumLibro"].Index)
			{
				// Se puede cambiar el número de orden del primer libro del tipo.
				int lnNumLibro = 0;
				// Text that is not a number restores the previous value.
				if (!int.TryParse(Convert.ToString(mtgLibros._Grid.CurrentCell.Value).Trim() , out lnNumLibro))
				{
					mtgLibros._Grid.CurrentCell.Value = Convert.ToString(mtgLibros._Grid.CurrentCell.Tag);
				}
				else
				{
					// Es correcto
					string lcNumLibroOriginal = Convert.ToString(mtgLibros._Grid.CurrentCell.Tag);
					// Zero is rejected and the previous value comes back.
					if (lnNumLibro == 0)
					{
						// El número debe ser mayor de 0. Restituimos el valor
						mtgLibros._Grid.CurrentCell.Value = Convert.ToString(mtgLibros._Grid.CurrentCell.Tag);
					}
					else
					{
						LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros loFila = ((LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)mtgLibros._Grid.Rows[e.RowIndex].DataBoundItem);
						// Numbers are stored as three padded digits, so 7 becomes "007". The
						// comparison uses the same form, so entering "7" over "007" changes
						// nothing.
						if (Convert.ToString(lnNumLibro).Trim().PadLeft(3 , '0') != lcNumLibroOriginal)
						{
							//Cambiamos el número
							loFila._NumLibro = Convert.ToString(lnNumLibro).Trim().PadLeft(3 , '0');
							// Changing the first number shifts the numbering of the rest of the
							// books of the same type.
							_oLegalizacionLibros._RenumerarLibrosTipoLibro(loFila._TipoLibro);
						}
					}
				}
			}
			#endregion
		}

		private void mtgLibros_DataBindingComplete(object sender , DataGridViewBindingCompleteEventArgs e)
		{
			// After each rebind the image cells are refilled, since binding does not supply them.
			refrescarImagenesEnGrid();
		}
		#endregion

		#region EventosForm
		private void cmbTipoLibro__SelectedIndexChanged(object sender , EventArgs e)
		{
			#region Cuerpo Sub
			if (sender == null) { return; }
			DataGridViewComboBoxEditingControl ltdgvCmbSeleccionarLibro = sender as DataGridViewComboBoxEditingControl;
			if (ltdgvCmbSeleccionarLibro.SelectedIndex == -1) return;
			string lcTextoVisibleTipoLibro = "", lcValorNuevoTipoLibro = "";
			LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros loFila = ((LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)mtgLibros._Grid.CurrentCell.OwningRow.DataBoundItem);
			lcTextoVisibleTipoLibro = ltdgvCmbSeleccionarLibro.EditingControlFormattedValue.ToString().Trim();
			lcValorNuevoTipoLibro = "";
			_oLegalizacionLibros._LineasLegalizacionLibros._dicTiposLibro.TryGetValue(lcTextoVisibleTipoLibro , out lcValorNuevoTipoLibro);
			if (!string.IsNullOrWhiteSpace(lcValorNuevoTipoLibro))
			{
				// At most nine books may be declared per type. The check runs before this row
				// takes the new type, so picking a type that already has nine rows is refused.
				if (_oLegalizacionLibros._LineasLegalizacionLibros._Items.Where(x => x._TipoLibro.Trim() == lcValorNuevoTipoLibro.Trim()).Count() == 9)
				{
					FUNCTIONS._MessageBox("Ya ha declarado 9 libros correspondiente al tipo '" + lcTextoVisibleTipoLibro + "' el cual es el máximo permitido." + Environment.NewLine + Environment.NewLine + "No se permiten declarar más libros de este tipo." , "Legalización de libros");

					// The combo and the row are both cleared, so the refused type is not kept and
					// the row goes back to having no type or number.
					ltdgvCmbSeleccionarLibro.ResetText();
					ltdgvCmbSeleccionarLibro.SelectedIndex = -1;

					loFila._TipoLibro = "";
					loFila._NumLibro = "";
					return;
				}
				else
				{
					// Tipo de libro OK
					loFila._TipoLibro = lcValorNuevoTipoLibro;
				}
			}
			#endregion
		}

		// Actualiza los datos de numeración del libro y los de fechas inicio y fin del mismo
		private void actualizarDatosLibro(LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros toLineaLibro , string tcNumLibro)
		{
			toLineaLibro._NumLibro = tcNumLibro;
			// Book "001" covers the whole fiscal year. Its previous closing date is the day before
			// the year starts; for example, a start of 01/01 gives a previous closing of 31/12 of
			// the prior year.
			if (toLineaLibro._NumLibro == "001")
			{
				toLineaLibro._FecApertura = _dFechaIniEjer;
				toLineaLibro._FecCierre = _dFechaFinEjer;
				toLineaLibro._FecCierreAnt = _dFechaIniEjer.AddDays(-1);
			}
			else
			{
				// Cargamos la fecha de apertura siguiente al del cierre del libro anterior
				toLineaLibro._FecCierre = _dFechaFinEjer;
				// Later books open the day after the previous book of the same type closes. When
				// there is no previous book, the opening and previous closing dates stay as they
				// were.
				DateTime? ldFechaFinLibroAnterior = _oLegalizacionLibros._GetFechaFinLibroAnterior(toLineaLibro._TipoLibro , toLineaLibro._NumLibro);
				if (ldFechaFinLibroAnterior.HasValue)
				{
					// Sumamos un día a la fecha de Apertura para que no incluya también el último día del libro anterior
					DateTime ldFechaAperturaNuevoLibro = Convert.ToDateTime(ldFechaFinLibroAnterior).AddDays(1);
					// An opening date that would fall after the fiscal year end is not applied, so
					// the book never opens outside the year.
					if (ldFechaAperturaNuevoLibro <= _dFechaFinEjer)
					{
						toLineaLibro._FecApertura = ldFechaAperturaNuevoLibro;
					}
					toLineaLibro._FecCierreAnt = Convert.ToDateTime(ldFechaFinLibroAnterior);
				}
			}
		}

		private void timerCargaPantalla_Tick(object sender , EventArgs e)
		{
			if (Visible)
			{
				var timer = ((System.Windows.Forms.Timer)(sender));
				// The timer is disabled first so the form is shown and focused only once, and only
				// after it is visible.
				timer.Enabled = false;
				this.Opacity = 100;
				this.BringToFront();
				this.txtFecha.Focus();
			}
		}
		#endregion
		#region Evento de Mensajes Linea del Objeto de Negocio.
		private void legalizacionLibros_Error_Message_Linea_After(string tcMissatge)
		{
			#region Cuerpo Sub
			#region Mensaje de error
			if (string.IsNullOrWhiteSpace(tcMissatge)) { return; }
			// Line messages are shown only while a loaded record is on screen, not during loading.
			// The message is then cleared so it is not shown twice.
			if (!Documento._IsLoading && (Documento._Estado == _EstadosMantenimiento.MostrandoRegistro))
			{
				FUNCTIONS._MessageBox(tcMissatge , "Legalización de libros");
				_oLegalizacionLibros._Error_Message_Linea = "";
			}
			#endregion
			#endregion
		}
		#endregion

		#region Funciones cargar menú Territorios.

		private void ewbtCargarDatos_Click(object sender , EventArgs e)
		{
			#region Cuerpo Sub
			// The cursor position is taken at the click, so the menu opens where the user pressed
			// even after the checks run.
			int lnPosX = System.Windows.Forms.Cursor.Position.X;
			int lnPosY = System.Windows.Forms.Cursor.Position.Y;
			_oLegalizacionLibros._Error_Message = "";
			// When the checks fail without a message, a generic message is built instead so the
			// user always gets an explanation.
			if (!_oLegalizacionLibros._Comprobaciones_CargarDatos())
			{
				// No se puede pulsar el botón Cargar Datos, informamos del error por si se ha producido. Si no construimos un mensaje genérico.
				string lcMensajeError = _oLegalizacionLibros._Error_Message;
				if (string.IsNullOrWhiteSpace(lcMensajeError))
				{
					lcMensajeError = "No se puede acceder al menú de carga de información en la pestaña 'Datos de presentación'.";
				}
				FUNCTIONS._MessageBox(lcMensajeError , "Legalización de libros");
			}
			else
			{
				_oMenuCargarDatos.Show(lnPosX , lnPosY);
			}
			#endregion

		}

		private void mnuItemCargarDatosTerritComun(object sender , EventArgs e)
		{
			#region Cuerpo Sub
			// Comprobamos si hay ya datos cargados en pestaña Datos Presentación, si es el caso pedimos confirmación antes de pasar territorio.
			bool lbHaySidoDeclarado = false;
			// A false result cancels the load. The confirmation question is asked only when the
			// flag comes back false.
			if (!verificarDatosYaDeclarados(ref lbHaySidoDeclarado))
			{
				return;
			}
			else
			{
				if (!lbHaySidoDeclarado)
				{
					if (_MessageBox("¿Está seguro que cargar los datos de territorio Común de la configuración de empresa, en la legalización?" , MessageBoxButtons.YesNo , MessageBoxIcon.Question , MessageBoxDefaultButton.Button2 , DialogResult.No) == DialogResult.No)
					{
						return;
					}
				}
			}

			// Obtenemos los datos de la clave comunes para territorio Común / Canarias
			_oLegalizacionLibros._CargarDatosComunesTerritorios();
			// Obtenemos los datos propios del territorio que se ha indicado en el menú
			_oLegalizacionLibros._CargarDatosTerritorioComun();

			// Actualizamos los browsers de los códigos postales porqué no se cambian como consecuencia de la carga de los datos del territorio seleccionado en el menú.
			txtCodPosEmpresario._CodigosDiccionarioBrowser = true;
			txtCodPosPresentador._CodigosDiccionarioBrowser = true;

			_Binding();

			// The flag is turned back off after binding so that later edits behave normally.
			txtCodPosEmpresario._CodigosDiccionarioBrowser = false;
			txtCodPosPresentador._CodigosDiccionarioBrowser = false;

			txtCodPosEmpresario._Codigo_Cambiado += txtCodPosEmpresario__Codigo_Cambiado;
			txtCodPosPresentador._Codigo_Cambiado += txtCodPosPresentador__Codigo_Cambiado;
			#endregion
		}

		private void mnuItemCargarDatosTerritCanar(object sender , EventArgs e)
		{
			#region Cuerpo Sub
			// Comprobamos si hay ya datos cargados en pestaña Datos Presentación, si es el caso pedimos confirmación antes de pasar territorio.
			bool lbHaySidoDeclarado = false;
			if (!verificarDatosYaDeclarados(ref lbHaySidoDeclarado))
			{
				return;
			}
			else
			{
				if (!lbHaySidoDeclarado)
				{
					if (_MessageBox("¿Está seguro que cargar los datos de territorio Canarias de la configuración de empresa, en la legalización?" , MessageBoxButtons.YesNo , MessageBoxIcon.Question , MessageBoxDefaultButton.Button2 , DialogResult.No) == DialogResult.No)
					{
						return;
					}
				}
			}

			// Obtenemos los datos de la clave comunes para territorio Común / Canarias
			_oLegalizacionLibros._CargarDatosComunesTerritorios();
			// Obtenemos los datos propios del territorio que se ha indicado en el menú
			_oLegalizacionLibros._CargarDatosTerritorioCanarias();

			// Actualizamos los browsers de los códigos postales porqué no se cambian como consecuencia de la carga de los datos del territorio seleccionado en el menú.
			txtCodPosEmpresario._CodigosDiccionarioBrowser = true;
			txtCodPosPresentador._CodigosDiccionarioBrowser = true;

			_Binding();

			txtCodPosEmpresario._CodigosDiccionarioBrowser = false;
			txtCodPosPresentador._CodigosDiccionarioBrowser = false;
			#endregion
		}
		#endregion
	}
}
