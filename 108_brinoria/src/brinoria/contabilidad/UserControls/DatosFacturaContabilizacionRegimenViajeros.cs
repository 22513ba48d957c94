/*
 * Edits a single DER number stored in an IDatosAdicionalesFactura, which the user can type into
 * txtDER or pick from a lookup button that lists rows of the IVAREPER table. Setting
 * _DatosAdicionalesFactura hands its asiento to the lookup button and binds the text box to
 * _SIINumDER, while _Documento is passed on to the button too. A typed change, on validation, or
 * an accepted lookup raises _CambioDER so the host can react. _ReadOnly, _ModoManual and _Visible
 * switch the enabled state and visibility of the child controls, and _Valid blocks saving with a
 * message when the number is blank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaContabilizacionRegimenViajeros : UserControl
    {
        /// <summary>
        /// Fragments that _Valid joins into its warning message.
        /// </summary>
        const string TIPOOPERACION = "Con el tipo de operación:";
        const string NECESITAINFORMAR = ", necesita informar";
        const string DATOSADI = " en Datos adicionales de facturas/SII.";

        #region Declaraciones

        bool _lReadOnly = false;
        public virtual bool _ReadOnly
        {
            get { return _lReadOnly; }
            // The setter re-applies the enabled state of the text box and the lookup button
            // straight away.
            set { _lReadOnly = value; EstadoControles(); }
        }

        object _oDocumento = null;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;

                // Assigning null leaves the button's previous document in place.
                if (_oDocumento != null)
                    btBrowDERSII._Documento = _oDocumento;
            }
        }

        IDatosAdicionalesFactura _oDatosAdicionalesFactura = null;
        public IDatosAdicionalesFactura _DatosAdicionalesFactura
        {
            get { return _oDatosAdicionalesFactura; }
            set
            {
                _oDatosAdicionalesFactura = value;
                // The cast to the concrete DatosAdicionalesFactura is needed to reach _oAsiento.
                // Assigning null skips binding, so txtDER keeps whatever binding it had before.
                if (_oDatosAdicionalesFactura != null)
                {
                    btBrowDERSII._Asiento = ((DatosAdicionalesFactura)_oDatosAdicionalesFactura)._oAsiento;
                    Binding();
                }
            }
        }

        bool _lModoManual = false;
        public bool _ModoManual
        {
            get { return _lModoManual; }
            set
            {
                _lModoManual = value;
                // Manual mode only hides the lookup button and leaves the text box editable.
                // _Visible also sets this button's visibility, so whichever setter runs last
                // decides it.
                btBrowDERSII.Visible = !_lModoManual;
            }
        }

        bool _lVisible = false;
        public bool _Visible
        {
            get { return _lVisible; }
            set
            {
                _lVisible = value;
                ewPanelTituloDER.Visible = _lVisible;
                ewpanelLabelDER.Visible = _lVisible;
                lblDER.Visible = _lVisible;
                ewpanelDER.Visible = _lVisible;
                txtDER.Visible = _lVisible;
                btBrowDERSII.Visible = _lVisible;
                ewtlpRegimenViajeros.Visible = _lVisible;
                this.Visible = _lVisible;
            }
        }

        public delegate void _CambioDER_Handler();
        public event _CambioDER_Handler _CambioDER;

        #endregion Declaraciones

        #region Constructores
        public DatosFacturaContabilizacionRegimenViajeros()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                btBrowDERSII._Tooltip = "Seleccionar factura DER";
                SubscripcionEventos();
            }
        }
        #endregion Constructores

        #region Métodos Públicos
        /// <summary>
        /// Binds txtDER.Text to _SIINumDER of the current data object; it is called again after the
        /// number changes in code so the box shows the new value.
        /// </summary>
        void Binding()
        {
            ExtensionesFUNCTIONS.__BindearControl(txtDER, "Text", _oDatosAdicionalesFactura, "_SIINumDER");
        }
        #endregion Métodos Públicos

        #region Métodos de Eventos
        void SubscripcionEventos()
        {
            btBrowDERSII._Click_After += new btBrowser._Click_After_Handler(btBrowDERSII__Click_After);

            txtDER.KeyUp += new KeyEventHandler(TxtDER_KeyUp);
            txtDER.Enter += TxtDER_Enter;
            txtDER.Validated += TxtDER_Validated;
        }

        private void TxtDER_Enter(object sender, EventArgs e)
        {
            // Tag holds the text as it was on entering, so Validated can tell whether the user
            // changed it.
            txtDER.Tag = txtDER.Text;
        }

        private void TxtDER_Validated(object sender, EventArgs e)
        {
            // For example, enter with "A1", type "A2" and leave: Tag "A1" differs from "A2", so
            // _CambioDER fires once and Tag becomes "A2". Validating again without editing fires
            // nothing.
            if (Convert.ToString(txtDER.Tag) != txtDER.Text && _CambioDER != null) {
                txtDER.Tag = txtDER.Text;
                _CambioDER(); 
            }
        }

        private void TxtDER_KeyUp(object sender, KeyEventArgs e)
        {
            // F4 opens the lookup only while the button is shown and enabled, so read-only and
            // manual modes also block the shortcut.
            if (e.KeyCode == Keys.F4 && btBrowDERSII.Visible && btBrowDERSII.Enabled)
                btBrowDERSII.PerformClick();
        }

        void btBrowDERSII__Click_After(bool tlAceptar)
        {
            // A cancelled lookup, or one that returns fewer than four fields, changes nothing and
            // raises no event.
            if (tlAceptar && btBrowDERSII._CodigosDiccionario != null && btBrowDERSII._CodigosDiccionario.Count >= 4)
            {
                SeleccionFacturaDER(btBrowDERSII._CodigosDiccionario);
                Binding();
                if (_CambioDER != null)
                    _CambioDER();
            }
        }
        #endregion Métodos de Eventos

        #region Métodos privados
        private void SeleccionFacturaDER(Dictionary<string, object> tdictFactura)
        {
            // The lowercase key is tried first, then the uppercase one; if neither exists the
            // current number is kept.
            if (tdictFactura.ContainsKey("der"))
                _oDatosAdicionalesFactura._SIINumDER = Convert.ToString(tdictFactura["der"]).Trim();

            else if (tdictFactura.ContainsKey("DER"))
                _oDatosAdicionalesFactura._SIINumDER = Convert.ToString(tdictFactura["DER"]).Trim();

        }

        void EstadoControles()
        {
            txtDER.Enabled = !_ReadOnly;
            btBrowDERSII.Enabled = !_ReadOnly;
        }
        #endregion Métodos privados

        public void _DescargarDatos()
        {
            // Clears the number and re-binds so the box shows it empty. With no data object set,
            // only the binding call runs.
            if (_oDatosAdicionalesFactura != null) _oDatosAdicionalesFactura._SIINumDER = "";
            Binding();
        }

        public bool _Valid()
        {
            bool lValidado = true;
            string lCaption = "Modificación régimen viajeros ";
            string lCampo = "el número DER ";

            // Blank or whitespace-only counts as missing. _oDatosAdicionalesFactura must already
            // be set before this is called.
            if (string.IsNullOrWhiteSpace(_oDatosAdicionalesFactura._SIINumDER)) 
            {
                FUNCTIONS._MessageBox(TIPOOPERACION + " " + lCaption + NECESITAINFORMAR +" "+ lCampo + DATOSADI, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2, DialogResult.No);
                lValidado = false;   
            }

            return lValidado;
        }
    }
}
