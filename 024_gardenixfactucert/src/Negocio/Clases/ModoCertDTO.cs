using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Interfaz;
using System;
using TipoDocumento = gardenix.factucert.Negocio.Enums.TipoDocumentoCertificar;

namespace gardenix.factucert.Negocio.Clases
{
    
    public class ModoCertDTO
    {
        #region Propiedades
        public string               _Usuario { get; set; } = string.Empty;
        public string               _Empresa { get; set; } = string.Empty;
        public string               _Ejercicio { get; set; } = string.Empty;
        public string               _Numero { get; set; } = string.Empty;
        public string               _Cliente { get; set; } = string.Empty;
        public string               _NombreCli { get; set; } = string.Empty;
        public string               _Divisa { get; set; } = string.Empty;
        public string               _Detalle { get; set; } = string.Empty;
        public string               _Portes { get; set; } = string.Empty;
        public string               _Firma { get; set; } = string.Empty;        // Huella del último registro enviado
        public string               _Huella { get; set; } = string.Empty;       // Huella a enviar con el registro actual
        public string               _HuellaAnt { get; set; } = string.Empty;    
        public bool                 _ModAnula { get; set; }                     // True-> modificada  False->Anulada
        public int                  _Modificado { get; set; }                   // Número de modificación
        public DateTime             _Fecha { get; set; }                        // Fecha Factura (fecha)
        public decimal              _TotalDoc { get; set; }                     // Importe total del documento original
        public decimal              _TotalDiv { get; set; }                     // Importe total del documento original en divisa
        public string               _HusoHora { get; set; } = string.Empty;     // Huso del documento facturado
        public DateTime?            _Hora { get; set; }                         // Hora del documento original
        public int                  _Sistema { get; set; }                      // Sistema que genera el registro original
        public int                  _Territorio { get; set; }                   // Territorio del cliente en el momento de generar el registro original
        public int                  _TipoCert { get; set; }                     // Tipo de certificación del registro original
        public int                  _Estado { get; set; }                       // Estado de certificación del registro original
        public int                  _Operacion { get; set; }                    // Operación a realizar: 1-Alta; 2-Baja; 3-Consulta
        public int                  _TipoEnvio { get; set; }                    // Tipo de envío: 1-Sistema VERIFACTU; 2-Sistema No VERIFACTU; 3-Consulta estado envío a VERIFACTU
        public string               _IDFcFactu { get; set; } = string.Empty;    // ID interno de VERIFA!FCFACTU
        public string               _SiifraMod { get; set; } = string.Empty;    // Cred Fiscal del documento llenado con todos los datos del FCFACTU
        public string               _SiiNumDer { get; set; } = string.Empty;    // Numero derivado del cred fiscal del documento (repite lo que hay en siifraent si control deshabilitado)
        public string               _DatosAdici { get; set; } = string.Empty;   // Datos adicionales informados por la aplicación
        public string               _QrVerifac { get; set; } = string.Empty;    // Texto del QR que se imprime en el documento
        public string               _Terminal { get; set; } = string.Empty;     // Terminal que ha generado el registro
        public string               _DatosMod { get; set; } = string.Empty;     // Datos de la modificación registrado en Popup Interno
        public string               _Letra { get; set; } = string.Empty;        // Letra de la serie del documento
        /// <summary>
        /// Defaults to invoice, so a ticket must set this and _Letra before loading or saving.
        /// </summary>
        public int                  _TipoDocumento { get; set; } = (int)TipoDocumento.Factura;      //Sabemos si es factura o ticket
        public string               _Guid_Id { get; set; } = string.Empty;      //Guid id que identifica al registro en Historico
        public string               _MensajeError { get; set; } = string.Empty;
        #endregion

        #region Atributos
        ICertificationDA _accesoDatos;
        #endregion

        #region Constructores
        public ModoCertDTO ()
        {
            _accesoDatos = new CertificationDA();
        }

        /// <summary>
        /// Sets only the key fields that _Load needs; every other property keeps its default until
        /// loaded.
        /// </summary>
        public ModoCertDTO (int      tnTipoDocumento ,
                            string   tcEjercicio, 
                            string   tcEmpresa, 
                            string   tcNumero,  
                            string    tcLetra,
                            int      tnModificado)
        {
            _accesoDatos= new CertificationDA();
            _TipoDocumento = tnTipoDocumento; 
            _Ejercicio  = tcEjercicio;
            _Empresa    = tcEmpresa;
            _Numero     = tcNumero;
            _Letra      = tcLetra;
            _Modificado = tnModificado;
            
        }

        #endregion

        #region Métodos publicos
        
        
        /// <summary>
        ///     Cargar los datos del registro correspondiente a los valores informados en las propiedades del objeto
        /// </summary>
        /// <returns>
        ///     True -> Registro encontrado y cargado en las propiedades del objeto correctamente
        ///     False-> Registro NO ENCONTRADO o no se ha cargado correctamente
        ///     Retorna false si no se encuentra el registro. Propiedad _MensajeError contiene el detalle del error.
        /// </returns>
        public bool _Load()
        {
            // Cleared first so that a failed call only carries the message from this attempt.
            _MensajeError  = string.Empty;

            // Incomplete keys return true without reading anything, so a true result does not by
            // itself mean a record was loaded.
            if (string.IsNullOrWhiteSpace(_Ejercicio) ||
                string.IsNullOrWhiteSpace(_Empresa) ||
                string.IsNullOrWhiteSpace(_Numero) ||
                _TipoDocumento <= 0 ||
                _Modificado <= 0)
            {
                return true;
            }

            // A ticket also needs its series letter as part of the key; without it the same early
            // true is returned.
            if ( _TipoDocumento==(int)TipoDocumento.Ticket && string.IsNullOrWhiteSpace(_Letra) )
            {
                return true;
            }

            // The data layer fills this object's properties and may set _MensajeError itself; a
            // generic message is only added when it left none.
            bool vlRetorno =  _accesoDatos.ModifDocuCertifVerifactuCargarRegistroModoCert( _TipoDocumento,_Ejercicio, _Empresa, _Numero, _Letra, _Modificado, this);
            if (!vlRetorno && string.IsNullOrWhiteSpace(_MensajeError))
            {
                switch (_TipoDocumento)
                {
                    case (int)TipoDocumento.Factura:
                        _MensajeError = "No se ha encontrado ningún registro en la tabla de certificación de modificaciones de facturas con los datos claves indicados (ejercicio, empresa, nº factura, nº modificación)." ;
                        break;
                    default:
                        _MensajeError = "No se ha encontrado ningún registro en la tabla de certificación de modificaciones de tickets con los datos claves indicados (ejercicio, empresa, nº ticket, nº modificación).";
                        break;
                }
            }
            return vlRetorno;
        }

        /// <summary>
        ///  Guarda en la tabla FACTUCERT!MODOCERT el contenido de las propiedades del objeto
        ///  Propiedad _MensajeError: En caso de retorno false, contiene el detalle del error.
        /// </summary>
        /// <returns>
        ///  True -> Inserción correcta
        ///  False-> ERROR de inserción
        /// </returns>
        public bool _Save()
        {
            _MensajeError = string.Empty;

            // Comprobamos que claves están informadas correctamente
            if (_TipoDocumento<=0)
            {
                _MensajeError = "No se puede guardar un registro de certificación de modificación si no se ha informado si es de tipo factura o ticket."; 
                return false;
            }

            switch (_TipoDocumento)
            {
                case (int)TipoDocumento.Factura:
                    if (string.IsNullOrWhiteSpace(_Ejercicio) ||
                               string.IsNullOrWhiteSpace(_Empresa) ||
                               string.IsNullOrWhiteSpace(_Numero)
                        )
                    {
                        _MensajeError = "No se puede guardar un registro de certificación de modificación de factura si no están informados todos los campos claves (ejercicio, empresa, nº factura).";
                        return false;
                    }
                    break;
                default:
                    if (string.IsNullOrWhiteSpace(_Ejercicio) ||
                               string.IsNullOrWhiteSpace(_Empresa) ||
                               string.IsNullOrWhiteSpace(_Numero) ||
                               string.IsNullOrWhiteSpace(_Letra)
                        )
                    {
                        _MensajeError = "No se puede guardar un registro de certificación de modificación de tickets si no están informados todos los campos claves (ejercicio, empresa, nº del ticket, serie del ticket).";
                        return false;
                    }
                    break;
            }

            // Rellenamos automáticamente el número de Modificación si es igual a 0
            if (_Modificado == 0)
            {
                int vnRetorno = _accesoDatos.ModifDocuCertifVerifactuObtenerMaxRegModoCert(_TipoDocumento, _Ejercicio, _Empresa, _Numero,_Letra);
                if (vnRetorno == -1)
                {
                    string FRA_Ticket = (_TipoDocumento == (int)TipoDocumento.Factura ? "la factura indicada" : "el ticket indicado");
                    _MensajeError = "No se pudo obtener el valor máximo de registros de certificación de modificación para " + FRA_Ticket;
                    return false;
                }
                _Modificado = vnRetorno + 1;
 
            }
            // The same call inserts or updates, so saving with an existing revision number
            // overwrites that record.
            bool vbRetorno = _accesoDatos.ModifDocuCertifVerifactuInsertarActualizarRegistroModoCert(this);
            if (!vbRetorno && string.IsNullOrWhiteSpace(_MensajeError))
            {
                _MensajeError = "No se pudieron guardar los datos correctamente en FACTUCERT!MODOCERT";
            }

            return vbRetorno;
        }

        #endregion
    }
          
}
