using System;
using System.Windows.Forms;
using static brinoria.listados.Procesos.Facturacion;

namespace brinoria.docsven {
    public partial class frmOpcionesPersonalizarFecha : brinoria.formul.Forms.FormDialog {
        #region Propiedades Internas
        private ValoresPersonalizacionFecha _oValorDefecto;

        public ValoresPersonalizacionFecha _ValorDefecto {
            get {
                if (_oValorDefecto == null) {
                    _oValorDefecto = new ValoresPersonalizacionFecha();
                }
                return _oValorDefecto;
            }
            set {
                if (_oValorDefecto == null) {
                    _oValorDefecto = new ValoresPersonalizacionFecha();
                }
                _oValorDefecto._Clonar(value);
            }
        }
        #endregion Propiedades Internas

        #region Constructor
        public frmOpcionesPersonalizarFecha() {
            InitializeComponent();
            _Pantalla = "OPCPERFECHA";
        }
        #endregion Constructor

        #region Overrides
        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            Configurar_Formulario();

            CheckFechaDocumento(!chFechaOperacion.Checked);

            CheckFechaUltimoAlbaran();

            chFechaUltAlbaran.CheckedChanged += new System.EventHandler(this.ChFechaUltAlbaran_CheckedChanged);
            chFechaOperacion.CheckedChanged += new System.EventHandler(this.chFechaOperacion_CheckedChanged);
            btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            ewdateFechaOperacion.ValueChanged += new System.EventHandler(this.ewdateFechaOperacion_ValueChanged);
        }
        #endregion Overrides

        #region Métodos
        #region Eventos

        private void btDocAceptar1_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
        }

        private void CheckFechaUltimoAlbaran() {
            if (_ValorDefecto._AddonsFactuCert) {
                chFechaUltAlbaran.Checked = _ValorDefecto._OpcionFechaAlbaranChecked;
            }
        }

        #endregion Eventos
        #region Privados

        private void Configurar_Formulario() {
            if (chFechaUltAlbaran.DataBindings.Count > 0) {
                chFechaUltAlbaran.DataBindings.RemoveAt(0);
            }
            chFechaUltAlbaran.DataBindings.Add("Checked", _ValorDefecto, "_FechaAlbaran", true);

            if (chFechaOperacion.DataBindings.Count > 0) {
                chFechaOperacion.DataBindings.RemoveAt(0);
            }
            chFechaOperacion.DataBindings.Add("Checked", _ValorDefecto, "_FechaOperacion", true);

            if (ewdateFechaOperacion.DataBindings.Count > 0) {
                ewdateFechaOperacion.DataBindings.RemoveAt(0);
            }
            ewdateFechaOperacion.DataBindings.Add("Text", _ValorDefecto, "_FechaOperacionDate", true);
        }

        private void chFechaOperacion_CheckedChanged(object sender, EventArgs e) {
            ewdateFechaOperacion.Enabled = chFechaOperacion.Checked;

            if (ewdateFechaOperacion != null) {
                brinoria.objetos.ewcheckbox oewCheck = sender as brinoria.objetos.ewcheckbox;
                if (oewCheck != null) {
                    if (oewCheck.Checked) {
                        CheckFechaDocumento(false);
                    } else {
                        CheckFechaDocumento(true);
                    }
                }
            }
        }

        private void CheckFechaDocumento(bool tbEnabled) {
            if (ewdateFechaOperacion != null) {
                if (tbEnabled) {
                    ewdateFechaOperacion.SetCustomFormat(brinoria.objetos.ewdatetimebase.TypeFormat.DATE);
                } else {
                    ewdateFechaOperacion.SetCustomFormatEmpty();
                }
                ewdateFechaOperacion.Enabled = tbEnabled;
            }

            if (!tbEnabled) {
                _ValorDefecto._FechaOperacionDate = null;
            } else {
                _ValorDefecto._FechaOperacionDate = ewdateFechaOperacion.Value;
            }
        }

        private void ewdateFechaOperacion_ValueChanged(object sender, EventArgs e) {
            _ValorDefecto._FechaOperacionDate = ewdateFechaOperacion.Value;
        }
        #endregion Privados
        #endregion Métodos

        private void ChFechaUltAlbaran_CheckedChanged(object sender, EventArgs e) {
            _ValorDefecto._OpcionFechaAlbaranChecked = chFechaUltAlbaran.Checked;
        }
    }
}
