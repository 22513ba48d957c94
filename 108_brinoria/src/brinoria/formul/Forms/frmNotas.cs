/*
 * Edits the notes of a sales document: the user types text or picks a predefined note by code.
 * Accepting wraps the text into lines no wider than a configured width and stores them in the
 * public _ArrayNotas. Load must set that width before OnShown uses it to resize and centre the
 * window in a fixed-width font.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.tpv;
using brinoria.db;
using brinoria.@global;
using brinoria;
using brinoria.txtbox;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.formul.Forms
{
	public class frmNotas : Forms.FormSatelite
	{
		public string[] _ArrayNotas;
		private int _AnchoNotas;
		/// <summary>
		/// Only its _Empresa member is read, late-bound, in the width lookup.
		/// </summary>
		private object _oDocumento;
		private DefNota _oNota;
		private IContainer components;
		private ewtextbox txtNotas;
		private ewlabel lbCodigo;
		private ToolTip toolTip1;
		private brinoria.txtbox.UserControls.txtNotas txtCodigo;
		private ewPanelTitulo ewPanelTitulo1;
		private ewtablelayoutpanel ewtablelayoutpanel1;
		private ewPanelTitulo ewPanelTitulo2;
		public DefNota _Nota
		{
			get
			{
				return _oNota;
			}
			set
			{
				_oNota = value;
			}
		}
		public frmNotas() : base()
		{
			//Llamada necesaria para el diseñador.
			InitializeComponent();
		}
		/// <summary>
		/// Both text boxes get touch mode when the form type is Tactil; the parameterless
		/// constructor leaves _oDocumento null.
		/// </summary>
		public frmNotas(object toDocVenta) : this()
		{
			_oDocumento = toDocVenta;
			//Establecer Tactil de la destreza de los usuarios
			txtCodigo._Tactil = (_TipoFormulario == _TiposFormulario.Tactil);
			txtNotas._Tactil = (_TipoFormulario == _TiposFormulario.Tactil);
		}
		private void frmNotas_Load(object sender, EventArgs e)
		{
			_MenuOpcionesBoton = false;
			//Establecer el ancho del la caja de las notas
			_AnchoNotas = _Obtener_Ancho_Notas();
		}
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			//Establecer fuente de ancho fijo para calcular el ancho apropiado de la caja de texto.
			txtNotas.Font = new System.Drawing.Font("Courier New", txtNotas.Font.Size);
			System.Drawing.SizeF oAnchoNota = TextRenderer.MeasureText(new string('H', _AnchoNotas), txtNotas.Font);
			//Hacer el reajuste del ancho de la pantalla con la caja de las notas. Añadir 4px por cada borde.
			int iAnchoAdicional = Convert.ToInt32(oAnchoNota.Width) + SystemInformation.VerticalScrollBarWidth - txtNotas.Width;
			this.Width = this.Width + iAnchoAdicional + 8;
			//Centrar la pantalla respecto de la nota.
			int iAnchoPantalla = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
			this.Left = (iAnchoPantalla / 2) - (this.Width / 2);
			//dar el foco a las notas
			txtNotas.Focus();
		}
		private int _Obtener_Ancho_Notas()
		{
			int lnAncho = 0;
			// The width falls back from the article-name field length, to the company's NOTAS
			// setting when that is zero, and to 50 when it is still zero or negative.
			lnAncho = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo));
			if (lnAncho == 0)
			{
				lnAncho = Convert.ToInt32(DB.SQLValor("FACTUCNF", "EMPRESA", ((dynamic)_oDocumento)._Empresa, "NOTAS"));
			}
			return (lnAncho <= 0) ? 50 : lnAncho;
		}
		//Con el botón aceptaR se crea la lista de notas.
		private void btDocAceptar1_Click(object sender, EventArgs e)
		{
			string txtNotas = this.txtNotas.Text;
			List<string> loListNotas = new List<string>();
			// A line of only spaces survives the split and becomes an empty entry after Trim.
			foreach (string lcNota in txtNotas.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
			{
				_TrataLongitud(lcNota.Trim(), ref loListNotas);
			}
			_ArrayNotas = loListNotas.ToArray();
		}
		//Trata la longitud de la nota para hacer saltos
		private void _TrataLongitud(string lcNota, ref List<string> loListNotas)
		{
			if (lcNota.Length > _AnchoNotas)
			{
				// A space at or just before the cut point allows a cut exactly at _AnchoNotas, and
				// the trimmed rest is wrapped recursively.
				if ((lcNota.Substring(_AnchoNotas - 1, 1) == " ") || (lcNota.Substring(_AnchoNotas, 1) == " "))
				{
					loListNotas.Add(lcNota.Substring(0, _AnchoNotas));
					_TrataLongitud(lcNota.Substring(_AnchoNotas).Trim(), ref loListNotas);
				}
				else
				{
					// Otherwise the line breaks at the last space before the limit; for example,
					// width 10 turns "abcd efghijklmn" into "abcd" and "efghijklmn". With no such
					// space the word is cut hard.
					int lnIndex = lcNota.Substring(0, _AnchoNotas).LastIndexOf(' ');
					if (lnIndex > 0)
					{
						loListNotas.Add(lcNota.Substring(0, lnIndex));
						_TrataLongitud(lcNota.Substring(lnIndex).Trim(), ref loListNotas);
					}
					else
					{
						loListNotas.Add(lcNota.Substring(0, _AnchoNotas));
						_TrataLongitud(lcNota.Substring(_AnchoNotas).Trim(), ref loListNotas);
					}
				}
			}
			else
			{
				loListNotas.Add(lcNota);
			}
		}
		private void txtCodigo__Codigo_Cambiado()
		{
			// Choosing a code overwrites the typed text with the note's _Nombre.
			_Nota = new DefNota(txtCodigo._Codigo);
			txtNotas.Text = _Nota._Nombre;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmNotas));
			this.txtNotas = new ewtextbox();
			this.lbCodigo = new ewlabel();
			this.toolTip1 = new ToolTip(this.components);
			this.txtCodigo = new brinoria.txtbox.UserControls.txtNotas();
			this.ewPanelTitulo1 = new ewPanelTitulo();
			this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
			this.ewPanelTitulo2 = new ewPanelTitulo();
			((ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewPanelTitulo1._Panel.SuspendLayout();
			this.ewPanelTitulo1.SuspendLayout();
			this.ewtablelayoutpanel1.SuspendLayout();
			this.ewPanelTitulo2._Panel.SuspendLayout();
			this.ewPanelTitulo2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btDocCancelar1
			// 
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
			this.btDocCancelar1.Location = new System.Drawing.Point(450, 324);
			this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
			this.btDocCancelar1.TabIndex = 4;
			// 
			// btSalir1
			// 
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(167, 348);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
			this.btDocAceptar1.Location = new System.Drawing.Point(324, 324);
			this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
			this.btDocAceptar1.TabIndex = 3;
			this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
			// 
			// txtNotas
			// 
			this.txtNotas._CanChangeStyle = false;
			this.txtNotas._ErrorValidation = false;
			this.txtNotas._NoMostrarTecladoTactil = false;
			this.txtNotas._PasswordChar = '\0';
			this.txtNotas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.txtNotas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.txtNotas._SoloNumeros = false;
			this.txtNotas._Tactil_Teclat_Numeric = false;
			this.txtNotas._Tooltip = "";
			this.txtNotas.AcceptsReturn = true;
			this.txtNotas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.txtNotas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtNotas.ForeColor = System.Drawing.Color.Blue;
			this.txtNotas.Location = new System.Drawing.Point(10, 31);
			this.txtNotas.Margin = new Padding(2);
			this.txtNotas.Multiline = true;
			this.txtNotas.Name = "txtNotas";
			this.txtNotas.ScrollBars = ScrollBars.Vertical;
			this.txtNotas.Size = new System.Drawing.Size(560, 208);
			this.txtNotas.TabIndex = 0;
			// 
			// lbCodigo
			// 
			this.lbCodigo.AutoSize = true;
			this.lbCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lbCodigo.Location = new System.Drawing.Point(10, 37);
			this.lbCodigo.Margin = new Padding(2, 0, 2, 0);
			this.lbCodigo.Name = "lbCodigo";
			this.lbCodigo.Size = new System.Drawing.Size(54, 17);
			this.lbCodigo.TabIndex = 0;
			this.lbCodigo.Text = "Código:";
			// 
			// txtCodigo
			// 
			this.txtCodigo._Alto_Despleg_Combo = 106;
			this.txtCodigo._Ancho_Despleg_Combo = 197;
			this.txtCodigo._AnchoCombo = 0;
			this.txtCodigo._Autoload_Mante_FirstValue = false;
			this.txtCodigo._CaracterAncho = ' ';
			this.txtCodigo._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtCodigo._CrearManteSiCodigoNoExiste = true;
			this.txtCodigo._Esconder_Label = true;
			this.txtCodigo._Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.txtCodigo._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtCodigo._ListaTodosCodigos")));
			this.txtCodigo._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtCodigo._Mostrar_Mensaje = true;
			this.txtCodigo._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtCodigo._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCodigo.Location = new System.Drawing.Point(68, 32);
			this.txtCodigo.Margin = new Padding(2);
			this.txtCodigo.Name = "txtCodigo";
			this.txtCodigo.Size = new System.Drawing.Size(128, 26);
			this.txtCodigo.TabIndex = 3;
			this.txtCodigo._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCodigo__Codigo_Cambiado);
			// 
			// ewPanelTitulo1
			// 
			this.ewPanelTitulo1._Panel.AllowDrop = true;
			this.ewPanelTitulo1._Panel.Controls.Add(this.txtNotas);
			this.ewPanelTitulo1._Panel.Dock = DockStyle.Fill;
			this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTitulo1._Panel.Margin = new Padding(4);
			this.ewPanelTitulo1._Panel.Name = "_Panel";
			this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(581, 249);
			this.ewPanelTitulo1._Panel.TabIndex = 1;
			this.ewPanelTitulo1._Titulo = "Definición para el documento";
			this.ewPanelTitulo1.AllowDrop = true;
			this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTitulo1.Dock = DockStyle.Fill;
			this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 70);
			this.ewPanelTitulo1.Margin = new Padding(0);
			this.ewPanelTitulo1.Name = "ewPanelTitulo1";
			this.ewPanelTitulo1.Size = new System.Drawing.Size(581, 249);
			this.ewPanelTitulo1.TabIndex = 5;
			// 
			// ewtablelayoutpanel1
			// 
			this.ewtablelayoutpanel1.ColumnCount = 1;
			this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 1);
			this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 0);
			this.ewtablelayoutpanel1.Dock = DockStyle.Top;
			this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
			this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
			this.ewtablelayoutpanel1.RowCount = 2;
			this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
			this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.ewtablelayoutpanel1.Size = new System.Drawing.Size(581, 319);
			this.ewtablelayoutpanel1.TabIndex = 6;
			// 
			// ewPanelTitulo2
			// 
			this.ewPanelTitulo2._Panel.AllowDrop = true;
			this.ewPanelTitulo2._Panel.Controls.Add(this.txtCodigo);
			this.ewPanelTitulo2._Panel.Controls.Add(this.lbCodigo);
			this.ewPanelTitulo2._Panel.Dock = DockStyle.Fill;
			this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTitulo2._Panel.Margin = new Padding(4);
			this.ewPanelTitulo2._Panel.Name = "_Panel";
			this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(581, 70);
			this.ewPanelTitulo2._Panel.TabIndex = 1;
			this.ewPanelTitulo2._Titulo = "Definiciones de notas";
			this.ewPanelTitulo2.AllowDrop = true;
			this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTitulo2.Dock = DockStyle.Fill;
			this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTitulo2.Margin = new Padding(0);
			this.ewPanelTitulo2.Name = "ewPanelTitulo2";
			this.ewPanelTitulo2.Size = new System.Drawing.Size(581, 70);
			this.ewPanelTitulo2.TabIndex = 6;
			// 
			// frmNotas
			// 
			this._NivelAcceso = _TiposAccesosPantalla.Completo;
			this.AcceptButton = null;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(581, 372);
			this.Controls.Add(this.ewtablelayoutpanel1);
			this.Margin = new Padding(2);
			this.MinimumSize = new System.Drawing.Size(294, 283);
			this.Name = "frmNotas";
			this.Text = "Notas";
			this.Load += new EventHandler(this.frmNotas_Load);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
			((ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewPanelTitulo1._Panel.ResumeLayout(false);
			this.ewPanelTitulo1._Panel.PerformLayout();
			this.ewPanelTitulo1.ResumeLayout(false);
			this.ewtablelayoutpanel1.ResumeLayout(false);
			this.ewPanelTitulo2._Panel.ResumeLayout(false);
			this.ewPanelTitulo2._Panel.PerformLayout();
			this.ewPanelTitulo2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
