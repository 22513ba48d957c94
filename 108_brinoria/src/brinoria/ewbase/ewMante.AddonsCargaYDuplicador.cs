/*
 * Fans record lifecycle events out to every `_ExtensionMante` found in `_Addons`: carry to the
 * next exercise, cancel, load or refresh, and new. Before each call it sets the addon's
 * before/after stage. An exception from one addon is logged and shown in a message box, and the
 * loop moves on to the next addon. The nested `DuplicadorMante<T>` copies a record. Its
 * `_Origen`/`_Destino` setters normalise the codes, `SePuedeDuplicar` validates them, and
 * `Duplicar` or `DuplicarEnGrupo` loads the source, clones it into a new destination and saves it,
 * the latter into another group's database.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using brinoria.db;
using brinoria.interficies;
using brinoria.formul;
using brinoria.functions;
using brinoria.articulo;
using System.Runtime.CompilerServices;

namespace brinoria.ewbase
{
	public partial class ewMante : ewEntidad, IMante, IDisposable, IGestionDocumental
	{

		/// <summary>
		/// Passes the current `DB.Ejercicio_EW` plus `tcEjercicio` to each addon and returns true
		/// at the first addon that answers true, so later addons are not called; if none answers
		/// true the result is false.
		/// </summary>
		protected internal bool _AddonsTraspasarSiguienteEjercicio(TipoExecute teBeforeAfter, string tcEjercicio, bool tbIsNew)
		{
			var lContinuar = false;
			if (_Addons.Count > 0)
			{
				foreach (KeyValuePair<string, object> loItem in _Addons)
				{
					try
					{
						if (loItem.Value is _ExtensionMante)
						{
							var loAddon = (_ExtensionMante)loItem.Value;
							loAddon._eBeforeAfter = teBeforeAfter;
							if (loAddon._TraspasarSiguienteEjercicio(DB.Ejercicio_EW, tcEjercicio, tbIsNew))
							{
								return true;
							}
						}
					}
					catch (Exception addonE)
					{
						// A throwing addon is logged and reported, but the remaining addons still
						// run.
						DB.Registrar_Error(addonE);
						_Addons_Messagebox(loItem.Key, "_AddonsTraspasarSiguienteEjercicio", addonE.Message);
					}
				}
			}
			return lContinuar;
		}

		/// <summary>
		/// Notifies each `_ExtensionMante` addon of the cancel; addon results are not collected.
		/// </summary>
		protected internal void _Addons_Cancel(TipoExecute teBeforeAfter)
		{
			if (_Addons.Count <= 0)
			{
				return;
			}
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (!(loItem.Value is _ExtensionMante))
					{
						continue;
					}
					var loAddon = (_ExtensionMante)loItem.Value;
					loAddon._eBeforeAfter = teBeforeAfter;
					loAddon._Cancel();
				}
				catch (Exception addonE)
				{
					DB.Registrar_Error(addonE);
					_Addons_Messagebox(loItem.Key, "Cancel", addonE.Message);
				}
			}
		}

		/// <summary>
		/// The result is the value from the last addon that did not throw, because each call
		/// overwrites `lLoaded`; for example addon A returning false and then B returning true
		/// gives true.
		/// </summary>
		protected internal bool _Addons_Load(TipoExecute teBeforeAfter)
		{
			var lLoaded = true;
			_ExtensionMante loAddon = null;
			if (_Addons.Count <= 0)
			{
				return true;
			}
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (!(loItem.Value is _ExtensionMante))
					{
						continue;
					}
					loAddon = (_ExtensionMante)loItem.Value;
					loAddon._eBeforeAfter = teBeforeAfter;
					if (_FormMante != null)
					{
                        loAddon._FormMante = (FormBase)_FormMante;
					}
					// With `_lRefresh` set the addon is refreshed instead of loaded.
					if (!_lRefresh)
					{
						lLoaded = loAddon._Load();
					}
					else
					{
						lLoaded = loAddon._Refresh();
					}
				}
				catch (Exception addonE)
				{
					DB.Registrar_Error(addonE);
					_Addons_Messagebox(loItem.Key, "Load", addonE.Message);
				}
			}
			return lLoaded;
		}

		/// <summary>
		/// Results are ANDed, and once `lNew` is false the `&amp;&amp;` short-circuits so later
		/// addons' `_New` is not called; A false, B true gives false and B never runs. A throwing
		/// addon leaves `lNew` unchanged.
		/// </summary>
		protected internal bool _Addons_New(TipoExecute teBeforeAfter, string tcCodigo = "")
		{
			var lNew = true;
			_ExtensionMante loAddon = null;
			if (_Addons.Count <= 0)
			{
				return true;
			}
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (!(loItem.Value is _ExtensionMante))
					{
						continue;
					}
					loAddon = (_ExtensionMante)loItem.Value;
					loAddon._eBeforeAfter = teBeforeAfter;
					lNew = lNew && loAddon._New(tcCodigo);
				}
				catch (Exception addonE)
				{
					DB.Registrar_Error(addonE);
					_Addons_Messagebox(loItem.Key, "New", addonE.Message);
				}
			}
			return lNew;
		}

		/// <summary>
		/// Builds one message naming the method and the addon key, followed by the exception text
		/// after a blank line.
		/// </summary>
		protected internal void _Addons_Messagebox(string tcAddon, string tcMetodo, string tcMessage)
		{
			FUNCTIONS._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método " + tcMetodo + " del addon " + tcAddon + ": " + Environment.NewLine + Environment.NewLine + tcMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
		}

		/// <summary>
		/// `_IsLoading` is true only while `_Load` runs; the form is refreshed afterwards only when
		/// this is not a `DocumentoBase`, no refresh is in progress and a form is attached.
		/// </summary>
		protected internal void _Load_Mante()
		{
			this._IsLoading = true;
			this._Load();
			if (!(this is DocumentoBase || this._lRefresh) && this._FormMante != null)
            {
				this._FormMante._Refresh();
            }
			this._IsLoading = false;
		}

		/// <summary>
		/// The answer is whatever `_Addons_ReadOnly` returns.
		/// </summary>
		public bool _Validar_Solo_Lectura()
		{
			return _Addons_ReadOnly();
		}

		/// <summary>
		/// The `Correcta` and `Fallida` factories fill the field that does not apply with an empty
		/// string.
		/// </summary>
		public struct ResultadoDuplicacion : IResultadoDuplicacion
		{
			public bool EjecucionCorrecta { get; set; }
			public string Error { get; set; }

			public string CodigoDestino { get; set; }

			public ResultadoDuplicacion(bool resultadoEjecucion, string error, string codigoDestino)
			{
				this.EjecucionCorrecta = resultadoEjecucion;
				this.Error = error;
				this.CodigoDestino = codigoDestino;
			}

			public static ResultadoDuplicacion Correcta(string codigoDestino)
			{
				return new ResultadoDuplicacion(true, "", codigoDestino);
			}

			public static ResultadoDuplicacion Fallida(string mensajeError)
			{
				return new ResultadoDuplicacion(false, mensajeError, "");
			}
		}

		/// <summary>
		/// Same pattern as `ResultadoDuplicacion`, adding target group and company; `Fallida`
		/// blanks all three.
		/// </summary>
		public struct ResultadoDuplicacionEnGrupos : IResultadoDuplicacionEnGrupos
		{
			public bool EjecucionCorrecta { get; set; }
			public string Error { get; set; }

			public string CodigoDestino { get; set; }

			public string GrupoDestino { get; set; }

			public string EmpresaDestino { get; set; }

			public ResultadoDuplicacionEnGrupos(bool resultadoEjecucion, string error, string codigoDestino, string grupoDestino, string empresaDestino)
			{
				this.EjecucionCorrecta = resultadoEjecucion;
				this.Error = error;
				this.CodigoDestino = codigoDestino;
				this.GrupoDestino = grupoDestino;
				this.EmpresaDestino = empresaDestino;
			}

			public static ResultadoDuplicacionEnGrupos Correcta(string codigoDestino, string grupoDestino, string empresaDestino)
			{
				return new ResultadoDuplicacionEnGrupos(true, "", codigoDestino, grupoDestino, empresaDestino);
			}

			public static ResultadoDuplicacionEnGrupos Fallida(string mensajeError)
			{
				return new ResultadoDuplicacionEnGrupos(false, mensajeError, "", "", "");
			}
		}

		/// <summary>
		/// `T` needs a parameterless constructor because the duplication methods create fresh
		/// source and destination instances with `new T`.
		/// </summary>
		private class DuplicadorMante<T> : IDuplicador where T : ewMante, new()
		{
			private string _codigoDestino, _codigoOrigen;

			public string _MensajeError { get; set; }

			public string _Origen
			{
				get
				{
					return GetOrigen();
				}
				set
				{
					SetOrigen(value);
				}
			}

			public string _Destino
			{
				get
				{
					return GetDestino();
				}
				set
				{
					SetDestino(value);
				}
			}

			public bool PermitirPuntosPorCeros { get; set; }

			public Type TipoDelMantenimiento { get; set; }

			/// <summary>
			/// Closes the generic type over the runtime type of `origen`, so `new T` later builds
			/// that concrete class rather than the static `T`; `TipoDelMantenimiento` drives the
			/// code-pattern checks.
			/// </summary>
			public static IDuplicador _GetDuplicador(T origen)
			{
				Type tipo = origen.GetType();
				var duplicador = (IDuplicador)Activator.CreateInstance(typeof(DuplicadorMante<>).MakeGenericType(tipo));
				duplicador.TipoDelMantenimiento = origen.GetType();
				return duplicador;
			}

			/// <summary>
			/// Validates first, then loads the source, clones it into a destination that carries
			/// the new code, and saves only when the clone has a non-blank name. A false `_Save`
			/// returns false without setting `_MensajeError`.
			/// </summary>
			public bool Duplicar()
			{
				var duplicado = false;
				T loOrigen = null;
				T loDestino = null;
				if (!SePuedeDuplicar())
				{
					return false;
				}
				loOrigen = new T
				{
					_Codigo = this._Origen
				};
				loOrigen._Load();
				loOrigen._IsDuplicar = true;

				loDestino = new T
				{
					_Codigo = this._Destino,
					_IsDuplicar = true
				};
				// The object returned by `_Clonar` replaces the destination instance.
				loDestino = (T)loDestino._Clonar(loOrigen);
				// The `REGBASE50` flag is cleared on the copy when that field exists.
				if (loDestino._lisCampos.ContainsKey("REGBASE50"))
				{
					loDestino._lisCampos["REGBASE50"]._NewVal = false;
				}
				if (!string.IsNullOrWhiteSpace(loDestino._Nombre))
				{
					duplicado = loDestino._Save();
				}
				else
				{
					_MensajeError = "No tiene relleno el nombre. No se puede iniciar el proceso de copiado.";
				}
				return duplicado;
			}

			/// <summary>
			/// Unlike `Duplicar`, `SePuedeDuplicar` is not called here. An existing destination
			/// code is instead replaced by a numbered one, and the copy goes into the database of
			/// the named group.
			/// </summary>
			public bool DuplicarEnGrupo(string grupo, string empresaDestino = "")
			{
				bool duplicado = false;
				string dataBase = "";
				T loOrigen = null;
				T loDestino = null;
				List<string> grupos = new List<string>();

				this._EmpresaDestino = empresaDestino;
				grupos.Add(grupo);
				List<DB.InfoGrupo> loInfoGrupos = DB._ObtenerInfoGrupos(grupos);
				// An unknown group falls back to a default `InfoGrupo`.
				DB.InfoGrupo infoGrupoDestino = loInfoGrupos.Count > 0 ? loInfoGrupos[0] : new DB.InfoGrupo();

				loOrigen = new T
				{
					_Codigo = this._Origen
				};
				loOrigen._Load();
				// The target database name is derived from the source's database and the group's
				// default exercise.
				dataBase = infoGrupoDestino.DataBase(loOrigen._DataBase, infoGrupoDestino.EjercicioPredet);

				loDestino = new T
				{
					_Codigo = this._Destino,
					_DataBase = dataBase
				};

				// The company is applied before the existence loop, so `_Existe_Registro` runs
				// with it already set.
				if (!string.IsNullOrWhiteSpace(this._EmpresaDestino))
				{
					if (loDestino._lisCampos.ContainsKey("EMPRESA"))
					{
						if (loDestino._GestionarCampoEmpresa)
						{
							loDestino._cEmpresa = this._EmpresaDestino;
						}
						loDestino._Campo("EMPRESA", this._EmpresaDestino);
					}
				}

				int iContador = 1;
				// Renumbers while the code is taken, zero-padded to the current code length: if
				// "ABC" exists it tries "001", "002" and so on until one is free.
				while (loDestino._Existe_Registro())
				{
					loDestino._Estado = _EstadosMantenimiento.EsperandoCodigo;
					loDestino._Codigo = (iContador).ToString().PadLeft(loDestino._Codigo.ToString().Length, '0');
					loDestino._Campo("CODIGO", loDestino._Codigo);
					iContador++;
				}

				// Goes through the `_Destino` setter, which may strip characters from the stored
				// code.
				_Destino = loDestino._Codigo;
				// Cloning returns a new object, so the database and company are applied again
				// afterwards.
				loDestino = (T)loDestino._Clonar(loOrigen);
				loDestino._DataBase = dataBase;
				if (loDestino._lisCampos.ContainsKey("REGBASE50"))
				{
					loDestino._lisCampos["REGBASE50"]._NewVal = false;
				}

				if (!string.IsNullOrWhiteSpace(this._EmpresaDestino) && loDestino._lisCampos.ContainsKey("EMPRESA"))
				{
					if (loDestino._GestionarCampoEmpresa)
					{
						loDestino._cEmpresa = this._EmpresaDestino;
					}
					loDestino._Campo("EMPRESA", this._EmpresaDestino);
				}

				ActualizarDataBaseListewManteTRel(loDestino, infoGrupoDestino);
				if (!string.IsNullOrWhiteSpace(loDestino._Nombre))
				{
					duplicado = loDestino._Save();
				}

				return duplicado;
			}

			/// <summary>
			/// Remaps each related collection's database to the target group. For every line it
			/// clears `_RegBase50`, and copies `EMPRESA` into `_Empresa` when a company is given.
			/// The reflection lookup keeps the `dynamic` assignment from binding to a property the
			/// line type lacks.
			/// </summary>
			private void ActualizarDataBaseListewManteTRel(T instancia, DB.InfoGrupo infoGrupoDestino)
			{
				foreach (IManteTRel manteRelColleccion in instancia._ListewManteTRel)
				{
					manteRelColleccion._DataBase = infoGrupoDestino.DataBase(manteRelColleccion._DataBase.ToUpper(), infoGrupoDestino.EjercicioPredet);
					dynamic manteRelDinamico = manteRelColleccion;
					foreach (ILinTRel manteRelLinea in manteRelDinamico._Items)
					{
						var infoRegBase50 = manteRelLinea.GetType().GetProperty("_RegBase50");
						dynamic lineaDinamica = manteRelLinea;
						if (infoRegBase50 != null)
						{
							lineaDinamica._RegBase50 = false;
						}
						if (!string.IsNullOrWhiteSpace(_EmpresaDestino))
						{
							infoRegBase50 = manteRelLinea.GetType().GetProperty("_Empresa");
							if (infoRegBase50 != null && instancia._lisCampos.ContainsKey("EMPRESA"))
							{
								lineaDinamica._Empresa = instancia._Campo("EMPRESA").ToString();
							}
						}
					}
				}
			}

			/// <summary>
			/// Checks run in order and only the first failure's message is kept: source missing,
			/// destination blank, separators in the destination (skipped for `Articulo` and
			/// formulas), destination already present.
			/// </summary>
			public bool SePuedeDuplicar()
			{
				var puedeDuplicarse = true;

				if (!this.Existe(this._codigoOrigen))
				{
					this._MensajeError = "El código orígen no existe. No se puede iniciar el proceso de copiado.";
					return false;
				}

				if (string.IsNullOrWhiteSpace(this._Destino))
				{
					this._MensajeError = "No se ha informado el código destino. No se puede iniciar el proceso de copiado.";
					return false;
				}
				if (this.TipoDelMantenimiento != typeof(Articulo))
				{
					// Se comprueba que no sea un mantenimiento derivado de fórmula para no verificar el patrón ya que los códigos pasados contendrán
					// el separador global de caracteres
					if (!typeof(IFormula).IsAssignableFrom(this.TipoDelMantenimiento))
					{
						if (ContainSeparatorCharacters(this._Destino))
						{
							this._MensajeError = "El código destino contiene carácteres inválidos. No se puede iniciar el proceso de copiado.";
							return false;
						}
					}
				}


				if (this.Existe(this._codigoDestino))
				{
					this._MensajeError = "El código destino ya existe. No se puede iniciar el proceso de copiado.";
					return false;
				}
				return puedeDuplicarse;
			}

			/// <summary>
			/// A blank value becomes "". For other types, disallowed characters are removed and
			/// then separators; "AB-12/x" becomes "AB12x", and with `PermitirPuntosPorCeros`
			/// "A.B-1" becomes "A.B1".
			/// </summary>
			private void SetDestino(string candidatoDestino)
			{
				if (string.IsNullOrWhiteSpace(candidatoDestino))
				{
					candidatoDestino = "";
				}
				else
				{
					if (this.TipoDelMantenimiento != typeof(Articulo))
					{
						// Se comprueba que no sea un mantenimiento derivado de fórmula para no verificar el patrón ya que los códigos pasados contendrán
						// el separador global de caracteres
						if (!typeof(IFormula).IsAssignableFrom(this.TipoDelMantenimiento))
						{
							candidatoDestino = RemoveSpecialCharacters(candidatoDestino);
							if (ContainSeparatorCharacters(candidatoDestino))
							{
								candidatoDestino = RemoveSeparatorCharacters(candidatoDestino);
							}
						}
					}
				}
				_codigoDestino = candidatoDestino;
			}

			/// <summary>
			/// Only trailing whitespace is trimmed; blank or null values are stored unchanged.
			/// </summary>
			private void SetOrigen(string candidatoOrigen)
			{
				if (!string.IsNullOrWhiteSpace(candidatoOrigen))
				{
					candidatoOrigen = candidatoOrigen.TrimEnd();
				}
				_codigoOrigen = candidatoOrigen;
			}

			private string GetOrigen()
			{
				return _codigoOrigen;
			}

			private string GetDestino()
			{
				return _codigoDestino;
			}

			private bool Existe(string codigo)
			{
				return ewMante._ExisteRegistro<T>(codigo);
			}

			private string RemoveSpecialCharacters(string tcTexto)
			{
				// Deletes every run of characters outside the listed letters, digits, symbols and
				// space.
				return Regex.Replace(tcTexto, @"[^a-zñçA-ZÑÇ0-9-_./| ]+", "");
			}

			private bool ContainSeparatorCharacters(string tcTexto)
			{
				// Strips everything except separators, so any leftover means a separator exists;
				// "A.B" is true normally but false with `PermitirPuntosPorCeros`, since the dot is
				// then not counted.
				string lcPatternSinIgnorarSeparadores = @"[^-_./]+";
				string lcPatternIgnorandoSeparadores = @"[^-_/]+";
				string lcPatternAUsar = this.PermitirPuntosPorCeros == true ? lcPatternIgnorandoSeparadores : lcPatternSinIgnorarSeparadores;

				return Regex.Replace(tcTexto, lcPatternAUsar, "").Trim().Length > 0;
			}

			private string RemoveSeparatorCharacters(string tcTexto)
			{
				// Keeps letters, digits and spaces, plus dots when `PermitirPuntosPorCeros` is
				// set.
				string lcPatternSinIgnorarSeparadores = @"[^a-zñçA-ZÑÇ0-9 ]+";
				string lcPatternIgnorandoSeparadores = @"[^a-zñçA-ZÑÇ0-9. ]+";
				string lcPatternAUsar = this.PermitirPuntosPorCeros == true ? lcPatternIgnorandoSeparadores : lcPatternSinIgnorarSeparadores;

				return Regex.Replace(tcTexto, lcPatternAUsar, "");
			}

			/// <summary>
			/// Set by `DuplicarEnGrupo` and read while updating related lines.
			/// </summary>
			private string _EmpresaDestino = "";
		}
    }
}
