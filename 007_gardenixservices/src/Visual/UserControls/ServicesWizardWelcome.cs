/*
 * Shows the services migration wizard's welcome page and opens a help page when its link is
 * clicked.
 */
using System.Windows.Forms;

namespace gardenix.services.Visual.UserControls {
	public partial class ServicesWizardWelcome : UserControl {
		#region ServicesWizardWelcome: Constructor
		/// <summary>
		/// Constructor de la clase ServicesWizardWelcome
		/// </summary>
		public ServicesWizardWelcome() {
			InitializeComponent();

			// Makes all 15 characters of the designer text clickable; if that text changes, this
			// string must change with it or the link area will not match.
			linkInformacion.LinkArea = new LinkArea(0, "Más información".Length);
		}
		#endregion

		private void linkInformacion_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			// Hands the help address to the system, which opens it with the default handler for
			// web addresses.
			System.Diagnostics.Process.Start("https://help.example/Content/ADDONS/Servicios/mejoras-add-on-Services.htm");
		}
	}
}
