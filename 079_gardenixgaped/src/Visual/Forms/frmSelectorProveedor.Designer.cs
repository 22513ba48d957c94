using System;
using System.Windows.Forms;

namespace gardenix.gaped.Visual.Forms
{
    partial class frmSelectorProveedor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmSelectorProveedor));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btDocAceptar1 = new brinoria.botones.btDocAceptar();
            this.btDocCancelar1 = new brinoria.botones.btDocCancelar();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewGridReferencias = new brinoria.objetos.ewgrid();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            this.ewPanelTalla = new brinoria.objetos.ewpanel();
            this.txtTalla = new brinoria.txtbox.UserControls.txtTalla();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewPanelColor = new brinoria.objetos.ewpanel();
            this.txtColor = new brinoria.txtbox.UserControls.txtColor();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize) (this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.ewGridReferencias)).BeginInit();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewPanelTalla.SuspendLayout();
            this.ewPanelColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._Tooltip = "";
            this.btDocAceptar1.Anchor = (System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom |
                                                                               System.Windows.Forms.AnchorStyles
                                                                                   .Right));
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocAceptar1.Image = ((System.Drawing.Image) (resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(610, 316);
            this.btDocAceptar1.Name = "btDocAceptar1";
            this.btDocAceptar1.Size = new System.Drawing.Size(124, 43);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Text = "Seleccionar";
            this.btDocAceptar1.UseVisualStyleBackColor = true;
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._Tooltip = "";
            this.btDocCancelar1.Anchor = (System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom |
                                                                                System.Windows.Forms.AnchorStyles
                                                                                    .Right));
            this.btDocCancelar1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocCancelar1.Image = ((System.Drawing.Image) (resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(740, 316);
            this.btDocCancelar1.Name = "btDocCancelar1";
            this.btDocCancelar1.Size = new System.Drawing.Size(124, 43);
            this.btDocCancelar1.TabIndex = 2;
            this.btDocCancelar1.Text = "Cancelar";
            this.btDocCancelar1.UseVisualStyleBackColor = true;
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(4, 10);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(128, 17);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Artículo a relacionar:";
            // 
            // ewGridReferencias
            // 
            this.ewGridReferencias._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridReferencias.Anchor = (System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top |
                                                                                   System.Windows.Forms.AnchorStyles
                                                                                       .Bottom) |
                                                                                  System.Windows.Forms.AnchorStyles
                                                                                      .Left)
                                                                                 | System.Windows.Forms.AnchorStyles
                                                                                     .Right);
            this.ewGridReferencias.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridReferencias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridReferencias.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridReferencias.EnableHeadersVisualStyles = false;
            this.ewGridReferencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridReferencias.Location = new System.Drawing.Point(12, 57);
            this.ewGridReferencias.Name = "ewGridReferencias";
            this.ewGridReferencias.RowHeadersVisible = false;
            this.ewGridReferencias.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewGridReferencias.Size = new System.Drawing.Size(852, 253);
            this.ewGridReferencias.TabIndex = 5;
            this.ewGridReferencias.CellFormatting +=
                new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.EwGridReferencias_CellFormatting);
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Anchor = (System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles
                                                                                        .Top |
                                                                                    System.Windows.Forms.AnchorStyles
                                                                                        .Left)
                                                                                   | System.Windows.Forms.AnchorStyles
                                                                                       .Right));
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel1);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTalla);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelColor);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(852, 41);
            this.ewFlowLayoutPanel1.TabIndex = 16;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.txtArticulo);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanel1.Size = new System.Drawing.Size(195, 41);
            this.ewpanel1.TabIndex = 17;
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._AnchoCombo = 0;
            this.txtArticulo._Autoload_Mante_FirstValue = false;
            this.txtArticulo._Browser_Titulo = "Listado de artículos";
            this.txtArticulo._CaracterAncho = ' ';
            this.txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo._ListaTodosCodigos =
                ((System.Collections.Generic.List<string>) (resources.GetObject("txtArticulo._ListaTodosCodigos")));
            this.txtArticulo._Mostrar_Browser = false;
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.AutoSize = true;
            this.txtArticulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo.Location = new System.Drawing.Point(135, 7);
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(55, 25);
            this.txtArticulo.TabIndex = 4;
            // 
            // ewPanelTalla
            // 
            this.ewPanelTalla.AutoSize = true;
            this.ewPanelTalla.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTalla.Controls.Add(this.txtTalla);
            this.ewPanelTalla.Controls.Add(this.ewlabel5);
            this.ewPanelTalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTalla.Location = new System.Drawing.Point(200, 0);
            this.ewPanelTalla.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.ewPanelTalla.Name = "ewPanelTalla";
            this.ewPanelTalla.Padding = new System.Windows.Forms.Padding(3);
            this.ewPanelTalla.Size = new System.Drawing.Size(103, 41);
            this.ewPanelTalla.TabIndex = 18;
            // 
            // txtTalla
            // 
            this.txtTalla._Alto_Despleg_Combo = 106;
            this.txtTalla._Ancho_Despleg_Combo = 197;
            this.txtTalla._AnchoCombo = 0;
            this.txtTalla._Autoload_Mante_FirstValue = false;
            this.txtTalla._CaracterAncho = ' ';
            this.txtTalla._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTalla._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTalla._ListaTodosCodigos =
                ((System.Collections.Generic.List<string>) (resources.GetObject("txtTalla._ListaTodosCodigos")));
            this.txtTalla._Mostrar_Browser = false;
            this.txtTalla._Mostrar_Mensaje = true;
            this.txtTalla._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTalla.AutoSize = true;
            this.txtTalla.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtTalla.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.txtTalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTalla.Location = new System.Drawing.Point(43, 7);
            this.txtTalla.Margin = new System.Windows.Forms.Padding(2);
            this.txtTalla.Name = "txtTalla";
            this.txtTalla.Size = new System.Drawing.Size(55, 25);
            this.txtTalla.TabIndex = 20;
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(4, 10);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(38, 17);
            this.ewlabel5.TabIndex = 3;
            this.ewlabel5.Text = "Talla:";
            // 
            // ewPanelColor
            // 
            this.ewPanelColor.AutoSize = true;
            this.ewPanelColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelColor.Controls.Add(this.txtColor);
            this.ewPanelColor.Controls.Add(this.ewlabel4);
            this.ewPanelColor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelColor.Location = new System.Drawing.Point(308, 0);
            this.ewPanelColor.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelColor.Name = "ewPanelColor";
            this.ewPanelColor.Padding = new System.Windows.Forms.Padding(3);
            this.ewPanelColor.Size = new System.Drawing.Size(350, 41);
            this.ewPanelColor.TabIndex = 22;
            // 
            // txtColor
            // 
            this.txtColor._Alto_Despleg_Combo = 106;
            this.txtColor._Ancho_Despleg_Combo = 197;
            this.txtColor._AnchoCombo = 0;
            this.txtColor._Autoload_Mante_FirstValue = false;
            this.txtColor._CaracterAncho = ' ';
            this.txtColor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtColor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtColor._ListaTodosCodigos =
                ((System.Collections.Generic.List<string>) (resources.GetObject("txtColor._ListaTodosCodigos")));
            this.txtColor._Mostrar_Browser = false;
            this.txtColor._Mostrar_Mensaje = true;
            this.txtColor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtColor.AutoSize = true;
            this.txtColor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtColor.Location = new System.Drawing.Point(50, 7);
            this.txtColor.Margin = new System.Windows.Forms.Padding(2);
            this.txtColor.Name = "txtColor";
            this.txtColor.Size = new System.Drawing.Size(295, 25);
            this.txtColor.TabIndex = 18;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(4, 10);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(43, 17);
            this.ewlabel4.TabIndex = 3;
            this.ewlabel4.Text = "Color:";
            // 
            // frmSelectorProveedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(876, 366);
            this.Controls.Add(this.ewGridReferencias);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.btDocCancelar1);
            this.Controls.Add(this.btDocAceptar1);
            this.Name = "frmSelectorProveedor";
            this.Text = "Selección de proveedor para relación con pedido de compra";
            ((System.ComponentModel.ISupportInitialize) (this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.ewGridReferencias)).EndInit();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewPanelTalla.ResumeLayout(false);
            this.ewPanelTalla.PerformLayout();
            this.ewPanelColor.ResumeLayout(false);
            this.ewPanelColor.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.botones.btDocAceptar btDocAceptar1;
        private brinoria.botones.btDocCancelar btDocCancelar1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewgrid ewGridReferencias;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo;
        private brinoria.objetos.ewpanel ewPanelTalla;
        private brinoria.txtbox.UserControls.txtTalla txtTalla;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewpanel ewPanelColor;
        private brinoria.txtbox.UserControls.txtColor txtColor;
        private brinoria.objetos.ewlabel ewlabel4;
    }
}
