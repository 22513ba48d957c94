/*
 * Holds several small supporting types for this namespace: a data holder for tree-view nodes, an
 * observable that pushes dictionaries of set values to its observers, an exception sent to
 * observers when no values are given, a dialog launcher, and a helper that copies one SQL update
 * into the other company groups' common databases. Observers subscribe to NotifidorValores, get
 * OnNext or OnError on each notification, and are dropped on completion. GruposEmpFuncs keeps its
 * group list and user-to-database map across calls. It runs the rewritten statements on a
 * background task, so its public method returns before they finish.
 */
using brinoria.ewbase.Interficies;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.interficies;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using System;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Property bag with no logic; _Linea starts at 0 and _DecimalesRedondeo at 2 unless set.
    /// </summary>
    public class NodoTreeView : INodoTreeView
    {
        public string _Empresa { get; set; }
        public string _Codigo { get; set; }
        public int _Linea { get; set; } = 0;
        public string _Clave { get; set; }
        public string _Descripcion { get; set; }
        public string _DescripcionPadre { get; set; }
        public string _Padre { get; set; }
        public string _Grupo { get; set; }
        public string _Valor { get; set; }
        public bool _Modificable { get; set; }
        public bool _Modificado { get; set; }
        public int _TipoCampo { get; set; }
        public string _ValoresLista { get; set; }
        public bool _Redondeo { get; set; }
        public int _DecimalesRedondeo { get; set; } = 2;
    }

    public class NotifidorValores : IObservable<ValoresEstablecidos>
    {
        /// <summary>
        /// Each Unsubscriber handed out holds this same list, so disposing one removes its observer
        /// from here.
        /// </summary>
        private List<IObserver<ValoresEstablecidos>> _ObserversValoresDefecto = new List<IObserver<ValoresEstablecidos>>();
        /// <summary>
        /// Subscribing the same observer again adds no second entry but still returns a new
        /// Unsubscriber; disposing any of them removes the single entry.
        /// </summary>
        public IDisposable Subscribe(IObserver<ValoresEstablecidos> toObservadorValoresDefecto)
        {
            if (!_ObserversValoresDefecto.Contains(toObservadorValoresDefecto))
            {
                _ObserversValoresDefecto.Add(toObservadorValoresDefecto);
            }
            return new Unsubscriber(_ObserversValoresDefecto, toObservadorValoresDefecto);
        }

        public void NotificacionValores(ValoresEstablecidos? toValores)
        {
            // This loop walks a copy of the list, so an observer may unsubscribe from inside OnNext
            // or OnError.
            foreach (var observer in _ObserversValoresDefecto.ToArray())
            {
                // A null argument becomes an OnError carrying ValoresEstablecidosUnknownException
                // for each observer, in place of a value.
                if (!toValores.HasValue)
                {
                    observer.OnError(new ValoresEstablecidosUnknownException());
                }
                else
                {
                    observer.OnNext((ValoresEstablecidos)toValores);
                }

            }
        }

        /// <summary>
        /// Membership is checked again before each OnCompleted because an earlier observer may
        /// unsubscribe another during its own OnCompleted. The list is then cleared, so later
        /// notifications reach no one until new subscriptions arrive.
        /// </summary>
        public void NotificacionValoresCompletada()
        {
            foreach (IObserver<ValoresEstablecidos> lObserver in _ObserversValoresDefecto.ToArray())
                if (_ObserversValoresDefecto.Contains(lObserver))
                    lObserver.OnCompleted();

            _ObserversValoresDefecto.Clear();
        }

        private class Unsubscriber : IDisposable
        {
            private List<IObserver<ValoresEstablecidos>> _observers;
            private IObserver<ValoresEstablecidos> _observer;

            public Unsubscriber(List<IObserver<ValoresEstablecidos>> observers, IObserver<ValoresEstablecidos> observer)
            {
                this._observers = observers;
                this._observer = observer;
            }

            public void Dispose()
            {
                if (_observer != null && _observers.Contains(_observer))
                    _observers.Remove(_observer);
            }
        }
    }
    /// <summary>
    /// Keeps a copy of the given dictionary: ToDictionary builds a new dictionary with the same
    /// keys and value references, so later adds or removals on the caller's dictionary do not show
    /// here. A default instance has a null _Valores.
    /// </summary>
    public struct ValoresEstablecidos
    {
        private Dictionary<string,object> _oValores;
        public Dictionary<string, object> _Valores { get { return _oValores; } }
        
        public ValoresEstablecidos(Dictionary<string, object> tdicValores)
        {
            _oValores = tdicValores.ToDictionary(dicEntry => dicEntry.Key,
                               dicEntry => dicEntry.Value);
        }
    }
    public class ValoresEstablecidosUnknownException : Exception
    {
        public ValoresEstablecidosUnknownException()
        {
        }
    }

    public class NPSSage50: CallaBex.Onboarding.Clases.NPSBase
    {

        public NPSSage50(CallaBex.Onboarding.Interfaces.IOnBoardingController toOnBoardingController):base(toOnBoardingController)
        {
        }


        /// <summary>
        /// Shows the NPS form modally and disposes it when the dialog closes.
        /// </summary>
        public override void _Show()
        {
            using (formul.Forms.frmNPS loForm = new formul.Forms.frmNPS())
            {
                loForm._ShowDialog();
            }
        }
    }

    public class GruposEmpFuncs : IGruposEmpFuncs
    {
        /// <summary>
        /// Group codes loaded once by oGrupos and reused for the life of the instance.
        /// </summary>
        private List<string> loGrupos;

        /// <summary>
        /// Takes characters 4 to 7 of the current common database name, which Update compares with
        /// group codes; for example COMU0001 gives 0001. A name shorter than eight characters makes
        /// Substring throw.
        /// </summary>
        private string _cGrupoEmpresaActual => DB.DbComunes.Substring(4, 4);

        private List<string> oGrupos
        {
            get
            {
                // On first use, loads all groups for the current group's main code, keeps only the
                // CODIGO column as strings, and disposes the table.
                if (loGrupos == null)
                {
                    DataTable lTbGrupos = new DataTable();
                    GrupoEmpresa loGrupoActual = new GrupoEmpresa(GrupoEmpresa._CodigoGrupoActual());
                    lTbGrupos = brinoria.db.GrupoempTools.ObtenerTodosLosGrupos(loGrupoActual._CodPripal.Trim());
                    loGrupos = lTbGrupos.AsEnumerable().Select(loGrupo => Convert.ToString(loGrupo["CODIGO"])).ToList();
                    FUNCTIONS._DisposeDatatable(ref lTbGrupos);
                }

                return loGrupos;
            }
        }

        /// <summary>
        /// Maps an upper-case user name to the common databases that user has; _UpdateGrupos fills
        /// it and ExistUsuariosGrupos reads it.
        /// </summary>
        private Dictionary<string, List<string>> _dicUsersGroup = new Dictionary<string, List<string>>();
        private List<string> _UsuariosGrupo = new List<string>();
        private string _Usuario = "";

        private IGruposEmpDA _gruposEmpDA;

        public GruposEmpFuncs() : this(new brinoria.ewbase.DataAccess.GruposEmpDA())
        {
        }

        public GruposEmpFuncs(IGruposEmpDA gruposEmpDA)
        {
            _gruposEmpDA = gruposEmpDA ?? throw new ArgumentNullException(nameof(gruposEmpDA));
        }

        /// <summary>
        /// Takes the user from the argument or from the wc_usuario global. It reloads the
        /// user-to-database map only when that user is not yet mapped to the current common
        /// database, then sends the statement to the other groups.
        /// </summary>
        public void _UpdateGrupos(string tcSql, List<DB.QueryParams> parametros, string tcUsuario = "")
        {
            _Usuario = !string.IsNullOrWhiteSpace(tcUsuario) ? tcUsuario : Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario"));
            if (!ExistUsuariosGrupos(DB.DbComunes))
            {
                _dicUsersGroup = brinoria.usuario.Usuario._This._GetAllUsuariosGruposEmp(oGrupos);
            }
            this.Update(tcSql, parametros);
            
        }

        private void Update(string tcSql, List<DB.QueryParams> parametros)
        {
            List<string> listSql = new List<string>();
            string lcDatabaseGroup = string.Empty;
            string lcNewSql = string.Empty;
            // a continuación, cogemos solo los grupos que son distintos del  actual
            // y cuyos comunes existen. El resto de grupos y comunes los descartamos
            var lDistinct = oGrupos
                .AsEnumerable()
                .Where(c => c != _cGrupoEmpresaActual && ExistUsuariosGrupos("COMU" + c)).ToList();
            // Nothing runs when no other group's common database is listed for the user.
            if (lDistinct.Count == 0)
            {
                return;
            }
            // ahora procesamos los grupos para hacer la actualización
            foreach (var lcGrupoActual in lDistinct)
            {
                // cadena para la base de datos del grupo actual
                lcDatabaseGroup = "COMU" + lcGrupoActual.TrimEnd();
                // cadena sql reemplazada para la base de datos actual
                lcNewSql = tcSql.Replace("[" + DB.DbComunes.ToLower().Trim() + "].dbo", "[" + lcDatabaseGroup.ToLower().Trim() + "].dbo");
                // guardamos cada cadena sql en una lista
                listSql.Add(lcNewSql);
            }

            if (listSql.Count > 0) // si tenemos alguno
            {
                // lanzamos la tarea de actualización
                var lTarea = new System.Threading.Tasks.Task(() => { EjecutarSql(listSql, parametros); });
                // The task is started and not awaited, so the caller goes on while the statements
                // run, and failures are only logged.
                lTarea.Start();
            }
        }

        private void EjecutarSql(List<string> lista, List<DB.QueryParams> parametros)
        {
            foreach (var item in lista)
            {
                // Every statement gets the same parameter list; a failed statement is logged and
                // the rest still run.
                if (!DB.SQLExecParams(item.ToString(), parametros))
                {
                    DB.Registrar_Error(new Exception("Error al actualizar las noticias " + DB.Error_Message));
                }
            }
        }

        private bool ExistUsuariosGrupos(string tcComunes)
        {
            bool lbExist = false;

            if (_dicUsersGroup != null)
            {
                // True only when the map has an entry for the upper-cased current user whose list
                // holds this exact database name; an empty map gives false.
                lbExist = _dicUsersGroup.AsEnumerable().Where(x => x.Key == _Usuario.ToUpper() && x.Value.Contains(tcComunes)).ToList().Count > 0;
            }
            
            return lbExist;
        }

        public bool EsGrupoDemo(string tcCodigoGrupo)
        {
            var llGrupoDemo = false;
            DataTable lDTGrupos = new DataTable();

            lDTGrupos = _gruposEmpDA.GrupoDemo(tcCodigoGrupo);
            if (lDTGrupos != null && lDTGrupos.Rows.Count > 0)
            {
                // A group counts as demo only when the first row's valor, trimmed, equals .T.; no
                // table or no rows gives false.
                llGrupoDemo = Convert.ToString(lDTGrupos.Rows[0]["valor"]).Trim() == ".T.";
            }
            FUNCTIONS._DisposeDatatable(lDTGrupos);

            return llGrupoDemo;
        }
    }
}
