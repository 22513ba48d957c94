/*
 * Defines the EINVOICE feature, which is neither uninstallable nor manually installable.
 * _CanUninstall and _UnInstall both return false, and _UnInstall leaves wl_einvoice untouched.
 * Installing sets wl_einvoice to true and refreshes the company menu and the main form's user menu
 * when a company is open. _CanInstall first applies the framework, demo and cached
 * subscription-expiry checks. It then adds license-type rules built from the solution and the
 * wn_AsesorContable and wl_ConceptosFacturables variables.
 */
using System;
using CallaBex.S50.Features.Features;
using sage._50;
using brinoria.@global;
using System.Windows.Forms;
using brinoria.ewbase;

namespace CallaBex.S50.Features.Features
{
    public class EInvoiceFeature : Feature
    {
        /// <summary>
        /// Cached expiry result from the first validation in _CanInstall.
        /// </summary>
        bool _lLicenciaCaducada;

        /// <summary>
        /// Marks that the synchronous validation already ran for this instance, so later checks
        /// reuse _lLicenciaCaducada.
        /// </summary>
        bool _lSagelicDescargado;

        public override string _Id
        {
            get
            {
                return "EINVOICE";
            }
        }

        public override string _Name
        {
            get
            {
                return "Sage Connect";
            }
        }
        public override string _Version
        {
            get
            {
                return "50.7870.0";
            }
        }

        public override bool _CanBeUninstalled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Together with _CanBeUninstalled returning false, this leaves the feature with no manual
        /// install and no removal.
        /// </summary>
        public override bool _CanBeManuallyInstalled
        {
            get
            {
                return false;
            }
        }

        public override bool _CanUninstall()
        {
            // Refusal is unconditional; the message is set for the caller to show.
            this._ErrorMessage = "No se puede desinstalar el Sage Connect";
            return false;
        }

        public override bool _Install()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wl_einvoice", true);

            if (EW_GLOBAL._Empresa != null) {
                EW_GLOBAL._Empresa._ReloadMenu50();

                dynamic frmPrincipal = Application.OpenForms["frmPrincipal"];
                if (frmPrincipal != null)
                {
                    frmPrincipal._ConfigurarMenuUsuario();
                }
            }
            return true;
        }
        
        public override bool _UnInstall()
        {
            // Returns false without clearing wl_einvoice, so the installed flag stays as it was.
            return false;
        }

        public override bool _CanInstall()
        {
            if (string.Compare(ValidaFramework48.GetFrameworkVersion(), "4.8") < 0)
            {
                this._ErrorMessage = "Necesita tener instalada la versión 4.8 o superior de .NET Framework";
                return false;
            }

            if ((string.Compare(LICENCIAS._Licencia, "**DEMO**", true) == 0) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")))
            {   // No permitir activar modulo
                this._ErrorMessage = "No se puede instalar en modo Demo";
                return false;
            }

            // Si no está descargado el sagelic, hay que sincronizar la descarga
            if (!_lSagelicDescargado)
            {
                // Validation runs in synchronous download mode, which is switched off again before
                // the cached result is checked.
                LICENCIAS._DescargarSagelicSincronicamente = true;
                LICENCIAS._Validar_Licencia_Suscripcion(true);

                _lLicenciaCaducada = LICENCIAS._LicenciaCaducada;

                LICENCIAS._DescargarSagelicSincronicamente = false;
                _lSagelicDescargado = true;
            }

            // Si la fecha de baja suscripción es anterior a hoy, no se puede instalar
            if (_lLicenciaCaducada)
            {   // No permitir activar modulo
                this._ErrorMessage = "No se pueden instalar las características de eInvoice ya que la licencia está en Baja Suscripción";
                return false;
            }

            // Read as an integer; zero is treated as not an Asesor Contable and any positive value
            // as one.
            int nAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

            // SoloConta with wn_AsesorContable 0 is refused. A positive value with
            // wl_ConceptosFacturables false is refused for any solution. SoloConta with value 2
            // and billable concepts on passes, as does any other solution with value 0.
            if ((EW_GLOBAL._Solucion == (int)EW_GLOBAL.SolucionEs.SoloConta) && (nAsesorContable == 0))
            {   // No permitir activar modulo
                this._ErrorMessage = "No se pueden instalar las características de eInvoice ya que la licencia corresponde a un Solo Conta";
                return false;
            }
            else if ((nAsesorContable > 0) && (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables"))))
            {   // No permitir activar modulo
                this._ErrorMessage = "No se pueden instalar las características de eInvoice ya que la licencia corresponde a un Asesor Contable sin servicios facturables activo";
                return false;
            }

            return true;
        }

        public override string _NotificacionId
        {
            get
            {
                return "0";
            }
        }

        public DateTime FechaActivacionEInvoice()
        {
            // The stored activation date is returned without its time, or today when the feature
            // has no activation date.
            return _ActivatedDate.HasValue ? _ActivatedDate.Value.Date : DateTime.Today;
        }

        public int DiasCarenciaEInvoice()
        {
            return _LackDays;
        }
    }
}
