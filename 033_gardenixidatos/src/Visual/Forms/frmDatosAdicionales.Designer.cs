  using System.Drawing;
using System.Windows.Forms;
using gardenix.idatos.Visual.UserControls;


namespace gardenix.idatos.Visual.Forms
{
    partial class frmDatosAdicionales
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.ewpanel _Panel;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloInfoAdic;
        private inforadiVenserie inforadiVenserie;
        private inforadiAyuda inforadiAyuda;
        private inforadiEjercAmort inforadiEjercAmort;
        private inforadiPrecio inforadiPrecio;
        private inforadiSaldo inforadiSaldo;
        private inforadiStock inforadiStock;
        private inforadiStockMaximo inforadiStockMaximo;
        private inforadiStockMinimo inforadiStockMinimo;
        private inforadiUnicaja inforadiUnicaja;
        private inforadiVenlote inforadiVenlote;
        private inforadiRetCliTipo inforadiRetCliTipo;
        private inforadiRetCliPorcentaje inforadiRetCliPorcentaje;
        private inforadiRetProvTipo inforadiRetProvTipo;
        private inforadiRetProvPorcentaje inforadiRetProvPorcentaje;
        private InforadiPartidasPendiente inforadiPartidasPendiente;
        private inforadiPresupuestaria inforadiPresupuestaria;



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatosAdicionales));
            this._Panel = new brinoria.objetos.ewpanel();
            this.ewPanelTituloInfoAdic = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.inforadiVenlote = new gardenix.idatos.Visual.UserControls.inforadiVenlote();
            this.inforadiUnicaja = new gardenix.idatos.Visual.UserControls.inforadiUnicaja();
            this.inforadiStockMinimo = new gardenix.idatos.Visual.UserControls.inforadiStockMinimo();
            this.inforadiStockMaximo = new gardenix.idatos.Visual.UserControls.inforadiStockMaximo();
            this.inforadiStock = new gardenix.idatos.Visual.UserControls.inforadiStock();
            this.inforadiSaldo = new gardenix.idatos.Visual.UserControls.inforadiSaldo();
            this.inforadiPrecio = new gardenix.idatos.Visual.UserControls.inforadiPrecio();
            this.inforadiEjercAmort = new gardenix.idatos.Visual.UserControls.inforadiEjercAmort();
            this.inforadiAyuda = new gardenix.idatos.Visual.UserControls.inforadiAyuda();
            this.inforadiVenserie = new gardenix.idatos.Visual.UserControls.inforadiVenserie();
            this.inforadiRetCliTipo = new gardenix.idatos.Visual.UserControls.inforadiRetCliTipo();
            this.inforadiRetCliPorcentaje = new gardenix.idatos.Visual.UserControls.inforadiRetCliPorcentaje();
            this.inforadiRetProvTipo = new gardenix.idatos.Visual.UserControls.inforadiRetProvTipo();
            this.inforadiRetProvPorcentaje = new gardenix.idatos.Visual.UserControls.inforadiRetProvPorcentaje();
            this.inforadiPartidasPendiente = new gardenix.idatos.Visual.UserControls.InforadiPartidasPendiente();
            this.inforadiPresupuestaria = new gardenix.idatos.Visual.UserControls.inforadiPresupuestaria();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloInfoAdic.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(612, 184);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(633, 184);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(487, 184);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // _Panel
            // 
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(202, 32);
            this._Panel.TabIndex = 1;
            // 
            // ewPanelTituloInfoAdic
            // 
            this.ewPanelTituloInfoAdic._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloInfoAdic._Panel.Name = "_Panel";
            this.ewPanelTituloInfoAdic._Panel.Size = new System.Drawing.Size(202, 36);
            this.ewPanelTituloInfoAdic._Panel.TabIndex = 1;
            this.ewPanelTituloInfoAdic._Titulo = "Información Adicional";
            this.ewPanelTituloInfoAdic.AllowDrop = true;
            this.ewPanelTituloInfoAdic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloInfoAdic.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloInfoAdic.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloInfoAdic.Location = new System.Drawing.Point(1, 1);
            this.ewPanelTituloInfoAdic.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloInfoAdic.Name = "ewPanelTituloInfoAdic";
            this.ewPanelTituloInfoAdic.Size = new System.Drawing.Size(721, 28);
            this.ewPanelTituloInfoAdic.TabIndex = 8;
            // 
            // inforadiVenlote
            // 
            this.inforadiVenlote._CodigoGuia = "";
            this.inforadiVenlote._Columna = "";
            this.inforadiVenlote._Idcampo = 50004;
            this.inforadiVenlote._Valores = "";
            this.inforadiVenlote._Visible = false;
            this.inforadiVenlote.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiVenlote.Location = new System.Drawing.Point(0, 30);
            this.inforadiVenlote.Name = "inforadiVenlote";
            this.inforadiVenlote.Size = new System.Drawing.Size(720, 90);
            this.inforadiVenlote.TabIndex = 18;
            this.inforadiVenlote.Visible = false;
            // 
            // inforadiUnicaja
            // 
            this.inforadiUnicaja._CodigoGuia = "";
            this.inforadiUnicaja._Columna = "";
            this.inforadiUnicaja._Idcampo = 834;
            this.inforadiUnicaja._Valores = "";
            this.inforadiUnicaja._Visible = false;
            this.inforadiUnicaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiUnicaja.Location = new System.Drawing.Point(0, 30);
            this.inforadiUnicaja.Name = "inforadiUnicaja";
            this.inforadiUnicaja.Size = new System.Drawing.Size(720, 90);
            this.inforadiUnicaja.TabIndex = 17;
            this.inforadiUnicaja.Visible = false;
            // 
            // inforadiStockMinimo
            // 
            this.inforadiStockMinimo._CodigoGuia = "";
            this.inforadiStockMinimo._Columna = "";
            this.inforadiStockMinimo._Idcampo = 814;
            this.inforadiStockMinimo._Valores = "";
            this.inforadiStockMinimo._Visible = false;
            this.inforadiStockMinimo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiStockMinimo.Location = new System.Drawing.Point(0, 30);
            this.inforadiStockMinimo.Name = "inforadiStockMinimo";
            this.inforadiStockMinimo.Size = new System.Drawing.Size(720, 90);
            this.inforadiStockMinimo.TabIndex = 16;
            this.inforadiStockMinimo.Visible = false;
            // 
            // inforadiStockMaximo
            // 
            this.inforadiStockMaximo._CodigoGuia = "";
            this.inforadiStockMaximo._Columna = "";
            this.inforadiStockMaximo._Idcampo = 815;
            this.inforadiStockMaximo._Valores = "";
            this.inforadiStockMaximo._Visible = false;
            this.inforadiStockMaximo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiStockMaximo.Location = new System.Drawing.Point(1, 30);
            this.inforadiStockMaximo.Name = "inforadiStockMaximo";
            this.inforadiStockMaximo.Size = new System.Drawing.Size(720, 90);
            this.inforadiStockMaximo.TabIndex = 15;
            this.inforadiStockMaximo.Visible = false;
            // 
            // inforadiStock
            // 
            this.inforadiStock._CodigoGuia = "";
            this.inforadiStock._Columna = "";
            this.inforadiStock._Idcampo = 50003;
            this.inforadiStock._Valores = "";
            this.inforadiStock._Visible = false;
            this.inforadiStock.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiStock.Location = new System.Drawing.Point(0, 30);
            this.inforadiStock.Name = "inforadiStock";
            this.inforadiStock.Size = new System.Drawing.Size(720, 90);
            this.inforadiStock.TabIndex = 14;
            this.inforadiStock.Visible = false;
            // 
            // inforadiSaldo
            // 
            this.inforadiSaldo._CodigoGuia = "";
            this.inforadiSaldo._Columna = "";
            this.inforadiSaldo._Idcampo = 50008;
            this.inforadiSaldo._Valores = "";
            this.inforadiSaldo._Visible = false;
            this.inforadiSaldo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiSaldo.Location = new System.Drawing.Point(0, 30);
            this.inforadiSaldo.Name = "inforadiSaldo";
            this.inforadiSaldo.Size = new System.Drawing.Size(720, 90);
            this.inforadiSaldo.TabIndex = 13;
            this.inforadiSaldo.Visible = false;
            // 
            // inforadiPrecio
            // 
            this.inforadiPrecio._CodigoGuia = "";
            this.inforadiPrecio._Columna = "";
            this.inforadiPrecio._Idcampo = 50002;
            this.inforadiPrecio._Valores = "";
            this.inforadiPrecio._Visible = false;
            this.inforadiPrecio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiPrecio.Location = new System.Drawing.Point(0, 30);
            this.inforadiPrecio.Name = "inforadiPrecio";
            this.inforadiPrecio.Size = new System.Drawing.Size(720, 142);
            this.inforadiPrecio.TabIndex = 12;
            this.inforadiPrecio.Visible = false;
            // 
            // inforadiEjercAmort
            // 
            this.inforadiEjercAmort._CodigoGuia = "";
            this.inforadiEjercAmort._Columna = "";
            this.inforadiEjercAmort._Idcampo = 50032;
            this.inforadiEjercAmort._Valores = "";
            this.inforadiEjercAmort._Visible = false;
            this.inforadiEjercAmort.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiEjercAmort.Location = new System.Drawing.Point(0, 30);
            this.inforadiEjercAmort.Name = "inforadiEjercAmort";
            this.inforadiEjercAmort.Size = new System.Drawing.Size(720, 90);
            this.inforadiEjercAmort.TabIndex = 11;
            this.inforadiEjercAmort.Visible = false;
            // 
            // inforadiAyuda
            // 
            this.inforadiAyuda._CodigoGuia = "";
            this.inforadiAyuda._Columna = "";
            this.inforadiAyuda._Idcampo = 0;
            this.inforadiAyuda._Valores = "";
            this.inforadiAyuda._Visible = false;
            this.inforadiAyuda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiAyuda.Location = new System.Drawing.Point(0, 30);
            this.inforadiAyuda.Name = "inforadiAyuda";
            this.inforadiAyuda.Size = new System.Drawing.Size(720, 122);
            this.inforadiAyuda.TabIndex = 10;
            this.inforadiAyuda.Visible = false;
            // 
            // inforadiVenserie
            // 
            this.inforadiVenserie._CodigoGuia = "";
            this.inforadiVenserie._Columna = "";
            this.inforadiVenserie._Idcampo = 847;
            this.inforadiVenserie._Valores = "";
            this.inforadiVenserie._Visible = false;
            this.inforadiVenserie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiVenserie.Location = new System.Drawing.Point(0, 30);
            this.inforadiVenserie.Name = "inforadiVenserie";
            this.inforadiVenserie.Size = new System.Drawing.Size(720, 90);
            this.inforadiVenserie.TabIndex = 9;
            this.inforadiVenserie.Visible = false;
            // 
            // inforadiRetCliTipo
            // 
            this.inforadiRetCliTipo._CodigoGuia = "";
            this.inforadiRetCliTipo._Columna = "";
            this.inforadiRetCliTipo._Idcampo = 108;
            this.inforadiRetCliTipo._Valores = "";
            this.inforadiRetCliTipo._Visible = false;
            this.inforadiRetCliTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiRetCliTipo.Location = new System.Drawing.Point(0, 30);
            this.inforadiRetCliTipo.Name = "inforadiRetCliTipo";
            this.inforadiRetCliTipo.Size = new System.Drawing.Size(720, 90);
            this.inforadiRetCliTipo.TabIndex = 17;
            this.inforadiRetCliTipo.Visible = false;
            // 
            // inforadiRetCliPorcentaje
            // 
            this.inforadiRetCliPorcentaje._CodigoGuia = "";
            this.inforadiRetCliPorcentaje._Columna = "";
            this.inforadiRetCliPorcentaje._Idcampo = 50060;
            this.inforadiRetCliPorcentaje._Valores = "";
            this.inforadiRetCliPorcentaje._Visible = false;
            this.inforadiRetCliPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiRetCliPorcentaje.Location = new System.Drawing.Point(0, 30);
            this.inforadiRetCliPorcentaje.Name = "inforadiRetCliPorcentaje";
            this.inforadiRetCliPorcentaje.Size = new System.Drawing.Size(720, 90);
            this.inforadiRetCliPorcentaje.TabIndex = 17;
            this.inforadiRetCliPorcentaje.Visible = false;
            // 
            // inforadiRetProvTipo
            // 
            this.inforadiRetProvTipo._CodigoGuia = "";
            this.inforadiRetProvTipo._Columna = "";
            this.inforadiRetProvTipo._Idcampo = 1096;
            this.inforadiRetProvTipo._Valores = "";
            this.inforadiRetProvTipo._Visible = false;
            this.inforadiRetProvTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiRetProvTipo.Location = new System.Drawing.Point(0, 30);
            this.inforadiRetProvTipo.Name = "inforadiRetProvTipo";
            this.inforadiRetProvTipo.Size = new System.Drawing.Size(720, 90);
            this.inforadiRetProvTipo.TabIndex = 17;
            this.inforadiRetProvTipo.Visible = false;
            // 
            // inforadiRetProvPorcentaje
            // 
            this.inforadiRetProvPorcentaje._CodigoGuia = "";
            this.inforadiRetProvPorcentaje._Columna = "";
            this.inforadiRetProvPorcentaje._Idcampo = 50059;
            this.inforadiRetProvPorcentaje._Valores = "";
            this.inforadiRetProvPorcentaje._Visible = false;
            this.inforadiRetProvPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiRetProvPorcentaje.Location = new System.Drawing.Point(0, 30);
            this.inforadiRetProvPorcentaje.Name = "inforadiRetProvPorcentaje";
            this.inforadiRetProvPorcentaje.Size = new System.Drawing.Size(720, 90);
            this.inforadiRetProvPorcentaje.TabIndex = 17;
            this.inforadiRetProvPorcentaje.Visible = false;
            // 
            // inforadiPartidasPendiente
            // 
            this.inforadiPartidasPendiente._CodigoGuia = "";
            this.inforadiPartidasPendiente._Columna = "";
            this.inforadiPartidasPendiente._Idcampo = 8293;
            this.inforadiPartidasPendiente._Valores = "";
            this.inforadiPartidasPendiente._Visible = false;
            this.inforadiPartidasPendiente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiPartidasPendiente.Location = new System.Drawing.Point(0, 30);
            this.inforadiPartidasPendiente.Name = "inforadiPartidasPendiente";
            this.inforadiPartidasPendiente.Size = new System.Drawing.Size(720, 90);
            this.inforadiPartidasPendiente.TabIndex = 17;
            this.inforadiPartidasPendiente.Visible = false;
            // 
            // inforadiPresupuestaria
            // 
            this.inforadiPresupuestaria._CodigoGuia = "";
            this.inforadiPresupuestaria._Columna = "";
            this.inforadiPresupuestaria._Idcampo = 4204;
            this.inforadiPresupuestaria._Valores = "";
            this.inforadiPresupuestaria._Visible = false;
            this.inforadiPresupuestaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.inforadiPresupuestaria.Location = new System.Drawing.Point(1, 30);
            this.inforadiPresupuestaria.Name = "inforadiPresupuestaria";
            this.inforadiPresupuestaria.Size = new System.Drawing.Size(720, 90);
            this.inforadiPresupuestaria.TabIndex = 15;
            this.inforadiPresupuestaria.Visible = false;
            // 
            // _BotonAyuda
            // 
            this._BotonAyuda = brinoria.@global.eAyudaContextual.No;
            // 
            // frmDatosAdicionales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 237);
            this.Controls.Add(this.inforadiVenlote);
            this.Controls.Add(this.inforadiUnicaja);
            this.Controls.Add(this.inforadiStockMinimo);
            this.Controls.Add(this.inforadiStockMaximo);
            this.Controls.Add(this.inforadiStock);
            this.Controls.Add(this.inforadiSaldo);
            this.Controls.Add(this.inforadiPrecio);
            this.Controls.Add(this.inforadiEjercAmort);
            this.Controls.Add(this.inforadiAyuda);
            this.Controls.Add(this.inforadiVenserie);
            this.Controls.Add(this.inforadiRetCliTipo);
            this.Controls.Add(this.inforadiRetCliPorcentaje);
            this.Controls.Add(this.inforadiRetProvTipo);
            this.Controls.Add(this.inforadiRetProvPorcentaje);
            this.Controls.Add(this.inforadiPartidasPendiente);
            this.Controls.Add(this.inforadiPresupuestaria);
            this.Controls.Add(this.ewPanelTituloInfoAdic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmDatosAdicionales";
            this.Text = "Datos adicionales";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDatosAdicionales_FormClosing);
            this.Controls.SetChildIndex(this.ewPanelTituloInfoAdic, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.inforadiVenserie, 0);
            this.Controls.SetChildIndex(this.inforadiAyuda, 0);
            this.Controls.SetChildIndex(this.inforadiEjercAmort, 0);
            this.Controls.SetChildIndex(this.inforadiPrecio, 0);
            this.Controls.SetChildIndex(this.inforadiSaldo, 0);
            this.Controls.SetChildIndex(this.inforadiStock, 0);
            this.Controls.SetChildIndex(this.inforadiStockMaximo, 0);
            this.Controls.SetChildIndex(this.inforadiStockMinimo, 0);
            this.Controls.SetChildIndex(this.inforadiUnicaja, 0);
            this.Controls.SetChildIndex(this.inforadiVenlote, 0);
            this.Controls.SetChildIndex(this.inforadiRetCliTipo, 0);
            this.Controls.SetChildIndex(this.inforadiRetCliPorcentaje, 0);
            this.Controls.SetChildIndex(this.inforadiRetProvTipo, 0);
            this.Controls.SetChildIndex(this.inforadiRetProvPorcentaje, 0);
            this.Controls.SetChildIndex(this.inforadiPartidasPendiente, 0);
            this.Controls.SetChildIndex(this.inforadiPresupuestaria, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloInfoAdic.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
