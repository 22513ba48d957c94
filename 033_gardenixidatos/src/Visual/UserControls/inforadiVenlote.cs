/*
 * Keeps one default, stored under key 863 and seeded as "365", in step between a numeric box and
 * the loaded lines. recargarValores rebuilds the help label from the CSV configuration of
 * _CodigoGuia and copies the stored value into the box. Editing the box writes it back to the
 * store and to each line whose _IdCampo is 863.
 */
using System;

namespace gardenix.idatos.Visual.UserControls
{
    public partial class inforadiVenlote : inforadiBase
    {        
        public inforadiVenlote()
        {
            InitializeComponent();
            _Visible = false;
            _Idcampo = 50004;

            // Seeding key 863 here means the first reload finds it and the box shows 365.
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
            // Setting Value can raise ValueChanged, so the handler below may run during a reload.
            if (lisElementos.ContainsKey(863))
                txtGarantia.Value = Convert.ToDecimal(lisElementos[863]);
            this.Refresh();
        }

        private void txtGarantia_ValueChanged(object sender, EventArgs e)
        {
            // Field 863 is rewritten only when the first line's default already matches a stored
            // value; with no lines loaded it is left as it is.
            if (_Plinter_d2.Count > 0 && lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                lisElementos[863] = Convert.ToString(txtGarantia.Value).Trim();

            // This runs even when the store was not rewritten, so matching lines still receive the
            // current stored value.
            foreach (Negocio.Interficies.ILineaPlinterD2 plind2 in _Plinter_d2)
                if (plind2._IdCampo == 863)
                    plind2._ValDef = lisElementos[863];
        }
    }
}
