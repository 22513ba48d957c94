/*
 * Turns one invoice-modification row into a display object with the customer, document, amounts,
 * modification number and certification state. Each column is copied as trimmed text or converted
 * to a number or boolean. The text properties for record type, currency and state are worked out
 * on each read through a RegistroModFactura instance and the state enum. Terminal and DatosMod are
 * filled only when the source table has those columns.
 */
namespace gardenix.factucert.Negocio.Clases
{
    using gardenix.factucert.Negocio.Enums;
    using brinoria.objetos;
    using System;
    using System.Data;

    public class ModificaFactura
    {
        #region Atributos

        private RegistroModFactura _Negocio = new RegistroModFactura();

        #endregion

        #region Propiedades

        public string  Cliente { get; set; }
        public string  Nombre { get; set; }
        public bool    TipoRegistro { get; set; }
        /// <summary>
        /// A false TipoRegistro reads the "1" entry and a true one reads the "0" entry.
        /// </summary>
        public string  TipoRegistroTexto { get { if (!TipoRegistro) return _Negocio._dicTipoReg["1"]; else return _Negocio._dicTipoReg["0"]; } }
        public string  Documento { get; set; }
        public string  Fecha { get; set; }
        public string  Divisa { get; set; }
        /// <summary>
        /// Asks _GetDivisa for the stored currency code on every read; nothing is cached.
        /// </summary>
        public string  DivisaTexto { get { return _Negocio._GetDivisa(Divisa); } }
        public decimal Importe { get; set; }
        public decimal ImporteDiv { get; set; }
        public string  FechaMod { get; set; }
        public string  NumeroMod { get; set; }
        public int     Estado { get; set; }
        public string  EstadoTexto { get { string vcRetorno = "Estado no definido"; if (Enum.IsDefined(typeof(EstadoSistemaCertificacion), Estado)) vcRetorno = ExtensionesControles.__GetDescription((EstadoSistemaCertificacion)Estado); return vcRetorno; } }

        public string Terminal { get; set; }
        public string DatosMod { get; set; }
        #endregion

        #region Constructores

        public ModificaFactura (DataRow tdrRegistro)
        {
            Cliente     = Convert.ToString(tdrRegistro["cliente"]).Trim();
            Nombre      = Convert.ToString(tdrRegistro["nombre_cli"]).Trim();
            // The modanula column decides TipoRegistro, and with it the text chosen in
            // TipoRegistroTexto.
            TipoRegistro= Convert.ToBoolean(tdrRegistro["modanula"]);
            Documento   = Convert.ToString(tdrRegistro["numero"]).Trim();
            Fecha       = Convert.ToString(tdrRegistro["fecha"]).Trim();
            Divisa      = Convert.ToString(tdrRegistro["divisa"]).Trim();
            Importe     = Convert.ToDecimal(tdrRegistro["totaldoc"]);
            ImporteDiv  = Convert.ToDecimal(tdrRegistro["totaldiv"]);
            FechaMod    = Convert.ToString(tdrRegistro["hora"]).Trim();
            NumeroMod   = Convert.ToString(tdrRegistro["modificado"]).Trim();
            // Read with Convert.ToInt16 and widened to int, so a stored state outside the Int16
            // range throws OverflowException.
            Estado      = Convert.ToInt16(tdrRegistro["estado"]);

            // Terminal and DatosMod stay null when the query's table lacks these columns, so this
            // constructor also accepts row sets without them.
            if(tdrRegistro.Table.Columns.Contains("terminal") )
            {
                Terminal = Convert.ToString(tdrRegistro["terminal"]).Trim();
            }

            if (tdrRegistro.Table.Columns.Contains("datosmod"))
            {
                DatosMod = Convert.ToString(tdrRegistro["datosmod"]).Trim();
            }

        }

        #endregion
    }
}
