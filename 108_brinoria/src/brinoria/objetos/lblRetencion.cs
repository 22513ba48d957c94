/*
 * Blue-and-white "Retención" caption in 9.5-point Arial that starts hidden; nothing in this class
 * makes it visible.
 */
using System.Drawing;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.objetos
{
    public class lblRetencion : ewlabel
    {
        public lblRetencion()
        {
            this.Visible = false; 
            this.BackColor = Color.Blue;
            this.ForeColor = Color.White;
            this.Text = "Retención";
            Font f = new Font( "Arial", (float)9.5 );
            this.Font = f;
        }
    }
}
