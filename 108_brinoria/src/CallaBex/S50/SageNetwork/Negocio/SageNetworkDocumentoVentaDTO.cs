/*
 * Holds the sync state of one sales document, plus its lines and attachments, for the SageNetwork
 * integration. It can be built empty, from a type alone, from a database row, or from explicit
 * keys. For invoices read from a row, the FACTURA value is split into series and number according
 * to the global wl_serfact setting. _Clonar deep-copies the document, cloning each line and
 * attachment and pointing it at the new copy. The _Get...Lin helpers look up a line by its ERP key
 * and return that line's sync data.
 */
using CallaBex.S50.SageNetwork.Interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.docsven;
using CallaBex.S50.SageNetwork.DataAccess;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class SageNetworkDocumentoVentaDTO : ISageNetworkDocumentoVentaDTO
    {
        public eTipoDocumento _TipoDocumento { get; set; }
        public string _Empresa { get; set; } = string.Empty;
        public string _Numero { get; set; } = string.Empty;
        public string _Letra { get; set; } = string.Empty;
        public string _ErpKey { get; set; } = string.Empty;
        public string _NetworkId { get; set; } = string.Empty;
        public TipoEstadoSincronizacion? _EstadoSinc { get; set; }
        public bool? _Deleted { get; set; }
        public DateTime? _FechaSinc { get; set; }
        public string _CompErpKey { get; set; } = string.Empty;
        /// <summary>
        /// Filled from CURRENRATE by the row constructor and copied by _Clonar.
        /// </summary>
        public decimal _CurrenRate { get; set; }
        public List<ISageNetworkDocumentoVentaLineaDTO> _Lineas { get; set; }
        public List<ISageNetworkDocumentoVentaFicheroAdjuntoDTO> _FicherosAdjuntos { get; set; }

        //OutStand
        public decimal _Outstand { get; set; } //Pendiente de cobro
        public decimal _OutstanDiv { get; set; } //Pendiente de cobro en Divisa

        /// <summary>
        /// The wl_serfact global is read once when each instance is created and decides how the row
        /// constructor splits FACTURA.
        /// </summary>
        protected bool _llSer_Fact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

        public SageNetworkDocumentoVentaDTO() : base()
        {
        }

        public SageNetworkDocumentoVentaDTO(eTipoDocumento tipoDocumento) : this()
        {
            _TipoDocumento = tipoDocumento;
        }

        /// <summary>
        /// Converts a database row; the row must contain every column read below. Numeric and
        /// boolean columns other than ESTADOSINC and FECHASINC are not null-guarded.
        /// </summary>
        public SageNetworkDocumentoVentaDTO(eTipoDocumento tipoDocumento, DataRow row) : this()
        {
            _TipoDocumento = tipoDocumento;
            // Number and series are only split for sales invoices; other types keep _Numero empty.
            if (tipoDocumento == eTipoDocumento.FacturaVenta)
            {
                // With series enabled, the first two characters are the series and the rest is the
                // number. For example, "AB123" gives _Letra "AB" and _Numero "123". A FACTURA
                // shorter than two characters makes Substring throw.
                if (_llSer_Fact)
                {
                    _Numero = Convert.ToString(row["FACTURA"]).Substring(2);
                    _Letra = Convert.ToString(row["FACTURA"]).Substring(0, 2);
                }
                else
                {
                    // Without series, the whole FACTURA value is the number and the series is left
                    // empty.
                    _Numero = Convert.ToString(row["FACTURA"]);
                    _Letra = string.Empty;
                }
            }

            // Company is taken untrimmed, while ERPKEY, COMPERPKEY and NETWORKID are trimmed at
            // both ends.
            _Empresa = Convert.ToString(row["EMPRESA"]);
            _ErpKey = Convert.ToString(row["ERPKEY"]).Trim();
            // A null or DBNull ESTADOSINC leaves the state unknown (null); any other value is cast
            // from int to the enum.
            _EstadoSinc = row["ESTADOSINC"] is null || row["ESTADOSINC"] == DBNull.Value ? null : (TipoEstadoSincronizacion?)Convert.ToInt32(row["ESTADOSINC"]);
            _Deleted = Convert.ToBoolean(row["DELETED"]);
            _FechaSinc = Convert.IsDBNull(row["FECHASINC"]) ? null : Convert.ToDateTime(row["FECHASINC"]);
            _CompErpKey = Convert.ToString(row["COMPERPKEY"]).Trim();
            _CurrenRate = Convert.ToDecimal(row["CURRENRATE"]);
            _NetworkId = Convert.ToString(row["NETWORKID"]).Trim();
            _Outstand = Convert.ToDecimal(row["OUTSTAND"]);
            _OutstanDiv = Convert.ToDecimal(row["OUTSTANDIV"]);
        }

        /// <summary>
        /// Builds a document from its keys alone; the sync fields, rate, lines and attachments keep
        /// their defaults.
        /// </summary>
        public SageNetworkDocumentoVentaDTO(eTipoDocumento tipoDocumento, string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey)
            : this()
        {
            _TipoDocumento = tipoDocumento;
            _Numero = tcNumero;
            _Letra = tcLetra;
            _Empresa = tcEmpresa;
            _ErpKey = tcErpKey;
        }

        /// <summary>
        /// Método que clona un SageNetworkDocumentoVentaDTO.
        /// </summary>
        /// <returns>Objeto SageNetworkDocumentoVentaDTO.</returns>
        public SageNetworkDocumentoVentaDTO _Clonar()
        {
            // Scalar fields are copied directly. _Lineas and _FicherosAdjuntos must be non-null,
            // and every element must be the concrete DTO type, or the foreach loops below throw.
            SageNetworkDocumentoVentaDTO loDocDto = new SageNetworkDocumentoVentaDTO(this._TipoDocumento);
            loDocDto._Empresa = this._Empresa;
            loDocDto._Numero = this._Numero;
            loDocDto._Letra = this._Letra;
            loDocDto._ErpKey = this._ErpKey;
            loDocDto._NetworkId = this._NetworkId;
            loDocDto._EstadoSinc = this._EstadoSinc;
            loDocDto._Deleted = this._Deleted;
            loDocDto._FechaSinc = this._FechaSinc;
            loDocDto._CompErpKey = this._CompErpKey;
            loDocDto._CurrenRate = this._CurrenRate;
            loDocDto._Outstand = this._Outstand;
            loDocDto._OutstanDiv = this._OutstanDiv;
            // Starts an empty list so the clone never shares a list instance with the source.
            loDocDto._Lineas = new List<SageNetworkDocumentoVentaLineaDTO>().Cast<ISageNetworkDocumentoVentaLineaDTO>().ToList();
            foreach (SageNetworkDocumentoVentaLineaDTO loLineaDto in this._Lineas)
            {
                SageNetworkDocumentoVentaLineaDTO loLinClonada = loLineaDto._Clonar();
                // Each cloned line is re-parented to the new document, not the source.
                loLinClonada._Parent = loDocDto;
                loDocDto._Lineas.Add(loLinClonada);
            }
            loDocDto._FicherosAdjuntos = new List<SageNetworkDocumentoVentaFicheroAdjuntoDTO>().Cast<ISageNetworkDocumentoVentaFicheroAdjuntoDTO>().ToList();
            foreach (SageNetworkDocumentoVentaFicheroAdjuntoDTO loFicheroAdjDto in this._FicherosAdjuntos)
            {
                SageNetworkDocumentoVentaFicheroAdjuntoDTO loFicheroAdjuntoClon = loFicheroAdjDto._Clonar();
                // Attachments are re-parented in the same way, so the clone and its children form
                // a separate tree.
                loFicheroAdjuntoClon._Parent = loDocDto;
                loDocDto._FicherosAdjuntos.Add(loFicheroAdjuntoClon);
            }
            return loDocDto;
        }

        /// <summary>
        /// Returns the NetworkId of the first line whose ERP key matches, or an empty string if
        /// none does. With duplicate keys, the first match wins.
        /// </summary>
        public string _GetNetworkIdLin(string tcErpKeyLinea)
        {
            string lcNetworkIdLinea = string.Empty;
            ISageNetworkDocumentoVentaLineaDTO loLinea = _Lineas.Where(linia => linia._ErpKey == tcErpKeyLinea)?.FirstOrDefault();
            if (loLinea is not null)
            {
                lcNetworkIdLinea = loLinea._NetworkId;
            }
            return lcNetworkIdLinea;
        }

        /// <summary>
        /// An unmatched key reports No_Sincronizado. A matching line returns its own state, which
        /// may be null.
        /// </summary>
        public TipoEstadoSincronizacion? _GetEstadoSincLin(string tcErpKeyLinea)
        {
            TipoEstadoSincronizacion? lcEstadoSincLinea = TipoEstadoSincronizacion.No_Sincronizado;
            ISageNetworkDocumentoVentaLineaDTO loLinea = _Lineas.Where(linia => linia._ErpKey == tcErpKeyLinea)?.FirstOrDefault();
            if (loLinea is not null)
            {
                lcEstadoSincLinea = loLinea._EstadoSinc;
            }
            return lcEstadoSincLinea;
        }

        /// <summary>
        /// Returns null both when no line matches and when the matching line has no sync date.
        /// </summary>
        public DateTime? _GetFechaSincLin(string tcErpKeyLinea)
        {
            DateTime? lcFechaSincLinea = null;
            ISageNetworkDocumentoVentaLineaDTO loLinea = _Lineas.Where(linia => linia._ErpKey == tcErpKeyLinea)?.FirstOrDefault();
            if (loLinea is not null)
            {
                lcFechaSincLinea = loLinea._FechaSinc;
            }
            return lcFechaSincLinea;
        }
    }
}
