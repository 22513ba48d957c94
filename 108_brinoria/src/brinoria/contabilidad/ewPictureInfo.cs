/*
 * Info icon control whose constructor sets its image, makes it visible and attaches a tooltip
 * explaining what the 'Albaranes/Facturas de venta pendientes' option adds to the 'Ventas
 * pendientes' account.
 */
using System;
using System.Drawing;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
   public class ewPictureInfo : ewpicturebox
    {
        public  ewPictureInfo()
        {
            this.Image = brinoria.images.Properties.Resources.info_16;
            this.Visible = true;
            this.Show();
            ewToolTip tt = new ewToolTip();
            string tip = "Al marcar la opción 'Albaranes/Facturas de venta pendientes', se incluirá" + Environment.NewLine
            + "en la cuenta contable configurada en el mantenimiento de cuentas contables" + Environment.NewLine
            + "como 'Ventas pendientes',la base imponible de los albaranes de venta pendientes" + Environment.NewLine
            + "de facturar/contabilizar y las facturas de venta pendientes de contabilizar.";

            // The tooltip is bound to this control, so it shows when the pointer rests on the
            // icon; the Environment.NewLine breaks split the text into four lines.
            tt.SetToolTip(this, tip);

            
        }
    }
}
