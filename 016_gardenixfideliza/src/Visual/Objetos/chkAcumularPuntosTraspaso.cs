/*
 * An auto-sized checkbox, checked by default, labelled to update points on the delivery-note
 * lines.
 */
namespace gardenix.fideliza.Visual.Objetos
{
    public class chkAcumularPuntosTraspaso : brinoria.objetos.ewcheckbox
    {
        public chkAcumularPuntosTraspaso()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoSize = true;
            this.Checked = true;
            this.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Text = "Actualizar puntos en las líneas del albarán";

            this.ResumeLayout(false);
        }
    }
}
