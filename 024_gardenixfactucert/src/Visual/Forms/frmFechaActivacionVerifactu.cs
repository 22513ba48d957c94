/*
 * Modal dialog that asks for the date from which certified invoicing starts, checks it against the
 * company's data while closing, and leaves the result in _FechaActivacion. The date picker opens
 * blank, and the first value chosen switches it to a date format and may show a reminder label.
 * Accept rejects a blank picker, otherwise stores the date and closes. OnFormClosing then runs
 * ComprobacionesAntesSalir and ControlesAceptarSII for any result except Cancel, and it cancels
 * the close and clears the date if a rule fails. These checks read the company from the
 * ConfigFactuCert given to the second constructor, so that constructor is the one to use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using gardenix.factucert.Negocio;
using gardenix.factucert.Negocio.Clases;
using brinoria.empresa;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.objetos;

namespace gardenix.factucert.Visual.Forms
{
    public class frmFechaActivacionVerifactu : FormDialog
    {
        #region "Variables"
        /// <summary>
        /// Holds the dialog's result: the date part of the chosen value after a successful accept,
        /// and null after cancel or a failed check.
        /// </summary>
        public DateTime? _FechaActivacion;
        private ConfigFactuCert _FactuCerConfig = null;
        private System.ComponentModel.IContainer components;
        #endregion

        #region "Constructores"
        public frmFechaActivacionVerifactu()
        {
            this.InitializeComponent();
            //Iconos de los mensajes
            this.IconMensaje.Image = Resources.message_warning_64;
            this._MenuOpcionesBoton = false;

            // Si no estamos en el diseñador: controles pantalla
            if (!this.DesignMode)
            {
                this.btDocAceptar1.Click += this.btAceptar_Click;
                this.btDocCancelar1.Click += this.btCancelar_Click;

                this.ewdtFechaActivacion.ValueChanged += this.EwdtFechaActivacion_ValueChanged;
                // Vaciar fecha inicial
                this.ewdtFechaActivacion.Format = DateTimePickerFormat.Custom;
                // Leaves the picker without a visible date. btAceptar_Click treats an empty
                // CustomFormat as "no date entered".
                this.ewdtFechaActivacion.SetCustomFormatEmpty();
            }
        }


        /// <summary>
        /// Use this constructor, because ControlesAceptarSII casts _FactuCerConfig._Mante to
        /// Empresa.
        /// </summary>
        public frmFechaActivacionVerifactu(ConfigFactuCert oFactuCerConfig) : this()
        {
            this._FactuCerConfig = oFactuCerConfig;
        }

        #endregion

        #region "Eventos"

        private void btAceptar_Click(object sender, EventArgs e)
        {
            // CustomFormat stays blank until EwdtFechaActivacion_ValueChanged sets a date format,
            // so a blank format means the user never picked a value.
            if (string.IsNullOrWhiteSpace(this.ewdtFechaActivacion.CustomFormat))
            {
                _FechaActivacion = null;
                // Si no hay fecha de activación se saca el error
                FUNCTIONS._MessageBox("Ha de indicar una fecha de activación de la facturación certificada.", "Mantenimiento de empresa", MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                // Setting None and returning before Close keeps the dialog open so the date can be
                // entered.
                this.DialogResult = DialogResult.None;
                return;
            }

            // Only the date is kept, so a pick of 10/05 14:30 is stored as 10/05 00:00 and the
            // time of day cannot change the comparisons below.
            _FechaActivacion = this.ewdtFechaActivacion.Value.Date;


            this.DialogResult = DialogResult.OK;
            // Close raises OnFormClosing, which can still reject this date and keep the dialog
            // open.
            this.Close();
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            // A Cancel result makes OnFormClosing skip every check.
            _FechaActivacion = default(DateTime?);
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void EwdtFechaActivacion_ValueChanged(object sender, EventArgs e)
        {
            var oewdatetime = sender as ewdatetime;
            // The first change replaces the blank format with a date format, which is what lets
            // btAceptar_Click accept the value.
            oewdatetime.SetCustomFormat(brinoria.objetos.ewdatetimebase.TypeFormat.DATE);
            oewdatetime.Width = 115;
            // The reminder shows only for dates strictly after today: if today is 15/05, then
            // 15/05 hides it and 16/05 shows it.
            this.ewLblReiniciarSage50.Visible = oewdatetime.Value.Date > DateTime.Today.Date;
        }
        #endregion
        #region "Override"

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            CenterToScreen();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.Cancel && !this.ComprobacionesAntesSalir())
            {
                // On a failed check the result is cleared and the close is cancelled. The early
                // return also skips base.OnFormClosing, so FormClosing subscribers are not
                // notified.
                _FechaActivacion = null;
                e.Cancel = true;
                return;
            }

            // Gestión del Cierre
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Controles a realizar antes de salir de la ventana
        /// </summary>
        /// <returns></returns>
        private bool ComprobacionesAntesSalir()
        {
            if (!this.ControlesAceptarSII())
            {
                return false;
            }

            return true;
        }
        private bool ControlesAceptarSII()
        {
            var oEmpresa = (Empresa)this._FactuCerConfig._Mante;

            // This rule applies only when the date is today or earlier. If the query for records
            // not certified after that date returns any row for this company, the date is
            // rejected. For example, with today 15/05 and a date of 01/05, any such row blocks the
            // close, while a date of 20/05 never runs the query.
            if (_FechaActivacion <= DateTime.Now.Date && FunctionsFactuCert.RegistrosDeFacturasTicketsNoCertificadosDespuesDeFecha(Convert.ToDateTime(_FechaActivacion), oEmpresa._Codigo, true).Rows.Count > 0)
            {
                FUNCTIONS._MessageBox("Existen documentos cuya fecha de expedición es igual o superior a la fecha de activación indicada: " + _FechaActivacion?.ToString("dd/MM/yyyy") + Environment.NewLine + "Tendrá que cambiar la fecha de activación de la facturación certificada o eliminar dichos documentos.",
                    "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                return false;
            }

            // Si tengo fecha de baja SII y por otra parte tengo el check SII activo pero la fecha de baja SII es igual o posterior a la fecha de activación, no permito grabar el mantenimiento
            if (oEmpresa._SIIFechaBaja != null && oEmpresa._SII && oEmpresa._SIIFechaBaja.Value.Date >= _FechaActivacion)
            {
                FUNCTIONS._MessageBox("Imposible activar la facturación certificada" + Environment.NewLine + "La empresa está acogida al SII y su fecha de baja es: " + oEmpresa._SIIFechaBaja?.ToShortDateString() + Environment.NewLine + "Sólo podrá activar la facturación certificada desde el día siguiente a la fecha de baja en el SII." + Environment.NewLine + "Cambie la fecha de activación o la fecha de baja del SII", "Mantenimiento de empresa", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                return false;
            }
            return true;
        }
        #endregion;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFechaActivacionVerifactu));
            this.ewLblReiniciarSage50 = new brinoria.objetos.ewlabel();
            this.ewLabel1 = new brinoria.objetos.ewlabel();
            this.ewLabel2 = new brinoria.objetos.ewlabel();
            this.ewlabelVeriFactu = new brinoria.objetos.ewlabel();
            this.ewlabelNoVeriFactu = new brinoria.objetos.ewlabel();
            this.ewLabel3 = new brinoria.objetos.ewlabel();
            this.ewLabel4 = new brinoria.objetos.ewlabel();
            this.ewLabel5 = new brinoria.objetos.ewlabel();
            this.IconMensaje = new brinoria.objetos.ewpicturebox();
            this.ewdtFechaActivacion = new brinoria.objetos.ewdatetime();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(521, 275);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(149, 203);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(396, 275);
            // 
            // ewLblReiniciarSage50
            // 
            this.ewLblReiniciarSage50._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblReiniciarSage50.AutoSize = true;
            this.ewLblReiniciarSage50.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblReiniciarSage50.Location = new System.Drawing.Point(117, 248);
            this.ewLblReiniciarSage50.MaximumSize = new System.Drawing.Size(400, 0);
            this.ewLblReiniciarSage50.Name = "ewLblReiniciarSage50";
            this.ewLblReiniciarSage50.Size = new System.Drawing.Size(326, 34);
            this.ewLblReiniciarSage50.TabIndex = 5;
            this.ewLblReiniciarSage50.Text = "Recuerde reiniciar Sage 50 a esa fecha para aplicar la configuración.";
            this.ewLblReiniciarSage50.Visible = false;
            // 
            // ewLabel1
            // 
            this.ewLabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabel1.AutoSize = true;
            this.ewLabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabel1.Location = new System.Drawing.Point(117, 17);
            this.ewLabel1.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewLabel1.Name = "ewLabel1";
            this.ewLabel1.Size = new System.Drawing.Size(347, 17);
            this.ewLabel1.TabIndex = 1;
            this.ewLabel1.Text = "Fecha de activación del sistema de Facturación certificada.";
            // 
            // ewLabel2
            // 
            this.ewLabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabel2.AutoSize = true;
            this.ewLabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabel2.Location = new System.Drawing.Point(117, 52);
            this.ewLabel2.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewLabel2.Name = "ewLabel2";
            this.ewLabel2.Size = new System.Drawing.Size(448, 34);
            this.ewLabel2.TabIndex = 0;
            this.ewLabel2.Text = "Indique la fecha de activación a partir de cuando se empezarán a certificar los d" +
    "ocumentos para esta empresa.";
            // 
            // ewlabelVeriFactu
            // 
            this.ewlabelVeriFactu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelVeriFactu.AutoSize = true;
            this.ewlabelVeriFactu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelVeriFactu.Location = new System.Drawing.Point(140, 85);
            this.ewlabelVeriFactu.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlabelVeriFactu.Name = "ewlabelVeriFactu";
            this.ewlabelVeriFactu.Size = new System.Drawing.Size(0, 17);
            this.ewlabelVeriFactu.TabIndex = 2;
            // 
            // ewlabelNoVeriFactu
            // 
            this.ewlabelNoVeriFactu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNoVeriFactu.AutoSize = true;
            this.ewlabelNoVeriFactu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNoVeriFactu.Location = new System.Drawing.Point(140, 148);
            this.ewlabelNoVeriFactu.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlabelNoVeriFactu.Name = "ewlabelNoVeriFactu";
            this.ewlabelNoVeriFactu.Size = new System.Drawing.Size(0, 17);
            this.ewlabelNoVeriFactu.TabIndex = 12;
            // 
            // ewLabel3
            // 
            this.ewLabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabel3.AutoSize = true;
            this.ewLabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabel3.Location = new System.Drawing.Point(117, 104);
            this.ewLabel3.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewLabel3.Name = "ewLabel3";
            this.ewLabel3.Size = new System.Drawing.Size(430, 34);
            this.ewLabel3.TabIndex = 13;
            this.ewLabel3.Text = "El período obligatorio empieza el 1 de enero de 2027 para empresas y asesorías y " +
    "el 1 de julio de 2027 para autónomos.";
            // 
            // ewLabel4
            // 
            this.ewLabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabel4.AutoSize = true;
            this.ewLabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabel4.Location = new System.Drawing.Point(117, 156);
            this.ewLabel4.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewLabel4.Name = "ewLabel4";
            this.ewLabel4.Size = new System.Drawing.Size(447, 34);
            this.ewLabel4.TabIndex = 14;
            this.ewLabel4.Text = "Si desea activar el sistema de facturación certificada de forma voluntaria o desea" +
    " enviar datos de prueba indique la fecha actual.";
            // 
            // ewLabel5
            // 
            this.ewLabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabel5.AutoSize = true;
            this.ewLabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabel5.Location = new System.Drawing.Point(117, 208);
            this.ewLabel5.MaximumSize = new System.Drawing.Size(400, 0);
            this.ewLabel5.Name = "ewLabel5";
            this.ewLabel5.Size = new System.Drawing.Size(124, 17);
            this.ewLabel5.TabIndex = 15;
            this.ewLabel5.Text = "Fecha de activación:";
            // 
            // IconMensaje
            // 
            this.IconMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
            this.IconMensaje.InitialImage = null;
            this.IconMensaje.Location = new System.Drawing.Point(25, 52);
            this.IconMensaje.Name = "IconMensaje";
            this.IconMensaje.Size = new System.Drawing.Size(74, 64);
            this.IconMensaje.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.IconMensaje.TabIndex = 16;
            this.IconMensaje.TabStop = false;
            // 
            // ewdtFechaActivacion
            // 
            this.ewdtFechaActivacion._ErrorValidation = false;
            this.ewdtFechaActivacion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdtFechaActivacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdtFechaActivacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdtFechaActivacion.Location = new System.Drawing.Point(247, 206);
            this.ewdtFechaActivacion.Name = "ewdtFechaActivacion";
            this.ewdtFechaActivacion.Size = new System.Drawing.Size(115, 24);
            this.ewdtFechaActivacion.TabIndex = 17;
            // 
            // frmFechaActivacionVerifactu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 331);
            this.Controls.Add(this.ewdtFechaActivacion);
            this.Controls.Add(this.IconMensaje);
            this.Controls.Add(this.ewLabel5);
            this.Controls.Add(this.ewLabel4);
            this.Controls.Add(this.ewLabel3);
            this.Controls.Add(this.ewlabelNoVeriFactu);
            this.Controls.Add(this.ewlabelVeriFactu);
            this.Controls.Add(this.ewLblReiniciarSage50);
            this.Controls.Add(this.ewLabel1);
            this.Controls.Add(this.ewLabel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmFechaActivacionVerifactu";
            this.Text = "Mantenimiento de empresas";
            this.Controls.SetChildIndex(this.ewLabel2, 0);
            this.Controls.SetChildIndex(this.ewLabel1, 0);
            this.Controls.SetChildIndex(this.ewLblReiniciarSage50, 0);
            this.Controls.SetChildIndex(this.ewlabelVeriFactu, 0);
            this.Controls.SetChildIndex(this.ewlabelNoVeriFactu, 0);
            this.Controls.SetChildIndex(this.ewLabel3, 0);
            this.Controls.SetChildIndex(this.ewLabel4, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewLabel5, 0);
            this.Controls.SetChildIndex(this.IconMensaje, 0);
            this.Controls.SetChildIndex(this.ewdtFechaActivacion, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ewlabel ewLblReiniciarSage50;
        private ewlabel ewLabel1;
        private ewlabel ewLabel2;
        private ewlabel ewlabelVeriFactu;
        private ewlabel ewlabelNoVeriFactu;
        private ewlabel ewLabel3;
        private ewlabel ewLabel4;
        private ewlabel ewLabel5;
        private ewpicturebox IconMensaje;
        private ewdatetime ewdtFechaActivacion;
    }
}
