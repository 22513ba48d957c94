using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using brinoria;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.db;
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.empresa;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.DataVisualization.Charting;
using CallaBex.S50.SageNetwork.Negocio;

namespace brinoria.cliente
{
	public partial class PrevisionCobro : ewMante, IDivisaOperable, IDivisaOperableTipoCambio, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IMarcaImpreso, IPrevisionCobroRECC, IPrevisionRECC
	{
		/// <summary>
		/// Metodo interno _New para crear el objeto en funcion de los datos de la factura y empresa
		/// </summary>
		/// <param name="tcCliente">Codigo de cliente</param>
		/// <param name="tcEmpresa">Empresa que formaliza la venta</param>
		/// <param name="tcFactura">Numero de factura</param>
		/// <param name="tnOrden">Orden - puede existir mas de una orden cuando se formaliza la venta aplazada en vencimientos</param>
		/// <param name="tnImpagado">Marca de impagado</param>
		/// <param name="tnPendiente">Marca de pendiente</param>
		/// <param name="tnImporte">Importe en Euros en funcion de la divisa</param>
		/// <param name="tdEmision">Fecha de emision / factura</param>
		/// <param name="tdVencim">Fecha de vencimiento del cobro</param>
		/// <param name="tcMoneda">Divisa</param>
		/// <param name="tnCambio">Cambio si la divisa en el momento de formalizar la venta no es euros</param>
		/// <param name="tnImporteDiv">Importe en divisa segun el cambio</param>
		/// <param name="tnNum_Banco">Código de vuelta de un cobro impagado. Si es un cobro es = 0, si es una devolución tiene algo en esta columna. Se obtiene la PREVI_CL.NUM_BANCO.</param>
		/// <param name="tcReferencia">Referencia de mandato para cobros por domiciliación bancaria</param>
		/// <param name="tcSIIFraMod">Codigo modelo 349 retencion - se utiliza para los envios del SII (Suministro Inmediato de Informacion en IVA de MEH</param>
		/// <param name="tdFecha_Oper">Fecha de operación</param>
		public void _New(string tcCliente, string tcEmpresa, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, string tcReferencia, string tcSIIFraMod, DateTime? tdFecha_Oper, string tcVendedor = "", string tcFpago = "", string tcMandato = "", bool tlRecc = false, int tnPeriodo = 0, string tcCobrador = "", decimal tnCambio = 1, decimal tnImporteDiv = 0, string tcImpreso = "N", string tcImpago = "N", string tcConcepto = "", string tcGuidFactura = "")
		{
			// This overload always stores contabcob as false.
			newPrev(tcCliente, tcEmpresa, tcFactura, tnOrden, tnImpagado, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tdFecha_Oper, tcVendedor, tcFpago, tcMandato, tlRecc, tnPeriodo, tcCobrador, tnCambio, tnImporteDiv, tcImpreso, tcImpago, tcConcepto, tcReferencia, tcSIIFraMod, tcGuidFactura, false);	
		}

		/// <summary>
		/// Metodo interno _New para crear el objeto en funcion de los datos de la factura y empresa
		/// </summary>
		/// <param name="tcCliente">Codigo de cliente</param>
		/// <param name="tcEmpresa">Empresa que formaliza la venta</param>
		/// <param name="tcFactura">Numero de factura</param>
		/// <param name="tnOrden">Orden - puede existir mas de una orden cuando se formaliza la venta aplazada en vencimientos</param>
		/// <param name="tnImpagado">Marca de impagado</param>
		/// <param name="tnPendiente">Marca de pendiente</param>
		/// <param name="tnImporte">Importe en Euros en funcion de la divisa</param>
		/// <param name="tdEmision">Fecha de emision / factura</param>
		/// <param name="tdVencim">Fecha de vencimiento del cobro</param>
		/// <param name="tcMoneda">Divisa</param>
		/// <param name="tnCambio">Cambio si la divisa en el momento de formalizar la venta no es euros</param>
		/// <param name="tnImporteDiv">Importe en divisa segun el cambio</param>
		/// <param name="tnNum_Banco">Código de vuelta de un cobro impagado. Si es un cobro es = 0, si es una devolución tiene algo en esta columna. Se obtiene la PREVI_CL.NUM_BANCO.</param>
		/// <param name="tcReferencia">Referencia de mandato para cobros por domiciliación bancaria</param>
		/// <param name="tcSIIFraMod">Codigo modelo 349 retencion - se utiliza para los envios del SII (Suministro Inmediato de Informacion en IVA de MEH</param>
		/// <param name="tdFecha_Oper">Fecha de operación</param>
		public void _New(bool tlContabCob, string tcCliente, string tcEmpresa, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, string tcReferencia, string tcSIIFraMod, DateTime? tdFecha_Oper, string tcGuidFactura, string tcVendedor = "", string tcFpago = "", string tcMandato = "", bool tlRecc = false, int tnPeriodo = 0, string tcCobrador = "", decimal tnCambio = 1, decimal tnImporteDiv = 0, string tcImpreso = "N", string tcImpago = "N", string tcConcepto = "")
		{
			// Only this overload lets the caller set contabcob.
			newPrev(tcCliente, tcEmpresa, tcFactura, tnOrden, tnImpagado, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tdFecha_Oper, tcVendedor, tcFpago, tcMandato, tlRecc, tnPeriodo, tcCobrador, tnCambio, tnImporteDiv, tcImpreso, tcImpago, tcConcepto, tcReferencia, tcSIIFraMod, tcGuidFactura, tlContabCob);	
		}

		/// <summary>
		/// Metodo interno _New para crear el objeto en funcion de los datos de la factura y empresa
		/// </summary>
		/// <param name="tcCliente">Codigo de cliente</param>
		/// <param name="tcEmpresa">Empresa que formaliza la venta</param>
		/// <param name="tcFactura">Numero de factura</param>
		/// <param name="tnOrden">Orden - puede existir mas de una orden cuando se formaliza la venta aplazada en vencimientos</param>
		/// <param name="tnImpagado">Marca de impagado</param>
		/// <param name="tnPendiente">Marca de pendiente</param>
		/// <param name="tnImporte">Importe en Euros en funcion de la divisa</param>
		/// <param name="tdEmision">Fecha de emision / factura</param>
		/// <param name="tdVencim">Fecha de vencimiento del cobro</param>
		/// <param name="tcMoneda">Divisa</param>
		/// <param name="tnCambio">Cambio si la divisa en el momento de formalizar la venta no es euros</param>
		/// <param name="tnImporteDiv">Importe en divisa segun el cambio</param>
		/// <param name="tnNum_Banco">Código de vuelta de un cobro impagado. Si es un cobro es = 0, si es una devolución tiene algo en esta columna. Se obtiene la PREVI_CL.NUM_BANCO.</param>
		/// <param name="tcReferencia">Referencia de mandato para cobros por domiciliación bancaria</param>
		/// <param name="tcSIIFraMod">Codigo modelo 349 retencion - se utiliza para los envios del SII (Suministro Inmediato de Informacion en IVA de MEH</param>
		/// <param name="tdFecha_Oper">Fecha de operación</param>
		public void _New(string tcCliente, string tcEmpresa, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, string tcReferencia, string tcSIIFraMod, DateTime? tdFecha_Oper, string tcGuidFactura, string tcVendedor = "", string tcFpago = "", string tcMandato = "", bool tlRecc = false, int tnPeriodo = 0, string tcCobrador = "", decimal tnCambio = 1, decimal tnImporteDiv = 0, string tcImpreso = "N", string tcImpago = "N", string tcConcepto = "")
		{
			newPrev(tcCliente, tcEmpresa, tcFactura, tnOrden, tnImpagado, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tdFecha_Oper, tcVendedor, tcFpago, tcMandato, tlRecc, tnPeriodo, tcCobrador, tnCambio, tnImporteDiv, tcImpreso, tcImpago, tcConcepto, tcReferencia, tcSIIFraMod, tcGuidFactura, false);	
		}

		/// <summary>
		/// Metodo privado para crear el objeto de previsiones en funcion de los datos de la factura y empresa
		/// </summary>
		/// <param name="tcCliente">Codigo de cliente</param>
		/// <param name="tcEmpresa">Empresa que formaliza la venta</param>
		/// <param name="tcFactura">Numero de factura</param>
		/// <param name="tnOrden">Orden - puede existir mas de una orden cuando se formaliza la venta aplazada en vencimientos</param>
		/// <param name="tnImpagado">Marca de impagado</param>
		/// <param name="tnPendiente">Marca de pendiente</param>
		/// <param name="tnImporte">Importe en Euros en funcion de la divisa</param>
		/// <param name="tdEmision">Fecha de emision / factura</param>
		/// <param name="tdVencim">Fecha de vencimiento del cobro</param>
		/// <param name="tcMoneda">Divisa</param>
		/// <param name="tnCambio">Cambio si la divisa en el momento de formalizar la venta no es euros</param>
		/// <param name="tnImporteDiv">Importe en divisa segun el cambio</param>
		/// <param name="tnNum_Banco">Código de vuelta de un cobro impagado. Si es un cobro es = 0, si es una devolución tiene algo en esta columna. Se obtiene la PREVI_CL.NUM_BANCO.</param>
		/// <param name="tcReferencia">Referencia de mandato para cobros por domiciliación bancaria</param>
		/// <param name="tcSIIFraMod">Codigo modelo 349 retencion - se utiliza para los envios del SII (Suministro Inmediato de Informacion en IVA de MEH</param>
		/// <param name="tdFecha_Oper">Fecha de operación</param>
		private void newPrev(string tcCliente, string tcEmpresa, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, DateTime? tdFecha_Oper, string tcVendedor = "", string tcFpago = "", string tcMandato = "", bool tlRecc = false, int tnPeriodo = 0, string tcCobrador = "", decimal tnCambio = 1, decimal tnImporteDiv = 0, string tcImpreso = "N", string tcImpago = "N", string tcConcepto = "", string tcReferencia = "", string tcSIIFraMod = "", string tcGuidFactura = "", bool tlContabCob = false)
		{			
			bool Ok = false;
			DataTable lodatatable = new DataTable(); 

			_Addons_New(TipoExecute.Before, tcCliente, tcEmpresa, tcFactura, tnOrden, tnImpagado, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tdFecha_Oper, tcVendedor, tcFpago, tcMandato, tlRecc, tnPeriodo, tcCobrador, tnCambio, tnImporteDiv, tcImpreso, tcImpago, tcConcepto);

			// A period of 0 means the current year, read from wc_any. Convert.ToInt16 throws if
			// that value is not numeric or is above 32767.
			int nAny = (tnPeriodo == 0 ? Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")) : tnPeriodo);	

			// Banco Previsto
			string cBancoPrevisto = "";
			// The client already held in memory supplies the expected bank when it is the same
			// one. Any other client is read from CLIENTES.
			if (_oCli != null && _oCli._Codigo == tcCliente)
			{
				cBancoPrevisto = _oCli._BancoPrevisto;
			}
			else 
			{
				cBancoPrevisto = DB.SQLValor("CLIENTES", "CODIGO", tcCliente, "BANCO_PREV", "GESTION").ToString();
			}

			// Volcado de datos pendientes a la clase para evitar su perdida
			this._DescargarDatos();

			// Looks for the exact six-part key first. If the row already exists nothing is
			// inserted and Ok stays true, so the existing record is reused as it stands and is
			// never overwritten with the new values.
			Ok = DB.SQLExec("select empresa,periodo,factura from " + DB.SQLDatabase("comunes", "previ_cl") + 
					" where empresa=" + DB.SQLString(tcEmpresa) + 
					  " and periodo=" + DB.SQLString(nAny) +
					  " and factura=" + DB.SQLString(tcFactura) + 
					  " and orden=" + DB.SQLString(tnOrden) + 
					  " and impagado=" + DB.SQLString(tnImpagado) + 
					  " and pendiente=" + DB.SQLString(tnPendiente), ref lodatatable, 0, false); 

			if (Ok)
			{
				if (lodatatable.Rows.Count == 0)
				{
					DataTable dtConcep = new DataTable();
					// Each later due date of the same invoice takes its concept from order 1, when
					// order 1 has a non-blank one. That way every due date of a split sale carries
					// the same concept. A blank concept on order 1 leaves tcConcepto as passed.
					DB.SQLExec("select empresa,periodo,factura,concepto from " + DB.SQLDatabase("comunes", "previ_cl") +
						" where empresa=" + DB.SQLString(tcEmpresa) +
						  " and periodo=" + DB.SQLString(nAny) +
						  " and factura=" + DB.SQLString(tcFactura) +
						  " and orden=" + DB.SQLString(1) +
						  " and impagado=" + DB.SQLString(tnImpagado) +
						  " and pendiente=" + DB.SQLString(tnPendiente), ref dtConcep, 0, false);

					if (dtConcep != null && dtConcep.Rows.Count > 0 && !string.IsNullOrWhiteSpace(dtConcep.Rows[0]["Concepto"].ToString()))
					{
						tcConcepto = dtConcep.Rows[0]["Concepto"].ToString().Trim();
					}
						

					Ok  = DB.SQLExec("insert into " + DB.SQLDatabase("comunes", "previ_cl") + 
							 " (usuario,empresa,periodo,factura,orden,impagado,pendiente,cliente,f_pago,divisa,cambio,vendedor,cobrador, impreso,impago,num_banco, importe,importediv,emision,vencim,fec_oper,mandato,banco_prev,recc, concepto, referencia, siiframod, invoiceid, contabcob)" +
						"values ( " + DB.SQLString(_lcUsuario) + ", " + DB.SQLString(tcEmpresa) + ", " + DB.SQLString(nAny) + ", " + DB.SQLString(tcFactura) + ", " + DB.SQLString(tnOrden) + ", " + 
						            DB.SQLString(tnImpagado) + ", " + DB.SQLString(tnPendiente) + ", " + DB.SQLString(tcCliente) + "," + DB.SQLString(tcFpago) + "," +
									DB.SQLString(tcMoneda) + "," + DB.SQLString(tnCambio) + "," + DB.SQLString(tcVendedor) + "," + DB.SQLString(tcCobrador) + "," +
									DB.SQLString(tcImpreso) + "," + DB.SQLString(tcImpago) + "," + DB.SQLString(tnNum_Banco) + "," + 
									DB.SQLString(tnImporte) + "," + DB.SQLString(tnImporteDiv) + "," + 
									DB.SQLString(tdEmision) + "," + DB.SQLString(tdVencim) + "," + (tdFecha_Oper != null ? DB.SQLString(tdFecha_Oper.Value) : "null") + "," +
									DB.SQLString(tcMandato) + "," +  DB.SQLString(cBancoPrevisto) + "," +
									DB.SQLString(tlRecc) + "," + DB.SQLString(tcConcepto) + "," + DB.SQLString(tcReferencia) + "," + DB.SQLString(tcSIIFraMod) + "," +
									DB.SQLString(tcGuidFactura) + ", " + DB.SQLString(tlContabCob) + ")");
					if (!Ok)
					{
						Gestionar_Mensaje("Error en la consulta INSERT para actualizar registro PREVI_CL.", "_New");
					}
				}
			}
			else
			{
				Gestionar_Mensaje("Error en la consulta SELECT para comprobar la existencia registro PREVI_CL.", "_New");
			}

			if (Ok)
			{
				// The key is built in the same order as the multikey:
				// Empresa|Periodo|Factura|Orden|Impagado|Pendiente. For example, company "01",
				// invoice "F1", order 2, impagado 0 and pendiente 0 give "01|<period>|F1|2|0|0".
				// It is set only when the select, and the insert if one was needed, succeeded.
				_Codigo = tcEmpresa + "|" + nAny.ToString().Trim() + "|" + tcFactura + "|" + tnOrden.ToString().Trim() + 
						"|" + tnImpagado.ToString().Trim() + "|" + tnPendiente.ToString().Trim();
				// Only an object with no client loaded reads the row. An object that is already
				// filled keeps its current values and does not pick up those of the existing row.
				if (string.IsNullOrWhiteSpace(_Cliente))
					_Load();
			}
			
			_Addons_New(TipoExecute.After, tcCliente, tcEmpresa, tcFactura, tnOrden, tnImpagado, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tdFecha_Oper, tcVendedor, tcFpago, tcMandato, tlRecc, tnPeriodo, tcCobrador, tnCambio, tnImporteDiv, tcImpreso, tcImpago, tcConcepto);
		}

		public bool _Revisar_Exportar()
		{
		DataTable lotable = new DataTable();
		DataTable lotable2 = new DataTable();
		String[] aParam = new String[1];
		String lcSQL, lcNumero = string.Empty, lcLetra = string.Empty ;
		bool Result = false;
		// The export mark is reset by writing this fixed date, not null.
		DateTime ldCadena = new DateTime(1899,01,01);

			lcSQL = "SELECT letra, numero, exportar FROM " + DB.SQLDatabase("", "c_albven") +
					" WHERE empresa = " + DB.SQLString(this._Empresa) + " and factura = " + DB.SQLString(this._Factura);

			aParam[0] = Convert.ToString(this._Ejercicio).Trim();

			if (DB.SQLExecEjer(lcSQL, ref lotable, aParam))
			{
				foreach (DataRow dr in lotable.Rows) 
				{
					// Only delivery notes that already carry an export mark are touched. The
					// result reflects the last UPDATE only, and it is false when no delivery note
					// of the invoice had a mark.
					if (dr["exportar"] != System.DBNull.Value)
					{
						lcNumero = Convert.ToString(dr["numero"]);
						lcLetra = Convert.ToString(dr["letra"]);

						Result = DB.SQLExecEjer("UPDATE " + DB.SQLDatabase("", "c_albven") + " SET exportar = " + DB.SQLString(ldCadena) +	
							                    " WHERE empresa = " + DB.SQLString(this._Empresa) + " and numero = " + DB.SQLString(lcNumero) +
							                    " and letra = " + DB.SQLString(lcLetra), ref lotable2, aParam);
					}
				}
			}

			return Result;
		}
		
		public bool _Actualizar_Asi_Ticket(string tcOldNumero = "")
		{
			DataTable lotable = new DataTable();
			string lcSQL;
			string cNumero = "";
			string tcCondNumero = "";
			string nejerticket = "";

			// The method returns false without touching tickets when the TPV module is not
			// registered or no point-of-sale cash register is configured.
			if (Convert.ToString(DB.SQLValor("MODULOS", "NOMBRE", "TPV", "NOMBRE", "COMUNES")).Trim() != "TPV")
				return false;

			if (string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"))))
			{
				return false;
			}

			nejerticket = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

			if (string.IsNullOrWhiteSpace(tcOldNumero))
			{
				// The ticket number is factura/orden/pendiente followed by the year without its
				// first two characters. Substring(2) throws if the year text is shorter than 2
				// characters.
				cNumero = _Factura.Trim() + "/" + Convert.ToString(_Orden).Trim() + "/" + Convert.ToString(_Pendiente).Trim() + "/" + Convert.ToString(_Ejercicio).Substring(2);
			}
			else 
			{
				cNumero = tcOldNumero;
				tcCondNumero = _Factura.Trim() + "/" + Convert.ToString(_Orden).Trim() + "/" + Convert.ToString(_Pendiente).Trim() + "/" + Convert.ToString(_Ejercicio).Substring(2);
				// When an old number is given, the ticket is found by that old number and renamed
				// to the current format in the same UPDATE. The quotes are doubled because the
				// value is spliced in literally.
				tcCondNumero = ", numero = '" + tcCondNumero.PadLeft(20).Replace("'", "''") + "' ";
			}
			
			// Ticket numbers are stored right-aligned in 20 characters, so the lookup must use the
			// same padding.
			cNumero = cNumero.PadLeft(20);
			lcSQL= "update " + DB.SQLDatabase("tpv", "tikets") + 
				       " set asi = " + DB.SQLString(_Asi) + " " + tcCondNumero + 
				   " where ejercicio = " + DB.SQLString(nejerticket.PadRight(15, ' ')) +
				      " and empresa = " + DB.SQLString(_lcEmpresa) + 
				      " and numero = '" + cNumero.Replace("'", "''") + "' " +
				      " and letra = '  ' " +
				      " and tipo = 4 ";

			return DB.SQLExec(lcSQL, ref lotable);

		}

		public bool ExistePrevision(String tcEmpresa, String tcCliente, String tcFactura, Int32 tcPeriodo)
		{
			bool Resul = false;
			DataTable lotable = new DataTable();

			DB.SQLExec("Select empresa, periodo, cliente, factura, orden, divisa From " + DB.SQLDatabase("comunes", "previ_cl") + 
			           " where empresa =" + DB.SQLString(tcEmpresa) +
			           " and cliente =" + DB.SQLString(tcCliente) +
			           " and factura =" + DB.SQLString(tcFactura.Trim().PadLeft(10)) +
			           " and orden = '1'" +
			           " and periodo =" + tcPeriodo.ToString(), ref lotable);

			if (lotable.Rows.Count > 0)
				Resul = true;

			FUNCTIONS._DisposeDatatable(lotable);
			
			return Resul;
		}

		public bool ExistePrevision(String tcEmpresa, String tcCliente, String tcFactura, Int32 tcPeriodo, out int tnorden)
		{
			bool Resul = false;
			// When nothing qualifies, tnorden is 1. Otherwise it is the order of the first row
			// whose pendiente is false, in whatever order the rows come back.
			tnorden = 1;
			DataTable lotable = new DataTable();
			
			DB.SQLExec("Select empresa, periodo, cliente, factura, orden, divisa, pendiente From " + DB.SQLDatabase("comunes", "previ_cl") + 
			           " where empresa =" + DB.SQLString(tcEmpresa) +
			           " and cliente =" + DB.SQLString(tcCliente) +
			           " and factura =" + DB.SQLString(tcFactura.Trim().PadLeft(10)) +
			           " and periodo =" + tcPeriodo.ToString(), ref lotable);

			if (lotable.Rows.Count > 0)
			{
				foreach (DataRow lodr in lotable.Rows) 
				{
					if(Convert.ToBoolean(lodr["pendiente"]) == false)
					{
						Resul = true;
						tnorden = Convert.ToInt32(lodr["orden"]);
						break;
					}
				}
			}
			
			FUNCTIONS._DisposeDatatable(lotable);
			
			return Resul;
		}

        public bool ExistePrevision(String tcEmpresa, String tcFactura, Int32 tcPeriodo, out int tnorden)
        {
            bool Resul = false;
            tnorden = 1;
            DataTable lotable = new DataTable();

            DB.SQLExec("Select empresa, periodo, cliente, factura, orden, divisa, pendiente From " + DB.SQLDatabase("comunes", "previ_cl") +
                       " where empresa =" + DB.SQLString(tcEmpresa) +
                       " and factura =" + DB.SQLString(tcFactura.Trim().PadLeft(10)) +
                       " and periodo =" + tcPeriodo.ToString(), ref lotable);

            if (lotable.Rows.Count > 0)
            {
                foreach (DataRow lodr in lotable.Rows)
                {
                    if (Convert.ToBoolean(lodr["pendiente"]) == false)
                    {
                        Resul = true;
                        tnorden = Convert.ToInt32(lodr["orden"]);
                        break;
                    }
                }
            }

            FUNCTIONS._DisposeDatatable(lotable);

            return Resul;
        }

		public bool ObtenerPendientePrevision(String tcEmpresa, String tcFactura, Int32 tcPeriodo, int tnOrden, out int tnPendiente)
		{
			bool Resul = false;
			
			DataTable lotable = new DataTable();
			
			DB.SQLExec("Select pendiente From " + DB.SQLDatabase("comunes", "previ_cl") + 
			           " where empresa =" + DB.SQLString(tcEmpresa) +
			           " and factura =" + DB.SQLString(tcFactura.Trim().PadLeft(10)) +
			           " and orden = " + tnOrden.ToString() +
			           " and periodo =" + tcPeriodo.ToString() + " and usuario <> ''  ORDER BY pendiente ASC", ref lotable);

			if(lotable != null && lotable.Rows.Count > 0){
				Resul = true;
				tnPendiente = Convert.ToInt32(lotable.Rows[0]["pendiente"]);
			}
			else{
				tnPendiente = 0;
			}

			
			FUNCTIONS._DisposeDatatable(lotable);
			
			return Resul;
		}

		// Actualiza la información en la clase de un registro concreto de la base de datos
		// Los Gets deben de responder a la consulta que se configura en este evento.
		public override void _Load()
		{
			string lcSql = string.Empty;
			DataTable lotable = new DataTable();
			this._Pantalla = "PREV_COB";

			// Lectura y rellenado de datos del registro definido en _Codigo
			base._Load();

			if (!string.IsNullOrWhiteSpace(_Cliente))
			{
				if (_oCli == null)
				{
					var cli = new Cliente(_Cliente);
					_oCli = cli;
				}
				else if (_oCli._Codigo != _Cliente)
				{
					_oCli._Codigo = _Cliente;
				}
			}

			_Observacion = "";
			if (!string.IsNullOrWhiteSpace(_Empresa) &&
				!string.IsNullOrWhiteSpace(_Factura))
			{
				if (DB.SQLExec("select p.observacio from " + DB.SQLDatabase("comunes", "previobs") + " p " +
									" where p.empresa=" + DB.SQLString(_Empresa) +
										"  and p.periodo=" + DB.SQLString(_Ejercicio) +
										"  and p.factura=" + DB.SQLString(_Factura) +
										"  and p.orden=" + DB.SQLString(_Orden) +
										"  and p.impagado=" + DB.SQLString(_Impagado) +
										"  and p.pendiente=" + DB.SQLString(_Pendiente)
									, ref lotable) &&
					lotable.Rows.Count > 0)
				{
					_Observacion = Convert.ToString(lotable.Rows[0]["observacio"]);
				}

				Comprobar_GuidFactura();
			}
			// The entry number is captured right after loading so that later changes to _Asi can
			// be compared against it.
			_cOldAsi = _Asi;
			_Linkado = false;
		}

		[ExcludeFromCodeCoverage]
		private void Comprobar_GuidFactura()
		{
			// The invoice identifier is resolved only when blank. It comes from the invoice
			// header, then from the accounting entries, and only for a year present in the
			// ejercicio list. If neither source has it, a new GUID is generated, so the field is
			// never left empty after load.
			if (string.IsNullOrWhiteSpace(_GuidFactura))
			{
				String lcAny = string.Empty;
				DataTable lotable = new DataTable();

				String[] aParam = new String[1];
				aParam[0] = Convert.ToString(_Ejercicio).Trim();

				List<string> loGestiones = FUNCTIONS._GetEjercicios();

				if (loGestiones.Count > 0 && loGestiones.Contains(aParam[0]))
				{
					if (DB.SQLExecEjer("SELECT invoiceid FROM " + DB.SQLDatabase("", "c_factuven") + " WHERE empresa = " + DB.SQLString(this._Empresa) +
										" AND numero = " + DB.SQLString(this._Factura), ref lotable, aParam) && lotable.Rows.Count > 0)
					{
						_GuidFactura = Convert.ToString(lotable.Rows[0]["invoiceid"]);
					}
					else
					{
						lotable.Clear();
						if (DB.SQLExecEjer("SELECT invoiceid FROM " + DB.SQLDatabase("", "asientos") + " WHERE empresa = " + DB.SQLString(this._Empresa) +
										" AND factura = " + DB.SQLString(this._Factura), ref lotable, aParam) && lotable.Rows.Count > 0)
						{
							_GuidFactura = Convert.ToString(lotable.Rows[0]["invoiceid"]);
						}
					}
				}

				if (string.IsNullOrWhiteSpace(_GuidFactura))
				{
					_GuidFactura = Guid.NewGuid().ToString();
				}

				FUNCTIONS._DisposeDatatable(lotable);
			}
		}

		/// <summary>
		/// Asigna el número de pendiente el multiclave. Pues pendiente esta mal definido como campo de la tabla
		/// y como clave (gestion). 
		/// </summary>
		/// <returns></returns>
		public override string _MultiClave_To_String()
		{
			string lcClave = base._MultiClave_To_String();

			int nPendiente;
			if (ObtenerPendientePrevision(_Empresa, _Factura, _Ejercicio, _Orden, out nPendiente))
			{
				string[] lcClaves = lcClave.Split('|');
				// The pendiente part is replaced only when the key has exactly six parts.
				// Otherwise the base key is returned unchanged.
				if (lcClaves.Count() == 6) //Empresa|Periodo|Factura|Orden|Impagado|Pendiente
				{
					lcClaves[5] = Convert.ToString(nPendiente); //Pendiente
					lcClave = string.Join("|", lcClaves);
				}
			}

			return lcClave;
		}

		/// <summary>
		/// Metodo _New a nivel de GET para asignar valores en la instanciacion de la clase PrevisionCobro.
		/// </summary>
		public override void _New(string tcCodigo = "")
		{
			// The defaults are set before base._New so the base initialisation starts from the
			// company currency, a rate of 1 and the "N" marks.
			_Divisa = _lcMonedaEmpresa;
			_Cambio = 1.0M;
			_Usuario = _lcUsuario;
			_Impago = "N";
			_Impreso = "N";

			base._New(tcCodigo);
		}

		/// <summary>
		/// Metodo _Delete
		/// </summary>
		public override bool _Delete()
		{
			const string cOldAsi = "ASIENTO DEVOLUCION";
			string lcConcepto= string.Empty, lcGestion = string.Empty;
			string lcOriginal = DB.Ejercicio_EW;
			string lcMirror = string.Empty;
			string lcNumero = string.Empty;
			DataTable lotableAux = new DataTable();
			DataTable lotable = new DataTable();
			
			DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") +
						" WHERE PERIODO = " + DB.SQLString(_Ejercicio) +
						" AND EMPRESA = " + DB.SQLString(_Empresa) +
						" AND FACTURA = " + DB.SQLString(_Factura) +
						" AND ORDEN = " + DB.SQLString(_Orden) +
						" AND IMPAGADO > 0 " +
						" ORDER BY IMPAGADO DESC ", ref lotable);

			// The rows come back with the highest impagado first, so row 0 is the latest return of
			// this due date. The restore path runs only when that row is marked as unpaid ("S")
			// and has a concept.
			if (lotable != null && lotable.Rows.Count>0 && !string.IsNullOrWhiteSpace(lotable.Rows[0]["Concepto"].ToString()) && lotable.Rows[0]["Impago"].ToString()=="S")
			{
				lcConcepto = lotable.Rows[0]["Concepto"].ToString().Trim();
				bool llcOldAsi  = lcConcepto.IndexOf(cOldAsi) >= 0 ? true : false;

				//Si el concepto en el PREVI_CL estaba deshabilitado, lo volvemos a habilitar, y eliminamos trazabilidad de impagos (por si acaso)
				PrevisionCobro loPreviTemp = new PrevisionCobro(_Empresa, _Ejercicio, _Factura, _Orden, Convert.ToInt16(lotable.Rows[0]["Impagado"]), _Pendiente);
				loPreviTemp._Concepto = "";
				loPreviTemp._Save();
				this._Eliminar_Trazabilidad_Impagos(loPreviTemp._Guid_Id,"");
				loPreviTemp._Delete();

				// The record for the current impagado is rebuilt from the bank, collection, entry,
				// remittance and promissory note data of the deleted return. It stays marked as
				// unpaid only if the deleted return had impagado above 1, meaning earlier returns
				// still exist.
				loPreviTemp = new PrevisionCobro(_Empresa, _Ejercicio, _Factura, _Orden, _Impagado, _Pendiente);
				loPreviTemp._Impago = Convert.ToInt16(lotable.Rows[0]["Impagado"])> 1 ? "S" : "N";
				loPreviTemp._Concepto = "";
				loPreviTemp._Banco = Convert.ToString(lotable.Rows[0]["banco"]);
				loPreviTemp._Asiento = true;
				loPreviTemp._Fecha_Cobro = lotable.Rows[0]["cobro"] != DBNull.Value ? Convert.ToDateTime(lotable.Rows[0]["cobro"]) : this._Fecha_Cobro;
				loPreviTemp._Asi = Convert.ToString(lotable.Rows[0]["asi"]);
				loPreviTemp._Remesa = Convert.ToInt32(lotable.Rows[0]["remesa"]);
				loPreviTemp._Fecha_Remesa = lotable.Rows[0]["fecreme"] != DBNull.Value ? Convert.ToDateTime(lotable.Rows[0]["fecreme"]) : this._Fecha_Remesa;
				loPreviTemp._Pagare = Convert.ToString(lotable.Rows[0]["pagare"]);
				loPreviTemp._Save();


				// For returns whose concept holds "ASIENTO DEVOLUCION", the accounting entry is
				// deleted. The connection is switched to that period's database when the period
				// differs from the current one. This path returns true early, so base._Delete, the
				// closing-history cleanup and the credit-limit recalculation do not run.
				if (llcOldAsi)
				{
					if (_lcAny != lotable.Rows[0]["periodo"].ToString())
					{
						if (!string.IsNullOrWhiteSpace(_lcGrupo))
						{
							// With a company group set, the period's connection is looked up for
							// that group only.
							lcGestion = Convert.ToString(DB.SQLValor("EJERCICI", "[ANY] = "+ DB.SQLString(lotable.Rows[0]["periodo"].ToString()) +" AND GRUPO" , DB.SQLString(_lcGrupo), "CONEXION", "COMUNES"));
						}
						else
						{
							lcGestion = Convert.ToString(DB.SQLValor("EJERCICI", "[ANY]" , DB.SQLString(lotable.Rows[0]["periodo"].ToString()), "CONEXION", "COMUNES"));
						}

						if (!string.IsNullOrWhiteSpace(lcGestion))
						{
							DB.SQLPredeterminarGestion(lcGestion);
						}
					}

					// The entry number is whatever follows the literal in the concept. It is cut
					// or right-padded to exactly 20 characters, the width Asientos is given here.
					lcNumero = lcConcepto.Replace("ASIENTO DEVOLUCION", "").Trim();
					if (lcNumero.Length >= 20)
					{
						lcNumero = lcNumero.Substring(0, 20);
					}
					else
					{
						lcNumero = lcNumero.PadRight(20);
					}

					Asientos loAsi = new Asientos(lcNumero, eTipoOrigenAsiento.Defecto);
					loAsi._Delete();

					// The original database is restored only on this path. The other paths never
					// change it.
					DB.SQLPredeterminarGestion(lcOriginal);
					return true;
				}
			}

			if (_lSageNetwork)
			{
				SageNetworkGestionPrevisionesBU bu = new SageNetworkGestionPrevisionesBU();
				bu.BorrarPrevision(this);
			}
			// The closing-history rows are deleted only if the base delete succeeded, because &&
			// short-circuits.
			bool Ok = base._Delete() && _DeleteHistoricoCambioCierre();

			if (Ok)
			{
				// Recalcular limite credito
				this.CalcularLimiteCredito();
			}

			return Ok;
		}
	}
}
