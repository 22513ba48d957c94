/*
 * Lays out the supplier panel for purchase documents, shows the supplier's notes when asked, and
 * on disposal drops event subscriptions before releasing its components.
 */
using brinoria.docsven;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul;

namespace brinoria.docscompra.UserControls
{
	public partial class txtProveedorDocCompra : UserControl, IObjetoDocumento
	{
		private void btObserva_Click(object sender, EventArgs e)
		{
			// A false result leads to an information box shown over the hosting form.
			if (!_oProveedor._Show_Observaciones())
				FUNCTIONS._MessageBox("El proveedor no tiene observaciones asignadas.", "Información",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1,(FormBase)FindForm());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Runs only on explicit disposal, before the components are released.
				CancelarSuscripcionEventos();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(txtProveedorDocCompra));
			this.ewtextboxCIF = new brinoria.objetos.ewtextbox();
			this.ewlabelCIF = new brinoria.objetos.ewlabel();
			this.ewtextboxTelefono = new brinoria.objetos.ewtextbox();
			this.ewlabelTelefono = new brinoria.objetos.ewlabel();
			this.ewtextboxProvincia = new brinoria.objetos.ewtextbox();
			this.ewlabelProvincia = new brinoria.objetos.ewlabel();
			this.ewtextboxPoblacion = new brinoria.objetos.ewtextbox();
			this.ewlabelPoblacion = new brinoria.objetos.ewlabel();
			this.ewtextboxCPostal = new brinoria.objetos.ewtextbox();
			this.ewlabelCPostal = new brinoria.objetos.ewlabel();
			this.ewtextboxDireccion = new brinoria.objetos.ewtextbox();
			this.ewlabelDireccion = new brinoria.objetos.ewlabel();
			this.ewlabelNombre = new brinoria.objetos.ewlabel();
			this.ewlabelCodigo = new brinoria.objetos.ewlabel();
			this.lblProveedor = new System.Windows.Forms.Label();
			this.txtProveed1 = new brinoria.txtbox.UserControls.txtProveed();
			this.ewtextboxNombre = new brinoria.objetos.ewtextbox();
			this.btDirecciones1 = new brinoria.botones.btDireccionesProveedor();
			this.btObserva = new brinoria.objetos.ewbutton();
			this.ewlabelEmail = new brinoria.objetos.ewlabel();
			this.txtEmail1 = new brinoria.txtbox.UserControls.txtEmail();
			this.lblOfertas = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ewtextboxCIF
			// 
			this.ewtextboxCIF._CanChangeStyle = false;
			this.ewtextboxCIF._NoMostrarTecladoTactil = false;
			this.ewtextboxCIF._PasswordChar = '\0';
			this.ewtextboxCIF._SoloNumeros = false;
			this.ewtextboxCIF._Tactil_Teclat_Numeric = false;
			this.ewtextboxCIF._Tooltip = "";
			this.ewtextboxCIF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ewtextboxCIF.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ewtextboxCIF.Location = new System.Drawing.Point(266, 19);
			this.ewtextboxCIF.Name = "ewtextboxCIF";
			this.ewtextboxCIF.Size = new System.Drawing.Size(90, 23);
			this.ewtextboxCIF.TabIndex = 3;
			this.ewtextboxCIF.TextChanged += new System.EventHandler(ewtextboxCIF_TextChanged);
			this.ewtextboxCIF.Enter += new System.EventHandler(ewtextboxCIF_Enter);
			this.ewtextboxCIF.Leave += new System.EventHandler(ewtextboxCIF_Leave);
			// 
			// ewlabelCIF
			// 
			this.ewlabelCIF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ewlabelCIF.AutoSize = true;
			this.ewlabelCIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelCIF.Location = new System.Drawing.Point(231, 23);
			this.ewlabelCIF.Name = "ewlabelCIF";
			this.ewlabelCIF.Size = new System.Drawing.Size(28, 17);
			this.ewlabelCIF.TabIndex = 2;
			this.ewlabelCIF.Text = "CIF:";
			// 
			// ewtextboxTelefono
			// 
			this.ewtextboxTelefono._CanChangeStyle = false;
			this.ewtextboxTelefono._NoMostrarTecladoTactil = false;
			this.ewtextboxTelefono._PasswordChar = '\0';
			this.ewtextboxTelefono._SoloNumeros = false;
			this.ewtextboxTelefono._Tactil_Teclat_Numeric = false;
			this.ewtextboxTelefono._Tooltip = "";
			this.ewtextboxTelefono.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ewtextboxTelefono.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ewtextboxTelefono.Location = new System.Drawing.Point(243, 128);
			this.ewtextboxTelefono.Name = "ewtextboxTelefono";
			this.ewtextboxTelefono.Size = new System.Drawing.Size(112, 23);
			this.ewtextboxTelefono.TabIndex = 16;
			this.ewtextboxTelefono.Enter += new System.EventHandler(ewtextboxTelefono_Enter);
			this.ewtextboxTelefono.Leave += new System.EventHandler(ewtextboxTelefono_Leave);
			// 
			// ewlabelTelefono
			// 
			this.ewlabelTelefono.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ewlabelTelefono.AutoSize = true;
			this.ewlabelTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelTelefono.Location = new System.Drawing.Point(181, 132);
			this.ewlabelTelefono.Name = "ewlabelTelefono";
			this.ewlabelTelefono.Size = new System.Drawing.Size(61, 17);
			this.ewlabelTelefono.TabIndex = 15;
			this.ewlabelTelefono.Text = "Teléfono:";
			// 
			// ewtextboxProvincia
			// 
			this.ewtextboxProvincia._CanChangeStyle = false;
			this.ewtextboxProvincia._NoMostrarTecladoTactil = false;
			this.ewtextboxProvincia._PasswordChar = '\0';
			this.ewtextboxProvincia._SoloNumeros = false;
			this.ewtextboxProvincia._Tactil_Teclat_Numeric = false;
			this.ewtextboxProvincia._Tooltip = "";
			this.ewtextboxProvincia.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ewtextboxProvincia.Location = new System.Drawing.Point(71, 128);
			this.ewtextboxProvincia.Name = "ewtextboxProvincia";
			this.ewtextboxProvincia.ReadOnly = true;
			this.ewtextboxProvincia.Size = new System.Drawing.Size(100, 23);
			this.ewtextboxProvincia.TabIndex = 14;
			this.ewtextboxProvincia.TabStop = false;
			// 
			// ewlabelProvincia
			// 
			this.ewlabelProvincia.AutoSize = true;
			this.ewlabelProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelProvincia.Location = new System.Drawing.Point(3, 132);
			this.ewlabelProvincia.Name = "ewlabelProvincia";
			this.ewlabelProvincia.Size = new System.Drawing.Size(63, 17);
			this.ewlabelProvincia.TabIndex = 13;
			this.ewlabelProvincia.Text = "Provincia:";
			// 
			// ewtextboxPoblacion
			// 
			this.ewtextboxPoblacion._CanChangeStyle = false;
			this.ewtextboxPoblacion._NoMostrarTecladoTactil = false;
			this.ewtextboxPoblacion._PasswordChar = '\0';
			this.ewtextboxPoblacion._SoloNumeros = false;
			this.ewtextboxPoblacion._Tactil_Teclat_Numeric = false;
			this.ewtextboxPoblacion._Tooltip = "";
			this.ewtextboxPoblacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ewtextboxPoblacion.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ewtextboxPoblacion.Location = new System.Drawing.Point(216, 101);
			this.ewtextboxPoblacion.Name = "ewtextboxPoblacion";
			this.ewtextboxPoblacion.ReadOnly = true;
			this.ewtextboxPoblacion.Size = new System.Drawing.Size(139, 23);
			this.ewtextboxPoblacion.TabIndex = 12;
			this.ewtextboxPoblacion.TabStop = false;
			// 
			// ewlabelPoblacion
			// 
			this.ewlabelPoblacion.AutoSize = true;
			this.ewlabelPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelPoblacion.Location = new System.Drawing.Point(143, 105);
			this.ewlabelPoblacion.Name = "ewlabelPoblacion";
			this.ewlabelPoblacion.Size = new System.Drawing.Size(68, 17);
			this.ewlabelPoblacion.TabIndex = 11;
			this.ewlabelPoblacion.Text = "Población:";
			// 
			// ewtextboxCPostal
			// 
			this.ewtextboxCPostal._CanChangeStyle = false;
			this.ewtextboxCPostal._NoMostrarTecladoTactil = false;
			this.ewtextboxCPostal._PasswordChar = '\0';
			this.ewtextboxCPostal._SoloNumeros = false;
			this.ewtextboxCPostal._Tactil_Teclat_Numeric = false;
			this.ewtextboxCPostal._Tooltip = "";
			this.ewtextboxCPostal.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ewtextboxCPostal.Location = new System.Drawing.Point(71, 101);
			this.ewtextboxCPostal.Name = "ewtextboxCPostal";
			this.ewtextboxCPostal.ReadOnly = true;
			this.ewtextboxCPostal.Size = new System.Drawing.Size(61, 23);
			this.ewtextboxCPostal.TabIndex = 10;
			this.ewtextboxCPostal.TabStop = false;
			// 
			// ewlabelCPostal
			// 
			this.ewlabelCPostal.AutoSize = true;
			this.ewlabelCPostal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelCPostal.Location = new System.Drawing.Point(3, 105);
			this.ewlabelCPostal.Name = "ewlabelCPostal";
			this.ewlabelCPostal.Size = new System.Drawing.Size(61, 17);
			this.ewlabelCPostal.TabIndex = 9;
			this.ewlabelCPostal.Text = "C. Postal:";
			// 
			// ewtextboxDireccion
			// 
			this.ewtextboxDireccion._CanChangeStyle = false;
			this.ewtextboxDireccion._NoMostrarTecladoTactil = false;
			this.ewtextboxDireccion._PasswordChar = '\0';
			this.ewtextboxDireccion._SoloNumeros = false;
			this.ewtextboxDireccion._Tactil_Teclat_Numeric = false;
			this.ewtextboxDireccion._Tooltip = "";
			this.ewtextboxDireccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ewtextboxDireccion.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ewtextboxDireccion.Location = new System.Drawing.Point(71, 74);
			this.ewtextboxDireccion.Name = "ewtextboxDireccion";
			this.ewtextboxDireccion.ReadOnly = true;
			this.ewtextboxDireccion.Size = new System.Drawing.Size(254, 23);
			this.ewtextboxDireccion.TabIndex = 7;
			this.ewtextboxDireccion.TabStop = false;
			// 
			// ewlabelDireccion
			// 
			this.ewlabelDireccion.AutoSize = true;
			this.ewlabelDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelDireccion.Location = new System.Drawing.Point(3, 78);
			this.ewlabelDireccion.Name = "ewlabelDireccion";
			this.ewlabelDireccion.Size = new System.Drawing.Size(65, 17);
			this.ewlabelDireccion.TabIndex = 6;
			this.ewlabelDireccion.Text = "Dirección:";
			// 
			// ewlabelNombre
			// 
			this.ewlabelNombre.AutoSize = true;
			this.ewlabelNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelNombre.Location = new System.Drawing.Point(3, 51);
			this.ewlabelNombre.Name = "ewlabelNombre";
			this.ewlabelNombre.Size = new System.Drawing.Size(60, 17);
			this.ewlabelNombre.TabIndex = 4;
			this.ewlabelNombre.Text = "Nombre:";
			// 
			// ewlabelCodigo
			// 
			this.ewlabelCodigo.AutoSize = true;
			this.ewlabelCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelCodigo.Location = new System.Drawing.Point(3, 23);
			this.ewlabelCodigo.Name = "ewlabelCodigo";
			this.ewlabelCodigo.Size = new System.Drawing.Size(54, 17);
			this.ewlabelCodigo.TabIndex = 0;
			this.ewlabelCodigo.Text = "Código:";
			// 
			// lblProveedor
			// 
			this.lblProveedor.BackColor = System.Drawing.Color.Gray;
			this.lblProveedor.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblProveedor.ForeColor = System.Drawing.Color.White;
			this.lblProveedor.Location = new System.Drawing.Point(0, 0);
			this.lblProveedor.Name = "lblProveedor";
			this.lblProveedor.Size = new System.Drawing.Size(360, 16);
			this.lblProveedor.TabIndex = 18;
			this.lblProveedor.Text = "Proveedor";
			this.lblProveedor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtProveed1
			// 
			this.txtProveed1._Alto_Despleg_Combo = 106;
			this.txtProveed1._Ancho_Despleg_Combo = 197;
			this.txtProveed1._Autoload_Mante_FirstValue = false;
			this.txtProveed1._CaracterAncho = ' ';
			this.txtProveed1._Clave = "codigo";
			this.txtProveed1._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtProveed1._Database = "gestion";
			this.txtProveed1._Documento = null;
			this.txtProveed1._Expandir = true;
			this.txtProveed1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtProveed1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveed1._ListaTodosCodigos")));
			this.txtProveed1._Mante = "proveed";
			this.txtProveed1._Mensaje_No_Existe = "El código de proveedor no existe.";
			this.txtProveed1._Mostrar_Mensaje = true;
			this.txtProveed1._Nombre = "nombre";
			this.txtProveed1._Relleno = '0';
			this.txtProveed1._Tabla = "proveed";
			this.txtProveed1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtProveed1._Valor_Vacio = true;
			this.txtProveed1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtProveed1.Location = new System.Drawing.Point(71, 19);
			this.txtProveed1.Margin = new System.Windows.Forms.Padding(2);
			this.txtProveed1.Name = "txtProveed1";
			this.txtProveed1.Size = new System.Drawing.Size(143, 25);
			this.txtProveed1.TabIndex = 1;
			// 
			// ewtextboxNombre
			// 
			this.ewtextboxNombre._CanChangeStyle = false;
			this.ewtextboxNombre._NoMostrarTecladoTactil = false;
			this.ewtextboxNombre._PasswordChar = '\0';
			this.ewtextboxNombre._SoloNumeros = false;
			this.ewtextboxNombre._Tactil_Teclat_Numeric = false;
			this.ewtextboxNombre._Tooltip = "";
			this.ewtextboxNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ewtextboxNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ewtextboxNombre.Location = new System.Drawing.Point(71, 47);
			this.ewtextboxNombre.Name = "ewtextboxNombre";
			this.ewtextboxNombre.ReadOnly = true;
			this.ewtextboxNombre.Size = new System.Drawing.Size(254, 23);
			this.ewtextboxNombre.TabIndex = 5;
			this.ewtextboxNombre.TabStop = false;
			// 
			// btDirecciones1
			// 
			this.btDirecciones1._Documento = null;
			this.btDirecciones1._Tooltip = "Direcciones de envío del proveedor";
			this.btDirecciones1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btDirecciones1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btDirecciones1.Image = ((System.Drawing.Image)(resources.GetObject("btDirecciones1.Image")));
			this.btDirecciones1.Location = new System.Drawing.Point(330, 73);
			this.btDirecciones1.Name = "btDirecciones1";
			this.btDirecciones1.Size = new System.Drawing.Size(26, 23);
			this.btDirecciones1.TabIndex = 8;
			this.btDirecciones1.TabStop = false;
			this.btDirecciones1.UseVisualStyleBackColor = true;
			// 
			// btObserva
			// 
			this.btObserva._Tooltip = "Observaciones del proveedor";
			this.btObserva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btObserva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btObserva.Location = new System.Drawing.Point(330, 47);
			this.btObserva.Name = "btObserva";
			this.btObserva.Size = new System.Drawing.Size(26, 23);
			this.btObserva.TabIndex = 20;
			this.btObserva.TabStop = false;
			this.btObserva.UseVisualStyleBackColor = false;
			this.btObserva.Click += new System.EventHandler(this.btObserva_Click);
			// 
			// ewlabelEmail
			// 
			this.ewlabelEmail.AutoSize = true;
			this.ewlabelEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelEmail.Location = new System.Drawing.Point(3, 160);
			this.ewlabelEmail.Name = "ewlabelEmail";
			this.ewlabelEmail.Size = new System.Drawing.Size(42, 17);
			this.ewlabelEmail.TabIndex = 21;
			this.ewlabelEmail.Text = "Email:";
			// 
			// txtEmail1
			// 
			this.txtEmail1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtEmail1._ForzarEnviarActivado = false;
			this.txtEmail1._MaxLength = 32767;
			this.txtEmail1._ReadOnly = true;
			this.txtEmail1._Web = "";
			this.txtEmail1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.txtEmail1.Location = new System.Drawing.Point(71, 155);
			this.txtEmail1.Name = "txtEmail1";
			this.txtEmail1.Size = new System.Drawing.Size(288, 25);
			this.txtEmail1.TabIndex = 22;
			this.txtEmail1.TabStop = false;
			// 
			// lblOfertas
			// 
			this.lblOfertas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
			this.lblOfertas.BackColor = System.Drawing.Color.Red;
			this.lblOfertas.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOfertas.ForeColor = System.Drawing.Color.White;
			this.lblOfertas.Location = new System.Drawing.Point(89, 0);
			this.lblOfertas.Name = "lblOfertas";
			this.lblOfertas.Size = new System.Drawing.Size(267, 14);
			this.lblOfertas.TabIndex = 23;
			this.lblOfertas.Text = "PROVEEDOR CON OFERTAS ";
			this.lblOfertas.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblOfertas.Visible = false;
			// 
			// txtProveedorDocCompra
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lblOfertas);
			this.Controls.Add(this.txtEmail1);
			this.Controls.Add(this.ewlabelEmail);
			this.Controls.Add(this.btObserva);
			this.Controls.Add(this.txtProveed1);
			this.Controls.Add(this.btDirecciones1);
			this.Controls.Add(this.ewtextboxCIF);
			this.Controls.Add(this.ewlabelCIF);
			this.Controls.Add(this.ewtextboxTelefono);
			this.Controls.Add(this.ewlabelTelefono);
			this.Controls.Add(this.ewtextboxProvincia);
			this.Controls.Add(this.ewlabelProvincia);
			this.Controls.Add(this.ewtextboxPoblacion);
			this.Controls.Add(this.ewlabelPoblacion);
			this.Controls.Add(this.ewtextboxCPostal);
			this.Controls.Add(this.ewlabelCPostal);
			this.Controls.Add(this.ewtextboxDireccion);
			this.Controls.Add(this.ewlabelDireccion);
			this.Controls.Add(this.ewtextboxNombre);
			this.Controls.Add(this.ewlabelNombre);
			this.Controls.Add(this.ewlabelCodigo);
			this.Controls.Add(this.lblProveedor);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(300, 150);
			this.Name = "txtProveedorDocCompra";
			this.Size = new System.Drawing.Size(360, 180);
			this.SizeChanged += new System.EventHandler(this.txtProveedorDocCompra_SizeChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
