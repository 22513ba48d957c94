/*
 * Holds one user's record for a news node (the date it was seen and the like and dislike flags)
 * and converts lists of these records to and from JSON with JavaScriptSerializer. Both conversions
 * pass their result back through a ref parameter. A failure in either direction is written to the
 * installer log file and reported as a false return.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace Instalador.Clases
{
    /// <summary>
    /// Clase para serializar y deserializar el historial de usuario respecto a las noticias y artículos.
    /// </summary>
    [Serializable]
    public class NoticiasUsrHelp
    {
        private int _nIdNodo;
        private DateTime? _dFechaVisto;
        private bool _lLike;
        private bool _lDislike;
        /// <summary>
        /// JavaScriptSerializer reads and writes these public properties, so their names are the
        /// JSON keys; renaming one means text stored earlier no longer maps onto it.
        /// </summary>
        public int _IdNodo { get { return _nIdNodo; } set { _nIdNodo = value; } }
        public DateTime? _FechaVisto { get { return _dFechaVisto; } set { _dFechaVisto = value; } }
        public bool _Like { get { return _lLike; } set { _lLike = value; } }
        public bool _Dislike { get { return _lDislike; } set { _lDislike = value; } }


        /// <summary>
        /// Deserialization needs this parameterless constructor to create each element of the list.
        /// </summary>
        public NoticiasUsrHelp()
        {

        }

        public NoticiasUsrHelp(int tnId, DateTime? tdFechaVisto)
        {
            _IdNodo = tnId;
            _FechaVisto = tdFechaVisto;
        }
        public NoticiasUsrHelp(int tnId, DateTime? tdFechaVisto, bool tlLike, bool tlDislike)
        {
            _IdNodo = tnId;
            _FechaVisto = tdFechaVisto;
            _Like = tlLike;
            _Dislike = tlDislike;
        }

        /// <summary>
        /// The caller's list is replaced only on success; on an exception the assignment never
        /// happens, so the reference stays as it was and false is returned.
        /// </summary>
        public bool _Deserializar(string noticias, ref List<NoticiasUsrHelp> list)
        {
            bool lResult = true;
            try
            {
                list = new JavaScriptSerializer().Deserialize<List<NoticiasUsrHelp>>(noticias);
            }
            catch (Exception ex)
            {
                Functions._SaveLog(Params._LogFile, "Error deserializando noticias: " + ex.Message, false, true);
                lResult = false;
            }
            return lResult;
        }
        public bool _Serializar(List<NoticiasUsrHelp> list, ref string noticias)
        {
            bool lResult = true;
            try
            {
                noticias = new JavaScriptSerializer().Serialize(list);
            }
            catch (Exception ex)
            {
                Functions._SaveLog(Params._LogFile, "Error serializando noticias: " + ex.Message, false, true);
                lResult = false;
            }
            return lResult;
        }

    }
}
