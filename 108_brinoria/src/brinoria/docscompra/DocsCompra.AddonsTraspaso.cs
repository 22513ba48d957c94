using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.docscompra {
	public partial class DocsCompra {

#region ewDocCompra

		public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : brinoria.interficies.IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, brinoria.interficies.IDocumentoTipado, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.ISageReportsEditDataProvider, brinoria.interficies.IDocumentoImprimibleVFP, System.IDisposable, brinoria.interficies.IDivisaOperableTipoCambio, brinoria.interficies.IDivisaOperable, brinoria.interficies.IProgresoObservable<brinoria.ewbase.ProgresoProceso>, System.ComponentModel.INotifyPropertyChanged, brinoria.interficies.IGestionDocumental, brinoria.interficies.IMarcaImpreso, brinoria.interficies.IAddons, brinoria.interficies.IGetPropiedades
			where _TipoDocCompraCab: brinoria.interficies.IDocCompraCab
			where _TipoDocCompraLin: brinoria.interficies.IDocCompraLin
			where _TipoDocCompraPie: brinoria.interficies.IDocCompraPie
		{

#region _Addons_

			/// <summary>
			///		Determina la Condición de Traspaso del documento, si soy un documento Origen, o si soy un documento destino
			/// </summary>
			/// <param name="toDocumentoDestino"></param>
			/// <returns></returns>
			protected internal bool _Addons_Traspasable(dynamic toDocumentoDestino) {
				// With no addons registered or no destination, the transfer is always allowed.
				if (this._Addons.Count <= 0 || (toDocumentoDestino == null)) return true;
				/**	Resultado de la Función */
				bool _Ok = false; ewbase._ExtensionDocCompraDocumento oAddon = null;
				/**	Recorro cada uno de los Addons registrados */
				foreach (System.Collections.Generic.KeyValuePair<string, Object> _Addon in this._Addons) {
					try {
						//	Asigno a un Extension Tipado el addon en concreto
						oAddon = (ewbase._ExtensionDocCompraDocumento)_Addon.Value;
						// The result becomes true only when at least one traspasable addon also
						// exists in the destination. If there are addons but none is traspasable,
						// the method returns false. A null entry is skipped, and a value that is
						// not a _ExtensionDocCompraDocumento throws and is handled by the catch.
						if (oAddon != null && oAddon._IsTraspasable()) {
							/**	Compruebo si el Documento destino tiene implementado el Addon si no muestro mensaje */
							if (toDocumentoDestino._Addons.ContainsKey(_Addon.Key)) {
								/**	Exite en el documentos destino para realizar el tratapso */
								_Ok = true;
							} else {
								// The warning appears only when the global wl_prueva is true.
								// Otherwise the missing addon is skipped without any message.
								if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva"))) {
									_MessageBox("El documento origen es traspasable, pero el documento destino no tiene la implementación necesaria. " + System.Environment.NewLine + "Revise el Addon " + _Addon.Key + " si es necesario para realizar el traspaso de la información.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
								}
							}
						}
					} catch (System.Exception) {
						// An exception from any addon sets the result back to false, even if an
						// earlier addon had already set it to true. A later addon that matches can
						// still set it to true again.
						_Ok = false;
					}
				}
				/**	Res	*/
				return _Ok;
			}
			/// <summary>
			///		Gestiona los Addons en el traspado de Linea de Documentos
			/// </summary>
			/// <param name="teBeforeAfter">'Before'|'Afeter' Indicador de si se va a efectuar el proceso</param>
			/// <param name="toParams">			Paramatros llegados para realizar el Proceso</param>
			/// <param name="toDocumentoDestino">	Documento Destino de los parametros</param>
			/// <param name="tbEsNou">			Determina si el documento destino es Nuevo a nivel de Cabecera</param>
			/// <returns></returns>
			protected internal bool _Addons_To_Documento(TipoExecute teBeforeAfter, System.Collections.Generic.Dictionary<string, Object> toParams, dynamic toDocumentoDestino, Boolean tbEsNou) {
				/// <summary> Resultado de la función </summary>
				bool _Ok = true; ewbase._ExtensionDocCompraDocumento oAddon = null;
				//	Debe estar habilitado el gestion de Addons
				if (this._Addons.Count <= 0) return true;
				//	Recorro cada uno de los addons del documento origen
				foreach (System.Collections.Generic.KeyValuePair<string, Object> _Addon in this._Addons) {
					try {
						//	Asigno a un Extension Tipado el addon en concreto
						oAddon = (ewbase._ExtensionDocCompraDocumento)_Addon.Value;
						// The phase is set on the addon before the call so that _To_Documento can
						// tell Before from After. Because of the && short-circuit, once one addon
						// fails, the remaining addons are not called in either phase. In the
						// Before phase the method also returns at the first failure.
						oAddon._eBeforeAfter = teBeforeAfter;
						//	Llamada pasandome por el addon
						_Ok = _Ok && oAddon._To_Documento(toParams, toDocumentoDestino, tbEsNou);
						//	Si now o es conforme salgo de la Iteración.
						if (teBeforeAfter == TipoExecute.Before && !(_Ok)) return _Ok;
					} catch (System.Exception _Error) {
						// An exception does not change the result. The error is shown and the loop
						// goes on with the next addon.
						_Addons_Messagebox(_Addon.Key, "_To_Documento", _Error.Message);
					}
				}
				/// <summary> Resultado de la función </summary>
				return _Ok;
			}

#endregion

		}

#endregion

	}
}
