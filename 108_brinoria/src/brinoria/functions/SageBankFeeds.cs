/*
 * Connects the application to an external bank-feed component library. The constructor checks that
 * the required DLLs and the WebView2 files sit under the versioned start-up folder, and deletes
 * obsolete libraries from the server and work folders. It then loads the component assembly by
 * path and finally calls CrearManagerSageBankFeeds. The class also saves and reads the
 * organization, company and administrator email settings as database variables through EW_GLOBAL.
 * Organization and company values are AES-encrypted on save and decrypted on read, while the email
 * is kept as plain text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Microsoft.VisualBasic;
using System.Diagnostics;
using Newtonsoft.Json;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Data.SqlClient;
using System.Reflection;
using brinoria.ewbase;
using static brinoria.functions.Clases.Criptografia;


namespace brinoria.functions
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class SageBankFeeds
    {
        /// <summary>
        /// Constantes
        /// </summary>

        // Valores de status de la cuenta bancaria
        public const string BANKACCOUNT_STATUSACTIVE_TEXT = "active";
        public const string BANKACCOUNT_STATUSPENDING_TEXT = "pending";
        public const string BANKACCOUNT_STATUSAUTHREQUIRED_TEXT = "authRequired";
        public const string BANKACCOUNT_STATUSCANCELLED_TEXT = "cancelled";
        public const string BANKACCOUNT_STATUSVERIFYINGAUTH_TEXT = "verifyingAuth";

        /// <summary>
        /// Objeto del gestor de los datos en BC
        /// </summary>
        public dynamic ManagerSageBankFeeds;

        /// <summary>
        /// Set only by the constructor, always ending in a backslash, so a file name can be
        /// appended directly, as in the LoadFrom call.
        /// </summary>
        [DefaultValue("")]
        private string BankingCloudComponentsPath { get; set; }

        /// <summary>
        /// DefaultValue only adds designer metadata and assigns nothing, so this property starts as
        /// null until code sets it.
        /// </summary>
        [DefaultValue("")]
        public string Error_Message { get; set; }

        /// <summary>
        /// As with Error_Message, the attribute does not initialize the property, which starts at
        /// the enum's zero value.
        /// </summary>
        [DefaultValue(EntornoTrabajo.NOTESTABLISHED)]
        public EntornoTrabajo Entorno { get; set; }

        /// <summary>
        /// The setter trims and delegates to SetOrganizationID, whose boolean result is dropped. A
        /// null value throws NullReferenceException at Trim. The getter trims the decrypted value,
        /// so an all-whitespace stored value comes back as "".
        /// </summary>
        public string OrganizationID { set { string value2 = value; value2 = value2.Trim(); SetOrganizationID(value2); } get { return GetOrganizationID().Trim(); } }
        /// <summary>
        /// Unlike OrganizationID, the getter returns GetCompanyID's result without trimming it
        /// again. Assigning null throws at Trim before anything is saved.
        /// </summary>
        public string CompanyID { set { string value2 = value; value2 = value2.Trim(); SetCompanyID(value2); } get { return GetCompanyID(); } }
        /// <summary>
        /// The setter's trim is the only normalization on write, because SetEmailAdmin saves the
        /// text as given. A null value throws at Trim.
        /// </summary>
        public string EmailAdmin { set { string value2 = value; value2 = value2.Trim(); SetEmailAdmin(value2); } get { return GetEmailAdmin(); } }

        /// <summary>
        /// Holds the component DLL loaded in the constructor. Assembly.LoadFrom throws if the file
        /// is missing, so a constructed instance always has it set.
        /// </summary>
        private Assembly bcEsEnsamblado { get; set; }

        /// <summary>
        /// ORGANIZATION_VARNAME and EMAILADMIN_VARNAME are read and written under the group-scoped
        /// "COMU" user. COMPANY_VARNAME uses an empty user name. SIGNINGKEY_VARNAME is not used by
        /// any method shown here.
        /// </summary>
        public string ORGANIZATION_VARNAME = "wc_sbforganization";
        public string COMPANY_VARNAME = "wc_sbfcompany";
        public string SIGNINGKEY_VARNAME = "wc_sbfsigningkey";
        public string EMAILADMIN_VARNAME = "wc_sbfemailadmin";
        /// <summary>
        /// A single instance shared by the encrypt and decrypt calls, which all pass the same key
        /// text so that values written by the setters can be read back by the getters.
        /// </summary>
        private brinoria.functions.Clases.Criptografia oCripto = new brinoria.functions.Clases.Criptografia();//Encriptar datos

        public SageBankFeeds()
        {
            // Convert.ToString turns a null variable into "". That empty string would then make
            // the Substring call below throw ArgumentOutOfRangeException, because its start index
            // becomes -1.
            string strPathInicio = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_pathinicio"));
            // Ensures a trailing backslash so the path has one form before it is resolved. For
            // example, "D:\App" becomes "D:\App\".
            if(strPathInicio.Substring(strPathInicio.Length-1,1) != "\\")
            {
                strPathInicio += "\\";
            }

            string strPathBcCommon = "";

            // Outside a debugger, the library check and clean-up run before the versioned path is
            // resolved. Under a debugger both are skipped and a fixed development build folder is
            // used instead.
            if (Debugger.IsAttached == false)
            {
                //Verificamos que las librerías están en su sitio
                VerificarLibreriasBankingCloud();

                // Resolves the versioned installation folder from the start-up path. Path.Combine
                // then appends "BankingCloud\", adding a separator only if the resolved folder
                // lacks one.
                strPathBcCommon = sage._50.VersionNumber.DirectoryFullNameVersion(strPathInicio.Trim());
                strPathBcCommon = Path.Combine(strPathBcCommon, "BankingCloud\\");

                BankingCloudComponentsPath = strPathBcCommon;
            }
            else
            {
                //En fase de desarrollo no se realiza ninguna copia
                strPathBcCommon = @"C:\Dev\Github\Sage\CallaBex.BankingCloud\src\CallaBex.BankingCloud\bin\Debug\";
                BankingCloudComponentsPath = strPathBcCommon;
            }
            // Loads the component DLL by full path. A missing or unloadable file throws here and
            // aborts construction, even after VerificarLibreriasBankingCloud has shown its
            // messages, because that method's result is not checked.
            bcEsEnsamblado = System.Reflection.Assembly.LoadFrom(BankingCloudComponentsPath + "CallaBex.BankingCloud.dll");

            // Called last, once BankingCloudComponentsPath and bcEsEnsamblado have both been set.
            CrearManagerSageBankFeeds();
        }

        /// <summary>
        /// Método para verificar si en el PATH_INICIO están las librerías necesarias para el Banking Cloud
        /// </summary>
        /// <returns>Verdadero o Falso para indicar si están o no las librerías necesarias para el funcionamiento de la Comunicación Bancaria</returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool VerificarLibreriasBankingCloud()
        {
            //Verificamos que las siguientes librerias están en el PATH_INICIO
            bool blnLibrariasKO = true;
            // Returns true only when every required file and the runtimes folder exist. Each
            // missing item shows its own error dialog and sets the result to false. A wrong DLL
            // version shows a dialog but leaves the result unchanged. The method then deletes
            // obsolete files in both the server and the work folders.
            string pathinicio = string.Empty;
            string targetDir = string.Empty;

            //Partiendo que el PATH_INICIO tiene el mismo formato que Sage.Sage50.Product.hazziv.general.xxx\
            pathinicio = sage._50.VersionNumber.DirectoryFullNameVersion((Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_pathinicio"))).Trim()) + "\\";
            // Both version checks and the first file list look in the "BankingCloud\" subfolder of
            // the versioned start-up folder.
            targetDir = System.IO.Path.Combine(pathinicio, "BankingCloud\\");

            List<string> oLibrarias = new List<string>();
            // File.Exists is case-insensitive on Windows file systems, so these lower-case names
            // also match files that have mixed-case names.
            oLibrarias.Add("sage.bankingcloud.client.dll");
            oLibrarias.Add("sage.bankingcloud.common.dll");
            oLibrarias.Add("callabex.bankingcloud.dll");
            oLibrarias.Add("sage.core48.bankfeeds.10.dll");
            oLibrarias.Add("sage.core48.browser.10.dll");

            foreach (var Libreria in oLibrarias)
            {
                if (System.IO.File.Exists(targetDir + Libreria) == false)
                {
                    blnLibrariasKO = false;
                    FUNCTIONS._MessageBox("La librería " + Libreria + " no se encuentra en la ruta " + targetDir 
                        + Environment.NewLine + Environment.NewLine 
                        + "Para garantizar el funcionamiento adecuado de la Comunicación bancaria, es imprescindible la existencia de esta librería en dicha carpeta. Hasta que no se copie la librería en la carpeta, no será posible utilizar las funcionalidades asociadas a Comunicación bancaria.", BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            //Verificamos la versión sage.bankingcloud.common.dll
            FileVersionInfo oVersionSageBcCommon = System.IO.File.Exists(targetDir + "sage.bankingcloud.common.dll") ? System.Diagnostics.FileVersionInfo.GetVersionInfo(targetDir + "sage.bankingcloud.common.dll") : null;
            // FileVersion is compared as an exact string. A file reporting "4.0.0.16.0" or any
            // other format would fail, even if it is numerically the same. A missing file gives
            // null and skips the check, since the loop above already reported it.
            if (oVersionSageBcCommon != null && oVersionSageBcCommon.FileVersion != "4.0.0.16")
            {
                FUNCTIONS._MessageBox("La librería " + targetDir + "sage.bankingcloud.common.dll " + "no corresponde con la versión requerida (4.0.0.16) ya que actualmente se encuentra la (" + oVersionSageBcCommon.FileVersion + "). "
                    + Environment.NewLine + Environment.NewLine
                    + "Para garantizar el funcionamiento adecuado de la Comunicación bancaria, es imprescindible disponer de la versión (4.0.0.16) de sage.bankingcloud.common.dll. Hasta que se actualice, no será posible utilizar las funcionalidades asociadas a Comunicación bancaria.", BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            //Verificamos la versión sage.bankingcloud.client.dll
            oVersionSageBcCommon = System.IO.File.Exists(targetDir + "sage.bankingcloud.client.dll") ? System.Diagnostics.FileVersionInfo.GetVersionInfo(targetDir + "sage.bankingcloud.client.dll") : null;
            if (oVersionSageBcCommon != null && oVersionSageBcCommon.FileVersion != "1.0.11.0")
            {
                FUNCTIONS._MessageBox("La librería " + targetDir + "sage.bankingcloud.client.dll " + "no corresponde con la versión requerida (1.0.11.0) ya que actualmente se encuentra la (" + oVersionSageBcCommon.FileVersion + "). "
                    + Environment.NewLine + Environment.NewLine
                    + "Para garantizar el funcionamiento adecuado de la Comunicación bancaria, es imprescindible disponer de la versión (1.0.11.0) de sage.bankingcloud.client.dll. Hasta que se actualice, no será posible utilizar las funcionalidades asociadas a Comunicación bancaria.", BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            
            // These WebView2 and support libraries are checked in the versioned folder itself, not
            // in its BankingCloud subfolder.
            List<string> oLibrariasWebView = new List<string>();
            oLibrariasWebView.Add("newtonsoft.json.dll");
            oLibrariasWebView.Add("log4net.dll");
            oLibrariasWebView.Add("microsoft.web.webview2.core.dll");
            oLibrariasWebView.Add("microsoft.web.webview2.winforms.dll");
            oLibrariasWebView.Add("microsoft.web.webview2.wpf.dll");
            foreach (var Libreria in oLibrariasWebView)
            {
                if (System.IO.File.Exists(pathinicio + Libreria) == false)
                {
                    blnLibrariasKO = false;
                    FUNCTIONS._MessageBox("La librería " + Libreria + " no se encuentra en la ruta " + pathinicio
                        + Environment.NewLine + Environment.NewLine
                        + "Para garantizar el funcionamiento adecuado de la Comunicación bancaria, es imprescindible la existencia de esta librería en dicha carpeta. Hasta que no se copie la librería en la carpeta, no será posible utilizar las funcionalidades asociadas a Comunicación bancaria.", BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            // A missing runtimes folder is only reported. Its contents are not inspected.
            if (Directory.Exists(pathinicio + @"runtimes") == false)
            {
                blnLibrariasKO = false;
                FUNCTIONS._MessageBox("No se ha detectado la carpeta de runtimes de las librerías de WebView2 en la carpeta " + pathinicio + "."
                    + Environment.NewLine + Environment.NewLine
                    + "Para garantizar el funcionamiento adecuado de la Comunicación bancaria, es imprescindible la existencia de esta carpeta en " + pathinicio 
                    + " . Hasta que no esté disponible esta carpeta con contenido válido, no será posible utilizar las funcionalidades asociadas a Comunicación bancaria.", BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            //No puede estar la librería cefsharp antigua newtonsoft ni las de web_view2_api_helper
            string targetDirOddLibs = string.Empty;
            // In each pass, targetDirOddLibs is the versioned "BankingCloud\" folder, and
            // pathinicioOddLibs is the unversioned base path plus "librerias\BankingCloud\". For
            // example, a base of "X" gives "X\librerias\BankingCloud\".
            string versionPathInicio = string.Empty;
            string pathinicioOddLibs = string.Empty;
            //Primero recorremos servidor y después trabajo
            for (int i = 0; i <= 1; i++)
            {
                // Pass 0 uses the server path (wc_iniservidor) and pass 1 uses the work path
                // (wc_pathinicio), so both copies are cleaned the same way.
                if (i == 0)
                {
                    pathinicioOddLibs = (Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor"))).ToString().Trim();
                }
                else
                {
                    pathinicioOddLibs = (Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_pathinicio"))).ToString().Trim();
                }
                versionPathInicio = sage._50.VersionNumber.DirectoryFullNameVersion(pathinicioOddLibs.Trim()) + "\\";
                targetDirOddLibs = System.IO.Path.Combine(versionPathInicio, "BankingCloud\\");
                pathinicioOddLibs = System.IO.Path.Combine(pathinicioOddLibs, "librerias\\");
                pathinicioOddLibs = System.IO.Path.Combine(pathinicioOddLibs, "BankingCloud\\");

                // File.Delete throws on a locked, read-only or inaccessible file. Nothing catches
                // the exception here, so it ends this method and the constructor that called it.
                if (System.IO.File.Exists(targetDirOddLibs + "sage.framework.common.ui.dll") == true)
                {
                    //Esta librería tiene el sistema para borrarse sola, intentamos borrarla aunque estuviese pendiente de borrar
                    System.IO.File.Delete(targetDirOddLibs + "sage.framework.common.ui.dll");
                }

                if (System.IO.File.Exists(targetDirOddLibs + "sage.bankingcloud.windowsui.dll") == true)
                {
                    //Esta librería tiene el sistema para borrarse sola, intentamos borrarla aunque estuviese pendiente de borrar
                    System.IO.File.Delete(targetDirOddLibs + "sage.bankingcloud.windowsui.dll");
                }

                // Only the copy inside the BankingCloud folder is deleted. The newtonsoft.json.dll
                // required in the versioned folder itself is left alone.
                if (System.IO.File.Exists(targetDirOddLibs + "newtonsoft.json.dll") == true)
                {
                    //Si hay una versión vigente, en vez de señalar un error, intentamos borrarla aunque estuviese bloqueada
                    File.Delete(targetDirOddLibs + "newtonsoft.json.dll");
                }

                //Hay otras carpetas que hay que eliminar siempre
                if (Directory.Exists(targetDirOddLibs + @"cefsharp64runtime"))
                {
                    // A recursive delete that removes the folder with all its contents. It throws
                    // if any file inside is in use.
                    Directory.Delete(targetDirOddLibs + @"cefsharp64runtime", true);
                }

                // The same clean-up repeated for the unversioned librerias\BankingCloud\ folder of
                // the current pass.
                if (System.IO.File.Exists(pathinicioOddLibs + "sage.framework.common.ui.dll") == true)
                {
                    System.IO.File.Delete(pathinicioOddLibs + "sage.framework.common.ui.dll");
                }

                if (System.IO.File.Exists(pathinicioOddLibs + "sage.bankingcloud.windowsui.dll") == true)
                {
                    System.IO.File.Delete(pathinicioOddLibs + "sage.bankingcloud.windowsui.dll");
                }

                if (System.IO.File.Exists(pathinicioOddLibs + "newtonsoft.json.dll") == true)
                {
                    File.Delete(pathinicioOddLibs + "newtonsoft.json.dll");
                }

                if (Directory.Exists(pathinicioOddLibs + @"cefsharp64runtime"))
                {
                    Directory.Delete(pathinicioOddLibs + @"cefsharp64runtime", true);
                }
            }

            return blnLibrariasKO;
        }

        /// <summary>
        /// Método obtener el formulario activo.
        /// </summary>
        /// <returns>Formualrio activo de tipo Form o nulo.</returns>
        private Form obtenerFormularioActivo()
        {
            // Returns the last form in Application.OpenForms whose name starts with "frm" or
            // "form". The match is case-sensitive. For example, with forms "frmMain", "Dialog" and
            // "formLista" open, "formLista" is returned. The method returns null when no name
            // matches.
            Form formulario = null;
            foreach (Form form in Application.OpenForms)
            {
                // && binds tighter than ||, so each length guard applies only to its own prefix
                // test, and Substring never runs on a name that is too short.
                if (form.Name.Length >= 3 && form.Name.Substring(0, 3) == "frm" || form.Name.Length >= 4 && form.Name.Substring(0, 4) == "form")
                {
                    formulario = form;
                }
            }

            return formulario;
        }

        /// <summary>
        /// Función para obtener el OrganizationID para la autenticación Angular.
        /// Parte siempre del grupo empresa actual y usa -Primer dígito de CODPRIPAL.
        /// </summary>
        /// <returns>OrganizationID desencriptado o cadena vacía.</returns>
        private string GetOrganizationID()
        {
            //Por seguridad retorna cadena vacía
            string tcOrganizationID = "";
            // Gives "" when there is no current group, or when the group's _CodPripal is blank
            // after trimming. For example, a _CodPripal of " 3 " reads from the "COMU3" user.
            string codigolocal = GrupoEmpresa._CodigoGrupoActual();
            if (!string.IsNullOrWhiteSpace(codigolocal))
            {
                GrupoEmpresa oGrupo = new GrupoEmpresa(codigolocal);
                string tcPrimerDigito = oGrupo._CodPripal.Trim();
                if (!string.IsNullOrWhiteSpace(tcPrimerDigito))
                {
                    string _dbUsuario = "COMU" + tcPrimerDigito;
                    object objContenido = null;
                    // Fills objContenido by reference. A null result leaves the default "" in
                    // place.
                    brinoria.@global.EW_GLOBAL._GetDbVariable(this.ORGANIZATION_VARNAME, ref objContenido, _dbUsuario);
                    //Can be null
                    if (objContenido != null)
                    {
                        tcOrganizationID = Convert.ToString(objContenido);
                        // A blank stored value is returned as is, without decryption.
                        // SetOrganizationID saves blank values unencrypted, so the two methods
                        // stay consistent.
                        if (!string.IsNullOrWhiteSpace(tcOrganizationID))
                        {
                            tcOrganizationID = tcOrganizationID.Trim();
                            //Decrypt value
                            tcOrganizationID = oCripto.DesencriptaSimetricaAES(tcOrganizationID, "BANKFEEDS_AES_KEY_PLACEHOLDER");
                        }
                    }
                }
            }
            return tcOrganizationID;
        }

        /// <summary>
        /// Función para guardar el OrganizationID para la autenticación Angular.
        /// Parte siempre del grupo empresa actual y usa -Primer dígito de CODPRIPAL.
        /// </summary>
        /// <param name="tcOrganizationID">OrganizationID a guardar.</param>
        /// <returns>Verdadero si se ha guardado.</returns>
        private bool SetOrganizationID(string tcOrganizationID)
        {
            // Returns false without saving when the current group or its trimmed _CodPripal is
            // blank.
            bool lbRespuesta = false;
            string codigolocal = GrupoEmpresa._CodigoGrupoActual();
            if (!string.IsNullOrWhiteSpace(codigolocal))
            {
                GrupoEmpresa oGrupo = new GrupoEmpresa(codigolocal);
                string tcPrimerDigito = oGrupo._CodPripal.Trim();
                if (!string.IsNullOrWhiteSpace(tcPrimerDigito))
                {
                    string _dbUsuario = "COMU" + tcPrimerDigito;
                    // A null or blank ID is saved unencrypted, which lets the variable be cleared.
                    // Any other value is trimmed and encrypted before it is stored with type "C".
                    if (!string.IsNullOrWhiteSpace(tcOrganizationID))
                    {
                        tcOrganizationID = tcOrganizationID.Trim();
                        //Encrypt value
                        tcOrganizationID = oCripto.EncriptaSimetricaAES(tcOrganizationID, "BANKFEEDS_AES_KEY_PLACEHOLDER", "", true);
                    }
                    lbRespuesta = brinoria.@global.EW_GLOBAL._SaveDbVariable(this.ORGANIZATION_VARNAME, tcOrganizationID, "C", _dbUsuario);
                }
            }
            return lbRespuesta;
        }

        /// <summary>
        /// Función para obtener el CompanyID una vez obtenida para la autenticación Angular.
        /// </summary>
        /// <returns>CompanyID desencriptado o cadena vacía.</returns>
        private string GetCompanyID()
        {
            //Por seguridad retorna cadena vacía
            string tcCompanyID = "";
            //Obtenemos de base de datos del usuario si es que tiene 
            object objContenido = null;
            // Uses an empty user name instead of the group-derived "COMU" user, so this value does
            // not depend on the current company group.
            brinoria.@global.EW_GLOBAL._GetDbVariable(this.COMPANY_VARNAME, ref objContenido, "");
            //Can be null
            if (objContenido != null)
            {
                tcCompanyID = Convert.ToString(objContenido);
                // A blank stored value skips decryption and is returned untrimmed.
                if (!string.IsNullOrWhiteSpace(tcCompanyID))
                {
                    tcCompanyID = tcCompanyID.Trim();
                    //Decrypt value
                    tcCompanyID = oCripto.DesencriptaSimetricaAES(tcCompanyID, "BANKFEEDS_AES_KEY_PLACEHOLDER");
                }
            }
            return tcCompanyID;
        }

        /// <summary>
        /// Función para guardar el CompanyID una vez obtenida para la autenticación Angular.
        /// </summary>
        /// <param name="tcCompanyID">CompanyID a guardar.</param>
        /// <returns>Verdadero si se ha guardado.</returns>
        private bool SetCompanyID(string tcCompanyID)
        {
            // Blank input is saved as is to clear the variable. Non-blank input is trimmed, then
            // encrypted with the same key that GetCompanyID decrypts with.
            if (!string.IsNullOrWhiteSpace(tcCompanyID))
            {
                tcCompanyID = tcCompanyID.Trim();
                //Encrypt value
                tcCompanyID = oCripto.EncriptaSimetricaAES(tcCompanyID, "BANKFEEDS_AES_KEY_PLACEHOLDER", "", true);
            }
            return brinoria.@global.EW_GLOBAL._SaveDbVariable(this.COMPANY_VARNAME, tcCompanyID, "C", "");
        }

        /// <summary>
        /// Función para obtener el EmailAdmin guardado.
        /// Parte siempre del grupo empresa actual y usa -Primer dígito de CODPRIPAL.
        /// </summary>
        /// <returns>Texto con email administrador</returns>
        private string GetEmailAdmin()
        {
            // Follows the same group and "COMU" user resolution as GetOrganizationID, but reads
            // plain text and trims it without any decryption.
            string tcEmailAdmin = "";
            string codigolocal = GrupoEmpresa._CodigoGrupoActual();
            if (!string.IsNullOrWhiteSpace(codigolocal))
            {
                GrupoEmpresa oGrupo = new GrupoEmpresa(codigolocal);
                string tcPrimerDigito = oGrupo._CodPripal.Trim();
                if (!string.IsNullOrWhiteSpace(tcPrimerDigito))
                {
                    string _dbUsuario = "COMU" + tcPrimerDigito;
                    object objContenido = null;
                    brinoria.@global.EW_GLOBAL._GetDbVariable(this.EMAILADMIN_VARNAME, ref objContenido, _dbUsuario);
                    //Can be null
                    if (objContenido != null)
                    {
                        tcEmailAdmin = Convert.ToString(objContenido);
                        tcEmailAdmin = tcEmailAdmin.Trim();
                    }
                }
            }
            return tcEmailAdmin;
        }

        /// <summary>
        /// Función para guardar el EmailAdministrador.
        /// Parte siempre del grupo empresa actual y usa -Primer dígito de CODPRIPAL.
        /// </summary>
        /// <param name="tcEmailAdmin">Texto del EmailAdmin.</param>
        /// <returns>Verdadero si se ha guardado.</returns>
        private bool SetEmailAdmin(string tcEmailAdmin)
        {
            // Saves the text exactly as received, with no encryption or trimming. The EmailAdmin
            // setter is what trims it first.
            bool lbRespuesta = false;
            string codigolocal = GrupoEmpresa._CodigoGrupoActual();
            if (!string.IsNullOrWhiteSpace(codigolocal))
            {
                GrupoEmpresa oGrupo = new GrupoEmpresa(codigolocal);
                string tcPrimerDigito = oGrupo._CodPripal.Trim();
                if (!string.IsNullOrWhiteSpace(tcPrimerDigito))
                {
                    string _dbUsuario = "COMU" + tcPrimerDigito;

                    // Returns whatever _SaveDbVariable reports. It stays false when no group or
                    // _CodPripal could be resolved.
                    lbRespuesta = brinoria.@global.EW_GLOBAL._SaveDbVariable(this.EMAILADMIN_VARNAME, tcEmailAdmin, "C", _dbUsuario);
                }
            }
            return lbRespuesta;
        }
    }
}
