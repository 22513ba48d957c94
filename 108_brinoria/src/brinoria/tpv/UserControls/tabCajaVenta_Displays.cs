/*
 * Lets the user edit the customer-display texts and the connections for the cash drawer and
 * display, all held in one ewMante object. The constructor stores the ewMante, and _Binding then
 * binds five text boxes and two cmbConexion controls to its properties. _BloquearControles
 * switches all seven controls between editable and read-only together. Entering the page reloads
 * the ewMante unless a record is being edited or created. The observer methods accept
 * notifications and do nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.tpv.UserControls
{
    public partial class tabCajaVenta_Displays : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
                                    , System.IObserver<brinoria.tpv.Forms.CambiosPgDisplays>, System.IObserver<brinoria.tpv.Forms.RealizarAccionEnPagina>
    {
        /// <summary>
        /// Empty: CambiosPgDisplays notifications are received but cause no change here.
        /// </summary>
        public void OnNext(brinoria.tpv.Forms.CambiosPgDisplays toCambiosPgDisplays)
        {
        }

        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        public void OnNext(brinoria.tpv.Forms.RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
        }

        /// <summary>
        /// The getter creates an ewMante when the field is null, so bindings never target null even
        /// if the constructor was given null.
        /// </summary>
        public brinoria.ewbase.ewMante _ewMante
        {
            get
            {

                if (_oewMante == null)
                {
                    _oewMante = new ewbase.ewMante();
                }
                return _oewMante;
            }
            set
            {
                _oewMante = value;
            }
        }
        /// <summary>
        /// This instance stays in use in design mode, because the constructor only replaces it at
        /// run time.
        /// </summary>
        private ewbase.ewMante _oewMante = new ewbase.ewMante();

        public tabCajaVenta_Displays(brinoria.ewbase.ewMante toMante, formul.FormBase toForm = null)
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                _oewMante = toMante;
                _oForm = toForm;
            }

        }

        /// <summary>
        /// The first call adds the bindings with formatting enabled. Later calls only re-read the
        /// source values, so calling this again never binds the same property twice.
        /// </summary>
        public override void _Binding()
        {
            #region Binding
            // Index 0 is read because Text is the only binding this method adds to each text box.
            if (txtDisplayNuevoCli.DataBindings["Text"] != null)
                txtDisplayNuevoCli.DataBindings[0].ReadValue();
            else txtDisplayNuevoCli.DataBindings.Add("Text", _ewMante, "_Display_NuevoCliente", true);

            if (txtDisplayTotal.DataBindings["Text"] != null)
                txtDisplayTotal.DataBindings[0].ReadValue();
            else txtDisplayTotal.DataBindings.Add("Text", _ewMante, "_Display_Total", true);

            if (txtDisplayCambio.DataBindings["Text"] != null)
                txtDisplayCambio.DataBindings[0].ReadValue();
            else txtDisplayCambio.DataBindings.Add("Text", _ewMante, "_Display_Cambio", true);

            if (txtDisplayEntrega.DataBindings["Text"] != null)
                txtDisplayEntrega.DataBindings[0].ReadValue();
            else txtDisplayEntrega.DataBindings.Add("Text", _ewMante, "_Display_Entrega", true);

            if (txtDisplayImporte.DataBindings["Text"] != null)
                txtDisplayImporte.DataBindings[0].ReadValue();
            else txtDisplayImporte.DataBindings.Add("Text", _ewMante, "_Display_Importe", true);

            // A Count check is enough here because both bindings are always added together in the
            // else branch.
            if (cmbConexionCajon.DataBindings.Count > 0)
            {
                cmbConexionCajon.DataBindings["_TipoConexion"].ReadValue();
                cmbConexionCajon.DataBindings["_NombreImpresora"].ReadValue();
            }
            else
            {
                cmbConexionCajon.DataBindings.Add("_TipoConexion", this._ewMante, "_PCaja", true);
                // With ControlUpdateMode.Never, source changes do not update the control on their
                // own. Only the ReadValue calls above copy _PCaja into it.
                cmbConexionCajon.DataBindings["_TipoConexion"].ControlUpdateMode = ControlUpdateMode.Never;

                cmbConexionCajon.DataBindings.Add("_NombreImpresora", this._ewMante, "_NomPCaja", true);
                cmbConexionCajon.DataBindings["_NombreImpresora"].ControlUpdateMode = ControlUpdateMode.Never;
            }

            if (cmbConexionDisplay.DataBindings.Count > 0)
            {
                cmbConexionDisplay.DataBindings["_TipoConexion"].ReadValue();
                cmbConexionDisplay.DataBindings["_NombreImpresora"].ReadValue();
            }
            else
            {
                cmbConexionDisplay.DataBindings.Add("_TipoConexion", this._ewMante, "_PDisplay", true);
                cmbConexionDisplay.DataBindings["_TipoConexion"].ControlUpdateMode = ControlUpdateMode.Never;

                cmbConexionDisplay.DataBindings.Add("_NombreImpresora", this._ewMante, "_NomPDisplay", true);
                cmbConexionDisplay.DataBindings["_NombreImpresora"].ControlUpdateMode = ControlUpdateMode.Never;
            }

            #endregion
        }

        public override void _BloquearControles(bool tlReadOnly)
        {

            // The chained assignment gives all seven controls the same flag, so none can be left
            // out of sync.
            cmbConexionCajon._ReadOnly = cmbConexionDisplay._ReadOnly = txtDisplayNuevoCli.ReadOnly = txtDisplayTotal.ReadOnly = txtDisplayCambio.ReadOnly =
            txtDisplayEntrega.ReadOnly = txtDisplayImporte.ReadOnly = tlReadOnly;
        }

        private void tabCajaVenta_Displays_Enter(object sender, EventArgs e)
        {
            // While editing or entering a new record, skipping _Refresh keeps the unsaved values.
            // In any other state the data is reloaded from its source.
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro ||
                _ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                //no es necesario el refresh, nunca se tiene que haber perdido esta info (_PCaja, _PDisplays)
            }
            else
            {
                _ewMante._Refresh();
            }
        }
    }
}
