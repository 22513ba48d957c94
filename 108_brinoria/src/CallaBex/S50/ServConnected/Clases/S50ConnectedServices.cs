/*
 * Supplies the connected-services panel with product details and a list of services, and defines
 * the services it lists. S50ParameterProvider builds its service list once, on first read: three
 * fixed entries (Office 365, bank feeds and add-on setup) come first, then one
 * S50ConnectedServiceBase for each row of the COMUNES MODULOS table that is both installed and
 * visible, unless its name is already taken. The server setting is read from a database variable
 * and parsed into an enum. ParamsAction splits a custom-scheme URL into an action, a key and a
 * parameter. Each service acts through Execute; the base class installs or uninstalls an add-on by
 * Key, and on success updates licence access and calls _CerrarAplicacion.
 */
using Sage.ConnectedServicesHub.Control.Common;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.usuario;
using sage._50;
using sage._50.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.ServConnected.Clases
{
    public class S50ParameterProvider : UsersConnectivity, IS50ParameterProvider
    {
        private string _cServerConfig;
        private List<IS50ConnectedService> _oServices;
        private ConnectedJourneyConstants.ServerConfig _oConfig;

        /// <summary>
        /// Reloads while _cServerConfig is empty and otherwise reuses the cached _oConfig. It
        /// returns the enum's underlying integer, so a stored "1" reads as 1.
        /// </summary>
        public int _ServerConfig
        {
            get
            {
                if (string.IsNullOrEmpty(_cServerConfig))
                {
                    _oConfig = _GetConfig();
                }

                return Convert.ToInt32(_oConfig);
            }
        }

        public string _ProductLine
        {
            get
            {
                return "Sage 50 ES";
            }
        }
        public string _Version
        {
            get
            {
                return VersionNumber._Sage50Version;
            }
        }
        public string _Edition
        {
            get
            {
                // Two known flavours get fixed display text. Any other flavour falls back to the
                // enum member's own name.
                switch (EW_GLOBAL._SaborCallevan)
                {
                    case EW_GLOBAL.SaboresCallevan.Standard:
                        return "Estandard";
                    case EW_GLOBAL.SaboresCallevan.AsesorContable:
                        return "Asesor Contable";
                    default:
                        return Convert.ToString(EW_GLOBAL._SaborCallevan);
                }
            }
        }
        public string _Language
        {
            get
            {
                return "es-ES";
            }
        }
        public string _VisitorID
        {
            get
            {
                // Recomputed on every read from the customer id and the current user's code.
                return _CalculateUserID(_CustomerID, Usuario._This._Codigo);
            }
        }
        public bool _ShowBannerSection
        {
            get
            {
                return false;
            }
        }
        public List<IS50ConnectedService> _Services
        {
            get
            {
                // Built once and cached. An empty list is also cached, because it is not null.
                if (_oServices == null)
                {
                    _oServices = _GetServices();
                }
                return _oServices;
            }
        }
        private List<IS50ConnectedService> _GetServices()
        {
            DataTable otbToRead = new DataTable();
            Dictionary<string, IS50ConnectedService> loServices = new Dictionary<string, IS50ConnectedService>();
            SetupAddons loControlAddons = new SetupAddons();
            // Both flags are compared with the database's own true literal. If the query fails,
            // even the three fixed services are skipped, so the list is empty.
            if (DB.SQLExec(string.Format("SELECT * FROM {0} WHERE INSTALADO = {1} AND VISIBLE = {1} ", DB.SQLDatabase("COMUNES", "MODULOS"), DB.SQLTrue()), ref otbToRead, 0, false))
            {
                // The fixed services are added first and keyed by their trimmed, upper-cased name.
                // A table row named "Sage Bank Feeds " therefore matches the bank-feeds entry and
                // is dropped below. Dictionary.Add throws on a duplicate key, so these three names
                // must stay distinct.
                IS50ConnectedService loService = new ServiceOffice365();
                loServices.Add(loService.ServiceName.Trim().ToUpper(), loService);
                loService = new ServiceBankFeeds(loControlAddons);
                loServices.Add(loService.ServiceName.Trim().ToUpper(), loService);
                loService = new ServiceAddons();
                loServices.Add(loService.ServiceName.Trim().ToUpper(), loService);

                foreach (DataRow lrRow in otbToRead.Rows)
                {
                    // The row's state comes from its INSTALADO and VISIBLE flags. Because the
                    // query keeps only rows where both are true, every row here arrives Connected.
                    loService = new S50ConnectedServiceBase(loControlAddons, lrRow);
                    if (!loServices.ContainsKey(loService.ServiceName.Trim().ToUpper()))
                    {
                        loServices.Add(loService.ServiceName.Trim().ToUpper(), loService);
                    }
                }
            }
            return loServices.Values.ToList();
        }

        private ConnectedJourneyConstants.ServerConfig _GetConfig()
        {
            object loOutVarConfig = "";
            // A missing variable gives "0". A boolean value becomes "1" or "0", so true parses as
            // enum value 1. Any other value is used as its text.
            _cServerConfig = EW_GLOBAL._GetDbVariable("wc_ConnectedServices", ref loOutVarConfig) ? (loOutVarConfig is bool ? Convert.ToString(Convert.ToInt32(loOutVarConfig)) : Convert.ToString(loOutVarConfig)) : "0";
            ConnectedJourneyConstants.ServerConfig loConfig;
            // Enum.TryParse also accepts numeric text, including numbers with no named member.
            // Text that parses neither way gives the enum's default, value 0.
            if (!Enum.TryParse(_cServerConfig, out loConfig))
            {
                return default(ConnectedJourneyConstants.ServerConfig);
            }
            return loConfig;
        }

        /// <summary>
        /// Each read returns a new empty dictionary. Assigned values are discarded.
        /// </summary>
        public Dictionary<string, string> _AdditionalParameters
        {
            get
            {
                return new Dictionary<string, string>();
            }
            set
            {
            }
        }
    }

    /// <summary>
    /// Holds the parts of a custom-scheme URL. The scheme selects the action, and the path splits
    /// into a key and a parameter.
    /// </summary>
    public class ParamsAction
    {
        public enum Action
        {
            NONE,
            CLIENTURL,
            INTERNAL,
            NAVIGATE
        }
        private string _cKey;
        private string _cParam;
        private Action _oAction;
        private CustomUriSchemeEventArgs _oUrl;

        public CustomUriSchemeEventArgs _Args
        {
            get
            {
                return _oUrl;
            }
        }
        public string _Key
        {
            get
            {
                return _cKey;
            }
        }
        public string _Param
        {
            get
            {
                return _cParam;
            }
        }
        public Action _Action
        {
            get
            {
                return _oAction;
            }
        }

        public ParamsAction(CustomUriSchemeEventArgs toUrl)
        {
            Action loAction;
            // The scheme is upper-cased because Enum.TryParse is case-sensitive here; "navigate"
            // maps to NAVIGATE. Any unknown scheme maps to NONE.
            _oAction = Enum.TryParse(toUrl.Url.Scheme.ToUpper(), out loAction) ? loAction : Action.NONE;
            _oUrl = toUrl;

            // Splits at the first underscore, so the path "key_param" gives Key "key" and Param
            // "param". With no underscore, or with one in first position, both parts are empty.
            int lnIndex = toUrl.Url.AbsolutePath.IndexOf("_");
            _cKey = lnIndex > 0 ? toUrl.Url.AbsolutePath.Substring(0, lnIndex) : "";
            _cParam = lnIndex > 0 ? toUrl.Url.AbsolutePath.Substring(lnIndex + 1) : "";
        }
    }

    public class ServiceAddons : IS50ConnectedService
    {
        public string ServiceName
        {
            get
            {
                return "Sage 50 Star Service";
            }
        }
        public string Key        {
            get
            {
                return "extension";
            }
        }
        public ConnectedServiceState State
        {
            get
            {
                return ConnectedServiceState.Connected;
            }
        }
        /// <summary>
        /// Opens the add-on setup dialog and ignores tcParam. It always returns false, so the
        /// caller never sees an install.
        /// </summary>
        public bool Execute(IUserControlConnectedServices toSender, string tcParam)
        {
            new sage._50.Forms.frmSetupAddons(1)._ShowDialog();
            return false;
        }
    }

    public class ServiceOffice365 : IS50ConnectedService
    {
        public string ServiceName
        {
            get
            {
                return "Microsoft Office 365";
            }
        }
        public string Key
        {
            get
            {
                return "office365";
            }
        }
        public ConnectedServiceState State
        {
            get
            {
                // The state follows the global wl_o365 flag, read with false as its fallback
                // value.
                return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_o365", false)) ? ConnectedServiceState.Connected : ConnectedServiceState.NotConnected;
            }
        }
        public bool Execute(IUserControlConnectedServices toSender, string tcParam)
        {
            // Opens the current company group's form and refreshes the sender when that form
            // closes. It moves focus to the Office 365 field and enters edit mode unless the form
            // is read-only.
            GrupoEmpresa loFormMante = new GrupoEmpresa(GrupoEmpresa._CodigoGrupoActual());
            loFormMante._Show();
            loFormMante.OnFormClose += delegate (object sender, FormClosingEventArgs e)
            {
                toSender._Refresh();
            };
            loFormMante._FormMante._EstablecerFocoO365();
            if (!loFormMante._ReadOnly)
            {
                loFormMante.EditarForm();
            }
            return false;
        }
    }

    /// <summary>
    /// Uses the base class's install and uninstall logic under the fixed key ASF50BANKINGC. Its
    /// state comes from the wl_sagebankfeeds flag, not from a table row.
    /// </summary>
    public class ServiceBankFeeds : S50ConnectedServiceBase
    {
        public override string Key
        {
            get
            {
                return "ASF50BANKINGC";
            }
        }
        public override ConnectedServiceState State
        {
            get
            {
                return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sagebankfeeds", false)) ? ConnectedServiceState.Connected : ConnectedServiceState.NotConnected;
            }
        }
        /// <summary>
        /// Receives the same SetupAddons instance that _GetServices shares with the table-driven
        /// services.
        /// </summary>
        public ServiceBankFeeds(SetupAddons toSetupAddons) : base(toSetupAddons, "Sage Bank Feeds") { }
    }
    /// <summary>
    /// A service backed by an add-on. Its name doubles as its Key unless a subclass overrides Key.
    /// </summary>
    public class S50ConnectedServiceBase : IS50ConnectedService
    {
        private string _cName;
        private ConnectedServiceState _oState;
        private SetupAddons _oControlAddons;

        public virtual string ServiceName
        {
            get
            {
                return _cName;
            }
        }
        public virtual string Key
        {
            get
            {
                return _cName;
            }
        }
        public virtual ConnectedServiceState State
        {
            get
            {
                return _oState;
            }
        }
        public SetupAddons _ControlAddons
        {
            // The getter is private and creates a SetupAddons on first use if none was set.
            private get
            {
                if (_oControlAddons == null)
                {
                    _oControlAddons = new SetupAddons();
                }
                return _oControlAddons;
            }
            set
            {
                _oControlAddons = value;
            }
        }

        public S50ConnectedServiceBase(SetupAddons toSetupAddons, string tcName)
        {
            _cName = tcName;
            _oControlAddons = toSetupAddons;
        }
        /// <summary>
        /// NOMBRE becomes both the ServiceName and the Key passed to install and uninstall.
        /// </summary>
        public S50ConnectedServiceBase(SetupAddons toSetupAddons, DataRow toRow) : this(toSetupAddons, Convert.ToString(toRow["NOMBRE"]))
        {
            _oState = Convert.ToBoolean(toRow["INSTALADO"]) && Convert.ToBoolean(toRow["VISIBLE"]) ? ConnectedServiceState.Connected : ConnectedServiceState.NotConnected;
        }
        public virtual bool Execute(IUserControlConnectedServices toSender, string tcParam)
        {
            bool llInstall = false;
            // tcParam is lower-cased, so "Instalar" also installs. Any value other than "instalar"
            // or "desinstalar" does nothing and returns false.
            switch (tcParam.ToLower())
            {
                case "instalar":
                    llInstall = _Install(toSender);
                    break;
                case "desinstalar":
                    llInstall = _UnInstall(toSender);
                    break;
                default:
                    break;
            }
            // Licence access is updated and _CerrarAplicacion is called only after a successful
            // install or uninstall.
            if (llInstall)
            {
                LICENCIAS._ActualizarAccesolic();
                _oControlAddons._CerrarAplicacion();
            }
            return llInstall;
        }
        protected virtual bool _Install(IUserControlConnectedServices toSender)
        {
            // Uses the add-on's Key as the identifier. A subclass can change the target by
            // overriding Key.
            return _oControlAddons._InstalarAddon(0, Key, false);
        }
        protected virtual bool _UnInstall(IUserControlConnectedServices toSender)
        {
            return _oControlAddons._DesInstalarAddon(0, Key, false, "");
        }
    }
}
