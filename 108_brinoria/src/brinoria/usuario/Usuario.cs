/*
 * Represents one application user as an editable record whose columns live in the inherited
 * _lisCampos map, with most properties reading and writing a column's _NewVal and falling back to
 * an empty, false, true, zero or null default when the column is absent. Password handling ties
 * several members together: the _Password setter pushes the replaced value into a queue of at most
 * three past passwords, and loadOldPasswords and saveOldPasswords move that queue to and from the
 * newline-separated OLDPWDS column. The expiry checks compare FECHAPWD against the strong-password
 * policy. Secret columns such as the control question and answer, the mail password and the
 * CLIENTID, REFRESHTOKEN, RESOURCEIDS and USERCALENDARS values are stored encrypted, either with
 * AES or with VFP helper functions depending on a wl_sage50 flag. Setting _Codigo checks the code
 * through the data-access layer before accepting it, and the communications group reloads whenever
 * that code changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using brinoria.db;
using brinoria.interficies;
using brinoria.usuario.DataAccess;

using EW_GLOBAL = brinoria.global.EW_GLOBAL;
using CallaBex.S50.Comunicados.Negocio.Clases;
using Sage.Zip;
using CallaBex.S50.TalteTix.Negocio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CallaBex.S50.Update;

namespace brinoria.usuario
{
    public partial class Usuario : brinoria.ewbase.ewMante, IManteEntidadComunicados, IUsuario
    {
        /// <summary>
        /// Upper bound on how many past passwords nuevoOldPasswordParaLaCola keeps in the queue
        /// before it drops the oldest ones.
        /// </summary>
        private const int NUMOLDPASSWORDS = 3;

        #region Variables

        /// <summary>
        /// Backing store for _HistorialComunicados; nothing in this class fills it, so it holds
        /// whatever a caller assigns, or null.
        /// </summary>
        DataTable _dtHistorialComunicados = null;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name, and does nothing when no handler is
        /// subscribed.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Lazily created by _GrupoDestinatariosComunicados and tied to the user code it was last
        /// loaded for.
        /// </summary>
        GrupoDestEntidadComunicados _oGrupoDestComunicados = null;

        /// <summary>
        /// Lazily created by the _sxpUsuarioBU property on first access.
        /// </summary>
        ISXPUsuarioBU _osxpUsuarioBU = null;
        private Dictionary<string, bool> _dicUsuarioSXPAdmin;
        private Dictionary<string, DataTable> _dicUsuarioSXPEnviado;
        private HashSet<string> _hashUsuarioMsgMostrado;

        /// <summary>
        /// Public flags that the class itself never reads here; callers set and read them.
        /// </summary>
        public bool _UsuarioCreado = false;
        public bool _CambiosRealizados = false;
        public List<Favorito> _oFavoritos = new List<Favorito>();
        public S50Pendo _oS50Pendo = null;
        /// <summary>
        /// User code that _IsSuperUser compares against, exactly and with case.
        /// </summary>
        public const string _CodigoUsuarioSupervisor = "SUPERVISOR";

        private readonly bool _bStatica; // indica si los datos se guardan en una variable estatica (memoria) o si se leen o guardan en la BBDD
        private readonly bool _bIgnorarVisible;

        /// <summary>
        /// In-memory role behind _Rol; it is not stored in _lisCampos, so it is never written to
        /// the record's columns.
        /// </summary>
        int nRol = 0;

        /// <summary>
        /// When true, elPasswordSeGraboBajoOtraPolitica reports no policy mismatch, whatever the
        /// password date says.
        /// </summary>
        private bool estoyRecodificandoElPassword;
        #endregion
        #region Propiedades Aplicacion
        /// <summary>
        /// (-1) set value byVal. null no se toma.
        /// </summary>
        private bool? _lModificar_Linea_Pedido_Planificada = null;

        /// <summary>
        /// (-1) set value byVal. null no se toma.
        /// </summary>
        private bool? _lModificar_Precios_Dtos = null;

        /// <summary>
        /// (-1) set value byVal. null no se toma.
        /// </summary>
        private bool? _lModificarCamposAdicionalesCliente = null;

        /// <summary>
        /// (-1) set value byVal. null no se toma.
        /// S50.1.0.0
        /// </summary>
        private bool? _lAccesoAlEscritorioBase = null;

        /// <summary>
        /// (-1) set value byVal. null no se toma.
        /// </summary>
        private bool? _lModificarInfFacturacionCliente = null;

        /// <summary>
        /// (-1) set value byVal. null no se toma.
        /// </summary>     
        private bool? _lModificarDecuentosCliente = null;

        /// <summary>
        /// Fixed answer for the communications interface: this entity is always the user recipient
        /// type.
        /// </summary>
        public CallaBex.S50.Comunicados.Negocio.Clases.TipoDestinatarios _TipoEntidad
        {
            get
            {
                return TipoDestinatarios.Usuarios;
            }
        }

        public DataTable _HistorialComunicados
        {
            get
            {
                return _dtHistorialComunicados;
            }
            set
            {
                _dtHistorialComunicados = value;
            }
        }

        /// <summary>
        /// Returns the recipient group for the current user code. It is built and loaded on first
        /// use, and on later calls it is reloaded only if its stored key no longer equals _Codigo,
        /// so changing the code is enough to refresh it. Every access registers it again through
        /// _AddManteTRel.
        /// </summary>
        public GrupoDestEntidadComunicados _GrupoDestinatariosComunicados
        {
            get
            {
                if (_oGrupoDestComunicados == null)
                {
                    _oGrupoDestComunicados = new GrupoDestEntidadComunicados(_Codigo) { _ewMantePrincipal = this };
                    _oGrupoDestComunicados._Load();
                }
                else if (Convert.ToString(_oGrupoDestComunicados._Claves._Clave._Valor) != _Codigo)
                {
                    _oGrupoDestComunicados._Claves._Clave._Valor = _Codigo;
                    _oGrupoDestComunicados._Load();
                }
                // Runs on every get, not only on creation, so the group stays registered as a
                // related record of this entity.
                _AddManteTRel(_oGrupoDestComunicados);

                return _oGrupoDestComunicados;
            }
        }

        public string _EtiquetaComunicados
        {
            get
            {
                // The communications properties below all write through _Campo and then call
                // _Exportar_Null after each assignment.
                return Convert.ToString(_Campo("ETICOMU"));
            }
            set
            {
                _Campo("ETICOMU", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _NoComunicadoEmail
        {
            get
            {
                return Convert.ToBoolean(_Campo("NOCOMUEMA"));
            }
            set
            {
                _Campo("NOCOMUEMA", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _NoComunicadoCarta
        {
            get
            {
                return Convert.ToBoolean(_Campo("NOCOMUCAR"));
            }
            set
            {
                _Campo("NOCOMUCAR", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(null)]
        public DateTime? _FechaBloqComunicadoEmail
        {
            // Returns null when FBLOQNOEMA holds null or DBNull, and otherwise converts the stored
            // value to a date.
            get
            {
                object oFecha = _Campo("FBLOQNOEMA");

                if (oFecha != DBNull.Value && oFecha != null)
                {
                    return Convert.ToDateTime(oFecha);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                _Campo("FBLOQNOEMA", value);
                _Exportar_Null();
            }

        }

        [DefaultValue(null)]
        public DateTime? _FechaBloqComunicadoCarta
        {
            // Same null and DBNull handling as _FechaBloqComunicadoEmail, applied to the
            // FBLOQNOCAR column.
            get
            {
                object oFecha = _Campo("FBLOQNOCAR");

                if (oFecha != DBNull.Value && oFecha != null)
                {
                    return Convert.ToDateTime(oFecha);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                _Campo("FBLOQNOCAR", value);
                _Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _NoComunicadoObserv
        {
            get
            {
                return Convert.ToString(_Campo("NOCOMUOBS"));
            }
            set
            {
                _Campo("NOCOMUOBS", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Creates a SXPUsuarioBU on first access and reuses that same instance for the life of
        /// this object.
        /// </summary>
        private ISXPUsuarioBU _sxpUsuarioBU
        {
            get
            {
                if (_osxpUsuarioBU == null)
                {
                    _osxpUsuarioBU = new SXPUsuarioBU();
                }
                return _osxpUsuarioBU;
            }
        }

        /// <summary>
        /// Builds a user through the bool constructor with true. Any exception during construction
        /// is swallowed, and the caller receives null instead.
        /// </summary>
        private static Usuario CreateInstance()
        {
            try
            {
                return new Usuario(true);

            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Propiedades administradas
        /// <summary>
        /// Comodin para utilizar la funcionalidad de estadisticas
        /// </summary>
        public S50Pendo _Pendo
        {
            // Creates the S50Pendo on first access and passes this user to it; later calls return
            // that same instance.
            get
            {
                if (_oS50Pendo == null)
                {
                    _oS50Pendo = new S50Pendo(this);
                }
                return _oS50Pendo;
            }
        }
        public List<Favorito> _Favoritos
        {
            // Queries the data-access layer on every read and overwrites _oFavoritos with the
            // result, so a list assigned through the setter is replaced on the next get.
            get
            {
                _oFavoritos = (this.DataAccess.GetFavoritos(_Codigo));
                return _oFavoritos;
            }
            set
            {
                _oFavoritos = value;
            }
        }
        /// <summary>
        /// The getter returns the raw CLAVE value, or an empty string when the column is not
        /// loaded.
        /// </summary>
        public string _Password
        {
            get
            {
                if (this._lisCampos.ContainsKey("CLAVE") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["CLAVE"]._NewVal);
            }
            // Compares the new and the current password after trimming trailing spaces, and
            // records the current one as an old password only when they differ. For example, "abc
            // " replaced by "abc" is seen as unchanged and adds nothing to the history. The
            // untrimmed value is what gets stored.
            set
            {
                // En el SmartClient al hacer Save, no vuelve a leer el objeto de la BD, por lo que guarda su valor antiguo
                // Por tanto hay que tener en cuenta el valor real que hay en base de datos
                string cThis = value.TrimEnd();
                // Reads the getter before overwriting CLAVE, so the value pushed to the history is
                // the one being replaced.
                string cOldPwd = _Password.TrimEnd();
                if (string.Compare(cThis, cOldPwd) != 0)
                {
                    nuevoOldPasswordParaLaCola(cOldPwd);
                }
                if (_lisCampos.ContainsKey("CLAVE"))
                {
                    this._lisCampos["CLAVE"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Retorna la fecha de ultimo cambio de password del usuario.
        /// NULL si nunca ha cambiado su password.
        /// </summary>
        public DateTime? _FechaPassword
        {
            // Returns null when FECHAPWD is null or DBNull; the expiry checks read that null as a
            // password that has no date.
            get
            {
                object oFecha = _Campo("FECHAPWD");

                if (oFecha != DBNull.Value && oFecha != null)
                {
                    return Convert.ToDateTime(oFecha);
                }
                else
                {
                    return null;
                }
            }
            // Internal setter, used by actualizarFechaPassword to keep the date consistent with
            // the active policy; it does nothing when FECHAPWD is not loaded.
            internal set
            {
                if (this._lisCampos.ContainsKey("FECHAPWD"))
                {
                    this._lisCampos["FECHAPWD"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Lee el tiempo de validez del password para el usuario.
        /// </summary>
        public int _ValidezPassword
        {
            // Number of days a password stays valid, added to _FechaPassword in the expiry check.
            // This getter has no presence check, so it expects VALIDEZPWD to be loaded.
            get
            {
                return Convert.ToInt32(_lisCampos["VALIDEZPWD"]._NewVal);
            }
            set
            {
                _SetValueToCampo(value, "VALIDEZPWD");
            }
        }

        /// <summary>
        /// Raw newline-separated list of past passwords, kept in the OLDPWDS column, with an empty
        /// string when that column is absent.
        /// </summary>
        private string _OldPasswords
        {
            get
            {
                if (_lisCampos.ContainsKey("OLDPWDS"))
                {
                    return Convert.ToString(_lisCampos["OLDPWDS"]._NewVal);
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (_lisCampos.ContainsKey("OLDPWDS"))
                {
                    this._lisCampos["OLDPWDS"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Rebuilds the in-memory queue from OLDPWDS. Empty entries are skipped and repeats are
        /// kept only once, in their original order, so "a", "b", "a" loads as the queue [a, b].
        /// </summary>
        private void loadOldPasswords()
        {
            _oOldPasswords.Clear();
            var asPasswords = (_OldPasswords.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            foreach (string cPwd in asPasswords)
            {
                if (_oOldPasswords.Contains(cPwd) == false)
                {
                    _oOldPasswords.Enqueue(cPwd);
                }
            }
        }

        /// <summary>
        /// Drains the queue into one string with a newline after each entry, so [a, b] becomes "a",
        /// newline, "b", newline, and writes it to OLDPWDS. Draining empties the queue, which is
        /// why loadOldPasswords runs afterwards to restore it from the stored text. When the queue
        /// is already empty nothing is written, and OLDPWDS keeps its previous content.
        /// </summary>
        private void saveOldPasswords()
        {
            string   cPwds = string.Empty;
            bool     lDataChanged = false;

            while (_oOldPasswords.Count > 0)
            {
                cPwds += _oOldPasswords.Dequeue() + Environment.NewLine;
                lDataChanged = true;
            }
            if (lDataChanged)
            {
                _OldPasswords = cPwds;
                loadOldPasswords();
            }
        }

        /// <summary>
        /// Drops the oldest entries until fewer than NUMOLDPASSWORDS remain, then appends the
        /// password only if it is not already queued. For example, [a, b, c] plus d becomes [b, c,
        /// d], while [a, b, c] plus b becomes [b, c], because a is removed and b is already
        /// present.
        /// </summary>
        private void nuevoOldPasswordParaLaCola(string tcOldPassword)
        {
            while (_oOldPasswords.Count >= NUMOLDPASSWORDS)
            {
                _oOldPasswords.Dequeue();
            }
            // el password puede ser duplicado por culpa de tratamiento del campo L2, entonces me aseguro que no se duplica en los viejos
            if (_oOldPasswords.Contains(tcOldPassword) == false)
            {
                _oOldPasswords.Enqueue(tcOldPassword);
            }
        }

        /// <summary>
        /// Indica si tiene cuenta para el chat interno
        /// </summary>
        public bool _SinCuenta
        {
            // Reads and writes SINCUENTA without a presence check, so the column must be loaded.
            get
            {
                return Convert.ToBoolean(_lisCampos["SINCUENTA"]._NewVal);
            }
            set
            {
                _lisCampos["SINCUENTA"]._NewVal = value;
            }
        }

        ///Indica si es visble en el chat
        private bool _Visible
        {
            // Also gates the strong-password policy: _UtilizarPasswordFuerte returns false for a
            // user whose VISIBLE is false.
            get
            {
                return Convert.ToBoolean(_lisCampos["VISIBLE"]._NewVal);
            }
            set
            {
                _lisCampos["VISIBLE"]._NewVal = value;
            }
        }

        /// <summary>
        /// Email copia destinatario desde S50
        /// </summary>
        public string _EmailsCopia
        {
            // Both e-mail copy properties index their columns directly, so EMAILCO and EMAILCC
            // must be loaded.
            get { return Convert.ToString(_lisCampos["EMAILCO"]._NewVal); }
            set { _lisCampos["EMAILCO"]._NewVal = value; }
        }

        public string _EmailsCC
        {
            get { return Convert.ToString(_lisCampos["EMAILCC"]._NewVal); }
            set { _lisCampos["EMAILCC"]._NewVal = value; }
        }

        /// <summary>
        /// The strong policy applies only to visible users. For those, it follows the global
        /// WL_STRONGPWD variable, read with a default of false.
        /// </summary>
        public bool _UtilizarPasswordFuerte()
        {
            if (!_Visible)
            {
                return false;
            }

            return Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_STRONGPWD", false));
        }

        /// <summary>
        /// Public entry point to the expiry rule in elUsuarioTieneElPasswordCaducado.
        /// </summary>
        public bool _PasswordCaducado()
        {
            return elUsuarioTieneElPasswordCaducado();
        }
        /// <summary>
        /// Under the strong policy, a password with no date is expired, and a dated one is expired
        /// once date plus _ValidezPassword days falls strictly before today. For example, a date on
        /// day 1 with validity 30 gives day 31, so the password is still valid on day 31 and
        /// expired from day 32. Without the strong policy, any stored date counts as expired,
        /// because the date only exists for passwords saved under the strong policy.
        /// </summary>
        private bool elUsuarioTieneElPasswordCaducado()
        {
            bool lResult = false;

            if (_UtilizarPasswordFuerte())
            {
                if (_FechaPassword.HasValue == false)
                {
                    lResult = true;
                }
                else
                {
                    lResult = DateTime.Compare(_FechaPassword.Value.AddDays(_ValidezPassword), DateTime.Today) < 0;
                }
            }
            else
            {
                if (_FechaPassword.HasValue)
                {
                    lResult = true;
                }
            }
            return lResult;
        }
        /// <summary>
        /// True when the stored date does not match the active policy: strong policy with no date,
        /// or no strong policy with a date. It is forced to false while
        /// estoyRecodificandoElPassword is set.
        /// </summary>
        private bool elPasswordSeGraboBajoOtraPolitica()
        {
            bool lResult =  (_UtilizarPasswordFuerte() && !_FechaPassword.HasValue) ||
                            (!_UtilizarPasswordFuerte() && _FechaPassword.HasValue);
            return lResult && !estoyRecodificandoElPassword;
        }
        /// <summary>
        /// Brings FECHAPWD in line with the active policy: today under the strong policy, null
        /// otherwise. After this call, elPasswordSeGraboBajoOtraPolitica no longer reports a
        /// mismatch.
        /// </summary>
        private void actualizarFechaPassword()
        {
            if (_UtilizarPasswordFuerte())
            {
                _FechaPassword = DateTime.Today;
            }
            else
            {
                _FechaPassword = null;
            }
        }

        /// <summary>
        /// Retorna TRUE si el usuario es el usuario administrador del programa
        /// </summary>
        public bool _IsSuperUser
        {
            // Exact, case-sensitive match, so "supervisor" in lower case is not the super user.
            get
            {
                return (_Codigo == _CodigoUsuarioSupervisor);
            }
        }

        /// <summary>
        /// Indica la pregunta de control de la seguridad
        /// </summary>
        public string _PreguntaControl
        {
            // The branch is chosen from the global wl_sage50 variable at each call: AES with a
            // fixed key in one case, and otherwise the VFP Desencriptar_api function with the user
            // name passed as a second argument. Reading and writing must go through the same
            // branch for the value to round-trip.
            get
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) == true)
                {
                    brinoria.functions.Clases.Criptografia oCrypto = new brinoria.functions.Clases.Criptografia();
                    return oCrypto.DesencriptaSimetricaAES(this._lisCampos["PREGUNTA"]._NewVal.ToString(), "<ENCRYPTION_KEY>");
                }
                else
                {
                    object[] aParams = { this._lisCampos["PREGUNTA"]._NewVal.ToString(), this._Nombre };
                    return brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Desencriptar_api", aParams);
                }
            }
            set
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) == true)
                {
                    brinoria.functions.Clases.Criptografia oCrypto = new brinoria.functions.Clases.Criptografia();
                    //Se utiliza la palabra clave del API
                    this._Campo("PREGUNTA", oCrypto.EncriptaSimetricaAES(value, "<ENCRYPTION_KEY>"));
                }
                else
                {
                    // In the VFP branch the text is upper-cased before encryption; the AES branch
                    // keeps the case as given.
                    object[] aParams = { value.ToUpper(), this._Nombre };
                    this._Campo("PREGUNTA", brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Encriptar_api", aParams));
                }
            }
        }

        #region Sage ID
        public DateTime? _Fec_Valida
        {
            // Returns null when FEC_VALIDA is absent, null or DBNull.
            get
            {
                if (this._lisCampos.ContainsKey("FEC_VALIDA") && _lisCampos["FEC_VALIDA"]._NewVal != null && _lisCampos["FEC_VALIDA"]._NewVal != DBNull.Value)
                {
                    return Convert.ToDateTime(this._lisCampos["FEC_VALIDA"]._NewVal);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (this._lisCampos.ContainsKey("FEC_VALIDA"))
                {
                    this._lisCampos["FEC_VALIDA"]._NewVal = value;
                }
            }
        }
        public DateTime? _Ult_Fecha
        {
            // Same absent, null and DBNull handling as _Fec_Valida, applied to ULT_FECHA.
            get
            {
                if (this._lisCampos.ContainsKey("ULT_FECHA") && _lisCampos["ULT_FECHA"]._NewVal != null && _lisCampos["ULT_FECHA"]._NewVal != DBNull.Value)
                {
                    return Convert.ToDateTime(this._lisCampos["ULT_FECHA"]._NewVal);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (this._lisCampos.ContainsKey("ULT_FECHA"))
                {
                    this._lisCampos["ULT_FECHA"]._NewVal = value;
                }
            }
        }
        public string _Terminal
        {
            // Returns an empty string when TERMINAL is absent or null.
            get
            {
                if (this._lisCampos.ContainsKey("TERMINAL") && _lisCampos["TERMINAL"]._NewVal != null)
                {
                    return Convert.ToString(this._lisCampos["TERMINAL"]._NewVal);
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (this._lisCampos.ContainsKey("TERMINAL"))
                {
                    this._lisCampos["TERMINAL"]._NewVal = value;
                }
            }
        }

        public string _ClientId
        {
            // These token properties choose their cipher from the instance flag _lSage50 and use
            // the instance key _cClaveCifrado, rather than reading wl_sage50 at each call as
            // _PreguntaControl does. The non-AES branch uses the same VFP functions with the user
            // name.
            get
            {
                if (_lSage50)
                {
                    return _oCifrado.DesencriptaSimetricaAES(this._lisCampos["CLIENTID"]._NewVal.ToString(), _cClaveCifrado);
                }
                else
                {
                    object[] aParams = { this._lisCampos["CLIENTID"]._NewVal.ToString(), this._Nombre };
                    return brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Desencriptar_api", aParams);
                }
            }
            set
            {
                if (_lSage50)
                {
                    this._Campo("CLIENTID", _oCifrado.EncriptaSimetricaAES(value, _cClaveCifrado));
                }
                else
                {
                    // As with the control question, the VFP branch upper-cases the value before
                    // encrypting it.
                    object[] aParams = { value.ToUpper(), this._Nombre };
                    this._Campo("CLIENTID", brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Encriptar_api", aParams));
                }
            }
        }

        public string _RefreshToken
        {
            get
            {
                if (_lSage50)
                {
                    return _oCifrado.DesencriptaSimetricaAES(this._lisCampos["REFRESHTOKEN"]._NewVal.ToString(), _cClaveCifrado);
                }
                else
                {
                    object[] aParams = { this._lisCampos["REFRESHTOKEN"]._NewVal.ToString(), this._Nombre };
                    return brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Desencriptar_api", aParams);
                }
            }
            set
            {
                if (_lSage50)
                {
                    this._Campo("REFRESHTOKEN", _oCifrado.EncriptaSimetricaAES(value, _cClaveCifrado));
                }
                else
                {
                    object[] aParams = { value.ToUpper(), this._Nombre };
                    this._Campo("REFRESHTOKEN", brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Encriptar_api", aParams));
                }
            }
        }

        public string _ServiceResourceIds
        {
            get
            {
                if (_lSage50)
                {
                    return _oCifrado.DesencriptaSimetricaAES(this._lisCampos["RESOURCEIDS"]._NewVal.ToString(), _cClaveCifrado);
                }
                else
                {
                    object[] aParams = { this._lisCampos["RESOURCEIDS"]._NewVal.ToString(), this._Nombre };
                    return brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Desencriptar_api", aParams);
                }
            }
            set
            {
                if (_lSage50)
                {
                    this._Campo("RESOURCEIDS", _oCifrado.EncriptaSimetricaAES(value, _cClaveCifrado));
                }
                else
                {
                    object[] aParams = { value.ToUpper(), this._Nombre };
                    this._Campo("RESOURCEIDS", brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Encriptar_api", aParams));
                }
            }
        }

        public string _UserCalendars
        {
            get
            {
                if (_lSage50)
                {
                    return _oCifrado.DesencriptaSimetricaAES(this._lisCampos["USERCALENDARS"]._NewVal.ToString(), _cClaveCifrado);
                }
                else
                {
                    object[] aParams = { this._lisCampos["USERCALENDARS"]._NewVal.ToString(), this._Nombre };
                    return brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Desencriptar_api", aParams);
                }
            }
            set
            {
                if (_lSage50)
                {
                    this._Campo("USERCALENDARS", _oCifrado.EncriptaSimetricaAES(value, _cClaveCifrado));
                }
                else
                {
                    object[] aParams = { value.ToUpper(), this._Nombre };
                    this._Campo("USERCALENDARS", brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Encriptar_api", aParams));
                }
            }
        }

        /// <summary>
        /// Indica la respuesta de control de la seguridad
        /// </summary>
        public string _RespuestaControl
        {
            // Uses the same two-branch encryption as _PreguntaControl, applied to the RESPUESTA
            // column.
            get
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) == true)
                {
                    brinoria.functions.Clases.Criptografia oCrypto = new brinoria.functions.Clases.Criptografia();
                    //Se utiliza la palabra clave del API
                    return oCrypto.DesencriptaSimetricaAES(this._lisCampos["RESPUESTA"]._NewVal.ToString(), "<ENCRYPTION_KEY>");
                }
                else
                {
                    object[] aParams = { this._lisCampos["RESPUESTA"]._NewVal.ToString(), this._Nombre };
                    return brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Desencriptar_api", aParams);
                }
            }
            set
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) == true)
                {
                    brinoria.functions.Clases.Criptografia oCrypto = new brinoria.functions.Clases.Criptografia();
                    //Se utiliza la palabra clave del API
                    this._Campo("RESPUESTA", oCrypto.EncriptaSimetricaAES(value, "<ENCRYPTION_KEY>"));
                }
                else
                {
                    // The answer is upper-cased before VFP encryption, like the question.
                    object[] aParams = { value.ToUpper(), this._Nombre };
                    this._Campo("RESPUESTA", brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Encriptar_api", aParams));
                }
            }
        }
        public bool _Entrada
        {
            get
            {
                // Treated as false when ENTRADA is not loaded; the setter ignores writes in that
                // case.
                return this._lisCampos.ContainsKey("ENTRADA") && Convert.ToBoolean(this._lisCampos["ENTRADA"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("ENTRADA"))
                {
                    this._lisCampos["ENTRADA"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Carga el codigo de usuario en la aplicación.
        /// </summary>
        public string _Codigo
        {
            // Prefers a non-blank CODIGO column, and otherwise falls back to the base code,
            // returning an empty string when that is blank too.
            get
            {
                if (this._lisCampos.ContainsKey("CODIGO"))
                {
                    if (string.IsNullOrWhiteSpace(this._lisCampos["CODIGO"]._NewVal.ToString()))
                    {
                        return base._Codigo;
                    }
                    else
                    {
                        return this._lisCampos["CODIGO"]._NewVal.ToString();
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(base._Codigo))
                        return base._Codigo;
                    else return "";
                }
            }
            // Looks the code up first. Unless it is "SAGESYSTEM", a code with no row, or whose row
            // has a name but is not visible, is rejected when _bIgnorarVisible is false: the base
            // code is cleared and CODIGO is left as it was. Otherwise the value is written to both
            // CODIGO and the base code.
            set
            {
                Dictionary<string, object> _rows = this.DataAccess.GetUsuario(value);

                if (value != "SAGESYSTEM")
                {
                    // Checks _rows == null first, so the indexer is never reached when the lookup
                    // returned no row.
                    if (_rows == null || (!string.IsNullOrWhiteSpace(Convert.ToString(_rows["nombre"])) && !Convert.ToBoolean(_rows["visible"])))
                    {
                        if (!_bIgnorarVisible)
                        {
                            // Línea de comando para validar usuario sin pop-up de visible.
                            base._Codigo = "";
                            return;
                        }
                    }
                }
                if (this._lisCampos.ContainsKey("CODIGO"))
                {
                    this._lisCampos["CODIGO"]._NewVal = value;
                }

                // Runs after CODIGO is updated, so the getter and the base code agree once the
                // setter finishes.
                base._Codigo = value;

            }
        }

        public bool _Dashboard
        {
            get
            {
                // Defaults to true when DASHBOARD is not loaded, unlike _Entrada, which defaults
                // to false.
                return !this._lisCampos.ContainsKey("DASHBOARD") || Convert.ToBoolean(this._lisCampos["DASHBOARD"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("DASHBOARD"))
                {
                    this._lisCampos["DASHBOARD"]._NewVal = value;
                }
            }
        }

        // S50.1.0.0
        /// <summary>
        /// Campo VARBINARY donde se almacena la foto del usuario
        /// </summary>
        public string _Foto
        {
            // Returns the stored value as text, or an empty string when FOTO is not loaded. The
            // plain string properties that follow share this absent-means-empty pattern.
            get
            {
                if (this._lisCampos.ContainsKey("FOTO") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["FOTO"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("FOTO"))
                {
                    this._lisCampos["FOTO"]._NewVal = value;
                }
            }
        }

        public string _Mail
        {
            get
            {
                if (this._lisCampos.ContainsKey("MAIL") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["MAIL"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("MAIL"))
                {
                    this._lisCampos["MAIL"]._NewVal = value;
                }
            }
        }

        public string _Smtp
        {
            get
            {
                if (this._lisCampos.ContainsKey("SMTP") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["SMTP"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("SMTP"))
                {
                    this._lisCampos["SMTP"]._NewVal = value;
                }
            }
        }

        public string _NombreMail
        {
            get
            {
                if (this._lisCampos.ContainsKey("NOMBREMAIL") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["NOMBREMAIL"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("NOMBREMAIL"))
                {
                    this._lisCampos["NOMBREMAIL"]._NewVal = value;
                }
            }
        }

        public string _UserMail
        {
            get
            {
                if (this._lisCampos.ContainsKey("USERMAIL") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["USERMAIL"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("USERMAIL"))
                {
                    this._lisCampos["USERMAIL"]._NewVal = value;
                }
            }
        }

        public string _ClaveMail
        {
            get
            {
                // Decrypts the stored mail password. If decryption yields blank but the stored
                // text is not blank, the stored text is returned as is, so a value that does not
                // decrypt still comes back unchanged.
                if (this._lisCampos.ContainsKey("CLAVEMAIL"))
                {
                    string cClaveDesencriptada = _oCifrado.DesencriptaSimetricaAES(Convert.ToString(this._lisCampos["CLAVEMAIL"]._NewVal), _cClaveCifrado);
                    if (string.IsNullOrWhiteSpace(cClaveDesencriptada) && !(string.IsNullOrWhiteSpace(Convert.ToString(this._lisCampos["CLAVEMAIL"]._NewVal))))
                        cClaveDesencriptada = Convert.ToString(this._lisCampos["CLAVEMAIL"]._NewVal);
                    return cClaveDesencriptada;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // Always stores the AES-encrypted form, so a value read through the getter's
                // fallback is encrypted again when it is written back.
                if (this._lisCampos.ContainsKey("CLAVEMAIL"))
                {
                    this._lisCampos["CLAVEMAIL"]._NewVal = _oCifrado.EncriptaSimetricaAES(value, _cClaveCifrado);
                }
            }
        }

        public string _Firma
        {
            get
            {
                if (this._lisCampos.ContainsKey("FIRMA") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["FIRMA"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("FIRMA"))
                {
                    this._lisCampos["FIRMA"]._NewVal = value;
                }
            }
        }

        public bool _Autenticado
        {
            get
            {
                // Defaults to true when AUTENTICADO is not loaded, and the same rule applies to
                // CIFRADOSSL below.
                return this._lisCampos.ContainsKey("AUTENTICADO") == false || Convert.ToBoolean(this._lisCampos["AUTENTICADO"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("AUTENTICADO"))
                {
                    this._lisCampos["AUTENTICADO"]._NewVal = value;
                }
            }
        }

        public bool _CifradoSSL
        {
            get
            {
                return this._lisCampos.ContainsKey("CIFRADOSSL") == false || Convert.ToBoolean(this._lisCampos["CIFRADOSSL"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("CIFRADOSSL"))
                {
                    this._lisCampos["CIFRADOSSL"]._NewVal = value;
                }
            }
        }

        public int _SmtpPort
        {
            get
            {
                // Returns 0 when SMTPPORT is not loaded.
                if (this._lisCampos.ContainsKey("SMTPPORT"))
                {
                    return Convert.ToInt32(this._lisCampos["SMTPPORT"]._NewVal);
                }

                return 0;
            }
            set
            {
                if (this._lisCampos.ContainsKey("SMTPPORT"))
                {
                    this._lisCampos["SMTPPORT"]._NewVal = value;
                }
            }
        }

        public string _TipoConexion
        {
            get
            {
                if (this._lisCampos.ContainsKey("TIPOMAIL") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["TIPOMAIL"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("TIPOMAIL"))
                {
                    this._lisCampos["TIPOMAIL"]._NewVal = value;
                }
            }
        }

        public bool _PEP
        {
            get
            {
                // Defaults to false when PEP is not loaded, the same rule as CLOUDID and SXPADMIN
                // below.
                return this._lisCampos.ContainsKey("PEP") && Convert.ToBoolean(this._lisCampos["PEP"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("PEP"))
                {
                    this._lisCampos["PEP"]._NewVal = value;
                }
            }
        }
        public bool? _Fintech
        {
            // Three-state value: null when NOVICAP is absent, null or DBNull, and otherwise the
            // stored boolean.
            get
            {
                if (this._lisCampos.ContainsKey("NOVICAP"))
                {
                    if (this._lisCampos["NOVICAP"]._NewVal == null || this._lisCampos["NOVICAP"]._NewVal == DBNull.Value)
                    {
                        return null;
                    }
                    return Convert.ToBoolean(this._lisCampos["NOVICAP"]._NewVal);
                }
                return null;
            }
            set
            {
                if (this._lisCampos.ContainsKey("NOVICAP"))
                {
                    this._lisCampos["NOVICAP"]._NewVal = value;
                }
            }
        }
        public string _NombrePersona
        {
            get
            {
                if (this._lisCampos.ContainsKey("NOMBREPER") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["NOMBREPER"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("NOMBREPER"))
                {
                    this._lisCampos["NOMBREPER"]._NewVal = value;
                }
            }
        }
        public string _ApellidosPersona
        {
            get
            {
                if (this._lisCampos.ContainsKey("APELLIDOS") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["APELLIDOS"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("APELLIDOS"))
                {
                    this._lisCampos["APELLIDOS"]._NewVal = value;
                }
            }
        }
        public string _TelefonoPersona
        {
            get
            {
                if (this._lisCampos.ContainsKey("TELEFONO") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["TELEFONO"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("TELEFONO"))
                {
                    this._lisCampos["TELEFONO"]._NewVal = value;
                }
            }
        }
        public string _IdUsuario
        {
            get
            {
                if (this._lisCampos.ContainsKey("IDUSUARIO") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["IDUSUARIO"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("IDUSUARIO"))
                {
                    this._lisCampos["IDUSUARIO"]._NewVal = value;
                }
            }
        }
        public bool _CloudId
        {
            get
            {
                return this._lisCampos.ContainsKey("CLOUDID") && Convert.ToBoolean(this._lisCampos["CLOUDID"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("CLOUDID"))
                {
                    this._lisCampos["CLOUDID"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Always reads false, and the setter ignores its argument, storing false whenever POSFORM
        /// is loaded.
        /// </summary>
        public bool _PosicionFormulario
        {
            get
            {
                return false;
            }
            set
            {
                if (this._lisCampos.ContainsKey("POSFORM"))
                {
                    this._lisCampos["POSFORM"]._NewVal = false;
                }
            }
        }
        /// <summary>
        /// Backed by the in-memory nRol rather than a column.
        /// </summary>
        public int _Rol
        {
            get
            {
                return nRol;
            }
            set
            {
                nRol = value;
            }
        }

        /// <summary>
        /// Pass-through to the EmailCuentaSage member, with no column access of its own.
        /// </summary>
        public string _EmailCuentaSage
        {
            get
            {
                return EmailCuentaSage;
            }
            set
            {
                EmailCuentaSage = value;
            }
        }

        public string _CodigoPostalPersona
        {
            get
            {
                if (this._lisCampos.ContainsKey("CODPOST") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["CODPOST"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("CODPOST"))
                {
                    this._lisCampos["CODPOST"]._NewVal = value;
                }
            }
        }
        public string _DireccionPersona
        {
            get
            {
                if (this._lisCampos.ContainsKey("DIRECCION") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["DIRECCION"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("DIRECCION"))
                {
                    this._lisCampos["DIRECCION"]._NewVal = value;
                }
            }
        }

        public string _PaisPersona
        {
            get
            {
                if (this._lisCampos.ContainsKey("PAIS") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["PAIS"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("PAIS"))
                {
                    this._lisCampos["PAIS"]._NewVal = value;
                }
            }
        }
        public string _PoblacionPersona
        {
            get
            {
                if (this._lisCampos.ContainsKey("POBLACION") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["POBLACION"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("POBLACION"))
                {
                    this._lisCampos["POBLACION"]._NewVal = value;
                }
            }
        }
        public string _ProvinciaPersona
        {
            get
            {
                if (this._lisCampos.ContainsKey("PROVINCIA") == false)
                {
                    return string.Empty;
                }

                return Convert.ToString(this._lisCampos["PROVINCIA"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("PROVINCIA"))
                {
                    this._lisCampos["PROVINCIA"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Plain in-memory flag, not backed by any column.
        /// </summary>
        public bool _LoggedInWithSageID { get; set; }

        public bool _SxpAdmin
        {
            get
            {
                // Defaults to false when SXPADMIN is not loaded; the setter ignores writes in that
                // case.
                return _lisCampos.ContainsKey("SXPADMIN") && Convert.ToBoolean(_lisCampos["SXPADMIN"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("SXPADMIN"))
                {
                    _lisCampos["SXPADMIN"]._NewVal = value;
                }               
            }
        }

        #endregion
        #endregion
        /// <summary>
        /// Constructor de la clase TUsuario
        /// </summary>
        public Usuario() : this(brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<IUsuarioDA>()) { }
    }
}
