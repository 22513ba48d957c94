/*
 * Writes incoming news content through the InsertUpdate methods and reports the newest update time
 * among it, and loads news and onboarding categories for a screen from SQL queries. Loaded news
 * are built one per news id, flagged as remembered for the current user on PANTALLA0, then passed
 * through RevisarNoticias. That pass first sets date windows for top-level news, then derives
 * windows for chained news from their parents, then drops or archives news by date, and finally
 * sorts unread news ahead of read ones. Categories are built from root rows, with nodes and their
 * labels read from consecutive rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CallaBex.Onboarding.Interfaces;
using brinoria.db;
using brinoria.functions;

namespace CallaBex.Onboarding.Clases{
    public partial class OnBoardingControllerSage50 : OnBoardingController
    {
        #region NOTICIAS

        /// <summary>
        /// Persists each of the four lists and returns, through tdFecha, the latest _FechaUpdate
        /// across all of them, or null when every list is empty. For example, if the news peak at
        /// day 10 and the guide steps at day 12, tdFecha ends as day 12.
        /// </summary>
        private void InformacionNoticias(ref Dictionary<TipoInformacion, object> tdicInf, ref DateTime? tdFecha)
        {
            // Reset first so that a value passed in by the caller never survives into the result.
            tdFecha = null;
            // A missing key yields an empty list, but a present key must hold a List of exactly
            // this interface type, or the cast throws.
            List<INoticia> ltsNoticias = tdicInf.ContainsKey(TipoInformacion.Noticia) ? (List<INoticia>)tdicInf[TipoInformacion.Noticia] : new List<INoticia>();
            List<INoticiaCategoria> ltsNoticiaCategorias = tdicInf.ContainsKey(TipoInformacion.NoticiaCategoria) ? (List<INoticiaCategoria>)tdicInf[TipoInformacion.NoticiaCategoria] : new List<INoticiaCategoria>();
            List<INoticiaGuia> ltsNoticiaGuias = tdicInf.ContainsKey(TipoInformacion.NoticiaGuia) ? (List<INoticiaGuia>)tdicInf[TipoInformacion.NoticiaGuia] : new List<INoticiaGuia>();
            List<INoticiaGuiaPasos> ltsNoticiaGuiaPasos = tdicInf.ContainsKey(TipoInformacion.NoticiaGuiaPasos) ? (List<INoticiaGuiaPasos>)tdicInf[TipoInformacion.NoticiaGuiaPasos] : new List<INoticiaGuiaPasos>();

            // Saves happen before the date scan, so a failing save leaves tdFecha unset.
            ltsNoticias.ForEach(delegate (INoticia noticia)
            {
                InsertUpdateNoticia(noticia, false);
            });

            ltsNoticiaCategorias.ForEach(delegate (INoticiaCategoria catnot)
            {
                InsertUpdateCategoriaNoticia(catnot);
            });

            ltsNoticiaGuias.ForEach(delegate (INoticiaGuia guia)
            {
                InsertUpdateGuia(guia);
            });

            ltsNoticiaGuiaPasos.ForEach(delegate (INoticiaGuiaPasos guiapaso)
            {
                InsertUpdateGuiaPasos(guiapaso);
            });

            if (ltsNoticias.Count() > 0 || ltsNoticiaCategorias.Count() > 0 || ltsNoticiaGuias.Count() > 0 || ltsNoticiaGuiaPasos.Count() > 0)
            {
                if (ltsNoticias.Count > 0)
                {
                    // Each list can only raise tdFecha, so after the four blocks it holds the
                    // overall maximum.
                    if (!tdFecha.HasValue || (tdFecha < Convert.ToDateTime(ltsNoticias.Max(lin => lin._FechaUpdate))))
                    {
                        tdFecha = Convert.ToDateTime(ltsNoticias.Max(lin => lin._FechaUpdate));
                    }
                }

                if (ltsNoticiaCategorias.Count > 0)
                {
                    if (!tdFecha.HasValue || (tdFecha < Convert.ToDateTime(ltsNoticiaCategorias.Max(lin => lin._FechaUpdate))))
                    {
                        tdFecha = Convert.ToDateTime(ltsNoticiaCategorias.Max(lin => lin._FechaUpdate));
                    }
                }

                if (ltsNoticiaGuias.Count > 0)
                {
                    if (!tdFecha.HasValue || (tdFecha < Convert.ToDateTime(ltsNoticiaGuias.Max(lin => lin._FechaUpdate))))
                    {
                        tdFecha = Convert.ToDateTime(ltsNoticiaGuias.Max(lin => lin._FechaUpdate));
                    }
                }

                if (ltsNoticiaGuiaPasos.Count > 0)
                {
                    if (!tdFecha.HasValue || (tdFecha < Convert.ToDateTime(ltsNoticiaGuiaPasos.Max(lin => lin._FechaUpdate))))
                    {
                        tdFecha = Convert.ToDateTime(ltsNoticiaGuiaPasos.Max(lin => lin._FechaUpdate));
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the query fails or finds no rows, since RevisarNoticias does
        /// nothing for an empty list.
        /// </summary>
        private List<INoticia> LoadNoticias(string tcPantallaNoticias)
        {
            List<INoticia> ltsNoticias = new List<INoticia>();
            DataTable dtbNoticias = new DataTable();

            bool res = brinoria.db.DB.SQLExec(this.ConsultaNoticias(tcPantallaNoticias), ref dtbNoticias);
            if (res)
            {
                if (dtbNoticias.Rows.Count > 0)
                {
                    // Rows are grouped by noti_id because a single news item can span several
                    // rows, and LoadNoticia rebuilds it from the full table.
                    var idNoticias = from noticias in dtbNoticias.AsEnumerable() group noticias by noticias.Field<int>("noti_id") into g select new { idnoticia = g.Key };

                    // Fetched once for the whole loop rather than once per news item.
                    List<int> noticiasRemember = NoticiasRememberPantalla0(tcPantallaNoticias);

                    foreach (var pppCodigo in idNoticias)
                    {
                        INoticia lotNoticia = LoadNoticia(pppCodigo.idnoticia, dtbNoticias);
                        if (lotNoticia != null)
                        {
                            // A news item counts as remembered only when its id appears in the
                            // user's remember list, so every item is false off PANTALLA0.
                            lotNoticia._Remember = ((noticiasRemember != null) && (noticiasRemember.Count > 0)) && noticiasRemember.Contains(pppCodigo.idnoticia);
                            ltsNoticias.Add(lotNoticia);
                        }
                    }
                }
            }

            dtbNoticias.Clear();
            dtbNoticias = null;

            // Dates and ordering are settled here, so callers always receive news that have
            // already been revised and sorted.
            RevisarNoticias(ref ltsNoticias);

            return ltsNoticias;
        }

        /// <summary>
        /// Returns the distinct news ids the current _Usuario stored in USRNOTREM, and an empty
        /// list for any screen other than PANTALLA0 or when the query fails.
        /// </summary>
        private List<int> NoticiasRememberPantalla0(string tcPantallaNoticias)
        {
            List<int> lstNoticaRemember = new List<int>();

            if (tcPantallaNoticias == "PANTALLA0")
            {
                DataTable ldtRemember = new DataTable();
                var parameters = new List<brinoria.db.DB.QueryParams>
                {
                    new brinoria.db.DB.QueryParams("@usuario", _Usuario,SqlDbType.Char)
                };
                // The user is bound as a parameter, while the table name is built by SQLDatabase
                // and concatenated into the text.
                string notaRemember = "Select usuario, idnoticia \r\n" +
                                      "                                  From " + brinoria.db.DB.SQLDatabase("COMUNES", "USRNOTREM") + "\r\n" +
                                      "                                  Where usuario = @usuario";
                bool leStatus = DB.SQLExecParams(notaRemember, ref ldtRemember, parameters);
                if (leStatus && (ldtRemember != null) && ldtRemember.Rows.Count > 0)
                {
                    // Grouping by idnoticia removes duplicate rows for the same id.
                    lstNoticaRemember = ldtRemember.AsEnumerable()
                                                   .GroupBy(noticias => noticias.Field<int>("idnoticia"))
                                                   .Select(grp => grp.Key)
                                                   .ToList();
                }

                FUNCTIONS._DisposeDatatable(ref ldtRemember);
            }
        

            return lstNoticaRemember;
        }

        /// <summary>
        /// The order matters: top-level news must have their windows before chained news read them,
        /// archiving must see the final windows, and sorting comes last.
        /// </summary>
        private void RevisarNoticias(ref List<INoticia> tlstNoticias)
        {
            if (tlstNoticias.Count > 0)
            {
                RevisarNoticiasIndividuales(ref tlstNoticias);
                RevisarNoticiasEncadenadas(ref tlstNoticias);
                RevisarNoticiasArchivar(ref tlstNoticias);

                OrdernarNoticias(ref tlstNoticias);
            }
        }

        /// <summary>
        /// Each OrderByDescending re-sorts the whole sequence stably, so the last key applied is
        /// the primary one. Unread news therefore sort by _Version, then _Fecha, then _Nueva, then
        /// _Id, all descending, and read news by _Version, _Fecha and _Id.
        /// </summary>
        private void OrdernarNoticias(ref List<INoticia> tlstNoticias)
        {
            var noticiasNoLeidas = tlstNoticias.Where(n => !n._FechaLeida.HasValue)
                                               .OrderByDescending(n => n._Id)
                                               .OrderByDescending(n => n._Nueva)
                                               .OrderByDescending(n => n._Fecha)
                                               .OrderByDescending(n => n._Version)
                                               .ToList();

            var noticiasLeidas = tlstNoticias.Where(n => n._FechaLeida.HasValue)
                                             .OrderByDescending(n => n._Id)
                                             .OrderByDescending(n => n._Fecha)
                                             .OrderByDescending(n => n._Version)
                                             .ToList();

            // Every unread news item comes before every read one.
            tlstNoticias = noticiasNoLeidas.Concat(noticiasLeidas).ToList();

            noticiasNoLeidas?.Clear();
            noticiasLeidas?.Clear();

            noticiasNoLeidas = null;
            noticiasLeidas = null;
        }

        /// <summary>
        /// Handles only news with _NoticiaIdParent equal to 0 and saves each of them.
        /// </summary>
        private void RevisarNoticiasIndividuales(ref List<INoticia> tlstNoticias)
        {
            if (tlstNoticias.Count > 0)
            {
                // A top-level news item with no start date starts today.
                List<INoticia> lstNotNuevas = tlstNoticias.Where(n => !n._FechaMin.HasValue && n._NoticiaIdParent == 0).ToList();

                lstNotNuevas.ForEach(delegate (INoticia n)
                {
                    n._FechaMin = DateTime.Now;
                });

                lstNotNuevas.Clear();

                //Actualiza la fecha máxima de las noticias nuevas
                foreach (INoticia loNot in tlstNoticias.Where(n => n._NoticiaIdParent == 0).ToList())
                {
                    // _Fecha mirrors the start date, so the later sort by _Fecha follows the
                    // window start.
                    loNot._Fecha = loNot._FechaMin;
                    // A zero _NoticiaDiasValidez leaves the window open-ended. With a start on day
                    // 1 and 30 days of validity, _FechaMax becomes day 31.
                    if (!loNot._FechaMax.HasValue && (loNot._NoticiaDiasValidez != 0))
                    {
                        loNot._FechaMax = Convert.ToDateTime(loNot._FechaMin).AddDays(loNot._NoticiaDiasValidez);
                    }

                    InsertUpdateNoticia(loNot, true);
                }
            }
        }

        /// <summary>
        /// A chained news item's window follows its parent's, and a parent with no end date is
        /// closed the day before the child starts.
        /// </summary>
        private void RevisarNoticiasEncadenadas(ref List<INoticia> tlstNoticias)
        {
            if (tlstNoticias.Count > 0)
            {
                // Entries are processed in list order, so a child whose parent is itself chained
                // sees that parent's derived dates only if the parent came earlier in the list.
                List<INoticia> lstNotEncad = tlstNoticias.Where(n => n._NoticiaIdParent != 0).ToList();

                //Asigna la fecha mínima a las noticias encadenadas 
                foreach (INoticia loNot in lstNotEncad)
                {
                    INoticia lotNotPadre = tlstNoticias.Where(n => n._Id == loNot._NoticiaIdParent).FirstOrDefault();
                    // A child whose parent is not in the list keeps its dates but is still saved
                    // below.
                    if (lotNotPadre != null)
                    {
                        // The child starts the day after the parent ends, or on the parent's start
                        // when the parent has no end. With the parent ending on day 31 and
                        // _NoticiaDiasAnterior set to -5, the child starts on day 27; with 10 days
                        // of validity it ends on day 37.
                        loNot._FechaMin = !lotNotPadre._FechaMax.HasValue ? lotNotPadre._FechaMin : Convert.ToDateTime(lotNotPadre._FechaMax).AddDays(1);
                        if (loNot._NoticiaDiasAnterior != 0)
                        {
                            loNot._FechaMin = Convert.ToDateTime(loNot._FechaMin).AddDays(loNot._NoticiaDiasAnterior);
                        }

                        if (!loNot._FechaMax.HasValue)
                        {
                            if (loNot._NoticiaDiasValidez != 0)
                            {
                                loNot._FechaMax = Convert.ToDateTime(loNot._FechaMin).AddDays(loNot._NoticiaDiasValidez);
                            }
                        }

                        // Closing the parent on the day before the child starts keeps the two
                        // windows from overlapping.
                        if (!lotNotPadre._FechaMax.HasValue)
                        {
                            if (loNot._FechaMin.HasValue)
                            {
                                lotNotPadre._FechaMax = Convert.ToDateTime(loNot._FechaMin).AddDays(-1);
                            }
                        }

                        loNot._Fecha = loNot._FechaMin;
                    }
                }

                lstNotEncad.ForEach(delegate (INoticia noticia)
                {
                    InsertUpdateNoticia(noticia, true);
                });
            }
        }

        /// <summary>
        /// Changes only the in-memory list and flags; nothing is saved here.
        /// </summary>
        private void RevisarNoticiasArchivar(ref List<INoticia> tlstNoticias)
        {
            if (tlstNoticias.Count > 0)
            {
                // News that start after today are removed. Convert.ToDateTime turns a null
                // _FechaMin into DateTime.MinValue, so such news are never treated as future.
                List<INoticia> lstNotFuturas = tlstNoticias.Where(n => Convert.ToDateTime(n._FechaMin).Date > DateTime.Now.Date).ToList();
                if ((lstNotFuturas != null) && lstNotFuturas.Count > 0)
                {
                    foreach (INoticia loNot in lstNotFuturas)
                    {
                        tlstNoticias.Remove(loNot);
                    }
                }

                // Of the news left, unread ones whose end date is before today are selected, and a
                // null _FechaMax never matches.
                List<INoticia> lstNotAntiguas = tlstNoticias.Where(n => (n._FechaLeida == null) && 
                                                                        (((n._FechaMin != null) && (DateTime.Now.Date < Convert.ToDateTime(n._FechaMin).Date)) ||
                                                                        ((n._FechaMax != null) && (Convert.ToDateTime(n._FechaMax).Date < DateTime.Now.Date)))).ToList();
                //Marcar todas como leídas
                if ((lstNotAntiguas != null) && lstNotAntiguas.Count > 0)
                {
                    // Expired news are stamped as read now and archived, which also moves them
                    // into the read group when the list is sorted.
                    lstNotAntiguas.ForEach(delegate (INoticia n)
                    {
                        n._FechaLeida = DateTime.Now;
                    });

                    lstNotAntiguas.ForEach(delegate (INoticia n)
                    {
                        n._Archivada = true;
                    });
                }

                lstNotAntiguas.Clear();

                lstNotAntiguas = null;
            }
        }

        /// <summary>
        /// Returns an empty list when the query fails or finds no rows.
        /// </summary>
        private List<ICategoria> LoadCategorias(string tcPantalla)
        {
            List<ICategoria> ltsCategoria = new List<ICategoria>();
            DataTable dtbCategorias = new DataTable();

            bool res = brinoria.db.DB.SQLExec(this.ConsultaOnBoarding(tcPantalla), ref dtbCategorias);
            if (res)
            {
                if (dtbCategorias.Rows.Count > 0)
                {
                    // Runs only when the query returned rows.
                    this.ConsultarVersiones();

                    // Only root rows (idnodopadre 0) are used. The later OrderBy on idcat becomes
                    // the primary key, so categories come out in ascending idcat order, with
                    // orden_cat only breaking ties.
                    var results = from CodCategoria in dtbCategorias.AsEnumerable().Where(CodCategoria => CodCategoria.Field<Int32>("idnodopadre") == 0).OrderBy(CodCategoria => CodCategoria.Field<Int32>("orden_cat")).OrderBy(CodCategoria => CodCategoria.Field<Int32>("idcat")) group CodCategoria by CodCategoria.Field<Int32>("idcat") into g select new { CodCategoria = g.Key };

                    foreach (var pppCodigo in results)
                    {
                        ICategoria lotCategoria = LoadCategoria(pppCodigo.CodCategoria, dtbCategorias);
                        if (lotCategoria != null)
                        {
                            ltsCategoria.Add(lotCategoria);
                        }
                    }
                }
            }

            dtbCategorias = null;

            return ltsCategoria;
        }

        /// <summary>
        /// Builds one category from its root rows, ordered by orden. Each row carries one node and
        /// may carry one label, and a node's rows must be adjacent for its labels to group
        /// together.
        /// </summary>
        private ICategoria LoadCategoria(int tnCodCategoria, DataTable tdtInf)
        {
            DataTable ltbNodo = new DataTable();
            ltbNodo = tdtInf.AsEnumerable().Where(dr => dr.Field<Int32>("idcat") == tnCodCategoria && dr.Field<Int32>("idnodopadre") == 0).OrderBy(dr => dr.Field<Int32>("orden")).CopyToDataTable();

            if (ltbNodo.Rows.Count == 0)
            {
                ltbNodo.Clear();
                ltbNodo = null;
                return null;
            }

            // Category fields are read from the first row, so they are assumed equal across all of
            // the category's rows.
            ICategoria loCategoria = new Categoria
            {
                _Id = Convert.ToInt32(ltbNodo.Rows[0]["idcat"]),
                _Descripcion = Convert.ToString(ltbNodo.Rows[0]["descrip_cat"]),
                _MaxNodos = Convert.ToInt32(ltbNodo.Rows[0]["maxnodos_cat"]),
                _FechaUpdate = Convert.ToDateTime(ltbNodo.Rows[0]["modified_cat"]),
            };

            // -1 makes the first row always open a node.
            int lnCodNodo = -1;

            foreach (DataRow dr in ltbNodo.Rows)
            {
                //Nodo
                if (lnCodNodo != Convert.ToInt32(dr["idnodo"]))
                {
                    INodo loNodo = LoadNodo(dr, tdtInf);
                    if (loNodo != null)
                    {
                        loCategoria._Nodos.Add(loNodo);
                        lnCodNodo = Convert.ToInt32(dr["idnodo"]);
                    }
                }

                //Etiqueta
                if ((loCategoria._Nodos.Count > 0) && !string.IsNullOrWhiteSpace(dr["descrip_eti"].ToString()))
                {
                    // Labels attach to the most recently added node, and rows with a blank
                    // descrip_eti add none.
                    int nPosNodo = loCategoria._Nodos.Count - 1;
                    IEtiqueta loEtiqueta = LoadEtiqueta(dr);
                    if (loEtiqueta != null)
                    {
                        loCategoria._Nodos[nPosNodo]._ListaEtiquetas.Add(loEtiqueta);
                    }
                }
            }

            ltbNodo.Clear();
            ltbNodo = null;

            return loCategoria;
        }

        #endregion
    }
}
