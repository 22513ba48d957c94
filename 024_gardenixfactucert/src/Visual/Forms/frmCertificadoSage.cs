/*
 * Shows a modal yes/no prompt about using a certificate and records the answer as text in
 * _Acciones. The constructor sets the icon and wires the two buttons and the link. Each button
 * sets DialogResult to Cancel, stores Si or No, and closes. OnFormClosing lets a close go ahead
 * only when DialogResult is Cancel, so callers must read _Acciones rather than DialogResult, which
 * is Cancel for both answers.
 */
using brinoria.images.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public class frmCertificadoSage : brinoria.formul.Forms.FormDialog
    {
        #region Enumerados

        public enum Acciones
        {
            Si,
            No
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Holds an Acciones name as text; defaults to No until a button or the closing handler
        /// changes it.
        /// </summary>
        public string _Acciones { get; set; } = Acciones.No.ToString();

        #endregion

        #region Inicializacion
        public frmCertificadoSage()
        {
            InitializeComponent();

            IconMensaje.Image = Resources.message_information_64;

            _MenuOpcionesBoton = false;

            // Eventos programados manualmente

            if (!DesignMode)
            {
                // Handlers are attached only at run time, so the designer never runs them.
                btDocAceptar1.Click += btAceptar_Click;
                btDocCancelar1.Click += btCancelar_Click;
                lkAutorizacion.Click += lkAutorizacion_Click;
            }
        }

        private void lkAutorizacion_Click(object sender, EventArgs e)
        {
            // Opens the authorization web page through the shell's default handler for the
            // address.
            Process.Start("https://portal.example/comunicados/producto/autorizacion-certificado.html");
        }

        #endregion

        #region Eventos

        private void btAceptar_Click(object sender, EventArgs e)
        {
            // This is set before Close so that OnFormClosing lets the close through. The answer
            // travels in _Acciones, not in DialogResult.
            DialogResult = DialogResult.Cancel;

            _Acciones = Acciones.Si.ToString();

            Close();
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;

            _Acciones = Acciones.No.ToString();

            Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Centres the form on the screen after the base Shown handling has run.
            CenterToScreen();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {          
            // A close attempt without DialogResult Cancel is refused and leaves the answer at No.
            // The button handlers set Cancel first, so their Close calls pass this check.
            if (DialogResult != DialogResult.Cancel)
            {
                _Acciones = Acciones.No.ToString();

                e.Cancel = true;

                return;
            }

            base.OnFormClosing(e);
        }



        #endregion

        #region VSDesigner generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private brinoria.objetos.ewlabel ewLabel1;
        private brinoria.objetos.ewlabel ewLabel2;
        private brinoria.objetos.ewlabel ewlabelVeriFactu;
        private brinoria.objetos.ewlabel ewlabelNoVeriFactu;
        private brinoria.objetos.ewlabel ewLabel3;
        private brinoria.objetos.ewlabel ewLabel4;
        private brinoria.objetos.ewpicturebox IconMensaje;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewlabel ewlabel6;
        private LinkLabel lkAutorizacion;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCertificadoSage));
            this.ewLabel1 = new brinoria.objetos.ewlabel();
            this.ewLabel2 = new brinoria.objetos.ewlabel();
            this.ewlabelVeriFactu = new brinoria.objetos.ewlabel();
            this.ewlabelNoVeriFactu = new brinoria.objetos.ewlabel();
            this.ewLabel3 = new brinoria.objetos.ewlabel();
            this.ewLabel4 = new brinoria.objetos.ewlabel();
            this.IconMensaje = new brinoria.objetos.ewpicturebox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.lkAutorizacion = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(441, 348);
            this.btDocCancelar1.Text = "&No";
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(78, 276);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(316, 348);
            this.btDocAceptar1.Text = "&Si";
            // 
            // ewLabel1
            // 
            this.ewLabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabel1.AutoSize = true;
            this.ewLabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabel1.Location = new System.Drawing.Point(117, 17);
            this.ewLabel1.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewLabel1.Name = "ewLabel1";
            this.ewLabel1.Size = new System.Drawing.Size(448, 34);
            this.ewLabel1.TabIndex = 1;
            this.ewLabel1.Text = "Marca esta opción para que no sea necesario instalar un Certificado digital de la" +
    " empresa en cada equipo que utiliza Sage 50.";
            // 
            // ewLabel2
            // 
            this.ewLabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabel2.AutoSize = true;
            this.ewLabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabel2.Location = new System.Drawing.Point(117, 56);
            this.ewLabel2.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewLabel2.Name = "ewLabel2";
            this.ewLabel2.Size = new System.Drawing.Size(447, 68);
            this.ewLabel2.TabIndex = 0;
            this.ewLabel2.Text = resources.GetString("ewLabel2.Text");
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
            this.ewLabel3.Location = new System.Drawing.Point(117, 128);
            this.ewLabel3.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewLabel3.Name = "ewLabel3";
            this.ewLabel3.Size = new System.Drawing.Size(450, 34);
            this.ewLabel3.TabIndex = 13;
            this.ewLabel3.Text = "En ningún caso activar esta configuración otorga acceso a Sage a los datos de los" +
    " registros de certificación emitidos por tu empresa.";
            // 
            // ewLabel4
            // 
            this.ewLabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabel4.AutoSize = true;
            this.ewLabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabel4.Location = new System.Drawing.Point(117, 168);
            this.ewLabel4.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewLabel4.Name = "ewLabel4";
            this.ewLabel4.Size = new System.Drawing.Size(445, 51);
            this.ewLabel4.TabIndex = 14;
            this.ewLabel4.Text = "Es necesario tramitar la autorización para el uso de certificado Sage, para la pre" +
    "sentación de registros de facturación ante la Agencia Tributaria. Utiliza el enl" +
    "ace: ";
            // 
            // IconMensaje
            // 
            this.IconMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
            this.IconMensaje.InitialImage = null;
            this.IconMensaje.Location = new System.Drawing.Point(23, 38);
            this.IconMensaje.Name = "IconMensaje";
            this.IconMensaje.Size = new System.Drawing.Size(74, 64);
            this.IconMensaje.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.IconMensaje.TabIndex = 16;
            this.IconMensaje.TabStop = false;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(117, 224);
            this.ewlabel5.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(447, 68);
            this.ewlabel5.TabIndex = 17;
            this.ewlabel5.Text = resources.GetString("ewlabel5.Text");
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(119, 310);
            this.ewlabel6.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(205, 17);
            this.ewlabel6.TabIndex = 18;
            this.ewlabel6.Text = "¿Deseas usar el Certificado Sage?";
            // 
            // lkAutorizacion
            // 
            this.lkAutorizacion.AutoSize = true;
            this.lkAutorizacion.BackColor = System.Drawing.Color.Transparent;
            this.lkAutorizacion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lkAutorizacion.LinkColor = System.Drawing.Color.Blue;
            this.lkAutorizacion.Location = new System.Drawing.Point(219, 202);
            this.lkAutorizacion.Name = "lkAutorizacion";
            this.lkAutorizacion.Size = new System.Drawing.Size(203, 17);
            this.lkAutorizacion.TabIndex = 19;
            this.lkAutorizacion.TabStop = true;
            this.lkAutorizacion.Text = "Autorización uso certificado Sage";
            // 
            // frmCertificadoSage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 404);
            this.Controls.Add(this.lkAutorizacion);
            this.Controls.Add(this.ewlabel6);
            this.Controls.Add(this.ewlabel5);
            this.Controls.Add(this.IconMensaje);
            this.Controls.Add(this.ewLabel4);
            this.Controls.Add(this.ewLabel3);
            this.Controls.Add(this.ewlabelNoVeriFactu);
            this.Controls.Add(this.ewlabelVeriFactu);
            this.Controls.Add(this.ewLabel1);
            this.Controls.Add(this.ewLabel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmCertificadoSage";
            this.Text = "Certificado de Sage";
            this.Controls.SetChildIndex(this.ewLabel2, 0);
            this.Controls.SetChildIndex(this.ewLabel1, 0);
            this.Controls.SetChildIndex(this.ewlabelVeriFactu, 0);
            this.Controls.SetChildIndex(this.ewlabelNoVeriFactu, 0);
            this.Controls.SetChildIndex(this.ewLabel3, 0);
            this.Controls.SetChildIndex(this.ewLabel4, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.IconMensaje, 0);
            this.Controls.SetChildIndex(this.ewlabel5, 0);
            this.Controls.SetChildIndex(this.ewlabel6, 0);
            this.Controls.SetChildIndex(this.lkAutorizacion, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
