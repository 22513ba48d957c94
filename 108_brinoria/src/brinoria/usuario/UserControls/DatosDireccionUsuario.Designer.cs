namespace brinoria.usuario.UserControls
{
    partial class DatosDireccionUsuario
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatosDireccionUsuario));
            this.ewPanelDireccion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtDireccion = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtPoblacion = new brinoria.objetos.ewtextbox();
            this.txtProvincia = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.txtCodPos = new brinoria.txtbox.UserControls.txtCodPos();
            this.txtPais = new brinoria.txtbox.UserControls.txtPaises();
            this.ewPanelDireccion.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelDireccion._Panel
            // 
            this.ewPanelDireccion._Panel.Location = new System.Drawing.Point(-9, 0);
            this.ewPanelDireccion._Panel.Name = "_Panel";
            this.ewPanelDireccion._Panel.Size = new System.Drawing.Size(209, 43);
            this.ewPanelDireccion._Panel.TabIndex = 1;
            this.ewPanelDireccion._Titulo = "Direccion";
            // 
            // ewPanelDireccion
            // 
            this.ewPanelDireccion.AllowDrop = true;
            this.ewPanelDireccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelDireccion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDireccion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDireccion.Location = new System.Drawing.Point(20, 12);
            this.ewPanelDireccion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDireccion.Name = "ewPanelDireccion";
            this.ewPanelDireccion.Size = new System.Drawing.Size(697, 27);
            this.ewPanelDireccion.TabIndex = 0;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(25, 52);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(65, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Dirección:";
            // 
            // txtDireccion
            // 
            this.txtDireccion._CanChangeStyle = false;
            this.txtDireccion._DescripcionError = "";
            this.txtDireccion._DescripcionOpcional = null;
            this.txtDireccion._EditMode = false;
            this.txtDireccion._ErrorValidation = false;
            this.txtDireccion._EsOpcionalConfigUser = false;
            this.txtDireccion._NoMostrarTecladoTactil = false;
            this.txtDireccion._PasswordChar = '\0';
            this.txtDireccion._PermitirConfigUser = true;
            this.txtDireccion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDireccion._SoloNumeros = false;
            this.txtDireccion._Tactil_Teclat_Numeric = false;
            this.txtDireccion._Tooltip = "";
            this.txtDireccion._UsuarioPermiteConfigUser = false;
            this.txtDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDireccion.Location = new System.Drawing.Point(189, 49);
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Size = new System.Drawing.Size(528, 24);
            this.txtDireccion.TabIndex = 2;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(25, 86);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(61, 17);
            this.ewlabel2.TabIndex = 3;
            this.ewlabel2.Text = "C. Postal:";
            // 
            // txtPoblacion
            // 
            this.txtPoblacion._CanChangeStyle = false;
            this.txtPoblacion._DescripcionError = "";
            this.txtPoblacion._DescripcionOpcional = null;
            this.txtPoblacion._EditMode = false;
            this.txtPoblacion._ErrorValidation = false;
            this.txtPoblacion._EsOpcionalConfigUser = false;
            this.txtPoblacion._NoMostrarTecladoTactil = false;
            this.txtPoblacion._PasswordChar = '\0';
            this.txtPoblacion._PermitirConfigUser = true;
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPoblacion._SoloNumeros = false;
            this.txtPoblacion._Tactil_Teclat_Numeric = false;
            this.txtPoblacion._Tooltip = "";
            this.txtPoblacion._UsuarioPermiteConfigUser = false;
            this.txtPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPoblacion.Location = new System.Drawing.Point(189, 117);
            this.txtPoblacion.Name = "txtPoblacion";
            this.txtPoblacion.Size = new System.Drawing.Size(528, 24);
            this.txtPoblacion.TabIndex = 6;
            // 
            // txtProvincia
            // 
            this.txtProvincia._CanChangeStyle = false;
            this.txtProvincia._DescripcionError = "";
            this.txtProvincia._DescripcionOpcional = null;
            this.txtProvincia._EditMode = false;
            this.txtProvincia._ErrorValidation = false;
            this.txtProvincia._EsOpcionalConfigUser = false;
            this.txtProvincia._NoMostrarTecladoTactil = false;
            this.txtProvincia._PasswordChar = '\0';
            this.txtProvincia._PermitirConfigUser = true;
            this.txtProvincia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtProvincia._SoloNumeros = false;
            this.txtProvincia._Tactil_Teclat_Numeric = false;
            this.txtProvincia._Tooltip = "";
            this.txtProvincia._UsuarioPermiteConfigUser = false;
            this.txtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProvincia.Location = new System.Drawing.Point(189, 152);
            this.txtProvincia.Name = "txtProvincia";
            this.txtProvincia.Size = new System.Drawing.Size(528, 24);
            this.txtProvincia.TabIndex = 8;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(25, 120);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(68, 17);
            this.ewlabel3.TabIndex = 5;
            this.ewlabel3.Text = "Población:";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(25, 155);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(63, 17);
            this.ewlabel4.TabIndex = 7;
            this.ewlabel4.Text = "Provincia:";
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(24, 187);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(34, 17);
            this.ewlabel5.TabIndex = 9;
            this.ewlabel5.Text = "País:";
            // 
            // txtCodPos
            // 
            this.txtCodPos._Alto_Despleg_Combo = 106;
            this.txtCodPos._Ancho_Despleg_Combo = 197;
            this.txtCodPos._AnchoCombo = 0;
            this.txtCodPos._Autoload_Mante_FirstValue = false;
            this.txtCodPos._Browser_Campo_Predet = "poblacion";
            this.txtCodPos._Browser_Campos = "codigo,linea,poblacion,provincia";
            this.txtCodPos._Browser_Clave = "CODIGO,LINEA,POBLACION,PROVINCIA";
            this.txtCodPos._Browser_Tabla = "codpos";
            this.txtCodPos._Browser_Titulo = "Listado de códigos postales";
            this.txtCodPos._Browser_Titulos_Campos = "Código, Línea, Población, Provincia";
            this.txtCodPos._CaracterAncho = ' ';
            this.txtCodPos._Clave = "codigo";
            this.txtCodPos._CodigosDiccionarioBrowser = false;
            this.txtCodPos._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCodPos._ColumnasMultiLine")));
            this.txtCodPos._Concepto = "poblacion";
            this.txtCodPos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPos._CrearManteSiCodigoNoExiste = true;
            this.txtCodPos._Database = "gestion";
            this.txtCodPos._DescripcionError = "";
            this.txtCodPos._DescripcionOpcional = null;
            this.txtCodPos._EditMode = false;
            this.txtCodPos._Esconder_Label = true;
            this.txtCodPos._EsOpcionalConfigUser = false;
            this.txtCodPos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos._Len = 10;
            this.txtCodPos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPos._ListaTodosCodigos")));
            this.txtCodPos._Mante = "codpos";
            this.txtCodPos._Mensaje_No_Existe = "El código postal no existe";
            this.txtCodPos._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCodPos._Mostrar_Mensaje = true;
            this.txtCodPos._Nombre = "poblacion";
            this.txtCodPos._PermitirConfigUser = true;
            this.txtCodPos._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCodPos._Tabla = "codpos";
            this.txtCodPos._TextBoxFixedWidth = 0;
            this.txtCodPos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodPos._UsuarioPermiteConfigUser = false;
            this.txtCodPos._Valor_Vacio = true;
            this.txtCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos.Location = new System.Drawing.Point(189, 84);
            this.txtCodPos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPos.Name = "txtCodPos";
            this.txtCodPos.Size = new System.Drawing.Size(188, 25);
            this.txtCodPos.TabIndex = 4;
            // 
            // txtPais
            // 
            this.txtPais._Alto_Despleg_Combo = 106;
            this.txtPais._Ancho_Despleg_Combo = 197;
            this.txtPais._AnchoCombo = 0;
            this.txtPais._Autoload_Mante_FirstValue = false;
            this.txtPais._CaracterAncho = ' ';
            this.txtPais._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPais._ColumnasMultiLine")));
            this.txtPais._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPais._CrearManteSiCodigoNoExiste = true;
            this.txtPais._DescripcionError = "";
            this.txtPais._DescripcionOpcional = null;
            this.txtPais._EditMode = false;
            this.txtPais._EsOpcionalConfigUser = false;
            this.txtPais._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPais._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPais._ListaTodosCodigos")));
            this.txtPais._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPais._Mostrar_Mensaje = true;
            this.txtPais._PermitirConfigUser = true;
            this.txtPais._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPais._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPais._UsuarioPermiteConfigUser = false;
            this.txtPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPais.Location = new System.Drawing.Point(189, 187);
            this.txtPais.Margin = new System.Windows.Forms.Padding(2);
            this.txtPais.Name = "txtPais";
            this.txtPais.Size = new System.Drawing.Size(368, 25);
            this.txtPais.TabIndex = 10;
            // 
            // DatosDireccionUsuario
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.txtPais);
            this.Controls.Add(this.txtCodPos);
            this.Controls.Add(this.ewlabel5);
            this.Controls.Add(this.ewlabel4);
            this.Controls.Add(this.txtProvincia);
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.txtPoblacion);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.txtDireccion);
            this.Controls.Add(this.ewPanelDireccion);
            this.Controls.Add(this.ewlabel1);
            this.Name = "DatosDireccionUsuario";
            this.Size = new System.Drawing.Size(726, 225);
            this.ewPanelDireccion.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal brinoria.usuario.Clases.UnificacionUsuarios _negocioUnificacion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelDireccion;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtextbox txtDireccion;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtextbox txtPoblacion;
        private brinoria.objetos.ewtextbox txtProvincia;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPos;
        private brinoria.txtbox.UserControls.txtPaises txtPais;
    }
}
