/*
 * Carries the settings of one communication run as public mutable fields: configuration ids,
 * paths, a date range, backup and notification options, branch lists and a central flag.
 */
#region USING

using System;
using System.Collections.Generic;

#endregion USING

namespace gardenix.offline.Negocio.Clases
{
    public struct OfflineDatosComunicaciones
    {
        public string _Log_ComoffID;
        public int _IdConf;
        public string _MultConf;
        public string _Usuario;
        public string _Sucursal;
        public string _BdOffline;
        public string _PathFolderInicial;
        public string _IniServidor;
        public bool _EnvioArticulos;
        public DateTime _FechaConf;
        public DateTime _FechaInicial;
        public DateTime _FechaFinal;
        public bool _Backup;
        public string _BackupPath;
        public int _BackupNumArchivos;
        public bool _NotificacionRecepcion;
        public string _EmailNotificacionRecepcion;
        public bool _NotificacionEnvio;
        public string _EmailNotificacionEnvio;
        /// <summary>
        /// List&lt;string&gt; is a reference type, so copies of this struct share the same
        /// _Almacenes, _Series and _Cajas lists. A default-constructed value holds null in each of
        /// them.
        /// </summary>
        public List<string> _Almacenes;
        public List<string> _Series;
        public List<string> _Cajas;
        public bool _IsCentral;
        public int _TipoCom;
        public int _UltimoLog;
        public bool _Delete_Mantes;
        public bool _Delete_Documentos;
    }
}
