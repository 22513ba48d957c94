/*
 * Manages the SQL Server password that the application connects with: it opens dialogs to change
 * or view it, checks a typed password by connecting with it, and can set a new password derived
 * from a licence code. DatosConexionActual copies the current user and password, from a passed
 * ConexionSQL or from DB.Conexion, into _UsuarioSql and _PasswordSql, and the validation and
 * change steps compare against those fields. A change runs ALTER LOGIN inside a transaction, then
 * writes the encrypted password into cfgclisrv.xml and deletes cfgclisrv.DBF. If the file step
 * fails, the login is set back to the old password and that connection is restored. The password
 * inputs are protected internal fields, so other code in the assembly, such as the forms that
 * receive this instance, can set them before _ChangePassword runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.usuario;
using brinoria.formul.DataAccess;
using brinoria.formul.Forms;

namespace brinoria.formul.Clases
{
  public class PasswordSql
        {
                  /// <summary>
                  /// Selects which dialog _Show and AbrirFormulario open; a value outside 1 to 3
                  /// makes _Show return false and opens nothing.
                  /// </summary>
                  public enum _ePasswordAction
                  {
                           Cambiar = 1,
                           Visualizar = 2,
                           Entrar = 3
                  }

                  /// <summary>
                  /// Set to true only after a successful change or a successful password check, so
                  /// callers can read it once the dialog closes.
                  /// </summary>
                  public bool _Changed { get; set; } = default;
                  /// <summary>
                  /// Holds the latest failure text. Only ValidacionesChange clears it, so other
                  /// paths can leave an older message in place.
                  /// </summary>
                  public string _MsgError = string.Empty;
                  /// <summary>
                  /// In _ChangePasswordLicencia, false means sa must log in with the password built
                  /// from the previous licence. True means the configuration flag path, which may
                  /// prompt the user.
                  /// </summary>
                  public bool _Automatico { get; set; } = default;

                  private IPasswordSql _passwordSqlDA = default;
                  /// <summary>
                  /// When this is non-null, connection attempts and the current credentials go
                  /// through this object instead of the global DB connection string.
                  /// </summary>
                  private brinoria.nortatro.ConexionSQL _conexionSQL = default;
                  private string _UsuarioSql = string.Empty;
                  private string _ConexionSql = string.Empty;
                  /// <summary>
                  /// Only changes the wording of the notification: licence-driven or
                  /// user-requested.
                  /// </summary>
                  protected internal bool _lCambioLicencia = false;
                  /// <summary>
                  /// The sa password that GetPassword found working. When it is non-empty,
                  /// ValidacionesChange requires _PasswordSa to be filled in.
                  /// </summary>
                  protected internal string _PasswordSaOrigin = string.Empty;
                  /// <summary>
                  /// The sa password used to connect before ALTER LOGIN runs. IsPasswordOld on this
                  /// value also decides whether the sa login itself gets the new password.
                  /// </summary>
                  protected internal string _PasswordSa = string.Empty;
                  /// <summary>
                  /// The current password as typed by the user; it must equal _PasswordSql exactly,
                  /// including case, to pass ValidacionesChange.
                  /// </summary>
                  protected internal string _PasswordSage50 = string.Empty;
                  /// <summary>
                  /// New password and its confirmation. ValidacionesChange lowercases both, and
                  /// ValidacionesCheckPassword also uses _PasswordNew as the password to test.
                  /// </summary>
                  protected internal string _PasswordNew = string.Empty;
                  protected internal string _PasswordNew2 = string.Empty;

                  protected internal _ePasswordAction _Action = _ePasswordAction.Cambiar;
                  /// <summary>
                  /// Password of the current connection. ChangePassword restores it when writing
                  /// the configuration file fails.
                  /// </summary>
                  public string _PasswordSql = string.Empty;


                  // <summary>
                  // Constructores
                  // </summary>
                  public PasswordSql(_ePasswordAction toAction = _ePasswordAction.Cambiar)
                  {
                           // Uses the default data access and the global DB connection for
                           // connecting.
                           _Action = toAction;
                           _passwordSqlDA = new PasswordSqlDA();
                  }

                  /// <summary>
                  /// Takes a caller-supplied data access object, which answers the connected-users
                  /// and multiple-company-group questions.
                  /// </summary>
                  public PasswordSql(IPasswordSql toPasswordSql, _ePasswordAction toAction = _ePasswordAction.Cambiar)
                  {
                           _Action = toAction;
                           _passwordSqlDA = toPasswordSql;
                  }

                  /// <summary>
                  /// Connection attempts change this object's user and password, so it ends up
                  /// holding the credentials last used.
                  /// </summary>
                  internal PasswordSql(brinoria.nortatro.ConexionSQL toConexionSQL, _ePasswordAction toAction = _ePasswordAction.Cambiar)
                  {
                           _Action = toAction;
                           _conexionSQL = toConexionSQL;
                           _passwordSqlDA = new PasswordSqlDA();
                  }

                  public bool _Show()
                  {
                           switch (_Action)
                           {
                                    case _ePasswordAction.Cambiar:
                                             return ShowCambiar();
                                    case _ePasswordAction.Visualizar:
                                             return ShowVisualizar();
                                    case _ePasswordAction.Entrar:
                                             return ShowEntrar();
                                    default:
                                             return false;
                           }
                  }

                  public bool _ChangePassword()
                  {
                           // Validation has to run first: it lowercases the new password and
                           // leaves an open sa connection for the ALTER LOGIN. _PasswordSql must
                           // already be loaded, as ShowCambiar does through DatosConexionActual.
                           if (!ValidacionesChange()) return false;
                           _lCambioLicencia = false;
                           return ChangePassword();
                  }

                  public bool _CheckPassword()
                  {
                           // Only confirms the typed password can connect. On success it may also
                           // rewrite the configuration file, as ValidacionesCheckPassword shows.
                           if (!ValidacionesCheckPassword()) return false;
                           _Changed = true;
                           return true;
                  }

                  public bool _ChangePasswordLicencia(string tcLicenciaAnt)
                  {
                           // Loads the current user so the login name check below sees live
                           // values.
                           DatosConexionActual();

                           // NO DEBE HABER MULTIPLES GRUPOS DE DATOS
                           if (_passwordSqlDA._MultiplesGruposEmpresa()) return false;

                           // Proceeds only when the current login, trimmed and upper-cased, equals
                           // the literal. For example, " sage50 " passes and an empty user stops
                           // here.
                           if (string.IsNullOrWhiteSpace(_UsuarioSql) || _UsuarioSql.ToUpper().Trim() != "SAGE50") return false;

                           // no se entra en modo BD perdidas EW-31785
                           // no es necesario inicar el SP después de cambiar el password
                           if (!_Automatico)
                           {
                                    // Manual path: sa must be able to log in with the password
                                    // derived from the previous licence, or the change is refused.
                                    if (!ValidacionesLicencia(tcLicenciaAnt)) return false;
                           }
                           else if (!ValidacionesLicenciaAutomatico()) return false;

                           // The new password comes from the current licence and skips
                           // ValidacionesChange, so it is neither lowercased nor round-trip
                           // checked here.
                           _lCambioLicencia = true;
                           _PasswordNew = ObtenerPasswordSql();
                           return ChangePassword();
                  }

                  public void _RestablecerConexion()
                  {
                           // Reconnects with the stored user and password, for example to return
                           // to the original connection after a dialog.
                           ConectarUsuarioSA(_UsuarioSql, _PasswordSql);
                  }

                  private bool ShowCambiar()
                  {
                           // Requires SUPERVISOR and no connected users. GetPassword then probes
                           // sa; the dialog opens whether or not a sa password was found, but a
                           // found one makes _PasswordSa mandatory later.
                           if (!Validaciones()) return false;

                           DatosConexionActual();
                           GetPassword();

                           AbrirFormulario();
                           return true;
                  }

                  private bool ShowVisualizar()
                  {
                           // Viewing checks only that the user is SUPERVISOR; the connected-users
                           // check is not applied.
                           if (!ValidacionesVisualizar()) return false;

                           DatosConexionActual();

                           AbrirFormulario();
                           return true;
                  }

                  private bool ShowEntrar()
                  {
                           // Entering runs no validation and just loads the connection data before
                           // showing the form.
                           DatosConexionActual();

                           AbrirFormulario();
                           return true;
                  }

                  private bool ChangePassword()
                  {
                           // The login password is altered before the file is touched, so a failed
                           // ALTER leaves both the server and the file unchanged.
                           if (!ChangePasswordExec("Sage50", _PasswordNew)) return false;

                           if (!ChangePasswordConfig(_PasswordNew))
                           {
                                    // The file could not be updated, so the login is set back to
                                    // the old password and the old connection is re-established to
                                    // keep the server and the file consistent.
                                    ChangePasswordExec("Sage50", _PasswordSql);
                                    ConectarUsuarioSA(_UsuarioSql, _PasswordSql);
                                    return false;
                           }
                           // The reconnect uses the new password, because the old one no longer
                           // works for this login.
                           ConectarUsuarioSA(_UsuarioSql, _PasswordNew);
                           _Changed = true;
                           CrearNotificacion();
                           return true;
                  }

                  private void CrearNotificacion()
                  {
                           string USUARIO = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                           string TERMINAL = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
                           string tcOrigen = "SQLSERVER";
                           string tcTitulo = "Cambio contraseña SQLSERVER";
                           string tcMensaje = "Se ha cambiado la contraseña de usuario de SQLSERVER ";
                           // Example: a licence change ends the message with "a partir de la
                           // licencia."; a user change ends it with "a petición del usuario.".
                           tcMensaje += _lCambioLicencia ? "a partir de la licencia." : "a petición del usuario.";

                           // Adds an informational notification through the shared Notifica
                           // instance.
                           Notifica._This._Add(tcOrigen, tcTitulo, tcMensaje, toIcono: NotificaIconos.info);
                  }

                  private bool ValidacionesLicencia(string tcLicenciaAnt)
                  {
                           string tcUsuarioSQL = "sa";

                           // Conectar con usuario sa
                           var tcPass = ObtenerPasswordSql(tcLicenciaAnt);
                           // If the licence is shorter than 8 characters, the derived password is
                           // empty and ConectarUsuarioSA falls back to the password already held
                           // by the connection.
                           if (!ConectarUsuarioSA(tcUsuarioSQL, tcPass)) return false;

                           return true;
                  }

                  // no se entra en modo BD perdidas EW-31785
                  private bool ValidacionesLicenciaAutomatico()
                  {
                           string lcSection = "[CAMBIO_PASSWORD]";
                           // Reads the [CAMBIO_PASSWORD] entry from the configuration file.
                           // Anything other than "SI", trimmed and case-insensitive, including an
                           // empty value, cancels the automatic change.
                           string lcValor = FUNCTIONS.LeerConfigIni(lcSection, "", "");

                           if (string.IsNullOrWhiteSpace(lcValor) || lcValor.ToUpper().Trim() != "SI") return false;

                           // EW-34344
                           // El passwordSql utlizado en la BD tiene que ser una de las ANTIGUAS
                           // paso 1
                           if (!IsPasswordOld(_PasswordSql)) return false;
                           // The automatic path needs SQL authentication; with Windows
                           // authentication there is no SQL password to replace.
                           if (DB.AuthWin) return false;

                           // Cleared first. GetPassword tries the current password, then the
                           // licence-derived one, as sa; the first that works becomes the sa
                           // password.
                           _PasswordSa = "";
                           if (GetPassword())
                           {
                                    _PasswordSa = _PasswordSaOrigin;
                                    return true;
                           }

                           // If neither candidate logs in, the user is asked. An empty answer or a
                           // cancelled dialog returns false.
                           _PasswordSa = ObtenerPasswordUser();
                           if (!string.IsNullOrWhiteSpace(_PasswordSa)) return true;

                           return false;
                  }

                  private string ObtenerPasswordUser()
                  {
                           string lcPasswordSql = string.Empty;

                           // mostrar popup...solicitar contraseña
                           frmPasswordSqlUser fg = new frmPasswordSqlUser();
                           // Returns the typed password only when the dialog closes with OK, and
                           // an empty string otherwise.
                           fg._ShowDialog();
                           if (fg.DialogResult == System.Windows.Forms.DialogResult.OK)
                           {
                                    lcPasswordSql = fg._Password;
                           }
                           return lcPasswordSql;
                  }

                  private bool Validaciones()
                  {
                           // Compared exactly, so a user code in another case does not pass.
                           if (Usuario._This._Codigo != "SUPERVISOR")
                           {
                                    _MsgError = "Únicamente el usuario SUPERVISOR tiene permisos para cambiar el password de SQLSERVER";
                                    return false;
                           }

                           // The change is refused while the data layer reports users connected to
                           // the application, as the message asks every terminal to exit first.
                           if (_passwordSqlDA._UsuariosConectados())
                           {
                                    _MsgError = "No se puede realizar el cambio de password de SQLSERVER con usuarios conectados a la aplicación. " + Environment.NewLine +
                                                "Salga de todos los terminales y vuelva a entrar en la opción.";
                                    return false;
                           }
                           return true;
                  }

                  private bool ValidacionesVisualizar()
                  {
                           if (Usuario._This._Codigo != "SUPERVISOR")
                           {
                                    _MsgError = "Únicamente el usuario SUPERVISOR tiene permisos para visualizar el password de SQLSERVER";
                                    return false;
                           }
                           return true;
                  }

                  private bool ValidacionesChange()
                  {
                           _MsgError = string.Empty;
                           // The sa password is required only when GetPassword found a working
                           // one. If none was found, an empty _PasswordSa is allowed and the
                           // connection's own password is reused.
                           if (!string.IsNullOrWhiteSpace(_PasswordSaOrigin) && string.IsNullOrWhiteSpace(_PasswordSa))
                           {
                                    _MsgError = "Es necesaria la contraseña usuario SQL Server 'sa'.";
                                    return false;
                           }

                           if (_PasswordSage50 != _PasswordSql)
                           {
                                    _MsgError = "La contraseña del usuario SQL Server 'Sage50' no es correcta.";
                                    return false;
                           }

                           if (string.IsNullOrWhiteSpace(_PasswordNew) || string.IsNullOrWhiteSpace(_PasswordNew2))
                           {
                                    _MsgError = "Es necesaria introducir la nueva contraseña.";
                                    return false;
                           }

                           // Lowercasing makes the confirmation case-insensitive, and the stored
                           // password is lowercase. For example, "AbC" and "abc" match and both
                           // become "abc".
                           _PasswordNew = _PasswordNew.ToLower(); _PasswordNew2 = _PasswordNew2.ToLower();
                           if (_PasswordNew != _PasswordNew2)
                           {
                                    _MsgError = "Las contraseñas no coinciden.";
                                    return false;
                           }
                           // Compared after lowercasing, so current "abc" and new "ABC" are
                           // rejected as the same password.
                           if (_PasswordSql == _PasswordNew)
                           {
                                    _MsgError = "La nueva contraseña es la misma que la del usuario SQL Server 'Sage50'.";
                                    return false;
                           }

                           // The new password is padded to 15 characters, passed through _Encripta
                           // twice with the same key, trimmed and lowercased. Only a password that
                           // comes back unchanged is accepted; any other value is refused.
                           string lcPassEnc = FUNCTIONS._Encripta(FUNCTIONS._Encripta(_PasswordNew.PadRight(15), "<ENCRYPTION_KEY>"), "<ENCRYPTION_KEY>").Trim().ToLower();
                           if (_PasswordNew != lcPassEnc)
                           {
                                    _MsgError = "Hay un conflicto con la 'Nueva contraseña' que ha definido. Debe indicar una contraseña distinta. Pruebe con una contraseña que incluya letras en mayúscula y minúscula, números y un símbolo.";
                                    return false;
                           }

                           // Validaciones contra BD
                           // Conectar con sa
                           string tcUsuarioSQL = "sa";

                           // This sa connection is also the one the later ALTER LOGIN statements
                           // run on, so a failure here stops the whole change.
                           if (!ConectarUsuarioSA(tcUsuarioSQL, _PasswordSa))
                           {
                                    _MsgError = "La contraseña introducida del usuario SQL Server '" + tcUsuarioSQL + "' no es correcta (" + DB.Error_Message + ")";
                                    return false;
                           }

                           return true;
                  }

                  private bool ValidacionesCheckPassword()
                  {
                           if (string.IsNullOrWhiteSpace(_PasswordNew))
                           {
                                    _MsgError = "Es necesario introducir la contraseña.";
                                    return false;
                           }

                           // Connects to master with the configured server, user, common database,
                           // alias and authentication mode, using only the typed password.
                           if (!DB.SQLConnect(DB._ParamConexionSQL._Server, DB._ParamConexionSQL._User, _PasswordNew, DB._ParamConexionSQL._Comunes, "master", 0, "sqlserver", DB._ParamConexionSQL._AliasConexion, 1800, DB._ParamConexionSQL._AuthWin))
                           {
                                    _MsgError = "La contraseña introducida no es correcta";
                                    return false;
                           }

                           // The configuration file is rewritten only when the typed password
                           // differs from the one in the current connection.
                           if (_PasswordSql != _PasswordNew) ChangePasswordConfig(_PasswordNew);

                           return true;
                  }

                  /// <summary>
                  /// Tries the current password, then the one derived from the stored licence,
                  /// logging in as sa. The first success is kept in _PasswordSaOrigin and the loop
                  /// stops.
                  /// </summary>
                  private bool GetPassword()
                  {
                           bool hayLogin = false;
                           string tcUsuarioSQL = "sa";
                           List<string> _lPasswordSql = new List<string>();
                           _lPasswordSql.Add(_PasswordSql);
                           // An empty derived password, from a missing or short licence, makes
                           // ConectarUsuarioSA reuse the existing password.
                           _lPasswordSql.Add(ObtenerPasswordSql());
                           foreach (string tcPass in _lPasswordSql)
                           {
                                    hayLogin = ConectarUsuarioSA(tcUsuarioSQL, tcPass);
                                    if (hayLogin)
                                    {
                                             _PasswordSaOrigin = tcPass;
                                             break;
                                    }
                           }
                           return hayLogin;
                  }

                  private string ObtenerPasswordSql(string tcLicencia = "")
                  {
                           // Si no le pasamos licencia obtenemos la licencia de la BD.
                           string tcLicenciaAux = string.IsNullOrWhiteSpace(tcLicencia) ? FUNCTIONS._Codigo_Licencia() : tcLicencia;

                           // With fewer than 8 characters the two substrings below cannot be
                           // taken, so an empty string is returned.
                           if (string.IsNullOrWhiteSpace(tcLicenciaAux) || tcLicenciaAux.Length < 8) return "";

                           // Example: licence "ABCDEFGHIJ" gives Substring(5,3) = "FGH" and
                           // Substring(2,3) = "CDE", which produces the prefix followed by
                           // "FGH&CDE".
                           tcLicenciaAux = "<SQL_PASSWORD_PREFIX>" + tcLicenciaAux.Substring(5, 3) + "&" + tcLicenciaAux.Substring(2, 3);
                           return tcLicenciaAux;
                  }

                  private bool ConectarUsuarioSA(string tcUsuario = "sa", string tcPass = "")
                  {
                           bool hayLogin;
                           // With a connection object, its user is overwritten, and its password
                           // is overwritten too unless tcPass is empty, so later reads return
                           // these values.
                           if (_conexionSQL != null)
                           {
                                    _conexionSQL._cUser = tcUsuario;
                                    _conexionSQL._cPassword = string.IsNullOrWhiteSpace(tcPass) ? _conexionSQL._cPassword : tcPass;
                                    hayLogin = _conexionSQL.ConectarSQL();
                           }
                           else
                           {
                                    // Without one, the server comes from DB.Conexion and the
                                    // common database from DB.DbComunes. The call forces SQL
                                    // authentication and a 1800 timeout, and an empty tcPass falls
                                    // back to the connection string's password.
                                    SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(DB.Conexion);
                                    string lcServer = csb.DataSource;
                                    string lcBDComunes = DB.DbComunes;

                                    hayLogin = DB.SQLConnect(lcServer, tcUsuario, string.IsNullOrWhiteSpace(tcPass) ? csb.Password : tcPass, lcBDComunes, "master", 0, "sqlserver", "", 1800, false);
                           }
                           return hayLogin;
                  }

                  private bool ChangePasswordExec(string tcUsuario, string tcPassword)
                  {
                           // Cambiar password al usuario SQL Server 'Sage50' y al usuario selecciondo para conectarse.
                           string lcSentencia = string.Empty;
                           // Doubling "]" keeps the name valid inside [ ] and doubling "'" keeps
                           // the password valid inside N'...'. For example, O'Neil becomes
                           // O''Neil.
                           string lcUsuario = tcUsuario?.Replace("]", "]]");
                           string lcPassword = tcPassword?.Replace("'", "''");
                           DB.SQLBegin();

                           // sa gets the same new password only when the sa password in use is one
                           // of the older ones. CHECK_POLICY is turned off so the server's
                           // password policy does not reject the value.
                           if (IsPasswordOld(_PasswordSa))
                           {
                                    // solo se puede modificar sa si se ha conectado con el password antiguo
                                    // conexion sa debe ser con password antiguo
                                    lcSentencia = @"
                          use [master] 
                          ALTER LOGIN [sa] WITH DEFAULT_DATABASE=[master], CHECK_POLICY=OFF                               
                          ALTER LOGIN [sa] WITH PASSWORD=N'" + lcPassword + @"'
                          ALTER LOGIN[" + lcUsuario + "] WITH DEFAULT_DATABASE =[master], CHECK_POLICY = OFF" +
                      @"
                          ALTER LOGIN[" + lcUsuario + "] WITH PASSWORD = N'" + lcPassword + @"'";
                           }
                           else
                           {
                                    // Otherwise only the named login is changed, and sa keeps its
                                    // password.
                                    lcSentencia = @"
                          use [master] 
                          ALTER LOGIN[" + lcUsuario + "] WITH DEFAULT_DATABASE =[master], CHECK_POLICY = OFF" +
                     @"
                          ALTER LOGIN[" + lcUsuario + "] WITH PASSWORD = N'" + lcPassword + @"'";
                           }
                           // Cleared so that the message built on failure reflects only this
                           // statement.
                           DB.Error_Message = "";
                           if (!DB.SQLExec(lcSentencia))
                           {
                                    // A failed statement rolls back the transaction started above,
                                    // and the reason goes into _MsgError.
                                    DB.SQLRollback();
                                    _MsgError = "No se podido cambiar el password de SQL: " + DB.Error_Message;
                                    return false;
                           }

                           DB.SQLCommit();
                           return true;
                  }

                  public bool ChangePasswordConfig(string tcPassNew)
                  {
                           bool lRes = true;
                           string lMsg = string.Empty;
                           string lcPasswordCFG = string.Empty;

                           // Cambiar password de cfgclisrv.xml y eliminar el fichero cfgclisrv.dbf 
                           lcPasswordCFG = FUNCTIONS._Encripta(tcPassNew.PadRight(15), "<ENCRYPTION_KEY>");

                           string lcFicheroOrg = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "cfgclisrv.xml");
                           // The backup name is stamped to the second and copied with overwrite,
                           // so two changes in the same second share one backup.
                           string lcFicheroCopy = Path.Combine(Path.GetTempPath(), "cfgclisrv" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xml");
                           FUNCTIONS._CopyFile(lcFicheroOrg, lcFicheroCopy, true, out lMsg);

                           try
                           {
                                    XmlDocument doc = new XmlDocument();
                                    doc.Load(lcFicheroOrg);
                                    // Every child of the VFPData root must have a password node. A
                                    // missing node marks failure but the loop continues; a missing
                                    // root throws and is caught below.
                                    foreach (XmlNode dataEmpresa in doc["VFPData"].ChildNodes)
                                    {
                                             XmlNode nodePassword = dataEmpresa.SelectSingleNode("password");
                                             if (nodePassword != null) nodePassword.InnerText = lcPasswordCFG;
                                             else
                                             {
                                                      _MsgError = "El fichero '" + lcFicheroOrg + "' no tiene el formato correcto.";
                                                      lRes = false;
                                             }
                                    }
                                    // The file is saved even after a missing node; the backup copy
                                    // restores it further down when lRes is false.
                                    doc.Save(lcFicheroOrg);
                           }
                           catch (Exception ex)
                           {
                                    _MsgError = "No se podido cambiar el password del fichero '" + lcFicheroOrg + "': " + ex.Message;
                                    lRes = false;
                           }

                           // eliminar el fichero
                           if (lRes)
                           {
                                    string lcFicheroOrgDBF = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "cfgclisrv.DBF");
                                    // The DBF is deleted only after the XML was written
                                    // successfully. If deletion fails, the XML is restored and the
                                    // method returns at once.
                                    lRes = FUNCTIONS._EliminarFichero(lcFicheroOrgDBF);
                                    if (!lRes)
                                    {
                                             _MsgError = "No se ha podido eliminar el fichero " + lcFicheroOrgDBF;
                                             // If the DBF cannot be deleted the XML is restored
                                             // from the copy before returning.
                                             FUNCTIONS._CopyFile(lcFicheroCopy, lcFicheroOrg, true, out lMsg);
                                             return false;
                                    }
                           }

                           // el cfgclisrv.xml no se ha podido cambiar y hay que restaurarlo
                           if (!lRes)
                           {
                                    // Any failure to update the XML puts the backed-up file back
                                    // in place.
                                    FUNCTIONS._CopyFile(lcFicheroCopy, lcFicheroOrg, true, out lMsg);
                           }

                           return lRes;
                  }

                  private void DatosConexionActual()
                  {
                           // Datos conexion actual.
                           if (_conexionSQL != null)
                           {
                                    _UsuarioSql = _conexionSQL._cUser;
                                    _PasswordSql = _conexionSQL._cPassword;
                           }

                           // Without a passed connection object the values come from
                           // DB.Conexion.
                           else
                           {
                                    SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(DB.Conexion);
                                    _UsuarioSql = csb.UserID;
                                    _PasswordSql = csb.Password;
                           }
                           // Stored on every call, whichever source supplied the user and
                           // password.
                           _ConexionSql = DB.Conexion;
                  }

                  private bool SaveFile(string tcFile, string tcMsg)
                  {
                           StreamWriter stream = null;
                           bool hay = true;

                           try
                           {
                                    // Appends one line in ISO-8859-1 and creates the file if
                                    // needed. Any exception makes the method return false instead
                                    // of propagating.
                                    using (stream = new StreamWriter(File.Open(tcFile, FileMode.Append), System.Text.Encoding.GetEncoding("iso-8859-1")))
                                    {
                                             stream.WriteLine("{0}", tcMsg);
                                    }
                           }
                           catch (Exception exc)
                           {
                                    var _ = exc.Message;
                                    hay = false;
                           }

                           return hay;
                  }

                  private void AbrirFormulario()
                  {
                           switch (_Action)
                           {
                                    case _ePasswordAction.Cambiar:
                                             // Each form gets this instance and is shown modally,
                                             // then disposed when it closes.
                                             using (frmPasswordSql fg = new frmPasswordSql(this))
                                                      fg._ShowDialog();

                                             break;

                                    case _ePasswordAction.Visualizar:
                                             using (frmPasswordSqlVisualizar fg = new frmPasswordSqlVisualizar(this))
                                                      fg._ShowDialog();

                                             break;
                                    case _ePasswordAction.Entrar:
                                             // This form is shown with ShowDialog instead of the
                                             // _ShowDialog wrapper used by the other two.
                                             using (frmPasswordSqlEntrar fg = new frmPasswordSqlEntrar(this))
                                                      fg.ShowDialog();

                                             break;
                           }
                  }

                  private bool IsPasswordOld(string tcPassword)
                  {
                           // hay bases de datos antiguas que utilizan otro passwordsql.
                           // hay que respetar este passwordsql antiguo para mantener la compatibilidad.
                           if (tcPassword.Trim().ToLower() == "<OLD_SQL_PASSWORD_1>" || tcPassword.Trim().ToLower() == "<OLD_SQL_PASSWORD_2>") return true;
                           return false;
                  }
        }
}
