/*
 * Runs the steps that follow document generation, all working on the shared _PltPlanifCliGenerar
 * list of per-template, per-client records. It opens the mass print listing for the created
 * documents, then gathers collection forecasts into bank remittances, with one remittance per
 * distinct bank, creation date and SEPA scheme. It writes each planning's resulting state back to
 * d_plantpla, and gives undated records a planning guid. Failures are appended as text to each
 * record's _Incidencias, which later decides the planning state. liberarMemoria empties the list,
 * so any of these methods called after it sees no records.
 */
using Microsoft.Practices.ObjectBuilder2;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.listados.Listados;
using velnetor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.listados.Procesos
{
	public partial class GenerarDocumentosVenta : Clases.Procesos
	{
        private void print(List<DocumentKey> toKeyDocuments)
		{
			string lcFiltro = "";
			string lcOrden = "";
			List<Tuple<string, object>> laDataSource = new List<Tuple<string, object>> { };

			// An empty key list opens nothing. The filter is only the single FechaTodos=true
			// entry, serialized as a dictionary to XML; the order stays empty.
			if (toKeyDocuments.Count > 0)
			{
				// Documentos a Imprimir
				// Filtro
                laDataSource.Add(new Tuple<string, object>("FechaTodos", true));

				lcFiltro = FUNCTIONS._SerializeDictionary2XML(laDataSource.Select(f => new { f.Item1, f.Item2 }).ToDictionary(f => f.Item1, f => f.Item2));

				// The using block disposes the listing form once _ShowResult returns.
				using (var toListado = new FormListado("IMPMASVENTA", lcFiltro, lcOrden))
				{
					ImpresionMasivaDocumentos toImprimir = toListado._Listado as ImpresionMasivaDocumentos;

					toImprimir._DivisaConfig._DivisaTodas = true;

					// The settings below restrict the mass print to the given keys and current
					// document type, across all currencies.
					toImprimir._TipoDocumento = _TipoDocumento;
					toImprimir._Documentos = toKeyDocuments;
					toImprimir._FacturaE = true;

					// Abrimos el formulario de eform para que el usuario vea qué documentos han sido creados
					toListado._ShowResult();
				}
			}
		}
		private void liberarMemoria()
		{
			_PltPlanifCliGenerar.ForEach(pltplanifcli => { this.liberarMemRegistro(pltplanifcli); });
			_PltPlanifCliGenerar.Clear();
		}

		private void liberarMemRegistro(PltPlanifCliGenerar toPltPlanifCliGenerar)
		{
			// Clear empties the list object itself, so any other reference to the same list also
			// sees it empty, not just this record.
			toPltPlanifCliGenerar._oCliente = null;
			toPltPlanifCliGenerar._oObra = null;
			if (toPltPlanifCliGenerar._PrevisionesRemesar != null)
			{
				toPltPlanifCliGenerar._PrevisionesRemesar.Clear();
				toPltPlanifCliGenerar._PrevisionesRemesar = null;
			}
		}

		private Boolean hayRemesasAGenerar()
		{
			// Uses the same predicate as the grouping in generarRemesas; the two must stay in step
			// or this check and the actual generation disagree.
			return _PltPlanifCliGenerar.Where(documento => documento._DocumentoOk
														   && documento._ContabilizadoOk
														   && documento._Remesa
														   && documento._PrevisionesRemesar != null
														   && documento._PrevisionesRemesar.Count > 0)
										 .Count() > 0;
		}

		private bool generarRemesas()
		{
			// Each distinct (bank, creation date, scheme) triple yields one remittance. For
			// example, three eligible records for bank A on one date and scheme, plus one for bank
			// B, give two remittances.
			var lGruposRemesa = _PltPlanifCliGenerar.Where(p => p._DocumentoOk && p._ContabilizadoOk
																				&& p._Remesa && p._PrevisionesRemesar != null
																				&& p._PrevisionesRemesar.Count > 0)
													.GroupBy(p => new { p._Banco, p._FechaCreacionDocumento, p._TipoEsquemaRemesa })
													.Select(p => new { p.Key._Banco, p.Key._FechaCreacionDocumento, p.Key._TipoEsquemaRemesa });

			DateTime ldFechaCreacion = DateTime.Today;
			TipoEsquemaRemesaSepa leTipoEsquemaSEPA = TipoEsquemaRemesaSepa.Ninguno;
			string lcBanco = string.Empty;

			foreach (var toGrupo in lGruposRemesa)
			{
                lcBanco = toGrupo._Banco;
                ldFechaCreacion = Convert.ToDateTime(toGrupo._FechaCreacionDocumento);
                leTipoEsquemaSEPA = toGrupo._TipoEsquemaRemesa;

                List<PrevisionCobro> lstPrevisonesRemesa = new List<PrevisionCobro>();

                // Like the grouping query, this filter skips items with a null previsions list,
                // since AddRange on a null list would throw; empty lists add nothing.
                _PltPlanifCliGenerar.Where(x => x._DocumentoOk && x._ContabilizadoOk && x._Remesa && x._Banco == lcBanco
                                            && x._PrevisionesRemesar != null
                                            && x._FechaCreacionDocumento == ldFechaCreacion
                                            && x._TipoEsquemaRemesa == leTipoEsquemaSEPA)
                                    .ForEach(x => lstPrevisonesRemesa.AddRange(x._PrevisionesRemesar));

                // The result is discarded and the method returns true regardless; per-group
                // failures surface only as text in the records' _Incidencias.
                generarRemesa(lcBanco, ldFechaCreacion, leTipoEsquemaSEPA, lstPrevisonesRemesa);
            }

            return true;
		}

		private bool generarRemesa(string tcBanco, DateTime tdFechaCreacionDocumento, TipoEsquemaRemesaSepa teTipoEsquemaSepa,
									List<PrevisionCobro> tstPrevisonesRemesa)
		{
			// Creamos la remesa
			RemesaBancariaCobro loRemesa = new RemesaBancariaCobro();
			// The remittance is built from forecasts, not as a credit (_Abono false), dated at
			// midnight of the creation date.
			ParamCreacionRemesaCobro loParamRemesa = new ParamCreacionRemesaCobro()
			{
				_TipoDocumentoRemesa = TipoDocumentoRemesa.Previsiones,
				_EsquemaSepa = teTipoEsquemaSepa,
				_Fecha = tdFechaCreacionDocumento.Date,
				_Banco = tcBanco,
				_Abono = false
			};

			List<brinoria.cliente.PrevisionCobro> lstPrevisionesNoIncluidas = new List<PrevisionCobro>();
			var lbRes = loRemesa._CrearRemesaPrevisiones(loParamRemesa, tstPrevisonesRemesa,
													out lstPrevisionesNoIncluidas, false);

			if (!lbRes)
			{
				// The filter omits the forecast-list checks, so every record of the failed group
				// gets the message, including those that contributed no forecasts. Text is
				// appended, with a blank line only when earlier text exists.
				_PltPlanifCliGenerar.Where(x => x._DocumentoOk && x._ContabilizadoOk && x._Remesa && x._Banco == tcBanco
					&& x._FechaCreacionDocumento == tdFechaCreacionDocumento && x._TipoEsquemaRemesa == teTipoEsquemaSepa)
					.ForEach(x => { x._Incidencias += (!string.IsNullOrWhiteSpace(x._Incidencias) ? Environment.NewLine + Environment.NewLine : "") + "No se pudieron añadir las previsiones de cobro de la factura generada con nº " + x._NumeroDocumentoCreado.Trim() + 
						                             " para la plantilla '" + x._Codigo + "', " + (!x._FechaPlanif.HasValue ? "sin planificación" : "planificacion de fecha " + Convert.ToDateTime(x._FechaPlanif).Date.ToShortDateString()) + ", y cliente '" + x._Cliente + "' a la remesa."; });				
			}
			else
			{
				// On partial success, the rejected forecasts are grouped by invoice, and each
				// invoice gets one message. _Factura is matched exactly against
				// _NumeroDocumentoCreado, with no trimming.
				if (lstPrevisionesNoIncluidas.Count > 0)
				{
					foreach (var toPrevNoIncluidas in lstPrevisionesNoIncluidas.GroupBy(x => new { x._Factura}).Select(x => new { x.Key._Factura }))
					{
						_PltPlanifCliGenerar.Where(x => x._DocumentoOk && x._ContabilizadoOk && x._Remesa && x._Banco == tcBanco
						&& x._FechaCreacionDocumento == tdFechaCreacionDocumento && x._TipoEsquemaRemesa == teTipoEsquemaSepa && x._NumeroDocumentoCreado == toPrevNoIncluidas._Factura)
						.ForEach(x => { x._Incidencias += (!string.IsNullOrWhiteSpace(x._Incidencias) ? Environment.NewLine + Environment.NewLine : "") + "Algunas previsiones de cobro de la factura generada con nº " + x._NumeroDocumentoCreado.Trim() +
																					 " para la plantilla '" + x._Codigo + "', " + (!x._FechaPlanif.HasValue ? "sin planificación" : "planificacion de fecha " + Convert.ToDateTime(x._FechaPlanif).Date.ToShortDateString()) + 
																					 ", y cliente '" + x._Cliente + "' no pudieron añadirse a la remesa bancaria."; });
					}
				}
			}

			return lbRes;
		}

		private void actualizarEstadoPlanificaciones()		
		{
			var leEstadoPlanificacion = EstadoPlanificacion.Planificada;

			// A planning whose records carry two creation dates appears twice, so its row is
			// updated twice and the last fecha_doc wins. The state itself depends only on code and
			// guid.
			var lPltCod = _PltPlanifCliGenerar.GroupBy(p => new { p._Codigo, p._GuidPlanif , p._FechaCreacionDocumento})
												.Select(p => new { p.Key._Codigo, p.Key._GuidPlanif, p.Key._FechaCreacionDocumento });
			
			foreach (var loPltPlanifCodGen in lPltCod)
			{
				leEstadoPlanificacion = obtenerResultadoGenDocPlanificacion(loPltPlanifCodGen._Codigo, loPltPlanifCodGen._GuidPlanif);

				// Sets the state number, document date and document type on the d_plantpla row
				// matching company, template and guid. Each value is formatted by DB.SQLString
				// before concatenation.
				DB.SQLExec("update " + DB.SQLDatabase("gestion", "d_plantpla") + " set estado=" + DB.SQLString(Convert.ToInt32(leEstadoPlanificacion), 0, ' ', false)
						   + ", fecha_doc=" + DB.SQLString(loPltPlanifCodGen._FechaCreacionDocumento, 0, ' ', false)
						   + ",tipo_doc=" + DB.SQLString(_nTipoDocumento, 0, ' ', false)
						   + " where empresa=" + DB.SQLString(_cEmpresa, 0, ' ', false)
						   + " and plantilla=" + DB.SQLString(loPltPlanifCodGen._Codigo, 0, ' ', false) + " and guid_id=" + DB.SQLString(loPltPlanifCodGen._GuidPlanif, 0, ' ', false));
			}
		}

		/// <summary>
		/// The order of the checks sets the priority: any failed document gives
		/// RealizadaConIncidencias; otherwise any successful document with incidence text gives
		/// RealizadaConAvisos.
		/// </summary>
		private EstadoPlanificacion obtenerResultadoGenDocPlanificacion(string tcPlantilla, string tcGuidPlanificacion)
		{
			//Marcar la planificación con estado 'Realizada con incidencias'.
			if (_PltPlanifCliGenerar.Where(planif => planif._Codigo == tcPlantilla && planif._GuidPlanif == tcGuidPlanificacion && !planif._DocumentoOk).Count() > 0)
				return EstadoPlanificacion.RealizadaConIncidencias;

			//Marcar la planificación con estado 'Realizada con avisos'.
			if (_PltPlanifCliGenerar.Where(planif => planif._Codigo == tcPlantilla && planif._GuidPlanif == tcGuidPlanificacion && planif._DocumentoOk && !string.IsNullOrWhiteSpace(planif._Incidencias)).Count() > 0)
				return EstadoPlanificacion.RealizadaConAvisos;

			//Planificación generada con éxito - estado Realizada
			if (_PltPlanifCliGenerar.Count > 0)
				return EstadoPlanificacion.Realizada;

			// Reached only when the list is empty. A non-empty list returns Realizada even if no
			// record matches this template and guid.
			return EstadoPlanificacion.Planificada;
		}

		/// <summary>
		/// tstPltPlanifCreadas is shared by the caller across calls and holds the template codes
		/// already given a planning, so each template gets at most one.
		/// </summary>
		private void crearPlanificacionSinFecha(PltPlanifCliGenerar toPltPlanifCli, List<string> tstPltPlanifCreadas)
		{
			var lcGuidPlanif = String.Empty;

			//Nos aseguramos de que solo se crea una planificación por planificación
			if (!tstPltPlanifCreadas.Contains(toPltPlanifCli._Codigo))
			{
				lcGuidPlanif = crearPlanificacionSinFecha(toPltPlanifCli._Codigo);

				// An empty guid leaves the code unrecorded, so a later record of the same template
				// tries again.
				if (!String.IsNullOrWhiteSpace(lcGuidPlanif))
				{
					tstPltPlanifCreadas.Add(toPltPlanifCli._Codigo);

					// Every undated record of the template receives the new guid, so
					// actualizarEstadoPlanificaciones groups and updates them under that planning.
					_PltPlanifCliGenerar.Where(pltPlanifCli=>pltPlanifCli._Codigo == toPltPlanifCli._Codigo
															&& !pltPlanifCli._FechaPlanif.HasValue)
										.ForEach(pltPlanifCli=>pltPlanifCli._GuidPlanif = lcGuidPlanif);
				}
			}
		}
	}
}
