using brinoria.objetos;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.txtbox
{
    /// <summary>
    /// Nombre de clase: ewTxtCajas
    /// Descripción: Caja de texto enriquecida para la entrada de cajas
    /// </summary>
    public class ewTxtCajas : ewnumericupdown
    {
        public ewTxtCajas()
            : base()
        {
            base.Increment = 1;
            this.ThousandsSeparator = false;
            this.TextAlign = HorizontalAlignment.Right;

            // Range and decimal places come from a fixed mask rather than a configured one, so
            // they never depend on global settings.
            ewMascara _Oewmascara = new ewMascara("999,999");
            this.DecimalPlaces = _Oewmascara._Num_Decimales;
            this.Maximum = _Oewmascara._Rango_Max;
            this.Minimum = _Oewmascara._Rango_Min;
        }

    }
}
