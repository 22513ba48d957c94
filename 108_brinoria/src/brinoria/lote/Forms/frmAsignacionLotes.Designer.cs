// Written from its callers: the pieces of frmAsignacionLotes declare these controls, call
// InitializeComponent from the constructor, show or hide the weight, size and colour controls in
// _PrepararFormulario (frmAsignacionLotes.PrepararFormulario.cs) and hold the handlers wired here (frmVentaLotes_Shown,
// btPesadas_Click, btCamposAdicionales_Click, btDocAceptar1_Click). The layout follows the other lot
// dialogs of this folder (frmTraspasoLotes): item data on top, quantities below, the lot grid under them.
namespace brinoria.lote.Forms
{
    public partial class frmAsignacionLotes
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.lblArticulo = new brinoria.objetos.ewlabel();
            this.ewtxtboxArticulo = new brinoria.objetos.ewtextbox();
            this.lblDefinicion = new brinoria.objetos.ewlabel();
            this.ewtxtboxDefinicion = new brinoria.objetos.ewtextbox();
            this.lblTalla = new brinoria.objetos.ewlabel();
            this.ewtxtboxTalla = new brinoria.objetos.ewtextbox();
            this.lblColor = new brinoria.objetos.ewlabel();
            this.ewtxtboxColor = new brinoria.objetos.ewtextbox();
            this.lblAlmacen = new brinoria.objetos.ewlabel();
            this.ewtxtboxAlmacen = new brinoria.objetos.ewtextbox();
            this.lblFecha = new brinoria.objetos.ewlabel();
            this.ewdate = new brinoria.objetos.ewdate();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.lblDoc = new brinoria.objetos.ewlabel();
            this.lblAsignadas = new brinoria.objetos.ewlabel();
            this.lblTotales = new brinoria.objetos.ewlabel();
            this.lblReales = new brinoria.objetos.ewlabel();
            this.lblUnidades = new brinoria.objetos.ewlabel();
            this.lblPeso = new brinoria.objetos.ewlabel();
            this.ewTxtUniDocumento = new brinoria.txtbox.ewTxtUnidades();
            this.ewTxtUniAsig = new brinoria.txtbox.ewTxtUnidades();
            this.ewTxtUniTotal = new brinoria.txtbox.ewTxtUnidades();
            this.ewTxtUnidades = new brinoria.txtbox.ewTxtUnidades();
            this.ewTxtPesoDocumento = new brinoria.txtbox.ewTxtPeso();
            this.ewTxtPesAsig = new brinoria.txtbox.ewTxtPeso();
            this.ewTxtPesTotal = new brinoria.txtbox.ewTxtPeso();
            this.ewTxtPeso = new brinoria.txtbox.ewTxtPeso();
            this.btPesadas = new brinoria.objetos.ewbutton();
            this.ewgridLotes = new brinoria.objetos.UserControls.Mantegrid();
            this.btCamposAdicionales = new brinoria.objetos.ewbutton();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanel1.Controls.Add(this.lblArticulo);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtboxArticulo);
            this.ewFlowLayoutPanel1.Controls.Add(this.lblDefinicion);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtboxDefinicion);
            this.ewFlowLayoutPanel1.Controls.Add(this.lblTalla);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtboxTalla);
            this.ewFlowLayoutPanel1.Controls.Add(this.lblColor);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtboxColor);
            this.ewFlowLayoutPanel1.Controls.Add(this.lblAlmacen);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtboxAlmacen);
            this.ewFlowLayoutPanel1.Controls.Add(this.lblFecha);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewdate);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(12, 8);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(760, 60);
            this.ewFlowLayoutPanel1.TabIndex = 0;
            // 
            // lblArticulo
            // 
            this.lblArticulo.AutoSize = true;
            this.lblArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblArticulo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Text = "Artículo :";
            // 
            // ewtxtboxArticulo
            // 
            this.ewtxtboxArticulo._CanChangeStyle = false;
            this.ewtxtboxArticulo._PasswordChar = '\0';
            this.ewtxtboxArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtboxArticulo.Name = "ewtxtboxArticulo";
            this.ewtxtboxArticulo.ReadOnly = true;
            this.ewtxtboxArticulo.Size = new System.Drawing.Size(150, 22);
            this.ewtxtboxArticulo.TabStop = false;
            // 
            // lblDefinicion
            // 
            this.lblDefinicion.AutoSize = true;
            this.lblDefinicion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblDefinicion.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblDefinicion.Name = "lblDefinicion";
            this.lblDefinicion.Text = "Definición :";
            // 
            // ewtxtboxDefinicion
            // 
            this.ewtxtboxDefinicion._CanChangeStyle = false;
            this.ewtxtboxDefinicion._PasswordChar = '\0';
            this.ewtxtboxDefinicion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtboxDefinicion.Name = "ewtxtboxDefinicion";
            this.ewtxtboxDefinicion.ReadOnly = true;
            this.ewtxtboxDefinicion.Size = new System.Drawing.Size(440, 22);
            this.ewtxtboxDefinicion.TabStop = false;
            // 
            // lblTalla
            // 
            this.lblTalla.AutoSize = true;
            this.lblTalla.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblTalla.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblTalla.Name = "lblTalla";
            this.lblTalla.Text = "Talla :";
            this.lblTalla.Visible = false;
            // 
            // ewtxtboxTalla
            // 
            this.ewtxtboxTalla._CanChangeStyle = false;
            this.ewtxtboxTalla._PasswordChar = '\0';
            this.ewtxtboxTalla.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtboxTalla.Name = "ewtxtboxTalla";
            this.ewtxtboxTalla.ReadOnly = true;
            this.ewtxtboxTalla.Size = new System.Drawing.Size(60, 22);
            this.ewtxtboxTalla.TabStop = false;
            this.ewtxtboxTalla.Visible = false;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblColor.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblColor.Name = "lblColor";
            this.lblColor.Text = "Color :";
            this.lblColor.Visible = false;
            // 
            // ewtxtboxColor
            // 
            this.ewtxtboxColor._CanChangeStyle = false;
            this.ewtxtboxColor._PasswordChar = '\0';
            this.ewtxtboxColor.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtboxColor.Name = "ewtxtboxColor";
            this.ewtxtboxColor.ReadOnly = true;
            this.ewtxtboxColor.Size = new System.Drawing.Size(60, 22);
            this.ewtxtboxColor.TabStop = false;
            this.ewtxtboxColor.Visible = false;
            // 
            // lblAlmacen
            // 
            this.lblAlmacen.AutoSize = true;
            this.lblAlmacen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblAlmacen.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblAlmacen.Name = "lblAlmacen";
            this.lblAlmacen.Text = "Almacén :";
            // 
            // ewtxtboxAlmacen
            // 
            this.ewtxtboxAlmacen._CanChangeStyle = false;
            this.ewtxtboxAlmacen._PasswordChar = '\0';
            this.ewtxtboxAlmacen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtboxAlmacen.Name = "ewtxtboxAlmacen";
            this.ewtxtboxAlmacen.ReadOnly = true;
            this.ewtxtboxAlmacen.Size = new System.Drawing.Size(250, 22);
            this.ewtxtboxAlmacen.TabStop = false;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFecha.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Text = "Fecha :";
            // 
            // ewdate
            // 
            this.ewdate.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewdate.Name = "ewdate";
            this.ewdate.Size = new System.Drawing.Size(110, 22);
            this.ewdate.TabStop = false;
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecuadro1.Controls.Add(this.lblDoc);
            this.ewRecuadro1.Controls.Add(this.lblAsignadas);
            this.ewRecuadro1.Controls.Add(this.lblTotales);
            this.ewRecuadro1.Controls.Add(this.lblReales);
            this.ewRecuadro1.Controls.Add(this.lblUnidades);
            this.ewRecuadro1.Controls.Add(this.lblPeso);
            this.ewRecuadro1.Controls.Add(this.ewTxtUniDocumento);
            this.ewRecuadro1.Controls.Add(this.ewTxtUniAsig);
            this.ewRecuadro1.Controls.Add(this.ewTxtUniTotal);
            this.ewRecuadro1.Controls.Add(this.ewTxtUnidades);
            this.ewRecuadro1.Controls.Add(this.ewTxtPesoDocumento);
            this.ewRecuadro1.Controls.Add(this.ewTxtPesAsig);
            this.ewRecuadro1.Controls.Add(this.ewTxtPesTotal);
            this.ewRecuadro1.Controls.Add(this.ewTxtPeso);
            this.ewRecuadro1.Controls.Add(this.btPesadas);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewRecuadro1.Location = new System.Drawing.Point(12, 74);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(760, 110);
            this.ewRecuadro1.TabIndex = 1;
            this.ewRecuadro1.TabStop = false;
            this.ewRecuadro1.Text = "Cantidades";
            // 
            // lblDoc
            // 
            this.lblDoc.AutoSize = true;
            this.lblDoc.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblDoc.Location = new System.Drawing.Point(110, 22);
            this.lblDoc.Name = "lblDoc";
            this.lblDoc.Text = "Documento";
            // 
            // lblAsignadas
            // 
            this.lblAsignadas.AutoSize = true;
            this.lblAsignadas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblAsignadas.Location = new System.Drawing.Point(250, 22);
            this.lblAsignadas.Name = "lblAsignadas";
            this.lblAsignadas.Text = "Asignadas";
            // 
            // lblTotales
            // 
            this.lblTotales.AutoSize = true;
            this.lblTotales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblTotales.Location = new System.Drawing.Point(390, 22);
            this.lblTotales.Name = "lblTotales";
            this.lblTotales.Text = "Totales";
            // 
            // lblReales
            // 
            this.lblReales.AutoSize = true;
            this.lblReales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblReales.Location = new System.Drawing.Point(530, 22);
            this.lblReales.Name = "lblReales";
            this.lblReales.Text = "Reales";
            // 
            // lblUnidades
            // 
            this.lblUnidades.AutoSize = true;
            this.lblUnidades.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblUnidades.Location = new System.Drawing.Point(12, 47);
            this.lblUnidades.Name = "lblUnidades";
            this.lblUnidades.Text = "Unidades :";
            // 
            // lblPeso
            // 
            this.lblPeso.AutoSize = true;
            this.lblPeso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblPeso.Location = new System.Drawing.Point(12, 75);
            this.lblPeso.Name = "lblPeso";
            this.lblPeso.Text = "Peso :";
            this.lblPeso.Visible = false;
            // 
            // ewTxtUniDocumento
            // 
            this.ewTxtUniDocumento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtUniDocumento.Location = new System.Drawing.Point(110, 44);
            this.ewTxtUniDocumento.Name = "ewTxtUniDocumento";
            this.ewTxtUniDocumento.ReadOnly = true;
            this.ewTxtUniDocumento.Size = new System.Drawing.Size(130, 22);
            this.ewTxtUniDocumento.TabStop = false;
            this.ewTxtUniDocumento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewTxtUniAsig
            // 
            this.ewTxtUniAsig.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtUniAsig.Location = new System.Drawing.Point(250, 44);
            this.ewTxtUniAsig.Name = "ewTxtUniAsig";
            this.ewTxtUniAsig.ReadOnly = true;
            this.ewTxtUniAsig.Size = new System.Drawing.Size(130, 22);
            this.ewTxtUniAsig.TabStop = false;
            this.ewTxtUniAsig.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewTxtUniTotal
            // 
            this.ewTxtUniTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtUniTotal.Location = new System.Drawing.Point(390, 44);
            this.ewTxtUniTotal.Name = "ewTxtUniTotal";
            this.ewTxtUniTotal.ReadOnly = true;
            this.ewTxtUniTotal.Size = new System.Drawing.Size(130, 22);
            this.ewTxtUniTotal.TabStop = false;
            this.ewTxtUniTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewTxtUnidades
            // 
            this.ewTxtUnidades.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtUnidades.Location = new System.Drawing.Point(530, 44);
            this.ewTxtUnidades.Name = "ewTxtUnidades";
            this.ewTxtUnidades.ReadOnly = true;
            this.ewTxtUnidades.Size = new System.Drawing.Size(130, 22);
            this.ewTxtUnidades.TabStop = false;
            this.ewTxtUnidades.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewTxtPesoDocumento
            // 
            this.ewTxtPesoDocumento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtPesoDocumento.Location = new System.Drawing.Point(110, 72);
            this.ewTxtPesoDocumento.Name = "ewTxtPesoDocumento";
            this.ewTxtPesoDocumento.ReadOnly = true;
            this.ewTxtPesoDocumento.Size = new System.Drawing.Size(130, 22);
            this.ewTxtPesoDocumento.TabStop = false;
            this.ewTxtPesoDocumento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtPesoDocumento.Visible = false;
            // 
            // ewTxtPesAsig
            // 
            this.ewTxtPesAsig.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtPesAsig.Location = new System.Drawing.Point(250, 72);
            this.ewTxtPesAsig.Name = "ewTxtPesAsig";
            this.ewTxtPesAsig.ReadOnly = true;
            this.ewTxtPesAsig.Size = new System.Drawing.Size(130, 22);
            this.ewTxtPesAsig.TabStop = false;
            this.ewTxtPesAsig.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtPesAsig.Visible = false;
            // 
            // ewTxtPesTotal
            // 
            this.ewTxtPesTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtPesTotal.Location = new System.Drawing.Point(390, 72);
            this.ewTxtPesTotal.Name = "ewTxtPesTotal";
            this.ewTxtPesTotal.ReadOnly = true;
            this.ewTxtPesTotal.Size = new System.Drawing.Size(130, 22);
            this.ewTxtPesTotal.TabStop = false;
            this.ewTxtPesTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtPesTotal.Visible = false;
            // 
            // ewTxtPeso
            // 
            this.ewTxtPeso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtPeso.Location = new System.Drawing.Point(530, 72);
            this.ewTxtPeso.Name = "ewTxtPeso";
            this.ewTxtPeso.ReadOnly = true;
            this.ewTxtPeso.Size = new System.Drawing.Size(130, 22);
            this.ewTxtPeso.TabStop = false;
            this.ewTxtPeso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtPeso.Visible = false;
            // 
            // btPesadas
            // 
            this.btPesadas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btPesadas.Location = new System.Drawing.Point(670, 42);
            this.btPesadas.Name = "btPesadas";
            this.btPesadas.Size = new System.Drawing.Size(80, 26);
            this.btPesadas.TabIndex = 2;
            this.btPesadas.Text = "Pesadas";
            this.btPesadas.Visible = false;
            this.btPesadas.Click += new System.EventHandler(this.btPesadas_Click);
            // 
            // ewgridLotes
            // 
            this.ewgridLotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridLotes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridLotes.Location = new System.Drawing.Point(12, 190);
            this.ewgridLotes.Name = "ewgridLotes";
            this.ewgridLotes.Size = new System.Drawing.Size(760, 300);
            this.ewgridLotes.TabIndex = 2;
            // 
            // btCamposAdicionales
            // 
            this.btCamposAdicionales.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCamposAdicionales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCamposAdicionales.Location = new System.Drawing.Point(12, 505);
            this.btCamposAdicionales.Name = "btCamposAdicionales";
            this.btCamposAdicionales.Size = new System.Drawing.Size(150, 30);
            this.btCamposAdicionales.TabIndex = 3;
            this.btCamposAdicionales.Text = "Campos adicionales";
            this.btCamposAdicionales.Click += new System.EventHandler(this.btCamposAdicionales_Click);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(522, 500);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(647, 500);
            // 
            // frmAsignacionLotes
            // 
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.btCamposAdicionales);
            this.Controls.Add(this.ewgridLotes);
            this.Controls.Add(this.ewRecuadro1);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Name = "frmAsignacionLotes";
            this.Text = "Asignar lotes";
            this.Shown += new System.EventHandler(this.frmVentaLotes_Shown);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
