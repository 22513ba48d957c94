/*
 * Tool strip container whose constructor creates a style helper and, when that helper reports
 * styling on, copies the helper's background colour onto all four edge panels once.
 */
using brinoria.db;
using brinoria.objetos;
using System.Windows.Forms;
using System.Net.Mail;

namespace brinoria.objetos
{
    public class ewToolStripContainerbase : System.Windows.Forms.ToolStripContainer
    {
        public ewStripsBase _StripBase;
        public ewToolStripContainerbase()
        {
            _StripBase = new ewStripsBase(this);
            // The colour is read only here, so later helper changes do not reach the panels.
            if (_StripBase._AplicarEstilos)
            {
                this.TopToolStripPanel.BackColor = _StripBase._ColorFondo;
                this.LeftToolStripPanel.BackColor = _StripBase._ColorFondo;
                this.RightToolStripPanel.BackColor = _StripBase._ColorFondo;
                this.BottomToolStripPanel.BackColor = _StripBase._ColorFondo;
            } 
        }
    }
}
