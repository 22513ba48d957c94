/*
 * Holds one sales document line built from a DataRow. The parent document's type decides which
 * columns give the number, the two-character letter and the document ERP key. For invoices, the
 * _llSer_Fact flag read from the global "wl_serfact" variable decides whether the first two
 * characters of FACTURA are split off as the letter. Other types read NUMERO, LETRA and
 * DOCUERPKEY. _Clonar copies the data fields into a fresh instance without the parent.
 */
using System;
using System.Data;
using System.Resources;
using brinoria.docsven;
using CallaBex.S50.SageNetwork.Interficies;
using CallaBex.S50.SageNetwork.Negocio;
using brinoria.@global;
using CallaBex.ERP.SEPA;

namespace CallaBex.S50.SageNetwork.DataAccess
{
	public class SageNetworkDocumentoVentaLineaDTO : ISageNetworkDocumentoVentaLineaDTO
    {
     	public SageNetworkDocumentoVentaDTO _Parent;

		public string _Empresa { get; set; } = string.Empty;
        public string _Numero { get; set; } = string.Empty;
        public string _Letra { get; set; } = string.Empty;
        public string _ErpKey { get; set; } = string.Empty;
        public string _DocuErpKey { get; set; } = string.Empty;
        public string _NetworkId { get; set; } = string.Empty;
        public TipoEstadoSincronizacion? _EstadoSinc { get; set; } = TipoEstadoSincronizacion.No_Sincronizado;
        public bool? _Deleted { get; set; } = false;
        public DateTime? _FechaSinc { get; set; } = null;
        public string _LineNumber { get; set; } = null;
        /// <summary>
        /// Field initializers run before the constructor body, so the row constructor below already
        /// sees this flag set.
        /// </summary>
        protected bool _llSer_Fact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

        public SageNetworkDocumentoVentaLineaDTO()
        {
        }

        /// <summary>
        /// Both arguments must be non-null, since the parent's _TipoDocumento is read first.
        /// EMPRESA, ERPKEY, ESTADOSINC, DELETED, FECHASINC, LINENUMBER and NETWORKID are read for
        /// every document type.
        /// </summary>
        public SageNetworkDocumentoVentaLineaDTO(SageNetworkDocumentoVentaDTO toParent, DataRow row) : this()
        {
            this._Parent = toParent;
            
            if (this._Parent._TipoDocumento == eTipoDocumento.FacturaVenta)
            { 
                // Example: with the flag on, FACTURA "A1000123" gives _Letra "A1" and _Numero
                // "000123". With the flag off, _Numero is "A1000123" and _Letra is empty. With the
                // flag on, a FACTURA shorter than two characters (DBNull included, since it
                // converts to "") makes Substring throw ArgumentOutOfRangeException.
                if (_llSer_Fact == true)
                {
                    this._Numero = Convert.ToString(row["FACTURA"]).Substring(2);
                    this._Letra = Convert.ToString(row["FACTURA"]).Substring(0, 2);
                }
                else
                {
                    this._Numero = Convert.ToString(row["FACTURA"]);
                    this._Letra = string.Empty;
                }
                this._DocuErpKey = Convert.ToString(row["FACTERPKEY"]).Trim();
            }
            else
            {
                // NUMERO loses its first two characters and LETRA keeps only its first two. Either
                // value shorter than two characters throws ArgumentOutOfRangeException.
                this._Numero = Convert.ToString(row["NUMERO"]).Substring(2);
                this._Letra = Convert.ToString(row["LETRA"]).Substring(0, 2);
                this._DocuErpKey = Convert.ToString(row["DOCUERPKEY"]).Trim();
            }
            // _Empresa and _Numero are stored untrimmed, unlike the key columns read below.
            this._Empresa = Convert.ToString(row["EMPRESA"]);          
            this._ErpKey = Convert.ToString(row["ERPKEY"]).Trim();
            if (row["ESTADOSINC"] == null || row["ESTADOSINC"] == DBNull.Value)
            {
                this._EstadoSinc = null;
            }
            else
            {
                this._EstadoSinc = (TipoEstadoSincronizacion)Convert.ToInt32(row["ESTADOSINC"]);
            }
            // This read is unguarded: a DBNull DELETED throws InvalidCastException, so after this
            // constructor _Deleted always holds true or false, never null.
            this._Deleted = Convert.ToBoolean(row["DELETED"]);
            this._FechaSinc = Convert.IsDBNull(row["FECHASINC"]) ? null : Convert.ToDateTime(row["FECHASINC"]);

            this._LineNumber = Convert.ToString(row["LINENUMBER"]).Trim();
            this._NetworkId = Convert.ToString(row["NETWORKID"]).Trim();
        }

        /// <summary>
        /// Shallow copy of the data fields. The new instance has a null _Parent, and its
        /// _llSer_Fact is re-read from the global variable rather than copied.
        /// </summary>
        public SageNetworkDocumentoVentaLineaDTO _Clonar()
        {
            SageNetworkDocumentoVentaLineaDTO ret = new SageNetworkDocumentoVentaLineaDTO()
            {                
                _Empresa = this._Empresa,
                _Numero = this._Numero,
                _Letra = this._Letra,
                _ErpKey = this._ErpKey,
                _DocuErpKey = this._DocuErpKey,
                _NetworkId = this._NetworkId,
                _EstadoSinc = this._EstadoSinc,
                _Deleted = this._Deleted,
                _FechaSinc = this._FechaSinc,
                _LineNumber = this._LineNumber
            };

            return ret;
        }
	}
}
