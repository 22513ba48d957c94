using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.formul.Forms
{
    partial class frmLisEstVentasCliente
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLisEstVentasCliente));
            this.panelFiltros = new brinoria.objetos.ewpanel();
            this._otableFiltros = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelEjercicio = new brinoria.objetos.ewpanel();
            this._otxtEjercicio = new brinoria.txtbox.UserControls.txtEjercicio();
            this.ewpanelAcumular = new brinoria.objetos.ewpanel();
            this.ewradioUnidades = new brinoria.objetos.ewradiobutton();
            this.ewradioImporte = new brinoria.objetos.ewradiobutton();
            this.ewpanelFecha = new brinoria.objetos.ewpanel();
            this.ewrdbtFecha = new brinoria.objetos.ewradiobutton();
            this.ewrdbtFechaFac = new brinoria.objetos.ewradiobutton();
            this.ewPanelTituloEjercicio = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloFecha = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloAcumular = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelFiltros.SuspendLayout();
            this._otableFiltros.SuspendLayout();
            this.ewpanelEjercicio.SuspendLayout();
            this.ewpanelAcumular.SuspendLayout();
            this.ewpanelFecha.SuspendLayout();
            this.ewPanelTituloEjercicio.SuspendLayout();
            this.ewPanelTituloFecha.SuspendLayout();
            this.ewPanelTituloAcumular.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCapturarArt
            // 
            this.btCapturarArt.Location = new System.Drawing.Point(12, 383);
            // 
            // btVerPedido
            // 
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btVerPedido.Location = new System.Drawing.Point(108, 383);
            // 
            // btImprimir1
            // 
            this.btImprimir1._Report = "list_est_ventas_cliente.report";
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(531, 514);
            // 
            // txtArticulo
            // 
            this.txtArticulo.Load += new System.EventHandler(this.txtArticulo_Load);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(633, 514);
            // 
            // panelFiltros
            // 
            this.panelFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFiltros.Controls.Add(this._otableFiltros);
            this.panelFiltros.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelFiltros.Location = new System.Drawing.Point(12, 467);
            this.panelFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.panelFiltros.Name = "panelFiltros";
            this.panelFiltros.Size = new System.Drawing.Size(715, 65);
            this.panelFiltros.TabIndex = 40;
            // 
            // _otableFiltros
            // 
            this._otableFiltros.AutoSize = true;
            this._otableFiltros.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._otableFiltros.ColumnCount = 3;
            this._otableFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._otableFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._otableFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._otableFiltros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._otableFiltros.Controls.Add(this.ewpanelEjercicio, 2, 1);
            this._otableFiltros.Controls.Add(this.ewpanelAcumular, 1, 1);
            this._otableFiltros.Controls.Add(this.ewpanelFecha, 0, 1);
            this._otableFiltros.Controls.Add(this.ewPanelTituloEjercicio, 2, 0);
            this._otableFiltros.Controls.Add(this.ewPanelTituloFecha, 0, 0);
            this._otableFiltros.Controls.Add(this.ewPanelTituloAcumular, 1, 0);
            this._otableFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this._otableFiltros.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otableFiltros.Location = new System.Drawing.Point(0, 0);
            this._otableFiltros.Name = "_otableFiltros";
            this._otableFiltros.RowCount = 2;
            this._otableFiltros.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._otableFiltros.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._otableFiltros.Size = new System.Drawing.Size(715, 65);
            this._otableFiltros.TabIndex = 1;
            // 
            // ewpanelEjercicio
            // 
            this.ewpanelEjercicio.Controls.Add(this._otxtEjercicio);
            this.ewpanelEjercicio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelEjercicio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelEjercicio.Location = new System.Drawing.Point(515, 28);
            this.ewpanelEjercicio.Name = "ewpanelEjercicio";
            this.ewpanelEjercicio.Size = new System.Drawing.Size(197, 34);
            this.ewpanelEjercicio.TabIndex = 29;
            // 
            // _otxtEjercicio
            // 
            this._otxtEjercicio._Alto_Despleg_Combo = 106;
            this._otxtEjercicio._Ancho_Despleg_Combo = 162;
            this._otxtEjercicio._Autoload_Mante_FirstValue = false;
            this._otxtEjercicio._CaracterAncho = ' ';
            this._otxtEjercicio._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtEjercicio._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtEjercicio._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtEjercicio._ListaTodosCodigos")));
            this._otxtEjercicio._Mostrar_Mante = false;
            this._otxtEjercicio._Mostrar_Mensaje = true;
            this._otxtEjercicio._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this._otxtEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtEjercicio.Location = new System.Drawing.Point(2, 4);
            this._otxtEjercicio.Margin = new System.Windows.Forms.Padding(2);
            this._otxtEjercicio.Name = "_otxtEjercicio";
            this._otxtEjercicio.Size = new System.Drawing.Size(150, 26);
            this._otxtEjercicio.TabIndex = 0;
            // 
            // ewpanelAcumular
            // 
            this.ewpanelAcumular.Controls.Add(this.ewradioUnidades);
            this.ewpanelAcumular.Controls.Add(this.ewradioImporte);
            this.ewpanelAcumular.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelAcumular.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelAcumular.Location = new System.Drawing.Point(259, 28);
            this.ewpanelAcumular.Name = "ewpanelAcumular";
            this.ewpanelAcumular.Size = new System.Drawing.Size(250, 34);
            this.ewpanelAcumular.TabIndex = 29;
            // 
            // ewradioUnidades
            // 
            this.ewradioUnidades.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewradioUnidades.AutoSize = true;
            this.ewradioUnidades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradioUnidades.Location = new System.Drawing.Point(3, 8);
            this.ewradioUnidades.Name = "ewradioUnidades";
            this.ewradioUnidades.Size = new System.Drawing.Size(81, 21);
            this.ewradioUnidades.TabIndex = 10;
            this.ewradioUnidades.Text = "Unidades";
            this.ewradioUnidades.UseVisualStyleBackColor = true;
            // 
            // ewradioImporte
            // 
            this.ewradioImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewradioImporte.AutoSize = true;
            this.ewradioImporte.Checked = true;
            this.ewradioImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradioImporte.Location = new System.Drawing.Point(150, 8);
            this.ewradioImporte.Name = "ewradioImporte";
            this.ewradioImporte.Size = new System.Drawing.Size(72, 21);
            this.ewradioImporte.TabIndex = 10;
            this.ewradioImporte.TabStop = true;
            this.ewradioImporte.Text = "Importe";
            this.ewradioImporte.UseVisualStyleBackColor = true;
            // 
            // ewpanelFecha
            // 
            this.ewpanelFecha.Controls.Add(this.ewrdbtFecha);
            this.ewpanelFecha.Controls.Add(this.ewrdbtFechaFac);
            this.ewpanelFecha.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelFecha.Location = new System.Drawing.Point(3, 28);
            this.ewpanelFecha.Name = "ewpanelFecha";
            this.ewpanelFecha.Size = new System.Drawing.Size(250, 34);
            this.ewpanelFecha.TabIndex = 29;
            // 
            // ewrdbtFecha
            // 
            this.ewrdbtFecha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewrdbtFecha.AutoSize = true;
            this.ewrdbtFecha.Checked = true;
            this.ewrdbtFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbtFecha.Location = new System.Drawing.Point(3, 6);
            this.ewrdbtFecha.Name = "ewrdbtFecha";
            this.ewrdbtFecha.Size = new System.Drawing.Size(71, 21);
            this.ewrdbtFecha.TabIndex = 6;
            this.ewrdbtFecha.TabStop = true;
            this.ewrdbtFecha.Text = "Albarán";
            this.ewrdbtFecha.UseVisualStyleBackColor = true;
            // 
            // ewrdbtFechaFac
            // 
            this.ewrdbtFechaFac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewrdbtFechaFac.AutoSize = true;
            this.ewrdbtFechaFac.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbtFechaFac.Location = new System.Drawing.Point(150, 6);
            this.ewrdbtFechaFac.Name = "ewrdbtFechaFac";
            this.ewrdbtFechaFac.Size = new System.Drawing.Size(68, 21);
            this.ewrdbtFechaFac.TabIndex = 7;
            this.ewrdbtFechaFac.Text = "Factura";
            this.ewrdbtFechaFac.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloEjercicio
            // 
            this.ewPanelTituloEjercicio._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEjercicio._Panel.Name = "_Panel";
            this.ewPanelTituloEjercicio._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloEjercicio._Panel.TabIndex = 1;
            this.ewPanelTituloEjercicio._Titulo = "Ejercicio";
            this.ewPanelTituloEjercicio.AllowDrop = true;
            this.ewPanelTituloEjercicio.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEjercicio.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloEjercicio.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEjercicio.Location = new System.Drawing.Point(512, 0);
            this.ewPanelTituloEjercicio.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEjercicio.Name = "ewPanelTituloEjercicio";
            this.ewPanelTituloEjercicio.Size = new System.Drawing.Size(203, 25);
            this.ewPanelTituloEjercicio.TabIndex = 13;
            // 
            // ewPanelTituloFecha
            // 
            this.ewPanelTituloFecha._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFecha._Panel.Name = "_Panel";
            this.ewPanelTituloFecha._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloFecha._Panel.TabIndex = 1;
            this.ewPanelTituloFecha._Titulo = "Tipo de fecha";
            this.ewPanelTituloFecha.AllowDrop = true;
            this.ewPanelTituloFecha.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFecha.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFecha.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFecha.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFecha.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFecha.Name = "ewPanelTituloFecha";
            this.ewPanelTituloFecha.Size = new System.Drawing.Size(256, 25);
            this.ewPanelTituloFecha.TabIndex = 10;
            // 
            // ewPanelTituloAcumular
            // 
            this.ewPanelTituloAcumular._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAcumular._Panel.Name = "_Panel";
            this.ewPanelTituloAcumular._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloAcumular._Panel.TabIndex = 1;
            this.ewPanelTituloAcumular._Titulo = "Acumular";
            this.ewPanelTituloAcumular.AllowDrop = true;
            this.ewPanelTituloAcumular.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAcumular.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloAcumular.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAcumular.Location = new System.Drawing.Point(256, 0);
            this.ewPanelTituloAcumular.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAcumular.Name = "ewPanelTituloAcumular";
            this.ewPanelTituloAcumular.Size = new System.Drawing.Size(256, 25);
            this.ewPanelTituloAcumular.TabIndex = 11;
            // 
            // _FiltrarArticulo
            // 
            this._FiltrarArticulo = true;
            // 
            // _FiltrarCliente
            // 
            this._FiltrarCliente = true;
            // 
            // _FiltrarDivisa
            // 
            this._FiltrarDivisa = true;
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // _OcultarPanelFiltros
            // 
            this._OcultarPanelFiltros = false;
            // 
            // frmLisEstVentasCliente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 569);
            this.Controls.Add(this.panelFiltros);
            this.MinimumSize = new System.Drawing.Size(694, 608);
            this.Name = "frmLisEstVentasCliente";
            this.Text = "Estadística de ventas por cliente";
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.panelFiltros, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelFiltros.ResumeLayout(false);
            this.panelFiltros.PerformLayout();
            this._otableFiltros.ResumeLayout(false);
            this.ewpanelEjercicio.ResumeLayout(false);
            this.ewpanelAcumular.ResumeLayout(false);
            this.ewpanelAcumular.PerformLayout();
            this.ewpanelFecha.ResumeLayout(false);
            this.ewpanelFecha.PerformLayout();
            this.ewPanelTituloEjercicio.ResumeLayout(false);
            this.ewPanelTituloFecha.ResumeLayout(false);
            this.ewPanelTituloAcumular.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private ewpanel panelFiltros;
        private ewtablelayoutpanel _otableFiltros;
        private ewpanel ewpanelEjercicio;
        private txtbox.UserControls.txtEjercicio _otxtEjercicio;
        private ewpanel ewpanelAcumular;
        private ewradiobutton ewradioUnidades;
        private ewradiobutton ewradioImporte;
        private ewpanel ewpanelFecha;
        private ewradiobutton ewrdbtFecha;
        private ewradiobutton ewrdbtFechaFac;
        private ewPanelTitulo ewPanelTituloEjercicio;
        private ewPanelTitulo ewPanelTituloFecha;
        private ewPanelTitulo ewPanelTituloAcumular;
    }
}
