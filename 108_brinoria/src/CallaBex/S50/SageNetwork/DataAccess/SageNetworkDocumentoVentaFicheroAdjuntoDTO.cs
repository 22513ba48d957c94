/*
 * Holds one row of attachment data (company, FICHERO, RELACION, sync state, network id and a key
 * from guid_id), linked to the sales document object passed in as parent. The row constructor
 * reads the parent's document type before any column. For invoices it also records RELAERPKEY.
 * _Clonar copies the data fields into a new instance but leaves out the parent link.
 */
using System;
using System.Data;
using brinoria.docsven;
using CallaBex.S50.SageNetwork.Interficies;
using CallaBex.S50.SageNetwork.Negocio;
using System.Resources;
using brinoria.@global;
using CallaBex.ERP.SEPA;

namespace CallaBex.S50.SageNetwork.DataAccess
{
	public class SageNetworkDocumentoVentaFicheroAdjuntoDTO : ISageNetworkDocumentoVentaFicheroAdjuntoDTO
	{
     	public SageNetworkDocumentoVentaDTO _Parent;
		
        public string _Empresa { get; set; } = string.Empty;
		public string _NetworkId { get; set; } = string.Empty;
		public string _Fichero { get; set; } = string.Empty;
		public int _Relacion { get; set; } = 3;
		public string _RelaErpKey { get; set; } = string.Empty; // Se guarda la ERPKEY DEL DOCUMENTO ORIGINAL CORRESPONDIENTE
		public TipoEstadoSincronizacion? _EstadoSinc { get; set; } = TipoEstadoSincronizacion.No_Sincronizado;
		public DateTime? _FechaSinc { get; set; } = null;
        public string _ErpKey { get; set; } = null;

		/// <summary>
		/// A field initializer runs before any constructor body, so every instance, clones
		/// included, reads the global "wl_serfact" variable at the moment it is created.
		/// </summary>
		protected bool _llSer_Fact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

		public SageNetworkDocumentoVentaFicheroAdjuntoDTO()
        {
        }

        /// <summary>
        /// Both arguments must be non-null: the first step dereferences _Parent, and every later
        /// step indexes row. EMPRESA, FICHERO, RELACION, ESTADOSINC, FECHASINC, NETWORKID and
        /// guid_id must exist, and RELAERPKEY must also exist for invoices.
        /// </summary>
        public SageNetworkDocumentoVentaFicheroAdjuntoDTO(SageNetworkDocumentoVentaDTO toParent, DataRow row) : this()
        {
            this._Parent = toParent;

			// For any other document type _RelaErpKey keeps its empty-string default.
			if (this._Parent._TipoDocumento == eTipoDocumento.FacturaVenta)
			{
				this._RelaErpKey = Convert.ToString(row["RELAERPKEY"]).Trim();
			}
			
			this._Empresa = Convert.ToString(row["EMPRESA"]);		
            this._Fichero = Convert.ToString(row["FICHERO"]).Trim();
            // This read is unguarded, so a DBNull RELACION throws InvalidCastException rather than
            // keeping the default of 3.
            this._Relacion = Convert.ToInt32(row["RELACION"]);           
			if (row["ESTADOSINC"] == null || row["ESTADOSINC"] == DBNull.Value)
            {
                this._EstadoSinc = null;
            }
            else
            { 
                // The cast accepts any integer, even one matching no named
                // TipoEstadoSincronizacion member. DBNull gives null, not No_Sincronizado.
                this._EstadoSinc = (TipoEstadoSincronizacion)Convert.ToInt32(row["ESTADOSINC"]);
            }
            this._FechaSinc = Convert.IsDBNull(row["FECHASINC"]) ? null : Convert.ToDateTime(row["FECHASINC"]);
            this._NetworkId = Convert.ToString(row["NETWORKID"]).Trim();
            // _ErpKey is taken from the guid_id column, not from an ERPKEY column.
            this._ErpKey = Convert.ToString(row["guid_id"]).Trim();
        }

        /// <summary>
        /// Strings are immutable and the other fields are value types, so editing the copy never
        /// changes the original. _Parent is left null in the copy.
        /// </summary>
        public SageNetworkDocumentoVentaFicheroAdjuntoDTO _Clonar()
        {
            SageNetworkDocumentoVentaFicheroAdjuntoDTO ret = new SageNetworkDocumentoVentaFicheroAdjuntoDTO()
            {                               
				_Empresa = this._Empresa,
                _Fichero = this._Fichero,
                _Relacion = this._Relacion,
				_RelaErpKey = this._RelaErpKey,
				_NetworkId = this._NetworkId,
                _EstadoSinc = this._EstadoSinc,
                _FechaSinc = this._FechaSinc,
                _ErpKey = this._ErpKey
            };

            return ret;
        }
	}
}
