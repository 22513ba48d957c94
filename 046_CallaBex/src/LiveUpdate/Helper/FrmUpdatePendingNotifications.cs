/*
 * Shows a fixed-size dialog that lists pending update notifications in a read-only text box. It
 * also reminds the user which machine must stay on. The constructor picks the reminder line by
 * comparing the given server name with this machine's name. The Load handler sets the information
 * icon, and Accept closes the form.
 */
using System;
using System.Windows.Forms;
using CallaBex.LiveUpdate.Helper.Properties;

namespace CallaBex.LiveUpdate.Helper
{
    /// <summary>
    /// UpdatePendingNotifications class.
    /// </summary>
    public partial class FrmUpdatePendingNotifications : Form
    {
        #region Constants

        protected const string MSG_SERVER = "dejar tu equipo encendido";
        protected const string MSG_CLIENT = "dejar el equipo ({0}) donde está instalada la aplicación encendido";

        #endregion Constants

        #region Constructor and destructor

        public FrmUpdatePendingNotifications(string serverName, string pendingNotifications)
        {
            InitializeComponent();

            // If either argument is empty, the texts set in InitializeComponent stay as they are
            // and the list stays empty.
            if (!string.IsNullOrEmpty(serverName) &&
                !string.IsNullOrEmpty(pendingNotifications))
            {
                // On the server itself the shorter message is used, and lblText3 moves up to
                // lblText2's row, starting where lblText2 ends. Otherwise {0} in MSG_CLIENT is
                // filled with serverName.
                if (IsTheServer(serverName))
                {
                    lblText2.Text = MSG_SERVER;

                    // el label text3: debemos reposicionarlo
                    lblText3.Location = new System.Drawing.Point(lblText3.Location.X + lblText2.Width, lblText2.Location.Y);
                }
                else
                    lblText2.Text = string.Format(MSG_CLIENT, serverName);

                txtPendingNotifications.Text = pendingNotifications;
            }

        }

        #endregion Constructor and destructor

        #region Event handlers

        private void btnAccept_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// IsTheServer.
        /// </summary>
        /// <returns></returns>
        protected bool IsTheServer(string serverName)
        {
            bool valueToReturn = false;

            try
            {
                // The comparison ignores case, and any exception yields false.
                return Environment.MachineName.Equals(serverName, StringComparison.InvariantCultureIgnoreCase);
            }
            catch
            {
                // do nothing
            }

            return valueToReturn;
        }


        private void FrmUpdatePendingNotifications_Load(object sender, EventArgs e)
        {
            this.pbIcon.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            // Select(0, 0) puts the caret at the start with nothing selected, so the list does not
            // appear highlighted when shown.
            this.txtPendingNotifications.Select(0, 0);
        }

        #endregion Event handlers
    }
}
