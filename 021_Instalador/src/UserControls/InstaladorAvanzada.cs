// Written from its callers (the advanced page of InstaladorModo, read by frmInstaladorAsistente's
// SavePaginaModoInstalarAvanzada): the folder of the install files, the SQL Server instance
// ("machine\instance") with its sa password, and the demo company.
using System;
using System.Drawing;
using System.Windows.Forms;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;

namespace Instalador.UserControls
{
    public class InstaladorAvanzada : InstaladorBase
    {
        protected TextBox txtRutainstall;
        protected TextBox txtSqlInstancia;
        protected TextBox txtSqlPassword;
        protected CheckBox chkEmpresaDemo;

        public string _Rutainstall { get { return txtRutainstall.Text; } set { txtRutainstall.Text = value ?? ""; } }
        public string _SqlInstancia { get { return txtSqlInstancia.Text.Trim(); } set { txtSqlInstancia.Text = value ?? ""; } }
        public string _SqlPassword { get { return txtSqlPassword.Text; } set { txtSqlPassword.Text = value ?? ""; } }
        public bool _EmpresaDemo { get { return chkEmpresaDemo.Checked; } set { chkEmpresaDemo.Checked = value; } }

        public InstaladorAvanzada()
        {
            TableLayoutPanel loTabla = new TableLayoutPanel { Dock = DockStyle.Top, Height = 150, ColumnCount = 2, Padding = new Padding(10, 40, 10, 0) };
            loTabla.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200));
            loTabla.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            txtRutainstall = new TextBox { Dock = DockStyle.Fill, Name = "txtRutainstall" };
            txtSqlInstancia = new TextBox { Dock = DockStyle.Fill, Name = "txtSqlInstancia", Text = Environment.MachineName + "\\SAGE50" };
            txtSqlPassword = new TextBox { Dock = DockStyle.Fill, Name = "txtSqlPassword", UseSystemPasswordChar = true };
            chkEmpresaDemo = new CheckBox { Dock = DockStyle.Fill, Name = "chkEmpresaDemo", Text = "Instalar la empresa con datos de ejemplo" };
            AddFila(loTabla, "Ruta de instalación:", txtRutainstall);
            AddFila(loTabla, "Servidor SQL (equipo\\instancia):", txtSqlInstancia);
            AddFila(loTabla, "Contraseña del usuario sa:", txtSqlPassword);
            AddFila(loTabla, "", chkEmpresaDemo);
            Controls.Add(loTabla);
            loTabla.BringToFront();
        }

        private static void AddFila(TableLayoutPanel toTabla, string tcTexto, Control toControl)
        {
            toTabla.Controls.Add(new Label { Text = tcTexto, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = new Font("Arial", 9F) });
            toTabla.Controls.Add(toControl);
        }

        /// <summary>Normaliza los valores antes de pasarlos a Params: sin espacios y la instancia en mayúsculas.</summary>
        public void _CheckConfiguration()
        {
            _Rutainstall = _Rutainstall.Trim();
            _SqlInstancia = _SqlInstancia.ToUpper();
        }
    }
}
