/*
 * Holds one modified invoice or ticket that is waiting to be sent, loaded from a single DataRow.
 * The row constructor copies the columns into properties, mostly trimmed. It picks the customer's
 * name, tax id and country through a chain of fallbacks, starting with the cash-customer columns
 * for cash invoices. It also totals the exempt bases found in the exemption XML. TipoRegistroTexto
 * and EstadoTexto are worked out on each read from TipoRegistro and Estado. _Clonar copies the
 * stored values of another instance onto this one.
 */
namespace gardenix.factucert.Negocio.Clases
{
    using gardenix.factucert.Negocio.Enums;
    using brinoria.objetos;
    using System;
    using System.Data;
    using System.Globalization;

    /// <summary>
    ///   Estructura de datos de FACTURAS/TICKETS que han sido modificadas y faltan de ser enviadas a VERI*FACTU
    /// </summary>
    public class ModifDocuCertifVerifactu
    {
        #region Atributos

        /// <summary>
        /// Each instance creates its own RegistroModFactura, used here only for the _dicTipoReg
        /// lookup in TipoRegistroTexto.
        /// </summary>
        private RegistroModFactura _Negocio = new RegistroModFactura();

        #endregion

        #region Propiedades

        public TipoDocumentoCertificar  TipoDocumento { get; set; }
        public bool                     TipoRegistro { get; set; }
        /// <summary>
        /// A false TipoRegistro reads the "Factura anulada" entry and a true one reads the
        /// "Factura" entry.
        /// </summary>
        public string                   TipoRegistroTexto { get { if (!TipoRegistro) return _Negocio._dicTipoReg["Factura anulada"]; else return _Negocio._dicTipoReg["Factura"]; } }
        public string                   Documento { get; set; }
        public string                   Letra { get; set; }
        public DateTime                 Hora { get; set; }
        public string                   Hora_Huso { get; set; }
        public string                   Cliente { get; set; }
        public int                      Estado { get; set; }
        /// <summary>
        /// An Estado that is not declared in EstadoSistemaCertificacion gives "Estado no definido"
        /// instead of a description of an undefined enum value.
        /// </summary>
        public string                   EstadoTexto { get { string vcRetorno = "Estado no definido"; if (Enum.IsDefined(typeof(EstadoSistemaCertificacion), Estado)) vcRetorno = ExtensionesControles.__GetDescription((EstadoSistemaCertificacion)Estado); return vcRetorno; } }
        public string                   Razon_Social_Empresa { get; set; }
        public string                   Nombre_Empresa { get; set; }
        public string                   NIF_Empresa { get; set; }
        public string                   Descripcion_Factura { get; set; }
        public string                   Registro_Acuerdo_Facturacion { get; set; }
        public string                   Acuerdo_Sistema_Informatico { get; set; }
        public string                   Nombre_Cliente { get; set; }
        public string                   NIF_Cliente { get; set; }
        public int                      Tipo_Identificacion_Fiscal { get; set; }
        public string                   Pais_Cliente { get; set; }
        public string                   Motivo_Rectificacion { get; set; }
        public string                   Causa_Operacion_No_Sujeta { get; set; }
        public decimal                  Importe_Operacion_Exenta { get; set; }
        public string                   Causa_Operacion_Exenta { get; set; }
        public bool                     Contado { get; set; }
        public int                      Sistema { get; set; }
        public string                   GuidFcFactuven { get; set; }
        #endregion

        #region Constructores

        /// <summary>
        /// Only sets the document type to Factura. All other properties keep their defaults (null
        /// strings, 0, false) until they are assigned or copied in with _Clonar.
        /// </summary>
        public ModifDocuCertifVerifactu ()
        {
            TipoDocumento  = TipoDocumentoCertificar.Factura;
        }

        /// <summary>
        /// Every column read here must exist in the row's table, or the DataRow indexer throws. A
        /// DBNull in a boolean or numeric column makes Convert throw InvalidCastException, while
        /// text columns turn DBNull into an empty string. The "letra" column is read only for
        /// tickets, and the cash-customer columns only for cash invoices.
        /// </summary>
        public ModifDocuCertifVerifactu (TipoDocumentoCertificar teTipoDocumento, DataRow tdrRegistro)
        {
            TipoDocumento   = teTipoDocumento;

            TipoRegistro = Convert.ToBoolean(tdrRegistro["tiporeg"]);
            if (teTipoDocumento == TipoDocumentoCertificar.Factura)
            {
                // Invoices get a trimmed number and a fixed two-space Letra instead of reading a
                // letra column.
                Documento = Convert.ToString(tdrRegistro["numero"]).Trim();
                Letra = string.Empty.PadRight(2, ' ');
            }
            else // Es un ticket de entrada/salida
            {
                // Tickets keep the number and letter exactly as stored, without trimming.
                Documento = Convert.ToString(tdrRegistro["numero"]);
                Letra = Convert.ToString(tdrRegistro["letra"]);
            }
            Sistema = Convert.ToInt32(tdrRegistro["sistema"]);
            GuidFcFactuven = Convert.ToString(tdrRegistro["guid_id"]).Trim();

            Hora = Convert.ToDateTime(tdrRegistro["hora"]);
            // Built from the text form of the hora value, not from the parsed Hora. If the column
            // holds a DateTime, the date part follows the current culture's formatting.
            Hora_Huso = Convert.ToString(tdrRegistro["hora"]).Trim() + " " +Convert.ToString(tdrRegistro["husohora"]).Trim();

            Cliente         = Convert.ToString(tdrRegistro["cliente"]).Trim();
            Estado          = Convert.ToInt32(tdrRegistro["estado"]);

            Razon_Social_Empresa = Convert.ToString(tdrRegistro["razon_social"]).Trim();
            Nombre_Empresa = Convert.ToString(tdrRegistro["nombre_empresa"]).Trim();
            NIF_Empresa = Convert.ToString(tdrRegistro["cif_emp"]).Trim();
            Descripcion_Factura = Convert.ToString(tdrRegistro["siidescope"]).Trim();
            Registro_Acuerdo_Facturacion = Convert.ToString(tdrRegistro["modautoriz"]).Trim();
            Acuerdo_Sistema_Informatico = Convert.ToString(tdrRegistro["modautorif"]).Trim();
            Contado = Convert.ToBoolean(tdrRegistro["contado"]);

            // The cash-customer columns are used only for invoices marked contado. Tickets and
            // credit invoices leave these three properties null, so the fallbacks below always
            // fill them from the account columns.
            if (teTipoDocumento == TipoDocumentoCertificar.Factura && Convert.ToBoolean(tdrRegistro["contado"]))
            {
                Nombre_Cliente = Convert.ToString(tdrRegistro["nombre_contado"]).Trim();
                NIF_Cliente = Convert.ToString(tdrRegistro["cif_contado"]).Trim();
                Pais_Cliente = Convert.ToString(tdrRegistro["pais_contado"]).Trim();
            }
            // Also runs when a cash invoice has a blank cash name. With m_nombre2 true, nombre2 is
            // used and a blank nombre2 falls back to nombre; otherwise nombre is used directly.
            if (string.IsNullOrWhiteSpace(Nombre_Cliente))
            {
                if (Convert.ToBoolean(tdrRegistro["m_nombre2"]) == false)
                {
                    Nombre_Cliente = Convert.ToString(tdrRegistro["nombre"]).Trim();
                }
                else
                {
                    Nombre_Cliente = Convert.ToString(tdrRegistro["nombre2"]).Trim();
                    if ( string.IsNullOrWhiteSpace(Nombre_Cliente))
                    {
                        Nombre_Cliente = Convert.ToString(tdrRegistro["nombre"]).Trim();
                    }
                }

            }
            // Each fallback is checked on its own, so a cash invoice with a cash name but a blank
            // cash tax id ends up with that name plus the account's cif.
            if (string.IsNullOrWhiteSpace(NIF_Cliente))
            {
                NIF_Cliente       = Convert.ToString(tdrRegistro["cif"]).Trim();
            }
            Tipo_Identificacion_Fiscal = Convert.ToInt32(tdrRegistro["id_fiscal"]);
            // Country falls back to the account's pais column whenever the cash country is missing
            // or blank.
            if (string.IsNullOrWhiteSpace(Pais_Cliente))
            {
                
                Pais_Cliente = Convert.ToString(tdrRegistro["pais"]).Trim();
            }
            Motivo_Rectificacion = Convert.ToString(tdrRegistro["siiorimot"]).Trim();
            Causa_Operacion_No_Sujeta = Convert.ToString(tdrRegistro["siicanosu"]).Trim();
            Causa_Operacion_Exenta = Convert.ToString(tdrRegistro["siiexenta"]).Trim();
            // Adds every "base" value found in the exemption XML; commas are turned into dots
            // and the value is read with the invariant culture, e.g. bases "100.50" and "20.00"
            // give 120.50 whatever the machine culture.
            if (!string.IsNullOrWhiteSpace(Causa_Operacion_Exenta))
            {
                // The total starts at 0 for every new instance, so it equals the sum of the bases
                // found. A blank exemption text skips this step and leaves it at 0.
                var vlstBases = brinoria.functions.FUNCTIONS._GetAllSimpleValuesFromXML(Causa_Operacion_Exenta, "base");
                for (int i=0; i < vlstBases.Count; i++)
                {
                    Importe_Operacion_Exenta += Convert.ToDecimal(vlstBases[i].Replace(",","."), CultureInfo.InvariantCulture);
                }

            }
        }

        #endregion


        #region Metodos
        /// <summary>
        /// Copies the stored property values from the source onto this instance. The exempt total
        /// is copied as it is, not summed again from the XML. The text properties follow from the
        /// copied TipoRegistro and Estado. A null source throws on its first property access.
        /// </summary>
        public void _Clonar (ModifDocuCertifVerifactu toObjetoOrigen)
        {
            this.TipoDocumento              = toObjetoOrigen.TipoDocumento;
            TipoRegistro                    = toObjetoOrigen.TipoRegistro;
            Documento                       = toObjetoOrigen.Documento;
            Letra                           = toObjetoOrigen.Letra;
            Hora_Huso                       = toObjetoOrigen.Hora_Huso;
            Cliente                         = toObjetoOrigen.Cliente;
            Estado                          = toObjetoOrigen.Estado;
            Hora                            = toObjetoOrigen.Hora;
            Hora_Huso                       = toObjetoOrigen.Hora_Huso;
            TipoRegistro                    = toObjetoOrigen.TipoRegistro;
            Sistema                         = toObjetoOrigen.Sistema;
            GuidFcFactuven                  = toObjetoOrigen.GuidFcFactuven;

            Razon_Social_Empresa            = toObjetoOrigen.Razon_Social_Empresa;
            Nombre_Empresa                  = toObjetoOrigen.Nombre_Empresa;
            NIF_Empresa                     = toObjetoOrigen.NIF_Empresa;
            Descripcion_Factura             = toObjetoOrigen.Descripcion_Factura;
            Registro_Acuerdo_Facturacion    = toObjetoOrigen.Registro_Acuerdo_Facturacion;
            Acuerdo_Sistema_Informatico     = toObjetoOrigen.Acuerdo_Sistema_Informatico;
            Contado                         = toObjetoOrigen.Contado;

            Nombre_Cliente                  = toObjetoOrigen.Nombre_Cliente;
            NIF_Cliente                     = toObjetoOrigen.NIF_Cliente;
            Tipo_Identificacion_Fiscal      = toObjetoOrigen.Tipo_Identificacion_Fiscal;
            Pais_Cliente                    = toObjetoOrigen.Pais_Cliente;
            Motivo_Rectificacion            = toObjetoOrigen.Motivo_Rectificacion;
            Causa_Operacion_No_Sujeta       = toObjetoOrigen.Causa_Operacion_No_Sujeta;
            Importe_Operacion_Exenta        = toObjetoOrigen.Importe_Operacion_Exenta;
            Causa_Operacion_Exenta          = toObjetoOrigen.Causa_Operacion_Exenta;
        }
        #endregion
    }

}
