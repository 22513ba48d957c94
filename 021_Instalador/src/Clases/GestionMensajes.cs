/*
 * Keeps one process-wide list of timestamped messages, created on first access, which can be
 * searched for timeout errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Instalador.Clases
{
    public static class GestionMensajes
    {
        private static List<Mensaje> _listMensajes = null;

        public static List<Mensaje> _ListaMensajes
        {
            get
            {
                if (_listMensajes == null)
                {
                    _listMensajes = new List<Mensaje>();
                }

                return _listMensajes;
            }
        }

        public static void _AddMensaje(DateTime tdFecha, string tcTexto, eTiposAviso toTipo)
        {
            // Messages of type SinAviso are dropped.
            if (toTipo != eTiposAviso.SinAviso) _ListaMensajes.Add(new Mensaje(tdFecha, tcTexto, toTipo));
        }

        public static bool _ExisteMensaje(string tcTipo, ref Mensaje toMensaje)
        {

            // Only "timeout" is recognised, in any letter case, matching English or Spanish
            // timeout text. The first match goes into toMensaje, which becomes null when none is
            // found and stays unchanged for other types.
            if (tcTipo.ToLower() == "timeout")
            {
                toMensaje = _ListaMensajes.AsEnumerable().Where(x => x._TipoMensaje != eTiposAviso.SinAviso && (x._Texto.ToLower().Contains("execution timeout expired") || x._Texto.ToLower().Contains("el tiempo de espera de ejecuci"))).FirstOrDefault();
                if (toMensaje != null)
                {
                    return true;
                }


            }

            return false;

        }

        public static void _ClearMensajes() {
            // Does nothing if the list was never created; otherwise a new empty list takes its
            // place.
            if (_listMensajes != null)
            {
                _listMensajes.Clear();
                _listMensajes = new List<Mensaje>();
            }
        }

    }

    public class Mensaje
    {
        /// <summary>
        /// The constructor overwrites the DateTime.Now default of _FechaHora.
        /// </summary>
        public Mensaje(DateTime tdFecha, string tcTexto, eTiposAviso toTipo)
        {
            _FechaHora = tdFecha;
            _Texto = tcTexto;
            _TipoMensaje = toTipo;
        }

        private DateTime _cFechaHora = DateTime.Now;
        private string _cTexto = "";
        private eTiposAviso _oTipoMensaje;

        public DateTime _FechaHora { get => _cFechaHora; set => _cFechaHora = value; }
        public string _Texto { get => _cTexto; set => _cTexto = value; }
        public eTiposAviso _TipoMensaje { get => _oTipoMensaje; set => _oTipoMensaje = value; }
    }
}
