/*
 * A picture box preset to a small info icon, whose tooltip text is kept in a field and passed to
 * its own ToolTip component.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.images;


namespace brinoria.objetos {
   public class ewpictureinfo : ewpicturebox {
      /// <summary>
      /// Especifica el texto del tooltip de la imagen
      /// </summary>
      [DefaultValue(null)]
      public string _Tooltip {
         get { return this.tooltip; }
         set { this.tooltip = value; this.toolTipGroup.SetToolTip(this, value); }
      }

      /// <summary>
      /// Each instance gets its own ToolTip, created along with the control.
      /// </summary>
      ToolTip toolTipGroup = new ToolTip();
      private string tooltip= "";

      public ewpictureinfo() {
         Image = (Image)brinoria.images.Properties.Resources.info_16;
      }
   }
}
