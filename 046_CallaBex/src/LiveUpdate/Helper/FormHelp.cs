using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.LiveUpdate.Helper
{
    /// <summary>
    /// The help the installation helper shows when it is started with no arguments: its command
    /// line modes and keys.
    /// </summary>
    public class FormHelp : Form
    {
        private const string HELP_TEXT =
            "CallaBex.LiveUpdate.Helper.exe <modo> [parámetros]\r\n\r\n" +
            "-CREATE_ENTITY -PRODUCTID=<id> -VERSION=<versión> -KEYFILE=<fichero> [-FRIENDLYNAME=<nombre>] [-SERIALNUMBER=<nº>] " +
            "[-UPDATEMODECHECK=<modo>] [-UPDATEMODEDOWNLOAD=<modo>] [-UPDATEMODEINSTALL=<modo>] " +
            "[-CHECKTIME=<hora>] [-DOWNLOADTIME=<hora>] [-INSTALLTIME=<hora>] [-USERWARNING=true|false] [-CULTURE=<cultura>]\r\n" +
            "-CREATE_ENTITY -DEF_FILE_MAPPING=<mapa> [-ENTITY_MASK=A-*,B-*]\r\n" +
            "-DELETE_ENTITY -KEYFILE=<fichero>\r\n" +
            "-CHECK_AND_RUN_SERVICE [-CHECK_WIZARD_MARK]\r\n" +
            "-REG_PLUGIN -TYPE=<tipo> -ASSEMBLYNAME=<ensamblado> -NAMESPACE=<espacio> -CLASSNAME=<clase>\r\n" +
            "-UNREG_PLUGIN -TYPE=<tipo> -ASSEMBLYNAME=<ensamblado> -NAMESPACE=<espacio> -CLASSNAME=<clase>\r\n" +
            "-ALL_PLUGIN_VERSION\r\n" +
            "-INFO_ENTITY -PRODUCTID=<id> -KEYFILE=<fichero>\r\n" +
            "-SHOW_PENDING\r\n" +
            "-GET_VERSION\r\n\r\n" +
            "Códigos de salida: 0 correcto, 1 parámetros incorrectos, 2 error, 3 servicio no iniciado, 4 primera ejecución.";

        public FormHelp()
        {
            TextBox txtHelp = new TextBox();
            txtHelp.Multiline = true;
            txtHelp.ReadOnly = true;
            txtHelp.ScrollBars = ScrollBars.Vertical;
            txtHelp.Dock = DockStyle.Fill;
            txtHelp.Text = HELP_TEXT;

            Button btnAccept = new Button();
            btnAccept.Text = "&Aceptar";
            btnAccept.Dock = DockStyle.Bottom;
            btnAccept.DialogResult = DialogResult.OK;

            this.Text = "CallaBex.LiveUpdate.Helper";
            this.ClientSize = new Size(560, 300);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = btnAccept;
            this.Controls.Add(txtHelp);
            this.Controls.Add(btnAccept);
        }
    }
}
