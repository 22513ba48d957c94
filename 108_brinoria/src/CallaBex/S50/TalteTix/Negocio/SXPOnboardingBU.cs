/*
 * Specialises the shared onboarding logic by building the key/value licence and subscription
 * payloads that the base class asks for. It also reconnects a company through SXPConnectorWizard
 * while relaying the wizard's reconnection messages to its own OnMostrarMensajeReconexion event. A
 * nested text-personalization class swaps in one link text for the connector wizard. The
 * parameterless constructor wires the current user, a new SXPOnboardingDA and the current company
 * group into the base.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using brinoria.functions;
using brinoria.usuario;
using CallaBex.S50.SageNetwork.Negocio;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using Newtonsoft.Json;
using System.Windows.Forms;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.TalteTix.DataAccess;
using brinoria.formul;
using System.Web;
using brinoria.@global;
using sage._50;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

namespace CallaBex.S50.TalteTix.Negocio
{
    internal class SXPOnboardingBU : SageNetworkOnboardingBU
    {
        #region Eventos
        internal delegate void MostrarMensajeReconexionEventHandler(string mensaje, MessageBoxIcon icono);
        /// <summary>
        /// Subscribers receive each reconnection message the wizard raises during
        /// ReconectarEmpresa, together with the icon to show.
        /// </summary>
        internal event MostrarMensajeReconexionEventHandler OnMostrarMensajeReconexion;
        #endregion

        #region Constructor
        internal SXPOnboardingBU() : this(Usuario._This, new DataAccess.SXPOnboardingDA(), new brinoria.ewbase.GrupoEmpresa(brinoria.functions.FUNCTIONS._Grupo_Actual())) { }

        internal SXPOnboardingBU(brinoria.usuario.IUsuario usuario, ISXPOnboardingDA onboardingDA, brinoria.ewbase.interficies.IGrupoEmpresa grupoEmpresa) :base(usuario, onboardingDA, grupoEmpresa)
        {
        }
        #endregion

        public override Dictionary<string,string> InfoLicense(string codigoEmpresa)
        {
            // Values come from global licence and version state. LicenceDataPayload is JSON built
            // by concatenation, e.g. an installation GUID g yields
            // {"installationId":"g","productPropertyId":"Usuarios"}. NetworkExpires formats
            // DateTime.MinValue, so it reads 01/01/0001 when the culture's date separator is a
            // slash.
            Dictionary<string, string> infoLicencia = new Dictionary<string, string>
            {
                {"Application", "callabex.50.accounts" },
                {"AppVersion", sage._50.VersionNumber._ObtenerVersionDelPrograma() },
                {"LicenceProvider",@"es.sls" },
                {"LicenceDataPayload", @"{""installationId"":"""+brinoria.ewbase.LICENCIAS._GuidInstalacion+ @""",""productPropertyId"":""Usuarios""}"},
                {"Product", "sage50ES"},
                {"ProductExpires",brinoria.ewbase.LICENCIAS._FechaExpiracion.ToString("yyyy-MM-dd") },
                {"ProductLicenseType", ObtenerLicenseType() },
                {"NetworkLicense","" },
                {"NetworkLicenseType","" },
                {"NetworkExpires",DateTime.MinValue.ToString("dd/MM/yyyy") }
            };
            return infoLicencia;

        }
        public override Dictionary<string, string> InfoSuscription(string codigoEmpresa)
        {
            // The same external id fills BackofficeId, ManagingAccountId and the prefix of
            // SuscriptionId; with id "X" and licence "L", SuscriptionId is "X-L".
            string externalId = this.ObtenerExternalId();

            Dictionary<string, string> infoSubs = new Dictionary<string, string>
            {
                { "BackofficeId",externalId },
                { "BackofficeSource","es.sls"},
                { "ManagingAccountId",externalId},
                { "SuscriptionId",externalId+"-"+brinoria.ewbase.LICENCIAS._Licencia},
                { "Origin","Sage 50 Spain"}
            };
            return infoSubs;
        }

        [ExcludeFromCodeCoverage]
        internal bool ReconectarEmpresa(string empresa, TipoOrigenReconexionServicios tipoOrigen = TipoOrigenReconexionServicios.Otros)
        {
            // The GUID comes from a fresh base-class instance with its default dependencies, not
            // from this instance's injected ones.
            SageNetworkOnboardingBU onboardingBU = new SageNetworkOnboardingBU();
            string guidSinOndemand = onboardingBU.ObtenerGUIDAplicacion(empresa);

            SXPConnectorWizard oWizard = new SXPConnectorWizard();
            oWizard.Reconectar = true;
            oWizard.TipoOrigenReconexion = tipoOrigen;
            // The handler is kept in a variable so that the same delegate can be removed after
            // Connect, leaving the wizard with no reference back to this object.
            SXPConnectorWizard.MostrarMensajeReconexionEventHandler wizardOnMostrarMensaje = (mensaje, icono) => OnMostrarMensajeReconexion?.Invoke(mensaje, icono);
            oWizard.OnMostrarMensajeReconexion += wizardOnMostrarMensaje;

            System.Exception exception;
            bool result=oWizard.Connect(empresa, false, guidSinOndemand, out exception);

            oWizard.OnMostrarMensajeReconexion -= wizardOnMostrarMensaje;
            return result;
        }

        public class TalteTixConnectorTextPersonalizationSage50 : DorneNoConnectorTextPersonalizationBaseSXS
        {
            public override string GetPersonalizedText(TextStringIDs baseTextID)
            {
                string result;
                // Only the security-center link text is replaced; every other ID falls through to
                // the base personalization.
                switch (baseTextID)
                {
                    case TextStringIDs.TXT_WIZARD_END_MASTER_linkTextUrlSageSecurityCenter:
                        result = "https://www.proveedor.example/privacidad/";
                        break;
                    default:
                        {
                            result = base.GetPersonalizedText(baseTextID);
                            break;
                        }
                }
                return result;
            }
        }
    }
}
