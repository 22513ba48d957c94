/*
 * A dialog that asks for a profile name and, for a new profile, its document type, base profile
 * and visual style, then hides itself and leaves the choices in public properties. The
 * constructor's tcTipo picks the layout. Changing the document reloads the base-profile list, and
 * that list in turn drives the style combo. Document type moves between the numeric _Tipodoc and
 * cmbDocumento's text through two switches that mirror each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.formul;
using brinoria.objetos;

namespace brinoria.perfiles.Forms
{
	public class frmPerfil : FormBase
	{
		#region Variables

		private _TiposFormulario _cTipoFormularioPerfil;
		private bool _lAceptar = false;
		private bool _lNuevo = false;
		/// <summary>
		/// Document type code. It is 1 until set and is recomputed from cmbDocumento's text on
		/// every document change and on accept.
		/// </summary>
		private int _nTipodoc = 1;
		private int _nCodigo_Perfil_Base = 0;
		private int _nCodigo = 0;
		private string _cTipo = string.Empty;
		public string _cNombre_Perfil = string.Empty;

		private System.ComponentModel.IContainer components = null;
		private ewtextbox txtPerfil;
		internal Button cmdAceptar;
		internal Button cmdCancelar;
		private ewComboboxPerfil cmbPerfilBase;
		private ewRecuadro ewRecuadroPerfil;
		private ewComboboxDocumentosPerfil cmbDocumento;
		private ewlabel lblDocumento;
		private ComboBox cmbEstilo;
		private ewlabel lblEstilo;
		private ewlabel lblPerfilBase;
		private ewlabel lblPerfil;

		#endregion

		#region propiedades
		public bool _Aceptar
		{
			get { return _lAceptar; }
			set { _lAceptar = value; }
		}
		public int _Codigo_Perfil_Base
		{
			get { return _nCodigo_Perfil_Base; }
			set { _nCodigo_Perfil_Base = value; }
		}
		public int _Tipodoc
		{
			get { return _nTipodoc; }
			set { _nTipodoc = value; }
		}

		public _TiposFormulario _TipoFormularioPerfil
		{
			get { return _cTipoFormularioPerfil; }
			set { _cTipoFormularioPerfil = value; }
		}

		public string _Tipo
		{
			get { return _cTipo; }
			set { _cTipo = value; }
		}

		private bool _Nuevo
		{
			get { return _lNuevo; }
			set { _lNuevo = value; }
		}
		#endregion

		#region Constructores

		public frmPerfil(string tcTipo, int tnTipodoc, int tnCodigo)
		{
			InitializeComponent();
			_MenuOpcionesBoton = false;
			bool lDuplicar = false;
			// lDuplicar is also true for "Importar_Perfil", so import takes every duplicate branch
			// below.
			lDuplicar = tcTipo == "Importar_Perfil" || tcTipo == "Duplicar_A_Pedido" || tcTipo == "Duplicar_A_Albaran" || tcTipo == "Duplicar_A_Factura";
			cmbPerfilBase._Excluir_Perfiles_Base = false;
			cmbDocumento._Refrescar_Documentos(0);
			cmbPerfilBase._Tipodoc = tnTipodoc;
			_Tipo = tcTipo;
			if(tcTipo == "Nuevo")
			{
				_nCodigo = 0;
				cmbPerfilBase._Refrescar_Perfiles(tcTipo, 0, true, 0);
				// Codes above 10 are selected by their text. Lower codes are selected by position,
				// so tnTipodoc 3 selects index 2. A selection that changes the item raises
				// cmbDocumento_SelectedIndexChanged, which recomputes _Tipodoc and reloads the
				// base profiles.
				if(tnTipodoc>10)
				{
					_Tipodoc = tnTipodoc;
					Seleccionar_Documento_Tipodoc();
				}
				else
				{ 
					cmbDocumento.SelectedIndex = tnTipodoc - 1;
				}
				cmbEstilo.Items.Add("Normal");
				cmbEstilo.Items.Add("Táctil");
				cmbEstilo.SelectedIndex = 0;
			}
			// This branch runs for properties, import or duplicate modes, or whenever the base
			// list has fewer than two items. Otherwise _Nuevo is set and accept reads the chosen
			// base profile code.
			if(tcTipo == "Propiedades" || tcTipo == "Importar_Perfil" | (lDuplicar) || cmbPerfilBase.Items.Count < 2)
			{
				_nCodigo = tnCodigo;
				int nHeight = 30;
				lblPerfilBase.Visible = false;
				cmbPerfilBase.Visible = false;
				if (tcTipo == "Importar_Perfil" | (lDuplicar))
				{
					if (lDuplicar)
					{
						this.Text = "Nombre del perfil a duplicar";
					}
					// Import also sets lDuplicar, so this assignment overrides the duplicate title
					// set just above.
					if(tcTipo == "Importar_Perfil")
					{
						this.Text = "Nombre del perfil a importar";
					}
					
					lblDocumento.Visible = false;
					cmbDocumento.Visible = false;
					lblPerfilBase.Visible = false;
					cmbPerfilBase.Visible = false;
					lblEstilo.Visible = false;
					cmbEstilo.Visible = false;
					// Hiding three rows and moving the name field up to the document row removes
					// 90 pixels. The other case hides only the base row and lifts the style row by
					// 30.
					lblPerfil.Top = lblDocumento.Top;
					txtPerfil.Top = cmbDocumento.Top;
					nHeight = 90;
				}
				else
				{
					lblEstilo.Top = lblEstilo.Top - nHeight;
					cmbEstilo.Top = cmbEstilo.Top - nHeight;
				}
				// The frame, the form and both buttons shrink by the same nHeight, which keeps the
				// buttons below the frame.
				ewRecuadroPerfil.Height = ewRecuadroPerfil.Height - nHeight;
				this.Height = this.Height - nHeight;
				cmdAceptar.Top = cmdAceptar.Top - nHeight;
				cmdCancelar.Top = cmdCancelar.Top - nHeight;
			}
			else
			{
				_Nuevo = true;
			}
		}
		#endregion

		#region Eventos
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.CenterToScreen();
		}

		private void cmdCancelar_Click(object sender, EventArgs e)
		{
			// Hides rather than disposes the form, so _Aceptar stays false and the caller can
			// still read the form's values.
			this.Hide();
		}

		private void cmdAceptar_Click(object sender, EventArgs e)
		{
			// A blank or whitespace-only name shows a warning, refocuses the field and keeps the
			// dialog open.
			if (string.IsNullOrWhiteSpace(this.txtPerfil.Text.Trim()))
			{
				FUNCTIONS._MessageBox("Es necesario que especifique la definición del Perfil.", "Gestión de Perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
				this.txtPerfil.Focus();
				return;
			}

			ewGestion_Perfiles oGestion_Perfiles = new ewGestion_Perfiles();
			// The name is checked against the current document type and _nCodigo, which is 0 for a
			// new profile. On false the dialog stays open with the field focused.
			if (oGestion_Perfiles._Nombre_perfil_Valido(this._Tipodoc, this._nCodigo, this.txtPerfil.Text) == false)
			{
				this.txtPerfil.Focus();
				return;
			}
			
			this._Aceptar = true;
			this._cNombre_Perfil = this.txtPerfil.Text.Trim();
			// The base profile code is copied only when the constructor took the new-profile
			// branch.
			if (this._Nuevo)
			{
				this._Codigo_Perfil_Base = this.cmbPerfilBase._Codigo;
			}
			Asignar_Tipodoc();
			// "Normal" maps to Normal. Any other style text, including an empty one, maps to
			// Tactil.
			this._TipoFormulario = (cmbEstilo.Text == "Normal") ? _TiposFormulario.Normal : _TiposFormulario.Tactil;
			this.Hide();
		}

		private void cmbPerfilBase_SelectedIndexChanged(object sender, EventArgs e)
		{
			string cNombre_Perfil = string.Empty;
			string cTipoFormulario = string.Empty;

			cNombre_Perfil = this.cmbPerfilBase.Text.Trim();

			// Style can be picked freely only when no base profile is named. Otherwise it is
			// forced from the base profile's stored type, with "Tactil" selecting index 1 and
			// anything else index 0.
			this.cmbEstilo.Enabled = (string.IsNullOrWhiteSpace(cNombre_Perfil)) ? true : false;
			if (this.cmbEstilo.Enabled == false)
			{
				ewGestion_Perfiles oGestion_Perfiles = new ewGestion_Perfiles();
				cTipoFormulario = oGestion_Perfiles._TipoFormulario_Perfil(cNombre_Perfil, this._Tipodoc, this.cmbPerfilBase._Codigo);
				if (cTipoFormulario == "Tactil")
				{
					this.cmbEstilo.SelectedIndex = 1;
				}
				else
				{
					this.cmbEstilo.SelectedIndex = 0;
				}
			}
		}

		private void cmbDocumento_SelectedIndexChanged(object sender, EventArgs e)
		{
			Asignar_Tipodoc();
			// The base-profile combo is told the new type before refreshing, and selecting its
			// first item can raise cmbPerfilBase_SelectedIndexChanged to update the style.
			this.cmbPerfilBase._Tipodoc = this._Tipodoc;
			this.cmbPerfilBase._Refrescar_Perfiles("cmbDocumento_SelectedIndexChanged", 0, true, 0);
			this.cmbPerfilBase.SelectedIndex = 0;
		}

		private void Seleccionar_Documento_Tipodoc()
		{
			string cDocumento = string.Empty;
			// Maps a code to the combo text that Asignar_Tipodoc reads back, so 13 gives "Factura
			// compra" and returns as 13. Code 1 and any unlisted code, such as 7, fall to "Ticket
			// / Albarán", which maps back to 1. Both switches must be changed together.
			switch (_Tipodoc)
			{
				case 2:
					cDocumento = "Pedido";
					break;
				case 3:
					cDocumento = "Factura";
					break;
				case 4:
					cDocumento = "Presupuesto";
					break;
				case 5:
					cDocumento = "Depósito";
					break;
				case 11:
					cDocumento = "Albarán compra";
					break;
				case 12:
					cDocumento = "Pedido compra";
					break;
				case 13:
					cDocumento = "Factura compra";
					break;
				case 14:
					cDocumento = "Presupuesto compra";
					break;
				case 15:
					cDocumento = "Depósito compra";
					break;
				default:
					cDocumento = "Ticket / Albarán";
					break;
			};

			cmbDocumento.Text = cDocumento;
		}

		private void Asignar_Tipodoc()
		{
			switch (cmbDocumento.Text)
			{
				case "Factura":
					_Tipodoc = 3;
					break;
				case "Pedido":
					_Tipodoc = 2;
					break;
				case "Presupuesto":
					_Tipodoc = 4;
					break;
				case "Depósito":
					_Tipodoc = 5;
					break;
				case "Albarán compra":
					_Tipodoc = 11;
					break;
				case "Pedido compra":
					_Tipodoc = 12;
					break;
				case "Factura compra":
					_Tipodoc = 13;
					break;
				case "Presupuesto compra":
					_Tipodoc = 14;
					break;
				case "Depósito compra":
					_Tipodoc = 15;
					break;
				default:
					_Tipodoc = 1;
					break;
			};
		}
		#endregion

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
			this.txtPerfil = new ewtextbox();
			this.cmdAceptar = new Button();
			this.cmdCancelar = new Button();
			this.ewRecuadroPerfil = new ewRecuadro();
			this.lblPerfilBase = new ewlabel();
			this.cmbEstilo = new ComboBox();
			this.lblEstilo = new ewlabel();
			this.cmbDocumento = new ewComboboxDocumentosPerfil();
			this.lblDocumento = new ewlabel();
			this.lblPerfil = new ewlabel();
			this.cmbPerfilBase = new ewComboboxPerfil();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewRecuadroPerfil.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtPerfil
			// 
			this.txtPerfil._CanChangeStyle = false;
			this.txtPerfil._NoMostrarTecladoTactil = false;
			this.txtPerfil._PasswordChar = '\0';
			this.txtPerfil._SoloNumeros = false;
			this.txtPerfil._Tactil_Teclat_Numeric = false;
			this.txtPerfil.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtPerfil.Location = new Point(86, 52);
			this.txtPerfil.MaxLength = 50;
			this.txtPerfil.Name = "txtPerfil";
			this.txtPerfil.Size = new Size(394, 20);
			this.txtPerfil.TabIndex = 0;
			// 
			// cmdAceptar
			// 
			this.cmdAceptar.Location = new Point(339, 151);
			this.cmdAceptar.Name = "cmdAceptar";
			this.cmdAceptar.Size = new Size(75, 23);
			this.cmdAceptar.TabIndex = 1;
			this.cmdAceptar.Text = "&Aceptar";
			this.cmdAceptar.UseVisualStyleBackColor = true;
			this.cmdAceptar.Click += new EventHandler(this.cmdAceptar_Click);
			// 
			// cmdCancelar
			// 
			this.cmdCancelar.DialogResult = DialogResult.Cancel;
			this.cmdCancelar.Location = new Point(415, 151);
			this.cmdCancelar.Name = "cmdCancelar";
			this.cmdCancelar.Size = new Size(75, 23);
			this.cmdCancelar.TabIndex = 2;
			this.cmdCancelar.Text = "&Cancelar";
			this.cmdCancelar.UseVisualStyleBackColor = true;
			this.cmdCancelar.Click += new EventHandler(this.cmdCancelar_Click);
			// 
			// ewRecuadroPerfil
			// 
			this.ewRecuadroPerfil.Controls.Add(this.lblPerfilBase);
			this.ewRecuadroPerfil.Controls.Add(this.cmbEstilo);
			this.ewRecuadroPerfil.Controls.Add(this.lblEstilo);
			this.ewRecuadroPerfil.Controls.Add(this.cmbDocumento);
			this.ewRecuadroPerfil.Controls.Add(this.lblDocumento);
			this.ewRecuadroPerfil.Controls.Add(this.lblPerfil);
			this.ewRecuadroPerfil.Font = new Font("Arial", 9.5F);
			this.ewRecuadroPerfil.ForeColor = SystemColors.ControlText;
			this.ewRecuadroPerfil.Location = new Point(7, 3);
			this.ewRecuadroPerfil.Margin = new Padding(2);
			this.ewRecuadroPerfil.Name = "ewRecuadroPerfil";
			this.ewRecuadroPerfil.Padding = new Padding(2);
			this.ewRecuadroPerfil.Size = new Size(483, 144);
			this.ewRecuadroPerfil.TabIndex = 42;
			this.ewRecuadroPerfil.TabStop = false;
			this.ewRecuadroPerfil.Text = "Perfil";
			// 
			// lblPerfilBase
			// 
			this.lblPerfilBase.AutoSize = true;
			this.lblPerfilBase.Font = new Font("Microsoft Sans Serif", 8.25F);
			this.lblPerfilBase.Location = new Point(5, 85);
			this.lblPerfilBase.Name = "lblPerfilBase";
			this.lblPerfilBase.Size = new Size(59, 13);
			this.lblPerfilBase.TabIndex = 48;
			this.lblPerfilBase.Text = "Perfil base:";
			// 
			// cmbEstilo
			// 
			this.cmbEstilo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbEstilo.Font = new Font("Microsoft Sans Serif", 8.25F);
			this.cmbEstilo.FormattingEnabled = true;
			this.cmbEstilo.Location = new Point(79, 109);
			this.cmbEstilo.Name = "cmbEstilo";
			this.cmbEstilo.Size = new Size(394, 21);
			this.cmbEstilo.TabIndex = 0;
			// 
			// lblEstilo
			// 
			this.lblEstilo.AutoSize = true;
			this.lblEstilo.Font = new Font("Microsoft Sans Serif", 8.25F);
			this.lblEstilo.Location = new Point(5, 115);
			this.lblEstilo.Name = "lblEstilo";
			this.lblEstilo.Size = new Size(65, 13);
			this.lblEstilo.TabIndex = 45;
			this.lblEstilo.Text = "Estilo visual:";
			// 
			// cmbDocumento
			// 
			this.cmbDocumento.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbDocumento.Font = new Font("Microsoft Sans Serif", 8.25F);
			this.cmbDocumento.FormattingEnabled = true;
			this.cmbDocumento.Location = new Point(79, 18);
			this.cmbDocumento.Name = "cmbDocumento";
			this.cmbDocumento.Size = new Size(394, 21);
			this.cmbDocumento.TabIndex = 1;
			this.cmbDocumento.SelectedIndexChanged += new EventHandler(this.cmbDocumento_SelectedIndexChanged);
			// 
			// lblDocumento
			// 
			this.lblDocumento.AutoSize = true;
			this.lblDocumento.Font = new Font("Microsoft Sans Serif", 8.25F);
			this.lblDocumento.Location = new Point(5, 23);
			this.lblDocumento.Name = "lblDocumento";
			this.lblDocumento.Size = new Size(65, 13);
			this.lblDocumento.TabIndex = 43;
			this.lblDocumento.Text = "Documento:";
			// 
			// lblPerfil
			// 
			this.lblPerfil.AutoSize = true;
			this.lblPerfil.Font = new Font("Microsoft Sans Serif", 8.25F);
			this.lblPerfil.Location = new Point(5, 52);
			this.lblPerfil.Name = "lblPerfil";
			this.lblPerfil.Size = new Size(63, 13);
			this.lblPerfil.TabIndex = 47;
			this.lblPerfil.Text = "Título perfil:";
			// 
			// cmbPerfilBase
			// 
			this.cmbPerfilBase.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbPerfilBase.FormattingEnabled = true;
			this.cmbPerfilBase.Location = new Point(86, 84);
			this.cmbPerfilBase.Name = "cmbPerfilBase";
			this.cmbPerfilBase.Size = new Size(394, 21);
			this.cmbPerfilBase.TabIndex = 3;
			this.cmbPerfilBase.SelectedIndexChanged += new EventHandler(this.cmbPerfilBase_SelectedIndexChanged);
			// 
			// frmPerfil
			// 
			this._AplicarEstilos = false;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.cmdCancelar;
			this.ClientSize = new Size(496, 177);
			this.Controls.Add(this.cmbPerfilBase);
			this.Controls.Add(this.cmdAceptar);
			this.Controls.Add(this.cmdCancelar);
			this.Controls.Add(this.txtPerfil);
			this.Controls.Add(this.ewRecuadroPerfil);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPerfil";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Nuevo perfil";
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewRecuadroPerfil.ResumeLayout(false);
			this.ewRecuadroPerfil.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
