using System;
using System.Windows.Forms;
using System.Drawing;

namespace brinoria.o365.UserControls
{
    partial class CuentaOffice365
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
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

        #region Código generado por el Diseñador de Componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CuentaOffice365));
            this.ewPanelO365 = new brinoria.objetos.ewpanel();
            this.lblCuentaO365 = new brinoria.objetos.ewlabel();
            this.txtCuentaO365 = new brinoria.objetos.ewtextbox();
            this.lblBusiness = new brinoria.objetos.ewlabel();
            this.btBusinessCenter = new brinoria.objetos.ewbutton();
            this.btLiberarCuenta = new brinoria.objetos.ewbutton();
            this.btAsociarCuenta = new brinoria.objetos.ewbutton();
            this.lblInfo = new brinoria.objetos.ewlabel();
            this.ewPanelO365.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelO365
            // 
            this.ewPanelO365.Controls.Add(this.lblCuentaO365);
            this.ewPanelO365.Controls.Add(this.txtCuentaO365);
            this.ewPanelO365.Controls.Add(this.lblBusiness);
            this.ewPanelO365.Controls.Add(this.btBusinessCenter);
            this.ewPanelO365.Controls.Add(this.btLiberarCuenta);
            this.ewPanelO365.Controls.Add(this.btAsociarCuenta);
            this.ewPanelO365.Controls.Add(this.lblInfo);
            this.ewPanelO365.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelO365.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelO365.Location = new System.Drawing.Point(0, 0);
            this.ewPanelO365.Name = "ewPanelO365";
            this.ewPanelO365.Size = new System.Drawing.Size(645, 274);
            this.ewPanelO365.TabIndex = 0;
            // 
            // lblCuentaO365
            // 
            this.lblCuentaO365.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCuentaO365.Location = new System.Drawing.Point(15, 81);
            this.lblCuentaO365.Name = "lblCuentaO365";
            this.lblCuentaO365.Size = new System.Drawing.Size(107, 17);
            this.lblCuentaO365.TabIndex = 13;
            this.lblCuentaO365.Text = "Cuenta asociada:";
            // 
            // txtCuentaO365
            // 
            this.txtCuentaO365._CanChangeStyle = false;
            this.txtCuentaO365._ErrorValidation = false;
            this.txtCuentaO365._NoMostrarTecladoTactil = false;
            this.txtCuentaO365._PasswordChar = '\0';
            this.txtCuentaO365._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCuentaO365._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtCuentaO365._SoloNumeros = false;
            this.txtCuentaO365._Tactil_Teclat_Numeric = false;
            this.txtCuentaO365._Tooltip = "";
            this.txtCuentaO365.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCuentaO365.Location = new System.Drawing.Point(135, 79);
            this.txtCuentaO365.Name = "txtCuentaO365";
            this.txtCuentaO365.ReadOnly = true;
            this.txtCuentaO365.Size = new System.Drawing.Size(484, 22);
            this.txtCuentaO365.TabIndex = 12;
            // 
            // lblBusiness
            // 
            this.lblBusiness.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBusiness.Location = new System.Drawing.Point(15, 171);
            this.lblBusiness.Name = "lblBusiness";
            this.lblBusiness.Size = new System.Drawing.Size(611, 35);
            this.lblBusiness.TabIndex = 11;
            this.lblBusiness.Text = "Acceda a Sage Business Center para crear nuevas cuentas de Microsoft 365 a otras " +
    "personas de su organización para que puedan utilizar Sage Apps";
            // 
            // btBusinessCenter
            // 
            this.btBusinessCenter._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBusinessCenter._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBusinessCenter._Tooltip = "";
            this.btBusinessCenter.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btBusinessCenter.Location = new System.Drawing.Point(15, 217);
            this.btBusinessCenter.Name = "btBusinessCenter";
            this.btBusinessCenter.Size = new System.Drawing.Size(163, 37);
            this.btBusinessCenter.TabIndex = 10;
            this.btBusinessCenter.Text = "Sage Business Center";
            this.btBusinessCenter.UseVisualStyleBackColor = true;
            this.btBusinessCenter.Click += new System.EventHandler(this.btBusinessCenter_Click);
            // 
            // btLiberarCuenta
            // 
            this.btLiberarCuenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btLiberarCuenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btLiberarCuenta._Tooltip = "";
            this.btLiberarCuenta.Enabled = false;
            this.btLiberarCuenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btLiberarCuenta.Location = new System.Drawing.Point(191, 116);
            this.btLiberarCuenta.Name = "btLiberarCuenta";
            this.btLiberarCuenta.Size = new System.Drawing.Size(163, 37);
            this.btLiberarCuenta.TabIndex = 9;
            this.btLiberarCuenta.Text = "Liberar cuenta";
            this.btLiberarCuenta.UseVisualStyleBackColor = true;
            this.btLiberarCuenta.Click += new System.EventHandler(this.btLiberarCuenta_Click);
            // 
            // btAsociarCuenta
            // 
            this.btAsociarCuenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAsociarCuenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAsociarCuenta._Tooltip = "";
            this.btAsociarCuenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btAsociarCuenta.Location = new System.Drawing.Point(15, 116);
            this.btAsociarCuenta.Name = "btAsociarCuenta";
            this.btAsociarCuenta.Size = new System.Drawing.Size(163, 37);
            this.btAsociarCuenta.TabIndex = 8;
            this.btAsociarCuenta.Text = "Asociar cuenta";
            this.btAsociarCuenta.UseVisualStyleBackColor = true;
            this.btAsociarCuenta.Click += new System.EventHandler(this.btAsociarCuenta_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInfo.Location = new System.Drawing.Point(15, 14);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(617, 61);
            this.lblInfo.TabIndex = 7;
            this.lblInfo.Text = resources.GetString("lblInfo.Text");
            // 
            // CuentaOffice365
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelO365);
            this.Name = "CuentaOffice365";
            this.Size = new System.Drawing.Size(645, 274);
            this.ewPanelO365.ResumeLayout(false);
            this.ewPanelO365.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
