namespace brinoria.docsven.UserControls
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using brinoria.db;
    using brinoria.@global;
    using brinoria.interficies;

    public class AlbaranVentaBrowserExtension : brinoria.formul.UserControls.BrowserPropiedadesExtendidas
    {
        public AlbaranVentaBrowserExtension()
        {
            this.InitializeComponent();
            this.ewRecuadroAgencia.Visible = false;
            this.VaciarControles();
            this._RequiredFields.Add("serie");
            this._RequiredFields.Add("documento");
            this._RequiredFields.Add("factura");
        }

        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (this._CurrentRow != null)
                {
                    if ((this.previousRow == null) || !ReferenceEquals(this.previousRow, this._CurrentRow))
                    {
                        string codigoAlmacen = "";
                        string nombreAlmacen = "";
                        string codigoAgencia = "";
                        string nombreAgencia = "";
                        int tipoDoc = 0;
                        string tipoDocOrigen = "No hay documento origen";
                        string numDocOrigen = "";
                        string docNum = "";
                        string proveedor = "";
                        string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                        string serie = this._CurrentRow["serie"].ToString().Trim();
                        string documento = this._CurrentRow["documento"].ToString();
                        string factura = this._CurrentRow["factura"].ToString();
                        string sQLCommand = "Select max(c.almacen) as almacen, max(d.doc) as doc, max(d.doc_num) as doc_num, max(a.nombre) as nomalmacen, max(d.proveedor) as proveedor From " + DB.SQLDatabase("c_albven") + " c Inner Join " + DB.SQLDatabase("d_albven") + " d on c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra Left Join " + DB.SQLDatabase("almacen") + " a on c.almacen = a.codigo Where c.empresa = " + DB.SQLString(empresa) + " and c.letra = " + DB.SQLString(serie) + " and c.numero = " + DB.SQLString(documento) + "Group by c.empresa, c.letra, c.numero";
                        this.VaciarControles();
                        this.datosalbaran = new DataTable();
                        if (DB.SQLExec(sQLCommand, ref this.datosalbaran) && ((this.datosalbaran != null) && (this.datosalbaran.Rows.Count > 0)))
                        {
                            codigoAlmacen = this.datosalbaran.Rows[0]["almacen"].ToString();
                            nombreAlmacen = this.datosalbaran.Rows[0]["nomalmacen"].ToString();
                            tipoDoc = Convert.ToInt16(this.datosalbaran.Rows[0]["doc"]);
                            numDocOrigen = this.datosalbaran.Rows[0]["doc_num"].ToString();
                            proveedor = this.datosalbaran.Rows[0]["proveedor"].ToString();
                            docNum = this.datosalbaran.Rows[0]["doc_num"].ToString();
                            if (!string.IsNullOrWhiteSpace(numDocOrigen))
                            {
                                if (tipoDoc == 4)
                                {
                                    numDocOrigen = numDocOrigen.Trim() + " - " + this.datosalbaran.Rows[0]["proveedor"].ToString();
                                }
                                else if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                                {
                                    numDocOrigen = numDocOrigen.Substring(10, 2) + " - " + numDocOrigen.Substring(0, 10).Trim();
                                }
                                else
                                {
                                    numDocOrigen = numDocOrigen.Trim();
                                }
                            }

                            if (tipoDoc == 1)
                            {
                                tipoDocOrigen = "Pedido de venta";
                            }

                            if (tipoDoc == 2)
                            {
                                tipoDocOrigen = "Depósito de venta";
                            }

                            if (tipoDoc == 3)
                            {
                                tipoDocOrigen = "Presupuesto de venta";
                            }

                            if (tipoDoc == 4)
                            {
                                tipoDocOrigen = "Albarán de compra";
                            }
                        }

                        this.ewlabelAlmacenCodigo.Text = codigoAlmacen;
                        this.ewlabelAlmacenNombre.Text = nombreAlmacen;
                        this.ewlabelAgenciaCodigo.Text = codigoAgencia;
                        this.ewlabelAgenciaNombre.Text = nombreAgencia;
                        this.ewlabelTipoDocOrigen.Text = tipoDocOrigen;
                        this.ewlabelNumDocOrigen.Text = numDocOrigen;
                        if (string.IsNullOrWhiteSpace(factura) || (factura.Trim().ToUpper() == "ALBARAN"))
                        {
                            this.ewlabelFactura.Text = "";
                        }
                        else if (string.IsNullOrWhiteSpace(documento) || ((factura.Trim().Substring(0, 1)) != "T"))
                        {
                            this.ewlabelFactura.Text = factura;
                        }
                        else
                        {
                            this.ewlabelFactura.Text = (documento.Trim().Substring(documento.Trim().Length - 1, 1) != "T") ? factura : "";
                        }

                        this.eventArgs._Empresa = empresa;
                        this.eventArgs._NumDocOrigen = numDocOrigen;
                        this.eventArgs._Proveedor = proveedor;
                        this.eventArgs._TipoDoc = tipoDoc;
                        this.eventArgs._Doc_Num = docNum;
                        this._DoMethod(this, "_CurrentCellChanged", TipoExecute.After, this.eventArgs);
                    }
                }
                else
                {
                    this.VaciarControles();
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        private void VaciarControles()
        {
            this.ewlabelAlmacenCodigo.Text = "";
            this.ewlabelAlmacenNombre.Text = "";
            this.ewlabelAgenciaCodigo.Text = "";
            this.ewlabelAgenciaNombre.Text = "";
            this.ewlabelTipoDocOrigen.Text = "";
            this.ewlabelNumDocOrigen.Text = "";
            this.ewlabelFactura.Text = "";
        }

        private void AlbaranVentaBrowserExtension_Resize(object sender, EventArgs e)
        {
            int ancho = ((this.Width - 23) / 3);
            this.ewRecuadroAlmacen.Width = ancho;
            this.ewRecuadroDocOrigen.Width = ancho;
            this.ewRecuadroFactura.Width = ancho;
            this.ewRecuadroDocOrigen.Left = (this.ewRecuadroAlmacen.Left + ancho) + 6;
            this.ewRecuadroFactura.Left = (this.ewRecuadroDocOrigen.Left + ancho) + 6;
        }

        private void ewbuttonVerFactura_Click(object sender, EventArgs e)
        {
            if (this._CurrentRow == null || this._CurrentRow.RowState == DataRowState.Detached || this._CurrentRow.RowState == DataRowState.Deleted)
            {
                this.NotificarAlUsuario("No se ha seleccionado ningún registro.");
                return;
            }

            string empresaActual = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            string numeroFactura = this._CurrentRow["factura"].ToString();

            if (!string.IsNullOrWhiteSpace(this.ewlabelFactura.Text))
            {
                using (var frm = new brinoria.cliente.PrevisionCobro())
                {
                    frm._Empresa = empresaActual;
                    frm._Factura = numeroFactura;
                    frm._Show_Factura();
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(numeroFactura))
                    this.NotificarAlUsuario("El albarán no está facturado.");
                else
                    this.NotificarAlUsuario("El ticket no está facturado.");
            }
        }

        private void ewbuttonVerDocumento_Click(object sender, EventArgs e)
        {
            string numeroDocumento = "";

            if (this.datosalbaran != null && this.datosalbaran.Rows.Count > 0)
            {
                int tipoDocumento = Convert.ToInt16(this.datosalbaran.Rows[0]["doc"]);
                numeroDocumento = this.datosalbaran.Rows[0]["doc_num"].ToString();
                string proveedor = this.datosalbaran.Rows[0]["proveedor"].ToString();
                string empresaActual = EW_GLOBAL._GetVariable("wc_empresa").ToString();

                if (tipoDocumento > 0 && string.IsNullOrWhiteSpace(numeroDocumento) == false)
                {
                    if (tipoDocumento == 1)
                    {
                        var frm = new brinoria.docsven.Forms.frmDocVentaPed();
                        frm._Documento._Load(empresaActual, numeroDocumento.Substring(0, 10), (numeroDocumento.Substring(10, 2)));
                        frm._Show();
                    }
                    else if (tipoDocumento == 2)
                    {
                        var frm = new brinoria.docsven.Forms.frmDocVentaDeposito();
                        frm._Documento._Load(empresaActual, numeroDocumento.Substring(0, 10), (numeroDocumento.Substring(10, 2)));
                        frm._Show();
                    }
                    else if (tipoDocumento == 3)
                    {
                        var frm = new brinoria.docsven.Forms.frmDocVentaPresupuesto();
                        frm._Documento._Load(empresaActual, numeroDocumento.Substring(0, 10), (numeroDocumento.Substring(10, 2)));
                        frm._Show();
                    }
                    else if (tipoDocumento == 4)
                    {
                        var frm = new brinoria.docscompra.Forms.frmDocCompraAlbaran();
                        frm._Documento._Load(empresaActual, numeroDocumento.Substring(0, 10), proveedor);
                        frm._Show();
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(numeroDocumento))
                this.NotificarAlUsuario("El registro seleccionado no tiene documento origen.");
        }

        private void NotificarAlUsuario(string mensaje)
        {
            ((brinoria.formul.FormBase)FindForm())._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewRecuadroAlmacen = new brinoria.objetos.ewRecuadro();
            this.ewlabelAlmacenNombre = new brinoria.objetos.ewlabel();
            this.ewlabelAlmacenCodigo = new brinoria.objetos.ewlabel();
            this.lblAlmacenNombre = new brinoria.objetos.ewlabel();
            this.lblAlmacenCodigo = new brinoria.objetos.ewlabel();
            this.ewRecuadroAgencia = new brinoria.objetos.ewRecuadro();
            this.ewlabelAgenciaNombre = new brinoria.objetos.ewlabel();
            this.ewlabelAgenciaCodigo = new brinoria.objetos.ewlabel();
            this.lblAgenciaNombre = new brinoria.objetos.ewlabel();
            this.lblAgenciaCodigo = new brinoria.objetos.ewlabel();
            this.ewRecuadroDocOrigen = new brinoria.objetos.ewRecuadro();
            this.ewbuttonVerDocumento = new brinoria.objetos.ewbutton();
            this.ewlabelNumDocOrigen = new brinoria.objetos.ewlabel();
            this.lblNumeroDoc = new brinoria.objetos.ewlabel();
            this.ewlabelTipoDocOrigen = new brinoria.objetos.ewlabel();
            this.ewRecuadroFactura = new brinoria.objetos.ewRecuadro();
            this.ewbuttonVerFactura = new brinoria.objetos.ewbutton();
            this.ewlabelFactura = new brinoria.objetos.ewlabel();
            this.lblFactura = new brinoria.objetos.ewlabel();
            this.ewRecuadroAlmacen.SuspendLayout();
            this.ewRecuadroAgencia.SuspendLayout();
            this.ewRecuadroDocOrigen.SuspendLayout();
            this.ewRecuadroFactura.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewRecuadroAlmacen
            // 
            this.ewRecuadroAlmacen.Controls.Add(this.ewlabelAlmacenNombre);
            this.ewRecuadroAlmacen.Controls.Add(this.ewlabelAlmacenCodigo);
            this.ewRecuadroAlmacen.Controls.Add(this.lblAlmacenNombre);
            this.ewRecuadroAlmacen.Controls.Add(this.lblAlmacenCodigo);
            this.ewRecuadroAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroAlmacen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroAlmacen.Location = new System.Drawing.Point(5, 0);
            this.ewRecuadroAlmacen.Name = "ewRecuadroAlmacen";
            this.ewRecuadroAlmacen.Size = new System.Drawing.Size(221, 97);
            this.ewRecuadroAlmacen.TabIndex = 0;
            this.ewRecuadroAlmacen.TabStop = false;
            this.ewRecuadroAlmacen.Text = "Almacén";
            // 
            // ewlabelAlmacenNombre
            // 
            this.ewlabelAlmacenNombre.AutoSize = true;
            this.ewlabelAlmacenNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelAlmacenNombre.Location = new System.Drawing.Point(66, 41);
            this.ewlabelAlmacenNombre.Name = "ewlabelAlmacenNombre";
            this.ewlabelAlmacenNombre.Size = new System.Drawing.Size(98, 15);
            this.ewlabelAlmacenNombre.TabIndex = 4;
            this.ewlabelAlmacenNombre.Text = "AlmacenNombre";
            // 
            // ewlabelAlmacenCodigo
            // 
            this.ewlabelAlmacenCodigo.AutoSize = true;
            this.ewlabelAlmacenCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelAlmacenCodigo.Location = new System.Drawing.Point(66, 20);
            this.ewlabelAlmacenCodigo.Name = "ewlabelAlmacenCodigo";
            this.ewlabelAlmacenCodigo.Size = new System.Drawing.Size(93, 15);
            this.ewlabelAlmacenCodigo.TabIndex = 3;
            this.ewlabelAlmacenCodigo.Text = "AlmacenCodigo";
            // 
            // lblAlmacenNombre
            // 
            this.lblAlmacenNombre.AutoSize = true;
            this.lblAlmacenNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAlmacenNombre.Location = new System.Drawing.Point(6, 41);
            this.lblAlmacenNombre.Name = "lblAlmacenNombre";
            this.lblAlmacenNombre.Size = new System.Drawing.Size(54, 15);
            this.lblAlmacenNombre.TabIndex = 1;
            this.lblAlmacenNombre.Text = "Nombre:";
            // 
            // lblAlmacenCodigo
            // 
            this.lblAlmacenCodigo.AutoSize = true;
            this.lblAlmacenCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAlmacenCodigo.Location = new System.Drawing.Point(6, 20);
            this.lblAlmacenCodigo.Name = "lblAlmacenCodigo";
            this.lblAlmacenCodigo.Size = new System.Drawing.Size(49, 15);
            this.lblAlmacenCodigo.TabIndex = 0;
            this.lblAlmacenCodigo.Text = "Código:";
            // 
            // ewRecuadroAgencia
            // 
            this.ewRecuadroAgencia.Controls.Add(this.ewlabelAgenciaNombre);
            this.ewRecuadroAgencia.Controls.Add(this.ewlabelAgenciaCodigo);
            this.ewRecuadroAgencia.Controls.Add(this.lblAgenciaNombre);
            this.ewRecuadroAgencia.Controls.Add(this.lblAgenciaCodigo);
            this.ewRecuadroAgencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroAgencia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroAgencia.Location = new System.Drawing.Point(232, 0);
            this.ewRecuadroAgencia.Name = "ewRecuadroAgencia";
            this.ewRecuadroAgencia.Size = new System.Drawing.Size(221, 97);
            this.ewRecuadroAgencia.TabIndex = 1;
            this.ewRecuadroAgencia.TabStop = false;
            this.ewRecuadroAgencia.Text = "Agencia";
            // 
            // ewlabelAgenciaNombre
            // 
            this.ewlabelAgenciaNombre.AutoSize = true;
            this.ewlabelAgenciaNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelAgenciaNombre.Location = new System.Drawing.Point(66, 41);
            this.ewlabelAgenciaNombre.Name = "ewlabelAgenciaNombre";
            this.ewlabelAgenciaNombre.Size = new System.Drawing.Size(94, 15);
            this.ewlabelAgenciaNombre.TabIndex = 6;
            this.ewlabelAgenciaNombre.Text = "AgenciaNombre";
            // 
            // ewlabelAgenciaCodigo
            // 
            this.ewlabelAgenciaCodigo.AutoSize = true;
            this.ewlabelAgenciaCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelAgenciaCodigo.Location = new System.Drawing.Point(66, 20);
            this.ewlabelAgenciaCodigo.Name = "ewlabelAgenciaCodigo";
            this.ewlabelAgenciaCodigo.Size = new System.Drawing.Size(89, 15);
            this.ewlabelAgenciaCodigo.TabIndex = 5;
            this.ewlabelAgenciaCodigo.Text = "AgenciaCodigo";
            // 
            // lblAgenciaNombre
            // 
            this.lblAgenciaNombre.AutoSize = true;
            this.lblAgenciaNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAgenciaNombre.Location = new System.Drawing.Point(6, 41);
            this.lblAgenciaNombre.Name = "lblAgenciaNombre";
            this.lblAgenciaNombre.Size = new System.Drawing.Size(54, 15);
            this.lblAgenciaNombre.TabIndex = 1;
            this.lblAgenciaNombre.Text = "Nombre:";
            // 
            // lblAgenciaCodigo
            // 
            this.lblAgenciaCodigo.AutoSize = true;
            this.lblAgenciaCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAgenciaCodigo.Location = new System.Drawing.Point(6, 20);
            this.lblAgenciaCodigo.Name = "lblAgenciaCodigo";
            this.lblAgenciaCodigo.Size = new System.Drawing.Size(49, 15);
            this.lblAgenciaCodigo.TabIndex = 0;
            this.lblAgenciaCodigo.Text = "Código:";
            // 
            // ewRecuadroDocOrigen
            // 
            this.ewRecuadroDocOrigen.Controls.Add(this.ewbuttonVerDocumento);
            this.ewRecuadroDocOrigen.Controls.Add(this.ewlabelNumDocOrigen);
            this.ewRecuadroDocOrigen.Controls.Add(this.lblNumeroDoc);
            this.ewRecuadroDocOrigen.Controls.Add(this.ewlabelTipoDocOrigen);
            this.ewRecuadroDocOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroDocOrigen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroDocOrigen.Location = new System.Drawing.Point(459, 0);
            this.ewRecuadroDocOrigen.Name = "ewRecuadroDocOrigen";
            this.ewRecuadroDocOrigen.Size = new System.Drawing.Size(221, 97);
            this.ewRecuadroDocOrigen.TabIndex = 2;
            this.ewRecuadroDocOrigen.TabStop = false;
            this.ewRecuadroDocOrigen.Text = "Documento origen";
            // 
            // ewbuttonVerDocumento
            // 
            this.ewbuttonVerDocumento._Tooltip = "";
            this.ewbuttonVerDocumento.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewbuttonVerDocumento.Location = new System.Drawing.Point(9, 64);
            this.ewbuttonVerDocumento.Name = "ewbuttonVerDocumento";
            this.ewbuttonVerDocumento.Size = new System.Drawing.Size(108, 26);
            this.ewbuttonVerDocumento.TabIndex = 3;
            this.ewbuttonVerDocumento.Text = "Ver documento";
            this.ewbuttonVerDocumento.UseVisualStyleBackColor = true;
            this.ewbuttonVerDocumento.Click += new System.EventHandler(this.ewbuttonVerDocumento_Click);
            // 
            // ewlabelNumDocOrigen
            // 
            this.ewlabelNumDocOrigen.AutoSize = true;
            this.ewlabelNumDocOrigen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelNumDocOrigen.Location = new System.Drawing.Point(85, 41);
            this.ewlabelNumDocOrigen.Name = "ewlabelNumDocOrigen";
            this.ewlabelNumDocOrigen.Size = new System.Drawing.Size(91, 15);
            this.ewlabelNumDocOrigen.TabIndex = 2;
            this.ewlabelNumDocOrigen.Text = "NumDocOrigen";
            // 
            // lblNumeroDoc
            // 
            this.lblNumeroDoc.AutoSize = true;
            this.lblNumeroDoc.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblNumeroDoc.Location = new System.Drawing.Point(6, 41);
            this.lblNumeroDoc.Name = "lblNumeroDoc";
            this.lblNumeroDoc.Size = new System.Drawing.Size(73, 15);
            this.lblNumeroDoc.TabIndex = 1;
            this.lblNumeroDoc.Text = "Documento:";
            // 
            // ewlabelTipoDocOrigen
            // 
            this.ewlabelTipoDocOrigen.AutoSize = true;
            this.ewlabelTipoDocOrigen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelTipoDocOrigen.Location = new System.Drawing.Point(6, 20);
            this.ewlabelTipoDocOrigen.Name = "ewlabelTipoDocOrigen";
            this.ewlabelTipoDocOrigen.Size = new System.Drawing.Size(64, 15);
            this.ewlabelTipoDocOrigen.TabIndex = 0;
            this.ewlabelTipoDocOrigen.Text = "DocOrigen";
            // 
            // ewRecuadroFactura
            // 
            this.ewRecuadroFactura.Controls.Add(this.ewbuttonVerFactura);
            this.ewRecuadroFactura.Controls.Add(this.ewlabelFactura);
            this.ewRecuadroFactura.Controls.Add(this.lblFactura);
            this.ewRecuadroFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroFactura.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroFactura.Location = new System.Drawing.Point(686, 0);
            this.ewRecuadroFactura.Name = "ewRecuadroFactura";
            this.ewRecuadroFactura.Size = new System.Drawing.Size(221, 97);
            this.ewRecuadroFactura.TabIndex = 3;
            this.ewRecuadroFactura.TabStop = false;
            this.ewRecuadroFactura.Text = "Factura";
            // 
            // ewbuttonVerFactura
            // 
            this.ewbuttonVerFactura._Tooltip = "";
            this.ewbuttonVerFactura.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewbuttonVerFactura.Location = new System.Drawing.Point(9, 64);
            this.ewbuttonVerFactura.Name = "ewbuttonVerFactura";
            this.ewbuttonVerFactura.Size = new System.Drawing.Size(108, 26);
            this.ewbuttonVerFactura.TabIndex = 4;
            this.ewbuttonVerFactura.Text = "Ver factura";
            this.ewbuttonVerFactura.UseVisualStyleBackColor = true;
            this.ewbuttonVerFactura.Click += new System.EventHandler(this.ewbuttonVerFactura_Click);
            // 
            // ewlabelFactura
            // 
            this.ewlabelFactura.AutoSize = true;
            this.ewlabelFactura.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelFactura.Location = new System.Drawing.Point(66, 20);
            this.ewlabelFactura.Name = "ewlabelFactura";
            this.ewlabelFactura.Size = new System.Drawing.Size(46, 15);
            this.ewlabelFactura.TabIndex = 2;
            this.ewlabelFactura.Text = "Factura";
            // 
            // lblFactura
            // 
            this.lblFactura.AutoSize = true;
            this.lblFactura.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblFactura.Location = new System.Drawing.Point(6, 20);
            this.lblFactura.Name = "lblFactura";
            this.lblFactura.Size = new System.Drawing.Size(54, 15);
            this.lblFactura.TabIndex = 1;
            this.lblFactura.Text = "Número:";
            // 
            // AlbaranVentaBrowserExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = false;
            this.Controls.Add(this.ewRecuadroFactura);
            this.Controls.Add(this.ewRecuadroDocOrigen);
            this.Controls.Add(this.ewRecuadroAgencia);
            this.Controls.Add(this.ewRecuadroAlmacen);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "AlbaranVentaBrowserExtension";
            this.Size = new System.Drawing.Size(912, 103);
            this.Resize += new System.EventHandler(this.AlbaranVentaBrowserExtension_Resize);
            this.ewRecuadroAlmacen.ResumeLayout(false);
            this.ewRecuadroAlmacen.PerformLayout();
            this.ewRecuadroAgencia.ResumeLayout(false);
            this.ewRecuadroAgencia.PerformLayout();
            this.ewRecuadroDocOrigen.ResumeLayout(false);
            this.ewRecuadroDocOrigen.PerformLayout();
            this.ewRecuadroFactura.ResumeLayout(false);
            this.ewRecuadroFactura.PerformLayout();
            this.ResumeLayout(false);
        }

        private DataRow previousRow;
        private DataTable datosalbaran;
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewRecuadro ewRecuadroAlmacen;
        private brinoria.objetos.ewlabel lblAlmacenNombre;
        private brinoria.objetos.ewlabel lblAlmacenCodigo;
        private brinoria.objetos.ewRecuadro ewRecuadroAgencia;
        private brinoria.objetos.ewlabel lblAgenciaNombre;
        private brinoria.objetos.ewlabel lblAgenciaCodigo;
        private brinoria.objetos.ewRecuadro ewRecuadroDocOrigen;
        private brinoria.objetos.ewlabel ewlabelNumDocOrigen;
        private brinoria.objetos.ewlabel lblNumeroDoc;
        private brinoria.objetos.ewlabel ewlabelTipoDocOrigen;
        private brinoria.objetos.ewRecuadro ewRecuadroFactura;
        private brinoria.objetos.ewlabel ewlabelFactura;
        private brinoria.objetos.ewlabel lblFactura;
        private brinoria.objetos.ewlabel ewlabelAlmacenCodigo;
        private brinoria.objetos.ewbutton ewbuttonVerDocumento;
        private brinoria.objetos.ewbutton ewbuttonVerFactura;
        private brinoria.objetos.ewlabel ewlabelAlmacenNombre;
        private brinoria.objetos.ewlabel ewlabelAgenciaNombre;
        private brinoria.objetos.ewlabel ewlabelAgenciaCodigo;
        private _CurrentCellChangedEventArgs eventArgs = new _CurrentCellChangedEventArgs();
    }
}
