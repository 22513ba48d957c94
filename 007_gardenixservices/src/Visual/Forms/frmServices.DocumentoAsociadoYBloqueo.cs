/*
 * Fills the generated-document box and its year from the source that matches the generated
 * document type, builds the filter text that limits the serial and model lookups to the current
 * client and article, and locks or unlocks the form's controls. The lock state is recomputed from
 * three inputs: whether a document is loaded, the form and document read-only flags, and the
 * service's finished flag.
 */
using System;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.docsven;
using System.ComponentModel.DataAnnotations;
using brinoria.ewbase;

using brinoria.txtbox.UserControls;
using gardenix.services.Visual.UserControls;

namespace gardenix.services.Visual.Forms {
    public partial class frmServices : FormBaseDocumento {

        #region [ Documento asociado ]

        /// <summary>
        /// For a Factura or PresupuestoVenta the bindings are cleared and values are written
        /// directly. Any other type binds letter and number to Documento's _AlbaranLetra and
        /// _Albaran, reusing an existing binding through ReadValue rather than adding a second
        /// binding for the same property.
        /// </summary>
        private void _BindingDocumentoasociado() {
            if (services._TipoDocumentoGenerado() == eTipoDocumento.Factura) {
                this.txtAlbaranGenerado.DataBindings.Clear();
                // Only the number is written here, so after Clear the letter keeps whatever value
                // the control already had.
                this.txtAlbaranGenerado._Numero = Documento.numeroFactura();
            } else if (services._TipoDocumentoGenerado() == eTipoDocumento.PresupuestoVenta) {
                this.txtAlbaranGenerado.DataBindings.Clear();
                this.txtAlbaranGenerado._Letra = services._PresuvenLetra;
                this.txtAlbaranGenerado._Numero = services._Presuven;
            } else {
                if (this.txtAlbaranGenerado.DataBindings["_Letra"] != null)
                    this.txtAlbaranGenerado.DataBindings["_Letra"].ReadValue();
                else
                    this.txtAlbaranGenerado.DataBindings.Add("_Letra", Documento, "_AlbaranLetra", true);

                if (this.txtAlbaranGenerado.DataBindings["_Numero"] != null)
                    this.txtAlbaranGenerado.DataBindings["_Numero"].ReadValue();
                else
                    this.txtAlbaranGenerado.DataBindings.Add("_Numero", Documento, "_Albaran", true);

            }


            // The year follows the same rule: a PresupuestoVenta gets a fixed value, and every
            // other type is bound to _AlbaranEjercicio.
            if (services._TipoDocumentoGenerado() == eTipoDocumento.PresupuestoVenta) {
                this.ewtextboxEjercicioAlbaran.DataBindings.Clear();
                this.ewtextboxEjercicioAlbaran.Text = services._PresuvenEjer;
            } else {
                //Ejercicio del albaran
                if (this.ewtextboxEjercicioAlbaran.DataBindings["Text"] != null) {
                    this.ewtextboxEjercicioAlbaran.DataBindings[0].ReadValue();
                } else {
                    this.ewtextboxEjercicioAlbaran.DataBindings.Add("Text", Documento, "_AlbaranEjercicio", true);
                }
            }
        }


        #endregion 

        #region [ Métodos ]

        /// <summary>
        /// Rebuilds the filters just before the serial browser opens, so the list reflects the
        /// client and article currently on the document.
        /// </summary>
        private void TxtSerieArt1__Browser_Click_Before(ref bool tlOk)
        {
            this._EstableceFiltrosSeriesMontajes(Documento._Cliente, Documento._Articulo);
        }

        /// <summary>
        /// Example: client O'Neil and article A1 give the serial filter "BAJA = 'S'  AND CLIENTE =
        /// 'O''Neil'  AND ARTICULO = 'A1'". The model filter becomes the same client and article
        /// tests, each also accepting a blank value, joined by AND.
        /// </summary>
        private void _EstableceFiltrosSeriesMontajes(string tcCliente, string tcArticulo)
        {

            // Both conditions are reset first, so repeated calls never append to the text from an
            // earlier call.
            this.txtModelos1._Browser_Condicion = "";
            this.txtSerieArt1._Browser_Condicion = "BAJA = 'S' ";

            if (!string.IsNullOrWhiteSpace(tcCliente))
            {
                // Single quotes are doubled so the value stays inside its SQL string literal.
                string lcCliente = tcCliente.Replace("'", "''");
                this.txtSerieArt1._Browser_Condicion += " AND CLIENTE = '" + lcCliente + "' ";
                this.txtModelos1._Browser_Condicion += " ( CLIENTE = '" + lcCliente + "' OR RTRIM(CLIENTE) = '' )";
            }
            if (!string.IsNullOrWhiteSpace(tcArticulo))
            {
                string lcArticulo = tcArticulo.Replace("'", "''");
                this.txtSerieArt1._Browser_Condicion += " AND ARTICULO = '" + lcArticulo + "'";
                // The model condition is empty when no client was given, so AND is only added when
                // something precedes it.
                if (!string.IsNullOrEmpty(this.txtModelos1._Browser_Condicion))
                {
                    this.txtModelos1._Browser_Condicion += " AND ";
                }
                this.txtModelos1._Browser_Condicion += " (ARTICULO = '" + lcArticulo + "' OR RTRIM(ARTICULO) = '' ) ";
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        /// <summary>
        /// A new document is only started if saving the current one succeeds. The default series is
        /// then set on both the control and Documento so they agree.
        /// </summary>
        protected override void _Nuevo_Documento()
        {
            if (this.Save())
            {
                base._Nuevo_Documento();
                txtSerie._Codigo = Documento._LetraPorDefecto();
                Documento._Letra = txtSerie._Codigo;
                ewTabPrincipal.SelectedTab = ewTabPageGeneral;
            }
        }

        protected override void _Bloquear_Controles()
        {
            // valido is true when the document is flagged read-only, or when an ewMante document's
            // own check reports it as read-only.
            bool bloqueado,
                valido = _oDocumento._Solo_Lectura || (base._Documento is ewMante && ((ewMante)base._Documento)._Validar_Solo_Lectura());

            lbEnUso.Visible = lbEnUso.Enabled = _oDocumento._EnUso;

            // bloqueado is true when no document is loaded, the form is read-only, or valido
            // holds.
            bloqueado = base._EstadoDocumento != EstadosDocumento.HayDocumento || this._ReadOnly || valido;
            this.Refresh();

            // A finished service additionally locks its content even when the form itself is not
            // blocked.
            mantegridLinies._ReadOnly = bloqueado || services._Acabado;
            servicesserv_mat1._ReadOnly = bloqueado || services._Acabado;

            // The number box is the inverse of the lock: it is editable only while bloqueado is
            // true. The series locks as soon as a number is present.
            ewtextboxNumero.ReadOnly = !bloqueado;
            txtSerie._ReadOnly = !string.IsNullOrWhiteSpace(this.ewtextboxNumero.Text);

            txtFecha.Enabled = txtHora.Enabled = !bloqueado && !services._Acabado;

            this._Bloquear_Controles_Cliente();


            ewtextboxProblema.ReadOnly = bloqueado || services._Acabado;
            ewtextboxSolucion.ReadOnly = bloqueado || services._Acabado;
            txtTiposerv._ReadOnly = bloqueado || services._Acabado;
            txtEstadoserv._ReadOnly = bloqueado || services._Acabado;


            // The finished checkbox ignores _Acabado, so a finished service can still be unchecked
            // while the form is unblocked.
            ewcheckboxAcabado.Enabled = !bloqueado;
            ewtextboxTec_In._ReadOnly = bloqueado || services._Acabado;
            ewtextboxTec_Out._ReadOnly = bloqueado || services._Acabado;

            ewdatetimeFech_Garan.Enabled = !bloqueado;
            // Each hour picker is enabled only when its matching date holds a value.
            ewdatetimeHora_Garan.Enabled = !bloqueado && services._FechaGarantia.HasValue;
            ewdatetimeFech_Out.Enabled = !bloqueado && !services._Acabado;
            ewdatetimeHora_Out.Enabled = !bloqueado && !services._Acabado && services._FechaSalida.HasValue;
            // The end date works opposite to the output and planned dates: it is editable only
            // once the service is finished.
            ewdatetimeFech_End.Enabled = !bloqueado && services._Acabado;
            ewdatetimeHora_End.Enabled = !bloqueado && services._Acabado && services._FechaTerminado.HasValue;
            ewFechaPrevista.Enabled = !bloqueado && !services._Acabado;
            ewHoraPrevista.Enabled = !bloqueado && !services._Acabado && services._FechaPrevista.HasValue;

            txtproblema1._ReadOnly = bloqueado || services._Acabado;
            txtsolucion1._ReadOnly = bloqueado || services._Acabado;
            txtSerieArt1._ReadOnly = bloqueado || services._Acabado;
            txtModelos1._ReadOnly = bloqueado || services._Acabado;
            txtObra._ReadOnly = bloqueado || services._Acabado;
            txtArticulo1._ReadOnly = bloqueado || services._Acabado;
            ewCamposAdicionales1._ReadOnly = bloqueado || services._Acabado;
            ewBultos.Enabled = !bloqueado && !services._Acabado;

            this._Bloquear_Controles_Datos_envio();
        }

        #endregion
    }
}
