/*
 * Dialog that asks for an entry date and an invoice date for Transitario - DUA postings. Both
 * properties default to the construction time, and the accept handler overwrites them with the two
 * pickers' values, so a caller reads them after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.docscompra.Forms
{
    public class frmTransitoDUAFechas : FormDialog
    {
        private IContainer components;

        private ewPanelTitulo ewPanelTituloDatosFactura;

        private ewdate ewFechaFactura;

        private ewlabel ewlabelFechafactura;

        private ewdate ewFechaAsiento;

        private ewlabel ewlabelFechaAsiento;

        /// <summary>
        /// Nothing shown copies these values into the pickers, so setting them before showing the
        /// dialog does not preset the controls.
        /// </summary>
        public DateTime _FechaAsiento { get; set; } = DateTime.Now;

        public DateTime _FechaFactura { get; set; } = DateTime.Now;

        public frmTransitoDUAFechas()
        {
            InitializeComponent();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Without an accept click these stay at their construction-time defaults.
            _FechaAsiento = ewFechaAsiento.Value;
            _FechaFactura = ewFechaFactura.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTransitoDUAFechas));
            ewPanelTituloDatosFactura = new ewPanelTitulo();
            ewFechaFactura = new ewdate();
            ewlabelFechafactura = new ewlabel();
            ewFechaAsiento = new ewdate();
            ewlabelFechaAsiento = new ewlabel();
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            ewPanelTituloDatosFactura._Panel.SuspendLayout();
            ewPanelTituloDatosFactura.SuspendLayout();
            SuspendLayout();
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btDocCancelar1.Image = (Image)resources.GetObject("btDocCancelar1.Image");
            btDocCancelar1.Location = new Point(403, 132);
            btDocCancelar1.TabIndex = 2;
            btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btSalir1.Image = (Image)resources.GetObject("btSalir1.Image");
            btSalir1.Location = new Point(-83, -42);
            btSalir1.Size = new Size(99, 44);
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btDocAceptar1.Image = (Image)resources.GetObject("btDocAceptar1.Image");
            btDocAceptar1.Location = new Point(278, 132);
            btDocAceptar1.TabIndex = 1;
            btDocAceptar1.Click += btDocAceptar1_Click;
            ewPanelTituloDatosFactura._Panel.Controls.Add(ewFechaFactura);
            ewPanelTituloDatosFactura._Panel.Controls.Add(ewlabelFechafactura);
            ewPanelTituloDatosFactura._Panel.Controls.Add(ewFechaAsiento);
            ewPanelTituloDatosFactura._Panel.Controls.Add(ewlabelFechaAsiento);
            ewPanelTituloDatosFactura._Panel.Dock = DockStyle.Fill;
            ewPanelTituloDatosFactura._Panel.Location = new Point(0, 0);
            ewPanelTituloDatosFactura._Panel.Name = "_Panel";
            ewPanelTituloDatosFactura._Panel.Size = new Size(517, 107);
            ewPanelTituloDatosFactura._Panel.TabIndex = 1;
            ewPanelTituloDatosFactura._Titulo = "Fechas generación Transitario - DUA";
            ewPanelTituloDatosFactura.AllowDrop = true;
            ewPanelTituloDatosFactura.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTituloDatosFactura.BackColor = SystemColors.Control;
            ewPanelTituloDatosFactura.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPanelTituloDatosFactura.Location = new Point(9, 10);
            ewPanelTituloDatosFactura.Margin = new Padding(0);
            ewPanelTituloDatosFactura.Name = "ewPanelTituloDatosFactura";
            ewPanelTituloDatosFactura.Size = new Size(517, 107);
            ewPanelTituloDatosFactura.TabIndex = 0;
            ewFechaFactura._ErrorValidation = false;
            ewFechaFactura._FechaFinIntervalo = new DateTime(0L);
            ewFechaFactura._FechaIniIntervalo = new DateTime(0L);
            ewFechaFactura._Intervalo_Ejercicio = false;
            ewFechaFactura.CalendarTitleBackColor = SystemColors.Window;
            ewFechaFactura.CustomFormat = "dd'/'MM'/'yyyy";
            ewFechaFactura.Font = new Font("Arial", 9.5f);
            ewFechaFactura.Format = DateTimePickerFormat.Custom;
            ewFechaFactura.Location = new Point(142, 76);
            ewFechaFactura.Name = "ewFechaFactura";
            ewFechaFactura.Size = new Size(122, 22);
            ewFechaFactura.TabIndex = 3;
            ewlabelFechafactura.AutoSize = true;
            ewlabelFechafactura.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewlabelFechafactura.ForeColor = Color.Black;
            ewlabelFechafactura.Location = new Point(13, 80);
            ewlabelFechafactura.Name = "ewlabelFechafactura";
            ewlabelFechafactura.Size = new Size(88, 17);
            ewlabelFechafactura.TabIndex = 2;
            ewlabelFechafactura.Text = "Fecha factura:";
            ewFechaAsiento._ErrorValidation = false;
            ewFechaAsiento._FechaFinIntervalo = new DateTime(0L);
            ewFechaAsiento._FechaIniIntervalo = new DateTime(0L);
            ewFechaAsiento._Intervalo_Ejercicio = false;
            ewFechaAsiento.CalendarTitleBackColor = SystemColors.Window;
            ewFechaAsiento.CustomFormat = "dd'/'MM'/'yyyy";
            ewFechaAsiento.Font = new Font("Arial", 9.5f);
            ewFechaAsiento.Format = DateTimePickerFormat.Custom;
            ewFechaAsiento.Location = new Point(142, 40);
            ewFechaAsiento.Name = "ewFechaAsiento";
            ewFechaAsiento.Size = new Size(122, 22);
            ewFechaAsiento.TabIndex = 1;
            ewlabelFechaAsiento.AutoSize = true;
            ewlabelFechaAsiento.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewlabelFechaAsiento.ForeColor = Color.Black;
            ewlabelFechaAsiento.Location = new Point(13, 41);
            ewlabelFechaAsiento.Name = "ewlabelFechaAsiento";
            ewlabelFechaAsiento.Size = new Size(90, 17);
            ewlabelFechaAsiento.TabIndex = 0;
            ewlabelFechaAsiento.Text = "Fecha asiento:";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(535, 188);
            Controls.Add(ewPanelTituloDatosFactura);
            Name = "frmTransitoDUAFechas";
            Text = "Generación asientos Transitario - DUA";
            Controls.SetChildIndex(btSalir1, 0);
            Controls.SetChildIndex(btDocCancelar1, 0);
            Controls.SetChildIndex(btDocAceptar1, 0);
            Controls.SetChildIndex(ewPanelTituloDatosFactura, 0);
            ((ISupportInitialize)_oErrorProvider).EndInit();
            ewPanelTituloDatosFactura._Panel.ResumeLayout(false);
            ewPanelTituloDatosFactura._Panel.PerformLayout();
            ewPanelTituloDatosFactura.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
