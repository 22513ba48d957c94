using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.cliente.Forms
{
    public partial class frmPaises
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private IContainer components = null;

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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPaises));
            this.lblLetra = new brinoria.objetos.ewlabel();
            this.txtLetra = new brinoria.objetos.ewtextbox();
            this.txtMatricula = new brinoria.objetos.ewtextbox();
            this.lblMatricula = new brinoria.objetos.ewlabel();
            this.lblLongIban = new brinoria.objetos.ewlabel();
            this.txtPrefijo = new brinoria.objetos.ewtextbox();
            this.lblPrefijo = new brinoria.objetos.ewlabel();
            this.txtIdioma = new brinoria.txtbox.UserControls.txtIdioma();
            this.lblIdioma = new brinoria.objetos.ewlabel();
            this.ewnumericLongIban = new brinoria.objetos.ewnumericupdown();
            this.chkCee = new brinoria.objetos.ewcheckbox();
            this.lblCee = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtCodIntra = new brinoria.objetos.ewtextbox();
            this.lblIso = new brinoria.objetos.ewlabel();
            this.txtIso2 = new brinoria.objetos.ewtextbox();
            this.lblCEstadistico = new brinoria.objetos.ewlabel();
            this.txtEstad = new brinoria.objetos.ewtextbox();
            this.lblCPais = new brinoria.objetos.ewlabel();
            this.txtIso = new brinoria.objetos.ewtextbox();
            this.lblCPaisLeyenda = new brinoria.objetos.ewlabel();
            this.lblCEstadisticoLeyenda = new brinoria.objetos.ewlabel();
            this.ewPanelCSB = new brinoria.objetos.ewpanel();
            this.lblDivisa = new brinoria.objetos.ewlabel();
            this.txtDivisa = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericLongIban)).BeginInit();
            this.ewPanelCSB.SuspendLayout();
            this.SuspendLayout();
            //
            // _btBrowser
            //
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            //
            // ewtcCodigoNombre
            //
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(584, 120);
            //
            // tabPageCodigoNombre
            //
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(576, 91);
            //
            // ewtcPaginas
            //
            this.ewtcPaginas.Size = new System.Drawing.Size(584, 381);
            //
            // tpGeneral
            //
            this.tpGeneral.Controls.Add(this.txtDivisa);
            this.tpGeneral.Controls.Add(this.lblDivisa);
            this.tpGeneral.Controls.Add(this.ewPanelCSB);
            this.tpGeneral.Controls.Add(this.chkCee);
            this.tpGeneral.Controls.Add(this.lblCee);
            this.tpGeneral.Controls.Add(this.ewlabel2);
            this.tpGeneral.Controls.Add(this.txtCodIntra);
            this.tpGeneral.Controls.Add(this.lblIso);
            this.tpGeneral.Controls.Add(this.txtIso2);
            this.tpGeneral.Controls.Add(this.ewnumericLongIban);
            this.tpGeneral.Controls.Add(this.lblIdioma);
            this.tpGeneral.Controls.Add(this.txtIdioma);
            this.tpGeneral.Controls.Add(this.txtPrefijo);
            this.tpGeneral.Controls.Add(this.lblPrefijo);
            this.tpGeneral.Controls.Add(this.lblLongIban);
            this.tpGeneral.Controls.Add(this.txtMatricula);
            this.tpGeneral.Controls.Add(this.lblMatricula);
            this.tpGeneral.Controls.Add(this.txtLetra);
            this.tpGeneral.Controls.Add(this.lblLetra);
            this.tpGeneral.Size = new System.Drawing.Size(576, 352);
            //
            // _oToolStripContainer
            //
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(584, 553);
            this._oToolStripContainer.Size = new System.Drawing.Size(584, 578);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            //
            // ewPanelTituloLineaDetalles
            //
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(312, 22);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(312, 22);
            //
            // ewLinea1
            //
            this.ewLinea1.Size = new System.Drawing.Size(372, 1);
            //
            // lblLetra
            //
            this.lblLetra.AutoSize = true;
            this.lblLetra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblLetra.Location = new System.Drawing.Point(37, 38);
            this.lblLetra.Name = "lblLetra";
            this.lblLetra.Size = new System.Drawing.Size(40, 17);
            this.lblLetra.TabIndex = 2;
            this.lblLetra.Text = "Sigla:";
            //
            // txtLetra
            //
            this.txtLetra._CanChangeStyle = false;
            this.txtLetra._NoMostrarTecladoTactil = false;
            this.txtLetra._PasswordChar = '\0';
            this.txtLetra._SoloNumeros = false;
            this.txtLetra._Tactil_Teclat_Numeric = false;
            this.txtLetra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtLetra.Location = new System.Drawing.Point(137, 35);
            this.txtLetra.MaxLength = 3;
            this.txtLetra.Name = "txtLetra";
            this.txtLetra.Size = new System.Drawing.Size(62, 24);
            this.txtLetra.TabIndex = 3;
            //
            // txtMatricula
            //
            this.txtMatricula._CanChangeStyle = false;
            this.txtMatricula._NoMostrarTecladoTactil = false;
            this.txtMatricula._PasswordChar = '\0';
            this.txtMatricula._SoloNumeros = false;
            this.txtMatricula._Tactil_Teclat_Numeric = false;
            this.txtMatricula.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMatricula.Location = new System.Drawing.Point(137, 95);
            this.txtMatricula.MaxLength = 3;
            this.txtMatricula.Name = "txtMatricula";
            this.txtMatricula.Size = new System.Drawing.Size(62, 24);
            this.txtMatricula.TabIndex = 7;
            //
            // lblMatricula
            //
            this.lblMatricula.AutoSize = true;
            this.lblMatricula.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblMatricula.Location = new System.Drawing.Point(37, 98);
            this.lblMatricula.Name = "lblMatricula";
            this.lblMatricula.Size = new System.Drawing.Size(65, 17);
            this.lblMatricula.TabIndex = 6;
            this.lblMatricula.Text = "Matrícula:";
            //
            // lblLongIban
            //
            this.lblLongIban.AutoSize = true;
            this.lblLongIban.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblLongIban.Location = new System.Drawing.Point(37, 158);
            this.lblLongIban.Name = "lblLongIban";
            this.lblLongIban.Size = new System.Drawing.Size(94, 17);
            this.lblLongIban.TabIndex = 10;
            this.lblLongIban.Text = "Longitud IBAN:";
            //
            // txtPrefijo
            //
            this.txtPrefijo._CanChangeStyle = false;
            this.txtPrefijo._NoMostrarTecladoTactil = false;
            this.txtPrefijo._PasswordChar = '\0';
            this.txtPrefijo._SoloNumeros = false;
            this.txtPrefijo._Tactil_Teclat_Numeric = false;
            this.txtPrefijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPrefijo.Location = new System.Drawing.Point(137, 185);
            this.txtPrefijo.MaxLength = 5;
            this.txtPrefijo.Name = "txtPrefijo";
            this.txtPrefijo.Size = new System.Drawing.Size(62, 24);
            this.txtPrefijo.TabIndex = 13;
            //
            // lblPrefijo
            //
            this.lblPrefijo.AutoSize = true;
            this.lblPrefijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPrefijo.Location = new System.Drawing.Point(37, 188);
            this.lblPrefijo.Name = "lblPrefijo";
            this.lblPrefijo.Size = new System.Drawing.Size(100, 17);
            this.lblPrefijo.TabIndex = 12;
            this.lblPrefijo.Text = "Prefijo teléfono:";
            //
            // txtIdioma
            //
            this.txtIdioma._Alto_Despleg_Combo = 106;
            this.txtIdioma._Ancho_Despleg_Combo = 197;
            this.txtIdioma._Autoload_Mante_FirstValue = false;
            this.txtIdioma._Browser_Campo_Predet = "nombre";
            this.txtIdioma._Browser_Campos = "codigo, nombre";
            this.txtIdioma._Browser_Clave = "codigo";
            this.txtIdioma._Browser_Condicion = "empresa = \'\'";
            this.txtIdioma._Browser_Database = "gestion";
            this.txtIdioma._Browser_Tabla = "idioma";
            this.txtIdioma._Browser_Titulo = "Listado de idiomas";
            this.txtIdioma._Browser_Titulos_Campos = "Código, Nombre";
            this.txtIdioma._CaracterAncho = ' ';
            this.txtIdioma._Clave = "codigo";
            this.txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIdioma._Database = "gestion";
            this.txtIdioma._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma._Len = ((byte)(3));
            this.txtIdioma._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIdioma._ListaTodosCodigos")));
            this.txtIdioma._Mante = "idioma";
            this.txtIdioma._Mensaje_No_Existe = "El código del idioma no existe";
            this.txtIdioma._Mostrar_Mensaje = true;
            this.txtIdioma._Nombre = "nombre";
            this.txtIdioma._Relleno = '0';
            this.txtIdioma._Tabla = "idioma";
            this.txtIdioma._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtIdioma._Valor_Vacio = true;
            this.txtIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma.Location = new System.Drawing.Point(137, 215);
            this.txtIdioma.Margin = new System.Windows.Forms.Padding(2);
            this.txtIdioma.Name = "txtIdioma";
            this.txtIdioma.Size = new System.Drawing.Size(346, 25);
            this.txtIdioma.TabIndex = 15;
            //
            // lblIdioma
            //
            this.lblIdioma.AutoSize = true;
            this.lblIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblIdioma.Location = new System.Drawing.Point(37, 218);
            this.lblIdioma.Name = "lblIdioma";
            this.lblIdioma.Size = new System.Drawing.Size(51, 17);
            this.lblIdioma.TabIndex = 14;
            this.lblIdioma.Text = "Idioma:";
            //
            // ewnumericLongIban
            //
            this.ewnumericLongIban._ReadOnly = false;
            this.ewnumericLongIban._SelectOnEntry = false;
            this.ewnumericLongIban._Tooltip = "";
            this.ewnumericLongIban.BackColor = System.Drawing.SystemColors.Window;
            this.ewnumericLongIban.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericLongIban.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewnumericLongIban.Location = new System.Drawing.Point(137, 155);
            this.ewnumericLongIban.Name = "ewnumericLongIban";
            this.ewnumericLongIban.Size = new System.Drawing.Size(62, 24);
            this.ewnumericLongIban.TabIndex = 11;
            this.ewnumericLongIban.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericLongIban.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //
            // chkCee
            //
            this.chkCee._GuardarEnSettings = false;
            this.chkCee._OpcionConfiguracion = "";
            this.chkCee.AutoSize = true;
            this.chkCee.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkCee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkCee.Location = new System.Drawing.Point(37, 9);
            this.chkCee.Name = "chkCee";
            this.chkCee.Size = new System.Drawing.Size(15, 14);
            this.chkCee.TabIndex = 0;
            this.chkCee.UseVisualStyleBackColor = true;
            //
            // lblCee
            //
            this.lblCee.AutoSize = true;
            this.lblCee.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCee.Location = new System.Drawing.Point(58, 8);
            this.lblCee.Name = "lblCee";
            this.lblCee.Size = new System.Drawing.Size(230, 17);
            this.lblCee.TabIndex = 1;
            this.lblCee.Text = "País perteneciente a la Unión Europea";
            //
            // ewlabel2
            //
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(37, 128);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(96, 17);
            this.ewlabel2.TabIndex = 8;
            this.ewlabel2.Text = "Cód. Hacienda:";
            //
            // txtCodIntra
            //
            this.txtCodIntra._CanChangeStyle = false;
            this.txtCodIntra._NoMostrarTecladoTactil = false;
            this.txtCodIntra._PasswordChar = '\0';
            this.txtCodIntra._SoloNumeros = false;
            this.txtCodIntra._Tactil_Teclat_Numeric = false;
            this.txtCodIntra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodIntra.Location = new System.Drawing.Point(137, 125);
            this.txtCodIntra.MaxLength = 3;
            this.txtCodIntra.Name = "txtCodIntra";
            this.txtCodIntra.Size = new System.Drawing.Size(62, 24);
            this.txtCodIntra.TabIndex = 9;
            //
            // lblIso
            //
            this.lblIso.AutoSize = true;
            this.lblIso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblIso.Location = new System.Drawing.Point(37, 68);
            this.lblIso.Name = "lblIso";
            this.lblIso.Size = new System.Drawing.Size(31, 17);
            this.lblIso.TabIndex = 4;
            this.lblIso.Text = "ISO:";
            //
            // txtIso2
            //
            this.txtIso2._CanChangeStyle = false;
            this.txtIso2._NoMostrarTecladoTactil = false;
            this.txtIso2._PasswordChar = '\0';
            this.txtIso2._SoloNumeros = false;
            this.txtIso2._Tactil_Teclat_Numeric = false;
            this.txtIso2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIso2.Location = new System.Drawing.Point(137, 65);
            this.txtIso2.MaxLength = 3;
            this.txtIso2.Name = "txtIso2";
            this.txtIso2.Size = new System.Drawing.Size(62, 24);
            this.txtIso2.TabIndex = 5;
            //
            // lblCEstadistico
            //
            this.lblCEstadistico.AutoSize = true;
            this.lblCEstadistico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCEstadistico.Location = new System.Drawing.Point(18, 36);
            this.lblCEstadistico.Name = "lblCEstadistico";
            this.lblCEstadistico.Size = new System.Drawing.Size(88, 17);
            this.lblCEstadistico.TabIndex = 3;
            this.lblCEstadistico.Text = "C. Estadístico:";
            //
            // txtEstad
            //
            this.txtEstad._CanChangeStyle = false;
            this.txtEstad._NoMostrarTecladoTactil = false;
            this.txtEstad._PasswordChar = '\0';
            this.txtEstad._SoloNumeros = false;
            this.txtEstad._Tactil_Teclat_Numeric = false;
            this.txtEstad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEstad.Location = new System.Drawing.Point(118, 33);
            this.txtEstad.MaxLength = 6;
            this.txtEstad.Name = "txtEstad";
            this.txtEstad.Size = new System.Drawing.Size(62, 24);
            this.txtEstad.TabIndex = 4;
            //
            // lblCPais
            //
            this.lblCPais.AutoSize = true;
            this.lblCPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCPais.Location = new System.Drawing.Point(18, 6);
            this.lblCPais.Name = "lblCPais";
            this.lblCPais.Size = new System.Drawing.Size(49, 17);
            this.lblCPais.TabIndex = 0;
            this.lblCPais.Text = "C. País:";
            //
            // txtIso
            //
            this.txtIso._CanChangeStyle = false;
            this.txtIso._NoMostrarTecladoTactil = false;
            this.txtIso._PasswordChar = '\0';
            this.txtIso._SoloNumeros = false;
            this.txtIso._Tactil_Teclat_Numeric = false;
            this.txtIso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIso.Location = new System.Drawing.Point(118, 3);
            this.txtIso.MaxLength = 2;
            this.txtIso.Name = "txtIso";
            this.txtIso.Size = new System.Drawing.Size(62, 24);
            this.txtIso.TabIndex = 1;
            //
            // lblCPaisLeyenda
            //
            this.lblCPaisLeyenda.AutoSize = true;
            this.lblCPaisLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCPaisLeyenda.Location = new System.Drawing.Point(192, 6);
            this.lblCPaisLeyenda.Name = "lblCPaisLeyenda";
            this.lblCPaisLeyenda.Size = new System.Drawing.Size(112, 17);
            this.lblCPaisLeyenda.TabIndex = 2;
            this.lblCPaisLeyenda.Text = "(sólo para CSB68)";
            //
            // lblCEstadisticoLeyenda
            //
            this.lblCEstadisticoLeyenda.AutoSize = true;
            this.lblCEstadisticoLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCEstadisticoLeyenda.Location = new System.Drawing.Point(192, 36);
            this.lblCEstadisticoLeyenda.Name = "lblCEstadisticoLeyenda";
            this.lblCEstadisticoLeyenda.Size = new System.Drawing.Size(112, 17);
            this.lblCEstadisticoLeyenda.TabIndex = 5;
            this.lblCEstadisticoLeyenda.Text = "(sólo para CSB68)";
            //
            // ewPanelCSB
            //
            this.ewPanelCSB.Controls.Add(this.txtIso);
            this.ewPanelCSB.Controls.Add(this.lblCEstadisticoLeyenda);
            this.ewPanelCSB.Controls.Add(this.lblCPais);
            this.ewPanelCSB.Controls.Add(this.lblCPaisLeyenda);
            this.ewPanelCSB.Controls.Add(this.txtEstad);
            this.ewPanelCSB.Controls.Add(this.lblCEstadistico);
            this.ewPanelCSB.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelCSB.Location = new System.Drawing.Point(19, 275);
            this.ewPanelCSB.Name = "ewPanelCSB";
            this.ewPanelCSB.Size = new System.Drawing.Size(464, 59);
            this.ewPanelCSB.TabIndex = 18;
            //
            // lblDivisa
            //
            this.lblDivisa.AutoSize = true;
            this.lblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDivisa.Location = new System.Drawing.Point(37, 248);
            this.lblDivisa.Name = "lblDivisa";
            this.lblDivisa.Size = new System.Drawing.Size(45, 17);
            this.lblDivisa.TabIndex = 16;
            this.lblDivisa.Text = "Divisa:";
            //
            // txtDivisa
            //
            this.txtDivisa._Alto_Despleg_Combo = 106;
            this.txtDivisa._Ancho_Despleg_Combo = 302;
            this.txtDivisa._Autoload_Mante_FirstValue = false;
            this.txtDivisa._CaracterAncho = ' ';
            this.txtDivisa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtDivisa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDivisa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtDivisa._ListaTodosCodigos")));
            this.txtDivisa._Mostrar_Mensaje = true;
            this.txtDivisa._Relleno = '0';
            this.txtDivisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtDivisa._Valor_Vacio = true;
            this.txtDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDivisa.Location = new System.Drawing.Point(137, 245);
            this.txtDivisa.Margin = new System.Windows.Forms.Padding(2);
            this.txtDivisa.Name = "txtDivisa";
            this.txtDivisa.Size = new System.Drawing.Size(346, 25);
            this.txtDivisa.TabIndex = 17;
            //
            // frmPaises
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 611);
            this.Name = "frmPaises";
            this.Text = "frmPaises";
            this.Load += new System.EventHandler(this.frmPaises_Load);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericLongIban)).EndInit();
            this.ewPanelCSB.ResumeLayout(false);
            this.ewPanelCSB.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel lblLetra;
        private brinoria.objetos.ewtextbox txtLetra;
        private brinoria.objetos.ewtextbox txtMatricula;
        private brinoria.objetos.ewlabel lblMatricula;
        private brinoria.objetos.ewtextbox txtPrefijo;
        private brinoria.objetos.ewlabel lblPrefijo;
        private brinoria.objetos.ewlabel lblLongIban;
        private brinoria.txtbox.UserControls.txtIdioma txtIdioma;
        private brinoria.objetos.ewlabel lblIdioma;
        private brinoria.objetos.ewnumericupdown ewnumericLongIban;
        private brinoria.objetos.ewcheckbox chkCee;
        private brinoria.objetos.ewlabel lblCee;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtextbox txtCodIntra;
        private brinoria.objetos.ewlabel lblIso;
        private brinoria.objetos.ewtextbox txtIso2;
        private brinoria.objetos.ewlabel lblCEstadistico;
        private brinoria.objetos.ewtextbox txtEstad;
        private brinoria.objetos.ewlabel lblCPais;
        private brinoria.objetos.ewtextbox txtIso;
        private brinoria.objetos.ewlabel lblCEstadisticoLeyenda;
        private brinoria.objetos.ewlabel lblCPaisLeyenda;
        private brinoria.objetos.ewpanel ewPanelCSB;
        private brinoria.objetos.ewlabel lblDivisa;
        private brinoria.txtbox.UserControls.cmbDivisa txtDivisa;
    }
}
