/*
 * Editing page for the general data of an amortization item: amortization type and method, the key
 * dates, the accounting and tax percentages with their amortized and pending totals, and the
 * write-off date and reason. The constructor that takes the maintenance object wires the events
 * and fills the combos, and the host then calls _Binding to link the controls to the Partidas
 * object and _BloquearControles to enable each control by record state and by whether any
 * accounting amount exists. Changing type or method resets the percentages. The write-off reason
 * is required only while a write-off date is set, and two helpers keep its error icon and balloon
 * in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using gardenix.amortiza.Negocio.Mantes;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using Unity;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.interficies;

namespace gardenix.amortiza.Visual.UserControls
{
    public partial class PartidasPaginaGeneral : PaginaManteBase, ITabMante
    {
        #region Campos Privados
        /// <summary>
        /// Error icon used only for the write-off reason control; _ValidaMotivoBaja sets and clears
        /// it.
        /// </summary>
        protected ewErrorProvider _oErrorProviderMotivoBaja = new ewErrorProvider();
        /// <summary>
        /// Balloon that shows the same write-off reason message next to the control for a few
        /// seconds.
        /// </summary>
        protected ewErrorToolTip _oErrorToolTip = new ewErrorToolTip();
        #endregion Fin Campos Privados

        #region Constructores

        public PartidasPaginaGeneral()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before events are
        /// attached or the combos are filled.
        /// </summary>
        public PartidasPaginaGeneral(ewMante toPartida, FormBase loForm = null) : this()
        {
            // In the designer no maintenance object is available, so wiring, state and combo items
            // are all skipped there.
            if (!DesignMode)
            {
                eventosControles();

                _ewMante = toPartida;
                _oForm = loForm;

                constructorVarios(); 
            }
        }

#endregion Fin Constructores

#region Funciones Privadas

        /// <summary>
        /// Item order is the stored value: both combos bind SelectedIndex, so "No amortizable" must
        /// stay at index 0 to match TipoAmortizacion.NoAmortizable. The method combo starts
        /// with a blank entry, so index 1 is Lineal.
        /// </summary>
        void constructorVarios()
        {
            cmbTipo.Items.Add("No amortizable");
            cmbTipo.Items.Add("Mensual");
            cmbTipo.Items.Add("Anual");

            cmbMetodo.Items.Add("");
            cmbMetodo.Items.Add("Lineal");
            cmbMetodo.Items.Add("Degresivo");
            cmbMetodo.Items.Add("Nº dígitos creciente");
            cmbMetodo.Items.Add("Nº dígitos decreciente");
        }

        protected override void eventosControles()
        {
            base.eventosControles();
            // The reason is validated only after the date control passes validation, so the check
            // sees a committed date rather than one still being typed.
            txtFechaBaja.Validated += TxtFechaBaja_Validated;

            txtMotivoBaja._Codigo_Cambiado += _ValidaMotivoBaja;
        }

        /// <summary>
        /// A date equal to the picker's MinDate means no write-off. In that case the reason is
        /// cleared and disabled, and an empty message removes any earlier error icon.
        /// </summary>
        void TxtFechaBaja_Validated(object sender, EventArgs e)
        {
            if (txtFechaBaja.Value != txtFechaBaja.MinDate)
            {
                txtMotivoBaja.Enabled = true;
                _ValidaMotivoBaja();
            }
            else
            {
                txtMotivoBaja._Codigo = "";
                txtMotivoBaja.Enabled = false;
                _SetErrorMotivoBaja(txtMotivoBaja, "");

            }
        }
        #endregion Fin Funciones Privadas

        #region Funciones Publicas
 

        /// <summary>
        /// Each control is enabled from its own rule. The type is enabled only while no accounting
        /// amount exists. The method follows only the editing state and ignores the read-only flag.
        /// The percentages need the linear method and a type index above 0, the one for "No
        /// amortizable". Start and entry dates need linear with zero accounted. The write-off date
        /// is closed for new records.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            cmbTipo.Enabled = (llReadOnlyPaginas == false && 
                ((Partidas)_ewMante)._Total_Contable == 0);

            cmbMetodo.Enabled = (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro);

            txtContablePorcentaje.Enabled = (llReadOnlyPaginas == false && 
                ((Partidas)_ewMante)._Metodo_Amortizacion == (short)gardenix.amortiza.Negocio.Clases.MetodoAmortizacion.Lineal && 
                ((Partidas)_ewMante)._Tipo_Amortizacion > 0);
            
            txtFiscalPorcentaje.Enabled = (llReadOnlyPaginas == false && 
                ((Partidas)_ewMante)._Metodo_Amortizacion == (short)gardenix.amortiza.Negocio.Clases.MetodoAmortizacion.Lineal && 
                ((Partidas)_ewMante)._Tipo_Amortizacion > 0);

            txtFechaInicio.Enabled = (llReadOnlyPaginas == false &&  
                ((Partidas)_ewMante)._Total_Contable == 0 && ((Partidas)_ewMante)._Metodo_Amortizacion == (short)gardenix.amortiza.Negocio.Clases.MetodoAmortizacion.Lineal);

            txtFechaAlta.Enabled = (llReadOnlyPaginas == false &&
                ((Partidas)_ewMante)._Total_Contable == 0 && ((Partidas)_ewMante)._Metodo_Amortizacion == (short)gardenix.amortiza.Negocio.Clases.MetodoAmortizacion.Lineal);

            txtFechaBaja.Enabled = (llReadOnlyPaginas == false && 
                (_ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo));

            // Final date, amortized and pending values are derived from the item and are never
            // typed in by the user.
            txtFechaFinal.Enabled = false;  //--> no es introducible!!
            ewtxtContableAmortizado.Enabled = false;
            ewtxtContablePendiente.Enabled = false;

            ewtxtFiscalAmortizado.Enabled = false;
            ewtxtFiscalPendiente.Enabled = false;

            // The notice about changing the tables through the options process shows only when the
            // page can be edited.
            ewlabelAviso.Visible = (llReadOnlyPaginas == false);
        }

        /// <summary>
        /// Links the controls to the Partidas properties. Dates are bound only outside the display
        /// state, and the totals are copied as formatted text, not bound, so they change only when
        /// this method runs again.
        /// </summary>
        public override void _Binding()
        {
            Partidas par = _ewMante as Partidas;

            bindearControlPropiedadMante(cmbTipo, _ewMante, "SelectedIndex", "_Tipo_Amortizacion");
            bindearControlPropiedadMante(cmbMetodo, _ewMante, "SelectedIndex", "_Metodo_Amortizacion");

            if (_ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                // A date picker that is not Checked shows no value, so each one is forced on
                // before its Text is bound.
                if (!txtFechaInicio.Checked)
                {
                    txtFechaInicio.Checked = true;
                }
                if (!txtFechaFinal.Checked)
                {
                    txtFechaFinal.Checked = true;
                }
                if (!txtFechaAlta.Checked)
                {
                    txtFechaAlta.Checked = true;
                }
                if (!txtFechaBaja.Checked)
                {
                    txtFechaBaja.Checked = true;
                }

                bindearControlPropiedadMante(txtFechaInicio, _ewMante, "Text", "_Fecha_Inicio_Amortizacion");
                // The start date also shows empty when the item has no code yet, even if a date is
                // stored.
                if (((Partidas)_ewMante)._Fecha_Inicio_Amortizacion == DateTime.MinValue || string.IsNullOrWhiteSpace(((Partidas)_ewMante)._Codigo))
                {
                    txtFechaInicio.SetCustomFormatEmpty();
                }
                else
                {
                    txtFechaInicio.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                }

                bindearControlPropiedadMante(txtFechaFinal, _ewMante, "Text", "_Fecha_Final_Amortizacion");
                if (((Partidas)_ewMante)._Fecha_Final_Amortizacion == DateTime.MinValue)
                {
                    txtFechaFinal.SetCustomFormatEmpty();
                }
                else
                {
                    txtFechaFinal.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                }

                bindearControlPropiedadMante(txtFechaAlta, _ewMante, "Text", "_Fecha");
                if (((Partidas)_ewMante)._Fecha == DateTime.MinValue)
                {
                    txtFechaAlta.SetCustomFormatEmpty();
                }
                else
                {
                    txtFechaAlta.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                }

                bindearControlPropiedadMante(txtFechaBaja, _ewMante, "Text", "_Fecha_Baja_Amortizacion");
                // The write-off date is checked against both null and MinValue, because either one
                // means no write-off.
                if (((Partidas)_ewMante)._Fecha_Baja_Amortizacion == null || ((Partidas)_ewMante)._Fecha_Baja_Amortizacion == DateTime.MinValue)
                {
                    txtFechaBaja.SetCustomFormatEmpty();
                }
                else
                {
                    txtFechaBaja.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                }
            }

            // Formatted with the amount mask, so 1234.5 shows in whatever decimal layout
            // _oMascaraImport defines.
            ewtxtContableAmortizado.Text = ((Partidas)_ewMante)._Total_Contable.ToString(_oMascaraImport._Mascara_Net);
            ewtxtContablePendiente.Text = ((Partidas)_ewMante)._Pendiente_Contable.ToString(_oMascaraImport._Mascara_Net);
            bindearControlPropiedadMante(txtContablePorcentaje, _ewMante, "Text", "_Porcentaje_Contable");

            ewtxtFiscalAmortizado.Text = ((Partidas)_ewMante)._Total_Fiscal.ToString(_oMascaraImport._Mascara_Net);
            ewtxtFiscalPendiente.Text = ((Partidas)_ewMante)._Pendiente_Fiscal.ToString(_oMascaraImport._Mascara_Net);
            bindearControlPropiedadMante(txtFiscalPorcentaje, _ewMante, "Text", "_Porcentaje_Fiscal");

            bindearControlPropiedadMante(txtMotivoBaja, _ewMante, "_Codigo", "_MotivoBaja");

            // Only in the display state does an existing write-off date enable the reason and show
            // an error if it is missing. In other states the reason starts disabled with no error.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                txtMotivoBaja.Enabled = par._Fecha_Baja_Amortizacion != null && par._Fecha_Baja_Amortizacion != DateTime.MinValue;
                _ValidaMotivoBaja();
            } else
            {
                txtMotivoBaja.Enabled = false;
                _oErrorProviderMotivoBaja.Clear();
            }

        }
        #endregion Fin Funciones Publicas

        #region Eventos

        /// <summary>
        /// Indexes 0 to 2 (blank, Lineal, Degresivo) take a percentage with two decimals. Indexes 3
        /// and 4, the two digit methods, take a whole number of years instead.
        /// </summary>
        void cmbMetodo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbMetodo.SelectedIndex <= 2)
            {
                ewlabelContablePorcentaje.Text = "Porcentaje:";
                ewlabelFiscalPorcentaje.Text = "Porcentaje:";

                txtContablePorcentaje.DecimalPlaces = 2;
                txtFiscalPorcentaje.DecimalPlaces = 2;
            } else
            {
                ewlabelContablePorcentaje.Text = "Años:";
                ewlabelFiscalPorcentaje.Text = "Años:";

                txtContablePorcentaje.DecimalPlaces = 0;
                txtFiscalPorcentaje.DecimalPlaces = 0;
                // While editing, switching to a digit method zeroes both values in the item and in
                // the controls. For example, a 12.50 percentage becomes 0 when "Nº dígitos
                // creciente" is chosen, so a percentage is not read as years.
                if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    ((Partidas)_ewMante)._Porcentaje_Contable = 0;
                    ((Partidas)_ewMante)._Porcentaje_Fiscal = 0;
                    txtContablePorcentaje.Value = 0;
                    txtFiscalPorcentaje.Value = 0;
                }
            }
        }

        void cmbTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only in the editing and display states. In both it may write zero into the
            // item's percentages.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                // Index 0 is the non-amortizable type. Its percentages are disabled and set to 0,
                // and any other type enables them again.
                if (cmbTipo.SelectedIndex == (int)gardenix.amortiza.Negocio.Clases.TipoAmortizacion.NoAmortizable)
                {
                    txtContablePorcentaje.Enabled = false;
                    txtFiscalPorcentaje.Enabled = false;
                    ((Partidas)_ewMante)._Porcentaje_Contable = 0;
                    ((Partidas)_ewMante)._Porcentaje_Fiscal = 0;
                    txtContablePorcentaje.Value = 0;
                    txtFiscalPorcentaje.Value = 0;
                }
                else
                {
                    txtContablePorcentaje.Enabled = true;
                    txtFiscalPorcentaje.Enabled = true;
                }
            }
        }

        #endregion Fin Eventos

        /// <summary>
        /// Does nothing while the reason control is disabled, so a record without a write-off date
        /// never gets the error.
        /// </summary>
        private void _ValidaMotivoBaja()
        {
            Partidas par = (Partidas)_ewMante;
            if (txtMotivoBaja.Enabled)
            {
                if (txtMotivoBaja.DataBindings.Count > 0)
                {
                    // Pushes the code the user just picked into _MotivoBaja at once, so the
                    // emptiness check below reads the current value and not the last committed
                    // one.
                    txtMotivoBaja.DataBindings[0].WriteValue();
                }
                // An error is raised only when a real write-off date exists and the reason is
                // empty. Any other case clears the icon.
                if (par._Fecha_Baja_Amortizacion is DateTime && par._Fecha_Baja_Amortizacion != DateTime.MinValue && String.IsNullOrEmpty(par._MotivoBaja))
                {
                    _SetErrorMotivoBaja(txtMotivoBaja, "Debe indicar el motivo de la baja");
                }
                else
                {
                    _oErrorProviderMotivoBaja.Clear();
                }
            }
        }

        private void _SetErrorMotivoBaja(Control toControl, string tcErrorMessage)
        {
            // The balloon pops up only when no error is already shown, so repeated validation of
            // the same missing reason does not reopen it each time.
            if (String.IsNullOrEmpty(_oErrorProviderMotivoBaja.GetError(txtMotivoBaja)))
            {
                this._oErrorToolTip.SetToolTip(toControl, tcErrorMessage);
                if (txtMotivoBaja.Visible)
                {
                    // Placed 2 pixels to the right of the control and 3 down, and closed after
                    // 5000 ms.
                    this._oErrorToolTip.Show(tcErrorMessage, txtMotivoBaja, new Point(txtMotivoBaja.Width + 2, 3), 5000);
                }
            }

            this._oErrorProviderMotivoBaja.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this._oErrorProviderMotivoBaja.SetIconAlignment(this.txtMotivoBaja, ErrorIconAlignment.MiddleLeft);
            // The icon is always updated, so calling this with an empty message clears a previous
            // error.
            this._oErrorProviderMotivoBaja.SetError(toControl, tcErrorMessage);
            this._oErrorProviderMotivoBaja.SetIconPadding(this.txtMotivoBaja, 5);
        }
    }
}
