/*
 * Holds the settings for an automatic backup as public fields, most with defaults, plus an enum
 * for the cloud mode. The weekday list starts empty and is only filled by _CheckDiasSemana.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase.Clases;

namespace brinoria.ewbase
{
    /// <summary>
    /// Clase de configuracion del Backup Automatico en la nube
    /// </summary>
    public class BackupConfig
    {

        #region campos
        public int _TipoConexion { get; set; }
        public string _Ruta = string.Empty;
        public string _Hora;
        public int _Copias = 1;
        public bool _Reports;
        public bool _Fotos;
        public bool _DocsExp;
        public bool _Efactura;
        public string _Ejercici = string.Empty;
        /// <summary>
        /// Defaults to 1, which matches TipoCloud.Local; the field is an int rather than the enum,
        /// so it is set from the enum's numeric values.
        /// </summary>
        public int _Cloud = 1;
        public bool _EnvioNotificaciones = true;
        public string _EmailTo = string.Empty;
        public string _EmailCc = string.Empty;
        public SmtpConfig _ConfigSmtp = new SmtpConfig();
        public List<bool> _DiasSemana = new List<bool>();

        #endregion

        #region EnumTipoCloud
        public enum TipoCloud
        {
            [Description("Local")]
            Local = 1,
            [Description("Local + Cloud")]
            LocalCloud = 2
        }
        #endregion

        /// <summary>
        /// Fills the weekday list with seven false entries only when it is empty. A list of any
        /// other length, such as three entries, is left as it is, so indexing it by weekday can
        /// still fail.
        /// </summary>
        public void _CheckDiasSemana()
        {
            if (_DiasSemana.Count == 0)
            {
                _DiasSemana = new List<bool> { false, false, false, false, false, false, false };
            }
        }
    }
}
