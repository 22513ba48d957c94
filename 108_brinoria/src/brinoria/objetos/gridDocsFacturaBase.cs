using System;
using System.Windows.Forms;
using System.ComponentModel;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.objetos
{
	public class gridDocsFacturaBase : UserControl, IObjetoDocumento, IObjetoRefresh
	{

		#region Variables Privadas

		private dynamic _oDocumento;
		ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
		private bool _lDeleteDocs = true; // Valor por defecto para la propiedad de gestión de insertar y eliminar albaranes

		private System.ComponentModel.IContainer components;
		private ewtablelayoutpanel ewtablelayoutpanelDocsFactura;
		private ewpanel ewpanelPie;
		private ewbutton ewbtBorrar;
		private ewgrid ewGridAlbaranes;

		#endregion Variables Privadas

		#region Constructores

		public gridDocsFacturaBase()
		{
			InitializeComponent();
			ConstructorPrivado();
		}

		#endregion // Constructores



		#region Abstractos

		/// <summary>
		/// Este metodo debe de asignar el DataSource al grid
		/// </summary>
		/// <param name="toGridDocumentos">Grid al que asignar el datasource</param>
		protected virtual void _DataSource(ewgrid toGridDocumentos)
		{
		}

		/// <summary>
		/// Eliminar documentos de la lista
		/// </summary>
		protected virtual void _DeleteDocumento()
		{
		}

		/// <summary>
		/// Poner el foco en la caja de busqueda
		/// </summary>
		protected virtual void _SearcDocumentoFocus()
		{

		}
		/// <summary>
		/// Si es correcto se elimina de la factura, sino error y volver a la pantalla facturas
		/// </summary>
		/// <returns></returns>
		protected virtual bool _EnabledDelete()
		{
			return (true);
		}

		protected virtual void _AdditionalAddColumn(ewgrid toGridAlbaranes)
		{
			
		}
		#endregion // Abstractos



		#region Metodos Protegidos
		/// <summary>
		/// Retorna el número del albarán seleccionado
		/// </summary>
		/// <returns></returns>
		protected string _ReturnNumeroSel()
		{
			string sWhere = string.Empty;

			// An empty string means there is nothing to remove; ewbtBorrar_Click checks for it
			// before calling _DeleteDocumento.
			if (this._Documento == null || ewGridAlbaranes.CurrentRow == null)
			{
				return ("");
			}

			IAlbaranFactura oResumenLin;

			// The bound rows must implement IAlbaranFactura; any other item type makes this cast
			// throw.
			oResumenLin = ((IAlbaranFactura)(ewGridAlbaranes.CurrentRow.DataBoundItem));

			if (oResumenLin != null && !string.IsNullOrWhiteSpace(oResumenLin._Numero))
			{
				sWhere = oResumenLin._Numero;

			}
			return (sWhere);
		}
		#endregion // Metodos Protegidos

		#region Metodos Publicos

		/// <summary>
		/// Metodo que actualiza los datos del users control
		/// </summary>
		public void _Refresh()
		{
			bool lActivarBorrar = false;
			bool lVistaSolo = false;

			// Asignar el DataSource
			AssignDataSource();

			// Si esta habilitado el borrado, habilitar la ventana de acuerdo con la vista en crear o editar
			if (_lDeleteDocs)
			{
				dynamic oFormularioActual = this.FindForm();

				if (oFormularioActual != null)
				{
					// Late-bound call on the host form; the host form must expose this method or a
					// runtime binder exception is thrown.
					lVistaSolo = oFormularioActual._Controles_En_Formulario_De_Solo_Lectura();
				}
				if (!lVistaSolo)
				{
					if (_EnabledDelete() == true)
					{
						lActivarBorrar = true;
					}
				}
				else
				{
					lActivarBorrar = false;
				}
			}
			else
			{
				lActivarBorrar = false;
			}

			// Visualiza el botón para quitar el albarán seleccionado
			ewbtBorrar.Enabled = lActivarBorrar;


			// Establecemos por defecto que no se puedan modificar los registros del grid
			ewGridAlbaranes.ReadOnly = true;

		}

		#endregion // Metodos Publicos

		#region Metodos Privados

		/// <summary>
		/// Boton y panel inferior invisibles por propiedades 
		/// </summary>
		private void HideButtonDelete()
		{
			ewpanelPie.Visible = false;
			ewbtBorrar.Visible = false;
			// Collapses the footer row of the layout to zero height so the grid takes the whole
			// control.
			ewtablelayoutpanelDocsFactura.RowStyles[1].Height = 0;


		}

		/// <summary>
		/// Metodo privado para el constructor
		/// </summary>
		private void ConstructorPrivado()
		{
			//Para evitar excepciones
			if (this.DesignMode == false)
			{
				// The grid is filled straight away only when editing profiles; otherwise it waits
				// for _Documento to be set or _Refresh.
				if (EW_GLOBAL._EdicionPerfiles == true)
				{
					AssignDataSource();
				}

				ewGridAlbaranes.CellClick +=new DataGridViewCellEventHandler(ewGridAlbaranes_CellClick);
				ewbtBorrar.Click += new EventHandler(ewbtBorrar_Click);
			}
		}
		private void AssignDataSource()
		{
			// Columns are cleared first because this runs on every _Refresh and every _Documento
			// assignment; without it each call would add the columns again.
			ewGridAlbaranes.Columns.Clear();
			ewGridAlbaranes.AutoGenerateColumns = false;

			//Chupón para que nos cree dinámicamente los campos
			this._DataSource(this.ewGridAlbaranes);

			// Establecemos por defecto que no se puedan modificar los registros del grid
			ewGridAlbaranes.ReadOnly = true;

			DataGridViewCell dtgcell;
            DataGridViewColumn dgvCol = new DataGridViewColumn();

            // The number and date columns share one cell template; the later columns each get a
            // new one.
            dtgcell = new ewDataGridViewTextBoxPasteCell();

            dgvCol = new DataGridViewColumn();
            dgvCol.DataPropertyName = "_Numero";
            dgvCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvCol.HeaderText = "Albarán";
            dgvCol.CellTemplate = dtgcell;
            this.ewGridAlbaranes.Columns.Add(dgvCol);

            dgvCol = new DataGridViewColumn();
            dgvCol.DataPropertyName = "_Fecha";
            dgvCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvCol.HeaderText = "Fecha";
            dgvCol.CellTemplate = dtgcell;
            this.ewGridAlbaranes.Columns.Add(dgvCol);

			// The exchange rate column and both currency labels appear only when the document's
			// currency differs from the company currency; otherwise one unlabelled amount column
			// is shown.
			if (this._lMultidivisa)
			{
                dtgcell = new ewDataGridViewTextBoxPasteCell();

                dgvCol = new DataGridViewColumn();
                dgvCol.DataPropertyName = "_Cambio";
                dgvCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvCol.HeaderText = "Cambio";
                dgvCol.CellTemplate = dtgcell;
                this.ewGridAlbaranes.Columns.Add(dgvCol);
			}

			string simbolo = "";
			if (this._lMultidivisa)
			{
				// Company currency symbol, falling back to its abbreviation when the symbol is
				// blank. If both end up empty, no brackets are added, so the header is just
				// "Importe ".
				simbolo = (_oDocumento != null && EW_GLOBAL._Moneda != null) ? (!string.IsNullOrWhiteSpace(EW_GLOBAL._Moneda._Simbolo) ? EW_GLOBAL._Moneda._Simbolo : EW_GLOBAL._Moneda._Abrev) : "";
				simbolo = (simbolo != "") ? "(" + simbolo + ")" : simbolo;
			}

            dgvCol = new DataGridViewColumn();
            dgvCol.DataPropertyName = "_Importe";
			dgvCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvCol.HeaderText = "Importe " + simbolo;
            dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvCol.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;

            dtgcell = new ewDataGridViewTextBoxPasteCell();
            
            dgvCol.CellTemplate = dtgcell;
            this.ewGridAlbaranes.Columns.Add(dgvCol);
			if (this._lMultidivisa)
			{
				// Uses the document's currency, not the company's, so the two amount headers
				// differ. Example: symbol "$" gives "Importe ($)"; with no currency object the
				// header reads "Importe (divisa)".
				simbolo = (_oDocumento != null && _oDocumento._Cabecera._oDivisa != null) ? (!string.IsNullOrWhiteSpace(_oDocumento._Cabecera._oDivisa._Simbolo) ? _oDocumento._Cabecera._oDivisa._Simbolo : _oDocumento._Cabecera._oDivisa._Abrev) : "divisa";
				simbolo = "(" + simbolo + ")";
                dgvCol = new DataGridViewColumn();
                dgvCol.DataPropertyName = "_ImporteDivisa";
				dgvCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvCol.HeaderText = "Importe " + simbolo;
                dgvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Like the header text above it, this line falls back to the company amount mask
                // when _oDivisa is null. It runs only when _lMultidivisa
                // is true, which already needs _oDocumento not null.
                dgvCol.DefaultCellStyle.Format = (_oDocumento._Cabecera._oDivisa != null) ? new ewMascara(_oDocumento._Cabecera._oDivisa._Campo("TOTAL"))._Mascara_Net : _oMascaraImport._Mascara_Net;

                dtgcell = new ewDataGridViewTextBoxPasteCell();
                
                dgvCol.CellTemplate = dtgcell;
                this.ewGridAlbaranes.Columns.Add(dgvCol);
			}

		}

		/// <summary>
		/// Eliminar seleccion
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ewbtBorrar_Click(object sender, EventArgs e)
		{
			//Para borrar albarán de la factura de compra
			if (!_lDeleteDocs)
				return;
			if (string.IsNullOrWhiteSpace(this._ReturnNumeroSel()))
			{
				// Needs _Documento to be set, since the message is shown through it.
				this._Documento._MessageBox("No se ha seleccionado un albarán para eliminar de la factura.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}
			this._DeleteDocumento();
		}
		

		/// <summary>
		/// Poner el foco en la caja de busqueda
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ewGridAlbaranes_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			this._SearcDocumentoFocus();
		}

		#endregion // Metodos Privados


		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion // Dispose

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle_ewGridAlbaranes_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.ewtablelayoutpanelDocsFactura = new brinoria.objetos.ewtablelayoutpanel();
			this.ewpanelPie = new brinoria.objetos.ewpanel();
			this.ewbtBorrar = new brinoria.objetos.ewbutton();
			this.ewGridAlbaranes = new brinoria.objetos.ewgrid();
			this.ewtablelayoutpanelDocsFactura.SuspendLayout();
			this.ewpanelPie.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewGridAlbaranes)).BeginInit();
			this.SuspendLayout();
			// 
			// ewtablelayoutpanelDocsFactura
			// 
			this.ewtablelayoutpanelDocsFactura.ColumnCount = 1;
			this.ewtablelayoutpanelDocsFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanelDocsFactura.Controls.Add(this.ewGridAlbaranes, 0, 0);
			this.ewtablelayoutpanelDocsFactura.Controls.Add(this.ewpanelPie, 0, 1);
			this.ewtablelayoutpanelDocsFactura.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtablelayoutpanelDocsFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtablelayoutpanelDocsFactura.Location = new System.Drawing.Point(0, 0);
			this.ewtablelayoutpanelDocsFactura.Margin = new System.Windows.Forms.Padding(0);
			this.ewtablelayoutpanelDocsFactura.Name = "ewtablelayoutpanelDocsFactura";
			this.ewtablelayoutpanelDocsFactura.RowCount = 2;
			this.ewtablelayoutpanelDocsFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanelDocsFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.ewtablelayoutpanelDocsFactura.Size = new System.Drawing.Size(368, 165);
			this.ewtablelayoutpanelDocsFactura.TabIndex = 0;
			// 
			// ewpanelPie
			// 
			this.ewpanelPie.Controls.Add(this.ewbtBorrar);
			this.ewpanelPie.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelPie.Location = new System.Drawing.Point(0, 135);
			this.ewpanelPie.Margin = new System.Windows.Forms.Padding(0);
			this.ewpanelPie.Name = "ewpanelPie";
			this.ewpanelPie.Size = new System.Drawing.Size(368, 30);
			this.ewpanelPie.TabIndex = 0;
			// 
			// ewbtBorrar
			// 
			this.ewbtBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbtBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbtBorrar._Tooltip = "";
			this.ewbtBorrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ewbtBorrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewbtBorrar.Location = new System.Drawing.Point(281, 3);
			this.ewbtBorrar.Name = "ewbtBorrar";
			this.ewbtBorrar.Size = new System.Drawing.Size(84, 24);
			this.ewbtBorrar.TabIndex = 2;
			this.ewbtBorrar.Text = "Quitar";
			this.ewbtBorrar.UseVisualStyleBackColor = true;
			// 
			// ewGridAlbaranes
			// 
			this.ewGridAlbaranes._BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewGridAlbaranes._FiltrarPorColumna = false;
			this.ewGridAlbaranes.AllowUserToAddRows = false;
			this.ewGridAlbaranes.AllowUserToDeleteRows = false;
			this.ewGridAlbaranes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewGridAlbaranes.BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewGridAlbaranes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle_ewGridAlbaranes_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle_ewGridAlbaranes_DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle_ewGridAlbaranes_DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			dataGridViewCellStyle_ewGridAlbaranes_DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle_ewGridAlbaranes_DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle_ewGridAlbaranes_DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle_ewGridAlbaranes_DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ewGridAlbaranes.DefaultCellStyle = dataGridViewCellStyle_ewGridAlbaranes_DefaultCellStyle;
			this.ewGridAlbaranes.EnableHeadersVisualStyles = false;
			this.ewGridAlbaranes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewGridAlbaranes.Location = new System.Drawing.Point(3, 3);
			this.ewGridAlbaranes.Name = "ewGridAlbaranes";
			this.ewGridAlbaranes.RowHeadersVisible = false;
			this.ewGridAlbaranes.Size = new System.Drawing.Size(362, 129);
			this.ewGridAlbaranes.TabIndex = 1;
			// 
			// gridDocsFacturaBase
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ewtablelayoutpanelDocsFactura);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(200, 120);
			this.Name = "gridDocsFacturaBase";
			this.Size = new System.Drawing.Size(368, 165);
			this.ewtablelayoutpanelDocsFactura.ResumeLayout(false);
			this.ewpanelPie.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewGridAlbaranes)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion // Codigo generado por el Windows Form Designer

		#region Propiedades

		/// <summary>
		/// Indica si el documento está en una divisa distinta de la moneda de la empresa
		/// </summary>
		private bool _lMultidivisa
		{
			get
			{
				if (_oDocumento == null)
				{
					return false;
				}
				// All three must hold: the global multi-currency setting is on, the document
				// header has a currency, and that currency is not the company currency code.
				return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisa")) && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Divisa) && _oDocumento._Cabecera._Divisa != Convert.ToString(EW_GLOBAL._Moneda._Codigo);
			}
		}

		/// <summary>
		/// Albarán asociado
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Documento asociado")]
		public dynamic _Documento
		{
			get { return (_oDocumento); }
			set
			{

				_oDocumento = value;
				// Rebuilding columns here keeps the currency headers in line with the new
				// document.
				AssignDataSource();
			}
		}
		/// <summary>
		/// Visible y activo en pedido, factura y albarán (True) y solo visible en oferta y presupuesto(False).
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool _DeleteDocs
		{
			get { return (this._lDeleteDocs); }
			set
			{
				this._lDeleteDocs = value;
				// Setting it back to true does not make the button and footer visible again; the
				// hide only goes one way.
				if (!this._lDeleteDocs)
				{
					//Boton visible falso y Panel invisible
					this.HideButtonDelete();
				}

			}
		}

		#endregion // Propiedades
	}
}
