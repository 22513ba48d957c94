using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.formul.UserControls;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    partial class frmBrowser
    {
        private IContainer components = null;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBrowser));
            this.browserUserControl1 = new BrowserUserControl();
            this.ewpanelBotonesFiltros = new ewFlowLayoutPanel();
            this.ewbNuevo = new ewbNuevoBrowser();
            this.ewbuttonEditar = new ewbuttonEditarBrowser();
            this.ewbuttonVer = new ewbuttonVerBrowser();
            this.btImprimir1 = new ewbuttonImprimirBrowser();
            this.ewbuttonRefrescar = new ewbuttonRefrescarBrowser();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelBotonesFiltros.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new Point(1002, 701);
            this.btDocCancelar1.TabIndex = 2;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new Point(718, 515);
            this.btSalir1.Size = new Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new Point(877, 701);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // browserUserControl1
            // 
            this.browserUserControl1._Browser = null;
            this.browserUserControl1._Codigo_List = ((Dictionary<string, object>)(resources.GetObject("browserUserControl1._Codigo_List")));
            this.browserUserControl1._Codigo_List_Desmarcado = ((Dictionary<string, object>)(resources.GetObject("browserUserControl1._Codigo_List_Desmarcado")));
            this.browserUserControl1._ColumnsImageField = ((Dictionary<string, string>)(resources.GetObject("browserUserControl1._ColumnsImageField")));
            this.browserUserControl1._CondicionAutomatica = null;
            this.browserUserControl1._CondicionDesmarcar = null;
            this.browserUserControl1._CondicionDesmarcarMensaje = null;
            this.browserUserControl1._CondicionSeleccionar = null;
            this.browserUserControl1._CondicionSeleccionarMensaje = null;
            this.browserUserControl1._ListImagesFields = ((Dictionary<string, Image>)(resources.GetObject("browserUserControl1._ListImagesFields")));
            this.browserUserControl1._Titulos_Campos = null;
            this.browserUserControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.browserUserControl1.BorderStyle = BorderStyle.FixedSingle;
            this.browserUserControl1.Font = new Font("Segoe UI", 9.5F);
            this.browserUserControl1.Location = new Point(82, 0);
            this.browserUserControl1.Name = "browserUserControl1";
            this.browserUserControl1.Size = new Size(1045, 695);
            this.browserUserControl1.TabIndex = 0;
            // 
            // ewpanelBotonesFiltros
            // 
            this.ewpanelBotonesFiltros.BorderStyle = BorderStyle.FixedSingle;
            this.ewpanelBotonesFiltros.Controls.Add(this.ewbNuevo);
            this.ewpanelBotonesFiltros.Controls.Add(this.ewbuttonEditar);
            this.ewpanelBotonesFiltros.Controls.Add(this.ewbuttonVer);
            this.ewpanelBotonesFiltros.Controls.Add(this.btImprimir1);
            this.ewpanelBotonesFiltros.Controls.Add(this.ewbuttonRefrescar);
            this.ewpanelBotonesFiltros.Dock = DockStyle.Left;
            this.ewpanelBotonesFiltros.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelBotonesFiltros.Location = new Point(0, 0);
            this.ewpanelBotonesFiltros.Name = "ewpanelBotonesFiltros";
            this.ewpanelBotonesFiltros.Size = new Size(83, 752);
            this.ewpanelBotonesFiltros.TabIndex = 3;
            // 
            // ewbNuevo
            // 
            this.ewbNuevo._PropiedadesDeEstilos._ColorBorde = Color.White;
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoClaro = Color.White;
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoClaroMouseDown = Color.Silver;
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoClaroMouseMove = Color.FromArgb(224, 224, 224);
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoOscuro = Color.White;
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = Color.Silver;
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = Color.FromArgb(224, 224, 224);
            this.ewbNuevo._PropiedadesDeEstilos._ColorResalte = Color.Transparent;
            this.ewbNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbNuevo._Tooltip = "Mostrar panel de filtros (Ctrl+F)";
            this.ewbNuevo.FlatStyle = FlatStyle.Flat;
            this.ewbNuevo.Font = new Font("Segoe UI", 9.5F);
            this.ewbNuevo.Image = ((Image)(resources.GetObject("ewbNuevo.Image")));
            this.ewbNuevo.Location = new Point(3, 3);
            this.ewbNuevo.Name = "ewbNuevo";
            this.ewbNuevo.Size = new Size(75, 75);
            this.ewbNuevo.TabIndex = 11;
            this.ewbNuevo.Text = "&Nuevo";
            this.ewbNuevo.TextAlign = ContentAlignment.BottomCenter;
            this.ewbNuevo.UseVisualStyleBackColor = true;
            this.ewbNuevo.Visible = false;
            this.ewbNuevo.Click += new System.EventHandler(this.ewbNuevo_Click);
            // 
            // ewbuttonEditar
            // 
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorBorde = Color.White;
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoClaro = Color.White;
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoClaroMouseDown = Color.Silver;
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = Color.FromArgb(224, 224, 224);
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoOscuro = Color.White;
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = Color.Silver;
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = Color.FromArgb(224, 224, 224);
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorResalte = Color.Transparent;
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbuttonEditar._Tooltip = "Mostrar panel de filtros (Ctrl+F)";
            this.ewbuttonEditar.FlatStyle = FlatStyle.Flat;
            this.ewbuttonEditar.Font = new Font("Segoe UI", 9.5F);
            this.ewbuttonEditar.Image = ((Image)(resources.GetObject("ewbuttonEditar.Image")));
            this.ewbuttonEditar.Location = new Point(3, 84);
            this.ewbuttonEditar.Name = "ewbuttonEditar";
            this.ewbuttonEditar.Size = new Size(75, 75);
            this.ewbuttonEditar.TabIndex = 12;
            this.ewbuttonEditar.Text = "&Editar";
            this.ewbuttonEditar.TextAlign = ContentAlignment.BottomCenter;
            this.ewbuttonEditar.UseVisualStyleBackColor = true;
            this.ewbuttonEditar.Visible = false;
            this.ewbuttonEditar.Click += new System.EventHandler(this.ewbuttonEditar_Click);
            // 
            // ewbuttonVer
            // 
            this.ewbuttonVer._PropiedadesDeEstilos._ColorBorde = Color.White;
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoClaro = Color.White;
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoClaroMouseDown = Color.Silver;
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoClaroMouseMove = Color.FromArgb(224, 224, 224);
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoOscuro = Color.White;
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = Color.Silver;
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = Color.FromArgb(224, 224, 224);
            this.ewbuttonVer._PropiedadesDeEstilos._ColorResalte = Color.Transparent;
            this.ewbuttonVer._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbuttonVer._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbuttonVer._Tooltip = "Mostrar panel de filtros (Ctrl+F)";
            this.ewbuttonVer.FlatStyle = FlatStyle.Flat;
            this.ewbuttonVer.Font = new Font("Segoe UI", 9.5F);
            this.ewbuttonVer.Image = ((Image)(resources.GetObject("ewbuttonVer.Image")));
            this.ewbuttonVer.Location = new Point(3, 165);
            this.ewbuttonVer.Name = "ewbuttonVer";
            this.ewbuttonVer.Size = new Size(75, 75);
            this.ewbuttonVer.TabIndex = 13;
            this.ewbuttonVer.Text = "&Ver";
            this.ewbuttonVer.TextAlign = ContentAlignment.BottomCenter;
            this.ewbuttonVer.UseVisualStyleBackColor = true;
            this.ewbuttonVer.Visible = false;
            this.ewbuttonVer.Click += new System.EventHandler(this.ewbuttonVer_Click);
            // 
            // btImprimir1
            // 
            this.btImprimir1._PropiedadesDeEstilos._ColorBorde = Color.White;
            this.btImprimir1._PropiedadesDeEstilos._ColorFondoClaro = Color.White;
            this.btImprimir1._PropiedadesDeEstilos._ColorFondoClaroMouseDown = Color.Silver;
            this.btImprimir1._PropiedadesDeEstilos._ColorFondoClaroMouseMove = Color.FromArgb(224, 224, 224);
            this.btImprimir1._PropiedadesDeEstilos._ColorFondoOscuro = Color.White;
            this.btImprimir1._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = Color.Silver;
            this.btImprimir1._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = Color.FromArgb(224, 224, 224);
            this.btImprimir1._PropiedadesDeEstilos._ColorResalte = Color.Transparent;
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btImprimir1._Tooltip = "";
            this.btImprimir1.FlatStyle = FlatStyle.Flat;
            this.btImprimir1.Font = new Font("Segoe UI", 9.5F);
            this.btImprimir1.Image = ((Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new Point(3, 246);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new Size(75, 75);
            this.btImprimir1.TabIndex = 14;
            this.btImprimir1.Text = "&Imprimir";
            this.btImprimir1.TextAlign = ContentAlignment.BottomCenter;
            this.btImprimir1.UseVisualStyleBackColor = true;
            this.btImprimir1.Click += new System.EventHandler(this.btImprimir1_Click);
            // 
            // ewbuttonRefrescar
            // 
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorBorde = Color.White;
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorFondoClaro = Color.White;
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorFondoClaroMouseDown = Color.Silver;
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = Color.FromArgb(224, 224, 224);
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorFondoOscuro = Color.White;
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = Color.Silver;
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = Color.FromArgb(224, 224, 224);
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorResalte = Color.Transparent;
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbuttonRefrescar._Tooltip = "";
            this.ewbuttonRefrescar.FlatStyle = FlatStyle.Flat;
            this.ewbuttonRefrescar.Font = new Font("Segoe UI", 9.5F);
            this.ewbuttonRefrescar.Image = ((Image)(resources.GetObject("ewbuttonRefrescar.Image")));
            this.ewbuttonRefrescar.Location = new Point(3, 327);
            this.ewbuttonRefrescar.Name = "ewbuttonRefrescar";
            this.ewbuttonRefrescar.Size = new Size(75, 75);
            this.ewbuttonRefrescar.TabIndex = 15;
            this.ewbuttonRefrescar.Text = "Refre&scar";
            this.ewbuttonRefrescar.TextAlign = ContentAlignment.BottomCenter;
            this.ewbuttonRefrescar.UseVisualStyleBackColor = true;
            this.ewbuttonRefrescar.Click += new System.EventHandler(this.ewbuttonRefrescar_Click);
            // 
            // frmBrowser
            // 
            this._MenuOpcionesBoton = false;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1127, 752);
            this.Controls.Add(this.browserUserControl1);
            this.Controls.Add(this.ewpanelBotonesFiltros);
            this.MaximizeBox = true;
            this.Name = "frmBrowser";
            this.Text = "frmBrowser";
            this.Controls.SetChildIndex(this.ewpanelBotonesFiltros, 0);
            this.Controls.SetChildIndex(this.browserUserControl1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelBotonesFiltros.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected internal BrowserUserControl browserUserControl1;
        private ewFlowLayoutPanel ewpanelBotonesFiltros;
        protected internal ewbuttonVerBrowser ewbuttonVer;
        protected internal ewbNuevoBrowser ewbNuevo;
        protected internal ewbuttonEditarBrowser ewbuttonEditar;
        private ewbuttonImprimirBrowser btImprimir1;
        private ewbuttonRefrescarBrowser ewbuttonRefrescar;
    }
}
