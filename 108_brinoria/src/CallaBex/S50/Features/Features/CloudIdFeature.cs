/*
 * Defines the installable feature CLOUDID. Installing writes true to the global key wl_cloudid,
 * and uninstalling writes false. After either write, if a company is open, the company menu is
 * rebuilt, along with the user menu of the main form. _CanInstall requires .NET 4.8, a license
 * that is not a demo, and a license not in Baja Suscripción. The subscription is validated once
 * per instance and the expiry result is cached in two fields. _CanUninstall refuses once the
 * database shows any unified user for the current company group's installation id.
 */
using System;
using CallaBex.S50.Features.Features;
using sage._50;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using System.Data;
using System.Windows.Forms;

namespace CallaBex.S50.Features.Features
{
    public class CloudIdFeature : Feature
    {
        /// <summary>
        /// Expiry result copied from LICENCIAS during the first validation in _CanInstall; later
        /// calls read this cached value instead of validating again.
        /// </summary>
        bool _lLicenciaCaducada;

        /// <summary>
        /// Set after the first validation so that repeated _CanInstall calls on the same instance
        /// skip the synchronous download and reuse _lLicenciaCaducada.
        /// </summary>
        bool _lSagelicDescargado;

        public override string _Id
        {
            get
            {
                return "CLOUDID";
            }
        }

        public override string _Name
        {
            get
            {
                return "Unificar usuarios y Cuenta Sage";
            }
        }
        public override string _Version
        {
            get
            {
                return "50.7810.0";
            }
        }

        public override bool _CanBeUninstalled
        {
            get
            {
                return true;
            }
        }

        public override bool _CanUninstall()
        {
            // Uninstalling is blocked as soon as at least one UNIUSERS row exists for this
            // installation, with the reason left in _ErrorMessage.
            if (ExistenUsuariosUnificados())
            {
                this._ErrorMessage = "Ya se ha asociado una Cuenta Sage a algún usuario de la instalación por lo que no podemos desinstalar la característica 'Unificar usuarios y Cuenta Sage'";
                return false;
            }
            return true;
        }

        public override bool _Install()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wl_cloudid", true);

            if (EW_GLOBAL._Empresa != null) {
                EW_GLOBAL._Empresa._ReloadMenu50();

                // The form is late-bound through dynamic, so _ConfigurarMenuUsuario is resolved at
                // run time; the call is skipped when no open form has that name.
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
            EW_GLOBAL.ValorEnClave_VarGlob("wl_cloudid", false);

            if (EW_GLOBAL._Empresa != null)
            {
                EW_GLOBAL._Empresa._ReloadMenu50();

                dynamic frmPrincipal = Application.OpenForms["frmPrincipal"];
                if (frmPrincipal != null)
                {
                    frmPrincipal._ConfigurarMenuUsuario();
                }
            }
            return true;
        }

        public override bool _CanInstall()
        {
            // This is a string comparison: "4.7.2" sorts before "4.8" and is refused, while "4.8"
            // or "4.8.1" passes.
            if (string.Compare(ValidaFramework48.GetFrameworkVersion(), "4.8") < 0)
            {
                this._ErrorMessage = "Necesita tener instalada la versión 4.8 o superior de .NET Framework";
                return false;
            }

            // The license text is compared ignoring case, so any casing of **DEMO** counts, as
            // does a true wl_demo variable.
            if ((string.Compare(LICENCIAS._Licencia, "**DEMO**", true) == 0) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")))
            {   // No permitir activar modulo
                this._ErrorMessage = "No se puede instalar en modo Demo";
                return false;
            }

            // Si no está descargado el sagelic, hay que sincronizar la descarga
            if (!_lSagelicDescargado)
            {
                // The synchronous switch is turned on only around this validation and turned off
                // again before the result is used.
                LICENCIAS._DescargarSagelicSincronicamente = true;
                LICENCIAS._Validar_Licencia_Suscripcion(true);

                _lLicenciaCaducada = LICENCIAS._LicenciaCaducada;

                LICENCIAS._DescargarSagelicSincronicamente = false;
                _lSagelicDescargado = true;
            }

            // Si la fecha de baja suscripción es anterior a hoy, no se puede instalar
            if (_lLicenciaCaducada)
            {   // No permitir activar modulo
                this._ErrorMessage = "No se pueden instalar las características de Cuenta Sage ya que la licencia está en Baja Suscripción";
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

        public DateTime FechaActivacionCloudId()
        {
            // The time of day is dropped from the stored activation date; with no activation date
            // yet, today's date is returned.
            return _ActivatedDate.HasValue? _ActivatedDate.Value.Date : DateTime.Today;
        }

        public int DiasCarenciaCloudId()
        {
            return _LackDays;
        }

        private bool ExistenUsuariosUnificados()
        {
            // Reads IDSAGE50 from the GRUPOSEMP row whose CODIGO matches the trimmed current group
            // code, and uses it to count matching UNIUSERS rows.
            string sIdInstalacion = DB.SQLValor("GRUPOSEMP", "CODIGO", GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), "IDSAGE50", "ZALLAVIASYS").ToString();
            DataTable dt = new DataTable();
            DB.SQLExec(@" SELECT COUNT(*) AS TOTAL " +
                       @" FROM " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") +
                       @" WHERE IDSAGE50 = " + DB.SQLString(sIdInstalacion), ref dt);

            // A null table, no rows, or a TOTAL of zero all mean no unified users.
            if (dt != null && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["TOTAL"]) > 0)
                return true;

            return false;
        }
    }
}
