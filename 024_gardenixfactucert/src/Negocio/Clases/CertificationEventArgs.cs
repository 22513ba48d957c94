/*
 * Three argument types carry the results of certification sends: a summary of a batch send as
 * lists of document identifiers plus a cancel flag, a single document's file problem with its
 * message and severity, and a notice that the service could not be reached. Each one takes its
 * values in the constructor and exposes them through get-only properties, so a handler cannot
 * change what the sender set.
 */
using System;
using System.Collections.Generic;
using brinoria.enumerations;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Evento de envío masivo finalizado de documentos certificados.
    /// </summary>
    public class MassiveSendEndedEventArgs : EventArgs
    {
        public List<string> Completados { get; } = new List<string>();
        public List<string> Correctos { get; } = new List<string>();
        public List<string> Fallidos { get; } = new List<string>();
        public List<string> Pendientes { get; } = new List<string>();
        public List<string> Rechazados { get; } = new List<string>();
        public bool SeHaCancelado { get; }

        /// <summary>
        /// The property initializers first create empty lists, and the constructor then replaces
        /// each one with a new copy of the matching argument. Later changes to the caller's lists
        /// therefore do not reach the event. A null list makes the List constructor throw
        /// ArgumentNullException. SeHaCancelado stays false unless isCanceled is passed.
        /// </summary>
        public MassiveSendEndedEventArgs(List<string> listaCompletados, List<string> listaCorrectos, List<string> listaFallidos, List<string> listaPendientes, List<string> listaRechazados, bool isCanceled = false)
        {
            this.Completados = new List<string>(listaCompletados);
            this.Correctos = new List<string>(listaCorrectos);
            this.Fallidos = new List<string>(listaFallidos);
            this.Pendientes = new List<string>(listaPendientes);
            this.Rechazados = new List<string>(listaRechazados);
            this.SeHaCancelado = isCanceled;
        }
    }

    /// <summary>
    /// Evento lanzado al producirse alguna de las dos situaciones siguientes:
    /// 1) Requerido el fichero de envío certificado no existe.
    /// 2) Rechazo del fichero en la agencia.
    /// </summary>
    public class CerticationFileEventArgs : EventArgs
    {
        public string Documento { get; }

        /// <summary>
        /// Ruta del fichero en cuestión.
        /// </summary>
        public string Fichero { get; }
        
        public string Mensaje { get; }
        public TipoMensaje Severidad { get; }

        /// <summary>
        /// Values are stored as given, with no null or format checks, so Fichero holds the path
        /// received in the file parameter.
        /// </summary>
        public CerticationFileEventArgs(string documento, string file, string msg, TipoMensaje severidad)
        {
            this.Documento = documento;
            this.Fichero = file;
            this.Mensaje = msg;
            this.Severidad = severidad;
        }
    }

    public class ServiceUnavailableEventArgs
    {
        public string Mensaje { get; }
        public TipoMensaje Severidad { get; }

        public ServiceUnavailableEventArgs(string msg, TipoMensaje severidad)
        {
            Mensaje = msg;
            Severidad = severidad;
        }
    }
}
