/*
 * Maintenance button preset to open the maintenance registered as MANTEPROPIEDAD.
 */
using System.Windows.Forms;
using gardenix.gestdoc.Visual.UserControls;
using brinoria.functions;

namespace gardenix.gestdoc.Visual.UserControls
{
	public class btMantePropiedad : brinoria.botones.btMante
	{
		public btMantePropiedad() {

			base._NombreManteNet = "MANTEPROPIEDAD";
		}
	}
}
