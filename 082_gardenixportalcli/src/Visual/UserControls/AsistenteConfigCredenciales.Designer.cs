using gardenix.portalcli.Visual.Forms;
using brinoria.db;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using brinoria.usuario.UserControls;
using System.Windows.Forms;

namespace gardenix.portalcli.Visual.UserControls
{
    partial class AsistenteConfigCredenciales
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                CancelarSuscripcionEventos();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteConfigCredenciales));
            ewlabel2 = new brinoria.objetos.ewlabel();
            ewlabel1 = new brinoria.objetos.ewlabel();
            ewLabelTitulo = new brinoria.objetos.ewlabel();
            cuentaSage = new brinoria.usuario.UserControls.CuentaSageMante();
            ewlabel4 = new brinoria.objetos.ewlabel();
            txtUsuarioSage50 = new brinoria.txtbox.UserControls.txtUsuario();
            ewPanelTituloPortal = new brinoria.objetos.UserControls.ewPanelTitulo();
            userUsuarioPortal = new gardenix.portalcli.Visual.UserControls.UserUsuarioPortal();
            ewPanelTituloPortal.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = LocalizacionOpcion.ArribaIzquierda;
            this.ewlabel2._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel2.Location = new System.Drawing.Point(10, 227);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(733, 51);
            this.ewlabel2.TabIndex = 25;
            this.ewlabel2.Text = resources.GetString("ewlabel2.Text");
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = LocalizacionOpcion.ArribaIzquierda;
            this.ewlabel1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(10, 49);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(733, 51);
            this.ewlabel1.TabIndex = 19;
            this.ewlabel1.Text = resources.GetString("ewlabel1.Text");
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = LocalizacionOpcion.ArribaIzquierda;
            this.ewLabelTitulo.AutoSize = true;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelTitulo.Location = new System.Drawing.Point(10, 10);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(288, 25);
            this.ewLabelTitulo.TabIndex = 18;
            this.ewLabelTitulo.Text = "Asignar credenciales a usuarios";
            // 
            // cuentaSage
            // 
            this.cuentaSage._CodigoCargadoVisual = "";
            this.cuentaSage._ewMante = null;
            this.cuentaSage._MostrarLabelAyuda = false;
            this.cuentaSage._SoloVincular = false;
            this.cuentaSage.Location = new System.Drawing.Point(0, 317);
            this.cuentaSage.Name = "cuentaSage";
            this.cuentaSage.Size = new System.Drawing.Size(744, 112);
            this.cuentaSage.TabIndex = 3;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = LocalizacionOpcion.ArribaIzquierda;
            this.ewlabel4._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel4.Location = new System.Drawing.Point(18, 297);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(111, 17);
            this.ewlabel4.TabIndex = 29;
            this.ewlabel4.Text = "Usuario Sage 50: ";
            // 
            // txtUsuarioSage50
            // 
            this.txtUsuarioSage50._Alto_Despleg_Combo = 106;
            this.txtUsuarioSage50._Ancho_Despleg_Combo = 303;
            this.txtUsuarioSage50._AnchoCombo = 0;
            this.txtUsuarioSage50._Autoload_Mante_FirstValue = false;
            this.txtUsuarioSage50._CaracterAncho = ' ';
            this.txtUsuarioSage50._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtUsuarioSage50._ColumnasMultiLine")));
            this.txtUsuarioSage50._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtUsuarioSage50._CrearManteSiCodigoNoExiste = true;
            this.txtUsuarioSage50._DescripcionError = "";
            this.txtUsuarioSage50._DescripcionOpcional = null;
            this.txtUsuarioSage50._EditMode = false;
            this.txtUsuarioSage50._EsOpcionalConfigUser = false;
            this.txtUsuarioSage50._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtUsuarioSage50._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtUsuarioSage50._ListaTodosCodigos")));
            this.txtUsuarioSage50._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtUsuarioSage50._Mostrar_Mensaje = true;
            this.txtUsuarioSage50._NewBrand = false;
            this.txtUsuarioSage50._PermitirConfigUser = true;
            this.txtUsuarioSage50._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtUsuarioSage50._SoloSupervisor = false;
            this.txtUsuarioSage50._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtUsuarioSage50._UsuarioPermiteConfigUser = false;
            this.txtUsuarioSage50.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtUsuarioSage50.Location = new System.Drawing.Point(184, 297);
            this.txtUsuarioSage50.Margin = new System.Windows.Forms.Padding(2);
            this.txtUsuarioSage50.Name = "txtUsuarioSage50";
            this.txtUsuarioSage50.Size = new System.Drawing.Size(330, 25);
            this.txtUsuarioSage50.TabIndex = 2;
            // 
            // ewPanelTituloPortal._Panel
            // 
            this.ewPanelTituloPortal._Panel.AllowDrop = true;
            this.ewPanelTituloPortal._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPortal._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPortal._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPortal._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloPortal._Panel.Name = "_Panel";
            this.ewPanelTituloPortal._Panel.Size = new System.Drawing.Size(700, 26);
            this.ewPanelTituloPortal._Panel.TabIndex = 1;
            this.ewPanelTituloPortal._Titulo = "Datos Portal del cliente";
            // 
            // ewPanelTituloPortal
            // 
            this.ewPanelTituloPortal.AllowDrop = true;
            this.ewPanelTituloPortal.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPortal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPortal.Location = new System.Drawing.Point(13, 96);
            this.ewPanelTituloPortal.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPortal.Name = "ewPanelTituloPortal";
            this.ewPanelTituloPortal.Size = new System.Drawing.Size(700, 26);
            this.ewPanelTituloPortal.TabIndex = 31;
            // 
            // userUsuarioPortal
            // 
            this.userUsuarioPortal._ModoRestablecer = false;
            this.userUsuarioPortal.Font = new System.Drawing.Font("Sage UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userUsuarioPortal.Location = new System.Drawing.Point(17, 125);
            this.userUsuarioPortal.Name = "userUsuarioPortal";
            this.userUsuarioPortal.Size = new System.Drawing.Size(532, 83);
            this.userUsuarioPortal.TabIndex = 30;
            // 
            // AsistenteConfigCredenciales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelTituloPortal);
            this.Controls.Add(this.userUsuarioPortal);
            this.Controls.Add(this.txtUsuarioSage50);
            this.Controls.Add(this.ewlabel4);
            this.Controls.Add(this.cuentaSage);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewLabelTitulo);
            this.Font = new System.Drawing.Font("Sage UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteConfigCredenciales";
            this.Size = new System.Drawing.Size(760, 583);
            this.Load += new System.EventHandler(this.AsistenteConfigCredenciales_Load);
            this.ewPanelTituloPortal.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewlabel2;
        private CuentaSageMante cuentaSage;
        private ewlabel ewlabel4;
        private txtUsuario txtUsuarioSage50;
        private ewPanelTitulo ewPanelTituloPortal;
        private UserUsuarioPortal userUsuarioPortal;
    }
}
