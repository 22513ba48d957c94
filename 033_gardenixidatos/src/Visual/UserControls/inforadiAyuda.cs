/*
 * Builds the help text listing the values allowed in one CSV or Excel column. When recargarValores
 * runs, it reads the guide's CSV configuration and then does one of two things. For fields whose
 * id is in a fixed list, it shows the configured true and false tokens. For any other field, it
 * shows _Valores with its .T. and .F. markers replaced by those tokens.
 */
using gardenix.idatos.Negocio.Clases;
using gardenix.idatos.Negocio.Mantes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    internal partial class inforadiAyuda : inforadiBase
    {
        public inforadiAyuda()
        {
            InitializeComponent();
            this._Visible = false;
        }

        protected override void recargarValores()
        {
            plinter_c oPlinter = new plinter_c(this._CodigoGuia);
            CSVConfig csvConfig = oPlinter._ObtenerConfiguracionCSV();

            // An empty _Columna gives a text without a column position.
            if (string.IsNullOrEmpty(_Columna))
            {
                this.ewlblAyuda.Text = "Valores posibles a informar en esta posición del CSV-EXCEL: ";
            }
            else
            {
                this.ewlblAyuda.Text = "Valores posibles a informar en la posición " + _Columna + " del CSV-EXCEL: ";
            }

            // CAMPOS BOOLEANOS

            List<int> idCampos = new List<int>() { 55, 220, 239, 1384, 2986, 50029, 545, 2624, 352, 365, 1273, 5552, 50056, 50054 };

            if (idCampos.Contains(this._Idcampo))
            {
                this.ewlblAyuda.Text += csvConfig._BooleanoTrue + "= Si, " + csvConfig._BooleanoFalse + "= No";
            }
            else
            {
                // For example, with _BooleanoTrue set to 1, the text .T. Si becomes 1= Si; the
                // result is written back to _Valores, so a later call finds no markers left.
                if (this._Valores.Contains(".T."))
                {
                    this._Valores = _Valores.Replace(".T.", csvConfig._BooleanoTrue + "=");
                }

                if (this._Valores.Contains(".F."))
                {
                    this._Valores = _Valores.Replace(".F.", csvConfig._BooleanoFalse + "=");
                }

                this.ewlblAyuda.Text += _Valores;
            }


            this.Refresh();
        }
    }
}
