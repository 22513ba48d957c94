/*
 * Abstract base for update release steps that implement ISage50UpdateRelease. Subclasses supply
 * _UpdateRelease, while this class holds the groups to update, the server and terminal paths, a
 * description, a restart flag and a log. Groups are loaded from the database the first time
 * _Grupos is read and the list is empty.
 */
using CallaBex.S50.Update.Classes;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using brinoria.db;

namespace CallaBex.S50.S50Update.Classes
{
    public abstract class Sage50UpdateRelease : ISage50UpdateRelease
    {
        protected Sage50UpdateRelease()
        {
        }
        #region ISage50UpdateRelease Members

        private List<string> _oGrupos = new List<string>();
        private string _cRutaServidor;
        private string _cRutaTerminal;
        private string _cDescripcion;
        private bool _lReiniciar = false;        
        private IUpdateLog _oLog = null;

        /// <summary>
        /// Función a ejecutar cuando se actualiza el release.
        /// </summary>
        public abstract bool _UpdateRelease();

        /// <summary>
        /// Lista de grupos a los que se les tiene que realizar la actualización.
        /// </summary>
        public virtual List<string> _Grupos
        {
            get
            {
                // An empty list triggers a fresh query on every read until one returns groups, so
                // assigning an empty list does not stop the lookup.
                if (_oGrupos.Count == 0)
                {

                    // Takes four characters starting at index 4 of the trimmed DB.DbComunes to
                    // find the main group code, then loads all its groups. A value shorter than
                    // eight characters makes Substring throw.
                    DataTable ldt_Grupos = GrupoempTools.ObtenerTodosLosGrupos(GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4)));
                    // Each row's CODIGO column becomes one string in the list.
                    _oGrupos = ldt_Grupos.AsEnumerable().Select(loGrupo => Convert.ToString(loGrupo["CODIGO"])).ToList();
                }
                return _oGrupos;
            }
            set { _oGrupos = value; }
        }

        public virtual string _RutaServidor
        {
            get
            {
                return _cRutaServidor;
            }
            set
            {
                _cRutaServidor = value;
            }
        }

        public virtual string _RutaTerminal
        {
            get
            {
                return _cRutaTerminal;
            }
            set
            {
                _cRutaTerminal = value;
            }
        }

        public string _Descripcion
        {
            get
            {
                return _cDescripcion;
            }
            set
            {
                _cDescripcion = value;
            }

        }

        public virtual bool _Reiniciar
        {
            get
            {
                return _lReiniciar;
            }
            set
            {
                _lReiniciar = value;
            }

        }

        /// <summary>
        /// No default log is created: _Log stays null until it is assigned, so a subclass that
        /// writes to it earlier gets a NullReferenceException.
        /// </summary>
        public virtual IUpdateLog _Log
        {
            get
            {
                return _oLog;
            }
            set
            {
                _oLog = value;
            }
        }
        #endregion
    }
}
