/*
 * Provides a flat, transparent button that opens a tax-type wizard dialog when clicked, or when
 * _ShowAsistente is called directly with a starting code. The tax kind is taken from the global
 * "wc_iva" setting at construction and can be replaced through _TipoImpuestoDefecto. _Click_Before
 * subscribers may cancel the dialog, _Click_After runs only after it was shown, and a non-empty
 * created code is kept in _CodigoCreado.
 */
using brinoria.articulo.Forms;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones.Clases
{
    public class btAsistenteTipoIVA : ewbutton, IBotonAsistente, IAsistenteCodigoCreado
    {
        /// <summary>
        /// Keeps the last non-empty code returned by the dialog, so a later run that creates
        /// nothing leaves the earlier code in place.
        /// </summary>
        private string _cCodigo = "";
        private articulo.TipoIVA.TipoImpuesto _oTipoImpuesto;

        /// <summary>
        /// Read once per instance, during field initialization and before the constructor body
        /// runs.
        /// </summary>
        private string _cIva = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva"));

        public delegate void _Click_After_Handler(bool tlOk);

        public delegate void _Click_Before_Handler(ref bool tlOk);

        public event _Click_Before_Handler _Click_Before;

        public event _Click_After_Handler _Click_After;

        public string _CodigoCreado { get => _cCodigo; }

        public string _DescripcionBoton => $"Asistente tipo de {_oTipoImpuesto}";

        public articulo.TipoIVA.TipoImpuesto _TipoImpuestoDefecto
        {
            get => _oTipoImpuesto;
            set
            {
                _oTipoImpuesto = value;
                _Tooltip = $"Asistente tipo de {_oTipoImpuesto}";
            }
        }

        public btAsistenteTipoIVA() : base()
        {
            _PropiedadesDeEstilos._AplicarEstilos = false;

            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.Image = Resources.settings_16;
            this.Size = new System.Drawing.Size(30, 23);
            this.BackColor = Color.Transparent;
            this.Margin = new Padding(0, 0, 0, 0);

            this._Tooltip = $"Asistente tipo de {_cIva}";

            // Only the exact, case-sensitive text "IVA" selects IVA; anything else, including an
            // empty setting, selects IGIC.
            _oTipoImpuesto = _cIva == "IVA" ? articulo.TipoIVA.TipoImpuesto.IVA : articulo.TipoIVA.TipoImpuesto.IGIC;
            this.Click += btAsistenteTipoIVA_Click;
        }

        public bool _ShowAsistente(string tcCodigo = "")
        {
            bool tlOk = true;
            if (_Click_Before != null)
            {
                // All handlers share one flag by reference, so the value left after the last
                // handler decides whether the dialog opens.
                _Click_Before(ref tlOk);
            }
            if (tlOk)
            {
               var lo_frmAsistenteTiposIvas = new frmAsistenteTiposIvas(tcCodigo, _oTipoImpuesto, true);
                lo_frmAsistenteTiposIvas._ShowDialog();

                if (!string.IsNullOrEmpty(lo_frmAsistenteTiposIvas._CodigoCreado))
                {
                    this._cCodigo = lo_frmAsistenteTiposIvas._CodigoCreado;
                }

                if (_Click_After != null)
                {
                    _Click_After(tlOk);
                }
            }

            return tlOk;
        }

        public void btAsistenteTipoIVA_Click(object sender, System.EventArgs e)
        {
            // A click always starts the wizard with no code and ignores the returned flag.
            _ShowAsistente("");
        }
    }
}
