/*
 * Asks the user how to print payment promissory notes: as a promissory note or as a model letter
 * identified by a code. OnLoad fills the format combo from the enum, and changing the selection
 * switches the code box between read-only and editable. When the accept button is clicked, the
 * chosen format and letter code are copied into the two public properties for the caller to read.
 * A blank code under the letter format shows an error and clears DialogResult instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.docscompra.Forms
{
	public class frmImprimirPagaresPago : FormDialog
	{
		public enum FormatoImpresionPagarePago
		{
			[Description("Pagaré")]
			Pagare = 0,
			[Description("Carta modelo asunto")]
			CartaModelo = 1
		}

		private IContainer components;
		private ewPanelTitulo ewPanelTituloOpciones;
		private ewlabel ewlblFRecepcion;
		private ewcombobox ewcomboFormato;
		private brinoria.txtbox.UserControls.txtMail500 txtMail500;
		private ewlabel ewlabel1;

		/// <summary>
		/// The attribute does not assign anything; the property starts as Pagare only because that
		/// member is 0, the enum's default.
		/// </summary>
		[DefaultValue(FormatoImpresionPagarePago.Pagare)]
		public FormatoImpresionPagarePago _Formato_Seleccionado { get; set; }

		public string _CartaModelo_Seleccionada { get; set; }

		public frmImprimirPagaresPago()
		{
			InitializeComponent();
			if (!DesignMode)
			{
				_MostrarAccesoFavoritos = false;
				_MostrarCrearAccesoDirecto = false;
				_MostrarGestionAccesos = false;
				txtMail500._ReadOnly = true;
				ewcomboFormato.SelectedIndexChanged += new System.EventHandler(ewcomboFormato_SelectedIndexChanged);
			}
		}

		private void ewcomboFormato_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 is Pagare because OnLoad adds rows in Enum.GetValues order, which sorts by
			// value (0, then 1).
			txtMail500._ReadOnly = ewcomboFormato.SelectedIndex == 0;
		}

		private void btDocAceptar1_Click(object sender, System.EventArgs e)
		{
			if (ewcomboFormato.SelectedIndex == 0)
			{
				_Formato_Seleccionado = FormatoImpresionPagarePago.Pagare;
				// Empty string, not null, so readers of the letter code get a non-null value after
				// a Pagare choice.
				_CartaModelo_Seleccionada = "";
			}
			else
			{
				if (string.IsNullOrWhiteSpace(txtMail500._Codigo))
				{
					FUNCTIONS._MessageBox("Debe declarar el código de la carta modelo.", Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);
					// Clearing DialogResult keeps the form from closing with a result, and both
					// properties keep their previous values.
					DialogResult = DialogResult.None;
				}
				else
				{
					_Formato_Seleccionado = FormatoImpresionPagarePago.CartaModelo;
					_CartaModelo_Seleccionada = txtMail500._Codigo;
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("id", typeof(int));
			dataTable.Columns.Add("nombre", typeof(string));
			// Each enum member becomes one row: its integer value as id and its Description text
			// as the shown name.
			FormatoImpresionPagarePago[] array = (FormatoImpresionPagarePago[])Enum.GetValues(typeof(FormatoImpresionPagarePago));
			foreach (FormatoImpresionPagarePago formatoImpresionPagarePago in array)
			{
				dataTable.Rows.Add((int)formatoImpresionPagarePago, FUNCTIONS._GetEnumDescription(formatoImpresionPagarePago));
			}
			ewcomboFormato.DataSource = dataTable;
			ewcomboFormato.ValueMember = "id";
			ewcomboFormato.DisplayMember = "nombre";
			ewcomboFormato.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImprimirPagaresPago));
			this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewlblFRecepcion = new brinoria.objetos.ewlabel();
			this.ewcomboFormato = new brinoria.objetos.ewcombobox();
			this.ewlabel1 = new brinoria.objetos.ewlabel();
			this.txtMail500 = new brinoria.txtbox.UserControls.txtMail500();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewPanelTituloOpciones.SuspendLayout();
			this.SuspendLayout();
			// 
			// btDocCancelar1
			// 
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
			this.btDocCancelar1.Location = new System.Drawing.Point(420, 108);
			this.btDocCancelar1.TabIndex = 11;
			// 
			// btSalir1
			// 
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(441, 108);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
			this.btDocAceptar1.Location = new System.Drawing.Point(295, 108);
			this.btDocAceptar1.TabIndex = 10;
			this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
			// 
			// ewPanelTituloOpciones
			// 
			this.ewPanelTituloOpciones._Panel.AllowDrop = true;
			this.ewPanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloOpciones._Panel.Name = "_Panel";
			this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(534, 27);
			this.ewPanelTituloOpciones._Panel.TabIndex = 1;
			this.ewPanelTituloOpciones._Titulo = "Opciones de impresión";
			this.ewPanelTituloOpciones.AllowDrop = true;
			this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloOpciones.Location = new System.Drawing.Point(6, 2);
			this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
			this.ewPanelTituloOpciones.Size = new System.Drawing.Size(534, 27);
			this.ewPanelTituloOpciones.TabIndex = 38;
			// 
			// ewlblFRecepcion
			// 
			this.ewlblFRecepcion.AutoSize = true;
			this.ewlblFRecepcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblFRecepcion.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlblFRecepcion.Location = new System.Drawing.Point(27, 42);
			this.ewlblFRecepcion.Name = "ewlblFRecepcion";
			this.ewlblFRecepcion.Size = new System.Drawing.Size(118, 17);
			this.ewlblFRecepcion.TabIndex = 41;
			this.ewlblFRecepcion.Text = "Tipo de impresión:";
			// 
			// ewcomboFormato
			// 
			this.ewcomboFormato._ErrorValidation = false;
			this.ewcomboFormato._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcomboFormato._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcomboFormato.BackColor = System.Drawing.SystemColors.Window;
			this.ewcomboFormato.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcomboFormato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcomboFormato.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcomboFormato.FormattingEnabled = true;
			this.ewcomboFormato.Location = new System.Drawing.Point(151, 40);
			this.ewcomboFormato.Name = "ewcomboFormato";
			this.ewcomboFormato.Size = new System.Drawing.Size(226, 24);
			this.ewcomboFormato.TabIndex = 0;
			// 
			// ewlabel1
			// 
			this.ewlabel1.AutoSize = true;
			this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewlabel1.Location = new System.Drawing.Point(27, 78);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Size = new System.Drawing.Size(89, 17);
			this.ewlabel1.TabIndex = 43;
			this.ewlabel1.Text = "Formato:";
			// 
			// txtMail500
			// 
			this.txtMail500._Alto_Despleg_Combo = 106;
			this.txtMail500._Ancho_Despleg_Combo = 197;
			this.txtMail500._AnchoCombo = 0;
			this.txtMail500._Autoload_Mante_FirstValue = false;
			this.txtMail500._CaracterAncho = ' ';
			this.txtMail500._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtMail500._CrearManteSiCodigoNoExiste = true;
			this.txtMail500._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtMail500._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtMail500._ListaTodosCodigos")));
			this.txtMail500._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtMail500._Mostrar_Mensaje = true;
			this.txtMail500._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtMail500._Relleno = '0';
			this.txtMail500._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtMail500.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtMail500.Location = new System.Drawing.Point(151, 76);
			this.txtMail500.Margin = new System.Windows.Forms.Padding(2);
			this.txtMail500.Name = "txtMail500";
			this.txtMail500.Size = new System.Drawing.Size(389, 25);
			this.txtMail500.TabIndex = 1;
			// 
			// frmImprimirPagaresPago
			// 
			this.AcceptButton = null;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(549, 161);
			this.Controls.Add(this.ewlabel1);
			this.Controls.Add(this.txtMail500);
			this.Controls.Add(this.ewcomboFormato);
			this.Controls.Add(this.ewlblFRecepcion);
			this.Controls.Add(this.ewPanelTituloOpciones);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmImprimirPagaresPago";
			this.Text = "Impresión de pagarés";
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			this.Controls.SetChildIndex(this.ewPanelTituloOpciones, 0);
			this.Controls.SetChildIndex(this.ewlblFRecepcion, 0);
			this.Controls.SetChildIndex(this.ewcomboFormato, 0);
			this.Controls.SetChildIndex(this.txtMail500, 0);
			this.Controls.SetChildIndex(this.ewlabel1, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewPanelTituloOpciones.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
