/*
 * Supplies the shared behaviour of a sales document class that is generic over its header, line
 * and footer types. It covers navigation ordering, transfer and assembly-line checks, exchange
 * rates, duplication, per-line property export, and checks before deleting a document transferred
 * from the previous fiscal year. Duplicar is the main path: it validates its input, gets a fresh
 * document from _NuevaInstanciaDocumento, clones the header, lines and footer into it, reapplies
 * client, prices and conditions, totals it and saves it. Deletion relies on call order:
 * _EsDocumentoEjercicioAnterior sets _lDesmarcarDocEjercicioAnterior, and
 * _DesmarcarDocEjercicioAnterior reads it later. Some fields, such as _lDivisaDocumentoOrigen, are
 * set only around a property assignment so that the code it triggers can see them.
 */
using System;
using System.Linq;
using System.Data;
using System.Diagnostics;
using brinoria.db;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.botones;
using brinoria.botones.UserControls;
using brinoria.@global;
using System.Reflection;
using brinoria.cliente;
using System.Runtime.CompilerServices;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		/// <summary>
		/// Clase base de documentos de Venta.
		/// </summary>
		/// <typeparam name="_TipoDocCab">Clase que implementa la cabecera de documento de venta <c>brinoria.docsven.IDocVentaCab</c></typeparam>
		/// <typeparam name="_TipoDocLin">Clase que implementa la línea de documento de venta <c>brinoria.docsven.IDocVentaLin</c></typeparam>
		/// <typeparam name="_TipoDocPie">Clase que implementa el pie de documento de venta <c>brinoria.docsven.IDocVentaPie</c></typeparam>
		public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> where _TipoDocCab : IDocVentaCab where _TipoDocLin : IDocVentaLin where _TipoDocPie : IDocVentaPie
		{
			/// <summary>
			/// Obtenemos los campos para la navegación de documentos
			/// </summary>
			/// <returns>Valores con la clave de documento de cada botón = grupo de navegación (Orden y Visible)</returns>
			public virtual void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Factura, _NavegacionOrdenCampo _Cuenta)
			{
				// All three sort keys use the header alias C, start with Empresa and end with
				// Letra, Numero, so only the middle column differs. The invoice button starts
				// hidden, and because the method is virtual a derived document can change any of
				// these values.
				_Documento._AliasCamp = "C.Empresa, C.Letra, C.Numero"; _Documento._TitolBoto = "Documento"; _Documento._Visible = true;
				_Factura._AliasCamp = "C.Empresa, C.Factura, C.Letra, C.Numero"; _Factura._TitolBoto = "Factura"; _Factura._Visible = false;
				_Cuenta._AliasCamp = "C.Empresa, C.Cliente, C.Letra, C.Numero"; _Cuenta._TitolBoto = "Cliente"; _Cuenta._Visible = true;
			}

			/// <summary>
			/// Indica si el documento contiene series
			/// </summary>
			/// <returns></returns>
			public virtual bool _Contiene_Series()
			{
				// The base answer is false; the method is virtual, so a derived document can
				// return true.
				return false;
			}

			/// <summary>
			/// Indica si el documento contiene lotes
			/// </summary>
			/// <returns></returns>
			public virtual bool _Contiene_Lotes()
			{
				return false;
			}

			/// <summary>
			/// The base implementation lets the series deletion check pass every time.
			/// </summary>
			public virtual bool _Comprobaciones_Borrado_Series()
			{
				return true;
			}

			/// <summary>
			/// Indica si un documento está traspasado totalmente
			/// <para>Para que se considere traspasado totalmente, el número de líneas del documento debe ser igual al número de líneas con unidades iguales a las servidas.</para>
			/// <para>Si no hay líneas con unidades devuelve False, se considera que todavía no se ha traspasado nada (Heredado de obveVan)</para>
			/// <para>Tanto los parámetros como el retorno son explícitos para facilitar la legibilidad de las expresiones que lo utilicen, en caso de no haber documentos anteriores el traspaso ya se ha realizado 100%</para>
			/// </summary>
			/// <returns><c>true</c> si el documento está traspasado, <c>false</c> si no está traspasado totalmente</returns>
			public virtual bool _Documento_Traspasado_Totalmente()
			{
				// Both early exits return false: a document with no lines, and one whose lines all
				// have zero units. So lines with units 0 and served 0 count as untransferred when
				// no other line has units.
				if (_Lineas.Count <= 0)
					return false;

				else if (_Lineas.ToList<_TipoDocLin>().Count(loLinea => loLinea._Unidades != Decimal.Zero) == 0)
					return false;

				// A line matches when units equal served, so with units 5, 0, 2 and served 5, 0, 2
				// the count is 0 and the result is true; served 4 on the first line would make it
				// false.
				int liExisten = _Lineas.ToList<_TipoDocLin>().Count(loLinea => loLinea._Unidades != loLinea._Servidas);

				return liExisten == 0;
			}

			public virtual bool _EsLineaMontaje(IDocVentaLin toLinea, bool llIncluirLineaPrincipal = true)
			{
				// A line belongs to an assembly only when a principal line is found for it and
				// that principal's article is an assembly.
				IDocVentaLin toPrincipal = _GetLineaPrincipalMontaje(toLinea);

				if (toPrincipal != null && toPrincipal._oArticulo._EsMontaje)
				{
					// The comparison is by reference, so only the principal line object itself
					// returns the caller's flag (true by default); every other line under it
					// returns true.
					if (object.ReferenceEquals(toLinea, toPrincipal))
						return llIncluirLineaPrincipal;
					else
						return true;
				}
				else
					return false;
			}

			protected virtual bool _Existen_Entregas_Parciales(BindingList<IEntregasDoc> tlisEntregas)
			{
				// The list passed in is not read; the answer comes only from the document's
				// _Entregas_Parciales field.
				return this._Entregas_Parciales;
			}

			/// <summary>
			/// Procesa el cambio de moneda del documento en función de la fecha del documento
			/// </summary>
			/// <param name="tcMoneda">Código de la moneda a procesar</param>
			/// <returns>Cambio de moneda pactado con el cliente</returns>
			public virtual decimal _CambioDocumento(string tcMoneda)
			{
				// The rate type starts as Indeterminado and is replaced by the out value from the
				// client's agreed-rate lookup for this currency and the header date. Storing it on
				// the header keeps it in step with the returned rate.
				eTipoCambio leTipoCambio = eTipoCambio.Indeterminado;
				decimal lnCambio = _Cabecera._oCliente._CambioPactado(tcMoneda, _Cabecera._Fecha, out leTipoCambio);
				_Cabecera._TipoCambio = leTipoCambio;
				return lnCambio;
			}

			#region Duplicar documento

			public virtual IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> _NuevaInstanciaDocumento()
			{
				// A null here makes Duplicar stop and return null without setting _Mensaje_Error.
				return null;
			}

			public virtual bool _DuplicarValidarCliente(string tcCliente, IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> toOrigen)
			{
				bool llResult = true;
				// The client is built from the code and disposed right after the check. The result
				// of _Permitir_Cambio_Cliente alone decides whether duplication may go on.
				using (Cliente oCliente = new Cliente(tcCliente))
				{
					llResult = _Permitir_Cambio_Cliente(null, oCliente, false);
				}
				return llResult;
			}

			public virtual bool _DuplicarAsignarCliente(string tcCliente, bool tlAplicarCondicionesCliente, bool tlAplicarPreciosCliente)
			{
				// The job site is kept only when the client does not change, and it is written
				// back after the assignment. A different client therefore always ends with an
				// empty job site.
				string lcObra = string.Empty;
				if (_Cabecera._Cliente == tcCliente)
					lcObra = _Cabecera._Obra;

				// When the client is the same and both flags are false, the field keeps its old
				// values and no recalculation is forced.
				if (_Cabecera._Cliente == tcCliente && (tlAplicarCondicionesCliente || tlAplicarPreciosCliente))
				{
					//Limpiamos el campo, porque si pasamos el mismo cliente en _Cliente = <valor> no lo recalcula.
					((obveVanCab)(object)this._Cabecera)._ewCampoCliente._OldVal = "";
					((obveVanCab)(object)this._Cabecera)._ewCampoCliente._NewVal = "";
				}

				// These fields must be set before the _Cliente assignment and reset to null after
				// it. A non-null _lDivisaDocumentoOrigen makes _ActualizarDivisaDocumento return
				// at once, so the copied currency is kept.
				this._lDivisaDocumentoOrigen = true;
				this._lAplicarCondicionesCliente = tlAplicarCondicionesCliente;
				_Cabecera._Cliente = tcCliente;
				this._lAplicarCondicionesCliente = null;
				this._lDivisaDocumentoOrigen = null;

				_Cabecera._Obra = lcObra;

				// The result is false when the header does not end up holding the requested client
				// code.
				return _Cabecera._Cliente == tcCliente;
			}

			public IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> _Duplicar(string tcCliente, string tcLetra, bool tlAplicarCondicionesCliente, bool tlAplicarPreciosCliente)
			{
				return this.Duplicar(tcCliente, tcLetra, tlAplicarCondicionesCliente, tlAplicarPreciosCliente);
			}

			public IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> _Duplicar(string tcCliente, bool tlAplicarCondicionesCliente, bool tlAplicarPreciosCliente)
			{
				// This overload keeps the source document's own letter for the copy.
				return this.Duplicar(tcCliente, this._Letra, tlAplicarCondicionesCliente, tlAplicarPreciosCliente);
			}

			private IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> Duplicar(string tcCliente, string tcLetra, bool tlAplicarCondicionesCliente, bool tlAplicarPreciosCliente)
			{
				IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> loDocumentoNuevo;

				// Errors are reported by setting _Mensaje_Error on the source document and
				// returning null.
				if (string.IsNullOrWhiteSpace(tcCliente))
				{
					this._Mensaje_Error = "El cliente no puede estar vacío.";
					return null;
				}

				if (this._Documento_Vacio())
				{
					this._Mensaje_Error = "No se puede duplicar un documento vacío.";
					return null;
				}

				loDocumentoNuevo = this._NuevaInstanciaDocumento();

				if (loDocumentoNuevo == null) return null;

				// The new document is created in the same company, and its header is then cloned.
				// The date and observations are set after cloning so the copy does not overwrite
				// them.
				loDocumentoNuevo._New(_Empresa, tcLetra);

				_TipoDocCab loCabecera = loDocumentoNuevo._Cabecera;
				loCabecera._Clonar(this._Cabecera);
				loCabecera._Fecha = DateTime.Today;
				loCabecera._Observacio = "";

				// For an obveVanPED copy, the header's _Refercli is also cleared.
				if (loDocumentoNuevo is obveVanPED)
				{
					((obveVanPED)loDocumentoNuevo)._Cabecera._Refercli = "";
				}

				// Because of short-circuit evaluation, the client is assigned only if validation
				// passed. On failure, the copy's error is moved to the source document and the
				// unsaved copy is abandoned.
				if (!loDocumentoNuevo._DuplicarValidarCliente(tcCliente, this) || !loDocumentoNuevo._DuplicarAsignarCliente(tcCliente, tlAplicarCondicionesCliente, tlAplicarPreciosCliente))
				{
					this._Mensaje_Error = loDocumentoNuevo._Mensaje_Error;
					loDocumentoNuevo._Abandonar_Documento(false);
					loDocumentoNuevo = null;
					return loDocumentoNuevo;
				}

				// Si no se ha cambiado el cliente conservamos el porte.
				if (loDocumentoNuevo._Cabecera._oCliente != null)
				{
					if (loDocumentoNuevo._Cabecera._oCliente._Codigo == _Cabecera._Cliente)
					{
						loDocumentoNuevo._Cabecera._Env_cli = _Cabecera._Env_cli;
					}
				}

				// Each source line is cloned into a new line, and its cost is always recalculated.
				// The amount is recalculated per line only when client prices are not applied;
				// otherwise pricing is left to the document-wide _Recalcular_Precios call after
				// the loop.
				foreach (_TipoDocLin loLinea in this._Lineas)
				{
					_TipoDocLin loNuevaLinea = loDocumentoNuevo._AddLinea();
					loNuevaLinea._Clonar(loLinea);
					ActualizarAsiEscandalloConNuevoValor(loNuevaLinea);

					loNuevaLinea._Recalcular_Coste();
					if (!tlAplicarPreciosCliente)
						loNuevaLinea._Recalcular_Importe(false, false);
				}

				if (tlAplicarPreciosCliente)
				{
					loDocumentoNuevo._Recalcular_Precios(loDocumentoNuevo._Cabecera._oCliente);

					// The source client's _NoApli_Impuesto_Artic is compared with the new
					// client's. Only a difference between them triggers
					// _RecalcularImportePVerdeLineal, which is resolved at run time through
					// dynamic.
					if (this._llPVerde || this._llPVerdeInf)
					{
						if (_Cabecera._oCliente._NoApli_Impuesto_Artic != loDocumentoNuevo._Cabecera._oCliente._NoApli_Impuesto_Artic)
						{
							((dynamic)loDocumentoNuevo)._RecalcularImportePVerdeLineal();
						}
					}
				}

				// The footer is cloned after the lines. When conditions are applied, _DtoPP is
				// replaced: a client _ProntoPago of 2 gives 2 whatever the source had, and a
				// header client that does not match tcCliente gives 0.
				_TipoDocPie loPie = loDocumentoNuevo._Pie;
				loPie._Clonar(this._Pie);

				if (tlAplicarCondicionesCliente)
				{
					if (loDocumentoNuevo._Cabecera._oCliente != null && loDocumentoNuevo._Cabecera._oCliente._Codigo == tcCliente)
						loPie._DtoPP = loDocumentoNuevo._Cabecera._oCliente._ProntoPago;
					else
						loPie._DtoPP = 0.0M;
				}

				// Totals are computed before saving so that the stored copy is consistent.
				loDocumentoNuevo._Totalizar(false);

				// If the save fails, the copy is deleted and null is returned with its error. If
				// it succeeds, extra fields are saved only when wl_mcampos2 converts to true, and
				// the addons then receive the new document.
				if (!loDocumentoNuevo._Save())
				{
					this._Mensaje_Error = loDocumentoNuevo._Mensaje_Error;
					loDocumentoNuevo._Delete();
					loDocumentoNuevo = null;
					return loDocumentoNuevo;
				}
				else
				{
					if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
					{
						((dynamic)loDocumentoNuevo)._ListCamposAdicionales._Save();
						((dynamic)loDocumentoNuevo)._InfoAdicional._Save();
					}

					this._Addons_Duplicar(loDocumentoNuevo);

					return loDocumentoNuevo;
				}
			}
			#endregion

			private List<Dictionary<string, object>> GetPropiedadesLineas()
			{
				// Produces one dictionary per line from FUNCTIONS._GetPropiedades, with _oArticulo
				// excluded.
				List<Dictionary<string, object>> llistats = new List<Dictionary<string, object>>();

				foreach (_TipoDocLin loLinea in this._Lineas)
				{
					List<string> lStringsOmitidos = new List<string>() { "_oArticulo" };

					Dictionary<string, object> ldictListado = FUNCTIONS._GetPropiedades(loLinea, lStringsOmitidos, this);

					// EXTENSIONS LIN
					if (_Addons.Count > 0)
					{
						// Any exception while getting an addon's line extension is swallowed, so
						// that addon is skipped for this line. The gathered entries are keyed by
						// addon key and stored under "_Addons" only when at least one exists.
						Dictionary<string, object> ldictAddonsLin = new Dictionary<string, object>();

						foreach (KeyValuePair<string, object> loItem in _Addons)
						{
							try
							{
								_ExtensionDocVentaDocumentoLinea loAddonLin = (_ExtensionDocVentaDocumentoLinea)((_ExtensionDocVentaDocumento)loItem.Value)._Get_Linea_Ext(loLinea);
								if (loAddonLin != null)
								{
									ldictAddonsLin.Add(loItem.Key, loAddonLin._GetPropiedades());
								}
							}
							catch (Exception)
							{
							}
						}

						// Añadimos addons de línea
						if (ldictAddonsLin?.Count > 0)
						{
							ldictListado.Add("_Addons", ldictAddonsLin);
						}
					}

					// Empty dictionaries are left out, so the returned list can be shorter than
					// _Lineas.
					if (ldictListado?.Count > 0)
					{
						llistats.Add(ldictListado);
					}
				}

				return llistats;
			}
			#region CAMBIOS EN EL CLIENTE

			protected internal void _ActualizarDivisaDocumento(Cliente toClienteNuevo)
			{
				// This returns at once while a duplication is assigning the client. Otherwise the
				// target currency is the client's "idioma" field, or the global currency code when
				// that field is blank.
				if (this._lDivisaDocumentoOrigen != null) return;

				if (this._llDivisa)
				{
					string lcDivisa = string.Empty, lcMensaje, lcMonedaPactada = ((dynamic)toClienteNuevo)._Campo("idioma");

					lcMensaje = "La cotización de la divisa para el cliente " + toClienteNuevo._Codigo + " es distinta a la actual. ";

					if (string.IsNullOrWhiteSpace(lcMonedaPactada))
					{
						lcDivisa = ((dynamic)EW_GLOBAL._Moneda)._Codigo;
					}
					else
					{
						lcDivisa = lcMonedaPactada;
					}

					// For an empty document the currency is set directly, unless it is already the
					// target, in which case only the rate is reviewed. A document with content
					// goes through _RevisarCotizacion with the target currency instead.
					if (this._Documento_Vacio())
					{
						if (_oCabecera._Divisa == lcDivisa)
						{
							this._RevisarCotizacion(lcMensaje);
						}
						else
						{
							_oCabecera._Divisa = lcDivisa;
						}
					}
					else
					{
						this._RevisarCotizacion(lcMensaje, false, lcDivisa);
					}
				}
				else
				{
					// When _llDivisa is off, the header is always reset to the global currency.
					_oCabecera._Divisa = ((dynamic)EW_GLOBAL._Moneda)._Codigo;
				}
			}

			#endregion

			#region GUARDADO
			/// <summary>
			/// The flag is cleared on entry, so each call decides afresh. The method returns early
			/// unless _LinkForm is set or a message was passed in, and also when the GESTION-1
			/// database or its table name is missing.
			/// </summary>
			protected internal void _EsDocumentoEjercicioAnterior(ref bool tlPuedeBorrar, ref string tcMensaje)
			{
				//Controlamos cada vez que se pasan mensajes
				this._lDesmarcarDocEjercicioAnterior = false;

				if (_LinkForm == false && string.IsNullOrWhiteSpace(tcMensaje))
					return;

				if (DB._SqlDatabaseGestionExists("GESTION-1") == false)
					return;

				string lcDataBase = DB.SQLDatabase("GESTION-1", this._cTablaCab);
				if (string.IsNullOrWhiteSpace(lcDataBase))
					return;

				// The transferred column depends on _TipoDoc: "traspasado" when it is 1, otherwise
				// "traspejer". The lookup matches company, number padded to 10, letter and client.
				string lcCampoSqlTraspasado = _TipoDoc == 1 ? "traspasado" : "traspejer";

				DataTable ldtDocumentos = new DataTable();

				string lcSqlCommand = "select * from " + lcDataBase +
									 " where empresa = " + DB.SQLString(this._Empresa) +
									 " and numero = " + DB.SQLString(this._Numero, 10, ' ', true) +
									 "  and letra = " + DB.SQLString(this._Letra, 2) +
									 " and cliente = " + DB.SQLString(this._Cabecera._Cliente) +
									 " and " + lcCampoSqlTraspasado + " = " + DB.SQLTrue();

				// If no transferred row is found, the method exits with the flag still false and
				// tlPuedeBorrar unchanged.
				if (DB.SQLExec(lcSqlCommand, ref ldtDocumentos) == false || ldtDocumentos == null || ldtDocumentos.Rows.Count == 0)
				{
					FUNCTIONS._DisposeDatatable(ref ldtDocumentos);
					return;
				}
				FUNCTIONS._DisposeDatatable(ref ldtDocumentos);

				// The message names the value of wc_any minus one.
				string lcEjercicioAnterior = Convert.ToString((Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")) - 1));
				string lcMensaje = "El documento que desea eliminar se traspasó desde un ejercicio anterior, si elimina el documento se desmarcará como traspasado de ejercicio en el ejercicio " + lcEjercicioAnterior + ".";
				// When a message is already pending, the text is appended and the flag is set
				// without asking, so the caller shows everything at once. Otherwise a Yes/No
				// prompt runs: No blocks the deletion, and Yes sets the flag.
				if (string.IsNullOrWhiteSpace(tcMensaje) == false)
				{
					tcMensaje += System.Environment.NewLine + lcMensaje;
					this._lDesmarcarDocEjercicioAnterior = true;
					return;
				}
				else
				{
					const string lcConfirmar = "¿Desea continuar?";
					DialogResult lResult = this._MessageBox(lcMensaje + System.Environment.NewLine + lcConfirmar, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No);
					if (lResult == DialogResult.No)
					{
						tlPuedeBorrar = false;
						return;
					}
					this._lDesmarcarDocEjercicioAnterior = true;
				}
			}

			protected internal bool _DesmarcarDocEjercicioAnterior()
			{
				// This does nothing unless _EsDocumentoEjercicioAnterior set the flag earlier. The
				// update clears traspasado, also clears traspejer when _TipoDoc is not 1, and also
				// sets facturable for C_ALBVEN (case and whitespace ignored). It matches on number
				// and letter but not on client.
				if (!this._lDesmarcarDocEjercicioAnterior)
					return true;

				string lcCampoTraspejer, lcCampoFacturable;

				lcCampoTraspejer = this._TipoDoc == 1 ? "" : " , traspejer = " + brinoria.db.DB.SQLFalse();
				lcCampoFacturable = this._cTablaCab.ToUpper().Trim() == "C_ALBVEN" ? " , facturable = " + brinoria.db.DB.SQLTrue() : "";


				DB.SQLExec("update " + DB.SQLDatabase("GESTION-1", this._cTablaCab) +
							" set traspasado = " + brinoria.db.DB.SQLFalse() +
								", modified = " + brinoria.db.DB.SQLString(DateTime.Now) +
								lcCampoTraspejer + lcCampoFacturable +
							" where empresa = " + DB.SQLString(this._Empresa) +
							" and numero = " + DB.SQLString(this._Numero, 10, ' ', true) +
							"  and letra = " + DB.SQLString(this._Letra, 2));
				return true;
			}

			private bool ValidarLimiteCredito()
			{
				bool llValidado = true;

				// The check runs once per request: both flags are cleared here, so a later call
				// returns true unless _llValidarLimiteCredito is set again.
				if (!this._llValidarLimiteCredito)
					return llValidado;

				this._llValidarLimiteCredito = false;
				this._llVolverValidarLimiteCredito = false;

				this._Recalcular_Riesgo("", "");

				if (this._llLimite2)
				{
					if (_Cabecera._oCliente._Es_Contado() == false)
					{
						// Total risk is rounded with the currency mask, and a negative value means
						// the limit is exceeded. For example, -150.004 rounds to -150.00 under a
						// two-decimal mask.
						decimal lnRiesgoRedondo = _Cabecera._oCliente._Total_Riesgo();
						lnRiesgoRedondo = this._Cabecera._oDivisa._MascaraImporte.Redondeo(lnRiesgoRedondo);
						if (lnRiesgoRedondo < 0)//Es un peligro alcanzado
						{
							// Validation fails only when credit is positive, BLOQ_VEN is true and
							// _Bloq_Credito returns true; in that case
							// _llVolverValidarLimiteCredito is set. _Riesgo_Cliente runs for any
							// negative risk.
							if (Convert.ToDecimal(_Cabecera._oCliente._Campo("credito")) > 0)
							{
								if (Convert.ToBoolean(_Cabecera._oCliente._Campo("BLOQ_VEN")) == true)
								{
									if (_Cabecera._oCliente._Bloq_Credito("Ventas bloqueadas", this._cCampoNumero, true) == true)
									{
										this._llVolverValidarLimiteCredito = true;
										llValidado = false;
									}
								}
							}

							_Cabecera._oCliente._Riesgo_Cliente(0, ref lnRiesgoRedondo, true);
						}
					}
				}

				return llValidado;
			}

			private void UsuarioDocumentoNuevo()
			{
				// Documents opened through a linked form keep their user.
				if (_LinkForm) return;

				string lcMethod = string.Empty;
				int liNivel = 2;
				MethodBase toMethod = null;

				bool llDo = true;
				// Stack frames are walked from level 2 up to level 15, looking for the first
				// method in the named module whose name is not _NEW. If none is found, the method
				// of frame 2 is used instead.
				while (llDo)
				{
					toMethod = new StackFrame(liNivel).GetMethod();
					if (toMethod != null && toMethod.Module != null && toMethod.Module.Name != null && toMethod.Module.Name.ToLower() == "sage.50.exe")
					{
						if (toMethod.Name.Trim().ToUpper() != "_NEW")
						{
							llDo = false;
							break;
						}
					}

					liNivel += 1;
					if (liNivel > 15)
					{
						toMethod = new StackFrame(2).GetMethod();
						llDo = false;
						break;
					}
					// Clearing this on each pass ensures that only a matching frame, or the frame
					// 2 fallback, survives the loop.
					toMethod = null;
				}

				if (toMethod != null)
				{
					lcMethod = toMethod.Name.Trim().ToUpper();

					if (string.IsNullOrWhiteSpace(lcMethod) == false)
					{
						// For example, a calling method named Importar gives the user
						// "INT_IMPORTAR".
						this._lcUsuario = "INT_" + lcMethod;
					}
				}
			}

			#endregion
		}
	}
}
