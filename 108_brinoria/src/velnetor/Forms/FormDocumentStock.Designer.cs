// Written from the form's uses (FormDocumentStock.*.cs and the designer code of its subclasses
// frmAlbaranRegularizacion, frmAlbaranTraspaso, frmStockInventario, frmStockIni): the controls the
// stock documents add to FormBaseDocumento's. The header's document buttons go in a flow panel
// beside Nuevo/Borrar/Imprimir (as frmAsientos does), the stock boxes in the header's content
// panel, the lines grid with the item browse/maintenance buttons in ewpanel1, and the progress bar
// in panelProgreso, which OnShown hides and OnStart brings to the front.
namespace velnetor.Forms
{
    partial class FormDocumentStock
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipDoc = new System.Windows.Forms.ToolTip(this.components);
            this.ewFlowLayoutPanelCabecera = new brinoria.objetos.ewFlowLayoutPanel();
            this.btObserva = new brinoria.objetos.ewbutton();
            this.btDocStockLotesSeries = new brinoria.objetos.ewbutton();
            this.btEtiquetasArt = new brinoria.botones.Clases.btEtiquetasArticulo();
            this.btArt0 = new brinoria.objetos.ewbutton();
            this.btLectura = new brinoria.objetos.ewbutton();
            this.btStockInicial = new brinoria.objetos.ewbutton();
            this.ewlabelStock = new brinoria.objetos.ewlabel();
            this.txtStock = new brinoria.objetos.ewtextbox();
            this.ewlabelStockPeso = new brinoria.objetos.ewlabel();
            this.txtStockPeso = new brinoria.objetos.ewtextbox();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.btBrowArticulo = new brinoria.botones.btBrowArticulo();
            this.btManteArticulo = new brinoria.botones.btManteArticulos();
            this.btInfoValoracion = new brinoria.botones.UserControls.btInfo();
            this.panelProgreso = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.barraProgreso = new brinoria.objetos.ewprogressbar();
            this.ewpanel1.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewFlowLayoutPanelCabecera.SuspendLayout();
            this.panelProgreso.SuspendLayout();
            this.ewFlowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Controls.Add(this.ewFlowLayoutPanelCabecera);
            // 
            // ewFlowLayoutPanelCabecera
            // 
            this.ewFlowLayoutPanelCabecera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanelCabecera.Controls.Add(this.btObserva);
            this.ewFlowLayoutPanelCabecera.Controls.Add(this.btDocStockLotesSeries);
            this.ewFlowLayoutPanelCabecera.Controls.Add(this.btEtiquetasArt);
            this.ewFlowLayoutPanelCabecera.Controls.Add(this.btArt0);
            this.ewFlowLayoutPanelCabecera.Controls.Add(this.btLectura);
            this.ewFlowLayoutPanelCabecera.Controls.Add(this.btStockInicial);
            this.ewFlowLayoutPanelCabecera.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewFlowLayoutPanelCabecera.Location = new System.Drawing.Point(222, 0);
            this.ewFlowLayoutPanelCabecera.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanelCabecera.Name = "ewFlowLayoutPanelCabecera";
            this.ewFlowLayoutPanelCabecera.Size = new System.Drawing.Size(493, 60);
            this.ewFlowLayoutPanelCabecera.TabIndex = 3;
            // 
            // btObserva
            // 
            this.btObserva._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btObserva._Tooltip = "";
            this.btObserva.FlatAppearance.BorderSize = 0;
            this.btObserva.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btObserva.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btObserva.Image = global::brinoria.images.Properties.Resources.doc_observa_1;
            this.btObserva.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btObserva.Margin = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.btObserva.Name = "btObserva";
            this.btObserva.Size = new System.Drawing.Size(70, 55);
            this.btObserva.TabIndex = 0;
            this.btObserva.Text = "Observ.";
            this.btObserva.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTipDoc.SetToolTip(this.btObserva, "Observaciones del documento");
            this.btObserva.UseVisualStyleBackColor = true;
            // 
            // btDocStockLotesSeries
            // 
            this.btDocStockLotesSeries._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btDocStockLotesSeries._Tooltip = "";
            this.btDocStockLotesSeries.FlatAppearance.BorderSize = 0;
            this.btDocStockLotesSeries.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDocStockLotesSeries.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btDocStockLotesSeries.Image = global::brinoria.images.Properties.Resources.Lotes_32x32;
            this.btDocStockLotesSeries.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btDocStockLotesSeries.Margin = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.btDocStockLotesSeries.Name = "btDocStockLotesSeries";
            this.btDocStockLotesSeries.Size = new System.Drawing.Size(70, 55);
            this.btDocStockLotesSeries.TabIndex = 1;
            this.btDocStockLotesSeries.Text = "Lot./Ser.";
            this.btDocStockLotesSeries.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTipDoc.SetToolTip(this.btDocStockLotesSeries, "Lotes o series de la línea");
            this.btDocStockLotesSeries.UseVisualStyleBackColor = true;
            this.btDocStockLotesSeries.Click += new System.EventHandler(this.btDocStockLotesSeries_Click);
            // 
            // btEtiquetasArt
            // 
            this.btEtiquetasArt._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btEtiquetasArt._Tooltip = "";
            this.btEtiquetasArt.FlatAppearance.BorderSize = 0;
            this.btEtiquetasArt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEtiquetasArt.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btEtiquetasArt.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btEtiquetasArt.Margin = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.btEtiquetasArt.Name = "btEtiquetasArt";
            this.btEtiquetasArt.Size = new System.Drawing.Size(70, 55);
            this.btEtiquetasArt.TabIndex = 2;
            this.btEtiquetasArt.Text = "Etiquetas";
            this.btEtiquetasArt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTipDoc.SetToolTip(this.btEtiquetasArt, "Etiquetas de los artículos del documento");
            this.btEtiquetasArt.UseVisualStyleBackColor = true;
            // 
            // btArt0
            // 
            this.btArt0._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btArt0._Tooltip = "";
            this.btArt0.FlatAppearance.BorderSize = 0;
            this.btArt0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btArt0.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btArt0.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btArt0.Margin = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.btArt0.Name = "btArt0";
            this.btArt0.Size = new System.Drawing.Size(70, 55);
            this.btArt0.TabIndex = 3;
            this.btArt0.Text = "Art. a 0";
            this.btArt0.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTipDoc.SetToolTip(this.btArt0, "Incluir los artículos a cero");
            this.btArt0.UseVisualStyleBackColor = true;
            this.btArt0.Visible = false;
            this.btArt0.Click += new System.EventHandler(this.btArt0_Click);
            // 
            // btLectura
            // 
            this.btLectura._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btLectura._Tooltip = "";
            this.btLectura.FlatAppearance.BorderSize = 0;
            this.btLectura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLectura.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btLectura.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btLectura.Margin = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.btLectura.Name = "btLectura";
            this.btLectura.Size = new System.Drawing.Size(70, 55);
            this.btLectura.TabIndex = 4;
            this.btLectura.Text = "Lectura";
            this.btLectura.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTipDoc.SetToolTip(this.btLectura, "Lectura automática de un fichero de artículos");
            this.btLectura.UseVisualStyleBackColor = true;
            this.btLectura.Visible = false;
            this.btLectura.Click += new System.EventHandler(this.btLectura_Click);
            // 
            // btStockInicial
            // 
            this.btStockInicial._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btStockInicial._Tooltip = "";
            this.btStockInicial.FlatAppearance.BorderSize = 0;
            this.btStockInicial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btStockInicial.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btStockInicial.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btStockInicial.Margin = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.btStockInicial.Name = "btStockInicial";
            this.btStockInicial.Size = new System.Drawing.Size(70, 55);
            this.btStockInicial.TabIndex = 5;
            this.btStockInicial.Text = "Stock ini.";
            this.btStockInicial.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTipDoc.SetToolTip(this.btStockInicial, "Generar el stock inicial");
            this.btStockInicial.UseVisualStyleBackColor = true;
            this.btStockInicial.Visible = false;
            this.btStockInicial.Click += new System.EventHandler(this.btStockInicial_Click);
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.ewlabelStock);
            this.ewPanelContenido.Controls.Add(this.txtStock);
            this.ewPanelContenido.Controls.Add(this.ewlabelStockPeso);
            this.ewPanelContenido.Controls.Add(this.txtStockPeso);
            // 
            // ewlabelStock
            // 
            this.ewlabelStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelStock.AutoSize = true;
            this.ewlabelStock.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelStock.Location = new System.Drawing.Point(849, 24);
            this.ewlabelStock.Name = "ewlabelStock";
            this.ewlabelStock.Size = new System.Drawing.Size(42, 17);
            this.ewlabelStock.TabIndex = 90;
            this.ewlabelStock.Text = "Stock:";
            // 
            // txtStock
            // 
            this.txtStock._CanChangeStyle = false;
            this.txtStock._SoloNumeros = false;
            this.txtStock._Tooltip = "";
            this.txtStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStock.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtStock.Location = new System.Drawing.Point(895, 20);
            this.txtStock.Name = "txtStock";
            this.txtStock.ReadOnly = true;
            this.txtStock.Size = new System.Drawing.Size(82, 24);
            this.txtStock.TabIndex = 91;
            this.txtStock.TabStop = false;
            this.txtStock.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelStockPeso
            // 
            this.ewlabelStockPeso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelStockPeso.AutoSize = true;
            this.ewlabelStockPeso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelStockPeso.Location = new System.Drawing.Point(817, 60);
            this.ewlabelStockPeso.Name = "ewlabelStockPeso";
            this.ewlabelStockPeso.Size = new System.Drawing.Size(75, 17);
            this.ewlabelStockPeso.TabIndex = 92;
            this.ewlabelStockPeso.Text = "Stock peso:";
            // 
            // txtStockPeso
            // 
            this.txtStockPeso._CanChangeStyle = false;
            this.txtStockPeso._SoloNumeros = false;
            this.txtStockPeso._Tooltip = "";
            this.txtStockPeso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStockPeso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtStockPeso.Location = new System.Drawing.Point(895, 56);
            this.txtStockPeso.Name = "txtStockPeso";
            this.txtStockPeso.ReadOnly = true;
            this.txtStockPeso.Size = new System.Drawing.Size(82, 24);
            this.txtStockPeso.TabIndex = 93;
            this.txtStockPeso.TabStop = false;
            this.txtStockPeso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Controls.Add(this.ewpanel1);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanel1.BackColor = System.Drawing.Color.White;
            this.ewpanel1.Controls.Add(this.mantegridLinies);
            this.ewpanel1.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(994, 413);
            this.ewpanel1.TabIndex = 0;
            // 
            // mantegridLinies
            // 
            this.mantegridLinies.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.btBrowArticulo);
            this.ewFlowLayoutPanel1.Controls.Add(this.btManteArticulo);
            this.ewFlowLayoutPanel1.Controls.Add(this.btInfoValoracion);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(994, 31);
            this.ewFlowLayoutPanel1.TabIndex = 1;
            // 
            // btBrowArticulo
            // 
            this.btBrowArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowArticulo._PropiedadesDeEstilos._ColorTransparenteImagen = System.Drawing.Color.White;
            this.btBrowArticulo._Tooltip = "";
            this.btBrowArticulo.FlatAppearance.BorderSize = 0;
            this.btBrowArticulo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowArticulo.Name = "btBrowArticulo";
            this.btBrowArticulo.Size = new System.Drawing.Size(25, 25);
            this.btBrowArticulo.TabIndex = 0;
            this.toolTipDoc.SetToolTip(this.btBrowArticulo, "Listado de artículos (F4)");
            this.btBrowArticulo.UseVisualStyleBackColor = true;
            this.btBrowArticulo._Click_After += new brinoria.botones.btBrowser._Click_After_Handler(this.btBrowArticulo__Click_After);
            // 
            // btManteArticulo
            // 
            this.btManteArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btManteArticulo._Tooltip = "";
            this.btManteArticulo.FlatAppearance.BorderSize = 0;
            this.btManteArticulo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteArticulo.Name = "btManteArticulo";
            this.btManteArticulo.Size = new System.Drawing.Size(25, 25);
            this.btManteArticulo.TabIndex = 1;
            this.toolTipDoc.SetToolTip(this.btManteArticulo, "Mantenimiento de artículos (F5)");
            this.btManteArticulo.UseVisualStyleBackColor = true;
            this.btManteArticulo._Click_Before += new brinoria.botones.btMante._Click_Before_Handler(this.btManteArticulo__Click_Before);
            // 
            // btInfoValoracion
            // 
            this.btInfoValoracion.Name = "btInfoValoracion";
            this.btInfoValoracion.Size = new System.Drawing.Size(27, 27);
            this.btInfoValoracion.TabIndex = 2;
            this.btInfoValoracion.Visible = false;
            // 
            // panelProgreso
            // 
            this.panelProgreso.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelProgreso.BackColor = System.Drawing.Color.White;
            this.panelProgreso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelProgreso.Controls.Add(this.ewFlowLayoutPanel2);
            this.panelProgreso.Location = new System.Drawing.Point(306, 380);
            this.panelProgreso.Name = "panelProgreso";
            this.panelProgreso.Size = new System.Drawing.Size(400, 45);
            this.panelProgreso.TabIndex = 90;
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.Controls.Add(this.barraProgreso);
            this.ewFlowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Padding = new System.Windows.Forms.Padding(7);
            this.ewFlowLayoutPanel2.TabIndex = 0;
            // 
            // barraProgreso
            // 
            this.barraProgreso.Name = "barraProgreso";
            this.barraProgreso.Size = new System.Drawing.Size(378, 23);
            this.barraProgreso.TabIndex = 0;
            // 
            // FormDocumentStock
            // 
            this.Controls.Add(this.panelProgreso);
            this.Name = "FormDocumentStock";
            this.Controls.SetChildIndex(this.panelProgreso, 0);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDocumentStock_FormClosing);
            this.mantegridLinies.Enter += new System.EventHandler(this.mantegridLinies_Enter);
            this.ewpanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewFlowLayoutPanelCabecera.ResumeLayout(false);
            this.panelProgreso.ResumeLayout(false);
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
