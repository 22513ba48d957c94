/*
 * Helpers for the bank feeds add-on. They write an encrypted company identifier into each group's
 * common-database variables, map account status text to a display colour, and read the working
 * environment and the API-calls flag from config.ini under the start path. They also judge the
 * add-on's install and licence state. ObtenerEstadoAddon reads a database flag and, when it is
 * true, asks _SubscripcionOkAddon and then ExistenCuentasConectadasSageBankFeeds.
 * EstadoCuentasConectadasBcOk weighs the licensed maximum against the connected count summed over
 * every group. With a debugger attached, the environment defaults to QA, the maximum is 10 and the
 * subscription counts as valid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using CallaBex.ERP.SEPA;
using Sage.DriveManagement.Interfaces;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using log4net;
using log4net.Appender;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.db;
namespace brinoria.functions
{
    public partial class SageBankFeeds
    {
        #region Funciones específicas transición a AuthService

        /// <summary>
        /// For each mapping, the banking-service company id is looked up in the dictionary, and
        /// that entry's CompanyIdAuthServiceEncrip is saved as 'wc_sbfcompany' into every common
        /// database in its BdComunesGrupo. The value written comes from the dictionary entry;
        /// authServiceIdComp only appears in the log line. Mappings whose id is not a key are
        /// skipped without any message. The method returns false with a message on null or empty
        /// input, on any failed save, or on an exception.
        /// </summary>
        [ExcludeFromCodeCoverage()]//Sin posibilidad de detectar excepciones que devuelvan false en ese caso
        private bool setVariable_NewCmpCodesAuthService(dynamic companyMappings, Dictionary<string, VariableCompanyBankingService> toDicCompaniesBankingService, out string messageError)
        {
            bool lbProcesoOk = true;
            messageError = string.Empty;

            if (companyMappings == null)
            {
                messageError = "companyMappings =  null, no se han recibido mappings de compañias para actualizar en COMUNES!VARIABLES de los grupos.";
                return false;
            }

            // companyMappings is dynamic, so Length is bound at runtime; an empty array returns
            // false here before any save is attempted.
            if (companyMappings.Length == 0)
            {
                messageError = "companyMappings.Length = 0, no se han recibido mappings de compañias para actualizar en COMUNES!VARIABLES de los grupos.";
                return false;
            }

            try
            {
                //Recorremos companyMappings
                string bankingServiceIdComp = string.Empty;
                string authServiceIdComp = string.Empty;

                foreach (var item in companyMappings)
                {
                    // Trimming lets an id such as " 123 " find the dictionary key "123".
                    bankingServiceIdComp = Convert.ToString(item.bankingServiceCompanyId).Trim();
                    authServiceIdComp = Convert.ToString(item.authServiceCompanyId).Trim();

                    _Loguear("Preparando actualización de 'wc_sbfcompany' para la compañía de banking service " + bankingServiceIdComp + " y compañia de auth service respectiva: " + authServiceIdComp);
                    VariableCompanyBankingService entryInDic;
                    if (toDicCompaniesBankingService.TryGetValue(bankingServiceIdComp, out entryInDic))
                    {
                        foreach (string strBdComunes in entryInDic.BdComunesGrupo)
                        {
                            _Loguear("Encontrado COMUNES destino: " + strBdComunes);
                            if (!EW_GLOBAL._SaveDbVariable("wc_sbfcompany", entryInDic.CompanyIdAuthServiceEncrip, "C", strBdComunes))
                            {
                                lbProcesoOk = false;
                                messageError = "No se pudo actualizar la variable 'wc_sbfcompany' con el nuevo companyId en Auth Service en la base de datos de comunes " + strBdComunes + ".";
                                _Loguear(messageError);
                                // A failed save does not stop the loop. lbProcesoOk stays false
                                // once any save fails, while messageError keeps the last failure.
                                continue;
                            }
                            //Si llegamos a este punto es que el valor cifrado de la companyAuthService ya ha sido almacenado en la variable 'wc_sbfcompany' de la base de datos de comunes correspondiente.
                            _Loguear("Actualizada variable 'wc_sbfcompany' en base de datos de comunes " + strBdComunes + " correctamente con el companyId en Auth Service: " + entryInDic.CompanyIdAuthServiceEncrip);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Saves already made before the exception stay in place; the exception is also
                // recorded through DB.Registrar_Error.
                lbProcesoOk = false;
                messageError = "No se pudieron almacenar las nuevas variables 'wc_sbfcompany' correspondientes a las nuevas compañías creadas en AuthService en los diferentes grupos de la instalación, se produjo una excepción: " + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
                DB.Registrar_Error(ex);
                _Loguear("Excepción en método setVariable_NewCmpCodesAuthService(), error: " + messageError);
            }

            return lbProcesoOk;
        }

        #endregion

        #region Obtenemos color según estado de cuenta conectada u open banking

        /// <summary>
        /// Compares the status text with the class constants by exact string equality. Any other
        /// text, null included, gets the light grey ARGB(240,240,240).
        /// </summary>
        public static Color ObtenerColorEstado(string tcEstado)
        {
            if (tcEstado == BANKACCOUNT_STATUSACTIVE_TEXT) { return Color.LightGreen; }
            if (tcEstado == BANKACCOUNT_STATUSAUTHREQUIRED_TEXT) { return Color.OrangeRed; }
            if (tcEstado == BANKACCOUNT_STATUSPENDING_TEXT) { return Color.LightSalmon; }
            if (tcEstado == BANKACCOUNT_STATUSCANCELLED_TEXT) { return Color.Gray; }
            return Color.FromArgb(240, 240, 240);
        }

        #endregion

        #region Método para Saber entorno de trabajo

        /// <summary>
        /// Reads the [BNKCLDENTORNO] entry of config.ini in the start path and maps QA, SND, PRE
        /// and PRO to environments, matching case-sensitively, so "pro" is not recognised. With a
        /// debugger attached, the default is QA and an unknown value keeps QA. Without one, a blank
        /// entry means PRODUCTION, but a non-blank unknown value leaves NOTESTABLISHED.
        /// </summary>
        public static EntornoTrabajo ObtenerEntornoTrabajo()
        {
            EntornoTrabajo liEntorno = EntornoTrabajo.NOTESTABLISHED;

            if (Debugger.IsAttached)
            {
                liEntorno = EntornoTrabajo.QA;
                String lcPathInicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
                if (!String.IsNullOrWhiteSpace(lcPathInicio))
                {
                    String lcEntornoConfigINI = FUNCTIONS.LeerConfigIni("[BNKCLDENTORNO]", lcPathInicio, "config.ini");
                    if (!String.IsNullOrWhiteSpace(lcEntornoConfigINI))
                    {
                        switch (lcEntornoConfigINI)
                        {
                            case "QA":
                                liEntorno = EntornoTrabajo.QA;
                                break;
                            case "SND":
                                liEntorno = EntornoTrabajo.SANDBOX;
                                break;
                            case "PRE":
                                liEntorno = EntornoTrabajo.PREPRODUCTION;
                                break;
                            case "PRO":
                                liEntorno = EntornoTrabajo.PRODUCTION;
                                break;
                        }
                    }

                }
            }
            else
            {
                // Unlike the debugger branch, the start path is passed to LeerConfigIni without
                // first checking it for blanks.
                String lcPathInicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
                String lcEntornoConfigINI = FUNCTIONS.LeerConfigIni("[BNKCLDENTORNO]", lcPathInicio, "config.ini");
                if (!String.IsNullOrWhiteSpace(lcEntornoConfigINI))
                {
                    switch (lcEntornoConfigINI)
                    {
                        case "QA":
                            liEntorno = EntornoTrabajo.QA;
                            break;
                        case "SND":
                            liEntorno = EntornoTrabajo.SANDBOX;
                            break;
                        case "PRE":
                            liEntorno = EntornoTrabajo.PREPRODUCTION;
                            break;
                        case "PRO":
                            liEntorno = EntornoTrabajo.PRODUCTION;
                            break;
                    }
                }
                else
                {
                    liEntorno = EntornoTrabajo.PRODUCTION;
                }
            }
            return liEntorno;
        }
        #endregion

        #region Métodos, comprobar estado links SBF y estatus identificador Jti

        /// <summary>
        /// A test licence returns InstaladoActivo without reading the database. Otherwise, a
        /// missing variable means NoInstalado and false means DesInstalado. True with a valid
        /// subscription gives InstaladoActivo. True without one gives
        /// InstaladoInactivoConCuentasConectadas when connected accounts exist, else NoInstalado. A
        /// stored value that Convert.ToBoolean cannot read throws out of the method.
        /// </summary>
        public static EstadoAddon ObtenerEstadoAddon()
        {
            EstadoAddon lcEstadoAddon = EstadoAddon.NoDeterminado;

            if (LICENCIAS._EsLicenciaParaPruebas)
            {
                return EstadoAddon.InstaladoActivo;
            }

            object toVal = null;
            EW_GLOBAL._GetDbVariable(SageBankFeeds.ADDON_VARNAME, ref toVal);

            if (toVal == null) { lcEstadoAddon = EstadoAddon.NoInstalado; }
            else if (Convert.ToBoolean(toVal))
            {
                if (_SubscripcionOkAddon())
                {
                    lcEstadoAddon = EstadoAddon.InstaladoActivo;
                }
                else
                {
                    // Only the boolean result decides the state; the returned count is not used.
                    int lnNumCuentasConectadas = 0;
                    lcEstadoAddon = ExistenCuentasConectadasSageBankFeeds(out lnNumCuentasConectadas) ? EstadoAddon.InstaladoInactivoConCuentasConectadas : EstadoAddon.NoInstalado;
                }
            }
            else { lcEstadoAddon = EstadoAddon.DesInstalado; }

            return lcEstadoAddon;
        }

        /// <summary>
        /// Runs one count query over every group path returned by _Obtener_Numero_Grupos and sums
        /// the per-group results. Rows count when bcconected is true and bcbnkaccid is not a blank
        /// space; for example, groups with 2 and 3 such rows give 5.
        /// </summary>
        public static int NumCuentasContactadasBC()
        {

            int lnBankFeedsConectadas = 0;

            List<string> lcPathsGroups = new List<string>();
            string lcDecryptKey = "";
            string lcMessageError;
            GrupoempTools._Obtener_Numero_Grupos(out lcDecryptKey, out lcMessageError, out lcPathsGroups);

            foreach (DB.ResultadoSQLExec qry in
                DB.SQLExec(
                        string.Format("select count(*) as conectadas from " +
                                        DB.SQLDatabase("gestion", "bancos") +
                                        " where bcconected=" + DB.SQLTrue() + " and bcbnkaccid != ' '")
                            , lcPathsGroups, false))
            {
                if (qry.Resultados != null && qry.Resultados != null)
                {
                    // count(*) always yields a single row, so row 0 holds the group's total.
                    lnBankFeedsConectadas += Convert.ToInt32(qry.Resultados.Rows[0]["conectadas"]);
                }
            }

            return lnBankFeedsConectadas;

        }

        /// <summary>
        /// The licensed limit is the add-on module's _Usuarios value, or 0 when the module is
        /// absent from the licence. A debugger or a test licence fixes it at 10.
        /// </summary>
        public static int MaximoNumCuentasConectadasBc()
        {
            if (Debugger.IsAttached || LICENCIAS._EsLicenciaParaPruebas) { return 10; }

            int lnMaximoCuentasConectadas = 0;

            if (LICENCIAS._Modulos.ContainsKey(ADDON_NAME))
            {
                lnMaximoCuentasConectadas = LICENCIAS._Modulos[ADDON_NAME]._Usuarios;
            }

            return lnMaximoCuentasConectadas;
        }

        /// <summary>
        /// A subscription is valid when the add-on module is licensed with more than zero users.
        /// Test licences are not checked here; ObtenerEstadoAddon handles them before calling this.
        /// </summary>
        public static bool _SubscripcionOkAddon()
        {
            if (Debugger.IsAttached) { return true; }

            bool blSubcritionOk = false;

            if (LICENCIAS._Modulos.ContainsKey(ADDON_NAME))
            {
                blSubcritionOk = LICENCIAS._Modulos[ADDON_NAME]._Usuarios > 0;
            }

            return blSubcritionOk;
        }

        /// <summary>
        /// The maximum and the total are returned through the out parameters so callers can show
        /// both beside the result.
        /// </summary>
        public static bool EstadoCuentasConectadasBcOk(out int lnMaximoCuentasConectables, out int lnTotalCuentasConectadasBc, bool tlConexion)
        {
            lnMaximoCuentasConectables = MaximoNumCuentasConectadasBc();
            lnTotalCuentasConectadasBc = NumCuentasContactadasBC();

            // When tlConexion is true, the total must be strictly below the maximum; otherwise it
            // may equal it. With a maximum of 5 and 5 connected, true gives false and false gives
            // true.
            return tlConexion ? lnTotalCuentasConectadasBc < lnMaximoCuentasConectables : lnTotalCuentasConectadasBc <= lnMaximoCuentasConectables;
        }

        /// <summary>
        /// Reads the add-on node from the licence and parses its from and to attributes with
        /// Convert.ToDateTime. It then requires today to fall inclusively between them and a
        /// properties/property node whose trimmed code equals PRODUCTPROPERTYID_SAGELIC. Every
        /// failure leaves the result false and explains itself in Error_Message. A missing
        /// attribute raises an exception whose message ends up there too. Error_Message is not
        /// cleared on success.
        /// </summary>
        public bool AddonSagelicOk()
        {
            bool lbAddonOk = false;
            DateTime ldFrom, ldTo;
            DateTime ldToday = DateTime.Today;

            try
            {
                System.Xml.XmlNode lonSageLicAddon = LICENCIAS._Obtener_Nodo_Addon(ADDON_NAME);

                if (lonSageLicAddon != null)
                {
                    // Determinamos fecha inicio y fin Addon en Sagelic.xml
                    ldFrom = Convert.ToDateTime(lonSageLicAddon.Attributes["from"].Value.ToString().Trim());
                    ldTo = Convert.ToDateTime(lonSageLicAddon.Attributes["to"].Value.ToString().Trim());

                    // Comprobamos que la fecha actual está en el rango de fecha inicio y fin de validez del Addon
                    if (ldToday >= ldFrom && ldToday <= ldTo)
                    {
                        // The loop stops at the first matching property; later properties are not
                        // read.
                        foreach (System.Xml.XmlNode lonProperty in lonSageLicAddon.SelectNodes("properties/property"))
                        {
                            // Comparamos el valor Productid del Addon con el del Valor del Addon BancoFeeds que indica el Producto
                            if (lonProperty.Attributes["code"].Value.ToString().Trim() == PRODUCTPROPERTYID_SAGELIC)
                            {
                                lbAddonOk = true;
                                break;
                            }
                        }

                        if (!lbAddonOk) { Error_Message = "No se ha encontrado el valor " + PRODUCTPROPERTYID_SAGELIC + " en la etiqueta 'code' de ninguno de los nodos de tipo 'property' del Addon de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'."; }
                    }
                    else { Error_Message = "El Addon de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' no se encuentra al corriente de subscripción, " + "fecha inicial " + ldFrom.ToString() + " fecha final " + ldTo.ToString(); }
                }
                else
                {
                    Error_Message = "No se ha podido detectar el nodo de subscripción del Addon de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' en el fichero sagelic.";
                }

            }
            catch (Exception err)
            {
                Error_Message = err.Message;
            }

            return lbAddonOk;
        }

        #endregion

        #region Comprobar si mostramos pestaña de llamadas API en ventana de Proceso PreInstalacion

        /// <summary>
        /// Returns true only when the [BNKCLDSHOWAPICALLS] entry in config.ini is exactly "SI",
        /// matched case-sensitively. Any other value, or a blank entry, gives false.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool ObtenerShowApiCalls()
        {
            bool blResultado = false;
            
            String lcPathInicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
            String lcEntorno = FUNCTIONS.LeerConfigIni("[BNKCLDSHOWAPICALLS]", lcPathInicio, "config.ini");
            if (!String.IsNullOrWhiteSpace(lcEntorno) && lcEntorno == "SI")
            {
                blResultado = true;
            }
            else
            {
                blResultado = false;
            }

            return blResultado;

        }

        #endregion
    }
}
