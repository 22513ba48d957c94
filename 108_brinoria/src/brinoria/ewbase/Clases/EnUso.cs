/*
 * Tracks an "in use" lock on a record, named by a type string and a key, so a session can tell
 * whether another user or terminal is editing it. Lock rows are read and written through an
 * IEnUsoDA object. The row's "ts" value is compared with the session key copy taken from EW_GLOBAL
 * to decide whether this session owns the lock. A static dictionary, shared by all instances,
 * records which type|key pairs this process is editing, each tagged with the random key the
 * editing instance built in its constructor. Callers set _Tipo and _Clave first, because the lock
 * queries and lock changes do nothing until both are non-blank.
 */
using brinoria.ewbase.DataAccess.Clases;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.ewbase.Clases
{
    public class EnUso
    {
        #region Enumerados
        /// <summary>
        /// Each name becomes a _Tipo string through ToString in ObtenerTipoDesdeDocumento, though
        /// that mapping never produces MANTES or PEDINT.
        /// </summary>
        public enum TiposEnUso
        {
            MANTES,                     //Clientes, Proveedores, Artículos...
            PRESUVEN,                   //Presupuestos de venta
            DEPOVEN,                    //Depósitos de venta
            PEDIVEN,                    //Pedidos de venta
            FACTUVEN,                   //Facturas de venta
            PEDINT,                     //Pedidos de venta interno
            PRECOM,                     //Propuesta de Compra
            DEPOCOM,                    //Deposito de Compra
            PEDICOM,                    //Pedido de Compra
            ALBCOM,                     //Albaran de Compra
            FACTUCOM                    //Factura de Compra
        };
        #endregion

        #region Propiedades públicas
        /// <summary>
        /// Refreshed by _RefreshSello after each lock change; it may be null.
        /// </summary>
        public brinoria.objetos.UserControls.ewSelloEnUso _Sello;
        private IEnUsoDA _dataAccess;
        /// <summary>
        /// The key is stored trimmed, so value must not be null. Changing it to a different trimmed
        /// value clears the cached table key copy, which makes the next _GetEnUso or _GetKeyCopy
        /// read the lock row again.
        /// </summary>
        public string _Clave
        {
            get { return _cClave.Trim(); }
            set
            {
                if (_cClave != value.Trim())
                {
                    _lcKeyTabla = string.Empty;
                    _cClave = value.Trim();
                }
            }
        }
        /// <summary>
        /// Recomputed on every read, and it calls the data layer whenever no table key copy is
        /// cached.
        /// </summary>
        public bool _EnUso => _GetEnUso();

        public string _NombreUsuarioEnUso => _cNombreUsuarioEnUso;

        public string _NombreTerminalEnUso => _cNombreTerminalEnUso;
        #endregion

        #region Properties
        /// <summary>
        /// Reads true only when the shared dictionary holds this type|key with this instance's own
        /// internal key, so another instance for the same record reads false. Setting true adds the
        /// entry or overwrites it with this key. Setting false removes the entry whichever instance
        /// added it. Both do nothing while _Tipo or _Clave is blank.
        /// </summary>
        public bool _Editando
        {
            get
            {
                if (_CheckProperties())
                {
                    var lcClave = _Tipo + "|" + _Clave;
                    if (_BloqueosDeSesion.ContainsKey(lcClave) &&
                        _BloqueosDeSesion[lcClave] == _InternalKeyCopy)
                        return true;
                }
                return false;
            }
            set
            {
                if (_CheckProperties())
                {
                    var lcClave = _Tipo + "|" + _Clave;
                    if (!value && _BloqueosDeSesion.ContainsKey(lcClave))
                        _BloqueosDeSesion.Remove(lcClave);
                    else if (value && !_BloqueosDeSesion.ContainsKey(lcClave))
                        _BloqueosDeSesion.Add(lcClave, _InternalKeyCopy);
                    else if (value && _BloqueosDeSesion.ContainsKey(lcClave))
                        _BloqueosDeSesion[lcClave] = _InternalKeyCopy;
                }
            }
        }
        #endregion

        #region Constructor
        public EnUso() : this(new EnUsoDA())
        {
        }

        public EnUso(IEnUsoDA enUsoDA)
        {
            _dataAccess = enUsoDA;
            var lcKeyCopyImpl = string.Empty;
            // The per-instance key is a random 0–999999 followed by the whole seconds since
            // midnight, left-padded with zeros to 14 characters. For example, 4821 at 01:00:05
            // gives "4821" + "3605", which becomes "00000048213605". At most 11 digits come before
            // padding, so the key is always 14 characters long.
            var lnCASEntrada = new Random().Next(0, 1000000);
            var lszz = (DateTime.Now - DateTime.Today);

            var lnSegundosDia = Convert.ToInt32(lszz.TotalSeconds);
            lcKeyCopyImpl = lnCASEntrada.ToString().Trim() + lnSegundosDia.ToString().Trim();
            lcKeyCopyImpl = lcKeyCopyImpl.PadLeft(14, '0');
            _InternalKeyCopy = lcKeyCopyImpl;
        }

        #endregion

        #region Variables privadas
        public string _Tipo = string.Empty;
        private string _cClave = string.Empty;
        public string _Error = string.Empty;

        private string _InternalKeyCopy = "";

        /// <summary>
        /// Read once, when the instance is created, and passed as the owner value when locking.
        /// </summary>
        private string _lcKeyCopy = Convert.ToString(EW_GLOBAL._GetVariable("wc_keycopy")); //key copy para esta sesión de SAW50 corriendo
        /// <summary>
        /// An empty value means the lock row has not been loaded or had no ts, so the next check
        /// reads it.
        /// </summary>
        private string _lcKeyTabla = ""; //key copy del registro en la tabla ParametrosBD
        private string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
        private string _lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal_server"));
        private string _cNombreTerminalEnUso = string.Empty;
        private string _cNombreUsuarioEnUso = string.Empty;
        #endregion

        #region Métodos privados
        /// <summary>
        /// Sales albaranes, tickets and Factura documents share the literal "C_ALBVEN". Unmapped
        /// types give an empty string, which EstaEnUsoElDocumento turns into null.
        /// </summary>
        private string ObtenerTipoDesdeDocumento(IDocumentoTipado documento)
        {
            var tipoEnUso = "";
            switch (documento._TipoDocumento)
            {
                case docsven.eTipoDocumento.AlbaranVenta:
                case docsven.eTipoDocumento.Ticket:
                case docsven.eTipoDocumento.Factura:
                    tipoEnUso = "C_ALBVEN";
                    break;
                case docsven.eTipoDocumento.PedidoVenta:
                    tipoEnUso = TiposEnUso.PEDIVEN.ToString();
                    break;
                case docsven.eTipoDocumento.PresupuestoVenta:
                    tipoEnUso = TiposEnUso.PRESUVEN.ToString();
                    break;
                case docsven.eTipoDocumento.DepositoVenta:
                    tipoEnUso = TiposEnUso.DEPOVEN.ToString();
                    break;
                case docsven.eTipoDocumento.FacturaVenta:
                    tipoEnUso = TiposEnUso.FACTUVEN.ToString();
                    break;

                case docsven.eTipoDocumento.AlbaranCompra:
                    tipoEnUso = TiposEnUso.ALBCOM.ToString();
                    break;
                case docsven.eTipoDocumento.FacturaCompra:
                    tipoEnUso = TiposEnUso.FACTUCOM.ToString();
                    break;
                case docsven.eTipoDocumento.PedidoCompra:
                    tipoEnUso = TiposEnUso.PEDICOM.ToString();
                    break;
                case docsven.eTipoDocumento.PropuestaCompra:
                    tipoEnUso = TiposEnUso.PRECOM.ToString();
                    break;
                case docsven.eTipoDocumento.DepositoCompra:
                    tipoEnUso = TiposEnUso.DEPOCOM.ToString();
                    break;
            }
            return tipoEnUso;
        }

        /// <summary>
        /// _Error is set here on failure but is not cleared on success, so it can still hold an
        /// earlier message.
        /// </summary>
        private bool _CheckProperties()
        {
            if (string.IsNullOrWhiteSpace(_Clave) || string.IsNullOrWhiteSpace(_Tipo))
            {
                _Error =
                    @"No se han definido todos los campos necesarios para establecer la etiqueta ""En uso"".";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the test is: no ts, or (ts equals the session
        /// key copy and (the dictionary lacks the key or this instance is editing it)). Any of
        /// these means not in use. For example, a ts equal to the session key copy with a
        /// dictionary entry owned by another instance leaves _Editando false, so the result is
        /// true.
        /// </summary>
        private bool _GetEnUso()
        {
            if (_CheckProperties())
            {
                if (string.IsNullOrWhiteSpace(_lcKeyTabla))
                    _GetKeyCopy();

                var lcclave = _Tipo + "|" + _Clave;
                if (string.IsNullOrWhiteSpace(_lcKeyTabla) ||
                    _lcKeyTabla == _lcKeyCopy
                    && (_BloqueosDeSesion.Count == 0 || _BloqueosDeSesion.Count > 0 && !_BloqueosDeSesion.ContainsKey(lcclave)
                    || _BloqueosDeSesion.Count > 0 && _BloqueosDeSesion.ContainsKey(lcclave) && _Editando))
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps only the text before the first space, so "TS1 sesion" becomes "TS1".
        /// </summary>
        private string Terminal(string tcTerminal)
        {
            string lcTerminal;
            if (tcTerminal.Contains(" "))
                lcTerminal = tcTerminal.Split(' ')[0];
            else
                lcTerminal = tcTerminal;
            return lcTerminal;
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// _EnUso is evaluated first, and it loads the user and terminal names that the message
        /// uses. The text stays empty unless someone else holds the lock.
        /// </summary>
        public string _MensajeEnUso(string tcDocumento = "documento")
        {
            var lcMensaje = string.Empty;
            if (_EnUso && !_Editando)
            {
                lcMensaje = "El " + tcDocumento + " está bloqueado por el usuario " +
                            _NombreUsuarioEnUso +
                            " desde el terminal " + _NombreTerminalEnUso + "." +
                            Environment.NewLine + Environment.NewLine +
                            "Si lo desbloquea y el " + _NombreUsuarioEnUso +
                            " continúa se podría perder información." +
                            Environment.NewLine + Environment.NewLine +
                            "¿Desea desbloquear el documento?";
            }
            return lcMensaje;
        }
        /// <summary>
        /// Returns text under the same condition as _MensajeEnUso, and reads the same cached names.
        /// </summary>
        public string _MensajeAvisoEnUso(string tcDocumento = "documento")
        {
            string lcMensaje = string.Empty;
            if (_EnUso && !_Editando)
            {
                lcMensaje = $"El documento está bloqueado por el usuario {_cNombreUsuarioEnUso} desde el terminal {_cNombreTerminalEnUso}.{Environment.NewLine}" +
                $"Si lo desbloqueas y el usuario {_cNombreUsuarioEnUso} continúa modificándolo se podría perder información.{Environment.NewLine}{Environment.NewLine}" +
                $"¿Deseas desbloquear el documento?{Environment.NewLine}{Environment.NewLine}" +
                $"Si respondes que No y finalmente necesitas desbloquear el documento, puedes hacerlo clicando con el botón derecho del ratón sobre la etiqueta 'En uso' que encontrarás en la parte derecha de la pantalla, justo encima de las líneas de detalle del documento.";
            }
            return lcMensaje;
        }

        public bool _Bloquear(bool tlRefreshSello = true, string tcTs = "")
        {
            return _CambiarBloqueo(true, tlRefreshSello, tcTs);
        }
        public bool _Desbloquear(bool tlRefreshSello = true, string tcTs = "")
        {
            return _CambiarBloqueo(false, tlRefreshSello, tcTs);
        }
        /// <summary>
        /// Unlocking clears the cache and sets _Editando to false even when the data-layer call
        /// fails. Locking sets _Editando only on success and only when the session key copy is
        /// non-blank. The stamp is refreshed in either case, whether or not the call succeeded.
        /// </summary>
        public bool _CambiarBloqueo(bool tlBloquear, bool tlRefreshSello = true, string tcTs = "")
        {
            var llCorrect = false;
            if (!_CheckProperties())
                return false;
            if (!tlBloquear)
            {
                _lcKeyTabla = "";
                llCorrect = _dataAccess._CambiarBloqueo_DesBloquear(_Tipo, _Clave, tcTs);
                _Editando = false;
            }
            else
            {
                // Pre-filling the cache lets a following _GetEnUso skip the row read and compare
                // it with the session key copy.
                _lcKeyTabla = Convert.ToString(EW_GLOBAL._GetVariable("wc_keycopy"));
                llCorrect = _dataAccess._CambiarBloqueo_Bloquear(_Tipo, _Clave, _lcUsuario, _lcTerminal, tcTs, _lcKeyCopy);
                if (llCorrect)
                    _Editando = !string.IsNullOrWhiteSpace(_lcKeyCopy);
            }

            if (tlRefreshSello)
                _RefreshSello();

            return llCorrect;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool _RefreshSello()
        {
            if (_Sello != null)
            {
                _Sello._Refresh();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The shared dictionary is left untouched, so an editing entry for the previous type|key
        /// stays in it.
        /// </summary>
        public void _DescargarDatos()
        {
            _Clave = "";
            _Tipo = "";
            _lcKeyTabla = "";
        }

        /// <summary>
        /// Queries only when the cache is empty, and uses only the first row. A blank user name
        /// shows as "SUPERVISOR". When no row is found, both names are cleared.
        /// </summary>
        public string _GetKeyCopy()
        {
            if (_CheckProperties())
            {
                if (string.IsNullOrWhiteSpace(_lcKeyTabla))
                {
                    DataTable ltbTable = _dataAccess._GetDataTableEnUso(_Tipo, _Clave);

                    if (ltbTable.Rows.Count > 0)
                    {
                        _lcKeyTabla = ltbTable.Rows[0]["ts"].ToString().Trim();
                        var lcNombre = Convert.ToString(ltbTable.Rows[0]["nombre"]).Trim();
                        _cNombreUsuarioEnUso = string.IsNullOrWhiteSpace(lcNombre) ? "SUPERVISOR" : lcNombre;
                        _cNombreTerminalEnUso = Terminal(Convert.ToString(ltbTable.Rows[0]["terminal"]).Trim());
                    }
                    else
                    {
                        _cNombreUsuarioEnUso = string.Empty;
                        _cNombreTerminalEnUso = string.Empty;
                    }

                    var lcClave = _Tipo + "|" + _Clave;
                    // When the table gave no ts but this process holds the key in the dictionary,
                    // the global key copy is used. _GetEnUso then treats the lock as belonging to
                    // this session.
                    if (string.IsNullOrWhiteSpace(_lcKeyTabla) && _BloqueosDeSesion.Count > 0 &&
                        _BloqueosDeSesion.ContainsKey(lcClave))
                        _lcKeyTabla = Convert.ToString(EW_GLOBAL._GetVariable("wc_keycopy"));
                }
                return _lcKeyTabla;
            }
            return string.Empty;
        }

        #region EntryPoints

        /// <summary>
        /// For sales documents the key is the trimmed wc_any, then the document's company, then the
        /// number right-aligned in 10, then the letter right-aligned in 2. For example, "01", "02",
        /// "15" and "A" give "0102" + "        15" + " A". Purchase documents end with the supplier
        /// instead of the letter. Other types, or an exception from the dynamic access (which is
        /// logged), give an empty key.
        /// </summary>
        public string ObtenerClaveDesdeDocumento(dynamic documento)
        {
            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
            string clave = string.Empty;
            eTipoDocumentoGeneral eTipoDocumentoGeneral = eTipoDocumentoGeneral.Otros;
            try
            {
                eTipoDocumentoGeneral = documento._TipoDocumentoGeneral;
                switch (eTipoDocumentoGeneral)
                {
                    case eTipoDocumentoGeneral.Ventas:
                        clave = lcEmpresa + documento._Empresa + documento._Numero.Trim().PadLeft(10) + documento._Letra.Trim().PadLeft(2);
                        break;
                    case eTipoDocumentoGeneral.Compras:
                        clave = lcEmpresa + documento._Empresa + documento._Numero.Trim().PadLeft(10) + documento._Cabecera._Proveedor;
                        break;
                }
            }
            catch (Exception ex)
            {
                _dataAccess.Registrar_Error(ex);
            }

            return clave;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public static bool? EstaEnUsoElDocumento(dynamic documento)
        {
            if (documento == null) return null;

            EnUso enUso = new EnUso();
            string tipo = enUso.ObtenerTipoDesdeDocumento(documento as IDocumentoTipado);

            if (string.IsNullOrWhiteSpace(tipo)) return null;

            enUso._Tipo = tipo;
            enUso._Clave = enUso.ObtenerClaveDesdeDocumento(documento);

            return enUso._GetEnUso();
        }

        #endregion

        /// <summary>
        /// Maps "tipo|clave" to the internal key of the instance editing that record. It is shared
        /// by every EnUso in the process.
        /// </summary>
        public static Dictionary<string, string> _BloqueosDeSesion = new Dictionary<string, string>();
        #endregion
    }
}
