using static brinoria.listados.Clases.Listados;
using System;
using System.Collections.Generic;
using brinoria.interficies;
using brinoria.db;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Parámetros para el método AperturaDocSeleccionar.
    /// </summary>
    public class AperturaDocSeleccionarParams : IAperturaDocSeleccionarParams
    {
        /// <summary>
        /// Lista de documentos de apertura a seleccionar con la conversión de clase correspondiente.
        /// </summary>
        public List<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle> _listDetalle { get; set; } 
            = new List<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle>();

        /// <summary>
        /// Fecha de inicio en el período de apertura en uso.
        /// </summary>
        public DateTime _FechaIniPeriodo { get; set; }

        /// <summary>
        /// Fecha final en el período de apertur en uso.
        /// </summary>
        public DateTime _FechaFinPeriodo { get; set; }

        /// <summary>
        /// Flag para saber si la selección se realiza de forma automática colocando dentro de cada tipo de documento una fecha aleatoria en el período de apertura en uso con la fecha de sistema.
        /// </summary>
        public bool _Automatico { get; set; }

        /// <summary>
        /// Lista de documentos de apertura bloqueados no seleccionables.
        /// </summary>
        public List<IAperturaDocSeleccionar> _listDocBloqueados { get; set; } = new List<IAperturaDocSeleccionar>();

        /// <summary>
        /// Lista de mensajes a añadir al log.
        /// </summary>
        public List<string> _listMsgLog { get; set; } = new List<string>();

        public AperturaDocSeleccionarParams() { }

        /// <summary>
        /// Passing null for listDocBloqueados or listMsgLog replaces the empty lists created by the
        /// initializers with null, so callers that omit them get null properties.
        /// </summary>
        public AperturaDocSeleccionarParams(List<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle> listDetalle, DateTime fechaIniPeriodo, 
                            DateTime fechaFinPeriodo, bool automatico = false, List<IAperturaDocSeleccionar> listDocBloqueados = null,
                            List<string> listMsgLog = null)
        {
            _listDetalle = listDetalle;
            _FechaIniPeriodo = fechaIniPeriodo;
            _FechaFinPeriodo = fechaFinPeriodo;
            _Automatico = automatico;
            _listDocBloqueados = listDocBloqueados;
            _listMsgLog = listMsgLog;
        }
    }
}
