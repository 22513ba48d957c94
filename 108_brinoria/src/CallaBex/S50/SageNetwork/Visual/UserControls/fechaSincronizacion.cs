/*
 * Wraps a date picker so a caller can read and set a synchronization date, and is told when the
 * user changes it. On Load the picker starts at the global "wd_periodoini" period date. Every
 * code-driven assignment detaches ValueChanged first, so only user edits raise
 * FechaSincronizacionCambiado. A date after today is rejected with a message and replaced by the
 * period date. Design-time checks keep the global lookup and event wiring out of the designer.
 */
using brinoria.functions;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
    [ExcludeFromCodeCoverage]
    public partial class fechaSincronizacion : UserControl
    {
        public fechaSincronizacion()
        {
            InitializeComponent();
            if (!IsInDesignMode())
            {
                this.Load += FechaSincronizacion_Load;
            }
        }
        private DateTime _dPeriodoIni
        {
            get
            {
                // DateTime.MinValue marks "not read yet", so the global variable is converted at
                // most once unless it converts to MinValue itself.
                if (_dPeriodoIniValue == DateTime.MinValue && !IsInDesignMode())
                {
                    try
                    {
                        _dPeriodoIniValue = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
                    }
                    catch
                    {
                        // A missing or unconvertible global value falls back to today instead of
                        // failing the Load.
                        _dPeriodoIniValue = DateTime.Today;
                    }
                }
                return _dPeriodoIniValue;
            }
        }
        private DateTime _dPeriodoIniValue = DateTime.MinValue;
        private DateTime FechaEnvio = DateTime.MinValue;
        private void FechaSincronizacion_Load(object sender, EventArgs e)
        {
            if (!IsInDesignMode() && ewdateFecha != null)
            {
                DateTime fechaPeriodo = this._dPeriodoIni;
                // The start value is set with the handler detached, so loading raises no
                // FechaSincronizacionCambiado.
                ewdateFecha.ValueChanged -= ewdateFecha_ValueChanged;
                ewdateFecha.Value = fechaPeriodo;
                FechaEnvio = fechaPeriodo;
                ewdateFecha.ValueChanged += ewdateFecha_ValueChanged;
            }
        }

        /// <summary>
        /// Hidden from serialization and the property grid so the designer never persists a date
        /// into InitializeComponent.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public DateTime _FechaEnvio { get => FechaEnvio;
            set
            {
                if (!IsInDesignMode())
                {
                    FechaEnvio = value;
                    if (ewdateFecha != null)
                    {
                        ewdateFecha.ValueChanged -= ewdateFecha_ValueChanged;
                        ewdateFecha.Value = value;
                        ewdateFecha.ValueChanged += ewdateFecha_ValueChanged;
                        ewdateFecha.Invalidate();
                        ewdateFecha.Update();
                    }
                }
                
            }
        }

        /// <summary>
        /// Evento que se produce en cuando la fecha de sincronización es cambiada
        /// </summary>
        public event EventHandler<string> FechaSincronizacionCambiado;

        /// <summary>
        /// Función que controla cuando la fecha de sincronización ha cambiado 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewdateFecha_ValueChanged(object sender, EventArgs e)
        {
            ///Miramos que la fecha de sincronización no sea superior a la fecha de sistema
            if (ewdateFecha.Value.Date > DateTime.Now.Date)
            {
                FUNCTIONS._MessageBox("La fecha indicada no es correcta. No se puede usar una fecha superior a la fecha de sistema " + DateTime.Now.ToShortDateString(), "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The reset assignment below runs with the handler still attached. It re-enters
                // this method with the period date, which raises the event once; this call then
                // raises it again.
                FechaEnvio = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
                ewdateFecha.Value = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
            }
            else
                FechaEnvio = ewdateFecha.Value;

            // The date is passed as text in the current culture's default DateTime format.
            this.FechaSincronizacionCambiado?.Invoke(this, Convert.ToString(this._FechaEnvio));
        }

        private bool IsInDesignMode()
        {
            // DesignMode is still false inside the constructor before the control is sited, so the
            // LicenseManager check covers that case.
            return this.DesignMode ||
                   System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime ||
                   (this.Site != null && this.Site.DesignMode);
        }

        /// <summary>
        /// Sets the value without raising FechaSincronizacionCambiado. In design mode the property
        /// setter skips, but the picker is still updated by the block below.
        /// </summary>
        public void EstablecerFecha(DateTime fecha)
        {
            this._FechaEnvio = fecha;
            if (ewdateFecha != null)
            {
                ewdateFecha.ValueChanged -= ewdateFecha_ValueChanged;
                ewdateFecha.Value = fecha;
                ewdateFecha.Invalidate();
                ewdateFecha.Update();
                ewdateFecha.Refresh();
                ewdateFecha.ValueChanged += ewdateFecha_ValueChanged;
            }
        }
    }
}
