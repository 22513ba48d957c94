using brinoria.objetos;
using brinoria.objetos.UserControls;
namespace gardenix.factucert.Visual.UserControls
{
    partial class DatosGenEventoNoVerifactu
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelTituloEvento = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosGeneralesEvento = new brinoria.objetos.ewpanel();
            this.ewpanelTipoEvento = new brinoria.objetos.ewpanel();
            this.ewlblTipoEvento = new brinoria.objetos.ewlabel();
            this.ewtxtTipoEvento = new brinoria.objetos.ewtextbox();
            this.ewpanelFechaRegistro = new brinoria.objetos.ewpanel();
            this.ewlblFechaRegistro = new brinoria.objetos.ewlabel();
            this.ewtxtFechaRegistro = new brinoria.objetos.ewtextbox();
            this.ewpanelTerminal = new brinoria.objetos.ewpanel();
            this.ewlblTerminal = new brinoria.objetos.ewlabel();
            this.ewtxtTerminal = new brinoria.objetos.ewtextbox();
            this.ewpanelHuella = new brinoria.objetos.ewpanel();
            this.ewlblHuella = new brinoria.objetos.ewlabel();
            this.ewtxtHuella = new brinoria.objetos.ewtextbox();
            this.ewpanelFirma = new brinoria.objetos.ewpanel();
            this.ewlblFirma = new brinoria.objetos.ewlabel();
            this.ewtxtFirma = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloEvento.SuspendLayout();
            this.ewpanelDatosGeneralesEvento.SuspendLayout();
            this.ewpanelTipoEvento.SuspendLayout();
            this.ewpanelFechaRegistro.SuspendLayout();
            this.ewpanelTerminal.SuspendLayout();
            this.ewpanelHuella.SuspendLayout();
            this.ewpanelFirma.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloEvento._Panel
            // 
            this.ewPanelTituloEvento._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEvento._Panel.Name = "_Panel";
            this.ewPanelTituloEvento._Panel.Size = new System.Drawing.Size(533, 60);
            this.ewPanelTituloEvento._Panel.TabIndex = 1;
            // 
            // ewPanelTituloEvento
            // 
            this.ewPanelTituloEvento.AllowDrop = true;

            this.ewPanelTituloEvento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));

            this.ewPanelTituloEvento.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEvento.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloEvento.Location = new System.Drawing.Point(5, 2);
            this.ewPanelTituloEvento.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEvento.Name = "ewPanelTituloEvento";
            this.ewPanelTituloEvento.Size = new System.Drawing.Size(556, 29);
            this.ewPanelTituloEvento.TabIndex = 22;
            this.ewPanelTituloEvento.TabStop = false;
            this.ewPanelTituloEvento._Titulo = "Evento";
            // 
            // ewpanelDatosGeneralesEvento
            // 
            this.ewpanelDatosGeneralesEvento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewpanelTipoEvento);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewpanelFechaRegistro);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewpanelTerminal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewpanelHuella);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewpanelFirma);
            this.ewpanelDatosGeneralesEvento.Font = new System.Drawing.Font("Sage UI", 11.25F);
            this.ewpanelDatosGeneralesEvento.Location = new System.Drawing.Point(5, 26);
            this.ewpanelDatosGeneralesEvento.Name = "ewpanelDatosGeneralesEvento";
            this.ewpanelDatosGeneralesEvento.Size = new System.Drawing.Size(558, 343);
            this.ewpanelDatosGeneralesEvento.TabIndex = 0;
            // 
            // ewpanelTipoEvento
            // 
            this.ewpanelTipoEvento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTipoEvento.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTipoEvento.Controls.Add(this.ewlblTipoEvento);
            this.ewpanelTipoEvento.Controls.Add(this.ewtxtTipoEvento);
            this.ewpanelTipoEvento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipoEvento.Location = new System.Drawing.Point(5, 4);
            this.ewpanelTipoEvento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipoEvento.Name = "ewpanelTipoEvento";
            this.ewpanelTipoEvento.Size = new System.Drawing.Size(547, 66);
            this.ewpanelTipoEvento.TabIndex = 0;
            // 
            // ewlblTipoEvento
            // 
            this.ewlblTipoEvento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoEvento.AutoSize = true;
            this.ewlblTipoEvento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoEvento.Location = new System.Drawing.Point(5, 8);
            this.ewlblTipoEvento.Name = "ewlblTipoEvento";
            this.ewlblTipoEvento.Size = new System.Drawing.Size(80, 17);
            this.ewlblTipoEvento.TabIndex = 0;
            this.ewlblTipoEvento.Text = "Tipo evento:";
            // 
            // ewtxtTipoEvento
            // 
            this.ewtxtTipoEvento._CanChangeStyle = false;
            this.ewtxtTipoEvento._DescripcionError = "";
            this.ewtxtTipoEvento._DescripcionOpcional = null;
            this.ewtxtTipoEvento._EditMode = false;
            this.ewtxtTipoEvento._ErrorValidation = false;
            this.ewtxtTipoEvento._EsOpcionalConfigUser = false;
            this.ewtxtTipoEvento._NoMostrarTecladoTactil = false;
            this.ewtxtTipoEvento._PasswordChar = '\0';
            this.ewtxtTipoEvento._PermitirConfigUser = true;
            this.ewtxtTipoEvento._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTipoEvento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTipoEvento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTipoEvento._SoloNumeros = false;
            this.ewtxtTipoEvento._Tactil_Teclat_Numeric = false;
            this.ewtxtTipoEvento._Tooltip = "";
            this.ewtxtTipoEvento._UsuarioPermiteConfigUser = false;
            this.ewtxtTipoEvento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtTipoEvento.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewtxtTipoEvento.Location = new System.Drawing.Point(121, 8);
            this.ewtxtTipoEvento.Multiline = true;
            this.ewtxtTipoEvento.Name = "ewtxtTipoEvento";
            this.ewtxtTipoEvento.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtTipoEvento.Size = new System.Drawing.Size(420, 52);
            this.ewtxtTipoEvento.TabIndex = 3;
            // 
            // ewpanelFechaRegistro
            // 
            this.ewpanelFechaRegistro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFechaRegistro.Controls.Add(this.ewlblFechaRegistro);
            this.ewpanelFechaRegistro.Controls.Add(this.ewtxtFechaRegistro);
            this.ewpanelFechaRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaRegistro.Location = new System.Drawing.Point(5, 72);
            this.ewpanelFechaRegistro.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaRegistro.Name = "ewpanelFechaRegistro";
            this.ewpanelFechaRegistro.Size = new System.Drawing.Size(547, 30);
            this.ewpanelFechaRegistro.TabIndex = 1;
            // 
            // ewlblFechaRegistro
            // 
            this.ewlblFechaRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaRegistro.AutoSize = true;
            this.ewlblFechaRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaRegistro.Location = new System.Drawing.Point(5, 6);
            this.ewlblFechaRegistro.Name = "ewlblFechaRegistro";
            this.ewlblFechaRegistro.Size = new System.Drawing.Size(113, 17);
            this.ewlblFechaRegistro.TabIndex = 0;
            this.ewlblFechaRegistro.Text = "Fecha de registro:";
            // 
            // ewtxtFechaRegistro
            // 
            this.ewtxtFechaRegistro._CanChangeStyle = false;
            this.ewtxtFechaRegistro._DescripcionError = "";
            this.ewtxtFechaRegistro._DescripcionOpcional = null;
            this.ewtxtFechaRegistro._EditMode = false;
            this.ewtxtFechaRegistro._ErrorValidation = false;
            this.ewtxtFechaRegistro._EsOpcionalConfigUser = false;
            this.ewtxtFechaRegistro._NoMostrarTecladoTactil = false;
            this.ewtxtFechaRegistro._PasswordChar = '\0';
            this.ewtxtFechaRegistro._PermitirConfigUser = true;
            this.ewtxtFechaRegistro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFechaRegistro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFechaRegistro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFechaRegistro._SoloNumeros = false;
            this.ewtxtFechaRegistro._Tactil_Teclat_Numeric = false;
            this.ewtxtFechaRegistro._Tooltip = "";
            this.ewtxtFechaRegistro._UsuarioPermiteConfigUser = false;
            this.ewtxtFechaRegistro.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewtxtFechaRegistro.Location = new System.Drawing.Point(121, 4);
            this.ewtxtFechaRegistro.Name = "ewtxtFechaRegistro";
            this.ewtxtFechaRegistro.Size = new System.Drawing.Size(172, 23);
            this.ewtxtFechaRegistro.TabIndex = 3;
            // 
            // ewpanelTerminal
            // 
            this.ewpanelTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTerminal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTerminal.Controls.Add(this.ewlblTerminal);
            this.ewpanelTerminal.Controls.Add(this.ewtxtTerminal);
            this.ewpanelTerminal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTerminal.Location = new System.Drawing.Point(5, 104);
            this.ewpanelTerminal.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTerminal.Name = "ewpanelTerminal";
            this.ewpanelTerminal.Size = new System.Drawing.Size(547, 32);
            this.ewpanelTerminal.TabIndex = 0;
            // 
            // ewlblTerminal
            // 
            this.ewlblTerminal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTerminal.AutoSize = true;
            this.ewlblTerminal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTerminal.Location = new System.Drawing.Point(5, 6);
            this.ewlblTerminal.Name = "ewlblTerminal";
            this.ewlblTerminal.Size = new System.Drawing.Size(60, 17);
            this.ewlblTerminal.TabIndex = 0;
            this.ewlblTerminal.Text = "Terminal:";
            // 
            // ewtxtTerminal
            // 
            this.ewtxtTerminal._CanChangeStyle = false;
            this.ewtxtTerminal._DescripcionError = "";
            this.ewtxtTerminal._DescripcionOpcional = null;
            this.ewtxtTerminal._EditMode = false;
            this.ewtxtTerminal._ErrorValidation = false;
            this.ewtxtTerminal._EsOpcionalConfigUser = false;
            this.ewtxtTerminal._NoMostrarTecladoTactil = false;
            this.ewtxtTerminal._PasswordChar = '\0';
            this.ewtxtTerminal._PermitirConfigUser = true;
            this.ewtxtTerminal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTerminal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTerminal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTerminal._SoloNumeros = false;
            this.ewtxtTerminal._Tactil_Teclat_Numeric = false;
            this.ewtxtTerminal._Tooltip = "";
            this.ewtxtTerminal._UsuarioPermiteConfigUser = false;
            this.ewtxtTerminal.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewtxtTerminal.Location = new System.Drawing.Point(121, 5);
            this.ewtxtTerminal.Name = "ewtxtTerminal";
            this.ewtxtTerminal.Size = new System.Drawing.Size(173, 23);
            this.ewtxtTerminal.TabIndex = 2;
            // 
            // ewpanelHuella
            // 
            this.ewpanelHuella.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelHuella.Controls.Add(this.ewlblHuella);
            this.ewpanelHuella.Controls.Add(this.ewtxtHuella);
            this.ewpanelHuella.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelHuella.Location = new System.Drawing.Point(5, 138);
            this.ewpanelHuella.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelHuella.Name = "ewpanelHuella";
            this.ewpanelHuella.Size = new System.Drawing.Size(547, 62);
            this.ewpanelHuella.TabIndex = 4;
            // 
            // ewlblHuella
            // 
            this.ewlblHuella._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblHuella.AutoSize = true;
            this.ewlblHuella.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblHuella.Location = new System.Drawing.Point(5, 5);
            this.ewlblHuella.Name = "ewlblHuella";
            this.ewlblHuella.Size = new System.Drawing.Size(47, 17);
            this.ewlblHuella.TabIndex = 0;
            this.ewlblHuella.Text = "Huella:";
            // 
            // ewtxtHuella
            // 
            this.ewtxtHuella._CanChangeStyle = false;
            this.ewtxtHuella._DescripcionError = "";
            this.ewtxtHuella._DescripcionOpcional = null;
            this.ewtxtHuella._EditMode = false;
            this.ewtxtHuella._ErrorValidation = false;
            this.ewtxtHuella._EsOpcionalConfigUser = false;
            this.ewtxtHuella._NoMostrarTecladoTactil = false;
            this.ewtxtHuella._PasswordChar = '\0';
            this.ewtxtHuella._PermitirConfigUser = true;
            this.ewtxtHuella._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtHuella._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtHuella._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtHuella._SoloNumeros = false;
            this.ewtxtHuella._Tactil_Teclat_Numeric = false;
            this.ewtxtHuella._Tooltip = "";
            this.ewtxtHuella._UsuarioPermiteConfigUser = false;
            this.ewtxtHuella.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtHuella.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewtxtHuella.Location = new System.Drawing.Point(121, 5);
            this.ewtxtHuella.Multiline = true;
            this.ewtxtHuella.Name = "ewtxtHuella";
            this.ewtxtHuella.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtHuella.Size = new System.Drawing.Size(420, 52);
            this.ewtxtHuella.TabIndex = 1;
            // 
            // ewpanelFirma
            // 
            this.ewpanelFirma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFirma.Controls.Add(this.ewlblFirma);
            this.ewpanelFirma.Controls.Add(this.ewtxtFirma);
            this.ewpanelFirma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFirma.Location = new System.Drawing.Point(5, 202);
            this.ewpanelFirma.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFirma.Name = "ewpanelFirma";
            this.ewpanelFirma.Size = new System.Drawing.Size(547, 137);
            this.ewpanelFirma.TabIndex = 5;
            // 
            // ewlblFirma
            // 
            this.ewlblFirma._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFirma.AutoSize = true;
            this.ewlblFirma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFirma.Location = new System.Drawing.Point(5, 5);
            this.ewlblFirma.Name = "ewlblFirma";
            this.ewlblFirma.Size = new System.Drawing.Size(43, 17);
            this.ewlblFirma.TabIndex = 0;
            this.ewlblFirma.Text = "Firma:";
            // 
            // ewtxtFirma
            // 
            this.ewtxtFirma._CanChangeStyle = false;
            this.ewtxtFirma._DescripcionError = "";
            this.ewtxtFirma._DescripcionOpcional = null;
            this.ewtxtFirma._EditMode = false;
            this.ewtxtFirma._ErrorValidation = false;
            this.ewtxtFirma._EsOpcionalConfigUser = false;
            this.ewtxtFirma._NoMostrarTecladoTactil = false;
            this.ewtxtFirma._PasswordChar = '\0';
            this.ewtxtFirma._PermitirConfigUser = true;
            this.ewtxtFirma._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFirma._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFirma._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFirma._SoloNumeros = false;
            this.ewtxtFirma._Tactil_Teclat_Numeric = false;
            this.ewtxtFirma._Tooltip = "";
            this.ewtxtFirma._UsuarioPermiteConfigUser = false;
            this.ewtxtFirma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtFirma.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewtxtFirma.Location = new System.Drawing.Point(121, 5);
            this.ewtxtFirma.Multiline = true;
            this.ewtxtFirma.Name = "ewtxtFirma";
            this.ewtxtFirma.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtFirma.Size = new System.Drawing.Size(420, 124);
            this.ewtxtFirma.TabIndex = 1;
            // 
            // DatosGenEventoNoVerifactu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloEvento);
            this.Controls.Add(this.ewpanelDatosGeneralesEvento);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "DatosGenEventoNoVerifactu";
            this.Size = new System.Drawing.Size(566, 385);
            this.ewPanelTituloEvento.ResumeLayout(false);
            this.ewpanelDatosGeneralesEvento.ResumeLayout(false);
            this.ewpanelTipoEvento.ResumeLayout(false);
            this.ewpanelTipoEvento.PerformLayout();
            this.ewpanelFechaRegistro.ResumeLayout(false);
            this.ewpanelFechaRegistro.PerformLayout();
            this.ewpanelTerminal.ResumeLayout(false);
            this.ewpanelTerminal.PerformLayout();
            this.ewpanelHuella.ResumeLayout(false);
            this.ewpanelHuella.PerformLayout();
            this.ewpanelFirma.ResumeLayout(false);
            this.ewpanelFirma.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ewPanelTitulo ewPanelTituloEvento;
        private ewpanel ewpanelDatosGeneralesEvento;
        private ewpanel ewpanelTipoEvento;
        private ewlabel ewlblTipoEvento;
        private ewpanel ewpanelFechaRegistro;
        private ewlabel ewlblFechaRegistro;
        private ewpanel ewpanelTerminal;
        private ewlabel ewlblTerminal;
        private ewToolTip ewToolTipDatos;
        private ewtextbox ewtxtTerminal;
        private ewtextbox ewtxtFechaRegistro;
        private ewtextbox ewtxtTipoEvento;
        private ewpanel ewpanelFirma;
        private ewtextbox ewtxtFirma;
        private ewlabel ewlblFirma;
        private ewpanel ewpanelHuella;
        private ewtextbox ewtxtHuella;
        private ewlabel ewlblHuella;
    }
}
