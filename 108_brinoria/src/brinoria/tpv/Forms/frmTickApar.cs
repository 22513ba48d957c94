/*
 * Shows a dialog that lists the parked tickets the document reports for one operator, and returns
 * the chosen ticket's number and series letter in _Numero and _Letra. The caller must set
 * _Documento before the form loads. On Load the grid columns are built once. Each change of the
 * operator code then re-reads the tickets and binds them to those columns by name. Double-clicking
 * a row or pressing Enter in the grid picks that ticket, sets DialogResult to OK and closes the
 * form, while Cancel clears both results.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using brinoria.formul;
using brinoria.db;
using brinoria.@global;
using brinoria.tools;
using brinoria.ewbase;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.docventatpv;
using System.Collections.Generic;
using System.Data;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv.Forms
{
	public class frmTickApar : brinoria.formul.Forms.FormSatelite
	{
		#region Declaracions
		#region Propietats
		/// <summary>
		/// Source of the parked tickets. When it is null at Load, the grid gets no columns and the
		/// operator code is not preset.
		/// </summary>
		private brinoria.docventatpv.obveVanTPV _oDocumento = null;
		public brinoria.docventatpv.obveVanTPV _Documento
		{
			get
			{
				return _oDocumento;
			}
			set
			{
				_oDocumento = value;
			}
		}
		private string _cOperario = "";
		/// <summary>
		/// Setting this also writes the code into the operator box, whose code is what LlegirDades
		/// filters the tickets by.
		/// </summary>
		public string _Operario
		{
			get
			{
				return _cOperario;
			}
			set
			{
				_cOperario = value;
				txtOperario1._Codigo = _cOperario;
			}
		}
		/// <summary>
		/// Results read by the caller: the chosen ticket number and, when series letters are on,
		/// its letter. Both are empty when nothing was chosen.
		/// </summary>
		public string _Numero = "";
		public string _Letra = "";
	/// <summary>
	/// These defaults hold when the global variables are not read (not an executable run): no
	/// Moneda column, and the series letter shown and returned.
	/// </summary>
	bool _bDivisa;
		string _cMoneda = "000";
		bool _bFactSer = true;
	#endregion
	/// <summary>
	/// Tickets table bound to the grid. Its column names must match the grid column names, because
	/// MostrarDades binds each grid column by its Name.
	/// </summary>
	DataTable ldtTickets = new DataTable();
	ewlabel ewlabelTTA;
	ewRecuadro ewRecuadro1;
	ewgrid ewgrid1;
	txtOperario txtOperario1;
	ewlabel ewlabel1;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;
		#endregion
public frmTickApar()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_Pantalla = "TICKAPAR";
			_MostrarCrearAccesoDirecto = false;
			_MostrarGestionAccesos = false;
			_MostrarAccesoFavoritos = false;
		}
		#region Mètodes privats
		/// <summary>
		/// Loads the operator's parked tickets. When the table carries a currency code, the
		/// foreign-amount and currency columns are shown only if at least one ticket uses a
		/// currency other than the global one. For example, with every row in the global currency
		/// the Select returns no rows and both columns are hidden.
		/// </summary>
		private void LlegirDades()
		{
			ldtTickets = _oDocumento._Tiquets_Aparcados(txtOperario1._Codigo);
			if (ldtTickets.Columns.Contains("codigo_divisa"))
				{
				DataRow[] drMonedas = ldtTickets.Select("codigo_divisa <> '" + EW_GLOBAL._Moneda._Codigo + "'");

				// These columns exist only when ConfigurarGrid took the branch without _bDivisa,
				// hence the checks.
				if (ewgrid1.Columns.Contains("IMPDIVIVA"))
					ewgrid1.Columns["IMPDIVIVA"].Visible = drMonedas.Length != 0;

				if (ewgrid1.Columns.Contains("moneda"))
					ewgrid1.Columns["moneda"].Visible = drMonedas.Length != 0;
			}
		}
		/// <summary>
		/// Builds the fixed column set once. It must run before MostrarDades, which only binds
		/// columns already present because auto-generation is off.
		/// </summary>
		private void ConfigurarGrid()
		{
			// Width left over for the Importe column after each fixed column's width is
			// subtracted. For example, a 543-pixel grid gives 539, and with the Letra, Numero,
			// Fecha, Operario and Moneda columns at the standard 100-pixel default, 39 remains.
			int iResizableWidth = ewgrid1.Width - 4;

			ewgrid1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			if (_TipoFormulario == _TiposFormulario.Tactil)
				ewgrid1.RowTemplate.Height = 60;

			bool lbExe = false;
			lbExe = EW_GLOBAL._EsEjecutable;

			ewMascara woMascaraDoTP = new ewMascara
					(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal));
			// The global settings override the field defaults only in an executable run.
			if (lbExe)
			{
				_bDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisa")) &&
							Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
				_cMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
				_bFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
			}
			if (_bFactSer)
			{
				DataGridViewTextBoxColumn dgtxtLetraCol = new DataGridViewTextBoxColumn();
				dgtxtLetraCol.Name = "Letra";
				dgtxtLetraCol.ValueType = typeof(string);
				dgtxtLetraCol.HeaderText = "Letra";
				iResizableWidth -= dgtxtLetraCol.Width;
				ewgrid1.Columns.Add(dgtxtLetraCol);
			}
			DataGridViewTextBoxColumn dgtxtTextCol = new DataGridViewTextBoxColumn();
			dgtxtTextCol.Name = "Numero";
			dgtxtTextCol.HeaderText = "Ticket";
			dgtxtTextCol.ValueType = typeof(string);
			iResizableWidth -= dgtxtTextCol.Width;
			ewgrid1.Columns.Add(dgtxtTextCol);


			DataGridViewTextBoxColumn dgtxtFechaCol = new DataGridViewTextBoxColumn();
			dgtxtFechaCol.Name = "Fecha";
			dgtxtFechaCol.HeaderText = "Fecha";
			dgtxtFechaCol.ValueType = typeof(DateTime);
			iResizableWidth -= dgtxtFechaCol.Width;
			ewgrid1.Columns.Add(dgtxtFechaCol);

			DataGridViewTextBoxColumn dgtxtOperarioCol = new DataGridViewTextBoxColumn();
			dgtxtOperarioCol.Name = "Operario";
			dgtxtOperarioCol.HeaderText = "Operario";
			dgtxtOperarioCol.ValueType = typeof(string);
			iResizableWidth -= dgtxtOperarioCol.Width;
			ewgrid1.Columns.Add(dgtxtOperarioCol);

			DataGridViewTextBoxColumn dgtxtImporteCol = new DataGridViewTextBoxColumn();
			dgtxtImporteCol.Name = "Importeiva";
			dgtxtImporteCol.HeaderText = "Importe";
			dgtxtImporteCol.ValueType = typeof(decimal);
			dgtxtImporteCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dgtxtImporteCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dgtxtImporteCol.DefaultCellStyle.Format = woMascaraDoTP._Mascara_Net;
			ewgrid1.Columns.Add(dgtxtImporteCol);
			// With _bDivisa set, only a Moneda column is added. Otherwise a foreign-amount column
			// and a moneda column are added, and LlegirDades sets their visibility on each load.
			if (_bDivisa)
				{
				DataGridViewTextBoxColumn dgtxtMonedaCol = new DataGridViewTextBoxColumn();
				dgtxtMonedaCol.Name = "Moneda";
				dgtxtMonedaCol.HeaderText = "Moneda";
				dgtxtMonedaCol.ValueType = typeof(string);
				dgtxtMonedaCol.Visible = true;
				dgtxtMonedaCol.ReadOnly = true;
				dgtxtMonedaCol.ToolTipText = "Moneda";
				iResizableWidth -= dgtxtMonedaCol.Width;
				ewgrid1.Columns.Add(dgtxtMonedaCol);
			}
			else
			{
				ewMascara woMascaraDivisa = new ewMascara();
				ewMascara woMascaraDigDivisa = new ewMascara();
				Divisa._obtenerMascarasMaximas(out woMascaraDivisa, out woMascaraDigDivisa, "");

				DataGridViewNumericUpDownColumn DataGridViewNumericUpDownColumn_IMPDIVIVA = new DataGridViewNumericUpDownColumn();
				DataGridViewNumericUpDownColumn_IMPDIVIVA.Name = "IMPDIVIVA";
				DataGridViewNumericUpDownColumn_IMPDIVIVA.HeaderText = "Importe divisa";
				DataGridViewNumericUpDownColumn_IMPDIVIVA.ValueType = typeof(decimal);
				DataGridViewNumericUpDownColumn_IMPDIVIVA.ReadOnly = true;
				DataGridViewNumericUpDownColumn_IMPDIVIVA.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				DataGridViewNumericUpDownColumn_IMPDIVIVA.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
				DataGridViewNumericUpDownColumn_IMPDIVIVA.SortMode = DataGridViewColumnSortMode.Automatic;
				// Decimals and range come from the grand-total mask, the same mask that formats
				// Importe.
				DataGridViewNumericUpDownColumn_IMPDIVIVA.DecimalPlaces = woMascaraDoTP._Num_Decimales;
				DataGridViewNumericUpDownColumn_IMPDIVIVA.Maximum = woMascaraDoTP._Rango_Max;
				DataGridViewNumericUpDownColumn_IMPDIVIVA.Minimum = woMascaraDoTP._Rango_Min;
				DataGridViewNumericUpDownColumn_IMPDIVIVA.Increment = 1M;
				DataGridViewNumericUpDownColumn_IMPDIVIVA.ThousandsSeparator = false;
				DataGridViewNumericUpDownColumn_IMPDIVIVA.DefaultCellStyle.Format = woMascaraDoTP._Mascara_Net;

				iResizableWidth -= DataGridViewNumericUpDownColumn_IMPDIVIVA.Width;
				ewgrid1.Columns.Add(DataGridViewNumericUpDownColumn_IMPDIVIVA);

				ewDataGridViewTextBoxColumn ewCmbMoneda = new ewDataGridViewTextBoxColumn();
				ewCmbMoneda.Name = "moneda";
				ewCmbMoneda.HeaderText = "Divisa";
				ewCmbMoneda.ValueType = typeof(string);
				ewCmbMoneda.Visible = true;
				ewCmbMoneda.ReadOnly = true;
				ewCmbMoneda.ToolTipText = "Divisa";

				iResizableWidth -= ewCmbMoneda.Width;
				ewgrid1.Columns.Add(ewCmbMoneda);
			}

			// The leftover width goes to the amount column, which is also set to fill the
			// remaining space.
			dgtxtImporteCol.Width = iResizableWidth;
		}
		private void MostrarDades()
		{
			// Turning auto-generation off keeps only the configured columns. Clearing the source
			// first leaves the grid empty when no table was returned.
			ewgrid1.AutoGenerateColumns = false;
			ewgrid1.DataSource = null;
			if (ldtTickets != null)
			{
				ewgrid1.DataSource = ldtTickets;
				foreach (DataGridViewColumn dgtxtCol in ewgrid1.Columns)
				{
					// Each grid column binds to the table column of the same name, so renaming
					// either side breaks the link.
					dgtxtCol.DataPropertyName = dgtxtCol.Name;
				}
				ewlabelTTA.Visible = true;
				ewlabelTTA.Text = ldtTickets.Rows.Count.ToString() + " Tickets aparcados.";
			}
		}

		#endregion
		private void TickApar_Load(object sender, System.EventArgs e)
		{
			// When tickets are kept per till, the title shows the till in use.
			bool exe = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_tick_caja"));
			string sCajaUso = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));

			if (exe)
				Text = Text + " CAJA: " + sCajaUso;

			// Grid setup and the operator preset need the document, since reading tickets goes
			// through it.
			if (_oDocumento != null)
			{
				ConfigurarGrid();
				txtOperario1._Tactil = (_TipoFormulario == brinoria.formul._TiposFormulario.Tactil);
				// Presets the operator from the TPV global. The tickets are loaded by the
				// code-changed handler, not here.
				txtOperario1._Codigo = Convert.ToString(EW_GLOBAL._GetVariable
					("wc_operariotpv"));
				// The count label stays hidden until MostrarDades fills it.
				ewlabelTTA.Visible = false;
			}

		}

		/// <summary>
		/// Re-reads and rebinds the tickets when the operator code changes, so the list follows the
		/// operator box.
		/// </summary>
		private void txtOperario1__Codigo_Cambiado()
		{
			LlegirDades();
			MostrarDades();
		}

		private void btDocAceptar1_Click (object sender, System.EventArgs e)
		{
			GetValorLinia();
		}
		/// <summary>
		/// Clears both results first, so with no current row the caller sees empty strings. The
		/// letter is read only when series letters are on, because the Letra column exists only
		/// then.
		/// </summary>
		private void GetValorLinia()
		{
			_Numero = "";
			_Letra = "";
			if (ewgrid1.CurrentRow == null)
				return;

			_Numero = ewgrid1.CurrentRow.Cells["Numero"].Value.ToString();
			if (_bFactSer)
				_Letra = ewgrid1.CurrentRow.Cells["Letra"].Value.ToString();
		}
		private void ewgrid1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			// Ignores header clicks (row -1) and any row that is not the current one.
			if (e.RowIndex != ewgrid1.CurrentRow.Index)
				return;
			GetValorLinia();

			// Closes with OK only when a ticket number was read.
			if (_Numero == "")
				return;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		/// <summary>
		/// Enter in the grid picks the current row the same way a double-click does. Message 256 is
		/// the key-down message. Returning true swallows the key so the grid does not move to the
		/// next row, even when no number was read.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			EventArgs e = new EventArgs();
			DataGridViewColumn dgcell = null;
			if (ewgrid1.ContainsFocus)
			{
				if (ewgrid1.CurrentCell != null)
					dgcell = ewgrid1.CurrentCell.OwningColumn;
					if (!object.Equals(dgcell, null) && keyData == System.Windows.Forms.Keys.Return && msg.Msg == 256)
					{
						GetValorLinia();

						if (_Numero != "")
						{
							this.DialogResult = DialogResult.OK;
							this.Close();
						}
					
						return true;
				}
			}
			return (base.ProcessCmdKey(ref msg, keyData));
		}
	
		/// <summary>
		/// Clears the results so a cancelled dialog returns no ticket.
		/// </summary>
		private void btDocCancelar1_Click(object sender, System.EventArgs e)
		{
			_Numero = "";
			_Letra = "";
		}
		#region Codi generat pel Windows Form Designer
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer components only on explicit disposal, not from the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTickApar));
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			ewlabelTTA = new brinoria.objetos.ewlabel();
			ewRecuadro1 = new brinoria.objetos.ewRecuadro();
			ewlabel1 = new brinoria.objetos.ewlabel();
			txtOperario1 = new brinoria.txtbox.UserControls.txtOperario();
			ewgrid1 = new brinoria.objetos.ewgrid();
			((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).BeginInit();
			ewRecuadro1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(ewgrid1)).BeginInit();
			SuspendLayout();
			// btDocCancelar1
			btDocCancelar1.Location = new Point(442, 382);
			btDocCancelar1.Size = new Size(120, 44);
			btDocCancelar1.TabIndex = 3;
			btDocCancelar1.Click += new EventHandler(btDocCancelar1_Click);
			// btSalir1
			btSalir1.Location = new Point(167, 370);
			btSalir1.Size = new Size(99, 44);
			// btDocAceptar1
			btDocAceptar1.Location = new Point(315, 382);
			btDocAceptar1.Size = new Size(120, 44);
			btDocAceptar1.TabIndex = 2;
			btDocAceptar1.Click += new EventHandler(btDocAceptar1_Click);
			// ewlabelTTA
			ewlabelTTA.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			ewlabelTTA.AutoSize = true;
			ewlabelTTA.Font = new Font("Microsoft Sans Serif", 14F);
			ewlabelTTA.Location = new Point(13, 382);
			ewlabelTTA.Name = "ewlabelTTA";
			ewlabelTTA.Size = new Size(200, 24);
			ewlabelTTA.TabIndex = 1;
			ewlabelTTA.Text = "Total tickets aparcados";
			ewlabelTTA.Visible = false;
			// ewRecuadro1
			ewRecuadro1.Controls.Add(ewgrid1);
			ewRecuadro1.Controls.Add(ewlabel1);
			ewRecuadro1.Controls.Add(txtOperario1);
			ewRecuadro1.Font = new Font("Arial", 9.5F);
			ewRecuadro1.ForeColor = SystemColors.ControlText;
			ewRecuadro1.Location = new Point(8, 12);
			ewRecuadro1.Name = "ewRecuadro1";
			ewRecuadro1.Size = new Size(554, 357);
			ewRecuadro1.TabIndex = 0;
			ewRecuadro1.TabStop = false;
			// ewlabel1
			ewlabel1.AutoSize = true;
			ewlabel1.Dock = DockStyle.Fill;
			ewlabel1.Font = new Font("Microsoft Sans Serif", 14F);
			ewlabel1.Location = new Point(3, 18);
			ewlabel1.Name = "ewlabel1";
			ewlabel1.Size = new Size(89, 24);
			ewlabel1.TabIndex = 0;
			ewlabel1.Text = "Operario:";
			// txtOperario1
			txtOperario1._Alto_Despleg_Combo = 106;
			txtOperario1._Ancho_Despleg_Combo = 197;
			txtOperario1._Autoload_Mante_FirstValue = false;
			txtOperario1._Browser_Campo_Predet = "NOMBRE";
			txtOperario1._Browser_Campos = "CODIGO,NOMBRE";
			txtOperario1._Browser_Clave = "CODIGO";
			txtOperario1._Browser_Database = "COMUNES";
			txtOperario1._Browser_Tabla = "OPERARIO";
			txtOperario1._Browser_Titulo = "Listado de operarios";
			txtOperario1._Browser_Titulos_Campos = "Código,Nombre";
			txtOperario1._CaracterAncho = ' ';
			txtOperario1._Clave = "CODIGO";
			txtOperario1._Consultar_Usuario_Seleccion_Multiple = true;
			txtOperario1._Database = "COMUNES";
			txtOperario1._Documento = null;
			txtOperario1._Font = new Font("Arial", 14F);
			txtOperario1._Len = 2;
			txtOperario1._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtOperario1._ListaTodosCodigos")));
			txtOperario1._Mante = "OPERARIOS";
			txtOperario1._Mostrar_Mensaje = true;
			txtOperario1._Nombre = "NOMBRE";
			txtOperario1._Relleno = '0';
			txtOperario1._Tabla = "OPERARIO";
			txtOperario1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			txtOperario1._Valor_Vacio = true;
			txtOperario1.Font = new Font("Segoe UI", 9.5F);
			txtOperario1.Location = new Point(123, 16);
			txtOperario1.Margin = new Padding(2);
			txtOperario1.Name = "txtOperario1";
			txtOperario1.Size = new Size(425, 30);
			txtOperario1.TabIndex = 1;
			txtOperario1._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtOperario1__Codigo_Cambiado);
			// ewgrid1
			ewgrid1._BackgroundColor = SystemColors.Window;
			ewgrid1._ColorFuenteSelCelda = SystemColors.WindowText;
			ewgrid1.AllowUserToAddRows = false;
			ewgrid1.AllowUserToDeleteRows = false;
			ewgrid1.AllowUserToOrderColumns = true;
			ewgrid1.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
			ewgrid1.BackgroundColor = SystemColors.Window;
			ewgrid1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Arial", 8.25F);
			dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			ewgrid1.DefaultCellStyle = dataGridViewCellStyle2;
			ewgrid1.EnableHeadersVisualStyles = false;
			ewgrid1.Font = new Font("Arial", 9.5F);
			ewgrid1.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
			ewgrid1.Location = new Point(5, 60);
			ewgrid1.MultiSelect = false;
			ewgrid1.Name = "ewgrid1";
			ewgrid1.ReadOnly = true;
			ewgrid1.RowHeadersVisible = false;
			ewgrid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			ewgrid1.Size = new Size(543, 290);
			ewgrid1.StandardTab = true;
			ewgrid1.TabIndex = 2;
			ewgrid1.CellDoubleClick += new DataGridViewCellEventHandler(ewgrid1_CellDoubleClick);
			// frmTickApar
			_Pantalla = "TICKAPAR";
			AcceptButton = null;
			ClientSize = new Size(572, 438);
			Controls.Add(ewRecuadro1);
			Controls.Add(ewlabelTTA);
			Name = "frmTickApar";
			Text = "Detalle tickets aparcados";
			Load += new EventHandler(TickApar_Load);
			Controls.SetChildIndex(btSalir1, 0);
			Controls.SetChildIndex(btDocCancelar1, 0);
			Controls.SetChildIndex(btDocAceptar1, 0);
			Controls.SetChildIndex(ewlabelTTA, 0);
			Controls.SetChildIndex(ewRecuadro1, 0);
			((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).EndInit();
			ewRecuadro1.ResumeLayout(false);
			ewRecuadro1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(ewgrid1)).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion
	}
}
