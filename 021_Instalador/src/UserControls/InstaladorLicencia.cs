/*
 * A wizard page where the user picks between installing with a licence number and installing a
 * demo edition, exposing the choice through _Seleccion, _Licencia, _Sabor and _EmpresaDemo. The
 * constructor adapts the layout, and hides the demo path when the alliance data forbids it. Click
 * handlers on the radio buttons and their labels keep these properties, the text box and the
 * edition panel in step. VisibleChanged reapplies the sample-company checkbox rules each time the
 * page is shown or hidden.
 */
using Instalador.Clases;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;

namespace Instalador.UserControls
{
    public class InstaladorLicencia : InstaladorBase
    {
        /// <summary>
        /// Stays null until the sample-company checkbox first changes, then holds its last state so
        /// VisibleChanged can restore it when the page is shown again.
        /// </summary>
        private bool? _llFlag;
        /// <summary>
        /// 1 after choosing the licence, 2 after choosing demo, 0 while nothing has been chosen.
        /// </summary>
        private int nSel;
        private string _cLicencia = "";
        private string _cSabor = "";
        private bool _lEmpresaDemo = false;
        private Label ewLabelTitulo;
        private Label label2;
        private RadioButton rbLicencia;
        private TextBox txtLicencia;
        private RadioButton rbDemo;
        private Label label1;
        private RadioButton rbPremium;
        private RadioButton rbStandard;
        private RadioButton rbAsesor;
        private RadioButton rbEssential;
        private LinkLabel lnkSabor;
        private Panel panelSabores;
        private Label ewLblBienvenida;
        private Panel panel1;
        private Label label3;
        private CheckBox chkEmpresaDemo;

        /// <summary>
        /// False only when alliance info exists and its first empresa entry has Permitir_demo other
        /// than 1; with no alliance info, demo is allowed.
        /// </summary>
        bool PermitirDemo
        {
            get
            {
                if (Params._AllianceInfo != null && Params._AllianceInfo.empresa[0].Permitir_demo != 1)
                    return false;
                return true;
            }
        }

        public int _Seleccion { get => nSel; set => nSel = value; }
        public string _Licencia { get => _cLicencia; set => _cLicencia = value; }
        public string _Sabor { get => _cSabor; set => _cSabor = value; }
        public bool _EmpresaDemo { get => _lEmpresaDemo; set => _lEmpresaDemo = value; }

        public InstaladorLicencia()
        {
            InitializeComponent();

            rbPremium.Text = Params._NombreProducto + " Premium";
            rbStandard.Text = Params._NombreProducto + " Standard";
            rbEssential.Text = Params._NombreProducto + " Essential";
            rbAsesor.Text = Params._NombreProducto + " Asesor Contable";
            txtLicencia.Enabled = false;
            rbAsesor.Visible = false; // esto se mueve a Premium, Standard y Essential segun el caso por no estar disponibles en Parupdate

            // rbAsesor sits at the bottom of the panel (top 108), so hiding it frees 30 pixels;
            // the checkbox moves up by the same amount, from 315 to 285.
            panelSabores.Height = panelSabores.Height - 30;//no se pintan, asi los demás se mueven
            chkEmpresaDemo.Top -= 30;

            bool lAlianzaAzure = Functions._EsEmpresaAlianza(Params.eAlianzas.Azure);

            // Shown only in Servidor mode and outside the Azure alliance; it stays disabled until
            // demo is chosen.
            chkEmpresaDemo.Visible = !lAlianzaAzure && Params._Modo == Functions.OpcionInstal.Servidor;     // el chk de empresa demo se muestra en el modo puesto de Trabajo
            chkEmpresaDemo.Enabled = false;
            
            // si el check está visible el enlace se muestra debajo de este
            if (chkEmpresaDemo.Visible) 
                lnkSabor.Top = chkEmpresaDemo.Top + 50;
            else
                lnkSabor.Top = panelSabores.Top + panelSabores.Height + 10;

            ConstructorPrivado();

        }

        /// <summary>
        /// Focus goes to the licence box only when demo is forbidden, since then the licence option
        /// is the only one.
        /// </summary>
        public void _SituarFoco()
        {
            if (PermitirDemo == false) 
            {
                txtLicencia.Focus();
            }
        }

        private void ConstructorPrivado()
        {
            // With demo forbidden, the demo controls are hidden and the licence fields shift 16
            // pixels left into the space the radio button used.
            if (PermitirDemo == true)     // no cambiamos nada más
            {
                return;
            }

            rbDemo.Visible = false;
            rbDemo.Enabled = false;
            label1.Visible = false;
            panelSabores.Visible = false;
            lnkSabor.Visible = false;
            label3.Left = label3.Left - 16;
            label2.Left = label2.Left - 16;
            txtLicencia.Left = txtLicencia.Left - 16;
            // Goes through rbLicencia_Click, so nSel becomes 1 and the licence box is enabled
            // without user input.
            rbLicencia.PerformClick();

        }

        private void InstaladorLicencia_VisibleChanged(object sender, EventArgs e)
        {
            bool lAlianzaAzure = Functions._EsEmpresaAlianza(Params.eAlianzas.Azure);

            chkEmpresaDemo.Visible = !lAlianzaAzure && Params._Modo == Functions.OpcionInstal.Servidor;     // el chk de empresa demo se muestra en el modo puesto de Trabajo
            // Enabled only while demo is selected; Checked changes below go through
            // chkEmpresaDemo_CheckedChanged and so also update _EmpresaDemo.
            chkEmpresaDemo.Enabled = Params._Modo == Functions.OpcionInstal.Servidor && rbDemo.Checked;     // solo lo habilitamos cuando esté seleccionado demo
            
            // Si no estamos en modo Puesto de Trabajo forzamos la desmarca del chk _EmpresaDemo a false
            if (Params._Modo != Functions.OpcionInstal.Servidor)
                chkEmpresaDemo.Checked = false;
            else if (this.Visible)  // Si estamos en modo Puesto de Trabajo y el control está visible (tenemos que ponerlo, sino se ejecuta siempre al inicio)
            {
                // comprobamos si hemos pasado por siguiente para marcar _EmpresaDemo con el _llFlag, así no marcamos en la previa, y sí cuando marcamos siguiente
                if (_llFlag is bool)
                    chkEmpresaDemo.Checked = (bool)_llFlag;
                else
                    chkEmpresaDemo.Checked = false;
            }

            // si el check está visible el enlace se muestra debajo de este
            if (chkEmpresaDemo.Visible)
                lnkSabor.Top = chkEmpresaDemo.Top + 50;
            else
                lnkSabor.Top = panelSabores.Top + panelSabores.Height + 10;
        }

        private void rbLicencia_Click(object sender, EventArgs e)
        {
            // Choosing a licence clears and locks the sample-company checkbox in Servidor mode,
            // which also sets _llFlag to false.
            if (rbLicencia.Checked)
            {
                nSel = 1;
                txtLicencia.Enabled = true;
                panelSabores.Enabled = false;
                txtLicencia.Focus();
                if (Params._Modo == Functions.OpcionInstal.Servidor)
                {
                    chkEmpresaDemo.Enabled = false;
                    chkEmpresaDemo.Checked = false;
                }
            }

        }

        private void rbDemo_Click(object sender, EventArgs e)
        {
            if (rbDemo.Checked)
            {
                nSel = 2;
                panelSabores.Enabled = true;
                txtLicencia.Enabled = false;
                // If no edition is checked yet, Premium is picked through its click handler, so
                // _Sabor becomes "1".
                if (!rbPremium.Checked && !rbStandard.Checked && !rbEssential.Checked && !rbAsesor.Checked)
                {
                    rbPremium.PerformClick();
                }
                if (Params._Modo == Functions.OpcionInstal.Servidor)
                {
                    chkEmpresaDemo.Enabled = true;
                    chkEmpresaDemo.Checked = false;
                }
            }
        }

        private void txtLicencia_Validated(object sender, EventArgs e)
        {
            // _Licencia changes only when validation runs after focus leaves the box, so until
            // then it keeps the earlier text.
            _Licencia = txtLicencia.Text;
        }

        private void lnkSabor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Functions.OpenUrl(@"https://www.sage.com/es-es/productos/sage-50cloud/");
        }

        /// <summary>
        /// Clicking the descriptive label acts as clicking its radio button.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            rbDemo.PerformClick();
        }

        private void rbPremium_Click(object sender, EventArgs e)
        {
            // Edition codes: "1" Premium, "2" Standard, "3" Essential, "4" Asesor.
            _Sabor = "1";
        }

        private void rbStandard_Click(object sender, EventArgs e)
        {
            _Sabor = "2";
        }

        private void rbEssential_Click(object sender, EventArgs e)
        {
            _Sabor = "3";
        }

        private void rbAsesor_Click(object sender, EventArgs e)
        {
            _Sabor = "4";
        }

        private void label3_Click(object sender, EventArgs e)
        {
            rbLicencia.PerformClick();
        }

        /// <summary>
        /// Runs for user clicks and for code that sets Checked, so both fields always follow the
        /// checkbox.
        /// </summary>
        private void chkEmpresaDemo_CheckedChanged(object sender, EventArgs e)
        {
            _EmpresaDemo = chkEmpresaDemo.Checked;
            _llFlag = chkEmpresaDemo.Checked;
        }

        /// <summary>
        /// Builds the control tree: everything except the title sits in panel1, with the four
        /// edition buttons inside panelSabores. The panel starts disabled until demo is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InstaladorLicencia));
            ewLabelTitulo = new Label();
            label2 = new Label();
            rbLicencia = new RadioButton();
            txtLicencia = new TextBox();
            rbDemo = new RadioButton();
            label1 = new Label();
            rbPremium = new RadioButton();
            rbStandard = new RadioButton();
            rbAsesor = new RadioButton();
            rbEssential = new RadioButton();
            lnkSabor = new LinkLabel();
            panelSabores = new Panel();
            ewLblBienvenida = new Label();
            panel1 = new Panel();
            chkEmpresaDemo = new CheckBox();
            label3 = new Label();
            panelSabores.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            ewLabelTitulo.Font = new Font("Segoe UI", 9.5F);
            ewLabelTitulo.Location = new Point(0, 0);
            ewLabelTitulo.Name = "ewLabelTitulo";
            ewLabelTitulo.Size = new Size(100, 23);
            ewLabelTitulo.TabIndex = 0;
            // 
            // label2
            // 
            label2.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new Point(22, 52);
            label2.Name = "label2";
            label2.Size = new Size(132, 20);
            label2.TabIndex = 40;
            label2.Text = "Número de licencia";
            // 
            // rbLicencia
            // 
            rbLicencia.AutoSize = true;
            rbLicencia.Font = new Font("Segoe UI", 9.75F);
            rbLicencia.Location = new Point(6, 17);
            rbLicencia.Name = "rbLicencia";
            rbLicencia.Size = new Size(14, 13);
            rbLicencia.TabIndex = 39;
            rbLicencia.TabStop = true;
            rbLicencia.UseVisualStyleBackColor = true;
            rbLicencia.Click += new EventHandler(rbLicencia_Click);
            // 
            // txtLicencia
            // 
            txtLicencia.Location = new Point(157, 52);
            txtLicencia.Name = "txtLicencia";
            txtLicencia.Size = new Size(163, 20);
            txtLicencia.TabIndex = 41;
            txtLicencia.Validated += new EventHandler(txtLicencia_Validated);
            // 
            // rbDemo
            // 
            rbDemo.Font = new Font("Segoe UI", 9.75F);
            rbDemo.Location = new Point(7, 105);
            rbDemo.Name = "rbDemo";
            rbDemo.Size = new Size(396, 28);
            rbDemo.TabIndex = 42;
            rbDemo.TabStop = true;
            rbDemo.UseVisualStyleBackColor = true;
            rbDemo.Click += new EventHandler(rbDemo_Click);
            // 
            // label1
            // 
            label1.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(22, 111);
            label1.Name = "label1";
            label1.Size = new Size(534, 70);
            label1.TabIndex = 43;
            label1.Text = resources.GetString("label1.Text");
            label1.Click += new EventHandler(label1_Click);
            // 
            // rbPremium
            // 
            rbPremium.AutoSize = true;
            rbPremium.Font = new Font("Segoe UI", 9.75F);
            rbPremium.Location = new Point(3, 3);
            rbPremium.Name = "rbPremium";
            rbPremium.Size = new Size(77, 21);
            rbPremium.TabIndex = 44;
            rbPremium.TabStop = true;
            rbPremium.Text = "Premium";
            rbPremium.UseVisualStyleBackColor = true;
            rbPremium.Click += new EventHandler(rbPremium_Click);
            // 
            // rbStandard
            // 
            rbStandard.AutoSize = true;
            rbStandard.Font = new Font("Segoe UI", 9.75F);
            rbStandard.Location = new Point(3, 38);
            rbStandard.Name = "rbStandard";
            rbStandard.Size = new Size(79, 21);
            rbStandard.TabIndex = 45;
            rbStandard.TabStop = true;
            rbStandard.Text = "Standard";
            rbStandard.UseVisualStyleBackColor = true;
            rbStandard.Click += new EventHandler(rbStandard_Click);
            // 
            // rbAsesor
            // 
            rbAsesor.AutoSize = true;
            rbAsesor.Font = new Font("Segoe UI", 9.75F);
            rbAsesor.Location = new Point(3, 108);
            rbAsesor.Name = "rbAsesor";
            rbAsesor.Size = new Size(122, 21);
            rbAsesor.TabIndex = 47;
            rbAsesor.TabStop = true;
            rbAsesor.Text = "Asesor Contable";
            rbAsesor.UseVisualStyleBackColor = true;
            rbAsesor.Click += new EventHandler(rbAsesor_Click);
            // 
            // rbEssential
            // 
            rbEssential.AutoSize = true;
            rbEssential.Font = new Font("Segoe UI", 9.75F);
            rbEssential.Location = new Point(3, 73);
            rbEssential.Name = "rbEssential";
            rbEssential.Size = new Size(76, 21);
            rbEssential.TabIndex = 46;
            rbEssential.TabStop = true;
            rbEssential.Text = "Essential";
            rbEssential.UseVisualStyleBackColor = true;
            rbEssential.Click += new EventHandler(rbEssential_Click);
            // 
            // lnkSabor
            // 
            lnkSabor.AutoSize = true;
            lnkSabor.Location = new Point(23, 347);
            lnkSabor.Name = "lnkSabor";
            lnkSabor.Size = new Size(306, 13);
            lnkSabor.TabIndex = 52;
            lnkSabor.TabStop = true;
            lnkSabor.Text = "Consulta que versión de producto se adapta mejor a tu negocio";
            lnkSabor.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkSabor_LinkClicked);
            // 
            // panelSabores
            // 
            panelSabores.Controls.Add(rbPremium);
            panelSabores.Controls.Add(rbStandard);
            panelSabores.Controls.Add(rbAsesor);
            panelSabores.Controls.Add(rbEssential);
            panelSabores.Enabled = false;
            panelSabores.Location = new Point(23, 176);
            panelSabores.Name = "panelSabores";
            panelSabores.Size = new Size(221, 135);
            panelSabores.TabIndex = 49;
            // 
            // ewLblBienvenida
            // 
            ewLblBienvenida.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ewLblBienvenida.Location = new Point(26, 30);
            ewLblBienvenida.Name = "ewLblBienvenida";
            ewLblBienvenida.Size = new Size(432, 37);
            ewLblBienvenida.TabIndex = 50;
            ewLblBienvenida.Text = "Modo de instalación";
            // 
            // panel1
            // 
            panel1.Controls.Add(chkEmpresaDemo);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(lnkSabor);
            panel1.Controls.Add(rbLicencia);
            panel1.Controls.Add(panelSabores);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(rbDemo);
            panel1.Controls.Add(txtLicencia);
            panel1.Location = new Point(25, 67);
            panel1.Name = "panel1";
            panel1.Size = new Size(661, 422);
            panel1.TabIndex = 50;
            // 
            // chkEmpresaDemo
            // 
            chkEmpresaDemo.AutoSize = true;
            chkEmpresaDemo.Font = new Font("Segoe UI", 9.75F);
            chkEmpresaDemo.Location = new Point(28, 315);
            chkEmpresaDemo.Name = "chkEmpresaDemo";
            chkEmpresaDemo.Size = new Size(347, 21);
            chkEmpresaDemo.TabIndex = 51;
            chkEmpresaDemo.Text = "Crear una empresa con datos de ejemplo para probar";
            chkEmpresaDemo.UseVisualStyleBackColor = true;
            chkEmpresaDemo.CheckedChanged += new EventHandler(chkEmpresaDemo_CheckedChanged);
            // 
            // label3
            // 
            label3.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new Point(22, 15);
            label3.Name = "label3";
            label3.Size = new Size(630, 25);
            label3.TabIndex = 50;
            label3.Text = "Instala la aplicación a partir del número de licencia de registro suministrado por Sage para este producto.";
            label3.Click += new EventHandler(label3_Click);
            // 
            // InstaladorLicencia
            // 
            Controls.Add(panel1);
            Controls.Add(ewLblBienvenida);
            Name = "InstaladorLicencia";
            Size = new Size(733, 606);
            VisibleChanged += new EventHandler(InstaladorLicencia_VisibleChanged);
            Controls.SetChildIndex(ewLblBienvenida, 0);
            Controls.SetChildIndex(panel1, 0);
            panelSabores.ResumeLayout(false);
            panelSabores.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
