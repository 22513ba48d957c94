/*
 * Shows a client's shipping addresses in an editable grid and tells subscribed observers when the
 * default address changes. The constructor stores the client record and owning form, wires the
 * grid events, then links the client's address relation to the grid and sizes its columns, adding
 * a map column when a global variable enables it. Edits to the address, postal code, town or
 * province of the default row push a CambioDatosDireccionesCliente to each observer. Deleting the
 * default address makes the user pick a new default in a dialog, which also notifies observers.
 */
using brinoria.botones;
using brinoria.cliente.Forms;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos.UserControls;
using brinoria.objetos;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.cliente.UserControls
{
	/// <summary>
	/// Publishes address changes through IObservable, with observers kept in a plain list rather
	/// than a framework subject.
	/// </summary>
	public class ClientesPaginaGeneralOtrosDatos : PaginaManteBase, ITabMante, IObservable<CambioDatosDireccionesCliente>
	{
		#region "##--Atributos--##"

		//--------------------------------------------------------------------------
		// ATRIBUTOS
		//--------------------------------------------------------------------------
		public bool _FromCuentasContables;

		/// <summary>
		/// Notifications walk this list in subscription order, and Subscribe never adds the same
		/// observer twice.
		/// </summary>
		protected List<IObserver<CambioDatosDireccionesCliente>> _lisObservadoresCambioDatosDireccionesCliente = new List<IObserver<CambioDatosDireccionesCliente>>();


		#endregion
		#region "##--Propiedades--##"

		//--------------------------------------------------------------------------
		// PROPIEDADES
		//--------------------------------------------------------------------------
		public Cliente _oCliente { get { return (Cliente)this._ewMante; } }
		/// <summary>
		/// Returns the code of the record held in _ewMante.
		/// </summary>
		public String _Cliente { get { return this._ewMante._Codigo; } }

		#endregion
		#region "##--Constructores--##"

		//--------------------------------------------------------------------------
		// CONSTRUCTORES
		//--------------------------------------------------------------------------
		public ClientesPaginaGeneralOtrosDatos()
			: base()
		{
			// Leaves _ewMante unset and wires no events, so the grid is neither bound nor sized.
			InitializeComponent();
		}

		public ClientesPaginaGeneralOtrosDatos(ewbase.ewMante toCliente, FormBase loForm = null)
			: base()
		{
			InitializeComponent();
			// Skipped in design mode, where there is no client record and the grid columns may not
			// exist yet.
			if (!this.DesignMode)
			{
				// Only touches the grid, so it can run before the record is assigned.
				this.eventosControles();
				this._ewMante = toCliente;
				this._oForm = loForm;
				// Must come after _ewMante is set, because it reads the client's address relation
				// through _oCliente.
				this.constructorVarios();
			}
		}

		/// <summary>
		/// Binds the address relation, sets column widths and fits the control heights to the
		/// screen.
		/// </summary>
		private void constructorVarios()
		{
			// Lets an F4 lookup fill postal code, town and province in the current row.
			mtgDirecciones._F4_AfterClick += new Mantegrid._F4_AfterClick_Handler(mtgDirecciones__F4_AfterClick);

			#region "--Metodos TRelDireccion'--"
			// Metodo para asignar grid y además asignar origen de datos
			Cliente.Direcciones loDireccion = this._oCliente._TRelDirecciones;
			// The grid is only assigned when the relation has none, so a grid set elsewhere is
			// kept; _Binding repeats the same check.
			if (loDireccion._Grid == null) loDireccion._Grid = this.mtgDirecciones;
			// Ampliacion columnas direccion de envio en grid.
			this.mtgDirecciones._Grid.Columns["_Direccion"].Width = 205;
			this.mtgDirecciones._Grid.Columns["_CodPos"].Width = 75;
			// With _lTorbetro on, the ERP town and province columns are sized instead, and the grid is
			// made 156 pixels taller.
			if (_lTorbetro)
			{
				this.mtgDirecciones._Grid.Columns["_PoblacERP"].Width = 135;
				this.mtgDirecciones._Grid.Columns["_ProvinERP"].Width = 95;
				mtgDirecciones.Height += 156;
			}
			else
			{
				this.mtgDirecciones._Grid.Columns["_Poblacion"].Width = 135;
				this.mtgDirecciones._Grid.Columns["_Provincia"].Width = 95;
			}
			// These widths apply whether or not _lTorbetro is on.
			this.mtgDirecciones._Grid.Columns["_Pais"].Width = 50;
			this.mtgDirecciones._Grid.Columns["_Nombre"].Width = 120;
			this.mtgDirecciones._Grid.Columns["_Telefono"].Width = 105;
			this.mtgDirecciones._Grid.Columns["_Fax"].Width = 105;
			this.mtgDirecciones._Grid.Columns["_Horario"].Width = 210;
			this.mtgDirecciones._Grid.Columns["_Tipo2"].Width = 210;
			#endregion

			#region "--Métodos GoogleMaps--"
			// Convert.ToBoolean turns a null setting into false, so no map column is added when
			// the variable is absent.
			if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_googlemaps"))) {
				System.Windows.Forms.DataGridViewImageColumn wcCelImag = new DataGridViewImageColumn();
				Image wi = brinoria.images.Properties.Resources.maps_16;
				wcCelImag.Image = wi;
				// The column is named "googlemaps" below; mtgDirecciones_CellClick finds the map
				// column by that name.
				mtgDirecciones._Grid.Columns.Add(wcCelImag);
				wcCelImag.HeaderText = "Localización";
				wcCelImag.Name = "googlemaps";
			}
			#endregion
			// Called after every width is set and the optional map column is added.
			mantegridAjustesColumnas(mtgDirecciones);

			//Comprobamos resolución de la pantalla y reajustamos tamaño de los controles a una mas reducida.
			if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height <= 900)
			{
				// On screens at most 900 pixels high, the panel and grid are shortened. With
				// _lTorbetro on, the grid loses only 45 pixels, partly offsetting the extra 156.
				ewpanelDirEnvio.Height -= 80;
				// For example, with _lTorbetro on, a small screen leaves the grid 156 - 45 = 111
				// pixels taller than designed; with it off, the grid ends up 80 pixels shorter.
				mtgDirecciones.Height -= _lTorbetro ? 45 : 80;
			}
		}

		#endregion
		#region "##--Metodos--##"

		/// <summary>
		/// Hooks value changes for observer notices, clicks for the map column, and deletion checks
		/// for the default address.
		/// </summary>
		protected override void eventosControles()
		{
			this.mtgDirecciones._Grid.CellValueChanged += new DataGridViewCellEventHandler(mtgDirecciones_CellValueChanged);
			this.mtgDirecciones._Grid.CellClick += new DataGridViewCellEventHandler(mtgDirecciones_CellClick);
			this.mtgDirecciones._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(mtgDirecciones__Row_Delete_Before);
			
		}
		#region "##--Métodos de Interface--##"

		//--------------------------------------------------------------------------
		// METODOS INTERFACE
		//--------------------------------------------------------------------------

		/// <summary>Tabformula: Método para bloqueo de controles en paginas</summary>
		/// <param name="llReadOnlyPaginas">Bloqueo controles del cliente o del cliente ERP</param>
		//--------------------------------------------------------------------------
		public override void _BloquearControles(bool llReadOnlyPaginas)
		{
			// Only the address grid is locked; the page has no other editable control.
			this.mtgDirecciones._ReadOnly = llReadOnlyPaginas;

		}

		#endregion
		#region "##--Métodos Propios--##"

		/// <summary>Tabformula: Método para actualizar propiedad DataSource de Browse</summary>
		//--------------------------------------------------------------------------
		public override void _Binding()
		{
			// Relinks the relation to this grid if it lost its grid, without replacing an existing
			// one.
			Cliente.Direcciones loDireccion = this._oCliente._TRelDirecciones;
			if (loDireccion._Grid == null) loDireccion._Grid = this.mtgDirecciones;
		}

		


		#endregion
		#region ---Direcciones---

		/// <summary>
		/// Copies the values picked in the lookup browser into the current row, one field per key
		/// found, then clears the dictionary so the same picks are not applied again.
		/// </summary>
		protected void mtgDirecciones__F4_AfterClick(Object sender, bool tlAceptar, ref btBrowser toBrowser)
		{
			if (toBrowser._CodigosDiccionario != null)
			{
				if (toBrowser._CodigosDiccionario.Count > 0)
				{
					// Actualizar el código postal
					if (toBrowser._CodigosDiccionario.ContainsKey("CODIGO"))
					{
						// Convert.ToString turns a null value into an empty string, so the cell is
						// never set to null.
						this.mtgDirecciones._Grid.CurrentRow.Cells["_CodPos"].Value = Convert.ToString(toBrowser._CodigosDiccionario["CODIGO"]).Trim();
					}
					// Actualizar la población
					if (toBrowser._CodigosDiccionario.ContainsKey("POBLACION"))
					{
						this.mtgDirecciones._Grid.CurrentRow.Cells["_Poblacion"].Value = Convert.ToString(toBrowser._CodigosDiccionario["POBLACION"]).Trim();
					}
					// Actualizar la provincia
					if (toBrowser._CodigosDiccionario.ContainsKey("PROVINCIA"))
					{
						this.mtgDirecciones._Grid.CurrentRow.Cells["_Provincia"].Value = Convert.ToString(toBrowser._CodigosDiccionario["PROVINCIA"]).Trim();
					}
					// Borrar
					toBrowser._CodigosDiccionario.Clear();
					// Volver a la población
					this.mtgDirecciones._Grid.CurrentCell = this.mtgDirecciones._Grid.CurrentRow.Cells["_Poblacion"];
				}
			}
		}
		/// <summary>
		/// Raises a change notice only for address-related columns, and only on the default row or
		/// a row whose line is -1.
		/// </summary>
		private void mtgDirecciones_CellValueChanged(Object sender, DataGridViewCellEventArgs e)
		{
			// A negative row index means a header cell, which has no bound item.
			if (e.RowIndex < 0 ) {
				return;
			}

			Boolean llCambioDirecciones = false;
			// Each grid row is bound to one Direccion object of the client's address relation.
			Cliente.Direcciones.Direccion loLinea = (Cliente.Direcciones.Direccion)this.mtgDirecciones._Grid.Rows[e.RowIndex].DataBoundItem;

			// Edits to non-default addresses are ignored, because only the default address matters
			// to observers.
			if (!(loLinea._Linia == this._oCliente._Env_cli || (loLinea._Linia == -1 && this.mtgDirecciones._Grid.Rows.Count >= 1)))
			{
				return;
			}

			// Only address, postal code, town and province count; phone, name, schedule and other
			// columns do not.
			if (this.mtgDirecciones._Grid.Columns[e.ColumnIndex].Name == "_Direccion") {
				llCambioDirecciones = true;
			}
			if (this.mtgDirecciones._Grid.Columns[e.ColumnIndex].Name == "_CodPos")
			{
				llCambioDirecciones = true;
			}

			if (this.mtgDirecciones._Grid.Columns[e.ColumnIndex].Name == "_Poblacion")
			{
				llCambioDirecciones = true;
			}
			if (this.mtgDirecciones._Grid.Columns[e.ColumnIndex].Name == "_Provincia")
			{
				llCambioDirecciones = true;
			}

			if (llCambioDirecciones)
			{
				// A new event object is built for each observer, carrying this page and the whole
				// address relation.
				this._lisObservadoresCambioDatosDireccionesCliente.ForEach(loEle => loEle.OnNext(new CambioDatosDireccionesCliente(this, this._oCliente._TRelDirecciones)));
			}
		}
		/// <summary>
		/// Opens a map search for a row when its map cell is clicked.
		/// </summary>
		private void mtgDirecciones_CellClick(Object sender, DataGridViewCellEventArgs e)
		{
			// Row -1 is the header row.
			if(e.RowIndex == -1) {
				return;
			}

			// Clicks in any other column do nothing here.
			if (((ewgrid)sender).Columns[e.ColumnIndex].Name == "googlemaps")
			{
				Cliente wocliente = (Cliente)_ewMante;


				// Each cell value is read as trimmed text, and an empty cell gives an empty
				// string.
				String Nombre = "";

				if (((ewgrid)sender).Rows[e.RowIndex].Cells["_Nombre"].Value != null)
				{
					Nombre = ((ewgrid)sender).Rows[e.RowIndex].Cells["_Nombre"].Value.ToString().Trim();
				}

				String Direccion = "";
				if (((ewgrid)sender).Rows[e.RowIndex].Cells["_Direccion"].Value != null)
				{
					Direccion = ((ewgrid)sender).Rows[e.RowIndex].Cells["_Direccion"].Value.ToString().Trim();
				}

				String Poblacion = "";
				if (((ewgrid)sender).Rows[e.RowIndex].Cells["_Poblacion"].Value != null)
				{
					Poblacion = ((ewgrid)sender).Rows[e.RowIndex].Cells["_Poblacion"].Value.ToString().Trim();
				}

				String CodigoPostal = "";
				if (((ewgrid)sender).Rows[e.RowIndex].Cells["_CodPos"].Value != null)
				{
					CodigoPostal = ((ewgrid)sender).Rows[e.RowIndex].Cells["_CodPos"].Value.ToString().Trim();
				}

				String Provincia = "";
				if (((ewgrid)sender).Rows[e.RowIndex].Cells["_Provincia"].Value != null)
				{
					Provincia = ((ewgrid)sender).Rows[e.RowIndex].Cells["_Provincia"].Value.ToString().Trim();
				}

				// The name is passed as the first search term and the assembled address as the
				// second.
				String Coordenadas = Nombre;
				String Pais = String.Empty;

				if (!String.IsNullOrWhiteSpace(Direccion)) {
					Pais += Direccion + " ";
				}

				// The town is preferred; only without it is the part of the postal code before the
				// first "|" used. For example, address "Calle A 1", no town, code "12345|B" and
				// province "P" give "Calle A 1 12345 P ".
				if (!String.IsNullOrWhiteSpace(Poblacion))
				{
					Pais += Poblacion + " ";
				}
				else if (!String.IsNullOrWhiteSpace(CodigoPostal))
				{
					Pais += CodigoPostal.Split(new string[] { "|" }, StringSplitOptions.None)[0].ToString().Trim() + " ";
				}

				if (!String.IsNullOrWhiteSpace(Provincia))
				{
					Pais += Provincia+ " ";
				}


				GoogleMaps wf = new GoogleMaps();

				// A false return means the search found nothing, so the user is told which fields
				// to adjust.
				if (!wf._Show(Coordenadas, Pais,  "", ""))
				{
					brinoria.functions.FUNCTIONS._MessageBox("No se han encontrado resultados. Pruebe a modificar la población o la provincia del código postal." + global::System.Environment.NewLine + "(Orden de búsqueda: Coordenadas, Población, Código postal, Provincia)", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
				}
			
			
				
			}
		}

		/// <summary>
		/// Runs before a row is deleted; setting tlOk to false cancels the deletion.
		/// </summary>
		private void mtgDirecciones__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
		{
			// Without a row there is nothing to check, and the deletion goes ahead.
			if (tdgvRowDelete == null) return;

			Cliente.Direcciones.Direccion loDireccion = (Cliente.Direcciones.Direccion)tdgvRowDelete.DataBoundItem;

			// Addresses used in sales documents can never be deleted, default or not.
			if (this._oCliente._DireccionEnDocumentos(loDireccion._Linia))
			{
				brinoria.functions.FUNCTIONS._MessageBox("¡Atención! La dirección que pretende borrar está en algunos documentos de venta." + Environment.NewLine + Environment.NewLine + "No está permitido eliminar esta dirección.", "Clientes", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				tlOk = false;
				return;
			}
			if (loDireccion._Linia == this._oCliente._Env_cli)
			{
				// An address counts as real when any of its address, postal code, town or province
				// is non-blank. If the one being deleted is the only real one, no default would be
				// left, so the deletion is refused.
				if (this._oCliente._TRelDirecciones._Items.Where(x => !String.IsNullOrWhiteSpace(x._Direccion + x._CodPos + x._Poblacion + x._Provincia)).Count() == 1)
				{
					brinoria.functions.FUNCTIONS._MessageBox("No está permitido eliminar la dirección predeterminada del cliente pues no existen más direcciones y no se podría predeterminar otra.", "Clientes"
						, MessageBoxButtons.OK, MessageBoxIcon.Error);
					tlOk = false;
					return;
				}
				// Lists the other real addresses the user can pick as the new default.
				DataTable ldtOpciones = this._oCliente._TRelDirecciones._Items.Where(x => !String.IsNullOrWhiteSpace(x._Direccion + x._CodPos + x._Poblacion + x._Provincia) && x._Linia != loDireccion._Linia).__CopyToDataTable();
				if (ldtOpciones.Rows.Count > 0)
				{
					brinoria.functions.FUNCTIONS._MessageBox("¡Atención! Está eliminando la dirección predeterminada del cliente." + Environment.NewLine + Environment.NewLine + "A continuación se le pedirá que seleccione la nueva dirección predeterminada del cliente.",
						"Clientes", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					DataView ldvView = new DataView(ldtOpciones);

					//solo las columnas que me interesa
					DataTable dt = ldvView.ToTable(false, new string[] { "_Direccion", "_Codpos", "_Poblacion", "_Provincia", "_NombrePais", "_Telefono", "_Linia" });

					// Uses each column name without its leading underscore as the dialog caption.
					foreach (DataColumn ldco in dt.Columns) ldco.Caption = ldco.ColumnName.Substring(1);
					// The line number is kept for reading the selection back but hidden from the
					// user.
					dt.Columns["_Linia"].ExtendedProperties.Add("NoVisible", true);

					brinoria.formul.Forms.Seleccionar lFSeleccionar;
					// The dialog reopens until a row is chosen, so the user cannot close it
					// without naming a new default.
					do
					{
						lFSeleccionar = new brinoria.formul.Forms.Seleccionar();
						lFSeleccionar._Titulo = "Seleccione la nueva dirección predeterminada del cliente";
						lFSeleccionar._Width = 945;
						lFSeleccionar._Boto_Aceptar = true;
						lFSeleccionar._Texto_Aceptar = "Seleccionar";
						lFSeleccionar._Height = 450;
						lFSeleccionar._Solo_lectura = true;
						lFSeleccionar._Redimensionable = true;
						lFSeleccionar._DataTable = dt;
						lFSeleccionar._MultipleSeleccion = false;
						lFSeleccionar.ShowDialog();
					}
					while (lFSeleccionar._DataRowSelect == null);
					// The new default is set before observers are told, so they see the updated
					// line.
					this._oCliente._Env_cli = Convert.ToInt32(lFSeleccionar._DataRowSelect["_Linia"]);
					this._lisObservadoresCambioDatosDireccionesCliente.ForEach(loEle => loEle.OnNext(new CambioDatosDireccionesCliente(this, this._oCliente._TRelDirecciones)));
				}
                else
                {
					this._oCliente._Env_cli = 1;
                }
			}
		}		 
		#endregion

		/// <summary>
		/// An observer already in the list is replaced in place, which keeps its position in the
		/// notification order.
		/// </summary>
		public System.IDisposable Subscribe(IObserver<CambioDatosDireccionesCliente> toObservador)
		{
			if (!this._lisObservadoresCambioDatosDireccionesCliente.Contains(toObservador))
				this._lisObservadoresCambioDatosDireccionesCliente.Add(toObservador);
			else
				this._lisObservadoresCambioDatosDireccionesCliente[this._lisObservadoresCambioDatosDireccionesCliente.IndexOf(toObservador)] = toObservador;
			return this._lisObservadoresCambioDatosDireccionesCliente as IDisposable;
		}

		/// <summary>
		/// Unknown observers are ignored.
		/// </summary>
		public void UnSubscribe(IObserver<CambioDatosDireccionesCliente> toObservador)
		{
			if (this._lisObservadoresCambioDatosDireccionesCliente.Contains(toObservador))
				this._lisObservadoresCambioDatosDireccionesCliente.Remove(toObservador);
		}

		#endregion
		#region "##--Windows Form Designer generated code--##"

		//--------------------------------------------------------------------------
		// LIMPIAR PROYECTO
		//--------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// Releases designer components only on explicit disposal, then lets the base class
			// clean up.
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		// NOTA: el Diseñador de Windows Forms necesita el siguiente procedimiento.
		// Se puede modificar utilizando el Diseñador de Windows Forms.
		// No lo modifique con el editor de código.

		private IContainer components;
		private ewFlowLayoutPanel ewFlowLayoutOtrosDatos;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDirEnvio;
		private brinoria.objetos.ewpanel ewpanelDirEnvio;
		/// <summary>
		/// The only data control on the page; its columns come from the bound address relation and
		/// are sized in constructorVarios.
		/// </summary>
		private brinoria.objetos.UserControls.Mantegrid mtgDirecciones;
		//--------------------------------------------------------------------------
		// INICIO COMPONENTE
		//--------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.ewFlowLayoutOtrosDatos = new ewFlowLayoutPanel();
			this.ewPanelTituloDirEnvio = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewpanelDirEnvio = new ewpanel();
			this.mtgDirecciones = new brinoria.objetos.UserControls.Mantegrid();
			this.ewFlowLayoutOtrosDatos.SuspendLayout();
			this.ewPanelTituloDirEnvio.SuspendLayout();
			this.ewpanelDirEnvio.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewFlowLayoutOtrosDatos
			// 
			this.ewFlowLayoutOtrosDatos.AutoSize = true;
			this.ewFlowLayoutOtrosDatos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewFlowLayoutOtrosDatos.Controls.Add(this.ewPanelTituloDirEnvio);
			this.ewFlowLayoutOtrosDatos.Controls.Add(this.ewpanelDirEnvio);
			this.ewFlowLayoutOtrosDatos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewFlowLayoutOtrosDatos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.ewFlowLayoutOtrosDatos.Location = new System.Drawing.Point(0, 0);
			this.ewFlowLayoutOtrosDatos.Margin = new System.Windows.Forms.Padding(0);
			this.ewFlowLayoutOtrosDatos.Name = "ewFlowLayoutOtrosDatos";
			this.ewFlowLayoutOtrosDatos.Padding = new System.Windows.Forms.Padding(3);
			this.ewFlowLayoutOtrosDatos.Size = new System.Drawing.Size(900, 565);
			this.ewFlowLayoutOtrosDatos.TabIndex = 1;
			// 
			// ewPanelTituloDirEnvio
			// 
			this.ewPanelTituloDirEnvio._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloDirEnvio._Panel.Name = "_Panel";
			this.ewPanelTituloDirEnvio._Panel.Size = new System.Drawing.Size(882, 65535);
			this.ewPanelTituloDirEnvio._Panel.TabIndex = 1;
			this.ewPanelTituloDirEnvio._Titulo = "Direcciones de envío";
			this.ewPanelTituloDirEnvio.AllowDrop = true;
			this.ewPanelTituloDirEnvio.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloDirEnvio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloDirEnvio.Location = new System.Drawing.Point(3, 8);
			this.ewPanelTituloDirEnvio.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5); 
			this.ewPanelTituloDirEnvio.Name = "ewPanelTituloDirEnvio";
			this.ewPanelTituloDirEnvio.Size = new System.Drawing.Size(891, 25);
			this.ewPanelTituloDirEnvio.TabIndex = 0;
			this.ewPanelTituloDirEnvio.TabStop = false;
			// 
			// ewpanelDirEnvio
			// 
			this.ewpanelDirEnvio.AutoSize = true;
			this.ewpanelDirEnvio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanelDirEnvio.Controls.Add(this.mtgDirecciones);
			this.ewpanelDirEnvio.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanelDirEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelDirEnvio.Location = new System.Drawing.Point(3, 38);
			this.ewpanelDirEnvio.Margin = new System.Windows.Forms.Padding(0);
			this.ewpanelDirEnvio.Name = "ewpanelDirEnvio";
			this.ewpanelDirEnvio.Size = new System.Drawing.Size(891, 278);
			this.ewpanelDirEnvio.TabIndex = 1;
			// 
			// mtgDirecciones
			// 
			this.mtgDirecciones._Anadir_Location = new System.Drawing.Point(0, 0);
			this.mtgDirecciones._Anadir_Text = "&Añadir";
			this.mtgDirecciones._Anadir_Tooltip = "";
			this.mtgDirecciones._Borrar_Location = new System.Drawing.Point(82, 221);
			this.mtgDirecciones._Borrar_Text = "&Borrar";
			this.mtgDirecciones._Borrar_Tooltip = "";
			this.mtgDirecciones._CurrentCel = null;
			this.mtgDirecciones._Insertar_Text = "Insertar";
			this.mtgDirecciones._Insertar_Tooltip = "";
			this.mtgDirecciones._InsertarConIntro = true;
			this.mtgDirecciones._ManteTRel = null;
			this.mtgDirecciones._MostrarBrowMante = false;
			this.mtgDirecciones._PrintTitle = null;
			this.mtgDirecciones._ReadOnly = false;
			this.mtgDirecciones._RecuadroVisible = true;
			this.mtgDirecciones._Tactil = false;
			this.mtgDirecciones._Texto_Borrar_Registro = "¿ Desea borrar el registro de dirección ?";
			this.mtgDirecciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mtgDirecciones.Location = new System.Drawing.Point(0, 5);
			this.mtgDirecciones.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.mtgDirecciones.Name = "mtgDirecciones";
			this.mtgDirecciones.Size = new System.Drawing.Size(881, 273);
			this.mtgDirecciones.TabIndex = 0;
			// 
			// ClientesPaginaGeneralOtrosDatos
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ewFlowLayoutOtrosDatos);
			this.Name = "ClientesPaginaGeneralOtrosDatos";
			this.Size = new System.Drawing.Size(900, 565);
			this.ewFlowLayoutOtrosDatos.ResumeLayout(false);
			this.ewFlowLayoutOtrosDatos.PerformLayout();
			this.ewPanelTituloDirEnvio.ResumeLayout(false);
			this.ewpanelDirEnvio.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
