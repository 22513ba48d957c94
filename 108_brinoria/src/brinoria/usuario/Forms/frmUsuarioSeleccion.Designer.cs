using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.usuario.Forms
{
    partial class frmUsuarioSeleccion
    {
        private IContainer components;
        private brinoria.txtbox.UserControls.txtUsuario txtUsuarioSel;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtextbox ewtextboxDescrip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsuarioSeleccion));
            this.txtUsuarioSel = new brinoria.txtbox.UserControls.txtUsuario();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtextboxDescrip = new brinoria.objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(206, 189);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(-18, 39);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(81, 189);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtUsuarioSel
            // 
            this.txtUsuarioSel._Alto_Despleg_Combo = 106;
            this.txtUsuarioSel._Ancho_Despleg_Combo = 303;
            this.txtUsuarioSel._Autoload_Mante_FirstValue = false;
            this.txtUsuarioSel._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtUsuarioSel._Expandir = false;
            this.txtUsuarioSel._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtUsuarioSel._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtUsuarioSel._ListaTodosCodigos")));
            this.txtUsuarioSel._Mostrar_Mante = false;
            this.txtUsuarioSel._Mostrar_Mensaje = true;
            this.txtUsuarioSel._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtUsuarioSel._Valor_Vacio = true;
            this.txtUsuarioSel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtUsuarioSel.Location = new System.Drawing.Point(12, 123);
            this.txtUsuarioSel.Margin = new System.Windows.Forms.Padding(2);
            this.txtUsuarioSel.Name = "txtUsuarioSel";
            this.txtUsuarioSel.Size = new System.Drawing.Size(289, 25);
            this.txtUsuarioSel.TabIndex = 4;
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewpanel1);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(312, 167);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Usuario";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(14, 9);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(312, 167);
            this.ewPanelTitulo1.TabIndex = 5;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtextboxDescrip);
            this.ewpanel1.Controls.Add(this.txtUsuarioSel);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(312, 167);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewtextboxDescrip
            // 
            this.ewtextboxDescrip._CanChangeStyle = false;
            this.ewtextboxDescrip._NoMostrarTecladoTactil = false;
            this.ewtextboxDescrip._PasswordChar = '\0';
            this.ewtextboxDescrip._SoloNumeros = false;
            this.ewtextboxDescrip._Tactil_Teclat_Numeric = false;
            this.ewtextboxDescrip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ewtextboxDescrip.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxDescrip.Location = new System.Drawing.Point(12, 36);
            this.ewtextboxDescrip.Multiline = true;
            this.ewtextboxDescrip.Name = "ewtextboxDescrip";
            this.ewtextboxDescrip.Size = new System.Drawing.Size(289, 73);
            this.ewtextboxDescrip.TabIndex = 5;
            this.ewtextboxDescrip.Visible = false;
            // 
            // frmUsuarioSeleccion
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 245);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Name = "frmUsuarioSeleccion";
            this.Text = "Selección de usuario";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
