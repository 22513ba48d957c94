using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.objetos;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Extiende un registro de fcCERTLOG para mostrar información de forma más fácil
    /// </summary>
    public class RegistroCertificacion
    {
        /// <summary>
        /// Valor de la columna fecha
        /// </summary>
        public DateTime _Fecha { get; set; }
        /// <summary>
        /// Se corresponde con el código del tipo de registro. El código numérico se corresponde con un valor del enum TipoRegistroCertif
        /// Valor de la columna tipo
        /// </summary>
        public int _Tipo { get; set; }
        /// <summary>
        /// Suministra la descripción del _Tipo
        /// Si el código numérico no existe se suministra "Operación no definida"
        /// </summary>
        public string _DefinicionTipo { get; set; }
        /// <summary>
        /// Suministra una explicación textual sobre la operación realizada: error, situación de fichero, etc
        /// Valor de la columna motivo
        /// </summary>
        public string _Motivo { get; set; }
        /// <summary>
        /// Se obtiene del Enum del cual proceda el valor de _Tipo y se indica si este campo requiere atención por algún motivo.
        /// </summary>
        public bool _Aviso { get; set; }
        /// <summary>
        /// Usuario que ha realziado la operación
        /// Valor de la columna usuario
        /// </summary>
        public string _Usuario { get; set; }
        /// <summary>
        /// Respuesta enviada por la AEAT
        /// Valor de la columna xmlresp
        /// </summary>
        public string _XMLResp { get; set; }

        /// <summary>
        /// Lista de tipos de registro que producen un aviso
        /// </summary>
        private List<TipoRegistroCertif> _lstRegAvisos = new List<TipoRegistroCertif> { TipoRegistroCertif.CertificadoFicheroNoEncontrado,TipoRegistroCertif.AnulacionNoEnviadaFicheroAnulacionNoEncontrado };

        /// <summary>
        /// Inicializa un registro de extensión a partir de los datos obtenidos de fcCERTLOG
        /// </summary>
        /// <param name="tdrRegistro"></param>
        public RegistroCertificacion(DataRow tdrRegistro)
        {
            // The columns "fecha", "tipo", "motivo" and "xmlresp" must exist in the row. "usuario"
            // is optional.
            _Fecha = Convert.ToDateTime(tdrRegistro["fecha"]);
            // Converted to a short, so a value outside Int16 range throws.
            _Tipo = Convert.ToInt16(tdrRegistro["tipo"]);
            // Unknown codes get a fixed description and leave _Aviso false.
            if (Enum.IsDefined(typeof(TipoRegistroCertif), _Tipo))
            {
                TipoRegistroCertif loTipoRegistro = (TipoRegistroCertif)_Tipo;
                _DefinicionTipo = loTipoRegistro.__GetDescription();
                // Only the two "file not found" record types raise a warning.
                _Aviso = _lstRegAvisos.Contains((TipoRegistroCertif)_Tipo);
            }
            else
            {
                _DefinicionTipo = "Operación no definida";
            }
            _Motivo = Convert.ToString(tdrRegistro["motivo"]);

            // When the "usuario" column is absent, _Usuario stays null.
            if (tdrRegistro.Table.Columns.Contains("usuario"))
            {
                _Usuario = Convert.ToString(tdrRegistro["usuario"]).Trim();
            }
            // A DBNull value becomes an empty string here through Convert.ToString.
            _XMLResp = Convert.ToString(tdrRegistro["xmlresp"]).Trim();
        }
    }
}
