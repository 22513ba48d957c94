using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.usuario.interficies;

namespace sage._50
{
    /// <summary>
    /// Diseños del escritorio (task 15877 Escritorios parametrizables) en COMUNES:
    /// USRDESKTOP (id, usuario, nombre, desktop = widgets en JSON, deskprop = propiedades del
    /// formulario en JSON, guid_id), USRDESKACC (acceso de cada usuario a cada diseño: acceso 2
    /// permitido; ultimo = el último que usó), USRWIDGET (widgets denegados a un usuario en un
    /// diseño) y USRDESKADD (diseño de cada add-on para un usuario). Los diseños base son los de
    /// usuario vacío: no se editan ni se borran, se duplican. Los diseños creados tienen id desde
    /// 1000. El catálogo de objetos del escritorio es COMUNES!OBJETOS.
    /// </summary>
    public class Desktop
    {
        private const int ACCESO_PERMITIDO = 2;
        private const int PRIMER_ID_USUARIO = 1000;

        private readonly Forms.frmPrincipal _oFrmPrincipal;

        public Desktop()
        {
            _ResetProperties();
        }

        public Desktop(Forms.frmPrincipal toFrmPrincipal) : this()
        {
            _oFrmPrincipal = toFrmPrincipal;
        }

        #region Propiedades

        public int _Id { get; set; }
        public string _Nombre { get; set; } = "";
        public string _MenuDefecto { get; set; } = "";
        /// <summary>
        /// Diseño base (sin usuario propietario).
        /// </summary>
        public bool _Base { get; set; }
        /// <summary>
        /// Usuario propietario del diseño.
        /// </summary>
        public string _Usuario { get; set; } = "";
        public string _Error_Message { get; set; } = "";
        /// <summary>
        /// Grupo, usuario y bases de datos con que se trabaja; sin él, los de la sesión.
        /// </summary>
        public IAccesoMultigrupo _DatosAcceso { get; set; }
        /// <summary>
        /// Diseños propios del usuario cargados por _LoadUsrDesktops.
        /// </summary>
        public DataTable _UsrDesktops { get; private set; } = new DataTable();

        /// <summary>
        /// Sólo el usuario propietario puede modificar el diseño; un diseño base no se modifica.
        /// </summary>
        public bool _EditDesktop
        {
            get { return !_Base && string.Equals(_Usuario.Trim(), _UsuarioActual(), StringComparison.OrdinalIgnoreCase); }
        }

        #endregion

        public void _ResetProperties()
        {
            _Id = 0;
            _Nombre = "";
            _MenuDefecto = "";
            _Base = false;
            _Usuario = _UsuarioActual();
            _Error_Message = "";
        }

        #region Consultas

        /// <summary>
        /// Catálogo de objetos (widgets) del escritorio: clase, librería, carpeta, nombre...
        /// </summary>
        public bool _GetObjetos(ref DataTable tdtObjetos)
        {
            if (tdtObjetos == null)
                tdtObjetos = new DataTable("Objetos");
            bool llOk = DB.SQLExec("SELECT * FROM " + _Tabla("OBJETOS"), ref tdtObjetos);
            if (!llOk)
                _Error_Message = DB.Error_Message;
            return llOk;
        }

        /// <summary>
        /// Diseños del usuario (id, nombre, usuario, acceso, ultimo). Normalmente sólo aquellos a
        /// los que tiene acceso; con tlGestionAccesos, todos los que puede tener (los base y los
        /// suyos) con su acceso, para gestionarlo. Con las columnas imagen, imagenbase y fecha de
        /// la miniatura de cada diseño, que el selector de escritorios guarda (la captura del
        /// escritorio) y lee.
        /// </summary>
        public DataTable _GetDesktops(string tcUsuario, bool tlGestionAccesos)
        {
            string lcSql;
            if (tlGestionAccesos)
            {
                lcSql = "SELECT d.id, d.nombre, d.usuario, ISNULL(a.acceso, " + ACCESO_PERMITIDO + ") AS acceso, ISNULL(a.ultimo, 0) AS ultimo" +
                        " FROM " + _Tabla("USRDESKTOP") + " AS d" +
                        " LEFT JOIN " + _Tabla("USRDESKACC") + " AS a ON a.desktop = d.id AND a.usuario = @usuario" +
                        " WHERE d.usuario = '' OR d.usuario = @usuario ORDER BY d.id";
            }
            else
            {
                lcSql = "SELECT d.id, d.nombre, d.usuario, a.acceso, a.ultimo" +
                        " FROM " + _Tabla("USRDESKACC") + " AS a" +
                        " INNER JOIN " + _Tabla("USRDESKTOP") + " AS d ON d.id = a.desktop" +
                        " WHERE a.usuario = @usuario AND a.acceso = " + ACCESO_PERMITIDO + " ORDER BY d.id";
            }
            DataTable ldtDesktops = new DataTable();
            if (!DB.SQLExecParams(lcSql, ref ldtDesktops, _Params("@usuario", tcUsuario)))
                _Error_Message = DB.Error_Message;
            ldtDesktops.Columns.Add("imagen", typeof(string));
            ldtDesktops.Columns.Add("imagenbase", typeof(string));
            ldtDesktops.Columns.Add("fecha", typeof(DateTime));
            return ldtDesktops;
        }

        /// <summary>
        /// Lee un diseño: sus widgets y propiedades en JSON. Con tnId 0 se toma el último que usó
        /// el usuario, o el primero al que tiene acceso, o el primer diseño base que se le ofrece; tnId vuelve con
        /// el diseño leído. Un diseño que no existe o al que el usuario no tiene acceso da false
        /// con _Error_Message.
        /// </summary>
        public bool _GetDesktop(ref string tcDesktop, ref string tcDeskProp, string tcUsuario, ref int tnId)
        {
            _Error_Message = "";
            int lnId = tnId > 0 ? tnId : _IdDesktopPorDefecto(tcUsuario);
            if (lnId <= 0)
            {
                _Error_Message = "No se ha encontrado ningún diseño del escritorio para el usuario " + tcUsuario.Trim() + ".";
                return false;
            }

            DataTable ldtAcceso = new DataTable();
            DB.SQLExecParams("SELECT acceso FROM " + _Tabla("USRDESKACC") + " WHERE usuario = @usuario AND desktop = @id",
                ref ldtAcceso, _Params("@usuario", tcUsuario, "@id", lnId));
            if (ldtAcceso.Rows.Count > 0 && Convert.ToInt32(ldtAcceso.Rows[0]["acceso"]) != ACCESO_PERMITIDO)
            {
                _Error_Message = "El usuario " + tcUsuario.Trim() + " no tiene acceso al diseño del escritorio seleccionado.";
                return false;
            }

            DataTable ldtDesktop = new DataTable();
            if (!DB.SQLExecParams("SELECT id, usuario, nombre, desktop, deskprop FROM " + _Tabla("USRDESKTOP") + " WHERE id = @id",
                    ref ldtDesktop, _Params("@id", lnId)) || ldtDesktop.Rows.Count == 0)
            {
                _Error_Message = "No se ha encontrado el diseño del escritorio " + lnId + "." + (string.IsNullOrWhiteSpace(DB.Error_Message) ? "" : " " + DB.Error_Message);
                return false;
            }

            DataRow loRow = ldtDesktop.Rows[0];
            tcDesktop = Convert.ToString(loRow["desktop"]).Trim();
            tcDeskProp = Convert.ToString(loRow["deskprop"]).Trim();
            tnId = lnId;
            _Id = lnId;
            _Nombre = Convert.ToString(loRow["nombre"]).Trim();
            _Usuario = Convert.ToString(loRow["usuario"]).Trim();
            _Base = _Usuario == "";
            return true;
        }

        private int _IdDesktopPorDefecto(string tcUsuario)
        {
            DataTable ldt = new DataTable();
            DB.SQLExecParams("SELECT a.desktop FROM " + _Tabla("USRDESKACC") + " AS a" +
                             " INNER JOIN " + _Tabla("USRDESKTOP") + " AS d ON d.id = a.desktop" +
                             " WHERE a.usuario = @usuario AND a.acceso = " + ACCESO_PERMITIDO +
                             " ORDER BY a.ultimo DESC, a.desktop", ref ldt, _Params("@usuario", tcUsuario));
            if (ldt.Rows.Count > 0)
                return Convert.ToInt32(ldt.Rows[0]["desktop"]);

            // El primer diseño base de los que el menú le ofrece (Menu50): sólo con acceso a los
            // diseños base (opción especial 5003), sin el 2 en la solución 1 o con asesor contable,
            // sin el 1 con sólo facturación y nunca el 5.
            if (!new brinoria.usuario.Usuario(tcUsuario)._AccesoAlEscritorioBase)
                return 0;
            string lcExcluidos = " AND id <> 5";
            if (EW_GLOBAL._Solucion == 1 || Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0)
                lcExcluidos += " AND id <> 2";
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu")))
                lcExcluidos += " AND id <> 1";
            DB.SQLExec("SELECT id FROM " + _Tabla("USRDESKTOP") + " WHERE usuario = ''" + lcExcluidos + " ORDER BY id", ref ldt);
            return ldt.Rows.Count > 0 ? Convert.ToInt32(ldt.Rows[0]["id"]) : 0;
        }

        /// <summary>
        /// Widgets del diseño que el usuario tiene denegados (idwidget).
        /// </summary>
        public DataTable _GetAccesosWidgets(int tnId, string tcUsuario)
        {
            DataTable ldt = new DataTable();
            DB.SQLExecParams("SELECT idwidget FROM " + _Tabla("USRWIDGET") + " WHERE usuario = @usuario AND iddesktop = @id",
                ref ldt, _Params("@usuario", tcUsuario, "@id", tnId));
            return ldt;
        }

        /// <summary>
        /// Carga en _UsrDesktops los diseños propios del usuario actual (con tnId, sólo ese).
        /// </summary>
        public DataTable _LoadUsrDesktops(int tnId)
        {
            DataTable ldt = new DataTable();
            DB.SQLExecParams("SELECT id, nombre FROM " + _Tabla("USRDESKTOP") + " WHERE usuario = @usuario" +
                             (tnId > 0 ? " AND id = @id" : "") + " ORDER BY id",
                ref ldt, _Params("@usuario", _UsuarioActual(), "@id", tnId));
            _UsrDesktops = ldt;
            return ldt;
        }

        #endregion

        #region Mantenimiento

        public bool _SaveNameDesktop()
        {
            return DB.SQLExecParams("UPDATE " + _Tabla("USRDESKTOP") + " SET nombre = @nombre WHERE id = @id",
                _Params("@nombre", _Nombre.Trim(), "@id", _Id));
        }

        /// <summary>
        /// Borra un diseño propio del usuario con sus accesos, widgets denegados y add-ons. Un
        /// diseño base o de otro usuario no se borra.
        /// </summary>
        public bool _DeleteDesktop(string tcUsuario, int tnId)
        {
            DataTable ldt = new DataTable();
            DB.SQLExecParams("SELECT id FROM " + _Tabla("USRDESKTOP") + " WHERE id = @id AND usuario = @usuario AND usuario <> ''",
                ref ldt, _Params("@id", tnId, "@usuario", tcUsuario));
            if (ldt.Rows.Count == 0)
            {
                _Error_Message = "Sólo se puede borrar un diseño propio del usuario.";
                return false;
            }

            List<DB.QueryParams> loParams = _Params("@id", tnId);
            bool llOk = DB.SQLExecParams("DELETE FROM " + _Tabla("USRWIDGET") + " WHERE iddesktop = @id", loParams)
                     && DB.SQLExecParams("DELETE FROM " + _Tabla("USRDESKACC") + " WHERE desktop = @id", loParams)
                     && DB.SQLExecParams("DELETE FROM " + _Tabla("USRDESKADD") + " WHERE iddesktop = @id", loParams)
                     && DB.SQLExecParams("DELETE FROM " + _Tabla("USRDESKTOP") + " WHERE id = @id", loParams);
            if (!llOk)
                _Error_Message = DB.Error_Message;
            return llOk;
        }

        /// <summary>
        /// Duplica el diseño tnId como diseño del usuario actual con el nombre _Nombre; tnId
        /// vuelve con el id del nuevo, que pasa a ser el último del usuario.
        /// </summary>
        public bool _CopyDesktop(ref int tnId)
        {
            string lcUsuario = _UsuarioActual();
            int lnNuevo = _NuevoId();
            bool llOk = DB.SQLExecParams("INSERT INTO " + _Tabla("USRDESKTOP") + " (id, usuario, nombre, desktop, deskprop, guid_id)" +
                                         " SELECT @nuevo, @usuario, @nombre, desktop, deskprop, '' FROM " + _Tabla("USRDESKTOP") + " WHERE id = @id",
                                         out int lnFilas, _Params("@nuevo", lnNuevo, "@usuario", lcUsuario, "@nombre", _Nombre.Trim(), "@id", tnId));
            if (!llOk || lnFilas == 0)
            {
                _Error_Message = llOk ? "No se ha encontrado el diseño a duplicar." : DB.Error_Message;
                return false;
            }

            _NuevaBussinessUsrDeskAcc()._Save(lcUsuario, lnNuevo);
            tnId = lnNuevo;
            _Id = lnNuevo;
            _Usuario = lcUsuario;
            _Base = false;
            return true;
        }

        /// <summary>
        /// Crea un diseño vacío propio del usuario, con acceso, para quien no tiene ninguno.
        /// </summary>
        public static bool _CrearEscritorioVacio(string tcUsuario)
        {
            Desktop loDesktop = new Desktop();
            int lnNuevo = loDesktop._NuevoId();
            if (!DB.SQLExecParams("INSERT INTO " + loDesktop._Tabla("USRDESKTOP") + " (id, usuario, nombre, desktop, deskprop, guid_id)" +
                                  " VALUES (@id, @usuario, @nombre, '', '', '')",
                    loDesktop._Params("@id", lnNuevo, "@usuario", tcUsuario, "@nombre", "Escritorio de " + tcUsuario.Trim())))
                return false;
            loDesktop._NuevaBussinessUsrDeskAcc()._Save(tcUsuario, lnNuevo);
            return true;
        }

        private int _NuevoId()
        {
            DataTable ldt = new DataTable();
            DB.SQLExec("SELECT ISNULL(MAX(id), 0) AS maxid FROM " + _Tabla("USRDESKTOP"), ref ldt);
            int lnMax = ldt.Rows.Count > 0 ? Convert.ToInt32(ldt.Rows[0]["maxid"]) : 0;
            return Math.Max(lnMax, PRIMER_ID_USUARIO - 1) + 1;
        }

        #endregion

        #region Add-ons

        /// <summary>
        /// Diseño guardado para el add-on y el usuario. Sin él no hay ninguno: el menú cambia de
        /// módulo sin cambiar de escritorio.
        /// </summary>
        public bool _GetDesktopAddon(string tcAddon, string tcUsuario, ref int tnIdDesktop, ref bool tlDesktopBase, bool tlDefecto)
        {
            DataTable ldt = new DataTable();
            DB.SQLExecParams("SELECT a.iddesktop, d.usuario FROM " + _Tabla("USRDESKADD") + " AS a" +
                             " INNER JOIN " + _Tabla("USRDESKTOP") + " AS d ON d.id = a.iddesktop" +
                             " WHERE a.usuario = @usuario AND a.addon = @addon",
                ref ldt, _Params("@usuario", tcUsuario, "@addon", tcAddon));
            if (ldt.Rows.Count > 0)
            {
                tnIdDesktop = Convert.ToInt32(ldt.Rows[0]["iddesktop"]);
                tlDesktopBase = Convert.ToString(ldt.Rows[0]["usuario"]).Trim() == "";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Guarda tnIdDesktop como el diseño del add-on para el usuario (uno por add-on).
        /// </summary>
        public bool _SaveDesktopAddon(string tcUsuario, int tnIdDesktop, string tcAddon)
        {
            List<DB.QueryParams> loParams = _Params("@usuario", tcUsuario, "@addon", tcAddon, "@id", tnIdDesktop);
            return DB.SQLExecParams("DELETE FROM " + _Tabla("USRDESKADD") + " WHERE usuario = @usuario AND addon = @addon", loParams)
                && DB.SQLExecParams("INSERT INTO " + _Tabla("USRDESKADD") + " (iddesktop, usuario, addon) VALUES (@id, @usuario, @addon)", loParams);
        }

        public bool _DeleteDesktopAddon(string tcUsuario, int tnIdDesktop, string tcAddon)
        {
            return DB.SQLExecParams("DELETE FROM " + _Tabla("USRDESKADD") + " WHERE iddesktop = @id AND usuario = @usuario AND addon = @addon",
                _Params("@usuario", tcUsuario, "@addon", tcAddon, "@id", tnIdDesktop));
        }

        #endregion

        private string _Tabla(string tcTabla)
        {
            return _DatosAcceso != null ? DB.SQLDatabaseReal(_DatosAcceso.BaseDeDatosComunes, tcTabla) : DB.SQLDatabase("COMUNES", tcTabla);
        }

        private string _UsuarioActual()
        {
            return _DatosAcceso != null ? _DatosAcceso.CodigoUsuario : Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim();
        }

        private BussinessUsrDeskAcc _NuevaBussinessUsrDeskAcc()
        {
            return _DatosAcceso != null ? new BussinessUsrDeskAcc(_DatosAcceso) : new BussinessUsrDeskAcc();
        }

        /// <summary>
        /// Parámetros por parejas nombre, valor: los enteros como Int y el resto como texto.
        /// </summary>
        private List<DB.QueryParams> _Params(params object[] taNombreValor)
        {
            var loParams = new List<DB.QueryParams>();
            for (int i = 0; i + 1 < taNombreValor.Length; i += 2)
            {
                object loValor = taNombreValor[i + 1];
                loParams.Add(new DB.QueryParams(Convert.ToString(taNombreValor[i]), Convert.ToString(loValor ?? "").Trim(), loValor is int ? SqlDbType.Int : SqlDbType.VarChar));
            }
            return loParams;
        }
    }
}
