/*
 * Dialog that offers a company the options VERI*FACTU, TicketBai, SII or not obliged, then closes.
 * Each button either opens a company settings link through FUNCTIONS._Ejecutar_Empresa or, when
 * the FACTUCERT addon lacks the needed component, opens the addon setup dialog. On load, the
 * obligation date for _TipoEnlace decides whether the remind-later button is shown.
 */
using CallaBex.S50.Addons;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.ewbase.Forms
{
    public class frmLeyAntifraude : brinoria.formul.FormBase
    {
        /// <summary>
        /// Passed to the obligation date lookup; the value 2 also changes "enero" to "julio" in the
        /// paragraph. Set it before the form loads.
        /// </summary>
        protected internal int _TipoEnlace = 1;
        public frmLeyAntifraude()
        {
            InitializeComponent();
            _MenuOpcionesBoton = false;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DateTime? ldFechaObligado = functions.FunctionsExtraidasAddons._ObtenerFechaObligadoEnvioAPROenVerifactu(_TipoEnlace);            
            // If the lookup returns null, this comparison is false and the remind-later button
            // stays visible.
            if (DateTime.Today >= ldFechaObligado)
            {
                this.btRecordar.Visible = false;
            }
            if (_TipoEnlace == 2)
            {
                // Edits the text loaded from resources, so it only has an effect if that text
                // contains "enero".
                ewlabelParrafo1.Text = ewlabelParrafo1.Text.Replace("enero", "julio");
            }
        }

        private void btVeriFactu_Click(object sender, EventArgs e)
        {
            bool lbVeriFactuInstalado = false;
            // The addon must be both active for the company and loaded before it is cast to
            // IModuloFactucert.
            if (@global.EW_GLOBAL._ModuloActivo("FACTUCERT") && AddonsController.Instance.AddonsManager.IsLoaded("FACTUCERT"))
            {
                lbVeriFactuInstalado = ((brinoria.interficies.IModuloFactucert)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT")).TieneInstaladoVerifactu();
            }
            if (lbVeriFactuInstalado)
            {
                string tcEnlace = "tpModulos,FACTUCERT";
                // Opens the FACTUCERT link for the company code held in wc_empresa.
                functions.FUNCTIONS._Ejecutar_Empresa(Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa")), tcEnlace);
            }
            else
            {
                // Shown modally when the component is not installed, so the user can set up addons
                // instead.
                sage._50.Forms.frmSetupAddons loF = new sage._50.Forms.frmSetupAddons();
                loF.ShowDialog();
            }
            // The notice closes after either path.
            Close();
        }

        private void btTicketBai_Click(object sender, EventArgs e)
        {
            bool lbTicketBaiInstalado = false;
            if (EW_GLOBAL._ModuloActivo("FACTUCERT") && CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded("FACTUCERT"))
            {
                // Same flow as btVeriFactu_Click, except it checks for TicketBai.
                lbTicketBaiInstalado = ((brinoria.interficies.IModuloFactucert)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT")).TieneInstaladoTicketBai();
            }
            if (lbTicketBaiInstalado)
            {
                string tcEnlace = "tpModulos,FACTUCERT";
                functions.FUNCTIONS._Ejecutar_Empresa(Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa")), tcEnlace);
            }
            else
            {
                sage._50.Forms.frmSetupAddons loF = new sage._50.Forms.frmSetupAddons();
                loF.ShowDialog();
            }
            Close();
        }

        private void btSII_Click(object sender, EventArgs e)
        {
            string tcEnlace = "tpContabilidad,tabContabilidadSII";
            functions.FUNCTIONS._Ejecutar_Empresa(Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa")), tcEnlace);
            Close();
        }

        private void btNoObligada_Click(object sender, EventArgs e)
        {
            string tcEnlace = "tpGeneral,tabGeneralDepositoFiscal";
            functions.FUNCTIONS._Ejecutar_Empresa(Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa")), tcEnlace);
            Close();
        }

        /// <summary>
        /// Only closes the dialog; whether it is shown again depends on the caller.
        /// </summary>
        private void btRecordar_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLeyAntifraude));
            this.ewlabelParrafo1 = new brinoria.objetos.ewlabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btNoObligada = new brinoria.objetos.ewbutton();
            this.btSII = new brinoria.objetos.ewbutton();
            this.btTicketBai = new brinoria.objetos.ewbutton();
            this.btVeriFactu = new brinoria.objetos.ewbutton();
            this.btRecordar = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ewlabelParrafo1
            // 
            this.ewlabelParrafo1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelParrafo1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelParrafo1.Location = new System.Drawing.Point(95, 22);
            this.ewlabelParrafo1.Name = "ewlabelParrafo1";
            this.ewlabelParrafo1.Size = new System.Drawing.Size(692, 217);
            this.ewlabelParrafo1.TabIndex = 0;
            this.ewlabelParrafo1.Text = resources.GetString("ewlabelParrafo1.Text");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 26);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // btNoObligada
            // 
            this.btNoObligada._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btNoObligada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNoObligada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNoObligada._Tooltip = "";
            this.btNoObligada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btNoObligada.Location = new System.Drawing.Point(510, 240);
            this.btNoObligada.Name = "btNoObligada";
            this.btNoObligada.Size = new System.Drawing.Size(135, 35);
            this.btNoObligada.TabIndex = 4;
            this.btNoObligada.Text = "No Obligada";
            this.btNoObligada.UseVisualStyleBackColor = true;
            this.btNoObligada.Click += new System.EventHandler(this.btNoObligada_Click);
            // 
            // btSII
            // 
            this.btSII._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btSII._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSII._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSII._Tooltip = "";
            this.btSII.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSII.Location = new System.Drawing.Point(370, 240);
            this.btSII.Name = "btSII";
            this.btSII.Size = new System.Drawing.Size(135, 35);
            this.btSII.TabIndex = 3;
            this.btSII.Text = "SII";
            this.btSII.UseVisualStyleBackColor = true;
            this.btSII.Click += new System.EventHandler(this.btSII_Click);
            // 
            // btTicketBai
            // 
            this.btTicketBai._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btTicketBai._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btTicketBai._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btTicketBai._Tooltip = "";
            this.btTicketBai.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btTicketBai.Location = new System.Drawing.Point(230, 240);
            this.btTicketBai.Name = "btTicketBai";
            this.btTicketBai.Size = new System.Drawing.Size(135, 35);
            this.btTicketBai.TabIndex = 2;
            this.btTicketBai.Text = "TicketBai";
            this.btTicketBai.UseVisualStyleBackColor = true;
            this.btTicketBai.Click += new System.EventHandler(this.btTicketBai_Click);
            // 
            // btVeriFactu
            // 
            this.btVeriFactu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVeriFactu._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVeriFactu._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVeriFactu._Tooltip = "";
            this.btVeriFactu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVeriFactu.Location = new System.Drawing.Point(90, 240);
            this.btVeriFactu.Name = "btVeriFactu";
            this.btVeriFactu.Size = new System.Drawing.Size(135, 35);
            this.btVeriFactu.TabIndex = 1;
            this.btVeriFactu.Text = "VERI*FACTU";
            this.btVeriFactu.UseVisualStyleBackColor = true;
            this.btVeriFactu.Click += new System.EventHandler(this.btVeriFactu_Click);
            // 
            // btRecordar
            // 
            this.btRecordar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRecordar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRecordar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRecordar._Tooltip = "";
            this.btRecordar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRecordar.Location = new System.Drawing.Point(650, 240);
            this.btRecordar.Name = "btRecordar";
            this.btRecordar.Size = new System.Drawing.Size(135, 35);
            this.btRecordar.TabIndex = 5;
            this.btRecordar.Text = "Recordar más tarde";
            this.btRecordar.UseVisualStyleBackColor = true;
            this.btRecordar.Click += new System.EventHandler(this.btRecordar_Click);
            // 
            // frmLeyAntifraude
            // 
            this._MenuOpcionesBoton = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(807, 291);
            this.Controls.Add(this.btRecordar);
            this.Controls.Add(this.btTicketBai);
            this.Controls.Add(this.btVeriFactu);
            this.Controls.Add(this.btNoObligada);
            this.Controls.Add(this.btSII);
            this.Controls.Add(this.ewlabelParrafo1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLeyAntifraude";
            this.Text = "Cumplimiento de la Ley Antifraude";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private objetos.ewlabel ewlabelParrafo1;
        private PictureBox pictureBox1;
        private ewbutton btNoObligada;
        private ewbutton btSII;
        private ewbutton btTicketBai;
        private ewbutton btVeriFactu;
        private ewbutton btRecordar;
    }

    
}
