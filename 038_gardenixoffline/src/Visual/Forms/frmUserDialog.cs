// Written from its caller in 038 (clsOffLine, creating the scheduled communications task): the
// dialog that asks for the Windows account the task runs under when none is configured. It is
// opened with the server machine as _Ordenador and read back for machine, user, domain and
// password; a cancelled dialog gives no user, so no task is created.
using System;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    public partial class frmUserDialog : Form
    {
        public frmUserDialog()
        {
            InitializeComponent();
        }

        public string _Ordenador
        {
            get { return txtOrdenador.Text.Trim(); }
            set { txtOrdenador.Text = value; }
        }

        public string _Usuario
        {
            get { return DialogResult == DialogResult.OK ? txtUsuario.Text.Trim() : ""; }
            set { txtUsuario.Text = value; }
        }

        public string _Dominio
        {
            get { return txtDominio.Text.Trim(); }
            set { txtDominio.Text = value; }
        }

        public string _Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }
    }
}
