/*
 * Duplicates a purchase document for a given supplier, releases its memory on disposal, and checks
 * whether it was carried over between fiscal years. _Duplicar gets a fresh instance from
 * _NuevaInstanciaDocumento, which returns null here, so only subclasses that override it can
 * duplicate. It then clones header, lines and footer, totalizes, saves and notifies the addons.
 * Dispose runs _Destroy and then _LiberarMemoria only once. _EsDocumentoEjercicioAnterior sets the
 * _lDesmarcarDocEjercicioAnterior flag, and _DesmarcarDocEjercicioAnterior acts only if it is set,
 * so the check must run before the unmarking.
 */
using brinoria.db;
using brinoria.docscompra.DataAccess;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra
{
	public partial class DocsCompra
	{
		/// <summary>
		/// El tipo de la cabecera debe implementar la interfaz <see cref="IDocCompraCab"/>
		/// El tipo de la línea debe implementar la interfaz <see cref="IDocCompraLin"/>
		/// El tipo del pie debe implementar la interfaz <see cref="IDocCompraPie"/>
		/// </summary>
		public partial class ewDocCompra<_TipoDocCompraCab,
								 _TipoDocCompraLin,
								 _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab,
																 _TipoDocCompraLin,
																 _TipoDocCompraPie>,
															IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider,
															ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP,
															IDisposable, IDivisaOperableTipoCambio, IDivisaOperable,
															IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged,
															IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
															where _TipoDocCompraCab : IDocCompraCab
															where _TipoDocCompraLin : IDocCompraLin
															where _TipoDocCompraPie : IDocCompraPie
		{
			/// <summary>
			/// Indica si el formulario es de solo lectura y no debe mostrar opción de borrar
			/// </summary>
			/// <returns></returns>
			public bool SoloLecturaSinOpcionDeBorrado()
			{
				// The form is checked for demo mode only when the document is read-only; a
				// read-only demo form does not count as lacking the delete option.
				if (_Solo_Lectura)
				{
					bool solDemo = false;
					// Only a FormBase form can report demo mode; any other form type or a null
					// form leaves solDemo false.
					if (_oForm != null && _oForm is FormBase)
						solDemo = ((FormBase)_oForm).FormularioDeSoloLecturaPorSerUnaDemo();
					return _Solo_Lectura && !solDemo;
				}
				return _Solo_Lectura;

			}

			/// <summary>
			/// Indica si el documento está totalmente facturado
			/// </summary>
			/// <returns></returns>
			public virtual bool _Documento_Traspasado_Totalmente()
			{
				// An empty document is never considered fully transferred.
				if (_Lineas.Count <= 0)
					return false;
				// If every line has zero units, the result is false, so a document of only
				// zero-unit lines is not treated as transferred.
				if (_Lineas.ToList().Count(loLinea => loLinea._Unidades != 0) == 0)
					return false;

				// True only when every line has served equal to units; lines (10 units, 10 served)
				// and (5, 3) give one mismatch, so the result is false.
				return _Lineas.ToList().Count(loLinea => loLinea._Unidades != loLinea._Servidas) == 0;
			}

			/// <summary>
			/// Retorna el cambio que aplica al documento
			/// </summary>
			/// <param name="tcMoneda">Moneda para la que se quiere obtener el cambio actualmente pactado</param>
			/// <returns></returns>
			public virtual decimal _CambioDocumento(string tcMoneda)
			{
				eTipoCambio tipoCambio = eTipoCambio.Indeterminado;
				// _CambioPactado reports through the out parameter which kind of rate it used, and
				// the header keeps it as a side effect of asking for the rate.
				decimal retorno = this._Cabecera._oProveedor._CambioPactado(tcMoneda, this._Cabecera._Fecha, out tipoCambio);
				this._Cabecera._TipoCambio = tipoCambio;
				return retorno;
			}

			/// <summary>
			/// Crea una instancia del tipo de documento actual
			/// <para>Debe sobreescribirse en las clase que extiendan la clase ewDocCompra con sus propias funcionalidades</para>
			/// </summary>
			/// <returns></returns>
			public virtual IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> _NuevaInstanciaDocumento()
			{
				// Because of this null, _Duplicar returns null without setting _Mensaje_Error
				// unless a subclass overrides this.
				return null;
			}

			/// <summary>
			/// Keeps _Obra across the supplier assignment and restores it afterwards.
			/// _lDivisaDocumentoOrigen is true only while the supplier is set and goes back to null
			/// after. Returns false if the header did not keep the requested supplier.
			/// </summary>
			public virtual bool _DuplicarAsignarProveedor(string tcProveedor)
			{
				string lcObra = this._Cabecera._Obra;
				this._lDivisaDocumentoOrigen = true;
				this._Cabecera._Proveedor = tcProveedor;
				this._lDivisaDocumentoOrigen = null;
				this._Cabecera._Obra = lcObra;
				return this._Cabecera._Proveedor == tcProveedor;
			}

			/// <summary>
			/// Clona la información del actual documento en uno nuevo
			/// <para>Aplica las condiciones del proveedor pero no los precios pactados con el proveedor</para>
			/// </summary>
			/// <param name="tcProveedor">Proveedor del nuevo documento</param>
			/// <returns></returns>
			public IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> _Duplicar(string tcProveedor)
			{
				// Defaults to applying the supplier's conditions but keeping the cloned prices.
				return this._Duplicar(tcProveedor, true, false);
			}

            /// <summary>
            /// Clona la información del actual documento en uno nuevo
            /// <para>Este método aplica condiciones del proveedor y sus precios pactados según como se le indiquen parámetros del proveedor</para>
            /// </summary>
            /// <param name="tcProveedor">Proveedor del nuevo documento</param>
            /// <param name="tlAplicarCondicionesProveedor">Aplicará condiciones del proveedor en el nuevo documento</param>
            /// <param name="tlAplicarPreciosProveedor">Aplicará los precios pactados con el proveedor en el nuevo documento</param>
            /// <returns></returns>
            public IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> _Duplicar(string tcProveedor, bool tlAplicarCondicionesProveedor, bool tlAplicarPreciosProveedor)
			{
				// Each validation failure leaves its reason in _Mensaje_Error and returns null
				// without creating anything.
				if (string.IsNullOrWhiteSpace(tcProveedor))
				{
					this._Mensaje_Error = "El proveedor no puede estar vacío.";
					return null;
				}
				if (this._Documento_Vacio())
				{
					this._Mensaje_Error = "No se puede duplicar un documento vacío.";
					return null;
				}

				IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> loNuevoDocumento = this._NuevaInstanciaDocumento();
				if (loNuevoDocumento == null)
					return null;

                #region Cabecera
                string lcSerie = "", lcSigla = "";
				// The new document starts with an empty series and prefix.
				loNuevoDocumento._New(this._Empresa, lcSerie, lcSigla);
                _TipoDocCompraCab loCab0_loNuevoDocumento = loNuevoDocumento._Cabecera;
                // The header is cloned first so that the date and observations set next overwrite
                // the copied values.
                loCab0_loNuevoDocumento._Clonar(this._Cabecera);
				loNuevoDocumento._Cabecera._Fecha = DateTime.Today;
                loCab0_loNuevoDocumento = loNuevoDocumento._Cabecera;
                loCab0_loNuevoDocumento._Observacio = "";
                // If the supplier is rejected, the error is copied to this document and the new
                // one is abandoned before null is returned.
                if (!loNuevoDocumento._DuplicarAsignarProveedor(tcProveedor))
				{
					this._Mensaje_Error = loNuevoDocumento._Mensaje_Error;
					loNuevoDocumento._Abandonar_Documento(false, false);
					loNuevoDocumento = null;
					return loNuevoDocumento;
				}

                #endregion

                #region Lineas
                // Each source line becomes a new line in the same order.
                foreach (_TipoDocCompraLin loLinea in this._Lineas)
                {
                    _TipoDocCompraLin loNewLinea = loNuevoDocumento._AddLinea();
                    loNewLinea._Clonar(loLinea);
                    this.ActualizarAsiEscandalloConNuevoValor(loNewLinea);
                    // With supplier prices requested, the whole line is recalculated. Otherwise
                    // only the amount is recomputed from the cloned values.
                    if (tlAplicarPreciosProveedor)
                    {
                        loNewLinea._Recalcular_Lineas();
                    }
                    else
                    {
                        loNewLinea._Recalcular_Importe();
                    }
                }
                #endregion

                #region Pie
                _TipoDocCompraPie loPie0_loNuevoDocumento = loNuevoDocumento._Pie;
                loPie0_loNuevoDocumento._Clonar(this._Pie);

				// When conditions are not applied, the cloned prompt-payment discount stays.
				// Otherwise it comes from the supplier only if the loaded supplier object matches
				// the requested code, and is 0 if not.
				if (tlAplicarCondicionesProveedor)
				{
					if (loNuevoDocumento._Cabecera._oProveedor != null && loNuevoDocumento._Cabecera._oProveedor._Codigo == tcProveedor)
						loPie0_loNuevoDocumento._DtoPP = loNuevoDocumento._Cabecera._oProveedor._ProntoPago;
					else
						loPie0_loNuevoDocumento._DtoPP = 0.0M;
				}
                #endregion

                // Totals are computed after the lines and footer are in place, so the saved totals
                // reflect them.
                loNuevoDocumento._Totalizar();

                if (loNuevoDocumento._Save())
                {
                    // Additional fields are saved only when the global variable wl_mcampos2 is
                    // true. The dynamic call resolves _ListCamposAdicionales at run time and
                    // throws if the instance lacks that member.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
						((dynamic)loNuevoDocumento)._ListCamposAdicionales._Save();
					// Addons are notified only after a successful save, with the saved document.
					this._Addons_Duplicar(loNuevoDocumento);
					return loNuevoDocumento;
				}
				else
				{
					// On a failed save, the error is copied before the new document is deleted and
					// null is returned.
					this._Mensaje_Error = loNuevoDocumento._Mensaje_Error;
					loNuevoDocumento._Delete();
					loNuevoDocumento = null;
					return null;
				}
			}

			/// <summary>
			/// Returns supplier and number of the c_albcom rows for this company and invoice. A
			/// blank tcProveedor drops the supplier filter, so receipts from every supplier with
			/// that invoice number come back.
			/// </summary>
			public DataTable _Albaranes_Factura(string tcFactura, string tcProveedor = "")
			{
				DataTable ldt = new DataTable();
				string cSql = "SELECT proveedor, numero " +
							 "FROM " + DB.SQLDatabase("gestion", "c_albcom") +
							 " WHERE empresa = " + DB.SQLString(_cEmpresa) +
							 " AND factura = " + DB.SQLString(tcFactura) +
							 (string.IsNullOrWhiteSpace(tcProveedor) ? "" : " AND proveedor = " + DB.SQLString(tcProveedor));
				DB.SQLExec(cSql, ref ldt);
				return ldt;
			}

			/// <summary>
			/// Método posterior a la duplicación del documento
			/// </summary>
			/// <param name="toDocument"></param>
			protected internal void _Addons_Duplicar(object toDocument)
			{
				// Only addons implementing IExtensionDocsDocumento are called. An exception from
				// one is shown through _Addons_Messagebox and the loop goes on with the rest.
				foreach (KeyValuePair<string, object> loAddon in this._Addons)
				{
					try
					{
						if (loAddon.Value is IExtensionDocsDocumento)
						{
							IExtensionDocsDocumento loAddon1 = (IExtensionDocsDocumento)(loAddon.Value);
							loAddon1._Duplicar((dynamic)toDocument);
						}
					}
					catch (Exception ex)
					{
						this._Addons_Messagebox(loAddon.Key, "_Duplicar", ex.Message);
					}
				}
			}

			protected virtual void Dispose(bool disposing)
			{
				// disposedValue makes repeated calls do nothing. Managed cleanup runs _Destroy
				// before _LiberarMemoria and only when called with disposing true.
				if (!disposedValue)
				{
					if (disposing)
					{
						_Destroy();
						_LiberarMemoria();
					}
					disposedValue = true;
				}
			}

			public void Dispose()
			{
				Dispose(true);
				// The finalizer is suppressed because cleanup has already run.
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// Libera las colecciones, eventos y tablas del documento
			/// </summary>
			protected virtual void _LiberarMemoria()
			{
				// The null-conditional clears let this run even when a collection is already null.
				_TiposIvaDocumento?.Clear();
				_TiposIvaDocumento = null;
				_TipoRetencionDocumento?.Clear();
				_TipoRetencionDocumento = null;
				_dicAsiEscandalloClonar?.Clear();
				_dicAsiEscandalloClonar = null;
				_Botones = null;
				_Addons?.Clear();

				// Unsubscribing stops the navigation object and the header from keeping references
				// to this document through its handlers.
				if (_Navegacion != null)
				{
					_Navegacion._ValorActual_Change_After -= _Navegacion__ValorActual_Change_After;
					_Navegacion._ValorActual_Change_Before -= _Navegacion__ValorActual_Change_Before;
				}

				if (_oCabecera is INotifyPropertyChanged)
					((INotifyPropertyChanged)_oCabecera).PropertyChanged -= ewDocCompra_PropertyChanged;

				// Tables are disposed first, then header, lines and footer are released in that
				// order.
				LiberarDatatable();
				_LiberarMemoriaCabecera();
				_LiberarMemoriaLineas();
				_LiberarMemoriaPie();
			}

			private void LiberarDatatable()
			{
				FUNCTIONS._DisposeDatatable(ref _dtLineaCopia);
				FUNCTIONS._DisposeDatatable(ref _dtCopiaCabeceraPie);
				FUNCTIONS._DisposeDatatable(ref _ldtTiposExtracomun);
				FUNCTIONS._DisposeDatatable(ref _ldtTiposIva_Cee);
			}

			protected virtual void _LiberarMemoriaCabecera()
			{
				// The header is replaced with an empty instance rather than null. Activator needs
				// a public parameterless constructor and throws MissingMethodException otherwise.
				_oCabecera = (_TipoDocCompraCab)Activator.CreateInstance(typeof(_TipoDocCompraCab));
			}

			protected virtual void _LiberarMemoriaLineas()
			{
				// After this, _Lineas is null, and code that enumerates it will throw.
				_Lineas?.Clear();
				_Lineas = null;
			}

			protected virtual void _LiberarMemoriaPie()
			{
				// The footer is replaced with a new instance, and then the _Iva table reached
				// through _Pie is disposed.
				_oPie = (_TipoDocCompraPie)Activator.CreateInstance(typeof(_TipoDocCompraPie));
				FUNCTIONS._DisposeDatatable(_Pie._Iva);
			}

			/// <summary>
			/// Indica si la factura de compra (o la factura del albarán) tiene una autofactura generada
			/// </summary>
			/// <returns></returns>
			private bool EsFacturaCompraAutoFactura()
			{
				bool llAutoFactura = false;
				// The cast goes through object because a generic type cannot be converted directly
				// to an unrelated concrete class.
				ewDocCompraFACTURA loFactura = (object)this as ewDocCompraFACTURA;
				if (loFactura != null)
				{
					llAutoFactura = loFactura._FacturaCompraEsAutoFacturaFactura;
				}
				else
				{
					ewDocCompraALBARAN loAlbaran = (object)this as ewDocCompraALBARAN;
					// A receipt is checked only when it has an invoice number. A query failure is
					// logged and treated as no self-invoice; any other document type gives false.
					if (loAlbaran != null && !string.IsNullOrWhiteSpace(loAlbaran._Cabecera._Factura))
					{
						try
						{
							llAutoFactura = _dataAccessCompra.FacturaCompraCertificadaTieneAutoFacturaGenerada(_Empresa, loAlbaran._Cabecera._Factura, loAlbaran._Cabecera._Proveedor);
						}
						catch (Exception ex)
						{
							DB.Registrar_Error(ex);
							llAutoFactura = false;
						}
					}
				}
				return llAutoFactura;
			}

			/// <summary>
			/// Obtiene las propiedades de cada línea del documento, incluidas las de los addons
			/// </summary>
			/// <returns></returns>
			private List<Dictionary<string, object>> GetPropiedadesLineas()
			{
				List<Dictionary<string, object>> loPropiedadesLineas = new List<Dictionary<string, object>>();
				foreach (_TipoDocCompraLin loLinea in _Lineas)
				{
					// _oArticulo is left out of each line's properties.
					List<string> loExcluir = new List<string>() { "_oArticulo" };
					Dictionary<string, object> loPropiedades = FUNCTIONS._GetPropiedades(loLinea, loExcluir, this, null);
					if (_Addons.Count > 0)
					{
						Dictionary<string, object> loPropiedadesAddons = new Dictionary<string, object>();
						foreach (KeyValuePair<string, object> loAddon in _Addons)
						{
							try
							{
								// Any addon whose value or line extension is not of these types,
								// or that throws, is skipped silently.
								_ExtensionDocVentaDocumentoLinea loLineaExt = (_ExtensionDocVentaDocumentoLinea)((_ExtensionDocVentaDocumento)loAddon.Value)._Get_Linea_Ext(loLinea);
								if (loLineaExt != null)
									loPropiedadesAddons.Add(loAddon.Key, loLineaExt._GetPropiedades());
							}
							catch (Exception)
							{
							}
						}
						// Addon properties are attached under the "_Addons" key only when at least
						// one addon returned some.
						if (loPropiedades != null && loPropiedadesAddons.Count > 0)
							loPropiedades.Add("_Addons", loPropiedadesAddons);
					}
					// Lines with null or empty properties are left out, so list positions may not
					// match line positions.
					if (loPropiedades?.Count > 0)
						loPropiedadesLineas.Add(loPropiedades);
				}
				return loPropiedadesLineas;
			}

			/// <summary>
			/// <cada codigo="44" idioma="es-ES">
			/// <para>Desmarca el documento del ejercicio anterior si, por algún error, no se ha desmarcado tras eliminar el documento actual</para>
			/// </cada>
			/// </summary>
			/// <returns></returns>
			protected internal bool _DesmarcarDocEjercicioAnterior()
			{
                // The flag is set by _EsDocumentoEjercicioAnterior. If it is false, nothing is
                // updated and true is still returned.
                if (!this._lDesmarcarDocEjercicioAnterior)
                    return true;

				// Clears both traspejer and traspasado in the previous-year table for this
				// company, supplier and number. The number is formatted to 10 characters with
				// spaces. The update result is ignored.
				DB.SQLExec("update " + DB.SQLDatabase("GESTION-1", this._cTablaCab) + 
						   " set traspejer = " + DB.SQLFalse() + ", traspasado = " + DB.SQLFalse() + ", MODIFIED = " + DB.SQLString(DateTime.Now) + "  where empresa = " + DB.SQLString(this._Empresa) + 
						   " and proveedor = " + DB.SQLString(this._Cabecera._Proveedor) + 
						   "       and numero = " + DB.SQLString(this._Numero, 10, ' ', true));
				return true;
			}


			/// <summary>
			/// Se encarga de comprobar si lCabecera es un documento traspasado de un ejercicio anterior
			/// </summary>
			/// <param name="tlPuedeBorrar"></param>
			/// <param name="tcMensaje"></param>
			protected internal void _EsDocumentoEjercicioAnterior(ref bool tlPuedeBorrar,
			                                                     ref string tcMensaje)
			{
				// The flag is reset first, so every early return leaves it false.
				this._lDesmarcarDocEjercicioAnterior = false;
				
				// Without a linked form and with no message from the caller, there is no way to
				// warn the user, so the check is skipped.
				if (!this._LinkForm && string.IsNullOrWhiteSpace(tcMensaje))
					return;
				
				// Without the previous-year database there is nothing to unmark.
				if (!DB._SqlDatabaseGestionExists("GESTION-1"))
					return;
				
				string lcTablaEjercicioAnterior = DB.SQLDatabase("GESTION-1", this._cTablaCab);
				if (string.IsNullOrWhiteSpace(lcTablaEjercicioAnterior))
					return;
				
				DataTable ldtPrueba = new DataTable();

				// Continues only if the previous year has this document marked with traspejer
				// true. A failed query or no rows returns with the flag false.
				if (!DB.SQLExec("select * from " + lcTablaEjercicioAnterior +
						   " where empresa = " + DB.SQLString(this._Empresa) +
						   " and proveedor = " + DB.SQLString(this._Cabecera._Proveedor) +
						   "       and numero = " + DB.SQLString(this._Numero, 10, ' ', true) +
						   " and traspejer = " + DB.SQLTrue(), 
						   ref ldtPrueba) || ldtPrueba == null || ldtPrueba.Rows.Count == 0)
				{
					FUNCTIONS._DisposeDatatable(ldtPrueba);
					return;
				}
				FUNCTIONS._DisposeDatatable(ldtPrueba);

				// The previous year is wc_any minus one. Convert.ToInt16 throws if wc_any is not
				// numeric.
				string lcEjercicioAnterior = Convert.ToString(Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")) - 1);
				string lcMensaje = "El documento que desea eliminar se traspasó desde un ejercicio anterior, si elimina el documento se desmarcará como traspasado de ejercicio en el ejercicio " +
								   lcEjercicioAnterior + ".";
				// When the caller already holds a message, the warning is appended and the flag
				// set without asking, leaving the confirmation to the caller's own prompt.
				if (!string.IsNullOrWhiteSpace(tcMensaje))
				{
					tcMensaje += Environment.NewLine + lcMensaje;
					this._lDesmarcarDocEjercicioAnterior = true;
					return;
				}

                // Answering No blocks the deletion and leaves the flag false, so the previous year
                // stays marked.
                if (this._MessageBox(lcMensaje + Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
                {
                    tlPuedeBorrar = false;
                    return;
                }

				this._lDesmarcarDocEjercicioAnterior = true;
				return;
			}

			/// <summary>
			/// Se encarga de avisar cuando se va a facturar un albarán que ha sido traspasado al ejercicio siguiente
			/// </summary>
			/// <param name="tlPuedeFacturar"></param>
			protected internal void _EsDocumentoEjercicioSiguiente(ref bool tlPuedeFacturar)
			{
				// Billing is allowed unless every check below passes and the user declines.
				tlPuedeFacturar = true;

				// Only headers marked as carried to another year, and only with a linked form, are
				// checked.
				if (!this._oCabecera._TraspasadoEjercicio)
					return;

				if (!this._LinkForm)
					return;

				string lcTablaEjercicioSiguiente = DB.SQLDatabase("GESTION--1", this._cTablaCab);
				if (string.IsNullOrWhiteSpace(lcTablaEjercicioSiguiente))
					return;

				DataTable ldtPrueba = new DataTable();

				// Any row with the same company, supplier and number in the "GESTION--1" table
				// triggers the warning. A failed query or no rows lets billing go on silently.
				if (!DB.SQLExec("select * from " + lcTablaEjercicioSiguiente +
						   " where empresa = " + DB.SQLString(this._Empresa) +
						   " and proveedor = " + DB.SQLString(this._Cabecera._Proveedor) +
						   "       and numero = " + DB.SQLString(this._Numero, 10, ' ', true),
						   ref ldtPrueba) || ldtPrueba == null || ldtPrueba.Rows.Count == 0)
				{
					FUNCTIONS._DisposeDatatable(ldtPrueba);
					return;
				}

				FUNCTIONS._DisposeDatatable(ldtPrueba);


				// The following year is wc_any plus one and appears twice in the message.
				string lcEjercicioSiguiente = Convert.ToString(Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")) + 1);
				string lcMensaje = "Va a realizar la facturación de un albarán que ha sido traspasado al ejercicio " +
								   lcEjercicioSiguiente + ". Si continua con el proceso de facturación deberá eliminar este albarán en el ejercicio " + lcEjercicioSiguiente +
								   ". " + Environment.NewLine + Environment.NewLine  +
								   "¿Desea continuar?";

				// The default button is No (Button2), and answering No sets tlPuedeFacturar to
				// false.
				if (this._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
				{
					tlPuedeFacturar = false;
					return;
				}
			}
		}
	}
}
