using System;
using System.Diagnostics;
using brinoria.functions;
using brinoria.db;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.interficies;
using brinoria.ewbase;
using System.Runtime.CompilerServices;
using brinoria.docventatpv;
using brinoria.docventatpv.Forms;
using Newtonsoft.Json;
using brinoria.docscompra.Forms;
using brinoria.formul;

namespace brinoria.docscompra
{
	public partial class DocsCompra
	{
		public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>
			where _TipoDocCompraCab : IDocCompraCab
			where _TipoDocCompraLin : IDocCompraLin
			where _TipoDocCompraPie : IDocCompraPie
		{
			public virtual bool _Documento_Vacio()
			{
				bool vtReturn;

				vtReturn = false;

				// A document counts as empty with no lines, or with a single line that has neither
				// a definition nor a VAT type.
				if (_Lineas.Count == 0 ||
					_Lineas.Count == 1 && (String.IsNullOrWhiteSpace(_Lineas[0]._Definicion) && String.IsNullOrWhiteSpace(_Lineas[0]._TipoIva)))
				{
					vtReturn = true;
				}

				return vtReturn;
			}

			public virtual bool _Es_Valido(bool tlAbandonaDocumento = false)
			{
				return (!String.IsNullOrWhiteSpace(_Numero) && _Revisar_Definicion_Linea());
			}

			public virtual bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
			{
				bool vtReturn;

				vtReturn = true;

				// Si no lleva número es que no hay información
				if (String.IsNullOrWhiteSpace(_Numero)) return vtReturn;

				EsperarFinalizacionOperacionesEnCurso();

				// Si el documento tiene addons antes de abandonar documento, ejecutamos todos los addons
				if (!_Addons_Abandonar_Documento(TipoExecute.Before, tbNoValidarDocumento, tlSalirDocumento))
				{
					return false;
				}

				// Hay que hacer save cuando el documento no es de solo_lectura o solo de lectura pero autofactura
				if (!_Solo_Lectura
					|| EsFacturaCompraAutoFactura())
				{
					// Si es un documento valido salvamos
					if (!_Documento_Vacio()
						&& !tbNoValidarDocumento)
					{
						vtReturn = _Es_Valido(tlSalirDocumento);
					}

					// A document that failed validation is never saved. When validation is skipped
					// (empty document or tbNoValidarDocumento), vtReturn is still true, so _Save
					// alone decides the result.
					vtReturn = vtReturn && _Save();

					if (vtReturn)
					{
						// The lock is released only after a successful save; on failure the
						// document stays locked and vtReturn is false.
						_Bloquear_Documento(false);
					}
				}

				// The log, the After add-ons and the data unload run only when the document is
				// left successfully. A read-only document that is not a self-invoice always
				// reaches this point.
				if (vtReturn)
				{
					// When the number is blank, null is passed as the final properties, so the log
					// gets only the starting state.
					_lLog = brinoria.functions.FUNCTIONS._LogController()?._Log(this, _dicGetPropiedadesInicio, String.IsNullOrWhiteSpace(_Numero) ? null : _GetPropiedades());

					// Si el documento tiene addons despues de abandonar documento, ejecutamos todos los addons
					_Addons_Abandonar_Documento(TipoExecute.After, tbNoValidarDocumento, tlSalirDocumento);

					_DescargarDatos();
				}


				return vtReturn;
			}

			private void EsperarFinalizacionOperacionesEnCurso()
			{
				if (_Documento_Vacio()) return;

				foreach (_TipoDocCompraLin loLin in _Lineas)
				{
					Stopwatch loSW = new Stopwatch();
					loSW.Start();
					bool vlFin = ProcesosLinVen<brinoria.serie.LinVenDetSeries>._NoHayProcesosEnCurso(loLin);
					// Only lines bound to a form get the waiting message; other lines go straight
					// to the polling loop below.
					if (!vlFin && loLin._LinkForm)
					{
						ProcesosLinVen<brinoria.serie.LinVenDetSeries>._Show(loLin, "Espere por favor a que finalice el proceso anterior para poder abandonar el documento");
						vlFin = ProcesosLinVen<brinoria.serie.LinVenDetSeries>._NoHayProcesosEnCurso(loLin);
					}

					// Busy-polls with no sleep until the line's processes end; after 20 seconds it
					// logs an error and moves on to the next line, so leaving is never blocked for
					// good.
					while (!vlFin)
					{
						if (loSW.ElapsedMilliseconds > 20000)
						{
							brinoria.db.DB.Registrar_Error(new Exception("Abandonar_Documento => EsperarFinalizacionOperacionesEnCurso => Espera demasiado larga: " + loSW.ElapsedMilliseconds + ", saltando control de concurrencia"));
							break;
						}

						vlFin = ProcesosLinVen<brinoria.serie.LinVenDetSeries>._NoHayProcesosEnCurso(loLin);
					}
					loSW.Stop();
				}

			}

			/// <summary>
			/// Si la factura no está contabilizada, muestra mensaje de aviso y devuelve true. En caso contrario solo devuelve false.
			/// </summary>
			public bool _DocumentoPendienteContabilizar()
			{
				if (DocumentoPendienteContabilizar())
				{
					_MessageBox("La factura de compra no está contabilizada.",
							MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return true;
				}
				return false;
			}

			/// <summary>
			/// Solo muestra mensaje si el padre es un form y el documento esta enlazado a el
			/// </summary>
			public DialogResult _MessageBox(String tcMensaje, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultbutton = MessageBoxDefaultButton.Button1, DialogResult resultado = DialogResult.None)
			{
				return _MessageBox(tcMensaje, buttons, icon, defaultbutton, resultado, new MessageBoxAutomatico());
			}
			/// <summary>
			/// Solo muestra mensaje si el padre es un form y el documento esta enlazado a el
			/// </summary>
			public DialogResult _MessageBox(String tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte,
							brinoria.formul.MessageBoxAutomatico toMsgAutomatico)
			{
				DialogResult vtReturn;
				string vcMensaje;


				vtReturn = DialogResult.None;
				vcMensaje = "";

				// With no form link and messages turned off, nothing is shown. The text is kept in
				// _Mensaje_Error and toResultadoDefecte is returned instead, so callers must pass
				// the answer they want in unattended mode.
				if (_LinkForm || _MostrarMensajes)
				{
					// The form caption is used as the title only for frmDocCompra; otherwise the
					// title stays empty.
					if (_oForm is frmDocCompra)
					{ vcMensaje = Convert.ToString(((dynamic)_oForm)._Caption).Trim(); }

					vtReturn = brinoria.functions.FUNCTIONS._MessageBox(toMsgAutomatico, tcMensaje, vcMensaje, toBotones, toIcono, toBotonDefecto, (dynamic)_oForm);
				}
				else
				{
					_Mensaje_Error = tcMensaje;
					vtReturn = toResultadoDefecte;
				}

				return vtReturn;
			}

			/// <summary>
			/// Se ha separado el Destroy en la parte de documento, porque también puede hacerse un Destroy sin tener Form (Clase DocCompraComun).
			/// El Form.Destroy incluye _Bloquear_Documento.
			/// </summary>
			public void _Destroy()
			{
				// This logs only when starting properties were captured and no log result is
				// stored yet, so a document already logged when leaving is not logged twice.
				if (_dicGetPropiedadesInicio != null
					&& !_lLog.HasValue)
				{
					_lLog = brinoria.functions.FUNCTIONS._LogController()?._Log(this, _dicGetPropiedadesInicio, String.IsNullOrWhiteSpace(_Numero) ? null : _GetPropiedades());
				}

				// The lock is always released, whether or not logging took place.
				_Bloquear_Documento(false);
			}

			/// <summary>
			/// Si esta enlazado con Form, dispara evento Refrescar_Form
			/// </summary>
			public void _Refrescar_Form()
			{
				if (_LinkForm) { _Dispara_Event_Refrescar_Form(); }
			}

			/// <summary>
			/// Si esta enlazado con Form, dispara el evento Refrescar_Control pasando como parametro el tipo de control.
			/// </summary>
			public void _Refrescar_Control(String tcControlType)
			{
				if (_LinkForm) { ((dynamic)_oForm)._Refrescar_Control_Documento(tcControlType); }
			}

			#region IMPLEMENTACION DE INTERFACES

			#region IDOCUMENTCOMPRA

			public _TipoDocCompraCab _Clonar_Cabecera(ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> toDocumento)
			{
				_TipoDocCompraCab vtReturn;

				// Inicializamos declarando el tipo
				vtReturn = (_TipoDocCompraCab)Activator.CreateInstance(typeof(_TipoDocCompraCab), toDocumento);
				vtReturn._Clonar(_Cabecera);

				return vtReturn;
			}

			public System.ComponentModel.BindingList<_TipoDocCompraLin> _Clonar_Lineas(ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> toDocumento)
			{
				System.ComponentModel.BindingList<_TipoDocCompraLin> vtReturn;

				vtReturn = new BindingList<_TipoDocCompraLin>();

				// Lines are cloned in order through the virtual _Clonar_Linea, so overrides apply.
				// An empty document gives an empty list.
				for (int n = 0; n < _Lineas.Count; n++)
				{
					vtReturn.Add(_Clonar_Linea(_Lineas[n], toDocumento));
				}

				return vtReturn;
			}

			public virtual _TipoDocCompraLin _Clonar_Linea(_TipoDocCompraLin toLinea, ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> toDocumento)
			{
				_TipoDocCompraLin vtReturn;

				// Same constructor rule as for the header: the line type must accept the target
				// document.
				vtReturn = (_TipoDocCompraLin)Activator.CreateInstance(typeof(_TipoDocCompraLin), toDocumento);
				vtReturn._Clonar(toLinea);

				return vtReturn;
			}

			public virtual _TipoDocCompraPie _Clonar_Pie(ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> toDocumento)
			{
				_TipoDocCompraPie vtReturn;

				// Inicializamos declarando el tipo
				vtReturn = (_TipoDocCompraPie)Activator.CreateInstance(typeof(_TipoDocCompraPie), toDocumento);
				vtReturn._Clonar(_Pie);

				return vtReturn;
			}

			#endregion

			#endregion
		}
	}
}
