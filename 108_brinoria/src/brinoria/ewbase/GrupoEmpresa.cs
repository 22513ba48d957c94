/*
 * Maintains one record of the company-group table (gruposemp) and the settings attached to it. The
 * constructors limit browsing to groups that share the current principal group code. _Load reads
 * the row into _lisCampos, then loads the group's companies, the backup configuration and the
 * new-exercise settings, and the typed properties read and write those values. Saving runs
 * _Save_Before, which validates an edit or creates a whole new group behind a progress window, and
 * then _Save: it pushes company flags into each exercise database, serializes the backup settings
 * into BCK_CFG, calls the base save and then creates or removes scheduled tasks and sync datasets.
 * _LiberarCuenta and _DeleteConfiguracionesOverdrive switch those services off again, and the
 * nested URLs class manages the group's URL lines, storing user names and changed passwords
 * encrypted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Xml.Serialization;
using System.IO;
using brinoria.@global;
using System.Drawing;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.empresa;
using brinoria.ewbase.Clases;
using brinoria.ewbase.DataAccess;
using brinoria.formul.Forms;
using brinoria.usuario;
using brinoria.functions.Clases;
using DependencyInjection = brinoria.@global.DependencyInjection;


namespace brinoria.ewbase
{
      /// <summary>
      /// Field values for the current row live in the inherited _lisCampos dictionary, keyed by
      /// upper-case column name. Backup and SMTP settings live in the separate _oBckCfg object and
      /// reach the row only as XML in the BCK_CFG field, written during _Save.
      /// </summary>
      public class GrupoEmpresa : ewMante, INotifyPropertyChanged,brinoria.ewbase.interficies.IGrupoEmpresa
      {
        /// <summary>
        /// Progress window created by progressBarInicializar, stepped by progressBarActualizar and
        /// closed by progressBarCerrar. It stays null until the first group creation that has a
        /// linked form.
        /// </summary>
        protected internal frmProgreso _oFrmProgreso;
        /// <summary>
        /// _Save_Before replaces this with a fresh worker for each group creation and sets it to
        /// null afterwards, so code running after a creation cannot assume it is non-null.
        /// </summary>
        protected internal System.ComponentModel.BackgroundWorker _BackGroundWorker = new BackgroundWorker();
        #region CONSTRUCTOR

        /// <summary>
        /// Parameterless form used for browsing and for entering new groups. It leaves _Codigo
        /// empty and does not call _Load, so _lisCampos-backed properties return their defaults
        /// until a record is loaded.
        /// </summary>
        public GrupoEmpresa()
        {
            _Clave = "Codigo";
            _DataBase = "zallaviasys";
            _Tabla = "gruposemp";
            _TituloMantenimiento = "Mantenimiento grupos de empresas";

            //Para saber si los registros a consultar son del grupo principal
            //o de un grupo secundario usamos el campo CODPRIPAL
            //El grupo principal viene a ser el grupo de empresas actual
            //Si el campo codpripal es eual al código del grupo actual
            //estamos en un grupoemp principal, de lo contrario secundario
            //y ambos grupos tienen el mismo codpripal
            string lcGrupoPrincipal = DB.DbComunes.Trim().Substring(4, 4);
            // The previous line takes the four characters after index 4 of the trimmed
            // common-database name; it throws ArgumentOutOfRangeException if that name is shorter
            // than 8 characters. With a name such as COMU0042 it yields 0042. This call then maps
            // the code to its principal group, so a secondary group and its principal resolve to
            // the same value.
            lcGrupoPrincipal = brinoria.db.GrupoempTools._Obtener_CodGrupoPripal(lcGrupoPrincipal);

            // Navigation and the browser use the same CODPRIPAL filter. From any group the user
            // therefore sees the principal group and all of its secondary groups, and no groups
            // belonging to another principal.
            Navegacion._Condicion = " CODPRIPAL = " + DB.SQLString(lcGrupoPrincipal) + " ";

            _Browser_Campos = "codigo, nombre, codpripal";
            _Browser_Titulos_Campos = "Código, Nombre, Principal";
            _Browser_Titulo = "Listado de grupos de empresa";
            _Browser_Campo_Predet = "Nombre";
            _Browser_Condicion = " CODPRIPAL = " + DB.SQLString(lcGrupoPrincipal) + " ";
            _Pantalla = "GRUPOSEMP";
            // Form type the base maintenance class opens when this record is shown.
            _FormManteBaseType = typeof(frmGruposEmp);

            _Codigo = string.Empty;
            // Created before any _New or _Load call, because _New calls _NuevoEjercicio._New and
            // _Load deserializes into it.
            _NuevoEjercicio = new CallaBex.S50.NuevoEjercicio.GrupoEmpConfig(this);
        }

        /// <summary>
        /// Builds the same browsing scope as the parameterless constructor, then checks the given
        /// code and loads it immediately.
        /// </summary>
        public GrupoEmpresa(string tcCodigo)
        {
            _Clave = "Codigo";
            _DataBase = "zallaviasys";
            _Tabla = "gruposemp";
            _TituloMantenimiento = "Mantenimiento grupos de empresas";

            //Para saber si los registros a consultar son del grupo principal
            //o de un grupo secundario usamos el campo CODPRIPAL
            //El grupo principal viene a ser el grupo de empresas actual
            //Si el campo codpripal es eual al código del grupo actual
            //estamos en un grupoemp principal, de lo contrario secundario
            //y ambos grupos tienen el mismo codpripal
            string lcGrupoPrincipal = DB.DbComunes.Trim().Substring(4, 4);
            lcGrupoPrincipal = brinoria.db.GrupoempTools._Obtener_CodGrupoPripal(lcGrupoPrincipal);

            Navegacion._Condicion = " CODPRIPAL = " + DB.SQLString(lcGrupoPrincipal) + " ";

            _Browser_Campos = "codigo, nombre, codpripal";
            _Browser_Titulos_Campos = "Código, Nombre, Principal";
            _Browser_Titulo = "Listado de grupos de empresas";
            _Browser_Campo_Predet = "Nombre";
            _Browser_Condicion = " CODPRIPAL = " + DB.SQLString(lcGrupoPrincipal) + " ";
            _Pantalla = "GRUPOSEMP";
            _FormManteBaseType = typeof(frmGruposEmp);
            // Cleared first so that only the checks below can leave a message; callers read it
            // after construction to detect a bad code.
            _Error_Message = "";

            // A blank code skips validation entirely. Errors are only recorded in _Error_Message
            // and loading still goes ahead. For example, "12" gives the format message, and "0042"
            // with no COMU0042 database on the server gives the missing-database message.
            if (!string.IsNullOrWhiteSpace(tcCodigo))
            {
                if (tcCodigo.Length != 4)
                {
                    _Error_Message = "El código de grupo no tiene el formato correcto, debería constar de 4 dígitos.";
                }
                else
                {
                    // Each group has its own common database named "COMU" followed by the
                    // four-character group code. The same naming is used throughout this class.
                    string lcBBDD = "COMU" + tcCodigo;
                    if (!DB._SQLExisteBBDD(lcBBDD))
                    {
                        _Error_Message = "El código de grupo no es correcto, no existe la base de datos " + lcBBDD + " en el servidor SQL.";
                    }
                }
            }

            // Must exist before _Load below, which deserializes the NUEVOEJER field into it.
            _NuevoEjercicio = new CallaBex.S50.NuevoEjercicio.GrupoEmpConfig(this);

            // The code is stored even when validation failed, so _Load runs with whatever was
            // passed.
            _Codigo = tcCodigo;
            _Load();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is subscribed; the null check
        /// avoids a NullReferenceException.
        /// </summary>
        private void NotifyPropertyChanged(String tcPropiedadModificada)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(tcPropiedadModificada));
        }
        #endregion

        #region CAMPOS Y PROPIEDADES

        /// <summary>
        /// Options collected for creating a new group. The EntrandoNuevo branch of _Save_Before
        /// passes them to GrupoempTools._Crear_Grupo, and JsonDetalle records them. _DescargarDatos
        /// resets the first group of them but leaves the two unit-test fields and _CfgCrearGrupoP
        /// as they are.
        /// </summary>
        public string _CfgCrearGrupo_NombreEmpresa = "";
        public string _CfgCrearGrupo_CifEmpresa = "";
        public bool _CfgCrearGrupo_ConservarClientes = false;
        public bool _CfgCrearGrupo_ConservarUsuarios = false;
        public string _CfgCrearGrupo_Ejercicio = "";
        public bool _CfgCrearGrupo_EjerParti = false;
        /// <summary>
        /// The start and end dates are only meaningful when _CfgCrearGrupo_EjerParti is true. Both
        /// are passed through unchanged to the creation routine.
        /// </summary>
        public DateTime? _CfgCrearGrupo_FIniEjerParti = null;
        public DateTime? _CfgCrearGrupo_FFinEjerParti = null;
        public bool _CfgCrearGrupo_LongitudesEstandar = false;
        /// <summary>
        /// When true, _Save_Before turns off GrupoempTools logging and sets the server path from
        /// _CfgCrearGrupo_EuroservModoUnitTest instead of the global wc_iniservidor variable.
        /// </summary>
        public bool _CfgCrearGrupo_ModoUnitTest = false;
        public string _CfgCrearGrupo_EuroservModoUnitTest = "";
        /// <summary>
        /// Copied into GrupoempTools._CrearGrupoP only for the duration of a group creation, and
        /// reset to empty right after it.
        /// </summary>
        public string _CfgCrearGrupoP = "";

        /// <summary>
        /// Pattern shared by the _lisCampos-backed properties below: when the column is missing
        /// from the loaded structure, the getter returns a default ("", false or 0) and the setter
        /// silently ignores the value. A missing column therefore never throws.
        /// </summary>
        public string _CodPripal
        {
            get
            {
                if (_lisCampos.ContainsKey("CODPRIPAL"))
                    return Convert.ToString(_lisCampos["CODPRIPAL"]._NewVal);
                else
                    return "";
            }
            set
            {
                if (_lisCampos.ContainsKey("CODPRIPAL"))
                    _lisCampos["CODPRIPAL"]._NewVal = value;
            }
        }

        /// <summary>
        /// Marks the principal group. _Delete refuses to delete it, and after saving it triggers
        /// _ActualizarCopiaTodos and the propagation of the backup type to the other groups.
        /// </summary>
        public bool _Pripal
        {
            get
            {
                return _lisCampos.ContainsKey("PRIPAL") &&
                    Convert.ToBoolean(_lisCampos["PRIPAL"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("PRIPAL"))
                    _lisCampos["PRIPAL"]._NewVal = value;
            }
        }

        /// <summary>
        /// Group-level flag for contact sync. _Save overwrites it with whether any company row has
        /// contact set, and _LiberarCuenta clears it.
        /// </summary>
        public bool _Contact
        {
            get
            {
                return _lisCampos.ContainsKey("CONTACT") &&
                    Convert.ToBoolean(_lisCampos["CONTACT"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("CONTACT"))
                    _lisCampos["CONTACT"]._NewVal = value;
            }
        }

        public bool _FechaCo
        {
            get
            {
                return _lisCampos.ContainsKey("FECHA_CO") &&
                    Convert.ToBoolean(_lisCampos["FECHA_CO"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("FECHA_CO"))
                    _lisCampos["FECHA_CO"]._NewVal = value;
            }
        }

        /// <summary>
        /// Turning automatic accounting off also clears NOTIFICA, so notifications can never remain
        /// on without it. Turning it on leaves NOTIFICA unchanged.
        /// </summary>
        public bool _ContaAuto
        {
            get
            {
                return _lisCampos.ContainsKey("AUTO_CON") &&
                    Convert.ToBoolean(_lisCampos["AUTO_CON"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("AUTO_CON"))
                    _lisCampos["AUTO_CON"]._NewVal = value;

                if (!value && _lisCampos.ContainsKey("NOTIFICA"))
                {
                    _lisCampos["NOTIFICA"]._NewVal = value;
                }
            }
        }

        public bool _Notifica
        {
            get
            {
                return _lisCampos.ContainsKey("NOTIFICA") &&
                    Convert.ToBoolean(_lisCampos["NOTIFICA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("NOTIFICA"))
                    _lisCampos["NOTIFICA"]._NewVal = value;
            }
        }

        public string _LetraPorDefectoCaptu
        {
            get
            {
                if (_lisCampos.ContainsKey("LETRA_CAP"))
                    return Convert.ToString(_lisCampos["LETRA_CAP"]._NewVal);
                return string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("LETRA_CAP"))
                    _lisCampos["LETRA_CAP"]._NewVal = value;
            }
        }

        /// <summary>
        /// A blank stored exercise falls back to _cEjerPredet. That cache is only filled by the
        /// _Obtener_Empresas_Grupo overloads that record it, so the fallback is empty until one of
        /// them has run. A missing EJER_CON column returns empty.
        /// </summary>
        public string _EjercicioContacts
        {
            get
            {
                if (_lisCampos.ContainsKey("EJER_CON"))
                    if (Convert.ToString(_lisCampos["EJER_CON"]._NewVal).Trim() == "")
                        return _cEjerPredet;
                    else
                        return Convert.ToString(_lisCampos["EJER_CON"]._NewVal);
                    return string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("EJER_CON"))
                    _lisCampos["EJER_CON"]._NewVal = value;
            }
        }

        /// <summary>
        /// Raw FREC_CTC value, which holds the sync interval in seconds as defined by
        /// FrecuenciaSincro. _GuardarConfiguracionOverdrive writes it to every group that shares
        /// the principal code.
        /// </summary>
        public int _FrecuenciaContactosCampo
        {
            get
            {
                if (_lisCampos.ContainsKey("FREC_CTC"))
                    return Convert.ToInt32(_lisCampos["FREC_CTC"]._NewVal);
                return 0;
            }
            set
            {
                if (_lisCampos.ContainsKey("FREC_CTC"))
                    _lisCampos["FREC_CTC"]._NewVal = value;
            }
        }

        /// <summary>
        /// The stored number is converted to a string and then parsed. For example, 3600 becomes
        /// "3600" and parses to UnaHora. Enum.Parse accepts numeric strings outside the defined
        /// members, so a stored 100 yields (FrecuenciaSincro)100 without an error.
        /// </summary>
        public FrecuenciaSincro _FrecuenciaContactos
        {
            get
            {
                return (FrecuenciaSincro)Enum.Parse(
                    typeof(FrecuenciaSincro), Convert.ToString(_FrecuenciaContactosCampo)
                    );
            }
            set
            {
                _FrecuenciaContactosCampo = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Raw FREC_DAS value, the dashboard calculation interval in seconds as defined by
        /// FrecuenciaSincroDashBoard. It is also written to every group that shares the principal
        /// code.
        /// </summary>
        public int _FrecuenciaDashboardCampo
        {
            get
            {
                if (_lisCampos.ContainsKey("FREC_DAS"))
                    return Convert.ToInt32(_lisCampos["FREC_DAS"]._NewVal);
                return 0;
            }
            set
            {
                if (_lisCampos.ContainsKey("FREC_DAS"))
                    _lisCampos["FREC_DAS"]._NewVal = value;
            }
        }

        /// <summary>
        /// Same numeric round trip as _FrecuenciaContactos, but against the dashboard enum.
        /// </summary>
        public FrecuenciaSincroDashBoard _FrecuenciaDashboard
        {
            get
            {
                return (FrecuenciaSincroDashBoard)Enum.Parse(
                    typeof(FrecuenciaSincroDashBoard), Convert.ToString(_FrecuenciaDashboardCampo)
                    );
            }
            set
            {
                _FrecuenciaDashboardCampo = Convert.ToInt32(value);
            }
        }
        /// <summary>
        /// A DBNull column value maps to null, so callers can distinguish "never synced" from a
        /// real date.
        /// </summary>
        public DateTime? _UltimaSincronizacion
        {
            get
            {
                if (_lisCampos.ContainsKey("ULT_SYNC"))
                    return
                        (_lisCampos["ULT_SYNC"]._NewVal is DBNull) ?
                            null : Convert.ToDateTime(_lisCampos["ULT_SYNC"]._NewVal);
                return null;
            }
            set
            {
                if (_lisCampos.ContainsKey("ULT_SYNC"))
                    _lisCampos["ULT_SYNC"]._NewVal = value;
            }
        }

        /// <summary>
        /// Per-group scheduled backup switch. _Save_Before validates it against the path, the days
        /// and the hour, and _Save creates or deletes the backup task depending on it.
        /// </summary>
        public bool _Copia
        {
            get
            {
                return _lisCampos.ContainsKey("COPIA") &&
                    Convert.ToBoolean(_lisCampos["COPIA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("COPIA"))
                    _lisCampos["COPIA"]._NewVal = value;
            }
        }

        /// <summary>
        /// Backup of all groups under the principal. It is only acted on when _Pripal is true, and
        /// _ActualizarCopiaTodos mirrors it onto every group of that principal.
        /// </summary>
        public bool _CopiaTodos
        {
            get
            {
                return _lisCampos.ContainsKey("COPIATODOS") &&
                    Convert.ToBoolean(_lisCampos["COPIATODOS"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("COPIATODOS"))
                    _lisCampos["COPIATODOS"]._NewVal = value;
            }
        }

        /// <summary>
        /// _Save always replaces this field with _NuevoEjercicio._Serialize(), so a value set here
        /// is overwritten before the row is written.
        /// </summary>
        public string _NuevoEjer
        {
            get
            {
                if (_lisCampos.ContainsKey("NUEVOEJER"))
                    return Convert.ToString(_lisCampos["NUEVOEJER"]._NewVal);
                else
                    return "";
            }
            set
            {
                if (_lisCampos.ContainsKey("NUEVOEJER"))
                    _lisCampos["NUEVOEJER"]._NewVal = value;
            }
        }

        /// <summary>
        /// In-memory backup and SMTP configuration. _Load replaces it with the deserialized BCK_CFG
        /// value, or with a fresh instance when that field is empty or fails to parse. _Save
        /// serializes it back into BCK_CFG.
        /// </summary>
        private BackupConfig _oBckCfg = new BackupConfig();

        public int _TipoCopiaCampo
        {
            get
            {
                return _oBckCfg._Cloud;
            }
            set
            {
                _oBckCfg._Cloud = value;
            }
        }

        /// <summary>
        /// Typed view of _oBckCfg._Cloud using the same numeric-string parse as the frequency
        /// properties. Undefined numbers pass through as unnamed enum values.
        /// </summary>
        public BackupConfig.TipoCloud _TipoCopia
        {
            get
            {
                return (BackupConfig.TipoCloud)Enum.Parse(
                    typeof(BackupConfig.TipoCloud), Convert.ToString(_TipoCopiaCampo)
                    );
            }
            set
            {
                _TipoCopiaCampo = Convert.ToInt32(value);
            }
        }

        public string _RutaLocalCopia
        {
            get
            {
                return _oBckCfg._Ruta;
            }
            set
            {
                _oBckCfg._Ruta = value;
            }
        }

        public string _EjercicioCopia
        {
            get
            {
                return string.IsNullOrWhiteSpace(_oBckCfg._Ejercici) ?
                    "Todos" : _oBckCfg._Ejercici;
            }
            set
            {
                _oBckCfg._Ejercici = value;
            }
        }

        public string[] _Ejercicios
        {
            get
            {
                DataTable pdtEjercicios = _ObtenerEjerciciosGrupo();
                string[] result;
                int lnPos = 0;

                result = new string[pdtEjercicios.Rows.Count + 1];
                result[0] = "Todos";
                lnPos++;
                foreach (DataRow row in pdtEjercicios.Rows)
                {
                    result[lnPos] = row["ano"].ToString().Trim();
                    lnPos++;
                }

                return result;
            }
        }

        public bool _CopiaReports
        {
            get
            {
                return _oBckCfg._Reports;
            }
            set
            {
                _oBckCfg._Reports = value;
            }
        }

        public bool _CopiaImagenes
        {
            get
            {
                return _oBckCfg._Fotos;
            }
            set
            {
                _oBckCfg._Fotos = value;
            }
        }

        public bool _CopiaDocumentos
        {
            get
            {
                return _oBckCfg._DocsExp;
            }
            set
            {
                _oBckCfg._DocsExp = value;
            }
        }

        public bool _CopiaFacturasElec
        {
            get
            {
                return _oBckCfg._Efactura;
            }
            set
            {
                _oBckCfg._Efactura = value;
            }
        }

        /// <summary>
        /// Zero is normalized to 1 on both read and write, and the read also stores the 1 back into
        /// _oBckCfg. Convert.ToInt32 rounds to the nearest even number, so 2.5 becomes 2 and 3.7
        /// becomes 4.
        /// </summary>
        public decimal _CopiaNumCopias
        {
            get
            {
                if (_oBckCfg._Copias == 0)
                    _oBckCfg._Copias = 1;
                return Convert.ToDecimal(_oBckCfg._Copias);
            }
            set
            {
                _oBckCfg._Copias = Convert.ToInt32(value) == 0 ?
                    1 : Convert.ToInt32(value);
            }
        }

        public string _CopiaHora
        {
            get
            {
                return _oBckCfg._Hora;
            }
            set
            {
                _oBckCfg._Hora = value;
            }
        }

        /// <summary>
        /// Days are indexed 0 to 6 from Monday to Sunday. Getters call _CheckDiasSemana before
        /// indexing; setters index _DiasSemana directly.
        /// </summary>
        public bool _CopiaLunes
        {
            get
            {
                _oBckCfg._CheckDiasSemana();
                return _oBckCfg._DiasSemana[0];
            }
            set
            {
                _oBckCfg._DiasSemana[0] = value;
            }
        }

        public bool _CopiaMartes
        {
            get
            {
                _oBckCfg._CheckDiasSemana();
                return _oBckCfg._DiasSemana[1];
            }
            set
            {
                _oBckCfg._DiasSemana[1] = value;
            }
        }

        public bool _CopiaMiercoles
        {
            get
            {
                _oBckCfg._CheckDiasSemana();
                return _oBckCfg._DiasSemana[2];
            }
            set
            {
                _oBckCfg._DiasSemana[2] = value;
            }
        }

        public bool _CopiaJueves
        {
            get
            {
                _oBckCfg._CheckDiasSemana();
                return _oBckCfg._DiasSemana[3];
            }
            set
            {
                _oBckCfg._DiasSemana[3] = value;
            }
        }

        public bool _CopiaViernes
        {
            get
            {
                _oBckCfg._CheckDiasSemana();
                return _oBckCfg._DiasSemana[4];
            }
            set
            {
                _oBckCfg._DiasSemana[4] = value;
            }
        }

        public bool _CopiaSabado
        {
            get
            {
                _oBckCfg._CheckDiasSemana();
                return _oBckCfg._DiasSemana[5];
            }
            set
            {
                _oBckCfg._DiasSemana[5] = value;
            }
        }

        public bool _CopiaDomingo
        {
            get
            {
                _oBckCfg._CheckDiasSemana();
                return _oBckCfg._DiasSemana[6];
            }
            set
            {
                _oBckCfg._DiasSemana[6] = value;
            }
        }

        /// <summary>
        /// Semicolon-separated list of recipients. _GuardarConfigCopiaOverdrive splits it on ';' to
        /// build the notification list.
        /// </summary>
        public string _CopiaPara
        {
            get
            {
                return _oBckCfg._EmailTo;
            }
            set
            {
                _oBckCfg._EmailTo = value;
            }
        }

        public string _CopiaCC
        {
            get
            {
                return _oBckCfg._EmailCc;
            }
            set
            {
                _oBckCfg._EmailCc = value;
            }
        }

        public bool _EnvioNotificaciones
        {
            get
            {
                return _oBckCfg._EnvioNotificaciones;
            }
            set
            {
                _oBckCfg._EnvioNotificaciones = value;
            }
        }

        /// <summary>
        /// These SMTP properties pass straight through to _oBckCfg._ConfigSmtp. They are persisted
        /// only as part of the BCK_CFG XML.
        /// </summary>
        public string _EmailFrom
        {
            get
            {
                return _oBckCfg._ConfigSmtp.EmailFrom;
            }
            set
            {
                _oBckCfg._ConfigSmtp.EmailFrom = value;
            }
        }

        public string _NombreMail
        {
            get
            {
                return _oBckCfg._ConfigSmtp.NombreMail;
            }
            set
            {
                _oBckCfg._ConfigSmtp.NombreMail = value;
            }
        }

        public string _UserMail
        {
            get
            {
                return _oBckCfg._ConfigSmtp.UserMail;
            }
            set
            {
                _oBckCfg._ConfigSmtp.UserMail = value;
            }
        }

        public string _ClaveMail
        {
            get
            {
                return _oBckCfg._ConfigSmtp.ClaveMail;
            }
            set
            {
                _oBckCfg._ConfigSmtp.ClaveMail = value;
            }
        }

        public string _Smtp
        {
            get
            {
                return _oBckCfg._ConfigSmtp.Smtp;
            }
            set
            {
                _oBckCfg._ConfigSmtp.Smtp = value;
            }
        }

        public int _Port
        {
            get
            {
                return _oBckCfg._ConfigSmtp.Port;
            }
            set
            {
                _oBckCfg._ConfigSmtp.Port = value;
            }
        }

        public bool _CifradoSSL
        {
            get
            {
                return _oBckCfg._ConfigSmtp.CifradoSSL;
            }
            set
            {
                _oBckCfg._ConfigSmtp.CifradoSSL = value;
            }
        }

        public bool _RequiereAutenticacion
        {
            get
            {
                return _oBckCfg._ConfigSmtp.RequiereAutenticacion;
            }
            set
            {
                _oBckCfg._ConfigSmtp.RequiereAutenticacion = value;
            }
        }

        public string _Firma
        {
            get
            {
                return _oBckCfg._ConfigSmtp.Firma;
            }
            set
            {
                _oBckCfg._ConfigSmtp.Firma = value;
            }
        }

        public int _TipoConexion
        {
            get
            {
                return _oBckCfg._TipoConexion;
            }
            set
            {
                _oBckCfg._TipoConexion = value;
            }
        }

        /// <summary>
        /// Cache of the last exercise year and its connection name read by
        /// _Obtener_Empresas_Grupo() or _Obtener_Empresas_Grupo(string). _EjercicioContacts uses
        /// the year as its fallback.
        /// </summary>
        private string _cEjerPredet = string.Empty;
        private string _cConexEjerPredet = string.Empty;
        /// <summary>
        /// Instance created with an empty group, used only by _HaySincroContactsActiva.
        /// </summary>
        private brinoria.functions.Overdrive loOverdriveInstanceForSyncCheck = new brinoria.functions.Overdrive("", false);

        /// <summary>
        /// Company rows of the group, with contact, capture, dashboard and user_rol flags and
        /// pyg_bal. _Load fills it, the form edits it, and _Save writes it back into each
        /// exercise's EMPRESA table.
        /// </summary>
        private DataTable dtEmpresasGrupo;
        public DataTable _dtEmpresasGrupo
        {
            get
            {
                // The lazy default has the same eight columns as _Obtener_Empresas_Grupo(), so
                // code that reads those columns works before anything has been loaded.
                if (dtEmpresasGrupo == null)
                {
                    dtEmpresasGrupo = new DataTable();
                    dtEmpresasGrupo.Columns.Add("codigo", typeof(string));
                    dtEmpresasGrupo.Columns.Add("nombre", typeof(string));
                    dtEmpresasGrupo.Columns.Add("contact", typeof(bool));
                    dtEmpresasGrupo.Columns.Add("guid_id", typeof(string));
                    dtEmpresasGrupo.Columns.Add("user_rol", typeof(bool));
                    dtEmpresasGrupo.Columns.Add("capture", typeof(bool));
                    dtEmpresasGrupo.Columns.Add("dashboard", typeof(bool));
                    dtEmpresasGrupo.Columns.Add("pyg_bal", typeof(string));
                }
                return dtEmpresasGrupo;
            }
            set { dtEmpresasGrupo = value; }
        }


        private DataTable dtPerAnual;
        /// <summary>
        /// Lazily loads, once, the PERANUAL rows coded N1, N2 and N3, the same codes the pyg_bal
        /// column can hold (with N1 as the SQL default). Setting null forces a reload on the next
        /// read.
        /// </summary>
        public DataTable _PerAnual
        {
            get
            {
                if (dtPerAnual == null)
                {
                    dtPerAnual = new DataTable();
                    DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabase("PERANUAL") +
                        " WHERE codigo = " + DB.SQLString("N1") +
                        " OR codigo = " + DB.SQLString("N2") +
                        " OR codigo = " + DB.SQLString("N3"), ref dtPerAnual);
                }
                return dtPerAnual;
            }
            set { dtPerAnual = value; }
        }

        public string _ConexEjerPredet
        {
            get { return _cConexEjerPredet; }
        }

        public bool _Des_Foto
        {
            get
            {
                return _lisCampos.ContainsKey("DES_FOTO") &&
                    Convert.ToBoolean(_lisCampos["DES_FOTO"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("DES_FOTO"))
                    _lisCampos["DES_FOTO"]._NewVal = value;
            }
        }

        /// <summary>
        /// Defaults to true and keeps that value when the option is not visible for the group,
        /// because LoadGestionComercial only reads the stored value when it is visible.
        /// </summary>
        private bool _lGestionComercial = true;

        /// <summary>
        /// Evaluated on every read from the current _Codigo. Assigning to it has no effect.
        /// </summary>
        public bool _GestionComercialVisible
        {
            get
            {
                return brinoria.@global.LogicaGestionComercial.GetVisibilidadActivarGestionComercial(this._Codigo);
            }
            set
            {
            }
        }

        /// <summary>
        /// Called at the end of _Load.
        /// </summary>
        private void LoadGestionComercial()
        {
            if (_GestionComercialVisible)
            {
                _lGestionComercial = brinoria.@global.LogicaGestionComercial.GetValueFromWlGestionComercial(this._Codigo);
            }
        }

        /// <summary>
        /// Called from _Save only after a successful save. It writes nothing when the option is not
        /// visible.
        /// </summary>
        private void SaveGestionComercial()
        {
            if (_GestionComercialVisible)
            {
                brinoria.@global.LogicaGestionComercial.SetValueToWlGestionComercial(_GestionComercial, this._Codigo);
            }
        }

        public bool _GestionComercial
        {
            get
            {
                return _lGestionComercial;
            }
            set
            {
                _lGestionComercial = value;
            }
        }
        #endregion

        /// <summary>
        /// Runs before the base save, and its behaviour depends on _Estado. While waiting for a
        /// code it rejects unusable codes. When entering a new record it creates the group's
        /// databases. When editing it validates the backup and sync settings. Returning false stops
        /// the save.
        /// </summary>
        public override bool _Save_Before()
        {
            bool tlOk = true;

            // Name of the group's own common database, used by both the existence check and the
            // post-creation bookkeeping below.
            string lcBBDD = "COMU" + _Codigo;

            // Each rejection below clears _Codigo and keeps the state at EsperandoCodigo, so the
            // form asks for a new code instead of continuing.
            if (_Estado == _EstadosMantenimiento.EsperandoCodigo)
            {
                // Creating groups is refused while the global wl_demo variable is true.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")))
                {
                    _Error_Message = "No se pueden dar de alta grupos de empresa nuevos en una versión demo de Sage 50.";
                    if (_FormMante is FormMante loFormManteWpf)
                    {
                        loFormManteWpf._SetError_OnPrincipalControl(_Error_Message);
                    }
                    _Codigo = "";
                    _Estado = _EstadosMantenimiento.EsperandoCodigo;
                    return false;
                }
                else if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("gruposemp", "codigo", this._Codigo, "codigo", "zallaviasys"))))
                {
                    // Here gruposemp already has a row with this code, so the code is taken even
                    // if this installation did not create it.
                    _Error_Message = "ATENCIÓN: El código de grupo " + this._Codigo +
                        " ya está siendo utilizado en otra instalación de Sage50 que " +
                        "trabaja contra la misma instancia del servidor SQL." +
                        "\n\nImposible crear nuevo grupo de empresa con este código, " +
                        "introduzca otro código de grupo.";

                    if (_FormMante is FormMante loFormManteWpf)
                    {
                        loFormManteWpf._SetError_OnPrincipalControl(_Error_Message);
                    }
                    _Codigo = "";
                    _Estado = _EstadosMantenimiento.EsperandoCodigo;
                    return false;

                }
                else if (brinoria.db.DB._SQLExisteBBDD(lcBBDD))
                {
                    // The COMU database exists on the server even though no gruposemp row has the
                    // code, so it is refused to avoid reusing that database.
                    _Error_Message = "ATENCIÓN: La base de datos " + lcBBDD +
                        " correspondiente al grupo que pretende crear ya " +
                        "existe en el servidor SQL." +
                        "\n\nImposible crear nuevo grupo de empresa con este código, " +
                        "introduzca otro código de grupo.";

                    if (_FormMante is FormMante loFormManteWpf)
                    {
                        loFormManteWpf._SetError_OnPrincipalControl(_Error_Message);
                    }
                    _Codigo = "";
                    _Estado = _EstadosMantenimiento.EsperandoCodigo;
                    return false;
                }
            }
            else if (_Estado == _EstadosMantenimiento.EntrandoNuevo)
            {
                // A blank code cannot name a database, so creation is not attempted.
                if (string.IsNullOrWhiteSpace(_Codigo)) return false;

                _Error_Message = "";
                string lcMessage = "";
                // New-exercise settings are validated first. Their message replaces _Error_Message
                // only when it is non-empty.
                if (!_NuevoEjercicio._Save_Before(ref lcMessage))
                {
                    if (!string.IsNullOrWhiteSpace(lcMessage))
                        _Error_Message = lcMessage;
                    return false;
                }

                // Logging follows unit-test mode. Only the normal path computes a log file route,
                // so in unit-test mode _RutaFicheroLog keeps whatever value it had before.
                brinoria.db.GrupoempTools._Log = !_CfgCrearGrupo_ModoUnitTest;
                if (!_CfgCrearGrupo_ModoUnitTest)
                {
                    brinoria.db.GrupoempTools._Euroserv = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
                    brinoria.db.GrupoempTools._RutaFicheroLog = brinoria.db.GrupoempTools._Obtener_RutaLog_Automatica(_Codigo, 1);
                }
                else
                {
                    brinoria.db.GrupoempTools._Euroserv = _CfgCrearGrupo_EuroservModoUnitTest;
                }
                // The creation routine reads these static GrupoempTools fields, so they must be
                // set before _Crear_Grupo is called.
                brinoria.db.GrupoempTools._CrearGrupoP = _CfgCrearGrupoP;

                // With a linked form, a background worker and a progress window run while the
                // group is created.
                if (_LinkForm)
                {
                    _BackGroundWorker = new BackgroundWorker();
                    _BackGroundWorker.DoWork += new DoWorkEventHandler(_BackgroundWorker_DoWork);
                    _BackGroundWorker.ProgressChanged += new ProgressChangedEventHandler(_BackgroundWorker_ProgressChanged);
                    _BackGroundWorker.WorkerReportsProgress = true;
                    _BackGroundWorker.WorkerSupportsCancellation = true;

                    // The worker is handed to GrupoempTools through the static _Worker field.
                    // Progress it reports raises ProgressChanged, which steps the window through
                    // progressBarActualizar.
                    brinoria.db.GrupoempTools._Worker = _BackGroundWorker;
                    // The progress window's maximum is set from this step count, 21, with the
                    // counter starting at 0.
                    brinoria.db.GrupoempTools._TotalPasosProgreso = 21;
                    brinoria.db.GrupoempTools._PasoProgreso = 0;

                    _BackGroundWorker.RunWorkerAsync();

                    // The caption joins the code and the trimmed name, for example "... creando
                    // grupo de empresas 0042 - Name".
                    progressBarInicializar("Un momento por favor, creando grupo de empresas " + _Codigo + " - " + _Nombre.Trim(), brinoria.db.GrupoempTools._TotalPasosProgreso);
                }

                // Creation runs synchronously on the calling thread; the worker only provides
                // progress reporting around it.
                tlOk = brinoria.db.GrupoempTools._Crear_Grupo(this._Codigo, this._Nombre, this._CfgCrearGrupo_Ejercicio,
                    this._CfgCrearGrupo_NombreEmpresa, this._CfgCrearGrupo_CifEmpresa, "",
                    this._CfgCrearGrupo_ConservarClientes, this._CfgCrearGrupo_ConservarUsuarios,
                    this._CfgCrearGrupo_EjerParti, this._CfgCrearGrupo_FIniEjerParti, this._CfgCrearGrupo_FFinEjerParti,
                    _CfgCrearGrupo_LongitudesEstandar);

                if (_LinkForm)
                {
                    // DoWork loops until cancellation is requested, so CancelAsync is what ends
                    // it.
                    if (_BackGroundWorker != null && _BackGroundWorker.IsBusy)
                    {
                        _BackGroundWorker.CancelAsync();
                    }
                    // Pumps messages until the worker has actually stopped, so that queued
                    // progress updates are handled before the handlers are detached and the window
                    // is closed.
                    while (_BackGroundWorker.IsBusy)
                    {
                        Application.DoEvents();
                    }
                    _BackGroundWorker.DoWork -= new DoWorkEventHandler(_BackgroundWorker_DoWork);
                    _BackGroundWorker.ProgressChanged -= new ProgressChangedEventHandler(_BackgroundWorker_ProgressChanged);
                    // The worker and the static reference are dropped so that a later creation
                    // starts from a fresh worker.
                    _BackGroundWorker = null;
                    brinoria.db.GrupoempTools._Worker = null;
                    progressBarCerrar();
                }

                brinoria.db.GrupoempTools._CrearGrupoP = "";

                // The message includes the GrupoempTools error text when there is one, and always
                // points to the creation log path.
                if (!tlOk)
                {
                    if (!string.IsNullOrWhiteSpace(brinoria.db.GrupoempTools._Error_Message))
                        this._Error_Message =
                            "Hubo un error en la creación del grupo de empresa." + Environment.NewLine + Environment.NewLine +
                            "Mensaje de error: " + brinoria.db.GrupoempTools._Error_Message + Environment.NewLine + Environment.NewLine +
                            "Puede consultar más detalles en el fichero de log del proceso de creación del grupo: " + Environment.NewLine +
                            brinoria.db.GrupoempTools._RutaFicheroLog;
                    else
                        this._Error_Message =
                            "Error no determinado en la creación del grupo de empresa." + Environment.NewLine + Environment.NewLine +
                            "Puede consultar más detalles en el fichero de log del proceso de creación del grupo: " + Environment.NewLine +
                            brinoria.db.GrupoempTools._RutaFicheroLog;
                }
                else
                {
                    // On success the new COMU database is registered in DB._oAliasDB if it is not
                    // there yet. _ObtenerEjerciciosGrupo and URLs._Load return nothing until this
                    // alias exists.
                    string lcDBAlias = "";
                    String lcDBAliasStr = "[comu" + _Codigo + "].dbo.";
                    if (!brinoria.db.DB._oAliasDB.TryGetValue("COMU" + _Codigo, out lcDBAlias))
                        brinoria.db.DB._oAliasDB.Add("COMU" + _Codigo, lcDBAliasStr);
                }

                // These three steps run whether or not creation succeeded: they build the JSON
                // summary, rewrite VALIDCHECK for the users of the new database, and add a control
                // record with that summary.
                string loJSONDetalle = JsonDetalle();
                UpdateField_ValidCheckUsuarios(lcBBDD);
                CreateRecord_CtrlGrupos(lcBBDD, loJSONDetalle);
            }
            else if (_Estado == _EstadosMantenimiento.EditandoRegistro)
            {
                // A scheduled backup needs a path and at least one weekday. If either is missing,
                // OK unticks the backup and Cancel blocks the save. Only the first matching backup
                // problem in this chain is reported.
                if (_Copia && (string.IsNullOrWhiteSpace(_RutaLocalCopia) ||
                    (
                    !_oBckCfg._DiasSemana[0] && !_oBckCfg._DiasSemana[1] && !_oBckCfg._DiasSemana[2] &&
                    !_oBckCfg._DiasSemana[3] && !_oBckCfg._DiasSemana[4] && !_oBckCfg._DiasSemana[5] &&
                    !_oBckCfg._DiasSemana[6]
                    )))
                {
                    if (FUNCTIONS._MessageBox("Ha seleccionado programar copias pero no ha indicado la ruta de las copias y al menos un dia de la semana. ¿Desea desmarcar la programación de copias?", "Comprobaciones copia", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        _Copia = false;
                    }
                    else
                    {
                        tlOk = false;
                    }
                }
                else if (_Copia && _CopiaHora == null)
                {
                    _Error_Message = "Debe seleccionar una hora para la realización de la copia en la tarea programada";
                    tlOk = false;
                }
                else if (_Copia && !string.IsNullOrWhiteSpace(_RutaLocalCopia) &&
                    !Directory.Exists(_RutaLocalCopia))
                {

                    _Error_Message = "La ruta de copia especificada no es válida";
                    tlOk = false;
                }

                // The dashboard counts as active if any company row has its dashboard flag set.
                bool lbDashboardActivo = false;
                foreach (object lrow in dtEmpresasGrupo.Rows)
                {
                    if (Convert.ToBoolean(((System.Data.DataRow)lrow)["dashboard"]))
                    {
                        lbDashboardActivo = true;
                    }
                }

                // With the dashboard active, contact sync must be at least hourly in seconds. For
                // example, 1200 (20 minutes), or 0 (no sync), is below 3600 and fails.
                if (lbDashboardActivo &&
                    (int)_FrecuenciaContactos < (int)FrecuenciaSincro.UnaHora)
                {
                    _Error_Message = "La sincronización de datos cuando se activa Sage Dashboard debe ser de 1 hora como mínimo. Revise la configuración.";
                    tlOk = false;
                }

                // The contact sync interval must not exceed the dashboard interval. For example,
                // contacts at 14400 against a dashboard at 3600 fails. Each failing check
                // overwrites _Error_Message, so the last one reported wins.
                if (lbDashboardActivo &&
                    (int)_FrecuenciaContactos > (int)_FrecuenciaDashboard)
                {
                    _Error_Message = "La frecuencia del cálculo de los datos debe ser igual o superior a la frecuencia de la sincronización. Revise la configuración.";
                    tlOk = false;
                }

                // The new-exercise settings are validated on edits as well, and their message
                // replaces any earlier one.
                string lcMessageErrorNuevoEjercicio = "";
                if (!_NuevoEjercicio._Save_Before(ref lcMessageErrorNuevoEjercicio))
                {
                    if (!string.IsNullOrWhiteSpace(lcMessageErrorNuevoEjercicio))
                        _Error_Message = lcMessageErrorNuevoEjercicio;
                    tlOk = false;
                }
            }

            return tlOk;
        }

        /// <summary>
        /// Runs when the worker reports progress, advancing the window by one step.
        /// </summary>
        private void _BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarActualizar();
        }

        /// <summary>
        /// Keeps the worker alive doing no work of its own until _Save_Before calls CancelAsync.
        /// Then it marks the run as cancelled and exits.
        /// </summary>
        private void _BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                if (_BackGroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    Application.DoEvents();
                    break;
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Creates a new progress window on each call, sets its maximum and caption, widens the bar
        /// and the window by 100 pixels each, and shows it if it is not visible.
        /// </summary>
        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            _oFrmProgreso = new frmProgreso();
            _oFrmProgreso._ValorMaximo = tnValorMaximo;
            _oFrmProgreso._CaptionProgreso = tcCaption;

            _oFrmProgreso._ewprogressbar.Width += 100;
            _oFrmProgreso.Width += 100;

            if (!_oFrmProgreso.Visible)
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();
            }
        }

        /// <summary>
        /// Re-shows the window if it has been hidden, waits 20 ms and performs one step.
        /// </summary>
        private void progressBarActualizar()
        {
            if (!_oFrmProgreso.Visible)
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();
            }

            Thread.Sleep(20);
            _oFrmProgreso._PerformStep();
        }

        /// <summary>
        /// Does nothing if no window has been created yet.
        /// </summary>
        private void progressBarCambiarCaption(string tcCaption)
        {
            if (_oFrmProgreso != null)
            {
                _oFrmProgreso._CaptionProgreso = tcCaption;
            }
        }

        /// <summary>
        /// Fills the bar to its maximum so it always ends complete, repaints it, waits half a
        /// second so the full bar is visible, then closes the window.
        /// </summary>
        private void progressBarCerrar()
        {
            if (_oFrmProgreso != null)
            {
                brinoria.objetos.ewprogressbar loProgress = _oFrmProgreso._ewprogressbar;
                if (loProgress.Value != loProgress.Maximum)
                {
                    loProgress.Value = loProgress.Maximum;
                }
                loProgress.Refresh();
                System.Threading.Thread.Sleep(500);
                _oFrmProgreso.Close();
            }
        }

        /// <summary>
        /// Obtener tabla con las empresas del grupo actual (DBCOMU)
        /// </summary>
        /// <returns>Existen los campos: Codigo,Nombre,Contact,Guid_Id, User_Rol, Capture</returns>
        public DataTable _Obtener_Empresas_Grupo()
        {
            // Reads the companies of this group's default exercise (predet=1). Any failure, such
            // as a blank code, a missing COMU database or no default exercise, returns the empty
            // eight-column table.
            DataTable lTabla = new DataTable();
            lTabla.Columns.Add("codigo", typeof(string));
            lTabla.Columns.Add("nombre", typeof(string));
            lTabla.Columns.Add("contact", typeof(bool));
            lTabla.Columns.Add("guid_id", typeof(string));
            lTabla.Columns.Add("user_rol", typeof(bool));
            lTabla.Columns.Add("capture", typeof(bool));
            lTabla.Columns.Add("dashboard", typeof(bool));
            lTabla.Columns.Add("pyg_bal", typeof(string));

            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                string lcBBDD = "COMU" + _Codigo;
                if (DB._SQLExisteBBDD(lcBBDD))
                {
                    DataTable lTablaAno = new DataTable();

                    if (DB.SQLExec("select [any] as ano, conexion from [" + lcBBDD + "].dbo.ejercici where predet=1", ref lTablaAno) && lTablaAno.Rows.Count > 0)
                    {
                        string lcConexion = Convert.ToString(lTablaAno.Rows[0]["conexion"]).Trim();
                        //dejando en cache el ultimo ejercicio predet consultado
                        _cConexEjerPredet = lcConexion;
                        _cEjerPredet = Convert.ToString(lTablaAno.Rows[0]["ano"]).Trim();
                        // Blank or NULL pyg_bal becomes 'N1', because NULL <> '' is not true in
                        // SQL and falls to the ELSE branch.
                        DB.SQLExec("select codigo,nombre,contact,guid_id,user_rol,capture,dashboard, (CASE WHEN pyg_bal <> '' THEN pyg_bal ELSE 'N1' END) AS pyg_bal from [" + lcConexion + "].dbo.empresa", ref lTabla);
                    }
                }
            }

            return lTabla;
        }

        /// <summary>
        /// Obtener tabla con las empresas del grupo actual (DBCOMU)
        /// </summary>
        /// <param name="tcCodigoGrupo">codigo del grupo</param>
        /// <param name="tcEjerPredet">out - codigo del ejercicio del grupo predeterminado</param>
        /// <returns>Existen los campos: Codigo,Nombre,Contact,Guid_Id, Capture</returns>
        public DataTable _Obtener_Empresas_Grupo(string tcCodigoGrupo, out string tcEjerPredet)
        {
            // Variant with a five-column result. The out value receives the connection name of the
            // default exercise, not the year, and it stays empty when nothing is found.
            // _LiberarOtrosGrupos uses that connection to update EMPRESA.
            DataTable lTabla = new DataTable();
            lTabla.Columns.Add("codigo", typeof(string));
            lTabla.Columns.Add("nombre", typeof(string));
            lTabla.Columns.Add("contact", typeof(bool));
            lTabla.Columns.Add("guid_id", typeof(string));
            lTabla.Columns.Add("capture", typeof(bool));
            tcEjerPredet = string.Empty;

            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                string lcBBDD = "COMU" + tcCodigoGrupo;
                if (DB._SQLExisteBBDD(lcBBDD))
                {
                    DataTable lTablaAno = new DataTable();

                    if (DB.SQLExec("select [any] as ano, conexion from [" + lcBBDD + "].dbo.ejercici where predet=1", ref lTablaAno) && lTablaAno.Rows.Count > 0)
                    {
                        string lcConexion = Convert.ToString(lTablaAno.Rows[0]["conexion"]).Trim();
                        tcEjerPredet = lcConexion;
                        DB.SQLExec("select codigo,nombre,contact,guid_id,capture from [" + lcConexion + "].dbo.empresa", ref lTabla);
                    }
                }
            }

            return lTabla;
        }

        /// <summary>
        /// Obtener tabla con las empresas del grupo actual (DBCOMU)
        /// </summary>
        /// <returns>Existen los campos: Codigo,Nombre,Contact,Guid_Id, User_Rol, Capture</returns>
        public DataTable _Obtener_Empresas_Grupo(string tcEjercicio)
        {
            // Same as the parameterless overload, but it selects the exercise by year instead of
            // by the default flag. A year with no row returns the empty table, and the cached year
            // and connection keep their previous values.
            DataTable lTabla = new DataTable();
            lTabla.Columns.Add("codigo", typeof(string));
            lTabla.Columns.Add("nombre", typeof(string));
            lTabla.Columns.Add("contact", typeof(bool));
            lTabla.Columns.Add("guid_id", typeof(string));
            lTabla.Columns.Add("user_rol", typeof(bool));
            lTabla.Columns.Add("capture", typeof(bool));
            lTabla.Columns.Add("dashboard", typeof(bool));
            lTabla.Columns.Add("pyg_bal", typeof(string));

            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                string lcBBDD = "COMU" + _Codigo;
                if (DB._SQLExisteBBDD(lcBBDD))
                {
                    DataTable lTablaAno = new DataTable();

                    if (DB.SQLExec("select [any] as ano, conexion from [" + lcBBDD + "].dbo.ejercici where [any] = " + DB.SQLString(tcEjercicio), ref lTablaAno) && lTablaAno.Rows.Count > 0)
                    {
                        string lcConexion = Convert.ToString(lTablaAno.Rows[0]["conexion"]).Trim();
                        //dejando en cache el ultimo ejercicio predet consultado
                        _cConexEjerPredet = lcConexion;
                        _cEjerPredet = Convert.ToString(lTablaAno.Rows[0]["ano"]).Trim();
                        DB.SQLExec("select codigo,nombre,contact,guid_id,user_rol,capture,dashboard, (CASE WHEN pyg_bal <> '' THEN pyg_bal ELSE 'N1' END) AS pyg_bal from [" + lcConexion + "].dbo.empresa", ref lTabla);
                    }
                }
            }
            return lTabla;
        }

        /// <summary>
        /// Lists every exercise (year, connection, default flag) of the group, but only after the
        /// COMU database has been registered in DB._oAliasDB. Otherwise, or on a blank code, it
        /// returns an empty table with no columns.
        /// </summary>
        public DataTable _ObtenerEjerciciosGrupo()
        {
            DataTable lTablaEjercicios = new DataTable();
            string lcBBDD = "COMU" + _Codigo;
            if (!string.IsNullOrWhiteSpace(this._Codigo) && brinoria.db.DB._oAliasDB.ContainsKey(lcBBDD))
            {
                DB.SQLExec("select [any] as ano, conexion, predet from [" + lcBBDD + "].dbo.ejercici", ref lTablaEjercicios);
            }

            if (lTablaEjercicios == null)
            {
                return new DataTable();
            }
            else
            {
                return lTablaEjercicios;
            }
        }

        #region METODOS SYNC OVERDRIVE

        /// <summary>
        /// Called from _Save after a successful save on the server terminal. It writes both sync
        /// frequencies to every group that shares the principal code, then creates or removes each
        /// company's contact dataset, and finally updates the backup dataset.
        /// </summary>
        private void _GuardarConfiguracionOverdrive() //ACTUALIZAR CONFIG SINCRO CONTACTS Y DASHBOARD
        {
            DB.SQLExec("UPDATE " + DB.SQLDatabase(
                "ZALLAVIASYS", "GRUPOSEMP"
                ) + " SET frec_ctc = " + _FrecuenciaContactosCampo.ToString() +
                " WHERE codpripal = " + DB.SQLString(_CodPripal));

            DB.SQLExec("UPDATE " + DB.SQLDatabase(
                "ZALLAVIASYS", "GRUPOSEMP"
                ) + " SET frec_das = " + _FrecuenciaDashboardCampo.ToString() +
                " WHERE codpripal = " + DB.SQLString(_CodPripal));

            // A single Overdrive object for this group is used for every dataset call below and
            // then passed to _GuardarConfigCopiaOverdrive.
            brinoria.functions.Overdrive lOverdrive = new brinoria.functions.Overdrive(_Codigo);
            bool lbContacts = false;

            // Companies with contact set get a dataset created or updated with the current
            // frequency and flags. Companies without it have their dataset deleted for the contact
            // exercise only.
            foreach (DataRow row in dtEmpresasGrupo.Rows)
            {
                if (Convert.ToBoolean(row["contact"]))
                {
                    lbContacts = true;
                    lOverdrive.CreateEditDatasetContacts(Convert.ToString(row["codigo"]),
                        Convert.ToBoolean(row["contact"]), DateTime.Now, _FrecuenciaContactosCampo,
                        Convert.ToBoolean(row["user_rol"]), Convert.ToBoolean(row["dashboard"]),
                        _EjercicioContacts);
                }
                else
                {
                    lOverdrive.DeleteDataSetContacts(Convert.ToString(row["codigo"]), "where [any] = "
                        + DB.SQLString(_EjercicioContacts), "");
                }
            }

            // Shown at most once per save, however many companies have contact enabled.
            if (lbContacts)
                FUNCTIONS._MessageBox("Se sincronizarán por defecto todos los clientes y proveedores. " +
                    "Si desea quitar algun cliente o proveedor de la sincronización de Sage Apps, debe " +
                    "desmarcarlo manualmente en el mantenimiento del cliente o proveedor",
                    "Sincronización Sage Apps");

            _GuardarConfigCopiaOverdrive(lOverdrive);
        }

        /// <summary>
        /// A dataset is kept only for the Local+Cloud backup type; any other type deletes it.
        /// </summary>
        private void _GuardarConfigCopiaOverdrive(brinoria.functions.Overdrive toOverdrive) //ACTUALIZAR CONFIG SINCRO COPIA
        {
            if (_oBckCfg._Cloud == (int)BackupConfig.TipoCloud.LocalCloud)
            {
                // Empty recipient strings become null lists rather than a list holding one empty
                // entry. Two recipients separated by ';' become two list items.
                List<string> llDestinatarios = string.IsNullOrWhiteSpace(_oBckCfg._EmailTo) ?
                    null : _oBckCfg._EmailTo.Split(';').ToList<string>();
                List<string> llCopies = string.IsNullOrWhiteSpace(_oBckCfg._EmailCc) ?
                    null : _oBckCfg._EmailCc.Split(';').ToList<string>();

                // Uses a fixed far-future limit date and an interval of 86400 seconds, the same
                // value FrecuenciaSincro labels as 24 hours.
                toOverdrive.CreateEditDatasetBackup(
                    this._Codigo, true, llDestinatarios, llCopies,
                    new DateTime(2100, 1, 1), 86400);
            }
            else
            {
                toOverdrive.DeleteDataSetBackup(this._Codigo);
            }
        }

        /// <summary>
        /// Fuerza la sincronización de todos los datos de Sage Contact
        /// </summary>
        /// <returns>True si la sincro ha sido exitosa, False si ha ocurrido algún error</returns>
        public bool _SincronizarContactsAhora()
        {
            // Logs in first if needed. A failed login shows a message and returns false before any
            // work is done.
            brinoria.functions.Overdrive lOverdrive = new brinoria.functions.Overdrive(_Codigo);
            if (!lOverdrive.CheckLoginOverDrive())
            {
                if (!lOverdrive.LoginOverdrive())
                {
                    FUNCTIONS._MessageBox("Debe estar logado a Overdrive para forzar la sincronización de Sage Contact",
                        "Sincronización contacts");
                    return false;
                }
            }

            // Temporary dashboard tables are created before syncing, for this group.
            brinoria.contabilidad.SageDashboard loSageDashboard = new brinoria.contabilidad.SageDashboard(_Codigo);
            loSageDashboard.CreateTemporaryTablesDashboard();

            // Companies are read for the contact exercise. This also refreshes the cached default
            // year and connection.
            DataTable gruposemp_ = _Obtener_Empresas_Grupo(_EjercicioContacts);
            string lSyncRunUuid = string.Empty;

            bool lbContacts = false;
            foreach (DataRow row in gruposemp_.Rows)
            {
                if (Convert.ToBoolean(row["contact"]))
                {
                    // Each enabled company is forced to sync by its guid. The first response that
                    // does not contain "OK, complete" shows the text and stops with false, and the
                    // remaining companies are not synced.
                    lSyncRunUuid = lOverdrive.ForceDataSync(Convert.ToString(row["guid_id"]).Trim());
                    if (!lSyncRunUuid.Contains("OK, complete"))
                    {
                        FUNCTIONS._MessageBox("Ha ocurrido un error en la sincronización de Sage Contact: "
                            + lSyncRunUuid, "Error sincronización", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    lbContacts = true;
                }
            }

            // Returns false when no company has contact enabled, even though nothing failed. Only
            // a run where at least one company synced stamps the current time.
            if (lbContacts)
            {
                _ActualizarUltimaFechaSync(true);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Resetea la sincro de Contact para ser sincronizada de cero en sucesivas sincros
        /// </summary>
        public void _ResetContactos()
        {
            // Same login rule as _SincronizarContactsAhora. Each company with contact enabled gets
            // its sync reset by guid, and failures are not checked.
            brinoria.functions.Overdrive lOverdrive = new brinoria.functions.Overdrive(_Codigo);
            if (!lOverdrive.CheckLoginOverDrive())
            {
                if (!lOverdrive.LoginOverdrive())
                {
                    FUNCTIONS._MessageBox("Debe estar logado a Overdrive para resetear la sincronización de Sage Contact",
                        "Reset contacts");
                    return;
                }
            }

            DataTable gruposemp_ = _Obtener_Empresas_Grupo(_EjercicioContacts);

            foreach (DataRow row in gruposemp_.Rows)
            {
                if (Convert.ToBoolean(row["contact"]))
                {
                    lOverdrive.ResetDataSync(Convert.ToString(row["guid_id"]).Trim());
                }
            }
        }

        /// <summary>
        /// Asks the shared empty-group instance whether any data sync is currently active.
        /// </summary>
        public bool _HaySincroContactsActiva()
        {
            return loOverdriveInstanceForSyncCheck.CheckActiveDataSyncs();
        }

        #endregion

        /// <summary>
        /// Finds which company in the current exercise uses the given password. It looks up the
        /// connection for the global wc_any year, falls back to the default exercise, and returns
        /// false when neither exists. On a match, tcEmpresa receives the first matching company
        /// code.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool _ExisteEmpresaConPassword(string tcPasswordEmpresaEnBd, out string tcEmpresa)
        {
            tcEmpresa = string.Empty;

            brinoria.usuario.Usuario toUsuario = brinoria.usuario.Usuario._This;
            string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            List<DB.QueryParams> llParams = new List<DB.QueryParams>();
            llParams.Add(new DB.QueryParams("@ejercicio", lcEjercicio, System.Data.SqlDbType.Char));

            DataTable lTabla = new DataTable();
            // Parameters are passed separately, so the exercise year and the password are never
            // concatenated into the SQL text.
            DB.SQLExecParams("select conexion from " + DB.SQLDatabaseReal(
                "comu" + _Codigo, "ejercici") +
                " where [ANY]=@ejercicio",
                ref lTabla, llParams, 0);

            // Fallback to the default exercise. The parameter list still holds @ejercicio, which
            // this query does not reference.
            if (lTabla.Rows.Count == 0)
            {
                DB.SQLExecParams("select conexion from " + DB.SQLDatabaseReal(
                    "comu" + _Codigo, "ejercici") + " where predet=1",
                    ref lTabla, llParams, 0);
            }

            string lcConexion = lTabla.Rows.Count > 0 ?
                    Convert.ToString(lTabla.Rows[0]["conexion"]).Trim() : string.Empty;

            FUNCTIONS._DisposeDatatable(lTabla);

            if (string.IsNullOrWhiteSpace(lcConexion)) return false;

            DataTable lTabla2 = new DataTable();
            // The list is cleared so that only @password is bound for the company query.
            llParams.Clear();

            llParams.Add(new DB.QueryParams("@password", tcPasswordEmpresaEnBd, System.Data.SqlDbType.Char));
            DB.SQLExecParams("select codigo from " + DB.SQLDatabaseReal(
                lcConexion, "empresa") + " where pasword=@password",
                ref lTabla2, llParams, 0);

            bool lbResult = lTabla2.Rows.Count > 0;

            if (lbResult)
                tcEmpresa = Convert.ToString(lTabla2.Rows[0]["codigo"]);

            FUNCTIONS._DisposeDatatable(lTabla2);

            return lbResult;
        }

        /// <summary>
        /// Obtiene la configuración de nuevo ejercicio
        /// </summary>
        public CallaBex.S50.NuevoEjercicio.GrupoEmpConfig _NuevoEjercicio;

        /// <summary>
        /// Clears the typed values and creation options after the base class unloads the record.
        /// The company table is cleared rather than replaced, so its columns stay available to
        /// bound controls.
        /// </summary>
        protected override void _DescargarDatos()
        {
            base._DescargarDatos();

            _Pripal = false;
            _CodPripal = "";
            _CfgCrearGrupo_NombreEmpresa = "";
            _CfgCrearGrupo_CifEmpresa = "";
            _CfgCrearGrupo_ConservarClientes = false;
            _CfgCrearGrupo_ConservarUsuarios = false;
            _CfgCrearGrupo_Ejercicio = "";
            _CfgCrearGrupo_EjerParti = false;
            _CfgCrearGrupo_FIniEjerParti = null;
            _CfgCrearGrupo_FFinEjerParti = null;
            _CfgCrearGrupo_LongitudesEstandar = false;

            if (dtEmpresasGrupo != null)
                dtEmpresasGrupo.Clear();
        }

        /// <summary>
        /// While true, _Save skips the sync configuration, copy-all and dataset propagation, and
        /// only adjusts the backup and dashboard tasks.
        /// </summary>
        public bool _bLiberandoCuenta = false;

        /// <summary>
        /// Lets a caller save without _GuardarConfiguracionOverdrive being run.
        /// </summary>
        public bool _bNoGuardarConfigOverdrive = false;

        #region LIBERAR CUENTA (ELIMINAR GRUPO)
        /// <summary>
        /// Turns off every cloud-linked service for this group and its sibling groups. Order
        /// matters: the flags are cleared and saved with _bLiberandoCuenta set, then the datasets
        /// are deleted, then the other groups are freed the same way.
        /// </summary>
        public void _LiberarCuenta()
        {
            _bLiberandoCuenta = true;
            _Contact = false;
            foreach (DataRow row in dtEmpresasGrupo.Rows)
            {
                row["contact"] = false;
                row["capture"] = false;
                row["dashboard"] = false;
                row["user_rol"] = false;
            }
            // Local+Cloud backups are downgraded to Local, so the scheduled task keeps running
            // without the cloud part.
            if (_oBckCfg._Cloud == (int)BackupConfig.TipoCloud.LocalCloud)
                _oBckCfg._Cloud = (int)BackupConfig.TipoCloud.Local;

            _Save();
            _BorrarConfiguracionOverdrive("");
            _LiberarOtrosGrupos("");

            _bLiberandoCuenta = false;
        }

        /// <summary>
        /// For each group under the same principal (or only tcGrupo when it is given), it clears
        /// contact in the default exercise's EMPRESA table, deletes the contact datasets, and
        /// resaves the group with a Local backup while in release mode.
        /// </summary>
        private void _LiberarOtrosGrupos(string tcGrupo = "")
        {
            DataTable lTablaGrupos = new DataTable();
            DB.SQLExec("select codigo, guid_id, nombre from " + DB.SQLDatabase(
                "ZALLAVIASYS", "GRUPOSEMP") + " WHERE codpripal = " + DB.SQLString(_CodPripal) +
                (string.IsNullOrWhiteSpace(tcGrupo) ? "" : " AND codigo = " + DB.SQLString(tcGrupo)), ref lTablaGrupos);

            if (lTablaGrupos != null && lTablaGrupos.Rows.Count > 0)
                foreach (DataRow lGrupo in lTablaGrupos.Rows)
                {
                    brinoria.functions.Overdrive lOverdrive = new brinoria.functions.Overdrive(Convert.ToString(lGrupo["codigo"]).Trim());
                    string lcPredet = string.Empty;

                    DataTable lTablaEmpGrupo = _Obtener_Empresas_Grupo(Convert.ToString(lGrupo["codigo"].ToString()), out lcPredet);

                    // lcPredet holds the default exercise's connection name from the out
                    // parameter. If none was found it is empty, and the UPDATE targets an empty
                    // database name.
                    foreach (DataRow lRow in lTablaEmpGrupo.Rows)
                    {
                        DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(lcPredet,
                            "EMPRESA") + " SET contact = 0 WHERE codigo = "
                            + DB.SQLString(lRow["codigo"]));

                        lOverdrive.DeleteDataSetContacts(Convert.ToString(lRow["codigo"]), "", "");
                    }

                    // The constructor already loads the group; the explicit _Load reloads it
                    // before the backup type is changed and saved.
                    GrupoEmpresa loGrupo = new GrupoEmpresa(Convert.ToString(lGrupo["codigo"]).Trim());
                    loGrupo._Load();
                    loGrupo._oBckCfg._Cloud = (int)BackupConfig.TipoCloud.Local;
                    loGrupo._bLiberandoCuenta = true;
                    loGrupo._Save();
                }
        }

        /// <summary>
        /// Deletes this group's contact datasets for the contact exercise, then the backup dataset
        /// of each group under the same principal (or only tcGrupo when it is given).
        /// </summary>
        private void _BorrarConfiguracionOverdrive(string tcGrupo = "")
        {
            brinoria.functions.Overdrive lOverdrive = new brinoria.functions.Overdrive(_Codigo);

            DataTable lTablaEmpGrupo = _Obtener_Empresas_Grupo(_EjercicioContacts);
            foreach (DataRow row in lTablaEmpGrupo.Rows)
            {
                lOverdrive.DeleteDataSetContacts(Convert.ToString(row["codigo"]),
                    "where [any] = " + DB.SQLString(_EjercicioContacts), "");
                // This clears the flag only in the local copy returned by the query.
                // _dtEmpresasGrupo is not changed.
                row["contact"] = false;
            }

            DataTable lTablaGrupos = new DataTable();
            if (DB.SQLExec("select codigo, guid_id, nombre from " + DB.SQLDatabase(
                "ZALLAVIASYS", "GRUPOSEMP") + " WHERE codpripal = " + DB.SQLString(_CodPripal) +
                (string.IsNullOrWhiteSpace(tcGrupo) ? "" : " AND codigo = " + DB.SQLString(tcGrupo)), ref lTablaGrupos) && lTablaGrupos.Rows.Count > 0)
            {
                foreach (DataRow row in lTablaGrupos.Rows)
                {
                    lOverdrive.DeleteDataSetBackup(Convert.ToString(row["codigo"]));
                }
            }
        }
        #endregion

        #region SERIALIZE - DESERIALIZE

        /// <summary>
        /// Inverse of _SerializeBackupConfig. Malformed XML throws InvalidOperationException, which
        /// _Load catches before falling back to a fresh BackupConfig.
        /// </summary>
        private BackupConfig _DeserializeBackupConfig(string tcBackupConfig)
        {
            BackupConfig loBackupConfig = null;
            XmlSerializer serializer = new XmlSerializer(typeof(BackupConfig));

            using (TextReader reader = new StringReader(tcBackupConfig))
            {
                loBackupConfig = (BackupConfig)serializer.Deserialize(reader);
            }

            return loBackupConfig;
        }

        /// <summary>
        /// Produces the XML text stored in BCK_CFG and passed to the other groups for the
        /// all-groups copy.
        /// </summary>
        private string _SerializeBackupConfig(BackupConfig toBackupConfig)
        {
            string lcBackupConfig = string.Empty;
            XmlSerializer serializer = new XmlSerializer(toBackupConfig.GetType());

            using (StringWriter textWriter = new StringWriter())
            {
                serializer.Serialize(textWriter, toBackupConfig);
                lcBackupConfig = textWriter.ToString();
            }
            return lcBackupConfig;
        }

        #endregion

        #region GET STATIC INFO

        /// <summary>
        /// Same substring rule as the constructors. The name must be at least 8 characters once
        /// trimmed.
        /// </summary>
        public static string _CodigoGrupoActual()
        {
            return DB.DbComunes.Trim().Substring(4, 4);
        }

        [ExcludeFromCodeCoverage]
        public static string _NombreGrupoActual()
        {
            // Looks up the name of the current group in gruposemp and trims it. The substring here
            // is taken from the name without trimming it first.
            string lcGrupo = DB.DbComunes.Substring(4, 4);
            return Convert.ToString(DB.SQLValor("gruposemp", "codigo", lcGrupo, "nombre", "zallaviasys")).Trim();
        }

        /// <summary>
        /// True when gruposemp has a row with this code.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static bool _ExisteGrupo(string tcCodigoGrupo)
        {
            return !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("gruposemp",
                "codigo", tcCodigoGrupo, "codigo", "zallaviasys")));
        }

        //Para hacer selects en las tablas comunes reales del grupo principal
        public static string _DbComunesRealGrupoPripal()
        {

            // Resolves the current group to its principal and returns that principal's common
            // database name. IsVariableGrupoPrincipalEnabled reads variables from it.
            string lcGrupoPrincipal = _CodigoGrupoActual();
            lcGrupoPrincipal = brinoria.db.GrupoempTools._Obtener_CodGrupoPripal(lcGrupoPrincipal);

            //Comunes contabilidad real del grupo principal, se necesita para determinar
            //si Contact está habilitado en el grupo principal
            lcGrupoPrincipal = "COMU" + lcGrupoPrincipal;

            return lcGrupoPrincipal;
        }

        //Para hacer selects en todas las tablas comunes reales de todos grupo principal
        public static List<string> _DbComunesRealTodosGrupos()
        {
            // Asks GrupoempTools for every group code and prefixes each with "COMU". For example,
            // groups 0001 and 0002 give COMU0001 and COMU0002.
            string lcGrupoEmpPripal = "";
            string lcGrupoEmpActual = "";
            List<string> laGruposEmpresa = new List<string>();

            //Obtiene el grupo principal y actual y todos los grupos del PC correspondientes
            //a las comunes reales, para hacer actualizaciones y busquedas en todos los grupos
            brinoria.db.GrupoempTools._Obtener_Numero_Grupos(out lcGrupoEmpPripal,
                out lcGrupoEmpActual, out laGruposEmpresa);

            List<string> lcBbddGrupos = new List<string>();

            foreach (string grupo in laGruposEmpresa)
                lcBbddGrupos.Add("COMU" + grupo);

            return lcBbddGrupos;
        }

        /// <summary>
        /// Same check as _ExisteGrupo.
        /// </summary>
        public static bool ExisteGrupoEmpresas(string tcCodigo)
        {
            if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("gruposemp", "codigo", tcCodigo, "codigo", "zallaviasys"))))
                return true;
            else
                return false;
        }

        #endregion


        public override void _Show()
        {
            base._Show();
        }

        /// <summary>
        /// Saves the row and the state that hangs off it. Company flags are pushed into each
        /// exercise before the row is written, and BCK_CFG, NUEVOEJER, IDSAGE50 and VALIDCHECK are
        /// prepared. The base save runs, and only after it succeeds are the sync configuration,
        /// scheduled tasks and copy propagation applied.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Save()
        {
            bool tlOk = true;
            // A group entered from scratch takes the principal code of the group the session is
            // running in.
            if (_Estado == _EstadosMantenimiento.EsperandoCodigo)
                _CodPripal = brinoria.db.GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));
            //Funcion solo disponible para terminal en el servidor con rol administrador
            if (brinoria.functions.FUNCTIONS._EsTerminalDelServidor() &&
                brinoria.functions.FUNCTIONS.IsAdministrator())
            {
                bool lbContacts = false;
                string lcBBDD = "COMU" + this._Codigo;
                // Runs only on the server terminal as administrator. Each company row's flags are
                // written into EMPRESA in every exercise listed in the group's ejercici table, not
                // just the default one.
                foreach (DataRow row in dtEmpresasGrupo.Rows)
                {
                    if (Convert.ToBoolean(row["contact"]))
                    {
                        lbContacts = true;
                    }

                    // lbContacts stays true once any row had contact set. From that row on, the
                    // login check runs again for each later row, and a failed login aborts the
                    // whole save.
                    if (lbContacts)
                    {
                        brinoria.functions.Overdrive lOverdrive = new brinoria.functions.Overdrive(_Codigo);
                        if (!lOverdrive.CheckLoginOverDrive())
                        {
                            if (!lOverdrive.LoginOverdrive())
                            {
                                FUNCTIONS._MessageBox("Debe estar logado a Overdrive para marcar Sage Contact", "Sincronización contacts");
                                return false;
                            }
                        }
                    }

                    DataTable lTablaEmpGrupo = new DataTable();

                    if (DB.SQLDatabaseExist(lcBBDD))
                    {
                        tlOk = DB.SQLExec("select conexion from [" + lcBBDD + "].dbo.ejercici",
                            ref lTablaEmpGrupo);

                        if (tlOk && lTablaEmpGrupo.Rows.Count > 0)
                        {
                            foreach (DataRow lrow in lTablaEmpGrupo.Rows)
                            {
                                string lcEmpConexion = Convert.ToString(lrow["conexion"]).Trim();

                                DB.SQLExec("update " + DB.SQLDatabaseReal(lcEmpConexion,
                                    "EMPRESA") + " set contact = " + DB.SQLString(Convert.ToBoolean(row["contact"]))
                                    + ",    capture = " + DB.SQLString(Convert.ToBoolean(row["capture"]))
                                    + ",    dashboard = " + DB.SQLString(Convert.ToBoolean(row["dashboard"]))
                                    + ",    user_rol = " + DB.SQLString(Convert.ToBoolean(row["user_rol"]))
                                    + ",    pyg_bal = " + DB.SQLString(Convert.ToString(row["pyg_bal"]))
                                    + " where codigo = " + DB.SQLString(Convert.ToString(row["codigo"])));
                            }
                        }
                    }
                }

                // The group-level contact flag ends up true when at least one company has contact
                // set.
                _Contact = lbContacts;
            }

            if (FUNCTIONS.IsAdministrator())
            {
                // BCK_CFG is written before the base save so that the current backup settings are
                // persisted with the row.
                if (_oBckCfg != null)
                    this._lisCampos["BCK_CFG"]._NewVal = _SerializeBackupConfig(this._oBckCfg);

                if (_oBckCfg != null)
                {
                    // Local+Cloud backups, whether per group or all groups from the principal,
                    // require the server terminal and a working login. Otherwise the save is
                    // aborted before anything is written.
                    if (_Copia || (_CopiaTodos && _Pripal))
                    {
                        if (_oBckCfg._Cloud == (int)BackupConfig.TipoCloud.LocalCloud)
                        {
                            if (!FUNCTIONS._EsTerminalDelServidor())
                            {
                                Link Link = new Link();
                                Link._TextoEnlace = "Consulte aquí cómo revisar el fichero terminal.xml";
                                Link._Enlace = "https://kb.example/portal/app/portlets/results/viewsolution.jsp?solutionid=251027152237677";
                                Link._Posicion = new Point(100, 125);
                                Link._forzarPosicion = true;
                                Link._ForeColor = Color.Green;
                                Link._forzarForeColor = true;
                                Link._Size = new Size(300, 20);
                                Link._forzarSize = true;
                                FUNCTIONS._MessageBox("La ruta del terminal en el servidor no es válida para ejecutar la tarea programada de la copia de seguridad con el formato Local+Cloud. Por favor, revise el fichero terminal.xml.", "Sincronización cloud", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, Link);
                                return false;
                            }
                            brinoria.functions.Overdrive lOverdrive = new brinoria.functions.Overdrive(_Codigo);
                            if (!lOverdrive.CheckLoginOverDrive())
                            {
                                if (!lOverdrive.LoginOverdrive())
                                {
                                    FUNCTIONS._MessageBox("Debe estar logado a Overdrive para marcar copia en el cloud", "Sincronización cloud");
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            // New-exercise settings are serialized into their column on every save, replacing any
            // value set through _NuevoEjer.
            if (_lisCampos.ContainsKey("NUEVOEJER"))
            {
                string lcNuevoEjercicio = _NuevoEjercicio._Serialize();
                _lisCampos["NUEVOEJER"]._NewVal = lcNuevoEjercicio;
            }

            // The IDSAGE50 value is copied from the principal group's gruposemp row, so every
            // group under a principal stores the same value.
            if (_lisCampos.ContainsKey("IDSAGE50"))
            {
                _lisCampos["IDSAGE50"]._NewVal = 
                    DB.SQLValor("GRUPOSEMP", "CODIGO", _CodPripal
                        , "IDSAGE50", "ZALLAVIASYS")
                        .ToString().TrimEnd();
            }

            // New rows get VALIDCHECK as the SHA-1 of licence code + "COMU"+code + the CREATED
            // value. This requires CREATED to be filled before this point.
            if (this._Estado == _EstadosMantenimiento.EntrandoNuevo && this._lisCampos.ContainsKey("VALIDCHECK"))
            {
                string codigoDeLicencia = FUNCTIONS._Codigo_Licencia().Trim();
                string lcBBDD = "COMU" + this._Codigo;
                string Created = this._lisCampos["CREATED"]._NewVal.ToString().Trim();
                this._lisCampos["VALIDCHECK"]._NewVal = FUNCTIONS._SHA1(codigoDeLicencia + lcBBDD + Created);
            }

            // From here on tlOk reflects the base save. Any earlier false from the company update
            // loop is overwritten.
            tlOk = base._Save();

            if (FUNCTIONS.IsAdministrator())
            {
                bool lbDashboardActivo = false;
                foreach (object lrow in _dtEmpresasGrupo.Rows)
                {
                    if (Convert.ToBoolean(((System.Data.DataRow)lrow)["dashboard"]))
                    {
                        lbDashboardActivo = true;
                    }
                }

                // Normal saves run the full post-save work. Saves made while releasing the account
                // only adjust the backup and dashboard tasks.
                if (tlOk && !_bLiberandoCuenta)
                {
                    if (!_bNoGuardarConfigOverdrive && FUNCTIONS._EsTerminalDelServidor())
                    {
                        _GuardarConfiguracionOverdrive();
                    }

                    // The principal mirrors its copy-all flag onto its group, and on the server it
                    // also pushes its backup type to every other group.
                    if (_Pripal)
                    {
                        _ActualizarCopiaTodos();
                        if (FUNCTIONS._EsTerminalDelServidor())
                        {
                            _ActualizarDataSetsTodos();
                        }
                    }

                    // The group's own backup task is created or updated when the backup is on, and
                    // deleted when it is off.
                    if (_Copia)
                    {
                        brinoria.functions.Overdrive lOverdrive = new brinoria.functions.Overdrive(_Codigo);
                        if (FUNCTIONS._EsTerminalDelServidor())
                        {
                            _GuardarConfigCopiaOverdrive(lOverdrive);
                        }
                        _CrearActualizarTareasProgramadasCopia();
                    }
                    else
                    {
                        _BorrarTareasProgramadasCopia("");
                    }

                    // Only the principal manages the shared all-groups task, and it copies its
                    // backup XML to the other groups when that task is on.
                    if (_Pripal)
                    {
                        if (_CopiaTodos)
                        {
                            _CrearActualizarTareaProgramadaCopiaTodos();
                            ActualizarConfiguracionCopiaTodosGrupos(_SerializeBackupConfig(_oBckCfg));
                        }
                        else
                        {
                            _BorrarTareaProgramadaCopiaTodos();
                        }
                    }

                    // Dashboard and new-exercise tasks are only managed on the server terminal.
                    if (FUNCTIONS._EsTerminalDelServidor())
                    {
                        if (lbDashboardActivo)
                        {
                            _CrearActualizarTareasProgramadasDashboard();
                        }
                        else
                        {
                            _BorrarTareasProgramadasDashboard("");
                        }

                        _CrearActualizarTareaNuevoEjercicio();
                    }
                }

                // In release mode the backup task follows _Copia and the dashboard task is always
                // removed.
                if (tlOk && _bLiberandoCuenta)
                {
                    if (_Copia)
                    {
                        _CrearActualizarTareasProgramadasCopia();
                    }
                    else
                    {
                        _BorrarTareasProgramadasCopia("");
                    }
                    _BorrarTareasProgramadasDashboard("");
                }

                // Runs after any administrator save, whether or not the base save succeeded.
                FUNCTIONS._ComprobarNotificacionCopiaProgramada();
            }

            // After a successful save the current company object is rebuilt so that it picks up
            // the changed group settings.
            if (tlOk)
            {
                //Hay que actualizar la empresa actual de cada terminal después de guardar
                EW_GLOBAL._Empresa = new Empresa(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
                SaveGestionComercial();
            }

            return tlOk;
        }

        /// <summary>
        /// The new-exercise post-save step is skipped while still waiting for a code, because no
        /// group exists yet.
        /// </summary>
        public override void _Save_After(bool tlOk)
        {
            base._Save_After(tlOk);
            if (_Estado != _EstadosMantenimiento.EsperandoCodigo && _NuevoEjercicio != null)
            {
                _NuevoEjercicio._GrupoEmp_Save_After();
            }
        }

        /// <summary>
        /// Writes the same backup XML to every group except this one, through the data-access
        /// object obtained from the dependency injector.
        /// </summary>
        private void ActualizarConfiguracionCopiaTodosGrupos(string backupConfig)
        {
            string lcGrupoEmpPripal = "";
            string lcGrupoEmpActual = "";
            List<string> laGruposEmpresa = new List<string>();
            IGruposEmpDA loGruposEmpDA = DependencyInjection.DependencyInjector.Instance.Retrieve<IGruposEmpDA>();

            brinoria.db.GrupoempTools._Obtener_Numero_Grupos(out lcGrupoEmpPripal,
                out lcGrupoEmpActual, out laGruposEmpresa);

            foreach (string grupo in laGruposEmpresa)
            {
                if (grupo != this._Codigo)
                {
                    loGruposEmpDA.SaveBackupConfigGrupo(grupo, backupConfig);
                }
            }
        }

        /// <summary>
        /// Builds a readable summary of the backup settings, makes sure the system user has full
        /// access to the BACKUP screen, and creates or updates the task named after the group code.
        /// The last two flags are mutually exclusive: exactly one is true depending on whether the
        /// type is Local.
        /// </summary>
        private void _CrearActualizarTareasProgramadasCopia()
        {
            string lcDescripcion = "Copia de seguridad del grupo de empresas " + _Codigo + ". ";
            lcDescripcion += "Tipo de copia: " + (_oBckCfg._Cloud == (int)BackupConfig.TipoCloud.Local ? "Local" : "Cloud") + ". ";
            lcDescripcion += "Ejercicio: " + _oBckCfg._Ejercici + ". ";
            lcDescripcion += "Ruta de copia: " + _oBckCfg._Ruta + ". ";
            lcDescripcion += "Reports: " + (_oBckCfg._Reports ? "Sí" : "No") + ". ";
            lcDescripcion += "Fotos: " + (_oBckCfg._Fotos ? "Sí" : "No") + ". ";
            lcDescripcion += "Documentos exportados: " + (_oBckCfg._DocsExp ? "Sí" : "No") + ". ";
            lcDescripcion += "Facturas electrónicas: " + (_oBckCfg._Efactura ? "Sí" : "No") + ". ";
            lcDescripcion += "Número de copias a conservar: " + _oBckCfg._Copias.ToString() + ". ";
            lcDescripcion += "Emails de notificación para: " + _oBckCfg._EmailTo + ". ";
            lcDescripcion += "Emails de notificación en copia CC: " + _oBckCfg._EmailCc + ". ";

            brinoria.usuario.Usuario loSageSystem = new brinoria.usuario.Usuario("SAGESYSTEM", true);
            _CrearActualizarTareaAccesoUsuario(loSageSystem, "BACKUP");

            Usuario._This._CrearTareaAutomaticaCustomService(
                "Copia de seguridad programada para el Grupo de Empresas " + _Codigo,
                lcDescripcion, "BACKUP", null, null, _oBckCfg._DiasSemana,
                _oBckCfg._Hora, new List<string>() { _Codigo }, 0, true, loSageSystem,
                _oBckCfg._Cloud != (int)BackupConfig.TipoCloud.Local,
                _oBckCfg._Cloud == (int)BackupConfig.TipoCloud.Local);
        }

        /// <summary>
        /// The task name is derived from the group code, defaulting to _Codigo. The user is told
        /// before an existing task is deleted; a missing task is skipped silently.
        /// </summary>
        private void _BorrarTareasProgramadasCopia(string tcGrupo = "")
        {
            string lcTareaNombre = "Copia de seguridad programada para el Grupo de Empresas " +
                (string.IsNullOrWhiteSpace(tcGrupo) ? _Codigo : tcGrupo);

            if (FUNCTIONS._ExisteTarea(lcTareaNombre))
            {
                FUNCTIONS._MessageBox("La tarea de copia programada con nombre \"" + lcTareaNombre +
                    "\" se borrará.", "Eliminación tarea");

                FUNCTIONS._BorrarTarea(lcTareaNombre);
            }
        }

        /// <summary>
        /// Same as _BorrarTareasProgramadasCopia, but for the all-groups task named after the
        /// principal code.
        /// </summary>
        private void _BorrarTareaProgramadaCopiaTodos()
        {
            string lcTareaNombre = "Copia de seguridad programada para Todos los Grupos de Empresas del grupo principal " + _CodPripal;

            if (FUNCTIONS._ExisteTarea(lcTareaNombre))
            {
                FUNCTIONS._MessageBox("La tarea de copia programada con nombre \"" + lcTareaNombre +
                    "\" se borrará.", "Eliminación tarea");

                FUNCTIONS._BorrarTarea(lcTareaNombre);
            }
        }

        private void _CrearActualizarTareaProgramadaCopiaTodos()
        {
            string lcGrupoEmpPripal = "";
            string lcGrupoEmpActual = "";
            List<string> laGruposEmpresa = new List<string>();

            brinoria.db.GrupoempTools._Obtener_Numero_Grupos(out lcGrupoEmpPripal,
                out lcGrupoEmpActual, out laGruposEmpresa);

            foreach (string grupo in laGruposEmpresa)
            {
                _BorrarTareasProgramadasCopia(grupo);
            }
            string lcDescripcion = "Copia de seguridad de los grupos de empresas del grupo principal " + _CodPripal + ". ";
            lcDescripcion += "Tipo de copia: " + (_oBckCfg._Cloud == (int)BackupConfig.TipoCloud.Local ? "Local" : "Cloud") + ". ";
            lcDescripcion += "Ejercicio: " + _oBckCfg._Ejercici + ". ";
            lcDescripcion += "Ruta de copia: " + _oBckCfg._Ruta + ". ";
            lcDescripcion += "Reports: " + (_oBckCfg._Reports ? "Sí" : "No") + ". ";
            lcDescripcion += "Fotos: " + (_oBckCfg._Fotos ? "Sí" : "No") + ". ";
            lcDescripcion += "Documentos exportados: " + (_oBckCfg._DocsExp ? "Sí" : "No") + ". ";
            lcDescripcion += "Facturas electrónicas: " + (_oBckCfg._Efactura ? "Sí" : "No") + ". ";
            lcDescripcion += "Número de copias a conservar: " + _oBckCfg._Copias.ToString() + ". ";
            lcDescripcion += "Emails de notificación para: " + _oBckCfg._EmailTo + ". ";
            lcDescripcion += "Emails de notificación en copia CC: " + _oBckCfg._EmailCc + ". ";

            brinoria.usuario.Usuario loSageSystem = new brinoria.usuario.Usuario("SAGESYSTEM", true);
            _CrearActualizarTareaAccesoUsuario(loSageSystem, "BACKUP");

            Usuario._This._CrearTareaAutomaticaCustomService(
                "Copia de seguridad programada para Todos los Grupos de Empresas del grupo principal " + _CodPripal,
                lcDescripcion + "Ruta servidor de " + EW_GLOBAL._GetVariable("wc_nameproducto") + ": " + EW_GLOBAL._GetVariable("wc_iniservidor"),
                "BACKUP", null, null, _oBckCfg._DiasSemana, _oBckCfg._Hora, new List<string>() { _CodPripal, "TODOS" }, 0, true, loSageSystem,
                _oBckCfg._Cloud != (int)BackupConfig.TipoCloud.Local,
                _oBckCfg._Cloud == (int)BackupConfig.TipoCloud.Local);
        }

        /// <summary>
        /// Gives the system user full DASHBOARD access when it lacks it, fixes its short date
        /// format, then creates or updates a task repeating every _FrecuenciaDashboard seconds.
        /// </summary>
        private void _CrearActualizarTareasProgramadasDashboard()
        {
            string lcDescripcion = "Sincronización de Sage Dashboard programada para el Grupo de Empresas " + _Codigo + ". ";

            brinoria.usuario.Usuario loSageSystem = new brinoria.usuario.Usuario("SAGESYSTEM", true);
            loSageSystem._Load();
            if (loSageSystem._Acceso("DASHBOARD", true) != _TiposAccesosPantalla.Completo)
            {
                loSageSystem._Acceso_Pantalla("DASHBOARD", _TiposAccesosPantalla.Completo, true,
                    EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
            }
            RevisarShortDateUsuarioSystem();

            Usuario._This._CrearTareaAutomatica(
                "Sincronización de Sage Dashboard programada para el Grupo de Empresas " + _Codigo,
                lcDescripcion, "DASHBOARD", null, "",
                new List<string>() { _Codigo }, true, loSageSystem, true,
                (int)_FrecuenciaDashboard);
        }

        /// <summary>
        /// Recomputes VALIDCHECK for every user of the given database as the SHA-1 of licence code
        /// + database name + user code + CREATED. Each update has its own try, so one failing user
        /// does not stop the others.
        /// </summary>
        public static void UpdateField_ValidCheckUsuarios(string tcNombreBdReal)
        {
            System.Data.DataTable loUsuarios = new System.Data.DataTable();
            brinoria.db.DB.SQLExec("SELECT * FROM " + brinoria.db.DB.SQLDatabaseReal(tcNombreBdReal, "USUARIOS"), ref loUsuarios);
            foreach (System.Data.DataRow lrow in loUsuarios.Rows)
            {
                string codigoDeLicencia = brinoria.functions.FUNCTIONS._Codigo_Licencia().Trim();
                string lcCodigoUsuario = lrow["CODIGO"].ToString().Trim();
                string lcCreated = lrow["CREATED"].ToString().Trim();
                string lcValidCheck = brinoria.functions.FUNCTIONS._SHA1(codigoDeLicencia + tcNombreBdReal + lcCodigoUsuario + lcCreated);

                try
                {
                    DB.SQLExec(" UPDATE " + brinoria.db.DB.SQLDatabaseReal(tcNombreBdReal, "USUARIOS")
                        + " SET VALIDCHECK =" + DB.SQLString(lcValidCheck) + " WHERE CODIGO = " + DB.SQLString(lcCodigoUsuario));
                }
                catch (Exception e)
                {
                    brinoria.db.DB.Registrar_Error(e);
                }
            }
        }

        /// <summary>
        /// Adds a control row whose VALIDCHECK is the SHA-1 of the next id, the copy flag ("1" or
        /// "0"), the database name and the creation date string. Any error is logged and not
        /// rethrown.
        /// </summary>
        public static void CreateRecord_CtrlGrupos(string tcNombreBdReal, string tcDetalle, bool bCopiaseg = false)
        {
            try
            {
                var loDependencyInjector = DependencyInjection.DependencyInjector.Instance;
                ICtrlgruposDA loCtrlgrupoDA = loDependencyInjector.Retrieve<ICtrlgruposDA>();

                string lcReg = loCtrlgrupoDA.NextId().ToString();
                string lcCopiaseg = bCopiaseg ? "1" : "0";
                // The date is formatted with the current culture. The same string is both hashed
                // and stored, so the two stay consistent.
                string lcDateCreated = Convert.ToString(DateTime.Now);
                string lcValidCheck = brinoria.functions.FUNCTIONS._SHA1(lcReg + lcCopiaseg + tcNombreBdReal + lcDateCreated);
                loCtrlgrupoDA.NuevoRegistro(lcReg, lcCopiaseg, tcNombreBdReal, tcDetalle, lcValidCheck, lcDateCreated);
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Recomputes a group's VALIDCHECK with the same formula _Save uses for new rows. If the
        /// code is not found, the hash covers only the licence code and the UPDATE matches no rows.
        /// </summary>
        public static void UpdateField_ValidCheckGruposemp(string codigoDeGrupo)
        {
            try
            {
                string codigoDeLicencia = brinoria.functions.FUNCTIONS._Codigo_Licencia().Trim();
                string lcNombreBdReal = "";
                string lcCreated = "";
                System.Data.DataTable loGruposemp = new System.Data.DataTable();

                brinoria.db.DB.SQLExec("SELECT * FROM " + brinoria.db.DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " WHERE CODIGO = " + DB.SQLString(codigoDeGrupo) + " ", ref loGruposemp);
                if (loGruposemp != null && loGruposemp.Rows.Count > 0)
                {
                    lcNombreBdReal = "COMU" + Convert.ToString(loGruposemp.Rows[0]["CODIGO"]).Trim();
                    lcCreated = loGruposemp.Rows[0]["CREATED"].ToString().Trim();
                }
                string lcValidCheck = brinoria.functions.FUNCTIONS._SHA1(codigoDeLicencia + lcNombreBdReal + lcCreated);
                brinoria.db.DB.SQLExec(" UPDATE " + brinoria.db.DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " SET VALIDCHECK = " + DB.SQLString(lcValidCheck) + " WHERE CODIGO = " + DB.SQLString(codigoDeGrupo));
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Makes sure the local system account's registry hive uses a dd/MM/yyyy short date for
        /// tasks run under it. A missing key returns quietly, and every exception is swallowed.
        /// </summary>
        private void RevisarShortDateUsuarioSystem()
        {
            try
            {
                Microsoft.Win32.RegistryKey r2 = Microsoft.Win32.Registry.Users.OpenSubKey("S-1-5-18\\Control Panel\\International", true);                
                if (r2 == null)
                    return;
                if (r2.GetValue("sShortDate").ToString().Trim() != "dd/MM/yyyy")
                    r2.SetValue("sShortDate", "dd/MM/yyyy", Microsoft.Win32.RegistryValueKind.String);
                r2.Close();
            }
            catch (Exception)
            {
                
            }            
        }

        private void _BorrarTareasProgramadasDashboard(string tcGrupo = "")
        {
            string lcTareaNombre = "Sincronización de Sage Dashboard programada para el Grupo de Empresas " + _Codigo;

            if (FUNCTIONS._ExisteTarea(lcTareaNombre))
            {
                FUNCTIONS._MessageBox("La tarea programada con nombre \"" + lcTareaNombre +
                    "\" se borrará.", "Eliminación tarea");

                FUNCTIONS._BorrarTarea(lcTareaNombre);
            }
        }

        /// <summary>
        /// Loads the system user, gives it full access to the given screen if it does not already
        /// have it, and adjusts its short date format. Both task-creation helpers call this before
        /// creating a task.
        /// </summary>
        private void _CrearActualizarTareaAccesoUsuario(brinoria.usuario.Usuario toSageSystem, string tcPantalla)
        {
            toSageSystem._Load();
            if (toSageSystem._Acceso(tcPantalla, true) != _TiposAccesosPantalla.Completo)
            {
                toSageSystem._Acceso_Pantalla(tcPantalla, _TiposAccesosPantalla.Completo, true,
                    EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
            }
            RevisarShortDateUsuarioSystem();
        }

        /// <summary>
        /// The new-exercise settings are reset along with the base record.
        /// </summary>
        public override void _New(string tcCodigo = "")
        {
            base._New(tcCodigo);
            _NuevoEjercicio._New();
        }

        /// <summary>
        /// Fills everything the properties read after the base class loads the row: the company
        /// table, the backup settings from BCK_CFG, the new-exercise settings and the gestion
        /// comercial flag.
        /// </summary>
        public override void _Load()
        {
            base._Load();
            var loDependencyInjector = DependencyInjection.DependencyInjector.Instance;
            ICopiaSeguridadDA loCopiaSeguridadDA = loDependencyInjector.Retrieve<ICopiaSeguridadDA>();

            // A blank code clears the existing table so that bound controls keep its columns.
            // Otherwise the table is replaced with the default exercise's companies.
            if (string.IsNullOrWhiteSpace(this._Codigo))
                this._dtEmpresasGrupo.Clear();
            else this._dtEmpresasGrupo = this._Obtener_Empresas_Grupo();

            if (this._lisCampos.ContainsKey("BCK_CFG") &&
                !string.IsNullOrWhiteSpace(Convert.ToString(this._lisCampos["BCK_CFG"]._NewVal)))
            {
                try
                {
                    string lcBackupConfig = Convert.ToString(this._lisCampos["BCK_CFG"]._NewVal);
                    // The stored text passes through GetConfigBackup by reference and the result
                    // is written back into the field before it is deserialized.
                    loCopiaSeguridadDA.GetConfigBackup(ref lcBackupConfig);
                    this._lisCampos["BCK_CFG"]._NewVal = lcBackupConfig;
                    this._oBckCfg = _DeserializeBackupConfig(Convert.ToString(this._lisCampos["BCK_CFG"]._NewVal));
                }
                catch (Exception ex)
                {
                    // Any failure while reading or parsing the XML leaves a default BackupConfig
                    // in place instead of stopping the load.
                    brinoria.db.DB.Registrar_Error(ex);
                    this._oBckCfg = new BackupConfig();
                }
            }
            else
                this._oBckCfg = new BackupConfig();

            if (this._lisCampos.ContainsKey("NUEVOEJER"))
            {
                _NuevoEjercicio._Deserialize(Convert.ToString(_lisCampos["NUEVOEJER"]._NewVal));
            }

            LoadGestionComercial();
        }

        /// <summary>
        /// Principal groups cannot be deleted. For other groups the related-maintenance list is
        /// emptied before the base delete, and group access rows are removed only after that delete
        /// succeeds.
        /// </summary>
        public override bool _Delete()
        {
            if (!_Pripal)
            {
                _ListewManteTRel.Clear();

                if (base._Delete())
                {
                    DB.SQLExec("DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS",
                        "ACCESOGRUP") + " WHERE GRUPO = " + DB.SQLString(_Codigo));

                    return true;
                }
                else
                    _Error_Message = "Ha sucedido un error borrando el grupo de empresa";
            }
            else _Error_Message = "El grupo principal no puede borrarse.";

            return false;
        }

        /// <summary>
        /// Removes this group's contact and backup datasets, frees its companies, deletes its
        /// backup task and removes its new-exercise task.
        /// </summary>
        public void _DeleteConfiguracionesOverdrive()
        {
            _BorrarConfiguracionOverdrive(_Codigo);
            _LiberarOtrosGrupos(_Codigo);
            _BorrarTareasProgramadasCopia(_Codigo);
            _CrearActualizarTareaNuevoEjercicio(_Codigo, true);
        }

        #region URL's CONFIGURADAS
        private URLs loURLs = null;

        /// <summary>
        /// Created on first access, linked to this group and registered once as a related
        /// maintenance.
        /// </summary>
        public URLs _URLs
        {
            get
            {
                if (loURLs == null)
                {
                    loURLs = new URLs();
                    loURLs._ewMantePrincipal = this;
                    _AddManteTRel(loURLs);
                }
                return loURLs;
            }
        }

        /// <summary>
        /// Line maintenance for URL entries stored in the Social365 table of the group's common
        /// database. Clave filters by company and uses _Tipo as the line number.
        /// </summary>
        public class URLs : ewManteTRel<URLs.URL, URLs.Clave>
        {

            public class Clave : brinoria.interficies.IClaves
            {
                public Clave()
                {
                    this._Empresa = new ClaveTRel();
                    this._Empresa._EsFiltro = true;
                    this._Empresa._Valor = "";

                    // _Tipo is the line field rather than a filter, so each URL line is identified
                    // by it.
                    this._Tipo = new ClaveTRel();
                    this._Tipo._EsFiltro = false;
                    this._Tipo._EsCampoLinea = true;
                    this._Tipo._Valor = 0;
                }

                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Tipo { get; set; }
            }

            public class URL : brinoria.interficies.ILinTRel
            {
                /// <summary>
                /// Changing the company clears the parent's exported data, so the next read goes
                /// back to the database. The existing comment explains why.
                /// </summary>
                public string _Empresa
                {
                    get { return _cEmpresa; }
                    set
                    {
                        if (value != _cEmpresa)
                        {
                            _cEmpresa = value;
                            //Hay que borrar el datatable no solo la lista, porque si no el metodo _Get
                            //del TRel se da cuenta de que ya tiene datos en el datatable y ya no consulta
                            //en la BBDD.
                            loParent._Exportar_Null();
                        }
                    }
                }
                private string _cEmpresa = "";

                private int _nTipo = 0;

                public int _Tipo
                {
                    get { return _nTipo; }
                    set { _nTipo = value; }
                }

                public string _OpcionMenu
                {
                    get
                    {
                        if (string.IsNullOrWhiteSpace(_cOpcionMenu))
                            return "";
                        else
                            return _cOpcionMenu.Trim();
                    }
                    set { _cOpcionMenu = value; }
                }
                private string _cOpcionMenu = "";

                public string _Web
                {
                    get
                    {
                        if (string.IsNullOrWhiteSpace(_cWeb))
                            return "";
                        else
                            return _cWeb.Trim();
                    }
                    set { _cWeb = value; }
                }
                private string _cWeb = "";
                public string _Usuario
                {
                    get
                    {
                        if (string.IsNullOrWhiteSpace(_cUsuario))
                            return "";
                        else
                            return _cUsuario.Trim();
                    }
                    set { _cUsuario = value; }
                }
                private string _cUsuario = "";

                /// <summary>
                /// Holds plain text while the user edits. It holds AES-encrypted text after
                /// URLs._Save has encrypted a changed value, and after a load, where it is never
                /// decrypted.
                /// </summary>
                public string _Password
                {
                    get { return _cPassword; }
                    set
                    {
                        _cPassword = value;
                    }
                }
                private string _cPassword = "";

                private string _cPasswordVisible = "";
                /// <summary>
                /// The getter always shows a fixed mask when a password exists. The setter stores
                /// the typed value as the password and flags a change when it differs from the last
                /// value set here.
                /// </summary>
                public string _PasswordVisible
                {
                    get
                    {
                        if (!string.IsNullOrWhiteSpace(this._Password))
                            return "••••••••••••";
                        else
                            return "";
                    }
                    set
                    {
                        if (_cPasswordVisible != value)
                        {
                            passwordChanged = true;
                        }
                        _cPasswordVisible = value;
                        _Password = value;
                    }
                }

                /// <summary>
                /// Cleared by URLs._Load. URLs._Save encrypts the password only when this is true,
                /// so an unchanged, already encrypted password is not encrypted a second time.
                /// </summary>
                protected internal bool passwordChanged = false;

                private int _nSolucion = 0;

                public int _Solucion
                {
                    get { return _nSolucion; }
                    set { _nSolucion = value; }
                }

                private int _nSmallProf = 0;

                public int _SmallProf
                {
                    get { return _nSmallProf; }
                    set { _nSmallProf = value; }
                }

                /// <summary>
                /// A line counts as filled only when it has a URL.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Web);
                }

                private URLs loParent = null;
                public object _Parent
                {
                    get { return loParent; }
                    set { this.loParent = (URLs)value; }
                }
            }

            public event _Error_Validar_URL_Handler _Error_Validar_URL;

            /// <summary>
            /// The key and the cipher object are shared by every line of this instance, both for
            /// encrypting on save and for decrypting on load.
            /// </summary>
            private string clave = brinoria.functions.Clases.Criptografia.GenerateDefaultKey("#WCURL");
            private Criptografia cripto = new Criptografia();


            public URLs()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Sets the company filter from the given code.
            /// </summary>
            public URLs(string tcCodigoCliente)
            {
                CrearEstructura();

                this._Claves._Empresa._Valor = tcCodigoCliente;
            }

            /// <summary>
            /// Defines the table, the row filter and the grid columns. _Password is stored but
            /// hidden, while _PasswordVisible is shown but never written back to the table.
            /// </summary>
            private void CrearEstructura()
            {
                _Error_Validar_Valor += new _Error_Validar_Valor_Handler(URL_Error_Validar_Valor);

                this._DataBase = "Comunes";
                this._Tabla = "Social365";

                // A positive wn_AsesorContable filters by SMALLPROF (for example, 3 gives "
                // SMALLPROF <= 3 "). Otherwise the filter compares SOLUCION with the global
                // solution value.
                int tnSmallProf = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

                string lcSoluprof;
                if (tnSmallProf > 0)
                    lcSoluprof = " SMALLPROF <= " + tnSmallProf.ToString().Trim() + " ";
                else
                    lcSoluprof = " SOLUCION <= " + DB.SQLString(EW_GLOBAL._Solucion) + " ";


                this._Condicion = lcSoluprof;
                this._Titulo_Browser = "Buscar URL";

                // New lines are numbered from 200, matching _DeleteItem, which lets only types of
                // 200 or more be deleted.
                this.MinimoNumeroLinea = 200;

                this._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null,
                    0, null, "");

                this._AddCampoTRel("_Tipo", "Tipo", ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número, null,
                    0, null, "");

                ewCampoTRel campoTRel;

                // Menu option names must be unique among the lines.
                campoTRel = this._AddCampoTRel("_OpcionMenu", "Opcionmnu", ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Opción", gridColumnsTypes.Texto,
                    null, 10, null, "");

                campoTRel._PermiteDuplicados = false;
                campoTRel._TipoColumna = gridColumnsTypes.Texto;

                this._AddCampoTRel("_Web", "URL", ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Acción", gridColumnsTypes.Texto,
                    null, 20, null, "");

                this._AddCampoTRel("_Usuario", "Usuario", ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Usuario", gridColumnsTypes.Texto,
                    null, 15, null, "");

                this._AddCampoTRel("_Password", "Password", ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Contraseña", gridColumnsTypes.Texto,
                    null, 10, null, "");

                this._AddCampoTRel("_PasswordVisible", "Password", ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Contraseña", gridColumnsTypes.Texto,
                    null, 10, null, "");

                this._AddCampoTRel("_Solucion", "Solucion", ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número,
                    null, 0, null, "");

                this._AddCampoTRel("_Smallprof", "Smallprof", ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número,
                    null, 0, null, "");
            }

            /// <summary>
            /// Hooks the new-row event once the base grid is configured.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                this._ManteGrid._DataSource_Row_New_Event += new objetos.UserControls.Mantegrid._DataSource_Row_New_Event_Handler(URL_ManteGrid__DataSource_Row_New_Event);
            }

            /// <summary>
            /// Prepares each line before the base save. Changed passwords are encrypted, or set to
            /// "" when blank. User names are always re-encrypted, since _Load decrypted them. The
            /// current solution and SMALLPROF values are stamped on every line.
            /// </summary>
            public override bool _Save()
            {
                foreach (URLs.URL oLin in this)
                {
                    if (oLin.passwordChanged)
                    {
                        if (string.IsNullOrWhiteSpace(oLin._Password))
                        {
                            oLin._Password = "";
                        }
                        else
                        {
                            oLin._Password = cripto.EncriptaSimetricaAES(oLin._Password.Trim(), clave, "", true);
                        }
                    }

                    if (string.IsNullOrWhiteSpace(oLin._Usuario))
                    {
                        oLin._Usuario = "";
                    }
                    else
                    {
                        oLin._Usuario = cripto.EncriptaSimetricaAES(oLin._Usuario.Trim(), clave, "", true);
                    }

                    oLin._SmallProf = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                    oLin._Solucion = EW_GLOBAL._Solucion;
                }

                // After saving, the main window rebuilds its support menu if it is open. The call
                // is dynamic, so a missing method fails only at runtime.
                bool tlOk = base._Save();

                object loPrincipal = System.Windows.Forms.Application.OpenForms["frmPrincipal"];
                if (loPrincipal != null)
                {
                    ((dynamic)loPrincipal).MontarMenuSoporte();
                }

                return tlOk;
            }

            /// <summary>
            /// The database is switched to the group's COMU database at load time. If it has no
            /// alias yet, the load is skipped and the list is left as it was.
            /// </summary>
            public override void _Load()
            {
                this._DataBase = "COMU" + this._ewMantePrincipal._Codigo.Trim();

                if (!DB._oAliasDB.ContainsKey(this._DataBase))
                    return;

                base._Load();

                // Lines of type 103 show the URL from configuration key "11" when that value is
                // non-empty, replacing the stored one.
                string web = brinoria.functions.FUNCTIONS._GetConfig("11");
                foreach (URLs.URL oLin in this)
                {
                    oLin.passwordChanged = false;

                    if (!string.IsNullOrWhiteSpace(web) && oLin._Tipo == 103)
                    {
                        oLin._Web = web;
                    }

                    // User names are decrypted for display. Passwords are left encrypted.
                    if (!string.IsNullOrWhiteSpace(oLin._Usuario))
                    {
                        oLin._Usuario = cripto.DesencriptaSimetricaAES(oLin._Usuario.Trim(), clave);
                    }
                }
            }

            /// <summary>
            /// Types below 200 are rejected with a grid message.
            /// </summary>
            public override bool _DeleteItem(URLs.URL toItem)
            {
                if (toItem._Tipo < 200)
                {
                    this._ManteGrid._Show_Error_Message("No puede borrar los registros suministrados con la aplicación.");
                    return false;
                }

                return base._DeleteItem(toItem);
            }

            public delegate void _Error_Validar_URL_Handler(string tcErrorMessage);

            /// <summary>
            /// New rows start with a two-space company value, which also triggers the parent
            /// refresh in the _Empresa setter.
            /// </summary>
            private void URL_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                this._CurrentItem._Empresa = new string(' ', 2);
            }

            /// <summary>
            /// Forwards validation errors to _Error_Validar_URL subscribers and refreshes the grid.
            /// Without subscribers, nothing happens.
            /// </summary>
            private void URL_Error_Validar_Valor(string tcErrorMessage)
            {
                if (_Error_Validar_URL != null)
                {
                    _Error_Validar_URL(tcErrorMessage);
                    this._Refresh("");
                }
            }
        }

        #endregion

        public string _ObtenerEjercicioDataSetContacts()
        {
            return string.Empty;
        }

        #region STRING JSON

        /// <summary>
        /// Serializes a summary of the creation options and the current wc_usuario for the control
        /// record. FormatoEjercicio holds "True" or "False" from the bool.
        /// </summary>
        private string JsonDetalle()
        {
            string usuarioValidacion = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).TrimEnd();

            return JsonConvert.SerializeObject(new DatosDetalleCreacionEmpresa
            {
                DatosGrupo = this._Codigo + " " + this._Nombre,
                DatosEmpresa = this._CfgCrearGrupo_NombreEmpresa + " " + this._CfgCrearGrupo_CifEmpresa,
                EjercicioPredet = this._CfgCrearGrupo_Ejercicio,
                FormatoEjercicio = Convert.ToString(this._CfgCrearGrupo_EjerParti),
                ConservarUsuario = Convert.ToBoolean(this._CfgCrearGrupo_ConservarUsuarios),
                LongitudEstandar = Convert.ToBoolean(this._CfgCrearGrupo_LongitudesEstandar),
                ConservarCliente = Convert.ToBoolean(this._CfgCrearGrupo_ConservarClientes),
                UsuarioValidacion = usuarioValidacion
            });
        }
        #endregion

        /// <summary>
        /// An empty group defaults to this one. tlEliminar is passed through to remove the task
        /// instead of creating it.
        /// </summary>
        private void _CrearActualizarTareaNuevoEjercicio(string tcGrupo = "", bool tlEliminar = false)
        {
            brinoria.usuario.Usuario loSageSystem = new brinoria.usuario.Usuario("SAGESYSTEM", true);
            _CrearActualizarTareaAccesoUsuario(loSageSystem, _NuevoEjercicio._PantallaAuto);

            tcGrupo = string.IsNullOrWhiteSpace(tcGrupo) ? _Codigo : tcGrupo;

            _NuevoEjercicio._CrearTareaProgramadaNuevoEjercicio(loSageSystem, tcGrupo, tlEliminar);
        }

        /// <summary>
        /// Called only for the principal, so _Codigo matches codpripal. Switching copy-all on also
        /// clears every group's own copy flag under that principal.
        /// </summary>
        private void _ActualizarCopiaTodos()
        {
            DB.SQLExec("UPDATE " + DB.SQLDatabase(
                "ZALLAVIASYS", "GRUPOSEMP"
                ) + " SET copiatodos = " + DB.SQLString(_CopiaTodos) +
                " WHERE codpripal = " + DB.SQLString(_Codigo));

            if (_CopiaTodos)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase(
                    "ZALLAVIASYS", "GRUPOSEMP"
                    ) + " SET copia = " + DB.SQLString(false) +
                    " WHERE codpripal = " + DB.SQLString(_Codigo));
            }
        }

        public bool IsConctactsEnabled()
        {
            return IsVariableGrupoPrincipalEnabled("wl_usingcontacts");
        }

        /// <summary>
        /// Reads the variable from the principal group's common database. Only the exact trimmed
        /// text ".T." counts as enabled; a missing row or any other value gives false.
        /// </summary>
        private bool IsVariableGrupoPrincipalEnabled(string tcVar)
        {
            bool llRetorno = false;
            DataTable lTabla = new DataTable();
            string lcBD = _DbComunesRealGrupoPripal();
            DB.SQLExec("SELECT valor FROM " + DB.SQLDatabaseReal(lcBD, "VARIABLE") +
                " WHERE variable = " + DB.SQLString(tcVar), ref lTabla);

            if (lTabla != null && lTabla.Rows.Count > 0 &&
                Convert.ToString(lTabla.Rows[0]["valor"]).Trim() == ".T.")
                llRetorno = true;

            return llRetorno;
        }

        /// <summary>
        /// Loads every other group, copies this group's backup type to it and saves it, which also
        /// runs that group's own post-save tasks.
        /// </summary>
        public void _ActualizarDataSetsTodos()
        {
            String lcGrupoEmpPripal = "";
            String lcGrupoEmpActual = "";
            List<string> laGruposEmpresa = new List<string>();

            brinoria.db.GrupoempTools._Obtener_Numero_Grupos(out lcGrupoEmpPripal,
                out lcGrupoEmpActual, out laGruposEmpresa);

            foreach (string grupo in laGruposEmpresa)
            {
                if (grupo.Trim() != this._Codigo.Trim())
                {
                    GrupoEmpresa loGrupo = new GrupoEmpresa(grupo.Trim());
                    loGrupo._TipoCopia = this._TipoCopia;
                    loGrupo._TipoCopiaCampo = this._TipoCopiaCampo;
                    loGrupo._Save();
                }
            }
        }

        /// <summary>
        /// In manual mode the current time is stored. Otherwise the latest SyncLastRun across the
        /// companies' datasets is kept, if it is later than the stored value. The result is then
        /// written to ult_sync.
        /// </summary>
        public void _ActualizarUltimaFechaSync(bool tbManual = false)
        {
            if (!tbManual)
            {
                // With nothing stored, default(DateTime) is the baseline. If no dataset returns a
                // date, that minimum value is what gets written.
                DateTime ldUltimaSync = _UltimaSincronizacion == null ? default(DateTime) :
                    (DateTime)_UltimaSincronizacion;

                brinoria.functions.Overdrive loOverdrive = new brinoria.functions.Overdrive("");

                foreach (DataRow row in _dtEmpresasGrupo.Rows)
                {
                    System.Collections.Hashtable loDataSetDat = loOverdrive.GetDataSetData(Convert.ToString(row["guid_id"]));
                    if (loDataSetDat != null)
                    {
                        try
                        {
                            // Unparseable dates are skipped and the next company is tried.
                            DateTime ldUltimaSyncEmp = Convert.ToDateTime(loDataSetDat["SyncLastRun"]);

                            if (ldUltimaSyncEmp > ldUltimaSync)
                                ldUltimaSync = ldUltimaSyncEmp;
                        }
                        catch (FormatException) { }
                    }
                }
                _UltimaSincronizacion = ldUltimaSync;
            }
            else
            {
                _UltimaSincronizacion = DateTime.Now;
            }

            DB.SQLExec("UPDATE " + DB.SQLDatabase(
                "ZALLAVIASYS", "GRUPOSEMP"
                ) + " SET ult_sync = " + DB.SQLString(_UltimaSincronizacion) +
                " WHERE codigo = " + DB.SQLString(_Codigo));
        }

        public void NotificacionWebSoloContabilidad()
        {
            brinoria.functions.Clases.NotificacionWebSoloConta.NotificacionWebSoloContabilidad(_Codigo);
        }

        /// <summary>
        /// Values are sync intervals in seconds, labelled by Description. For example, 300 is 5
        /// minutes and 86400 is 24 hours, with 0 meaning no sync.
        /// </summary>
        public enum FrecuenciaSincro : int
        {
            [Description("")]
            NoSincronizar = 0,
            [Description("5 minutos")]
            CincoMinutos = 300,
            [Description("20 minutos")]
            VeinteMinutos = 1200,
            [Description("1 hora")]
            UnaHora = 3600,
            [Description("4 horas")]
            CuatroHoras = 14400,
            [Description("12 horas")]
            DoceHoras = 43200,
            [Description("24 horas")]
            VeintecuatroHoras = 86400,
        }

        /// <summary>
        /// Dashboard intervals in seconds. They start at one hour, which matches the _Save_Before
        /// rule that contact sync must be at least hourly when the dashboard is active.
        /// </summary>
        public enum FrecuenciaSincroDashBoard : int
        {
            [Description("")]
            NoSincronizar = 0,
            [Description("1 hora")]
            UnaHora = 3600,
            [Description("4 horas")]
            CuatroHoras = 14400,
            [Description("12 horas")]
            DoceHoras = 43200,
            [Description("24 horas")]
            VeintecuatroHoras = 86400,
        }
    }
}
