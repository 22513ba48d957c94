/*
 * Shows a dialog where the user picks a tariff and one of three ways to apply pending price
 * changes: update now, update automatically on a date, or save the changes and raise a
 * notification on a date. The constructor loads the tariff list into the combo. It pre-sets the
 * options from any pending change set of that tariff, either at once when only one tariff is
 * passed or whenever the combo code changes. Click handlers keep each related-tariffs checkbox
 * tied to its own option. The accept handler validates the input, asks for confirmation, fills the
 * public fields and returns DialogResult.OK; the caller reads those fields only after OK.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using brinoria.objetos;
using brinoria.articulo;
using brinoria.functions;
using brinoria.@global;
using brinoria.txtbox.UserControls;

using static brinoria.@global.EW_GLOBAL;

namespace brinoria.formul.Forms
{
    public partial class frmAcualizacionPvp : FormDialog
    {
        #region Variables

        // Public 
        public TipoActualicionPrecios _eTipoActualizacionPrecios;
        /// <summary>
        /// The date fields and related-tariff flags keep these defaults unless the option that uses
        /// them is accepted, so callers should read only the fields that match
        /// _eTipoActualizacionPrecios.
        /// </summary>
        public DateTime _ActuaEnFechaFecha = DateTime.Today;
        public DateTime _AvisoEnFecha = DateTime.Today;

        public Boolean _ActuaInmediataActuTariRela = false;
        public Boolean _ActuaEnFechaActuTariRela = false;

        /// <summary>
        /// Filled by the accept handler with the tariff code the caller must process; it is never
        /// left empty on OK.
        /// </summary>
        public String _TarifaActualizar = "";

        // Private
        private List<String> _lstTarifas = new List<String>();

        #endregion

        #region Constructores
        /// <summary>
        /// tlstTarifas must not be null, because its Count and items are read directly.
        /// </summary>
        public frmAcualizacionPvp( List<string> tlstTarifas, int tnArtSelec )
        {
            InitializeComponent();

            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarCrearTareaProgramada = false;
            this._MostrarGestionAccesos = true;
            this._Pantalla = "ACTUALIZACIONPVP";
            // Starts as None so that the form only closes with OK after the accept handler has
            // validated the input and received confirmation.
            this.DialogResult = DialogResult.None;

            if (!base.DesignMode)
            {
                // CONFIGURAMOS LA LISTA DE TARIFAS DISPONIBLES PARA CAMBIAR
                this._lstTarifas = tlstTarifas;
                // True only when more than one tariff is passed: with three tariffs it is true,
                // with one it is false.
                this.txtTarifa._Valor_Vacio = tlstTarifas.Count > 1;
                this.txtTarifa._ListaTarifas = tlstTarifas;
               

                // EVENTOS
                this.ewrdbActuPvp.Click += new EventHandler(this.ewrdbActuPvp_Click);
                // Setting Checked in code does not raise Click, so these handlers run only on user
                // clicks and not while cnfControlesSegunTarifa pre-sets the controls.
                this.ewrdbActuPvpFecha.Click += new EventHandler(this.ewrdbActuPvpFecha_Click);
                this.ewrdbGuardarPrecNotifFecha.Click += new EventHandler(this.ewrdbGuardarPrecNotifFecha_Click);
                this.ewchActuPvpTariRela.Click += new EventHandler(this.ewchActuPvpTariRela_Click);
                this.ewchActuPvpTariRelaFecha.Click += new EventHandler(this.ewchActuPvpTariRelaFecha_Click);

                // TOOLTIP
                this._ToolTip.SetToolTip(this.ewrdbActuPvp, "Actualizar inmediatamente los precios en los artículos.");
                this._ToolTip.SetToolTip(this.ewrdbActuPvpFecha, "Guardar temporalmente los cambios de precios realizados, y en una fecha " +
                                                                  Environment.NewLine + "determinada, actualizar automáticamente los precios en los artículos.");
                this._ToolTip.SetToolTip(this.ewrdbGuardarPrecNotifFecha, "Guardar temporalmente los cambios de precios realizados, y en una fecha determinada, avisar al " +
                                                                           Environment.NewLine + "usuario de que hay una actualización de precios programada para ese día con posibilidad de ejecutarla.");

                // With a single tariff, its pending settings are shown straight away. With several
                // tariffs, or none, the controls are set only once the user chooses a code in the
                // combo.
                if( tlstTarifas.Count == 1 )
                {
                    this.cnfControlesSegunTarifa(tlstTarifas[0]);
                }
                else
                { 
                    this.txtTarifa._Codigo_Cambiado += TxtTarifa_Codigo_Cambiado;
                }
            }
        }
        #endregion
        #region Métodos

        /// <summary>
        /// Sets the three options to match the pending price-change set stored for tcTarifa, if
        /// there is one. A blank code returns early and leaves the controls as they are.
        /// </summary>
        private void cnfControlesSegunTarifa( String tcTarifa )
        {
            if( string.IsNullOrWhiteSpace(tcTarifa) )
            {
                return;
            }

            Int32 lnProgramacion = 2;
            Boolean lbActualizarTariRelac = true;
            DateTime ldFecha = DateTime.Today;

            // An empty or blank set code means the tariff has no pending changes, and the else
            // branch marks that case with -1.
            string lcConjunto = FUNCTIONS._GetCodConjuntoCambiosPvp(tcTarifa);

            if( !string.IsNullOrWhiteSpace(lcConjunto) )
            {
                CambiosPvpPendientes cambiosPvpPendientes = new CambiosPvpPendientes(lcConjunto);

                lnProgramacion = cambiosPvpPendientes._Programacion;
                lbActualizarTariRelac = cambiosPvpPendientes._ActualizarTarifasRelacionadas;
                ldFecha = cambiosPvpPendientes._Fecha;
            }
            else
            {
                lnProgramacion = -1;
            }

            // Programacion 1 selects the scheduled automatic update with its stored date and
            // related-tariffs flag, and 2 selects save-and-notify with its date. Any other value,
            // including the -1 for no pending set, falls back to an immediate update with related
            // tariffs checked and both dates reset to today.
            if( lnProgramacion == 1 )
            {
                this.ewrdbActuPvp.Checked = false;
                this.ewchActuPvpTariRela.Checked = false;

                this.ewrdbActuPvpFecha.Checked = true;
                this.ewdtActuPvpFecha.Value = ldFecha;
                this.ewchActuPvpTariRelaFecha.Checked = lbActualizarTariRelac;

                this.ewrdbGuardarPrecNotifFecha.Checked = false;
            }
            else if( lnProgramacion == 2 )
            {
                this.ewrdbActuPvp.Checked = false;
                this.ewchActuPvpTariRela.Checked = false;
                this.ewrdbActuPvpFecha.Checked = false;
                this.ewchActuPvpTariRelaFecha.Checked = false;

                this.ewrdbGuardarPrecNotifFecha.Checked = true;
                this.ewdtGuardarPrecNotifFecha.Value = ldFecha;
            }
            else
            {
                this.ewrdbActuPvp.Checked = true;
                this.ewchActuPvpTariRela.Checked = true;
                this.ewrdbActuPvpFecha.Checked = false;
                this.ewchActuPvpTariRelaFecha.Checked = false;
                this.ewdtActuPvpFecha.Value = DateTime.Today;

                this.ewrdbGuardarPrecNotifFecha.Checked = false;
                this.ewdtGuardarPrecNotifFecha.Value = DateTime.Today;
            }
        }

        /// <summary>
        /// Fires when the combo code changes, so each newly chosen tariff shows its own pending
        /// programming.
        /// </summary>
        private void TxtTarifa_Codigo_Cambiado()
        {
            String lcTarifa = this.txtTarifa._Codigo;
            this.cnfControlesSegunTarifa(lcTarifa);
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Makes the related-tariffs box follow the immediate option and clears the box of the
        /// scheduled option, so only the box of the selected mode stays checked.
        /// </summary>
        private void ewrdbActuPvp_Click( object sender, EventArgs e )
        {
            ewradiobutton rdbActuPvp = (ewradiobutton)sender;

            // Se cambia y se pone check a Actualizar tarifas relacionadas
            this.ewchActuPvpTariRela.Checked = rdbActuPvp.Checked;
            // Se cambia y se quita el check a Actualizar tarifas relacionadas (fecha)
            if( rdbActuPvp.Checked )
            {
                this.ewchActuPvpTariRelaFecha.Checked = false;
            }
        }

        private void ewchActuPvpTariRela_Click( object sender, EventArgs e )
        {
            ewcheckbox chActuTarifasRelacionadas = (ewcheckbox)sender;

            // The click has already toggled the box, so inverting Checked afterwards undoes it
            // while the immediate option is off.
            if( this.ewrdbActuPvp.Checked == false )
            {
                this._MessageBox("No puede marcar esta opción sin estar activado 'Actualizar precios'.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                chActuTarifasRelacionadas.Checked = !chActuTarifasRelacionadas.Checked;
            }
        }

        /// <summary>
        /// Mirrors ewrdbActuPvp_Click for the scheduled option: its own related box follows the
        /// radio button and the immediate box is cleared.
        /// </summary>
        private void ewrdbActuPvpFecha_Click( object sender, EventArgs e )
        {
            ewradiobutton rdbActuPvpFecha = (ewradiobutton)sender;

            // Se cambia y se pone check a Actualizar tarifas relacionadas (fecha)
            this.ewchActuPvpTariRelaFecha.Checked = rdbActuPvpFecha.Checked;
            // Se cambia y se quita el check a Actualizar tarifas relacionadas
            if( rdbActuPvpFecha.Checked )
            {
                this.ewchActuPvpTariRela.Checked = false;
            }
        }

        private void ewchActuPvpTariRelaFecha_Click( object sender, EventArgs e )
        {
            ewcheckbox chActuTarifasRelacionadasFecha = (ewcheckbox)sender;

            // Undoes the toggle in the same way when the scheduled option is not selected.
            if( this.ewrdbActuPvpFecha.Checked == false )
            {
                this._MessageBox("No puede marcar esta opción sin estar activado 'Actualizar precios automáticamente el día'.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                chActuTarifasRelacionadasFecha.Checked = !chActuTarifasRelacionadasFecha.Checked;
            }
        }

        /// <summary>
        /// Save-and-notify has no related-tariffs setting, so both boxes are cleared.
        /// </summary>
        private void ewrdbGuardarPrecNotifFecha_Click( object sender, EventArgs e )
        {
            ewradiobutton rdbGuardarPrecAvisScheduleUser = (ewradiobutton)sender;

            this.ewchActuPvpTariRelaFecha.Checked = false;
            this.ewchActuPvpTariRela.Checked = false;
        }

        /// <summary>
        /// Each failed check sets DialogResult to None and returns, so the form stays open for the
        /// user to correct the input.
        /// </summary>
        private void btDocAceptar1_Click( object sender, EventArgs e )
        {
            if (!this.ewrdbActuPvp.Checked && !this.ewrdbActuPvpFecha.Checked && !this.ewrdbGuardarPrecNotifFecha.Checked)
            {
                this._MessageBox("Atención, debe seleccionar una de las opciones de actualización de precios.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.None;
                return;
            }

            // CONTROLES SOBRE LAS FECHAS INTRODUCIDAS
            if (this.ewrdbActuPvpFecha.Checked)
            {
                // Only the date part is compared, so today is accepted whatever the time. For
                // example, with today being 10/05 a picker value of 09/05 is rejected and 10/05
                // passes.
                if (this.ewdtActuPvpFecha.Value.Date < DateTime.Today.Date)
                {
                    this._MessageBox("La fecha programada para la actualización automática tiene que ser superior o igual a la fecha actual (" + DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate) + ").", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            if( this.ewrdbGuardarPrecNotifFecha.Checked )
            {
                // The same rule applies to the notification date, and it is checked only when that
                // option is selected.
                if( this.ewdtGuardarPrecNotifFecha.Value.Date < DateTime.Today.Date )
                {
                    this._MessageBox("La fecha programada para el aviso al usuario tiene que ser superior o igual a la fecha actual (" + DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate) + ").", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.DialogResult = DialogResult.None;
                    return;

                }
            }

            String lcTexto = "";
            // With a single tariff, an empty combo falls back to the only tariff in the list. With
            // several tariffs, the user must have picked a code.
            if (this._lstTarifas.Count == 1)
            {
                if (string.IsNullOrWhiteSpace(this.txtTarifa._Codigo))
                {
                    this._TarifaActualizar = this._lstTarifas[0];
                }
                else
                {
                    this._TarifaActualizar = this.txtTarifa._Codigo;
                }
            }
            else
            {
                this._TarifaActualizar = this.txtTarifa._Codigo;
            }

            // This also catches an empty tariff list when nothing has been chosen in the combo.
            if (string.IsNullOrEmpty(this._TarifaActualizar))
            {
                this._MessageBox("No ha seleccionado la tarifa sobre la que realizar el proceso.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.None;
                return;
            }

            // A PARTIR DE AQUI YA TENEMOS ALGUNA OPCION CHECK PARA APLICAR Y TENEMOS FECHAS CORRECTAS
            if (this.ewrdbActuPvp.Checked)
            {
                lcTexto = "¿Está seguro de actualizar inmediatamente los precios de los artículos seleccionados en la tarifa '" + this._TarifaActualizar + "'?";
                if (!this.ewchActuPvpTariRela.Checked)
                {
                    lcTexto = lcTexto + Environment.NewLine + Environment.NewLine + "No ha marcado 'Actualizar tarifas relacionadas' por lo que en caso de existir alguna tarifa dependiente, no se actualizará";
                }
            }

            if (this.ewrdbActuPvpFecha.Checked)
            {
                lcTexto = "¿Está seguro de programar la actualización de los precios de los artículos seleccionados en la tarifa '" + this._TarifaActualizar + "' para el día " + this.ewdtActuPvpFecha.Value.ToString(EW_GLOBAL._CustomFormatDate) + "?";
                if (!this.ewchActuPvpTariRelaFecha.Checked)
                {
                    lcTexto = lcTexto + Environment.NewLine + Environment.NewLine + "No ha marcado 'Actualizar tarifas relacionadas' por lo que en caso de existir alguna tarifa dependiente, no se actualizará";
                }
            }

            if( this.ewrdbGuardarPrecNotifFecha.Checked )
            {
                lcTexto = "¿Está seguro de guardar temporalmente las modificaciones de precios realizadas en los artículos seleccionados en la tarifa '" + this._TarifaActualizar + "', y generar una notificación para el día " + this.ewdtGuardarPrecNotifFecha.Value.ToString(EW_GLOBAL._CustomFormatDate) + " con la posibilidad de actualizar los precios en aquel momento ?";
            }

            // Answering No keeps the dialog open without storing anything, so the user can change
            // the options and accept again.
            if (this._MessageBox(lcTexto, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // SI EL OK HA SIDO DADO, PASAMOS A ALMACENAR LAS VARIABLES CORRESPONDIENTES
            if (this.ewrdbActuPvp.Checked)
            {
                this._eTipoActualizacionPrecios = TipoActualicionPrecios.ActualizacionInmediata;
                this._ActuaInmediataActuTariRela = this.ewchActuPvpTariRela.Checked;
            }
            else if (this.ewrdbActuPvpFecha.Checked)
            {
                this._eTipoActualizacionPrecios = TipoActualicionPrecios.ActualizacionEnFecha;
                this._ActuaEnFechaFecha = this.ewdtActuPvpFecha.Value;
                this._ActuaEnFechaActuTariRela = this.ewchActuPvpTariRelaFecha.Checked;
            }
            else if( this.ewrdbGuardarPrecNotifFecha.Checked )
            {
                this._eTipoActualizacionPrecios = TipoActualicionPrecios.GenerarNotificacionEnFecha;
                this._AvisoEnFecha = this.ewdtGuardarPrecNotifFecha.Value;
            }

            // Set last, after all checks pass and the user confirms, so an OK result always comes
            // with a filled mode and tariff.
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
