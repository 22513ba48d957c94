/*
 * Maps Notificacion objects to NOTIFICA rows by building SQL text with the DB helpers: each
 * whole-notice insert and update spells out its columns, and each read goes back through
 * CrearNotificacion. New ids come from MAX-based queries run just before each insert, both in
 * NOTIFICA and within each ONBORDNOT domain. Once the row is stored, Add also pushes a refresh to
 * a bottom bar widget. Reads are logged per terminal in TERMNOTIF. A notice is marked seen once
 * every terminal in TERMINAL has a read, or at once when the caller asks for it.
 */
using Microsoft.Win32;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.images;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace brinoria.functions
{
    public class InfoActualizacion
    {
        public string Version { get; set; } = "";
        public string _Publicacion { get; set; } = "";
    }

    /// <summary>
    /// The repository reads and writes each property as one NOTIFICA column. _OnBoarding has no
    /// column: it only decides whether Add also writes ONBORDNOT, and a notice read back always has
    /// it false.
    /// </summary>
    public class Notificacion
    {
        /// <summary>
        /// Set when the object is built, so a new notice carries its creation time unless the
        /// caller overwrites it.
        /// </summary>
        private DateTime _cFecha = DateTime.Now;
        private string _cCategoria = "";
        private string _cNombre = "";
        private string _cDescrip = "";
        private string _cLibreria = "brinoria.objetos";
        private string _cClase = "Notificador";
        /// <summary>
        /// Stored as the enum name text. Add compares _Icono with this same text to choose the
        /// ONBORDNOT icon.
        /// </summary>
        private string _cIcono = NotificaIconos.info.ToString();
        private string _cDatos = "";
        private bool _cAccion;
        private string _cImagen = "";
        private bool _cPermanente;
        private bool _cVisto;
        private string _cUsuario = "";
        private bool _bPresentar;
        private string _cReiniciar = "";
        private bool _cOnBoarding;

        /// <summary>
        /// Add replaces this with the next free id when its id query returns a row; otherwise it
        /// keeps whatever was set, 0 by default.
        /// </summary>
        public int _Id { get; set; }
        public DateTime _Fecha { get => _cFecha; set => _cFecha = value; }
        public string _Categoria { get => _cCategoria; set => _cCategoria = value; }
        public string _Nombre { get => _cNombre; set => _cNombre = value; }
        public string _Descrip { get => _cDescrip; set => _cDescrip = value; }
        public string _Libreria { get => _cLibreria; set => _cLibreria = value; }
        public string _Clase { get => _cClase; set => _cClase = value; }
        public string _Icono { get => _cIcono; set => _cIcono = value; }
        public string _Datos { get => _cDatos; set => _cDatos = value; }
        public bool _Accion { get => _cAccion; set => _cAccion = value; }
        public string _Imagen { get => _cImagen; set => _cImagen = value; }
        public bool _Permanente { get => _cPermanente; set => _cPermanente = value; }
        public bool _Visto { get => _cVisto; set => _cVisto = value; }
        public string _Usuario { get => _cUsuario; set => _cUsuario = value; }//usuario al que va dirigido
        public bool _Presentar { get => _bPresentar; set => _bPresentar = value; }
        public string _Reiniciar { get => _cReiniciar; set => _cReiniciar = value; } // Pide reiniciar
        public bool _OnBoarding { get => _cOnBoarding; set => _cOnBoarding = value; }
    }

    /// <summary>
    /// Reads and writes notices in the NOTIFICA table of COMUNES. A notice can also be copied to
    /// ONBORDNOT in ZALLAVIASYS.
    /// </summary>
    public class NotificacionRepository : INotificacionRepository
    {
        /// <summary>
        /// Steps run in a fixed order: pick the id, insert into NOTIFICA, and only if that insert
        /// succeeds, write ONBORDNOT and refresh the bar. The return value reflects only the
        /// NOTIFICA insert.
        /// </summary>
        public bool Add(Notificacion nuevaNotificacion)
        {
            // Obtener el id
            DataTable loDt = new DataTable();
            // If this query fails or returns no rows, the notice keeps its current _Id and the
            // insert uses that value.
            DB.SQLExec(GetNewIdQuery(), ref loDt);
            if (loDt != null && loDt.Rows.Count > 0)
                nuevaNotificacion._Id = Convert.ToInt32(loDt.Rows[0][0]);

            // insert a NOTIFICA
            bool lbResult = DB.SQLExec("INSERT INTO  " + DB.SQLDatabase("COMUNES", "NOTIFICA") + "  " +
                                        "([ID],[FECHA],[CATEGORIA],[NOMBRE],[DESCRIP],[LIBRERIA],[CLASE],[ICONO],[DATOS],[ACCION],[IMAGEN],[PERMANENTE],[VISTO],[USUARIO],[PRESENTAR],[REINICIAR]) " +
           " VALUES " +
           "( " + DB.SQLString(nuevaNotificacion._Id) + ", " +
           DB.SQLString(nuevaNotificacion._Fecha) + ", " +
           DB.SQLString(nuevaNotificacion._Categoria) + ", " +
           DB.SQLString(nuevaNotificacion._Nombre) + ", " +
           DB.SQLString(nuevaNotificacion._Descrip) + ", " +
           DB.SQLString(nuevaNotificacion._Libreria) + ", " +
           DB.SQLString(nuevaNotificacion._Clase) + ", " +
           DB.SQLString(nuevaNotificacion._Icono) + ", " +
           DB.SQLString(nuevaNotificacion._Datos) + ", " +
           DB.SQLString(nuevaNotificacion._Accion) + ", " +
           DB.SQLString(nuevaNotificacion._Imagen) + ", " +
           DB.SQLString(nuevaNotificacion._Permanente) + ", " +
           DB.SQLString(nuevaNotificacion._Visto) + ", " +
           DB.SQLString(nuevaNotificacion._Usuario) + ", " +
           DB.SQLString(nuevaNotificacion._Presentar) + ", " +
           DB.SQLString(nuevaNotificacion._Reiniciar) + ")");
            if (lbResult)
            {
                // insert a ONBORDNOT
                if (nuevaNotificacion._OnBoarding)
                {
                    // The domain is 2 when EsAsesorContable holds and 1 otherwise. The ONBORDNOT
                    // id is then counted within that domain.
                    int lnDominio = EsAsesorContable() ? 2 : 1;
                    // GetMaxIdOnbordnot already returns the next id, not the current maximum.
                    int lnId = GetMaxIdOnbordnot(lnDominio);
                    // Only the info icon gets an image, the embedded 30x30 resource encoded as
                    // Base64. Every other icon leaves ICONO empty.
                    string lcicono = nuevaNotificacion._Icono == NotificaIconos.info.ToString() ? FUNCTIONS._ConvertImageToBase64(brinoria.images.Properties.Resources.news_info_30x30) : string.Empty;
                    // The URL column holds DB.DbComunes followed by ;IDNOTIFICA= and the NOTIFICA
                    // id, e.g. ending in ;IDNOTIFICA=42 for id 42, which ties this row back to the
                    // notice. The result of this insert is not checked, so it does not change what
                    // Add returns.
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOT") + " (DOMINIO, ID, TITULO, DESCRIP, URL, VISIBLE, IDCAT, IDKEY, DIASNUEVA, TEMATICA, POPUP, ICONO) " +
                               " VALUES " +
                               "( " + DB.SQLString(lnDominio) + ", " +
                               DB.SQLString(lnId) + ", " +
                               DB.SQLString(nuevaNotificacion._Categoria) + ", " +
                               DB.SQLString(nuevaNotificacion._Nombre) + ", " +
                               DB.SQLString(DB.DbComunes + ";IDNOTIFICA=" + nuevaNotificacion._Id.ToString()) + ", " +
                               DB.SQLString(true) + ", " +
                               DB.SQLString("53") + ", " +
                               DB.SQLString("WIDGET_GEST") + ", " +
                               DB.SQLString(7) + ", " +
                               DB.SQLString("General") + ", " +
                               DB.SQLString(true) + ", " +
                               DB.SQLString(lcicono) +
                               ")");
                }
                //actualiza BarraInferior
                try
                {
                    // If the global variable is null, there is nothing to refresh and this step is
                    // skipped. A variable of another type makes the cast throw, which the catch
                    // below logs.
                    ControladorDesktop loObjeto = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
                    if (loObjeto != null)
                    {
                        List<Control> loWidgets = loObjeto._GetWidgets(new BarraInferior());
                        if (loWidgets.Count > 0)
                        {
                            // Because of the break at the end of the loop body, only the first bar
                            // returned gets refreshed.
                            foreach (BarraInferior loControl in loWidgets)
                            {
                                MethodInvoker lcAction = () => { loControl._OnRefresh(); };
                                // Add may be called off the UI thread, so the refresh is
                                // marshalled with Invoke, which waits until the UI thread has run
                                // it.
                                if (loControl.InvokeRequired)
                                {
                                    loControl.Invoke(lcAction);
                                }
                                else
                                    lcAction();

                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the refresh is logged and swallowed, so it never changes the
                    // result of Add.
                    DB.Registrar_Error(ex);
                }
            }
            return lbResult;
        }

        #region Helpers

        /// <summary>
        /// COALESCE makes the id 1 on an empty table; otherwise it is the maximum plus one, so a
        /// maximum of 41 gives 42.
        /// </summary>
        private string GetNewIdQuery() =>
            "(select COALESCE(MAX(ID) + 1, 1) AS ID from " + DB.SQLDatabase("COMUNES", "NOTIFICA") + " )";

        /// <summary>
        /// Ids in each domain stay at 100000 or above. With no row at or above that, COALESCE gives
        /// 100000, so the first id is 100001; a maximum of 100007 gives 100008. Returns 0 when the
        /// query fails.
        /// </summary>
        private int GetMaxIdOnbordnot(int dominio)
        {
            int lnId = 0;
            DataTable laTabla = new DataTable();
            if (DB.SQLExec("SELECT COALESCE(MAX(ID), 100000) AS MAXID FROM " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOT") +
                            " WHERE DOMINIO = " + DB.SQLString(dominio) +
                            " AND ID >= " + DB.SQLString(100000), ref laTabla) && laTabla.Rows.Count > 0)
            {
                lnId = Convert.ToInt32(laTabla.Rows[0]["MAXID"]) + 1;
            }

            return lnId;
        }

        /// <summary>
        /// True only when wn_TipoProd is 2 and wn_AsesorContable is positive. Convert.ToInt32 turns
        /// a null variable into 0, which makes the result false.
        /// </summary>
        private bool EsAsesorContable()
        {
            int lnAsesProd = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd"));
            int lnAsesCodigo = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            if (lnAsesProd == 2 && lnAsesCodigo > 0)
                return true;

            return false;
        }

        #endregion

        /// <summary>
        /// Not filtered by user, so it returns every user's notices. Returns an empty list, not
        /// null, when the query fails or the table is empty.
        /// </summary>
        public IEnumerable<Notificacion> GetAll()
        {
            DataTable dt = new DataTable();
            List<Notificacion> notifiaciones = new List<Notificacion>();

            if (DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "NOTIFICA") + " ",
                ref dt) && dt.Rows.Count > 0)
            {
                dt.AsEnumerable().Cast<DataRow>().ToList().ForEach(row =>
                {
                    notifiaciones.Add(CrearNotificacion(row));
                });
            }

            return notifiaciones;
        }

        public IEnumerable<Notificacion> GetByCategoria(string categoria)
        {
            DataTable dt = new DataTable();
            List<Notificacion> notifiaciones = new List<Notificacion>();

            // Only trailing blanks of the argument are trimmed before comparing. A null categoria
            // throws at TrimEnd.
            if (DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "NOTIFICA") + " WHERE CATEGORIA = " + DB.SQLString(categoria.TrimEnd()) + " ",
                ref dt) && dt.Rows.Count > 0)
            {
                dt.AsEnumerable().Cast<DataRow>().ToList().ForEach(row =>
                {
                    notifiaciones.Add(CrearNotificacion(row));
                });
            }

            return notifiaciones;
        }

        /// <summary>
        /// Returns null when the id is absent or the query fails. If several rows share the id,
        /// only the first is mapped.
        /// </summary>
        public Notificacion GetById(int idNotificacion)
        {
            DataTable dt = new DataTable();

            if (DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "NOTIFICA") + " WHERE ID = " + idNotificacion.ToString(),
                ref dt) && dt.Rows.Count > 0)
            {
                return CrearNotificacion(dt.Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Writes every column except ID. The row is chosen by idNotificacion, not by
        /// notificacion._Id, so the two can differ.
        /// </summary>
        public bool UpdateNotificacion(int idNotificacion, Notificacion notificacion)
        {
            return DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "NOTIFICA") +
                    " SET FECHA = " + DB.SQLString(notificacion._Fecha) + ", " +
                        "CATEGORIA = " + DB.SQLString(notificacion._Categoria) + ", " +
                        "NOMBRE = " + DB.SQLString(notificacion._Nombre) + ", " +
                        "DESCRIP = " + DB.SQLString(notificacion._Descrip) + ", " +
                        "LIBRERIA = " + DB.SQLString(notificacion._Libreria) + ", " +
                        "CLASE = " + DB.SQLString(notificacion._Clase) + ", " +
                        "ICONO = " + DB.SQLString(notificacion._Icono) + ", " +
                        "DATOS = " + DB.SQLString(notificacion._Datos) + ", " +
                        "ACCION = " + DB.SQLString(notificacion._Accion) + ", " +
                        "IMAGEN = " + DB.SQLString(notificacion._Imagen) + ", " +
                        "PERMANENTE = " + DB.SQLString(notificacion._Permanente) + ", " +
                        "VISTO = " + DB.SQLString(notificacion._Visto) + ", " +
                        "USUARIO = " + DB.SQLString(notificacion._Usuario) +
                         ", PRESENTAR = " + DB.SQLString(notificacion._Presentar) +
                        ", REINICIAR = " + DB.SQLString(notificacion._Reiniciar) +
                        " WHERE ID = " + idNotificacion.ToString());
        }

        /// <summary>
        /// Short-circuits: once one update fails, &amp;&amp; skips UpdateNotificacion for the
        /// remaining notices, so they are not written. An empty sequence returns true.
        /// </summary>
        public bool UpdateNotificaciones(IEnumerable<Notificacion> notificacionesActualizadas)
        {
            bool actualizado = true;
            foreach (Notificacion notif in notificacionesActualizadas)
            {
                actualizado = actualizado && UpdateNotificacion(notif._Id, notif);
            }
            return actualizado;
        }

        public bool Delete(int idNotificacion)
        {
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "NOTIFICA") + " WHERE ID = " + idNotificacion.ToString());
        }

        /// <summary>
        /// tnDias is treated as a backwards offset, so a positive value is negated and 30 behaves
        /// like -30. Only offsets below -1 delete anything; 0, 1 and -1 return false without
        /// touching the table.
        /// </summary>
        public bool DeleteAll(int tnDias = -30)
        {
            if (tnDias > 0)
                tnDias = tnDias * -1;

            if (tnDias < -1)
            {
                // Deletes non-permanent notices dated on or before today plus tnDias that are
                // either general (empty usuario) or addressed to the current user. With -30,
                // notices 30 or more days old go. Returns true only when at least one row was
                // removed.
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "NOTIFICA") +
                    " WHERE CAST(fecha AS DATE) <= " + DB.SQLString(DateTime.Now.AddDays(tnDias).Date) +
                    " AND (usuario = '' OR usuario = " + DB.SQLString(Usuario._This._Codigo) + ") " +
                    " AND PERMANENTE = 0 ", out int nRA);

                if (nRA > 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Text columns are trimmed, but usuario and reiniciar are kept as stored, and
        /// Convert.ToString turns DBNull into an empty string. A NULL in id, fecha or any flag
        /// column makes Convert throw.
        /// </summary>
        private Notificacion CrearNotificacion(DataRow row)
        {
            return new Notificacion
            {
                _Id = Convert.ToInt32(row["id"]),
                _Fecha = Convert.ToDateTime(row["fecha"]),
                _Categoria = row["categoria"].ToString().Trim(),
                _Nombre = row["nombre"].ToString().Trim(),
                _Descrip = row["descrip"].ToString().Trim(),
                _Libreria = row["libreria"].ToString().Trim(),
                _Clase = row["clase"].ToString().Trim(),
                _Icono = row["icono"].ToString().Trim(),
                _Datos = row["datos"].ToString().Trim(),
                _Accion = Convert.ToBoolean(row["accion"]),
                _Imagen = row["imagen"].ToString().Trim(),
                _Permanente = Convert.ToBoolean(row["permanente"]),
                _Visto = Convert.ToBoolean(row["visto"]),
                _Usuario = Convert.ToString(row["usuario"]),
                _Presentar = Convert.ToBoolean(row["presentar"]),
                _Reiniciar = Convert.ToString(row["reiniciar"])
            };
        }

        #region Mostrar notificaciones usuarios
        /// <summary>
        /// Returns all notices with presentar true for every user, as the raw table from the query
        /// rather than mapped objects.
        /// </summary>
        public DataTable GetNotificacionesPendientes()
        {
            DataTable laTabla = new DataTable();

            DB.SQLExec(
@"Select * 
                            From " + DB.SQLDatabase("COMUNES", "NOTIFICA") +
@"
                            Where presentar = " + DB.SQLTrue(), ref laTabla);

            return laTabla;
        }

        /// <summary>
        /// A row in the result means this terminal has already logged a read of this notice; an
        /// empty table means the read is still pending.
        /// </summary>
        public DataTable GetNotificacionesPendientesTerminal(string terminal, int idNotifica)
        {
            DataTable laTabla = new DataTable();

            DB.SQLExec(@"Select terminal
                    From " + DB.SQLDatabase("COMUNES", "TERMNOTIF") +
                    @"
                    Where idnotifica = " + DB.SQLString(idNotifica) +
                    @"
                    And terminal = " + DB.SQLString(terminal), ref laTabla);

            return laTabla;
        }

        /// <summary>
        /// Two-argument calls bind here rather than to the overload with the optional flag, and
        /// behave as if mostrarnotificacion were false.
        /// </summary>
        public void GuardarLecturaNotificacion(int id, string terminal)
        {
            GuardarLecturaNotificacion(id, terminal, false);
        }

        /// <summary>
        /// Always records the read first. When mostrarnotificacion is false, the notice is marked
        /// visto only if every terminal in TERMINAL appears in TERMNOTIF. That check covers only
        /// the reads of this id. When it is true, visto is set right away and presentar is
        /// cleared.
        /// </summary>
        public void GuardarLecturaNotificacion(int id, string terminal, bool mostrarnotificacion = false)
        {
            // This insert runs on every call, so calling twice for the same terminal logs two
            // reads.
            DB.SQLExec("Insert Into " + DB.SQLDatabase("COMUNES", "TERMNOTIF") +
                    @"
                    (idnotifica, terminal, fecha)
                    Values (" + DB.SQLString(id) + "," + DB.SQLString(terminal) + "," + DB.SQLString(DateTime.Now) + ")");
            bool lbAllVisto = mostrarnotificacion;
            if (!lbAllVisto)
            {
                DataTable laTabla = new DataTable();
                // For example, with terminals A and B and a read only from A, B is returned, so
                // the notice stays unseen. A failed query also leaves it unseen.
                lbAllVisto = DB.SQLExec(@"Select codigo
                    From " + DB.SQLDatabase("COMUNES", "TERMINAL") +
                         @"
                    Where codigo Not in
                        (Select terminal 
                        From " + DB.SQLDatabase("COMUNES", "TERMNOTIF") +
                        " Where idnotifica = " + DB.SQLString(id) + ")"
                         , ref laTabla) && laTabla != null && laTabla.Rows.Count == 0;
            }
            if (lbAllVisto)
            {
                // presentar is cleared only on the immediate path. After the all-terminals path
                // the notice still shows in GetNotificacionesPendientes.
                string sql_update_presentar = mostrarnotificacion ? ", presentar = " + DB.SQLFalse() + " " : "";
                DB.SQLExec(@"Update " + DB.SQLDatabase("COMUNES", "NOTIFICA") +
                        @"
                        Set visto = " + DB.SQLTrue() +
                        @"
                        " + sql_update_presentar + @"
                        Where id = " + DB.SQLString(id));
            }
        }

        /// <summary>
        /// Marks every unseen notice that is general (empty usuario) or addressed to the current
        /// user as seen. Other users' notices are left untouched.
        /// </summary>
        public void UpdateAllVisto()
        {
            DB.SQLExec("Update " + DB.SQLDatabase("COMUNES", "NOTIFICA") + @"
                     Set visto = " + DB.SQLTrue() + @"
                     where visto = " + DB.SQLFalse() + @" and (usuario = '' OR usuario = " + DB.SQLString(Usuario._This._Codigo) + ")");
        }
        #endregion
    }
}
