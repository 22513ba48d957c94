/*
 * Part of the generic sales document class. It checks invoice dates against closed months, finds
 * document keys by customer reference and lets add-ons adjust the list, and caches VAT type,
 * salesperson and withholding rows per code. It also runs the checks that decide whether a
 * document may be transferred. Each lookup checks its dictionary first and queries the GESTION
 * database only for a code not yet seen, so repeated codes cost one query. The transfer check
 * calls the general pre-validation first and tests full transfer only when that passes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Dynamic; // necesario para trabajar con datos dinámicos.

using System.Collections.Generic;
using brinoria.db;
using brinoria.global;
using brinoria.ewbase;
using Microsoft.VisualBasic;
using brinoria;
using Microsoft.CSharp.RuntimeBinder;
using System.Security.Cryptography;
using brinoria.interficies;
using brinoria.docsven;
using Newtonsoft.Json;
using brinoria.functions;
using CallaBex.Controls;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDisposable, IDivisaOperable, IDivisaOperableTipoCambio, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
                where _TipoDocCab : Docsven.IDocVentaCab
                where _TipoDocLin : Docsven.IDocVentaLin
                where _TipoDocPie : Docsven.IDocVentaPie
        {
            #region Implementación de IDocVenta

            /// <summary>
            /// In this class no attachments are prepared and the result is null, so callers must
            /// handle null; being virtual, document types can override it.
            /// </summary>
            public virtual List<CallaBex.S50.SageNetwork.Negocio.SageNetworkFicheroAdjuntar> _PrepararFicherosAdjuntosEnvioSageNetwork(string tcIdioma = null, string tcTemplate = null)
	        {
				return null;
	        }

			/// <summary>
			/// Empty here, so calling it on this class has no effect unless an override supplies
			/// one.
			/// </summary>
			public virtual void _EnviarAnulacionSageNetwork(string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey)
			{
			}

			/// <summary>
			/// Returns false when _Comprovar_Mes_Cerrado reports the invoice date's month as
			/// closed. The message is shown in a dialog when the document is linked to a form or
			/// messages are enabled; otherwise it is left in _Mensaje_Error for the caller to read.
			/// </summary>
			public bool _ValidContabilizarCerrado(DateTime tdFechaFactura)
	        {
				var msg = string.Empty;

				if (functions.FUNCTIONS._Comprovar_Mes_Cerrado(tdFechaFactura))
				{
					msg = "La fecha de la factura pertenece a un mes cerrado." + Environment.NewLine + "La fecha no es válida.";
					if (this._LinkForm || this._MostrarMensajes)
						_MessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.Yes);
					else
						this._Mensaje_Error = msg;
					return false;
				}

				return true;
	        }

			/// <summary>
			/// Matches REFERCLI against the trimmed reference within the current company only; the
			/// letter argument does not filter the query and is only passed on to the add-ons.
			/// </summary>
			public virtual List<string> _Buscar_Por_Referencia(string tcLetraReferencia, string tcNumeroReferencia)
			{
				List<string> lcNumeroDocumento = new List<string>();
				DataTable loTable = new DataTable();
                db.DB.SQLExec("SELECT LETRA, NUMERO " +
                              " FROM " + db.DB.SQLDatabase("GESTION", "REFALBCLI") + " WHERE " +
                              " REFERCLI = " + db.DB.SQLString(tcNumeroReferencia.Trim(), 0) +
                              " AND EMPRESA = " + db.DB.SQLString(Convert.ToString((object)brinoria.@global.EW_GLOBAL._Empresa._Codigo), 0) + " ", ref loTable, 0, false);
				// Each row becomes LETRA followed directly by NUMERO, e.g. "A" and "15" give
				// "A15". Distinct drops repeats when several rows point to the same document.
				lcNumeroDocumento = loTable.AsEnumerable().
									Select(loRow => Convert.ToString(loRow["LETRA"])
									+ Convert.ToString(loRow["NUMERO"]))
									.Distinct()
									.ToList<String>();
				// The table can be released here because the list already holds its own strings.
				functions.FUNCTIONS._DisposeDatatable(ref loTable);

				return _Buscar_Por_Referencia_Extension(tcLetraReferencia, tcNumeroReferencia, lcNumeroDocumento);
			}

			/// <summary>
			/// Each add-on receives the current list and its return value replaces it, so add-ons
			/// build on one another in dictionary order. If one throws, the error is shown through
			/// _Addons_Messagebox and the list keeps its value from before that add-on.
			/// </summary>
			protected List<string> _Buscar_Por_Referencia_Extension(string tcLetraReferencia, string tcNumeroReferencia, List<string> toListDocumentos)
			{
				if (this._Addons.Count > 0)
				{
					foreach (KeyValuePair<string, object> item in this._Addons)
					{
						try
						{
							toListDocumentos = ((_ExtensionDocVentaDocumento)item.Value)._Buscar_Por_Referencia(tcLetraReferencia, tcNumeroReferencia, toListDocumentos);
						}
						catch (Exception loEx)
						{
							this._Addons_Messagebox(item.Key, "_Buscar_Por_Referencia", loEx.Message);
						}
					}
				}

				return toListDocumentos;
			}

			/// <summary>
			/// The first call for a code reads the listed TIPO_IVA fields by CODIGO and stores the
			/// result. Later calls return the same dictionary instance, so callers that modify it
			/// change the cached copy.
			/// </summary>
			protected internal Dictionary<string, object> _Informacion_Tipo_Iva(string tcCodigo)
			{
				if (!this._TiposIvaDocumento.ContainsKey(tcCodigo))
				{
					string[] laCampos = new String[] { "iva", "recarg", "cta_iv_sop", "cta_iv_rep", "cta_re_sop", "cta_re_rep", "comunitari", "inmovil", "iva_cee", "deduce", "exento", "ag_viaje", "pendevrep", "pendedsop", "importar", "guid", "recsopcdev", "recrepcdev", "grupoiva", "ivaequierp", "territerp" };
					object[] laValores = new String[] { tcCodigo };
					Dictionary<string, object> loResultadoValor = new Dictionary<string, object>();
					// Whatever SQLValor returns is cached as is, so the table is not read again
					// for this code while the cache lives.
					loResultadoValor = db.DB.SQLValor("TIPO_IVA", new String[] { "CODIGO" }, laValores, laCampos, "GESTION");
					this._TiposIvaDocumento.Add(tcCodigo, loResultadoValor);
				}

				return this._TiposIvaDocumento[tcCodigo];
			}

			/// <summary>
			/// Same cache-then-query pattern as the VAT lookup, keyed by salesperson code against
			/// VENDEDOR.
			/// </summary>
			protected internal Dictionary<string, object> _Informacion_Vendedor(string tcCodigo)
			{
				if (!this._VendedoresDocumento.ContainsKey(tcCodigo))
				{
					string[] laCampos = new String[] { "codigo", "menoscomi", "com_dto", "comision" };
					object[] laValores = new String[] { tcCodigo };
					Dictionary<string, object> loResultadoValor = new Dictionary<string, object>();
					loResultadoValor = db.DB.SQLValor("VENDEDOR", new String[] { "CODIGO" }, laValores, laCampos, "GESTION");
					this._VendedoresDocumento.Add(tcCodigo, loResultadoValor);
				}
				return this._VendedoresDocumento[tcCodigo];
			}

			/// <summary>
			/// Same cache-then-query pattern, keyed by withholding code against TIPO_RET.
			/// </summary>
			protected internal Dictionary<string, object> _InformacionRetencion(string tcCodigo)
			{
				if (!this._TipoRetencionDocumento.ContainsKey(tcCodigo))
				{
					String[] laCampos = new String[] { "codigo", "retencion", "apliporcen" };
					Object[] laValores = new String[] { tcCodigo };
					var loResultadoValor = new Dictionary<string, object>();
					loResultadoValor = brinoria.db.DB.SQLValor("TIPO_RET", new String[] { "CODIGO" }, laValores, laCampos, "GESTION");
					_TipoRetencionDocumento.Add(tcCodigo, loResultadoValor);
				}
				return this._TipoRetencionDocumento[tcCodigo];
			}

			/// <summary>
			/// Returns a dictionary with "ok" and "mensajeerror". The checks run in this order and
			/// the first failure returns: document in use, no customer, no valid lines,
			/// _Es_Valido(false), add-on checks. The last two leave "mensajeerror" empty, so any
			/// explanation must come from those methods.
			/// </summary>
			public virtual Dictionary<string, object> _Validaciones_Previas_Documento()
	        {
				var lcDocumento = "";
				var lbOk = true;
				var lcRetorno = new Dictionary<string, object>();

				lcRetorno.Add("ok", true);
				lcRetorno.Add("mensajeerror", "");
				// Only these three types get a name for the messages; any other type leaves it
				// empty, e.g. "No hay lineas válidas en el ".
				switch (this._TipoDocumento)
				{
					case eTipoDocumento.PresupuestoVenta:
						lcDocumento = "presupuesto de venta";
						break;
					case eTipoDocumento.PedidoVenta:
						lcDocumento = "pedido de venta";
						break;
					case eTipoDocumento.DepositoVenta:
						lcDocumento = "depósito de venta";
						break;
				}
				if (lbOk && _EnUso)
				{
					lcRetorno["ok"] = false;
					// Names the user and terminal recorded in _loEnUso as holding the lock.
					lcRetorno["mensajeerror"] = "No se puede traspasar el documento porque está en uso por el usuario " + this._loEnUso._NombreUsuarioEnUso + " en el terminal " + this._loEnUso._NombreTerminalEnUso + "." + Environment.NewLine +
											 "Indica al usuario " + this._loEnUso._NombreUsuarioEnUso + " que debe salir del documento para poder realizar el traspaso." + Environment.NewLine + Environment.NewLine +
											 "En el caso que no haya ningún usuario usando el documento reinicia Sage 50 en todos los terminales en los que esté abierto para desbloquear el documento y poder realizar el traspaso.";
					return lcRetorno;
				}
				if (String.IsNullOrWhiteSpace(_Cabecera._Cliente))
		        {
			        lcRetorno["ok"] = false;
			        lcRetorno["mensajeerror"] = "Se debe indicar primero el código de cliente para el " + lcDocumento + ".";
			        return lcRetorno;
				}
				if (_Documento_Vacio())
		        {
			        lcRetorno["ok"] = false;
					lcRetorno["mensajeerror"] = "No hay lineas válidas en el " + lcDocumento;
			        return lcRetorno;
				}
				if (!_Es_Valido(false))
		        {
			        lcRetorno["ok"] = false;
			        return lcRetorno;
				}
				if (!_Addons_Validaciones_Previas_Documento())
		        {
			        lcRetorno["ok"] = false;
			        return lcRetorno;
				}
				return lcRetorno;
	        }

			/// <summary>
			/// Fails at the first line whose _Doc is 2, which the message describes as coming from
			/// deposit delivery notes, and reports that reason through the out parameter.
			/// </summary>
			protected internal virtual bool _Puedo_Cambiar_Fecha(out string mensajeerror)
			{
				var lbOk = true;

				mensajeerror = "";
				foreach (var loTipoDocLin in this._Lineas)
				{
					if (loTipoDocLin._Doc == 2)
					{
						mensajeerror = "Hay alguna línea traspasada desde albaranes de depósito.";
						lbOk = false;
						break;
					}
				}

				return lbOk;
			}

			/// <summary>
			/// Builds on the general pre-validation: the dictionary created here is replaced by
			/// that method's result, so its messages pass through unchanged.
			/// </summary>
			public virtual Dictionary<string, object> _Traspaso_DocDestino_Validaciones_Previas()
	        {
				var lcDocumento = "";
				var lcRetorno = new Dictionary<string, object>();

		        lcRetorno.Add("ok", true);
		        lcRetorno.Add("mensajeerror", "");
				switch (this._TipoDocumento)
				{
					case eTipoDocumento.PresupuestoVenta:
						lcDocumento = "presupuesto de venta";
						break;
					case eTipoDocumento.PedidoVenta:
						lcDocumento = "pedido de venta";
						break;
					case eTipoDocumento.DepositoVenta:
						lcDocumento = "depósito de venta";
						break;
				}

				lcRetorno = _Validaciones_Previas_Documento();
				if (!Convert.ToBoolean(lcRetorno["ok"]))
					return lcRetorno;

				// Reached only when the general checks passed; a fully transferred document is
				// then rejected with the type name from the switch above.
				if (_Documento_Traspasado_Totalmente())
		        {
			        lcRetorno["ok"] = false;
			        lcRetorno["mensajeerror"] = "El " + lcDocumento + " está completamente traspasado.";
			        return lcRetorno;
				}

				return lcRetorno;
	        }

	        #endregion
        }
    }
}
