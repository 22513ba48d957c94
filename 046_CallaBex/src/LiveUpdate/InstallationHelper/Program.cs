using System;
using System.Windows.Forms;

using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.Enums;
using CallaBex.LiveUpdate.Helper;

namespace CallaBex.LiveUpdate.InstallationHelper
{
    /// <summary>
    /// Single class containing Main method for run
    /// </summary>
    internal static class Program
    {
        #region Variables
        /// <summary>
        /// Variable indicating whether entity add mode is selected
        /// </summary>
        static private bool createEntityMode = false;

        /// <summary>
        /// Variable indicating whether bulk entity add mode is selected
        /// </summary>
        static private bool createEntityDefinitionFileMode = false;

        /// <summary>
        /// Variable indicating whether parameter validation for entity add
        /// has been correct
        /// </summary>
        static private bool createEntityValidation = false;

        /// <summary>
        /// Variable indicating whether delete mode is selected
        /// </summary>
        static private bool deleteMode = false;

        /// <summary>
        /// Variable indicating whether check and run service mode is selected
        /// </summary>
        static private bool checkAndRunServiceMode = false;

        /// <summary>
        /// Variable indicating whether the wizard mark is also checked
        /// </summary>
        static private bool checkAlsoWizardMark = false;

        /// <summary>
        /// Variable indicating whether Register plug in or configuration information mode is selected
        /// </summary>
        static private bool registerPlugInMode = false;

        /// <summary>
        /// Variable indicating whether Unregister plug in or configuration information mode is selected
        /// </summary>
        static private bool unRegisterPlugInMode = false;

        /// <summary>
        /// Variable indicating whether Give all plug in version mode is selected
        /// </summary>
        static private bool allPlugInVersionMode = false;

        /// <summary>
        /// Variable indicating whether Give information about an entity mode is selected
        /// </summary>
        static private bool getInfoEntityMode = false;

        /// <summary>
        /// Variable indicating whether Show pending notifications mode is selected
        /// </summary>
        static private bool showPendingMode = false;

        /// <summary>
        /// Variable indicating whether Get version mode is selected
        /// </summary>
        static private bool getLiveUpdateVersionMode = false;

        /// <summary>
        /// Variable containing entity ID
        /// </summary>
        static private string productId = string.Empty;

        /// <summary>
        /// Variable containing entity version
        /// </summary>
        static private string version = string.Empty;

        /// <summary>
        /// Variable containing entity friendly name
        /// </summary>
        static private string friendlyName = string.Empty;

        /// <summary>
        /// Variable containing update mode for Check Updates
        /// </summary>
        static private string updateModeForCheckUpdates = string.Empty;

        /// <summary>
        /// Variable containing update mode for Download Updates
        /// </summary>
        static private string updateModeForDownloadUpdates = string.Empty;

        /// <summary>
        /// Variable containing update mode for Install Updates
        /// </summary>
        static private string updateModeForInstallUpdates = string.Empty;

        /// <summary>
        /// Variable indicating user warning bool for count-down timer delays
        /// </summary>
        static private string userWarnign = string.Empty;

        /// <summary>
        /// Variable containing time of day for check updates
        /// </summary>
        static private string atTimeOfDayForCheckUpdates = string.Empty;

        /// <summary>
        /// Variable containing time of day for download updates
        /// </summary>
        static private string atTimeOfDayForDownloadUpdates = string.Empty;

        /// <summary>
        /// Variable containing time of day for install updates
        /// </summary>
        static private string atTimeOfDayForInstallUpdates = string.Empty;

        /// <summary>
        /// Variable indicating user warning bool for count-down timer delays
        /// </summary>
        static private bool userWarnignBool = false;

        /// <summary>
        /// Variable containing updates for check updates
        /// </summary>
        static private CallaBex.AutoUpdateClient.Enums.Configuration.UpdateModes updateModeForCheckUpdatesEnum;

        /// <summary>
        /// Variable containing updates for download updates
        /// </summary>
        static private CallaBex.AutoUpdateClient.Enums.Configuration.UpdateModes updateModeForDownloadUpdatesEnum;

        /// <summary>
        /// Variable containing updates for install updates
        /// </summary>
        static private CallaBex.AutoUpdateClient.Enums.Configuration.UpdateModes updateModeForInstallUpdatesEnum;

        /// <summary>
        /// Variable containing time of day for check updates
        /// </summary>
        static private CallaBex.AutoUpdateClient.Enums.AtTimeOfDay atTimeOfDayForCheckUpdatesEnum;

        /// <summary>
        /// Variable containing time of day for download updates
        /// </summary>
        static private CallaBex.AutoUpdateClient.Enums.AtTimeOfDay atTimeOfDayForDownloadUpdatesEnum;

        /// <summary>
        /// Variable containing time of day for install updates
        /// </summary>
        static private CallaBex.AutoUpdateClient.Enums.AtTimeOfDay atTimeOfDayForInstallUpdatesEnum;

        /// <summary>
        /// Variable containing key file
        /// </summary>
        static private string keyFile = string.Empty;

        /// <summary>
        /// Variable containing license serial number
        /// </summary>
        static private string serialNumber = string.Empty;

        /// <summary>
        /// Variable containing product definition mapping for bulk add
        /// </summary>
        static string definitionFileMapping = string.Empty;

        /// <summary>
        /// Variable containing mask for product definitions A-*,B-* for bulk add
        /// </summary>
        static string entityMask = string.Empty;

        /// <summary>
        /// Variable containing culture for tranlations
        /// </summary>
        static private string culture = "es-ES";

        /// <summary>
        /// Variable containing plug in type
        /// </summary>
        static private string plugInType = string.Empty;

        /// <summary>
        /// Variable containing assembly name
        /// </summary>
        static private string assemblyName = string.Empty;

        /// <summary>
        /// Variable containing name space
        /// </summary>
        static private string nameSpace = string.Empty;

        /// <summary>
        /// Variable containing class name
        /// </summary>
        static private string className = string.Empty;

        /// <summary>
        /// Command line mode parameter.
        /// </summary>
        static readonly string CREATE_ENTITY_PARAM = "-CREATE_ENTITY";

        /// <summary>
        /// Command line mode parameter.
        /// </summary>
        static readonly string DELETE_ENTITY_PARAM = "-DELETE_ENTITY";

        /// <summary>
        /// Command line mode parameter.
        /// </summary>
        static readonly string CHECK_AND_RUN_SERVICE_PARAM = "-CHECK_AND_RUN_SERVICE";

        /// <summary>
        /// Command line mode parameter.
        /// </summary>
        static readonly string CHECK_WIZARD_MARK_PARAM = "-CHECK_WIZARD_MARK";

        /// <summary>
        /// Command line register plug in mode parameter.
        /// </summary>
        static readonly string REGISTER_PLUG_IN_PARAM = "-REG_PLUGIN";

        /// <summary>
        /// Command line unregister plug in mode parameter.
        /// </summary>
        static readonly string UNREGISTER_PLUG_IN_PARAM = "-UNREG_PLUGIN";

        /// <summary>
        /// Command line all plug in version mode parameter.
        /// </summary>
        static readonly string ALL_PLUG_IN_VERSION_PARAM = "-ALL_PLUGIN_VERSION";

        /// <summary>
        /// Command line ONLY INFORMATION ABOUT ENTITY BEING CREATED mode parameter.
        /// </summary>
        static readonly string GET_INFO_ENTITY = "-INFO_ENTITY";

        /// <summary>
        /// Command line ONLY Show pending mode parameter
        /// </summary>
        static readonly string SHOW_PENDING_PARAM = "-SHOW_PENDING";

        /// <summary>
        /// Command line ONLY Get version mode parameter
        /// </summary>
        static readonly string GET_LIVE_UPDATE_VERSION_PARAM = "-GET_VERSION";

        /// <summary>
        /// Command line product ID parameter.
        /// </summary>
        static readonly string PRODUCT_ID_PARAM = "-PRODUCTID=";

        /// <summary>
        /// Command line version parameter.
        /// </summary>
        static readonly string VERSION_PARAM = "-VERSION=";

        /// <summary>
        /// Command line friendly name parameter.
        /// </summary>
        static readonly string FRIENDLY_NAME_PARAM = "-FRIENDLYNAME=";

        /// <summary>
        /// Command line update mode checkUpdates parameter.
        /// </summary>
        static readonly string UPDATE_MODE_CHECK_PARAM = "-UPDATEMODECHECK=";

        /// <summary>
        /// Command line update mode downloadUpdates parameter.
        /// </summary>
        static readonly string UPDATE_MODE_DOWNLOAD_PARAM = "-UPDATEMODEDOWNLOAD=";

        /// <summary>
        /// Command line update mode installUpdates parameter.
        /// </summary>
        static readonly string UPDATE_MODE_INSTALL_PARAM = "-UPDATEMODEINSTALL=";

        /// <summary>
        /// Command line time of day checkUpdates parameter.
        /// </summary>
        static readonly string CHECK_TIME_PARAM = "-CHECKTIME=";

        /// <summary>
        /// Command line time of day downloadUpdates parameter.
        /// </summary>
        static readonly string DOWNLOAD_TIME_PARAM = "-DOWNLOADTIME=";

        /// <summary>
        /// Command line time of day installUpdates parameter.
        /// </summary>
        static readonly string INSTALL_TIME_PARAM = "-INSTALLTIME=";

        /// <summary>
        /// Command line user warning parameter.
        /// </summary>
        static readonly string USER_WARNING_PARAM = "-USERWARNING=";

        /// <summary>
        /// Command line key file parameter.
        /// </summary>
        static readonly string KEY_FILE_PARAM = "-KEYFILE=";

        /// <summary>
        /// Command line serial number parameter.
        /// </summary>
        static readonly string SERIAL_NUMBER_PARAM = "-SERIALNUMBER=";

        /// <summary>
        /// Command line culture for translations.
        /// </summary>
        static readonly string CULTURE_PARAM = "-CULTURE=";

        /// <summary>
        /// Command line product definition mapping for bulk add.
        /// </summary>
        static readonly string DEF_FILE_MAPPING_PARAM = "-DEF_FILE_MAPPING=";

        /// <summary>
        /// Command line mask for product definitions A-*,B-* for bulk add.
        /// </summary>
        static readonly string ENTITY_MASK_PARAM = "-ENTITY_MASK=";

        /// <summary>
        /// Command line plug in type.
        /// </summary>
        static readonly string PLUGIN_TYPE_PARAM = "-TYPE=";

        /// <summary>
        /// Command line assembly name.
        /// </summary>
        static readonly string ASSEMBLY_NAME_PARAM = "-ASSEMBLYNAME=";

        /// <summary>
        /// Command line namespace.
        /// </summary>
        static readonly string NAME_SPACE_PARAM = "-NAMESPACE=";

        /// <summary>
        /// Command line classname.
        /// </summary>
        static readonly string CLASS_NAME_PARAM = "-CLASSNAME=";

        #endregion

        #region Command line parameters
        /// <summary>
        /// Parse parameters from the command line
        /// </summary>
        /// <param name="args">Array of arguments</param>
        private static bool ParseParams(string[] args) 
        {
            // Starts as failure and becomes true only on the help path or when exactly one valid
            // mode combination is found below.
            bool returnStatus = false;
            // With no arguments the help dialog is shown and the method reports success. No mode
            // flag is set, so Main dispatches nothing and exits with 0.
            if (args.Length == 0)
            {
                // The dialog is modal and disposed once it closes, so the process waits for the
                // user before it exits.
                using (FormHelp formHelp = new FormHelp())
                {
                    formHelp.ShowDialog();
                }
                returnStatus = true;
            }
            else if ((args.Length == 1) || ((args.Length >= 2) && (args.Length <= 14)))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Each argument is trimmed before matching, and keys are matched by prefix,
                    // ignoring case. An argument that matches no key is silently ignored. A key
                    // given twice keeps its last value.
                    string param = args[i].Trim();

                    // PARAMETERS VALIDATION
                    if (param.StartsWith(CREATE_ENTITY_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        createEntityMode = true;
                    }
                    if (param.StartsWith(DELETE_ENTITY_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        deleteMode = true;
                    }
                    else if (param.StartsWith(CHECK_AND_RUN_SERVICE_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        checkAndRunServiceMode = true;
                    }
                    else if (param.StartsWith(CHECK_WIZARD_MARK_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        checkAlsoWizardMark = true;
                    }
                    else if (param.StartsWith(REGISTER_PLUG_IN_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        registerPlugInMode = true;
                    }
                    else if (param.StartsWith(UNREGISTER_PLUG_IN_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        unRegisterPlugInMode = true;
                    }
                    else if (param.StartsWith(ALL_PLUG_IN_VERSION_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        allPlugInVersionMode = true;
                    }
                    else if (param.StartsWith(GET_INFO_ENTITY, StringComparison.InvariantCultureIgnoreCase))
                    {
                        getInfoEntityMode = true;
                    }
                    else if (param.StartsWith(SHOW_PENDING_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        showPendingMode = true;
                    }
                    else if (param.StartsWith(GET_LIVE_UPDATE_VERSION_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        getLiveUpdateVersionMode = true;
                    }
                    else if (param.StartsWith(PRODUCT_ID_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Product ID, version, friendly name and serial number are trimmed. An
                        // empty value leaves the field empty, which the mode checks below treat as
                        // missing.
                        productId = param.Substring(PRODUCT_ID_PARAM.Length).Trim();
                    }
                    else if (param.StartsWith(VERSION_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        version = param.Substring(VERSION_PARAM.Length).Trim();
                    }
                    else if (param.StartsWith(FRIENDLY_NAME_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        friendlyName = param.Substring(FRIENDLY_NAME_PARAM.Length).Trim();
                    }
                    else if (param.StartsWith(UPDATE_MODE_CHECK_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The raw string is kept because Main passes the strings, not the parsed
                        // enums, to CreateEntity. Parsing here only rejects bad values early.
                        updateModeForCheckUpdates = param.Substring(UPDATE_MODE_CHECK_PARAM.Length).Trim();
                        try
                        {
                            // An empty value skips parsing, so the enum keeps its default value
                            // and the string stays empty.
                            if (!string.IsNullOrEmpty(updateModeForCheckUpdates))
                            {
                                // The two-argument Enum.Parse is case-sensitive and also accepts
                                // numeric strings. An unknown name throws, and the whole parse
                                // then fails with exit code 1.
                                updateModeForCheckUpdatesEnum = (UpdateModes)Enum.Parse(typeof(UpdateModes), updateModeForCheckUpdates);
                            }
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (param.StartsWith(UPDATE_MODE_DOWNLOAD_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        updateModeForDownloadUpdates = param.Substring(UPDATE_MODE_DOWNLOAD_PARAM.Length).Trim();
                        try
                        {
                            if (!string.IsNullOrEmpty(updateModeForDownloadUpdates))
                            {
                                updateModeForDownloadUpdatesEnum = (UpdateModes)Enum.Parse(typeof(UpdateModes), updateModeForDownloadUpdates);
                            }
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (param.StartsWith(UPDATE_MODE_INSTALL_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        updateModeForInstallUpdates = param.Substring(UPDATE_MODE_INSTALL_PARAM.Length).Trim();
                        try
                        {
                            if (!string.IsNullOrEmpty(updateModeForInstallUpdates))
                            {
                                updateModeForInstallUpdatesEnum = (UpdateModes)Enum.Parse(typeof(UpdateModes), updateModeForInstallUpdates);
                            }
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (param.StartsWith(CHECK_TIME_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Time-of-day values follow the same rules as the update modes: empty is
                        // allowed, and an unknown name fails the whole parse.
                        atTimeOfDayForCheckUpdates = param.Substring(CHECK_TIME_PARAM.Length).Trim();
                        try
                        {
                            if (!string.IsNullOrEmpty(atTimeOfDayForCheckUpdates))
                            {
                                atTimeOfDayForCheckUpdatesEnum = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), atTimeOfDayForCheckUpdates);
                            }
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (param.StartsWith(DOWNLOAD_TIME_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        atTimeOfDayForDownloadUpdates = param.Substring(DOWNLOAD_TIME_PARAM.Length).Trim();
                        try
                        {
                            if (!string.IsNullOrEmpty(atTimeOfDayForDownloadUpdates))
                            {
                                atTimeOfDayForDownloadUpdatesEnum = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), atTimeOfDayForDownloadUpdates);
                            }
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (param.StartsWith(INSTALL_TIME_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        atTimeOfDayForInstallUpdates = param.Substring(INSTALL_TIME_PARAM.Length).Trim();
                        try
                        {
                            if (!string.IsNullOrEmpty(atTimeOfDayForInstallUpdates))
                            {
                                atTimeOfDayForInstallUpdatesEnum = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), atTimeOfDayForInstallUpdates);
                            }
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (param.StartsWith(USER_WARNING_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Unlike the enum keys, an empty value is not allowed here. bool.Parse
                        // accepts only "true" or "false" in any letter case, so an empty value
                        // fails the parse.
                        userWarnign = param.Substring(USER_WARNING_PARAM.Length).Trim();
                        try
                        {
                            userWarnignBool = bool.Parse(userWarnign);
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (param.StartsWith(KEY_FILE_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The key file path is not trimmed, so inner and trailing spaces in the
                        // path are kept. Embedded quote characters are removed so that a quoted
                        // path still resolves.
                        keyFile = param.Substring(KEY_FILE_PARAM.Length);
                        if (keyFile.Contains("\""))
                        {
                            keyFile = keyFile.Replace("\"", "");
                        }
                    }
                    else if (param.StartsWith(SERIAL_NUMBER_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        serialNumber = param.Substring(SERIAL_NUMBER_PARAM.Length).Trim();
                    }
                    else if (param.StartsWith(CULTURE_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // If this key is not passed, the culture keeps its initial value "es-ES".
                        culture = param.Substring(CULTURE_PARAM.Length).Trim();
                    }
                    else if (param.StartsWith(DEF_FILE_MAPPING_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Quotes are stripped, but the value is not trimmed. Main trims only the
                        // entity mask, and only when it calls CreateEntities.
                        definitionFileMapping = param.Substring(DEF_FILE_MAPPING_PARAM.Length);
                        if (definitionFileMapping.Contains("\""))
                        {
                            definitionFileMapping = definitionFileMapping.Replace("\"", "");
                        }
                        // The check is case-sensitive, and the replacement affects every
                        // occurrence of "GLOBAL". For example, "GLOBAL_A.xml" becomes
                        // "Global_A.xml", while "global_A.xml" is left as it is.
                        if (definitionFileMapping.StartsWith("GLOBAL"))
                        {
                            definitionFileMapping = definitionFileMapping.Replace("GLOBAL", "Global");
                        }
                    }
                    else if (param.StartsWith(ENTITY_MASK_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The mask is a comma-separated list of patterns such as A-*,B-*. Quotes
                        // are removed here, and Main trims the result before use.
                        entityMask = param.Substring(ENTITY_MASK_PARAM.Length);
                        if (entityMask.Contains("\""))
                        {
                            entityMask = entityMask.Replace("\"", "");
                        }
                    }
                    else if (param.StartsWith(PLUGIN_TYPE_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        plugInType = param.Substring(PLUGIN_TYPE_PARAM.Length).Trim();
                    }
                    else if (param.StartsWith(ASSEMBLY_NAME_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        assemblyName = param.Substring(ASSEMBLY_NAME_PARAM.Length).Trim();
                    }
                    else if (param.StartsWith(NAME_SPACE_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        nameSpace = param.Substring(NAME_SPACE_PARAM.Length).Trim();
                    }
                    else if (param.StartsWith(CLASS_NAME_PARAM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        className = param.Substring(CLASS_NAME_PARAM.Length).Trim();
                    }
                }
                // CREATE ENTITY OR CREATE DEFINITION FILE MODE VALIDATION
                if (createEntityMode && !deleteMode && !checkAndRunServiceMode && !registerPlugInMode && !unRegisterPlugInMode && !allPlugInVersionMode && !getInfoEntityMode && !showPendingMode && !getLiveUpdateVersionMode && !String.IsNullOrEmpty(productId) && !String.IsNullOrEmpty(version) && !String.IsNullOrEmpty(keyFile) && String.IsNullOrEmpty(definitionFileMapping))
                {
                    // Setting createEntityMode again has no effect. It is already true inside this
                    // branch.
                    createEntityMode = true;
                    createEntityDefinitionFileMode = false;
                    createEntityValidation = true;
                }
                // Bulk creation is the reverse case: it requires a definition file mapping and no
                // product ID, version or key file. If these are mixed, for example a product ID
                // together with a mapping, neither branch matches, validation stays false and
                // parsing fails.
                if (createEntityMode && !deleteMode && !checkAndRunServiceMode && !registerPlugInMode && !unRegisterPlugInMode && !allPlugInVersionMode && !getInfoEntityMode && !showPendingMode && !getLiveUpdateVersionMode && string.IsNullOrEmpty(productId) && string.IsNullOrEmpty(version) && string.IsNullOrEmpty(keyFile) && !string.IsNullOrEmpty(definitionFileMapping))
                {
                    // This clears the single-entity flag. Main tests createEntityMode before
                    // createEntityDefinitionFileMode, so without this line a bulk request would be
                    // dispatched as a single create.
                    createEntityMode = false;
                    createEntityDefinitionFileMode = true;
                    // Both create variants share this one flag, so the exclusivity check below
                    // treats them as a single mode.
                    createEntityValidation = true;
                }

                // Exactly one mode must be selected:
                // createEntityValidation
                // deleteMode, keyFile (the key file to delete)
                // checkAndRunServiceMode
                // registerPlugInMode, all parameters needed for plugin registration are passed
                // unRegisterPlugInMode, all parameters needed for plugin registration are passed
                // allPlugInVersionMode
                // getInfoEntityMode, input productId and keyFile
                // showPendingMode
                // getLiveUpdateVersionMode

                if ((createEntityValidation && !deleteMode && !checkAndRunServiceMode && !registerPlugInMode && !unRegisterPlugInMode && !allPlugInVersionMode && !getInfoEntityMode && !showPendingMode && !getLiveUpdateVersionMode) ||
                    (!createEntityValidation && deleteMode && !checkAndRunServiceMode && !registerPlugInMode && !unRegisterPlugInMode && !allPlugInVersionMode && !getInfoEntityMode && !showPendingMode && !getLiveUpdateVersionMode && !string.IsNullOrEmpty(keyFile)) ||
                    (!createEntityValidation && !deleteMode && checkAndRunServiceMode && !registerPlugInMode && !unRegisterPlugInMode && !allPlugInVersionMode && !getInfoEntityMode && !showPendingMode && !getLiveUpdateVersionMode) ||
                    (!createEntityValidation && !deleteMode && !checkAndRunServiceMode && registerPlugInMode && !unRegisterPlugInMode && !allPlugInVersionMode && !getInfoEntityMode && !showPendingMode && !getLiveUpdateVersionMode && !string.IsNullOrEmpty(plugInType) && !string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(nameSpace) && !string.IsNullOrEmpty(className)) ||
                    (!createEntityValidation && !deleteMode && !checkAndRunServiceMode && !registerPlugInMode && unRegisterPlugInMode && !allPlugInVersionMode && !getInfoEntityMode && !showPendingMode && !getLiveUpdateVersionMode && !string.IsNullOrEmpty(plugInType) && !string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(nameSpace) && !string.IsNullOrEmpty(className)) ||
                    (!createEntityValidation && !deleteMode && !checkAndRunServiceMode && !registerPlugInMode && !unRegisterPlugInMode && allPlugInVersionMode && !getInfoEntityMode && !showPendingMode && !getLiveUpdateVersionMode) ||
                    (!createEntityValidation && !deleteMode && !checkAndRunServiceMode && !registerPlugInMode && !unRegisterPlugInMode && !allPlugInVersionMode && getInfoEntityMode && !showPendingMode && !getLiveUpdateVersionMode && !string.IsNullOrEmpty(productId) && !string.IsNullOrEmpty(keyFile)) ||
                    (!createEntityValidation && !deleteMode && !checkAndRunServiceMode && !registerPlugInMode && !unRegisterPlugInMode && !allPlugInVersionMode && !getInfoEntityMode && showPendingMode && !getLiveUpdateVersionMode) ||
                    (!createEntityValidation && !deleteMode && !checkAndRunServiceMode && !registerPlugInMode && !unRegisterPlugInMode && !allPlugInVersionMode && !getInfoEntityMode && !showPendingMode && getLiveUpdateVersionMode))
                {
                    // Success here requires exactly one mode and that mode's required values.
                    // -CHECK_WIZARD_MARK is not a mode; it only modifies the check-and-run-service
                    // mode. The create flag alone, without validation, never passes.
                    returnStatus = true;
                }
            }
            // False is returned for a bad argument count, a failed enum or bool parse, or any mode
            // combination that does not qualify.
            return returnStatus;
        }
        #endregion

        #region Main Method
        /// <summary>
        /// Application entry point
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // This stays 0 when ParseParams succeeds without a mode, which only happens in the
            // help-dialog path.
            int returnCode = 0;
            // Parameters validation
            if (ParseParams(args))
            {
                // The modes are exclusive once ParseParams has validated them, so the order of
                // these branches only matters for the create flags, which ParseParams leaves set
                // one at a time.
                if (checkAndRunServiceMode)
                {
                    // Check/start service
                    returnCode = ManageService.CheckAndRunService(checkAlsoWizardMark);
                }
                // CreateEntity mode
                else if (createEntityMode)
                {
                    // Create entity
                    returnCode = ManageEntity.CreateEntity(productId, version, friendlyName, updateModeForCheckUpdates, updateModeForDownloadUpdates, updateModeForInstallUpdates, atTimeOfDayForCheckUpdates, atTimeOfDayForDownloadUpdates, atTimeOfDayForInstallUpdates, userWarnign, keyFile, serialNumber, culture);
                }
                else if (createEntityDefinitionFileMode)
                {
                    // Create entities from definition file mapping
                    returnCode = ManageEntity.CreateEntities(definitionFileMapping, entityMask.Trim());
                }
                else if (deleteMode)
                {
                    // Delete Entity
                    returnCode = ManageEntity.DeleteEntity(keyFile);
                }
                else if (registerPlugInMode)
                {
                    // Register and unregister receive the same four values. ParseParams has
                    // already checked that none of them is empty.
                    returnCode = ManagerPlugIn.RegisterPlugIn(assemblyName, nameSpace, className, plugInType);
                }
                else if (unRegisterPlugInMode)
                {
                    returnCode = ManagerPlugIn.UnRegisterPlugIn(assemblyName, nameSpace, className, plugInType);
                }
                else if (allPlugInVersionMode)
                {
                    returnCode = ManagerPlugIn.GetAllPlugInVersion();
                }
                else if (getInfoEntityMode)
                {
                    // Both values were checked as non-empty during parsing. Version and mapping
                    // are not required for this mode.
                    returnCode = ManageEntity.GetInfoEntity(productId, keyFile);
                }
                else if (showPendingMode)
                {
                    returnCode = ManageNotifications.ShowPending();
                }
                else if (getLiveUpdateVersionMode)
                {
                    returnCode = ManageService.GetLiveUpdateVersion();
                }
            }
            else
            {
                // Exit code 1 covers every parse failure, so a caller cannot tell from the code
                // alone which argument was wrong.
                returnCode = 1; // Incorrect input parameters
            }
            // Return code for calling process
            Environment.ExitCode = returnCode;
            // The same value is set on Environment.ExitCode and returned from Main, so the calling
            // installer receives it as the process exit code.
            return returnCode;
        }
        #endregion
    }
}
