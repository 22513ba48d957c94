using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos.UserControls;

namespace brinoria.usuario.Forms
{
	#region FormCopiarAccesosFakturam
	/// <summary>
	/// Formulario para copiar accesos entre empresas
	/// </summary>
	public partial class frmCopiarAccesosEmpresa
	{
		#region Designer generated code

		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.ewFlowLayoutPanel _oFlowPpal;
        private brinoria.objetos.ewlabel lblUsrDestino;
        private brinoria.objetos.ewlabel lblOrigen;
        private brinoria.txtbox.UserControls.txtEmpresa txtEmpresaDestino;
        private brinoria.txtbox.UserControls.txtEmpresa txtEmpresaOrigen;
        private brinoria.objetos.ewlabel ewlblUsuario;
        private brinoria.objetos.ewlabel ewlblNombreUsuario;
        private brinoria.objetos.ewradiobutton ewrbtActual;
        private brinoria.objetos.ewradiobutton ewrbtTodos;
        private ewPanelTitulo ewPanelTituloUsuario;
        private ewPanelTitulo ewPanelTituloEmpresa;
        private brinoria.objetos.ewpanel oPanelOpciones;
        private brinoria.objetos.ewpanel oPanelEmpresas;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCopiarAccesosEmpresa));
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloUsuario = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.oPanelOpciones = new brinoria.objetos.ewpanel();
            this.ewrbtActual = new brinoria.objetos.ewradiobutton();
            this.ewlblUsuario = new brinoria.objetos.ewlabel();
            this.ewrbtTodos = new brinoria.objetos.ewradiobutton();
            this.ewlblNombreUsuario = new brinoria.objetos.ewlabel();
            this.ewPanelTituloEmpresa = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.oPanelEmpresas = new brinoria.objetos.ewpanel();
            this.txtEmpresaOrigen = new brinoria.txtbox.UserControls.txtEmpresa();
            this.lblOrigen = new brinoria.objetos.ewlabel();
            this.lblUsrDestino = new brinoria.objetos.ewlabel();
            this.txtEmpresaDestino = new brinoria.txtbox.UserControls.txtEmpresa();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oFlowPpal.SuspendLayout();
            this.ewPanelTituloUsuario.SuspendLayout();
            this.oPanelOpciones.SuspendLayout();
            this.ewPanelTituloEmpresa.SuspendLayout();
            this.oPanelEmpresas.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(396, 246);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(417, 246);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(271, 246);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this.ewPanelTituloUsuario);
            this._oFlowPpal.Controls.Add(this.oPanelOpciones);
            this._oFlowPpal.Controls.Add(this.ewPanelTituloEmpresa);
            this._oFlowPpal.Controls.Add(this.oPanelEmpresas);
            this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(0, 0);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Padding = new System.Windows.Forms.Padding(10);
            this._oFlowPpal.Size = new System.Drawing.Size(526, 241);
            this._oFlowPpal.TabIndex = 8;
            // 
            // ewPanelTituloUsuario
            // 
            this.ewPanelTituloUsuario._Panel.AllowDrop = true;
            this.ewPanelTituloUsuario._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloUsuario._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloUsuario._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloUsuario._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloUsuario._Panel.Name = "_Panel";
            this.ewPanelTituloUsuario._Panel.Size = new System.Drawing.Size(506, 26);
            this.ewPanelTituloUsuario._Panel.TabIndex = 1;
            this.ewPanelTituloUsuario._Titulo = "Opciones";
            this.ewPanelTituloUsuario.AllowDrop = true;
            this.ewPanelTituloUsuario.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloUsuario.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloUsuario.Location = new System.Drawing.Point(10, 10);
            this.ewPanelTituloUsuario.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloUsuario.Name = "ewPanelTituloUsuario";
            this.ewPanelTituloUsuario.Size = new System.Drawing.Size(506, 26);
            this.ewPanelTituloUsuario.TabIndex = 9;
            // 
            // oPanelOpciones
            // 
            this.oPanelOpciones.Controls.Add(this.ewrbtActual);
            this.oPanelOpciones.Controls.Add(this.ewlblUsuario);
            this.oPanelOpciones.Controls.Add(this.ewrbtTodos);
            this.oPanelOpciones.Controls.Add(this.ewlblNombreUsuario);
            this.oPanelOpciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.oPanelOpciones.Location = new System.Drawing.Point(10, 36);
            this.oPanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.oPanelOpciones.Name = "oPanelOpciones";
            this.oPanelOpciones.Size = new System.Drawing.Size(500, 57);
            this.oPanelOpciones.TabIndex = 9;
            // 
            // ewrbtActual
            // 
            this.ewrbtActual._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbtActual._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbtActual.AutoSize = true;
            this.ewrbtActual.Checked = true;
            this.ewrbtActual.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbtActual.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbtActual.Location = new System.Drawing.Point(75, 3);
            this.ewrbtActual.Name = "ewrbtActual";
            this.ewrbtActual.Size = new System.Drawing.Size(63, 20);
            this.ewrbtActual.TabIndex = 1;
            this.ewrbtActual.TabStop = true;
            this.ewrbtActual.Text = "Actual";
            this.ewrbtActual.UseVisualStyleBackColor = true;
            // 
            // ewlblUsuario
            // 
            this.ewlblUsuario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblUsuario.AutoSize = true;
            this.ewlblUsuario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblUsuario.Location = new System.Drawing.Point(3, 5);
            this.ewlblUsuario.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.ewlblUsuario.Name = "ewlblUsuario";
            this.ewlblUsuario.Size = new System.Drawing.Size(56, 16);
            this.ewlblUsuario.TabIndex = 0;
            this.ewlblUsuario.Text = "Usuario:";
            // 
            // ewrbtTodos
            // 
            this.ewrbtTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrbtTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrbtTodos.AutoSize = true;
            this.ewrbtTodos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbtTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbtTodos.Location = new System.Drawing.Point(144, 3);
            this.ewrbtTodos.Name = "ewrbtTodos";
            this.ewrbtTodos.Size = new System.Drawing.Size(60, 20);
            this.ewrbtTodos.TabIndex = 2;
            this.ewrbtTodos.Text = "Todos";
            this.ewrbtTodos.UseVisualStyleBackColor = true;
            // 
            // ewlblNombreUsuario
            // 
            this.ewlblNombreUsuario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNombreUsuario.AutoSize = true;
            this.ewlblNombreUsuario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblNombreUsuario.Location = new System.Drawing.Point(3, 31);
            this.ewlblNombreUsuario.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.ewlblNombreUsuario.Name = "ewlblNombreUsuario";
            this.ewlblNombreUsuario.Size = new System.Drawing.Size(103, 16);
            this.ewlblNombreUsuario.TabIndex = 3;
            this.ewlblNombreUsuario.Text = "Texto explicativo";
            // 
            // ewPanelTituloEmpresa
            // 
            this.ewPanelTituloEmpresa._Panel.AllowDrop = true;
            this.ewPanelTituloEmpresa._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloEmpresa._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloEmpresa._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEmpresa._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloEmpresa._Panel.Name = "_Panel";
            this.ewPanelTituloEmpresa._Panel.Size = new System.Drawing.Size(506, 26);
            this.ewPanelTituloEmpresa._Panel.TabIndex = 1;
            this.ewPanelTituloEmpresa._Titulo = "Selección empresas";
            this.ewPanelTituloEmpresa.AllowDrop = true;
            this.ewPanelTituloEmpresa.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEmpresa.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEmpresa.Location = new System.Drawing.Point(10, 103);
            this.ewPanelTituloEmpresa.Margin = new System.Windows.Forms.Padding(0, 10, 0, 3);
            this.ewPanelTituloEmpresa.MinimumSize = new System.Drawing.Size(506, 22);
            this.ewPanelTituloEmpresa.Name = "ewPanelTituloEmpresa";
            this.ewPanelTituloEmpresa.Size = new System.Drawing.Size(506, 26);
            this.ewPanelTituloEmpresa.TabIndex = 10;
            // 
            // oPanelEmpresas
            // 
            this.oPanelEmpresas.Controls.Add(this.txtEmpresaOrigen);
            this.oPanelEmpresas.Controls.Add(this.lblOrigen);
            this.oPanelEmpresas.Controls.Add(this.lblUsrDestino);
            this.oPanelEmpresas.Controls.Add(this.txtEmpresaDestino);
            this.oPanelEmpresas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.oPanelEmpresas.Location = new System.Drawing.Point(10, 132);
            this.oPanelEmpresas.Margin = new System.Windows.Forms.Padding(0);
            this.oPanelEmpresas.Name = "oPanelEmpresas";
            this.oPanelEmpresas.Size = new System.Drawing.Size(504, 99);
            this.oPanelEmpresas.TabIndex = 9;
            // 
            // txtEmpresaOrigen
            // 
            this.txtEmpresaOrigen._Alto_Despleg_Combo = 106;
            this.txtEmpresaOrigen._Ancho_Despleg_Combo = 197;
            this.txtEmpresaOrigen._AnchoCombo = 0;
            this.txtEmpresaOrigen._Autoload_Mante_FirstValue = false;
            this.txtEmpresaOrigen._Browser_Campo_Predet = "codigo";
            this.txtEmpresaOrigen._Browser_Campos = "codigo,nombre";
            this.txtEmpresaOrigen._Browser_Clave = "CODIGO";
            this.txtEmpresaOrigen._Browser_Database = "gestion";
            this.txtEmpresaOrigen._Browser_Tabla = "empresa";
            this.txtEmpresaOrigen._Browser_Titulo = "Listado de empresas";
            this.txtEmpresaOrigen._Browser_Titulos_Campos = "Código,Nombre";
            this.txtEmpresaOrigen._CaracterAncho = ' ';
            this.txtEmpresaOrigen._Clave = "codigo";
            this.txtEmpresaOrigen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEmpresaOrigen._CrearManteSiCodigoNoExiste = true;
            this.txtEmpresaOrigen._Database = "gestion";
            this.txtEmpresaOrigen._DescripcionError = "";
            this.txtEmpresaOrigen._DescripcionOpcional = null;
            this.txtEmpresaOrigen._EditMode = false;
            this.txtEmpresaOrigen._EsOpcionalConfigUser = false;
            this.txtEmpresaOrigen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresaOrigen._IncluirEmpresasConsolidadas = false;
            this.txtEmpresaOrigen._Len = 2;
            this.txtEmpresaOrigen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEmpresaOrigen._ListaTodosCodigos")));
            this.txtEmpresaOrigen._Mensaje_No_Existe = "El código de la empresa no existe";
            this.txtEmpresaOrigen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtEmpresaOrigen._Mostrar_Mante = false;
            this.txtEmpresaOrigen._Mostrar_Mensaje = true;
            this.txtEmpresaOrigen._Nombre = "codigo";
            this.txtEmpresaOrigen._PermitirConfigUser = true;
            this.txtEmpresaOrigen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtEmpresaOrigen._Tabla = "empresa";
            this.txtEmpresaOrigen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtEmpresaOrigen._UsuarioPermiteConfigUser = false;
            this.txtEmpresaOrigen.AutoSize = true;
            this.txtEmpresaOrigen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtEmpresaOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresaOrigen.Location = new System.Drawing.Point(7, 23);
            this.txtEmpresaOrigen.Margin = new System.Windows.Forms.Padding(2);
            this.txtEmpresaOrigen.Name = "txtEmpresaOrigen";
            this.txtEmpresaOrigen.Size = new System.Drawing.Size(67, 25);
            this.txtEmpresaOrigen.TabIndex = 5;
            // 
            // lblOrigen
            // 
            this.lblOrigen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOrigen.AutoSize = true;
            this.lblOrigen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblOrigen.Location = new System.Drawing.Point(4, 4);
            this.lblOrigen.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.lblOrigen.Name = "lblOrigen";
            this.lblOrigen.Size = new System.Drawing.Size(103, 16);
            this.lblOrigen.TabIndex = 4;
            this.lblOrigen.Text = "Empresa origen:";
            // 
            // lblUsrDestino
            // 
            this.lblUsrDestino._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUsrDestino.AutoSize = true;
            this.lblUsrDestino.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblUsrDestino.Location = new System.Drawing.Point(4, 49);
            this.lblUsrDestino.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.lblUsrDestino.Name = "lblUsrDestino";
            this.lblUsrDestino.Size = new System.Drawing.Size(110, 16);
            this.lblUsrDestino.TabIndex = 6;
            this.lblUsrDestino.Text = "Empresa destino:";
            // 
            // txtEmpresaDestino
            // 
            this.txtEmpresaDestino._Alto_Despleg_Combo = 106;
            this.txtEmpresaDestino._Ancho_Despleg_Combo = 197;
            this.txtEmpresaDestino._AnchoCombo = 0;
            this.txtEmpresaDestino._Autoload_Mante_FirstValue = false;
            this.txtEmpresaDestino._Browser_Campo_Predet = "codigo";
            this.txtEmpresaDestino._Browser_Campos = "codigo,nombre";
            this.txtEmpresaDestino._Browser_Clave = "CODIGO";
            this.txtEmpresaDestino._Browser_Database = "gestion";
            this.txtEmpresaDestino._Browser_Tabla = "empresa";
            this.txtEmpresaDestino._Browser_Titulo = "Listado de empresas";
            this.txtEmpresaDestino._Browser_Titulos_Campos = "Código,Nombre";
            this.txtEmpresaDestino._CaracterAncho = ' ';
            this.txtEmpresaDestino._Clave = "codigo";
            this.txtEmpresaDestino._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEmpresaDestino._CrearManteSiCodigoNoExiste = true;
            this.txtEmpresaDestino._Database = "gestion";
            this.txtEmpresaDestino._DescripcionError = "";
            this.txtEmpresaDestino._DescripcionOpcional = null;
            this.txtEmpresaDestino._EditMode = false;
            this.txtEmpresaDestino._EsOpcionalConfigUser = false;
            this.txtEmpresaDestino._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresaDestino._IncluirEmpresasConsolidadas = false;
            this.txtEmpresaDestino._Len = 2;
            this.txtEmpresaDestino._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEmpresaDestino._ListaTodosCodigos")));
            this.txtEmpresaDestino._Mensaje_No_Existe = "El código de la empresa no existe";
            this.txtEmpresaDestino._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtEmpresaDestino._Mostrar_Mante = false;
            this.txtEmpresaDestino._Mostrar_Mensaje = true;
            this.txtEmpresaDestino._Nombre = "codigo";
            this.txtEmpresaDestino._PermitirConfigUser = true;
            this.txtEmpresaDestino._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtEmpresaDestino._Tabla = "empresa";
            this.txtEmpresaDestino._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtEmpresaDestino._UsuarioPermiteConfigUser = false;
            this.txtEmpresaDestino.AutoSize = true;
            this.txtEmpresaDestino.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtEmpresaDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresaDestino.Location = new System.Drawing.Point(7, 68);
            this.txtEmpresaDestino.Margin = new System.Windows.Forms.Padding(2);
            this.txtEmpresaDestino.Name = "txtEmpresaDestino";
            this.txtEmpresaDestino.Size = new System.Drawing.Size(67, 25);
            this.txtEmpresaDestino.TabIndex = 7;
            // 
            // frmCopiarAccesosEmpresa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 299);
            this.Controls.Add(this._oFlowPpal);
            this.Name = "frmCopiarAccesosEmpresa";
            this.Text = "Copiar accesos entre empresas";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oFlowPpal.ResumeLayout(false);
            this.ewPanelTituloUsuario.ResumeLayout(false);
            this.oPanelOpciones.ResumeLayout(false);
            this.oPanelOpciones.PerformLayout();
            this.ewPanelTituloEmpresa.ResumeLayout(false);
            this.oPanelEmpresas.ResumeLayout(false);
            this.oPanelEmpresas.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
	#endregion
}
