/*
 * Loads the rows of the ENTIDAD_C table in the RGPD database into a static list of EntidadInfo
 * objects the first time the list is read, and lets callers look one up by code, by screen name or
 * by form name. Screen and form lookups match after trimming and upper-casing, then drop certain
 * codes depending on two company settings that are read once and cached in static fields. A found
 * EntidadInfo can then build its filter control from the type name stored in its TXTCODLABEL
 * column.
 */
using gardenix.rgpd.Negocio.Mantes;
using brinoria.db;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace gardenix.rgpd.Negocio.Clases {
	internal class EntidadInfo {
		private string _cCodigo = "";
		private string _cNombre = "";
		private string _cPantalla = "";
		private string _cTxtCodlabel = "";
		private string _cFormulario = "";

		public string _Codigo {
			get { return _cCodigo; }

			private set { _cCodigo = value; }
		}

		public string _Nombre {
			get { return _cNombre; }

			private set { _cNombre = value; }
		}

		public string _Pantalla {
			get { return _cPantalla; }

			private set { _cPantalla = value; }
		}

		public string _TxtCodlabel {
			get { return _cTxtCodlabel; }

			private set { _cTxtCodlabel = value; }
		}

		public string _Formulario {
			get { return _cFormulario; }

			private set { _cFormulario = value; }
		}

		private EntidadInfo() { }

		/// <summary>
		/// The row must hold all five columns; each value is trimmed, and a DBNull column becomes
		/// an empty string through Convert.ToString.
		/// </summary>
		public EntidadInfo(DataRow tdrDatos) {
			_cCodigo = Convert.ToString(tdrDatos["CODIGO"]).Trim();
			_cPantalla = Convert.ToString(tdrDatos["PANTALLA"]).Trim();
			_cTxtCodlabel = Convert.ToString(tdrDatos["TXTCODLABEL"]).Trim();
			_cFormulario = Convert.ToString(tdrDatos["FORMULARIO"]).Trim();
			_cNombre = Convert.ToString(tdrDatos["NOMBRE"]).Trim();
		}

		#region Propiedades estáticas e interfaz pública

		internal static EntidadInfo ExisteFiltroAsociadoAlFormulario(string tcNombreFormulario) {
			Trace.WriteLineIf(Debugger.IsAttached, "EntidadInfo => buscando datos de la entidad asociada al formulario " + tcNombreFormulario);
			return EntidadesInfo.BuscarPorFormulario(tcNombreFormulario);
		}

		internal static EntidadInfo ExisteEntidadAsociadaParaLaPantalla(string tcNombreClase) {
			Trace.WriteLineIf(Debugger.IsAttached, "EntidadInfo => buscando datos de la entidad asociada a la pantalla " + tcNombreClase);
			return EntidadesInfo.BuscarPorPantalla(tcNombreClase);
		}

		/// <summary>
		/// Unlike the screen and form lookups, this compares the code exactly and case-sensitively;
		/// a null or empty code returns null without loading the list.
		/// </summary>
		public static EntidadInfo ObtenerEntidad(string tcCodigo) {
			if (!string.IsNullOrEmpty(tcCodigo)) {
				return EntidadesInfo._EntidadesInstanciables.Where(loEle => loEle._Codigo == tcCodigo).FirstOrDefault();
			}
			return null;
		}

		internal static class EntidadesInfo {
			private static List<EntidadInfo> _lisInstanciables;
			private static bool? llClientesPorContabilidad;
			private static bool? llProveedoresPorContabilidad;

			internal static List<EntidadInfo> _EntidadesInstanciables {
				get {
					// The empty list is assigned before loading because
					// obtenerDatosInstanciamientoEntidadC reads _EntidadesInstanciables itself;
					// without it the getter would re-enter the load over and over. If the query
					// fails or finds no rows, the list stays empty and, being non-null, is never
					// reloaded.
					if (_lisInstanciables == null) {
						_lisInstanciables = new List<EntidadInfo>();
						obtenerDatosInstanciamientoEntidadC();
					}
					return _lisInstanciables;
				}
				private set { _lisInstanciables = value; }
			}

			internal static bool _ClientesPorContabilidad {
				get {
					// The nullable field caches the company setting so the query behind it runs
					// only on first use.
					if (!llClientesPorContabilidad.HasValue) {
						llClientesPorContabilidad = ExtensionMantenimientoEmpresa._UsarContabilidadParaGestionarClientes("");
					}
					return (bool)llClientesPorContabilidad;
				}
			}

			internal static bool _ProveedoresPorContabilidad {
				get {
					if (!llProveedoresPorContabilidad.HasValue) {
						llProveedoresPorContabilidad = ExtensionMantenimientoEmpresa._UsarContabilidadParaGestionarProveedores("");
					}
					return (bool)llProveedoresPorContabilidad;
				}
			}

			private static void obtenerDatosInstanciamientoEntidadC() {
				DataTable ldtDatos = new DataTable();
				string lcCommand = "SELECT CODIGO, NOMBRE, PANTALLA, TXTCODLABEL, FORMULARIO FROM " + DB.SQLDatabase("RGPD", "ENTIDAD_C");

				if (DB.SQLExec(lcCommand, ref ldtDatos, 0, false) && ldtDatos.Rows.Count > 0) {
					_EntidadesInstanciables.Clear();
					ldtDatos.AsEnumerable().Cast<DataRow>().ToList().ForEach(loRow => _EntidadesInstanciables.Add(new EntidadInfo(loRow)));
				}
			}

			public static EntidadInfo BuscarPorPantalla(string tcNombreBusqueda) {
				// The name must not be null; both sides are trimmed and upper-cased, so "clientes
				// " matches a stored "CLIENTES".
				tcNombreBusqueda = tcNombreBusqueda.Trim().ToUpper();

				return filtrarPorGestionDesdeContabilidad(_EntidadesInstanciables.Where(loEntidad => loEntidad._Pantalla.Trim().ToUpper() == tcNombreBusqueda).ToList());
			}

			public static EntidadInfo BuscarPorFormulario(string tcNombreBusqueda) {
				tcNombreBusqueda = tcNombreBusqueda.Trim().ToUpper();

				return filtrarPorGestionDesdeContabilidad(_EntidadesInstanciables.Where(loEntidad => loEntidad._Formulario.Trim().ToUpper() == tcNombreBusqueda).ToList());
			}

			/// <summary>
			/// Returns the first surviving match in table order. With the client setting on, code
			/// 00000001 is dropped; with the supplier setting on, 00000007; with both off,
			/// 00000003. Example: matches 00000001 and 00000005 with the client setting on give
			/// 00000005; with both settings off they give 00000001.
			/// </summary>
			private static EntidadInfo filtrarPorGestionDesdeContabilidad(IEnumerable<EntidadInfo> tlisEntidades) {
				if (tlisEntidades.Any()) {
					if (_ClientesPorContabilidad || _ProveedoresPorContabilidad) {
						if (_ClientesPorContabilidad) {
							tlisEntidades = tlisEntidades.Where(loEle => loEle._Codigo != "00000001").ToList();
						}

						if(tlisEntidades.Any()) { 
							if(_ProveedoresPorContabilidad) {
								tlisEntidades = tlisEntidades.Where(loEle => loEle._Codigo != "00000007").ToList();
							}
							if (tlisEntidades.Any()) {
								return tlisEntidades.First();
							}
							return null;
						}
						return null;
					} else {
						tlisEntidades = tlisEntidades.Where(loEle => loEle._Codigo != "00000003").ToList();
						return tlisEntidades.FirstOrDefault();
					}
				}
				return null;
			}
		}

		/// <summary>
		/// The type is looked up by the name in _TxtCodlabel and built with its parameterless
		/// constructor. Null comes back when no type is found or the created object is not an
		/// ewtxtcodlabel.
		/// </summary>
		internal brinoria.txtbox.UserControls.ewtxtcodlabel InstanciarFiltro() {
			Type loType = FUNCTIONS._GetType(_cTxtCodlabel, false, "");
			if (loType != null) {
				return Activator.CreateInstance(loType) as ewtxtcodlabel;
			}
			return null;
		}
		#endregion
	}
}
