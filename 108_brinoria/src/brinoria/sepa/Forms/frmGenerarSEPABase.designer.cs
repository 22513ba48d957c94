namespace brinoria.sepa.Forms
{
    partial class frmGenerarSEPABase
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected internal brinoria.objetos.ewlabel lblTipo;
        protected internal brinoria.objetos.ewlabel lblFecha;
        protected internal brinoria.objetos.ewlabel lblPlantilla;
        protected internal brinoria.objetos.ewlabel lblRuta;
        protected internal brinoria.objetos.ewradiobutton rbTipo1;
        protected internal brinoria.objetos.ewradiobutton rbTipo2;
        protected internal brinoria.txtbox.UserControls.txtSelFichero txtSelFicheroSEPA;
        protected internal brinoria.txtbox.UserControls.txtPlantillaSEPA txtPlantillaSEPA;
        protected internal brinoria.objetos.ewdate txtFecha;
        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenerarSEPABase));
            this.lblTipo = new brinoria.objetos.ewlabel();
            this.lblFecha = new brinoria.objetos.ewlabel();
            this.lblPlantilla = new brinoria.objetos.ewlabel();
            this.lblRuta = new brinoria.objetos.ewlabel();
            this.rbTipo1 = new brinoria.objetos.ewradiobutton();
            this.rbTipo2 = new brinoria.objetos.ewradiobutton();
            this.txtFecha = new brinoria.objetos.ewdate();
            this.txtPlantillaSEPA = new brinoria.txtbox.UserControls.txtPlantillaSEPA();
            this.txtSelFicheroSEPA = new brinoria.txtbox.UserControls.txtSelFichero();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(653, 185);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(167, 11);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(528, 185);
            // 
            // lblTipo
            // 
            this.lblTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipo.AutoSize = true;
            this.lblTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipo.Location = new System.Drawing.Point(21, 18);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(95, 17);
            this.lblTipo.TabIndex = 4;
            this.lblTipo.Text = "Tipo de orden:";
            // 
            // lblFecha
            // 
            this.lblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFecha.Location = new System.Drawing.Point(21, 57);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(44, 17);
            this.lblFecha.TabIndex = 5;
            this.lblFecha.Text = "Fecha:";
            // 
            // lblPlantilla
            // 
            this.lblPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPlantilla.AutoSize = true;
            this.lblPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPlantilla.Location = new System.Drawing.Point(21, 96);
            this.lblPlantilla.Name = "lblPlantilla";
            this.lblPlantilla.Size = new System.Drawing.Size(87, 17);
            this.lblPlantilla.TabIndex = 6;
            this.lblPlantilla.Text = "Plantilla SEPA:";
            // 
            // lblRuta
            // 
            this.lblRuta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRuta.AutoSize = true;
            this.lblRuta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRuta.Location = new System.Drawing.Point(21, 132);
            this.lblRuta.Name = "lblRuta";
            this.lblRuta.Size = new System.Drawing.Size(81, 17);
            this.lblRuta.TabIndex = 7;
            this.lblRuta.Text = "Ruta fichero:";
            // 
            // rbTipo1
            // 
            this.rbTipo1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.rbTipo1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.rbTipo1.AutoSize = true;
            this.rbTipo1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbTipo1.Location = new System.Drawing.Point(131, 16);
            this.rbTipo1.Name = "rbTipo1";
            this.rbTipo1.Size = new System.Drawing.Size(63, 21);
            this.rbTipo1.TabIndex = 8;
            this.rbTipo1.TabStop = true;
            this.rbTipo1.Text = "Tipo 1";
            this.rbTipo1.UseVisualStyleBackColor = true;
            // 
            // rbTipo2
            // 
            this.rbTipo2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.rbTipo2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.rbTipo2.AutoSize = true;
            this.rbTipo2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbTipo2.Location = new System.Drawing.Point(231, 16);
            this.rbTipo2.Name = "rbTipo2";
            this.rbTipo2.Size = new System.Drawing.Size(63, 21);
            this.rbTipo2.TabIndex = 9;
            this.rbTipo2.TabStop = true;
            this.rbTipo2.Text = "Tipo 2";
            this.rbTipo2.UseVisualStyleBackColor = true;
            // 
            // txtFecha
            // 
            this.txtFecha._ErrorValidation = false;
            this.txtFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._Intervalo_Ejercicio = false;
            this.txtFecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecha.Location = new System.Drawing.Point(131, 51);
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.Size = new System.Drawing.Size(109, 24);
            this.txtFecha.TabIndex = 13;
            // 
            // txtPlantillaSEPA
            // 
            this.txtPlantillaSEPA._Alto_Despleg_Combo = 106;
            this.txtPlantillaSEPA._Ancho_Despleg_Combo = 197;
            this.txtPlantillaSEPA._AnchoCombo = 0;
            this.txtPlantillaSEPA._Autoload_Mante_FirstValue = false;
            this.txtPlantillaSEPA._Browser_Condicion = "empresa = \'\' AND basep = cast(0 as bit)";
            this.txtPlantillaSEPA._CaracterAncho = ' ';
            this.txtPlantillaSEPA._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaSEPA._CrearManteSiCodigoNoExiste = true;
            this.txtPlantillaSEPA._DescripcionError = "";
            this.txtPlantillaSEPA._DescripcionOpcional = null;
            this.txtPlantillaSEPA._EditMode = false;
            this.txtPlantillaSEPA._EsOpcionalConfigUser = false;
            this.txtPlantillaSEPA._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaSEPA._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillaSEPA._ListaTodosCodigos")));
            this.txtPlantillaSEPA._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlantillaSEPA._Mostrar_Mensaje = true;
            this.txtPlantillaSEPA._PermitirConfigUser = true;
            this.txtPlantillaSEPA._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlantillaSEPA._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaSEPA._TipoSEPA = brinoria.contabilidad.TipoPlantillaSEPA.Todas;
            this.txtPlantillaSEPA._UsuarioPermiteConfigUser = false;
            this.txtPlantillaSEPA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaSEPA.Location = new System.Drawing.Point(131, 92);
            this.txtPlantillaSEPA.Margin = new System.Windows.Forms.Padding(2);
            this.txtPlantillaSEPA.Name = "txtPlantillaSEPA";
            this.txtPlantillaSEPA.Size = new System.Drawing.Size(413, 25);
            this.txtPlantillaSEPA.TabIndex = 12;
            // 
            // txtSelFicheroSEPA
            // 
            this.txtSelFicheroSEPA._EsconderBotonBorrar = false;
            this.txtSelFicheroSEPA._FromDialog = false;
            this.txtSelFicheroSEPA._TextoReadOnly = true;
            this.txtSelFicheroSEPA._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.xml;
            this.txtSelFicheroSEPA._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Save;
            this.txtSelFicheroSEPA.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtSelFicheroSEPA.Location = new System.Drawing.Point(131, 129);
            this.txtSelFicheroSEPA.Name = "txtSelFicheroSEPA";
            this.txtSelFicheroSEPA.Size = new System.Drawing.Size(667, 24);
            this.txtSelFicheroSEPA.TabIndex = 11;
            this.txtSelFicheroSEPA._Evento_Seleccion_Antes += new brinoria.txtbox.UserControls.txtSelFichero.Delegar_Seleccion_Antes(this.txtSelFicheroSEPA__Evento_Seleccion_Antes);
            // 
            // frmGenerarSEPABase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 241);
            this.Controls.Add(this.txtFecha);
            this.Controls.Add(this.txtPlantillaSEPA);
            this.Controls.Add(this.txtSelFicheroSEPA);
            this.Controls.Add(this.rbTipo2);
            this.Controls.Add(this.rbTipo1);
            this.Controls.Add(this.lblRuta);
            this.Controls.Add(this.lblPlantilla);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.lblTipo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmGenerarSEPABase";
            this.Text = "Generación fichero SEPA";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.lblTipo, 0);
            this.Controls.SetChildIndex(this.lblFecha, 0);
            this.Controls.SetChildIndex(this.lblPlantilla, 0);
            this.Controls.SetChildIndex(this.lblRuta, 0);
            this.Controls.SetChildIndex(this.rbTipo1, 0);
            this.Controls.SetChildIndex(this.rbTipo2, 0);
            this.Controls.SetChildIndex(this.txtSelFicheroSEPA, 0);
            this.Controls.SetChildIndex(this.txtPlantillaSEPA, 0);
            this.Controls.SetChildIndex(this.txtFecha, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
