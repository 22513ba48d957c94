/*
 * Dialog for replacing a series code: the current code is shown read-only and the user types a new
 * one, with both boxes limited to the global series field length. On accept, the right-trimmed new
 * code and an empty string are both checked through the series' _Disponible. The new code is
 * stored for the caller, via _NuevaSerie, only when both checks pass. Otherwise an error is shown
 * and the dialog stays open.
 */
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.serie.Forms
{
    public partial class frmSustitucionSerie : FormDialog
    {

        private Serie _oSerie;
        private Boolean _lAbono;

        public string _NuevaSerie
        {
            get
            {
                return _cNuevaSerie;
            }
        }
        /// <summary>
        /// Stays empty until accept passes the checks, so a failed or cancelled dialog leaves
        /// callers an empty string.
        /// </summary>
        private string _cNuevaSerie = "";

        public frmSustitucionSerie()
        {
            InitializeComponent();
            txtNueva.MaxLength = txtActual.MaxLength = brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_serie);
            configurarVisibilidadOpcionesFormulario();
        }

        public frmSustitucionSerie(Serie toSerie, Boolean tlAbono = false)
        {
            InitializeComponent();
            this._oSerie = toSerie;
            this._lAbono = tlAbono;
            txtActual.Text = _oSerie._Codigo;
            txtActual.ReadOnly = true;
            txtNueva.MaxLength = txtActual.MaxLength = brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_serie);
            configurarVisibilidadOpcionesFormulario();
        }

        private void configurarVisibilidadOpcionesFormulario()
        {
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            String cNuevaSerie = txtNueva.Text.TrimEnd();
            // Passes when the new code gives null and the empty-string check gives null or equals
            // !_lAbono; e.g. with _lAbono false, an empty-string result of true still passes.
            if (_oSerie._Disponible(cNuevaSerie) == null && (_oSerie._Disponible("") == null || _oSerie._Disponible("") == !_lAbono))
            {
                _cNuevaSerie = cNuevaSerie;
            }
            else
            {
                string lMessage = "No se ha podido completar la operación";
                // Same tests as the accept condition, so the current-series message takes priority
                // over the existing-series one.
                if (_oSerie._Disponible("") != null && _oSerie._Disponible("") != !_lAbono)
                {
                    lMessage = "Se ha operado con la serie actual " + Environment.NewLine + "No se puede realizar el cambio";
                }
                else if (_oSerie._Disponible(cNuevaSerie) != null)
                {
                    lMessage = "La nueva serie propuesta ya existe " + Environment.NewLine + "No se puede realizar el cambio";
                }

                _MessageBox(
                    lMessage,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.None);

                // Clears any result the click set so the dialog stays open for another try.
                this.DialogResult = DialogResult.None;

            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
