/*
 * Mirrors the lot control with field id 847: one numeric box edits the default stored under key
 * 863, which starts as "365". recargarValores builds the help label from the guide's CSV true and
 * false markers and loads the stored value into the box. The change handler copies edits into the
 * store and into lines with _IdCampo 863.
 */
using System;

namespace gardenix.idatos.Visual.UserControls
{
    public partial class inforadiVenserie : inforadiBase
    {
        public inforadiVenserie()
        {
            InitializeComponent();
            _Visible = false;
            _Idcampo = 847;

            // Without this entry the reload would skip the box, leaving it at its designer value
            // of 0.
            lisElementos.Add(863, "365");
        }

        protected override void recargarValores()
        {
            Negocio.Mantes.plinter_c logplinter_c = new Negocio.Mantes.plinter_c(_CodigoGuia);

            Negocio.Clases.CSVConfig csvconfig = logplinter_c._ObtenerConfiguracionCSV();
            if (string.IsNullOrEmpty(_Columna))
                this.ewlblAyudaLogico.Text = "Valores posibles a informar en esta posición del CSV-EXCEL: ";
            else
                this.ewlblAyudaLogico.Text = "Valores posibles a informar en la posición " + _Columna + " del CSV-EXCEL: ";
            this.ewlblAyudaLogico.Text += csvconfig._BooleanoTrue + "=Si, " + csvconfig._BooleanoFalse + "=No";
            // A non-numeric stored string would make Convert.ToDecimal throw here.
            if (lisElementos.ContainsKey(863))
                txtGarantia.Value = Convert.ToDecimal(lisElementos[863]);
            this.Refresh();
        }

        private void txtGarantia_ValueChanged(object sender, EventArgs e)
        {
            // The first line's default must match a stored value before field 863 is updated; with
            // no lines loaded it is left as it is.
            if (_Plinter_d2.Count > 0 && lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                lisElementos[863] = Convert.ToString(txtGarantia.Value).Trim();

            // Every line with _IdCampo 863 gets the same value, whether or not the store changed.
            foreach (Negocio.Interficies.ILineaPlinterD2 plind2 in _Plinter_d2)
                if (plind2._IdCampo == 863)
                    plind2._ValDef = lisElementos[863];
        }
    }
}
