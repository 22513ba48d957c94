/*
 * Declares two buttons. ewbuttonAcoplarPanelBrowser derives directly from Button, not from
 * ewbutton, and gets a pushpin image and the tooltip "Acoplar panel". ewbuttonleftpanel derives
 * from ewbutton and, on construction, passes itself, "DirectionVertical" and true to
 * ExtensionesFUNCTIONS.__SetValue.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.images;


namespace brinoria.formul.UserControls
{
	/// <summary>
	/// boton para acoplar el panel lateral
	/// </summary>
    public class ewbuttonAcoplarPanelBrowser : Button
    {

		/// <summary>
		/// Each instance creates its own ToolTip, and the field is public so the owner can change
		/// its text or settings later.
		/// </summary>
		public System.Windows.Forms.ToolTip _ToolTip = new System.Windows.Forms.ToolTip();

		public ewbuttonAcoplarPanelBrowser() {


			//Crear imagen-----------------------------------------------------------------------
			this.Image = brinoria.images.Properties.Resources.icon_pushpin_16;
			//-----------------------------------------------------------------------------------



			//Tip-----------------------------------------------------------------------
			_ToolTip.SetToolTip(this, "Acoplar panel");
			//-----------------------------------------------------------------------------------

		}


	}




    /// <summary>
    /// boton vertical del panel izquierdo
    /// </summary>
    public class ewbuttonleftpanel : brinoria.objetos.ewbutton
    {


        public ewbuttonleftpanel()
        {


            brinoria.functions.ExtensionesFUNCTIONS.__SetValue(this, "DirectionVertical", true);

        }

    }
}
