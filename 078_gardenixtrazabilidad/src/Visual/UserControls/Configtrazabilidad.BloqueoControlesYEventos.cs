using gardenix.trazabilidad.Negocio.Clases;
using brinoria.@global;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.trazabilidad.Visual.UserControls
{
    /// <summary>
    /// Pestaña / control para configurar los parámetros generales del addon de trazabilidad.
    /// </summary>
    public partial class Configtrazabilidad : UserControl, ITabMante
    {

        #region _Negocio

        /// <summary>
        /// This forwards straight to the business object, so _Negocio must exist before the
        /// property is read or set. Every lock and binding method casts it to Empresa.
        /// </summary>
        public ewMante _ewMante
        {
            get
            {
                return _Negocio._ewMante;
            }
            set
            {
                _Negocio._ewMante = value;
            }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Inicializa los valores por defecto del control.
        /// </summary>
        private void _Inicializar()
        {
            // These two panels start hidden in every edition, not only the light one.
            this.ewpanelActivacionProduccionMultiple.Visible = false; ;
            this.ewpanelActivacionPrevistas.Visible = false;
            this.ewbtnCodificacion.Image = brinoria.images.Properties.Resources.info_16;

            // In the light edition, the whole generation tab is removed rather than hidden. Code
            // that later touches tabPageGeneracion still works on the control, but the user never
            // sees it.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                this.ewFlowGeneralPersonalizar.Visible = false;
                this.ewPanelImpresionAgrupada.Visible = false;
                this.ewpanelArticulosDefecto.Visible = false;
                this.ewpanelPresentarProcedencia.Visible = false;
                this.ewpanelUtilizarFormulas.Visible = false;

                this.ewtabtrazabilidad.TabPages.Remove(this.tabPageGeneracion);

                this.ewpanelAsignacionVenta.Visible = false;
                this.ewpanelAsignacionTraspaso.Visible = false;
                this.ewpanelAsignacionProduccion.Visible = false;
                this.ewpanelActivacionProduccionMultiple.Visible = false;
                this.ewpanelActivacionRendimiento.Visible = false;
                this.ewpanelActivacionPrevistas.Visible = false;
                this.ewpanelActivacionCapturaPeso.Visible = false;
                this.ewpanelActivacionCostesEspecificos.Visible = false;
                this.ewpanelActivacionConsumir.Visible = false;

                this.ewpanelOpcionesTipoRegulari.Visible = false;
                this.ewpanelDesactivarDepositos.Visible = false;
                this.ewpanelDesactivarProduccion.Visible = false;
                this.ewpanelDesactivarTransformacion.Visible = false;
            }

            // The tickets option is offered only when a point-of-sale module is present.
            this.ewchkDesactivarTickets.Visible = _lTieneTpv;
            this.ewchkUtilizarFormulas.Text = "Utilizar fórmulas en albaranes de producción y transformación";
        }

        /// <summary>
        /// Bloquea / Desbloquea los controles del tab General
        /// </summary>
        /// <param name="tlReadOnly">Indica si se quiere bloquear los controles del tab o no.</param>
        private void _BloquearControles_General(bool tlReadOnly)
        {
            this.ewtxtTitulo.ReadOnly = tlReadOnly;
            this.ewcmbOrden.Enabled = !tlReadOnly;
            this.ewcmbOrden.Enabled = !tlReadOnly;
            this.ewcmbAscDesc.Enabled = !tlReadOnly;
            this.ewchkImpresionAgrupada.Enabled = !tlReadOnly;
            this.ewchkArticulosDefecto.Enabled = !tlReadOnly;
            this.ewchkNoUtilizarCaducidad.Enabled = !tlReadOnly;
            this.ewchkPresentarProcedencia.Enabled = !tlReadOnly;
            this.ewchkUtilizarFormulas.Enabled = !tlReadOnly;
            this.ewchkFitosanitarios.Enabled = !tlReadOnly;
        }

        /// <summary>
        /// Bloquea / Desbloquea los controels del tab Generación
        /// </summary>
        /// <param name="tlReadOnly">Indica si se quiere bloquear los controles del tab o no.</param>
        private void _BloquearControles_Generacion(bool tlReadOnly)
        {
            this.ewchkCreacionCompra.Enabled = !tlReadOnly;
            this.ewchkCreacionProduccion.Enabled = !tlReadOnly;
            this.ewchkCreacionTransformacion.Enabled = !tlReadOnly;
            this.ewcmbCodificacion.Enabled = !tlReadOnly;
            this.ewtxtPrefijo.ReadOnly = tlReadOnly;
            this.spContador.Enabled = !tlReadOnly;
            // This runs after the loop that sets Enabled, because the coding mode overrides the
            // blanket unlock for the prefix and counter. Without it, a mode that forbids them
            // would leave them editable.
            this._Refrescar_Generacion();
        }

        /// <summary>
        /// Bloquea / Desbloquea los controles del tab parametrización
        /// </summary>
        /// <param name="tlReadOnly">Indica si se quiere bloquear los controles del tab o no.</param>
        private void _BloquearControles_Parametrizacion(bool tlReadOnly)
        {
            // Rendimiento and Previstas are gated by the stored multiple-production flag, not by
            // the on-screen check, so they follow whatever the config holds when locking runs.
            bool tlProdicuccionMultiple = ((Empresa)_ewMante)._LotesConfig._Produccion_Multiple; 

            // Asignación
            this.ewchkAsignacionVenta.Enabled = !tlReadOnly;
            this.ewchkAsignacionTraspaso.Enabled = !tlReadOnly;
            this.ewchkAsignacionProduccion.Enabled = !tlReadOnly;
            this.ewchkAsignacionTicket.Enabled = !tlReadOnly;
            this.ewchkAsignacionMostrar.Enabled = !tlReadOnly;
            this.ewchkAsignacionReasignacion.Enabled = !tlReadOnly;

            // Producción multiple
            _BloquearControles_Parametrizacion_ProduccionMultiple(tlReadOnly);

            // Rendimiento
            this.ewchkActivacionRendimiento.Enabled = !tlReadOnly && !tlProdicuccionMultiple;

            // Previstas
            this.ewchkActivacionPrevistas.Enabled = !tlReadOnly && !tlProdicuccionMultiple;

            // Captura de peso
            _BloquearControles_Parametrizacion_CapturaPeso(tlReadOnly);

            // Costes especificos
            this.ewchkActivacionCostesEspecificos.Enabled = !tlReadOnly;

            // EAN 128
            _BloquearControles_Parametrizacion_EAN128(tlReadOnly);

            // Consumir
            this.ewchkActivacionConsumir.Enabled = !tlReadOnly;

        }

        /// <summary>
        /// Bloquea / Desbloquea los controles del tab Stocks
        /// </summary>
        /// <param name="tlReadOnly">Indica si se quiere bloquear los controles del tab o no.</param>
        private void _BloquearControles_Stocks(bool tlReadOnly)
        {
            // Opciones
            this.ewchkOpcionesPermitir.Enabled = !tlReadOnly;
            this.ewchkOpcionesMermas.Enabled = !tlReadOnly;
            this.txtTipoRegulari.Enabled = !tlReadOnly;

            // Desactivar albaranes de stocks
            this.ewchkDesactivarAlbaven.Enabled = !tlReadOnly;
            this.ewchkDesactivarAlbacom.Enabled = !tlReadOnly;
            this.ewchkDesactivarAlbatras.Enabled = !tlReadOnly;
            this.ewchkDesactivarAlbare.Enabled = !tlReadOnly;

            // Desactivar depositos de stocks
            this.ewchkDesactivarDepoven.Enabled = !tlReadOnly;
            this.ewchkDesactivarDepocom.Enabled = !tlReadOnly;

            // Desactivar producción / transformación de stocks
            this.ewchkDesactivarProduccionEntrada.Enabled = !tlReadOnly;
            this.ewchkDesactivarProduccionSalida.Enabled = !tlReadOnly;
            this.ewchkDesactivarTransformacionEntrada.Enabled = !tlReadOnly;
            this.ewchkDesactivarTransformacionSalida.Enabled = !tlReadOnly;

            // Desactivar stocks iniciales
            this.ewchkDesactivarStockini.Enabled = !tlReadOnly;

            // Desactivar regularizaciones
            this.ewchkDesactivarRegulari.Enabled = !tlReadOnly;

            // Desactivar traspasos venta / compra
            this.ewchkDesactivarTraspasoVenta.Enabled = !tlReadOnly;
            this.ewchkDesactivarTraspasoCompra.Enabled = !tlReadOnly;

            // Desactivar tickets entrada / salida.
            this.ewchkDesactivarTickets.Enabled = !tlReadOnly;


        }

        /// <summary>
        /// Bloquea / Desbloquea los controles del tab Parametrizacion en una sección concreta, Producción multiple.
        /// </summary>
        /// <param name="tlReadOnly">Indica si se quiere bloquear los controles de dicha sección o no.</param>
        private void _BloquearControles_Parametrizacion_ProduccionMultiple(bool tlReadOnly)
        {
            this.ewchkActivacionProduccionMultiple.Enabled = !tlReadOnly;

            // The dependent check is disabled whenever its parent flag is off, whatever tlReadOnly
            // says. Unlocking the tab therefore never enables it on its own.
            if (!((Empresa)_ewMante)._LotesConfig._Produccion_Multiple)
            {
                this.ewchkActivacionNecesarias.Enabled = false;
            }
            else
            {
                this.ewchkActivacionNecesarias.Enabled = !tlReadOnly;
            }

            if (((Empresa)_ewMante)._LotesConfig._Produccion_Multiple)
            {
                this.ewchkActivacionRendimiento.Enabled = false;
            }
            else
            {
                this.ewchkActivacionRendimiento.Enabled = !tlReadOnly;
            }

            if (((Empresa)_ewMante)._LotesConfig._Produccion_Multiple)
            {
                this.ewchkActivacionPrevistas.Enabled = false;
            }
            else
            {
                this.ewchkActivacionPrevistas.Enabled = !tlReadOnly;
            }

        }

        /// <summary>
        /// Bloquea / Desbloquea los controles del tab Parametrizacion en una sección concreta, Captura de peso.
        /// </summary>
        /// <param name="tlReadOnly">Indica si se quiere bloquear los controles de dicha sección o no.</param>
        private void _BloquearControles_Parametrizacion_CapturaPeso(bool tlReadOnly)
        {
            this.ewchkActivacionCapturaPeso.Enabled = !tlReadOnly;

            // Label printing can only be edited when weight capture is active in the config.
            if (!((Empresa)_ewMante)._LotesConfig._Captura_Bascula)
            {
                this.ewchkActivacionImprimirEtiqueta.Enabled = false;
            }
            else
            {
                this.ewchkActivacionImprimirEtiqueta.Enabled = !tlReadOnly;
            }
        }

        /// <summary>
        /// Bloquea / Desbloquea los controles del tab Parametrizacion en una sección concreta, EAN.
        /// </summary>
        /// <param name="tlReadOnly">Indica si se quiere bloquear los controles de dicha sección o no.</param>
        private void _BloquearControles_Parametrizacion_EAN128(bool tlReadOnly)
        {

            this.ewchkActivacionEAN128.Enabled = !tlReadOnly;

            // Advanced EAN 128 can only be edited when EAN 128 is active in the config.
            if (!((Empresa)_ewMante)._LotesConfig._Ean128)
            {
                this.ewchkActivacionEAN128Avanzada.Enabled = false;
            }
            else
            {
                this.ewchkActivacionEAN128Avanzada.Enabled = !tlReadOnly;
            }

        }

        /// <summary>
        /// Event click sobre el boton para mostrar la ayuda sobre el tipo de codificación.
        /// </summary>
        /// <param name="sender">Objeto que provoca el evento.</param>
        /// <param name="e">Parametros del evento.</param>
        private void ewbtnCodificacion_Click(object sender, EventArgs e)
        {
            // The help page address is built by appending a fixed relative path to the global
            // downloads base, so the base is expected to end with a separator.
            brinoria.formul.Forms.frmInformativo frm = new brinoria.formul.Forms.frmInformativo(true)
            {
                _Web = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/tipoconstruccion.html"
            };
            frm._ShowDialog();
        }

        /// <summary>
        /// Event produce cuando cambia el selected index en el combo de codificacion.
        /// </summary>
        /// <param name="sender">Objeto que provoca el evento.</param>
        /// <param name="e">Parametros del evento.</param>
        private void ewcmbCodificacion_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._Refrescar_Generacion();
        }

        /// <summary>
        /// Actualiza la activación de los controles de prefijo y contador en función de la opción seleccionada en el desplegable de codificación.
        /// </summary>
        private void _Refrescar_Generacion()
        {

            // Index 1 allows both prefix and counter, index 3 only the counter, and index 2 or any
            // other index, including -1 with no selection, neither. Reordering the combo items
            // changes this mapping.
            switch (this.ewcmbCodificacion.SelectedIndex)
            {
                case 1:
                    this.ewtxtPrefijo.Enabled = !_lReadOnly;//No hay restricciones para especificar el prefijo
                    this.spContador.Enabled = !_lReadOnly;
                    break;

                case 2:
                    this.ewtxtPrefijo.Enabled = false;
                    this.spContador.Enabled = false;
                    break;

                case 3:
                    this.ewtxtPrefijo.Enabled = false;
                    this.spContador.Enabled = !_lReadOnly;
                    break;

                default:
                    this.ewtxtPrefijo.Enabled = false;
                    this.spContador.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Evento que se produce cuando cambia el estado del check de activación de EAN 128.
        /// </summary>
        /// <param name="sender">Objeto que provoca el evento.</param>
        /// <param name="e">Parametros del evento.</param>
        private void ewchkActivacionEAN128_CheckedChanged(object sender, EventArgs e)
        {

            ((Empresa)_ewMante)._LotesConfig._Ean128 = this.ewchkActivacionEAN128.Checked;

            // Solo permite checkear si no está en modo visualización.
            this.ewchkActivacionEAN128Avanzada.Enabled = this.ewchkActivacionEAN128.Checked && !_lReadOnly;

            if (!this.ewchkActivacionEAN128.Checked)
            {
                // The chained assignment clears the stored _EanAsis flag and the advanced check
                // together. Advanced EAN 128 can never stay true while plain EAN 128 is off.
                this.ewchkActivacionEAN128Avanzada.Checked = ((Empresa)_ewMante)._LotesConfig._EanAsis = false;
            }

            _Binding_Parametrizacion_EAN128();

        }

        /// <summary>
        /// Evento que se produce cuando cambia el estado del check de activación de producción multiple.
        /// </summary>
        /// <param name="sender">Objeto que provoca el evento.</param>
        /// <param name="e">Parametros del evento.</param>
        private void ewchkActivacionProduccionMultiple_CheckedChanged(object sender, EventArgs e)
        {
            ((Empresa)_ewMante)._LotesConfig._Produccion_Multiple = this.ewchkActivacionProduccionMultiple.Checked;

            // Solo permite checkear si no está en modo visualización.
            this.ewchkActivacionNecesarias.Enabled = this.ewchkActivacionProduccionMultiple.Checked && !_lReadOnly;
            // This tests Checked, not Enabled, so the "needed" option is cleared only when
            // multiple production is off, never merely because the control is read-only.
            if (!this.ewchkActivacionProduccionMultiple.Checked)
            {
                // Si la producción múltiple no está activa, aprovecho para deschecarlo ya que depende totalmente de la producción múltiple actual.
                this.ewchkActivacionNecesarias.Checked = ((Empresa)_ewMante)._LotesConfig._Asignacion_Necesarias = false;
            }

            // Yield and planned units are mutually exclusive with multiple production. Whenever
            // multiple production is checked, their stored values (_Mermas, _Unidades_Previstas)
            // are reset to false as well; read-only mode alone does not reset them.
            this.ewchkActivacionRendimiento.Enabled = (!this.ewchkActivacionProduccionMultiple.Checked) && !_lReadOnly;
            if (this.ewchkActivacionProduccionMultiple.Checked)
            {
                this.ewchkActivacionRendimiento.Checked = ((Empresa)_ewMante)._LotesConfig._Mermas = false;
            }

            this.ewchkActivacionPrevistas.Enabled = (!this.ewchkActivacionProduccionMultiple.Checked) && !_lReadOnly;
            if (this.ewchkActivacionProduccionMultiple.Checked)
            {
                this.ewchkActivacionPrevistas.Checked = ((Empresa)_ewMante)._LotesConfig._Unidades_Previstas = false;
            }

            // The rebinding runs after the stored values have been changed above, so the controls
            // reflect the corrected configuration.
            _Binding_Parametrizacion_ProduccionMultiple();
        }

        /// <summary>
        /// Event que se produce cuando se ha pulsado sobre el check de activación del peso automatico.
        /// </summary>
        /// <param name="sender">Objeto que provoca el evento.</param>
        /// <param name="e">Parametros del evento.</param>
        private void ewchkActivacionCapturaPeso_CheckedChanged(object sender, EventArgs e)
        {
            ((Empresa)_ewMante)._LotesConfig._Captura_Bascula = this.ewchkActivacionCapturaPeso.Checked;

            // Solo permite checkear si no está en modo visualización.
            this.ewchkActivacionImprimirEtiqueta.Enabled = this.ewchkActivacionCapturaPeso.Checked && !_lReadOnly;
            // This clears the label option on unchecking only. Being read-only alone does not
            // erase it, unlike the multiple-production handler.
            if (!this.ewchkActivacionCapturaPeso.Checked)
            {
                this.ewchkActivacionImprimirEtiqueta.Checked = ((Empresa)_ewMante)._LotesConfig._Etiqueta_Pesada = false;
            }

            _Binding_Parametrizacion_CapturaPeso();
        }

        /// <summary>
        /// Evento que se produce cuando se hace click sobre el checkBox de activacion de costes específicos.
        /// En caso de que se intente activar y no cumpla las condiciones para poder activarse deja los checkBox como estaba.
        /// </summary>
        /// <param name="sender">Objeto que provoca el evento.</param>
        /// <param name="e">Parametros del evento.</param>
        private void ewchkActivacionCostesEspecificos_Click(object sender, EventArgs e)
        {
            // Comprueba si se ha hecho click para activar la opción y que el control esté habilitado
            if (ewchkActivacionCostesEspecificos.Checked && this.ewchkActivacionCostesEspecificos.Enabled)
            {
                // No se puede activar si no es el último ejercicio en formato costes específicos
                if (_Negocio.ComprobarActivacionCostesEspecificos())
                {
                    FUNCTIONS._MessageBox("No se puede activar la opción Tratamiento de costes específicos, para poder activar la opción deberá hacerlo desde el último ejercicio existente.",
                            "Tratamiento de costes específicos",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button1,
                            null);

                    this.ewchkActivacionCostesEspecificos.Checked = false;
                    this.ewchkActivacionCostesEspecificos.Refresh();
                }
            }
        }

        /// <summary>
        /// Carga los parámetros del enlace con la tabla _LotesConfig y ajusta el estado de los checkboxes
        /// de captura de peso e imprimir etiqueta en caso de que la captura de peso esté activa.
        /// </summary>
        private void _Binding_Parametrizacion_CapturaPeso()
        {
            // Only the first binding is refreshed through index 0, so this assumes "Checked" is
            // the sole binding on the weight-capture check. Adding the binding only when it is
            // missing avoids a duplicate "Checked" binding, which Windows Forms rejects.
            if (this.ewchkActivacionCapturaPeso.DataBindings["Checked"] != null)
            {
                this.ewchkActivacionCapturaPeso.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewchkActivacionCapturaPeso.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Captura_Bascula", true);
            }

            // The label binding is cleared and rebuilt on every call, so repeated calls never
            // stack bindings on the same property.
            this.ewchkActivacionImprimirEtiqueta.DataBindings.Clear();
            this.ewchkActivacionImprimirEtiqueta.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Etiqueta_Pesada", true);

            // Label printing depends entirely on weight capture. With capture off, both the check
            // and the stored _Etiqueta_Pesada are forced to false, so no stale true survives in
            // the config.
            if (!((Empresa)_ewMante)._LotesConfig._Captura_Bascula)
            {
                this.ewchkActivacionImprimirEtiqueta.Checked = ((Empresa)_ewMante)._LotesConfig._Etiqueta_Pesada = false;
            }
        }

        /// <summary>
        /// Libera los recursos utilizados por el control.
        /// </summary>
        /// <param name="disposing">Indica si se deben liberar los recursos administrados.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here. Data bindings added at run time are
            // not cleared explicitly.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
