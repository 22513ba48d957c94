using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmModifMasivaPvp
    {
        #region Atributos
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewlabel ewlblTarifa;
        private brinoria.objetos.ewlabel ewlblIncrem;
        private brinoria.txtbox.UserControls.txtTarifa txtTarifa;
        private brinoria.objetos.ewradiobutton ewrdbModifPrecios;
        private brinoria.objetos.ewlabel ewlblTarifa1;
        private brinoria.objetos.ewlabel ewlblTarifa2;
        private brinoria.objetos.ewlabel ewlblNumCambios;
        private brinoria.txtbox.UserControls.txtTarifa txtTarifa1;
        private brinoria.txtbox.UserControls.txtTarifa txtTarifa2;
        private brinoria.objetos.ewradiobutton ewrdbInterTarifas;
        private brinoria.objetos.ewcombobox ewcmbTipoIncremento;
        private brinoria.objetos.ewnumericupdown ewnumIncrem;
        #endregion

        #region Constructor / Destructor
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Diseñador de componentes de Windows
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModifMasivaPvp));
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblTarifa = new brinoria.objetos.ewlabel();
            this.ewlblIncrem = new brinoria.objetos.ewlabel();
            this.ewlblTarifa1 = new brinoria.objetos.ewlabel();
            this.ewlblTarifa2 = new brinoria.objetos.ewlabel();
            this.ewlblNumCambios = new brinoria.objetos.ewlabel();
            this.txtTarifa = new brinoria.txtbox.UserControls.txtTarifa();
            this.txtTarifa1 = new brinoria.txtbox.UserControls.txtTarifa();
            this.txtTarifa2 = new brinoria.txtbox.UserControls.txtTarifa();
            this.ewrdbModifPrecios = new brinoria.objetos.ewradiobutton();
            this.ewrdbInterTarifas = new brinoria.objetos.ewradiobutton();
            this.ewcmbTipoIncremento = new brinoria.objetos.ewcombobox();
            this.ewnumIncrem = new brinoria.objetos.ewnumericupdown();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumIncrem)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(658, 234);
            this.btDocCancelar1.TabIndex = 8;
            this.btDocCancelar1.Text = " &Cancelar";
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(652, 222);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(531, 234);
            this.btDocAceptar1.TabIndex = 7;
            this.btDocAceptar1.Text = "&Aplicar cambios";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(768, 27);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Modificación masiva de precios";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(9, 9);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(768, 27);
            this.ewPanelTitulo1.TabIndex = 3;
            // 
            // ewlblTarifa
            // 
            this.ewlblTarifa.AutoSize = true;
            this.ewlblTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTarifa.Location = new System.Drawing.Point(65, 83);
            this.ewlblTarifa.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblTarifa.Name = "ewlblTarifa";
            this.ewlblTarifa.Size = new System.Drawing.Size(44, 17);
            this.ewlblTarifa.TabIndex = 5;
            this.ewlblTarifa.Text = "Tarifa:";
            // 
            // ewlblIncrem
            // 
            this.ewlblIncrem.AutoSize = true;
            this.ewlblIncrem.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblIncrem.Location = new System.Drawing.Point(475, 83);
            this.ewlblIncrem.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblIncrem.Name = "ewlblIncrem";
            this.ewlblIncrem.Size = new System.Drawing.Size(35, 17);
            this.ewlblIncrem.TabIndex = 6;
            this.ewlblIncrem.Text = "(+/-)";
            // 
            // ewlblTarifa1
            // 
            this.ewlblTarifa1.AutoSize = true;
            this.ewlblTarifa1.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTarifa1.Location = new System.Drawing.Point(65, 161);
            this.ewlblTarifa1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblTarifa1.Name = "ewlblTarifa1";
            this.ewlblTarifa1.Size = new System.Drawing.Size(55, 17);
            this.ewlblTarifa1.TabIndex = 7;
            this.ewlblTarifa1.Text = "Tarifa 1:";
            // 
            // ewlblTarifa2
            // 
            this.ewlblTarifa2.AutoSize = true;
            this.ewlblTarifa2.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTarifa2.Location = new System.Drawing.Point(65, 196);
            this.ewlblTarifa2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblTarifa2.Name = "ewlblTarifa2";
            this.ewlblTarifa2.Size = new System.Drawing.Size(55, 17);
            this.ewlblTarifa2.TabIndex = 8;
            this.ewlblTarifa2.Text = "Tarifa 2:";
            // 
            // ewlblNumCambios
            // 
            this.ewlblNumCambios.AutoSize = true;
            this.ewlblNumCambios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumCambios.Location = new System.Drawing.Point(30, 247);
            this.ewlblNumCambios.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblNumCambios.Name = "ewlblNumCambios";
            this.ewlblNumCambios.Size = new System.Drawing.Size(360, 17);
            this.ewlblNumCambios.TabIndex = 9;
            this.ewlblNumCambios.Text = "Los cambios se realizaran en los XX artículos seleccionados.";
            // 
            // txtTarifa
            // 
            this.txtTarifa._Alto_Despleg_Combo = 106;
            this.txtTarifa._Ancho_Despleg_Combo = 197;
            this.txtTarifa._AnchoCombo = 0;
            this.txtTarifa._Autoload_Mante_FirstValue = false;
            this.txtTarifa._CaracterAncho = ' ';
            this.txtTarifa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTarifa._Documento = null;
            this.txtTarifa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTarifa._ListaTodosCodigos")));
            this.txtTarifa._Mostrar_Mensaje = true;
            this.txtTarifa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa.Location = new System.Drawing.Point(135, 79);
            this.txtTarifa.Margin = new System.Windows.Forms.Padding(2);
            this.txtTarifa.Name = "txtTarifa";
            this.txtTarifa.Size = new System.Drawing.Size(330, 25);
            this.txtTarifa.TabIndex = 1;
            // 
            // txtTarifa1
            // 
            this.txtTarifa1._Alto_Despleg_Combo = 106;
            this.txtTarifa1._Ancho_Despleg_Combo = 197;
            this.txtTarifa1._AnchoCombo = 0;
            this.txtTarifa1._Autoload_Mante_FirstValue = false;
            this.txtTarifa1._CaracterAncho = ' ';
            this.txtTarifa1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTarifa1._Documento = null;
            this.txtTarifa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTarifa1._ListaTodosCodigos")));
            this.txtTarifa1._Mostrar_Mensaje = true;
            this.txtTarifa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTarifa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa1.Location = new System.Drawing.Point(135, 157);
            this.txtTarifa1.Margin = new System.Windows.Forms.Padding(2);
            this.txtTarifa1.Name = "txtTarifa1";
            this.txtTarifa1.Size = new System.Drawing.Size(330, 25);
            this.txtTarifa1.TabIndex = 5;
            // 
            // txtTarifa2
            // 
            this.txtTarifa2._Alto_Despleg_Combo = 106;
            this.txtTarifa2._Ancho_Despleg_Combo = 197;
            this.txtTarifa2._AnchoCombo = 0;
            this.txtTarifa2._Autoload_Mante_FirstValue = false;
            this.txtTarifa2._CaracterAncho = ' ';
            this.txtTarifa2._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTarifa2._Documento = null;
            this.txtTarifa2._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa2._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTarifa2._ListaTodosCodigos")));
            this.txtTarifa2._Mostrar_Mensaje = true;
            this.txtTarifa2._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTarifa2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa2.Location = new System.Drawing.Point(135, 192);
            this.txtTarifa2.Margin = new System.Windows.Forms.Padding(2);
            this.txtTarifa2.Name = "txtTarifa2";
            this.txtTarifa2.Size = new System.Drawing.Size(330, 25);
            this.txtTarifa2.TabIndex = 6;
            // 
            // ewrdbModifPrecios
            // 
            this.ewrdbModifPrecios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbModifPrecios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbModifPrecios.AutoSize = true;
            this.ewrdbModifPrecios.Checked = true;
            this.ewrdbModifPrecios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbModifPrecios.Location = new System.Drawing.Point(33, 49);
            this.ewrdbModifPrecios.Name = "ewrdbModifPrecios";
            this.ewrdbModifPrecios.Size = new System.Drawing.Size(246, 21);
            this.ewrdbModifPrecios.TabIndex = 0;
            this.ewrdbModifPrecios.TabStop = true;
            this.ewrdbModifPrecios.Text = "Modificar precios a partir de un valor";
            this.ewrdbModifPrecios.UseVisualStyleBackColor = true;
            // 
            // ewrdbInterTarifas
            // 
            this.ewrdbInterTarifas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbInterTarifas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbInterTarifas.AutoSize = true;
            this.ewrdbInterTarifas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbInterTarifas.Location = new System.Drawing.Point(33, 126);
            this.ewrdbInterTarifas.Name = "ewrdbInterTarifas";
            this.ewrdbInterTarifas.Size = new System.Drawing.Size(220, 21);
            this.ewrdbInterTarifas.TabIndex = 4;
            this.ewrdbInterTarifas.Text = "Intercambiar precios entre tarifas";
            this.ewrdbInterTarifas.UseVisualStyleBackColor = true;
            // 
            // ewcmbTipoIncremento
            // 
            this.ewcmbTipoIncremento._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTipoIncremento._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoIncremento.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTipoIncremento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTipoIncremento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbTipoIncremento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoIncremento.FormattingEnabled = true;
            this.ewcmbTipoIncremento.Location = new System.Drawing.Point(642, 79);
            this.ewcmbTipoIncremento.Name = "ewcmbTipoIncremento";
            this.ewcmbTipoIncremento.Size = new System.Drawing.Size(121, 24);
            this.ewcmbTipoIncremento.TabIndex = 15;
            // 
            // ewnumIncrem
            // 
            this.ewnumIncrem._ErrorValidation = false;
            this.ewnumIncrem._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnumIncrem._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumIncrem._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumIncrem._ReadOnly = false;
            this.ewnumIncrem._SelectOnEntry = false;
            this.ewnumIncrem._Tooltip = "";
            this.ewnumIncrem.DecimalPlaces = 2;
            this.ewnumIncrem.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumIncrem.Location = new System.Drawing.Point(521, 79);
            this.ewnumIncrem.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ewnumIncrem.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ewnumIncrem.Name = "ewnumIncrem";
            this.ewnumIncrem.Size = new System.Drawing.Size(107, 24);
            this.ewnumIncrem.TabIndex = 2;
            this.ewnumIncrem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumIncrem.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // frmModifMasivaPvp
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.ClientSize = new System.Drawing.Size(783, 283);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.ewrdbModifPrecios);
            this.Controls.Add(this.ewlblTarifa);
            this.Controls.Add(this.txtTarifa);
            this.Controls.Add(this.ewlblIncrem);
            this.Controls.Add(this.ewnumIncrem);
            this.Controls.Add(this.ewcmbTipoIncremento);
            this.Controls.Add(this.ewrdbInterTarifas);
            this.Controls.Add(this.ewlblTarifa1);
            this.Controls.Add(this.txtTarifa1);
            this.Controls.Add(this.ewlblTarifa2);
            this.Controls.Add(this.txtTarifa2);
            this.Controls.Add(this.ewlblNumCambios);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmModifMasivaPvp";
            this.ShowInTaskbar = false;
            this.Text = "Modificación masiva de precios";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlblNumCambios, 0);
            this.Controls.SetChildIndex(this.txtTarifa2, 0);
            this.Controls.SetChildIndex(this.ewlblTarifa2, 0);
            this.Controls.SetChildIndex(this.txtTarifa1, 0);
            this.Controls.SetChildIndex(this.ewlblTarifa1, 0);
            this.Controls.SetChildIndex(this.ewrdbInterTarifas, 0);
            this.Controls.SetChildIndex(this.ewcmbTipoIncremento, 0);
            this.Controls.SetChildIndex(this.ewnumIncrem, 0);
            this.Controls.SetChildIndex(this.ewlblIncrem, 0);
            this.Controls.SetChildIndex(this.txtTarifa, 0);
            this.Controls.SetChildIndex(this.ewlblTarifa, 0);
            this.Controls.SetChildIndex(this.ewrdbModifPrecios, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumIncrem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
