/*
 * Represents one pending certification record (an invoice, a ticket or an annulment) built from a
 * query row. The DataRow constructor reads a fixed set of required columns and fills the optional
 * ones only when the row's table has them, so rows from queries with different column sets can
 * share the class. GetXMLFileName chooses its file-name rule by EsAnulacion and, for annulments,
 * takes the document's series and number from the deserialised fingerprint. The match methods back
 * searches in the sending panel, and the TipoRegistro checks classify the record when a
 * registration is built.
 */
using System;
using System.Data;

namespace gardenix.factucert.Negocio.Clases
{
    public class EnvioPendiente
    {
        #region Props públicas
        public int Territorio { get; internal set; }

        public DateTime Fecha { get; internal set; }

        public bool EsTicket { get; internal set; }

        public bool EsAnulacion { get; internal set; }

        public bool Incidencia { get; internal set; }

        public int TipoRegistro { get; internal set; }

        public string Letra { get; internal set; } = string.Empty;

        public string Numero { get; internal set; } = string.Empty;

        public string Usuario { get; internal set; } = string.Empty;

        public string Borrador { get; internal set; } = string.Empty;

        /// <summary>
        /// Defaults to the time of construction, but the DataRow constructor overwrites it from
        /// HORA.
        /// </summary>
        public DateTime Hora { get; internal set; } = DateTime.Now;

        public string HuellaString { get; internal set; } = string.Empty;

        /// <summary>
        /// Not set by the DataRow constructor; GestorEnviosPendientes.GetItemsPendiendtesNotGrouped
        /// leaves out items where it is true.
        /// </summary>
        public bool EnviadoEnEstaSesión { get; internal set; }

        public string Id_fc { get; internal set; } = string.Empty;

        public string Id_reg { get; internal set; } = string.Empty;

        public string Id_env { get; internal set; } = string.Empty;

        public string Xml_ce { get; internal set; } = string.Empty;

        public string Siiframod { get; internal set; } = string.Empty;

        public string Siinumder { get; internal set; } = string.Empty;

        public string Proveedor { get; internal set; } = string.Empty;

        public string ProveedorNombre { get; internal set; } = string.Empty;

        public string ProveedorNif { get; internal set; } = string.Empty;

        public string Ejercicio { get; internal set; } = string.Empty;

        // Written from their callers (CertificationAdapterVerifactu.EnvioMasivoYRespuesta.cs, the remission header):
        // the document was issued without a technician or hit an earlier server error, or was
        // issued through a technician. No result shape read here carries them, so they stay false.
        public bool DFInicioSinTecnico { get; internal set; }

        public bool HuboErrorServidor { get; internal set; }

        public bool DFinInicioConTecnico { get; internal set; }

        #endregion

        internal EnvioPendiente()
        { }

        /// <summary>
        /// LETRA, NUMERO, Territorio, USUARIO, BORRADOR, HORA, HUELLA, ESTICKET, ESANULACION,
        /// INCIDENCIA and ID_FC must exist or the indexer throws; Convert.ToString maps DBNull to
        /// an empty string, but DBNull in Territorio, HORA or the boolean columns makes the
        /// conversion throw.
        /// </summary>
        public EnvioPendiente(DataRow row) : this()
        {
            // Text columns are only TrimEnd'ed, so leading spaces survive; CorrespondeConFactura
            // strips them when comparing.
            Letra = Convert.ToString(row["LETRA"]).TrimEnd();
            Numero = Convert.ToString(row["NUMERO"]).TrimEnd();
            Territorio = Convert.ToInt32(row["Territorio"]);
            Usuario = Convert.ToString(row["USUARIO"]).TrimEnd();
            Borrador = Convert.ToString(row["BORRADOR"]).TrimEnd();
            // Optional columns are checked on the row's table; when one is absent its property
            // keeps its default, such as DateTime.MinValue for Fecha, 0 for TipoRegistro or an
            // empty string.
            if(row.Table.Columns.Contains("FECHA")) Fecha = Convert.ToDateTime(row["FECHA"]);
            Hora = Convert.ToDateTime(row["HORA"]);
            HuellaString = Convert.ToString(row["HUELLA"]).TrimEnd();
            EsTicket = Convert.ToBoolean(row["ESTICKET"]);
            EsAnulacion = Convert.ToBoolean(row["ESANULACION"]);
            Incidencia = Convert.ToBoolean(row["INCIDENCIA"]);
            Id_fc = Convert.ToString(row["ID_FC"]).TrimEnd();
            if(row.Table.Columns.Contains("SIIFRAMOD")) Siiframod = Convert.ToString(row["SIIFRAMOD"]).TrimEnd();
            if(row.Table.Columns.Contains("SIINUMDER")) Siinumder = Convert.ToString(row["SIINUMDER"]).TrimEnd();
            if (row.Table.Columns.Contains("TIPOREG")) TipoRegistro = Convert.ToInt32(row["TIPOREG"]);
            if (row.Table.Columns.Contains("PROVEEDOR")) Proveedor = Convert.ToString(row["PROVEEDOR"]).TrimEnd();            
            if (row.Table.Columns.Contains("PROVEEDORNIF")) ProveedorNif = Convert.ToString(row["PROVEEDORNIF"]).TrimEnd();
            if (row.Table.Columns.Contains("PROVEEDORNOMBRE")) ProveedorNombre = Convert.ToString(row["PROVEEDORNOMBRE"]).TrimEnd();
            if (row.Table.Columns.Contains("EJERCICIO")) Ejercicio = Convert.ToString(row["EJERCICIO"]).TrimEnd();
        }

        /// <summary>
        /// Invoices and tickets are named from Letra + Numero and Hora, so Letra "A" with Numero
        /// "125" gives the identifier "A125"; both branches pass Ejercicio.
        /// </summary>
        public string GetXMLFileName()
        {
            string nombreFich;
            if(!EsAnulacion)
            {
                nombreFich = CertificationControler.Instance.Methods.GetXMLFileNameForInvoiceOrTicket(this.Letra + this.Numero, this.Hora, Ejercicio);
            }
            else
            {
                // Annulments take the identifier from the fingerprint's trimmed serie and
                // documento and use Fecha as the emission date, so HuellaString must hold a valid
                // serialised fingerprint.
                var detalle = FunctionsFactuCert._HuellaDeserializar(HuellaString);
                var identification = detalle.serie.Trim() + detalle.documento.Trim();
                var emission = Fecha;
                nombreFich = CertificationControler.Instance.Methods.GetXMLFileNameForAnnullment(identification, emission, Ejercicio);
            }
            return nombreFich;
        }

        /// <summary>
        /// Para poder utilizar la búsqueda en el panel de envíos
        /// </summary>
        /// <param name="numFraBuscada"></param>
        /// <returns></returns>
        public bool CorrespondeConFactura(string numFraBuscada)
        {
            // Blank searches match nothing. Spaces are removed from Letra and Numero but not from
            // the search text, so Letra "T" with Numero " 42" matches "T42" but not "T 42";
            // SIIFRAMOD and SIINUMDER are compared as stored.
            if (!string.IsNullOrWhiteSpace(numFraBuscada))
            {
                bool corresponde1 = Letra.Replace(" ", "") + Numero.Replace(" ", "") == numFraBuscada;
                bool corresponde2 = this.Siiframod == numFraBuscada;
                bool corresponde3 = this.Siinumder == numFraBuscada;
                return corresponde1 || corresponde2 || corresponde3;
            }
            else return false;
        }

        /// <summary>
        /// Exact, case-sensitive comparison with Id_fc; blank input returns false rather than
        /// matching records whose Id_fc is empty.
        /// </summary>
        public bool CorrespondeConRefExterna(string refExternaBuscada)
        {
            if (!string.IsNullOrWhiteSpace(refExternaBuscada))
            {
                return Id_fc == refExternaBuscada;
            }
            else return false;
        }


        // Para determinar el FacturaEmitida dentro de un RegistroAlta
        public bool EsModificacionDeFactura()
        {
            return TipoRegistro == 1;
        }

        // Para determinar el TicketOrSimplifiedInvoice dentro de un RegistroAlta
        public bool EsModificacionDeTicket()
        {
            return TipoRegistro == 5;
        }

        // Para determinar el InvoiceGeneratedByReceiver dentro de un RegistroAlta
        public bool EsAutofactura()
        {
            return TipoRegistro == 8;
        }
    }
}
