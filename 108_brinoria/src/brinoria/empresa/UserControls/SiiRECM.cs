// Written from its callers: EmpresaPaginaContabilidadSii places this control on the tab page of
// the territory whose code is 5 and sets only _Empresa and _Enabled. It edits the company's RECM
// fields of the SII (Empresa._SIIAcogidaRECM, _SIIFFechaAltaRECM, _SIIBajaRECM,
// _SIIFFechaBajaRECM), as the SII page does for the territory's own enrolment dates.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.empresa.UserControls
{
    /// <summary>
    /// RECM enrolment of the company in the SII: enrolled flag with its date, and withdrawal flag
    /// with its date.
    /// </summary>
    public class SiiRECM : UserControl
    {
        private Empresa _oEmpresa;
        private bool _lEnabled;

        private ewcheckbox ewcheckboxAcogidaRECM;
        private ewlabel ewlabelFechaAltaRECM;
        private ewdate ewdateFechaAltaRECM;
        private ewcheckbox ewcheckboxBajaRECM;
        private ewlabel ewlabelFechaBajaRECM;
        private ewdate ewdateFechaBajaRECM;

        public SiiRECM()
        {
            InitializeComponent();
            ewcheckboxAcogidaRECM.CheckedChanged += (s, e) => estadoControles();
            ewcheckboxBajaRECM.CheckedChanged += (s, e) => estadoControles();
        }

        /// <summary>
        /// Company whose RECM fields are shown; setting it binds the controls to it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Empresa _Empresa
        {
            get { return _oEmpresa; }
            set
            {
                _oEmpresa = value;
                binding();
            }
        }

        /// <summary>
        /// Lets the user edit the fields; the dates follow their check boxes.
        /// </summary>
        [DefaultValue(false)]
        public bool _Enabled
        {
            get { return _lEnabled; }
            set
            {
                _lEnabled = value;
                estadoControles();
            }
        }

        private void binding()
        {
            ewcheckboxAcogidaRECM.DataBindings.Clear();
            ewdateFechaAltaRECM.DataBindings.Clear();
            ewcheckboxBajaRECM.DataBindings.Clear();
            ewdateFechaBajaRECM.DataBindings.Clear();
            if (_oEmpresa == null || string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                return;
            }

            ewcheckboxAcogidaRECM.DataBindings.Add("Checked", _oEmpresa, "_SIIAcogidaRECM", true);
            ewdateFechaAltaRECM.DataBindings.Add("Value", _oEmpresa, "_SIIFFechaAltaRECM", true);
            ewcheckboxBajaRECM.DataBindings.Add("Checked", _oEmpresa, "_SIIBajaRECM", true);
            ewdateFechaBajaRECM.DataBindings.Add("Value", _oEmpresa, "_SIIFFechaBajaRECM", true);
            estadoControles();
        }

        private void estadoControles()
        {
            ewcheckboxAcogidaRECM.Enabled = _lEnabled;
            ewdateFechaAltaRECM.Enabled = _lEnabled && ewcheckboxAcogidaRECM.Checked;
            ewcheckboxBajaRECM.Enabled = _lEnabled && ewcheckboxAcogidaRECM.Checked;
            ewdateFechaBajaRECM.Enabled = _lEnabled && ewcheckboxAcogidaRECM.Checked && ewcheckboxBajaRECM.Checked;
        }

        private void InitializeComponent()
        {
            this.ewcheckboxAcogidaRECM = new ewcheckbox();
            this.ewlabelFechaAltaRECM = new ewlabel();
            this.ewdateFechaAltaRECM = new ewdate();
            this.ewcheckboxBajaRECM = new ewcheckbox();
            this.ewlabelFechaBajaRECM = new ewlabel();
            this.ewdateFechaBajaRECM = new ewdate();
            this.SuspendLayout();
            // 
            // ewcheckboxAcogidaRECM
            // 
            this.ewcheckboxAcogidaRECM.AutoSize = true;
            this.ewcheckboxAcogidaRECM.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxAcogidaRECM.Location = new Point(13, 5);
            this.ewcheckboxAcogidaRECM.Name = "ewcheckboxAcogidaRECM";
            this.ewcheckboxAcogidaRECM.Size = new Size(140, 21);
            this.ewcheckboxAcogidaRECM.TabIndex = 0;
            this.ewcheckboxAcogidaRECM.Text = "Acogida al RECM";
            this.ewcheckboxAcogidaRECM.UseVisualStyleBackColor = true;
            // 
            // ewlabelFechaAltaRECM
            // 
            this.ewlabelFechaAltaRECM.AutoSize = true;
            this.ewlabelFechaAltaRECM.Font = new Font("Segoe UI", 9.75F);
            this.ewlabelFechaAltaRECM.Location = new Point(13, 37);
            this.ewlabelFechaAltaRECM.Name = "ewlabelFechaAltaRECM";
            this.ewlabelFechaAltaRECM.Size = new Size(88, 17);
            this.ewlabelFechaAltaRECM.TabIndex = 1;
            this.ewlabelFechaAltaRECM.Text = "Fecha de alta:";
            // 
            // ewdateFechaAltaRECM
            // 
            this.ewdateFechaAltaRECM.Font = new Font("Segoe UI", 9.349998F);
            this.ewdateFechaAltaRECM.Format = DateTimePickerFormat.Short;
            this.ewdateFechaAltaRECM.Location = new Point(168, 33);
            this.ewdateFechaAltaRECM.Name = "ewdateFechaAltaRECM";
            this.ewdateFechaAltaRECM.Size = new Size(120, 24);
            this.ewdateFechaAltaRECM.TabIndex = 2;
            // 
            // ewcheckboxBajaRECM
            // 
            this.ewcheckboxBajaRECM.AutoSize = true;
            this.ewcheckboxBajaRECM.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxBajaRECM.Location = new Point(13, 67);
            this.ewcheckboxBajaRECM.Name = "ewcheckboxBajaRECM";
            this.ewcheckboxBajaRECM.Size = new Size(110, 21);
            this.ewcheckboxBajaRECM.TabIndex = 3;
            this.ewcheckboxBajaRECM.Text = "Baja del RECM";
            this.ewcheckboxBajaRECM.UseVisualStyleBackColor = true;
            // 
            // ewlabelFechaBajaRECM
            // 
            this.ewlabelFechaBajaRECM.AutoSize = true;
            this.ewlabelFechaBajaRECM.Font = new Font("Segoe UI", 9.75F);
            this.ewlabelFechaBajaRECM.Location = new Point(13, 99);
            this.ewlabelFechaBajaRECM.Name = "ewlabelFechaBajaRECM";
            this.ewlabelFechaBajaRECM.Size = new Size(91, 17);
            this.ewlabelFechaBajaRECM.TabIndex = 4;
            this.ewlabelFechaBajaRECM.Text = "Fecha de baja:";
            // 
            // ewdateFechaBajaRECM
            // 
            this.ewdateFechaBajaRECM.Font = new Font("Segoe UI", 9.349998F);
            this.ewdateFechaBajaRECM.Format = DateTimePickerFormat.Short;
            this.ewdateFechaBajaRECM.Location = new Point(168, 95);
            this.ewdateFechaBajaRECM.Name = "ewdateFechaBajaRECM";
            this.ewdateFechaBajaRECM.Size = new Size(120, 24);
            this.ewdateFechaBajaRECM.TabIndex = 5;
            // 
            // SiiRECM
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewcheckboxAcogidaRECM);
            this.Controls.Add(this.ewlabelFechaAltaRECM);
            this.Controls.Add(this.ewdateFechaAltaRECM);
            this.Controls.Add(this.ewcheckboxBajaRECM);
            this.Controls.Add(this.ewlabelFechaBajaRECM);
            this.Controls.Add(this.ewdateFechaBajaRECM);
            this.Name = "SiiRECM";
            this.Size = new Size(294, 127);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
