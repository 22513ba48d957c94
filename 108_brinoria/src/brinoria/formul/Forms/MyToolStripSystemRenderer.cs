/*
 * Draws tool strips in the standard system style, but with no border.
 */
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
	public class MyToolStripSystemRenderer : ToolStripSystemRenderer
	{
		/// <summary>
		/// Left empty, so the base renderer never draws the border.
		/// </summary>
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
		}
	}
}
