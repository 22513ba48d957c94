/*
 * Manages document series kept in the "letras" table of the "Comunes" database, together with the
 * companies linked to each series under model "340" in MODRECTI. The FACT_RECT, OPERA_AJ and
 * AUTOFACCOM flags live in _lisCampos, and the FACT_RECT setter can reject a change and leave an
 * error message instead. Each assignment of _Codigo rebuilds _dtEmpModelos, a grid of companies in
 * which a row is ticked when a MODRECTI row for that company exists. Saving checks the autoinvoice
 * rules and calls the base save. For a code not yet stored, it then seeds counter rows in each
 * fiscal-year database, and every successful save rewrites the MODRECTI rows from the ticked grid
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.docsven.DataAccess;
using brinoria.db;
using brinoria.contabilidad;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.docsven
{
	public class Letras : ewMante, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Also raised after a rejected _Fact_Rect change, with the stored value left as it was, so
		/// a bound view can read that value again.
		/// </summary>
		private void NotifyPropertyChanged(string info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// Backs _dtEmpModelos. CrearTable gives it the columns sel, codigo and nombre.
		/// </summary>
		private DataTable ldtEmpModelos;

		public System.Data.DataTable _dtEmpModelos
		{
			get
			{
				return ldtEmpModelos;
			}
			set
			{
				ldtEmpModelos = value;
			}
		}

		[ExcludeFromCodeCoverage]
		public bool _Fact_Rect
		{
			get
			{
				// A missing FACT_RECT field reads as false.
				return _lisCampos.ContainsKey("FACT_RECT") && Convert.ToBoolean(_lisCampos["FACT_RECT"]._NewVal);
			}
			set
			{
				if (_lisCampos.ContainsKey("FACT_RECT"))
				{
					string tcMensaje = "";
					// Unticking is refused while the series is set as a default rectifying series
					// somewhere. The helper's text, which names the places using it, is added to
					// the error message.
					if (Convert.ToBoolean(_lisCampos["FACT_RECT"]._NewVal) && !value && _SerieRectificativaConfiguradaDefecto(_Codigo, ref tcMensaje))
					{
						_Error_Message = "No es posible desmarcar la opción 'Serie para facturas rectificativas', puesto que esta serie ya ha sido configurada por defecto " + tcMensaje;
						NotifyPropertyChanged("_Fact_Rect");
						return;
					}
					// Runs only when the value really changes. While an existing record is being
					// edited, the change is refused if any invoice already uses the series.
					if ((Convert.ToBoolean(_lisCampos["FACT_RECT"]._NewVal) && !value) || (!Convert.ToBoolean(_lisCampos["FACT_RECT"]._NewVal) && value))
					{
						if (_Estado == _EstadosMantenimiento.EditandoRegistro && _oLetrasDA.ExistenFacturasConSerie(_Codigo))
						{
							string arg = value ? "marcar" : "desmarcar";
							_Error_Message = "No es posible " + arg + " la opción 'Serie para facturas rectificativas', puesto que esta serie ya se ha utilizado en alguna factura.";
							NotifyPropertyChanged("_Fact_Rect");
							return;
						}
					}
					_lisCampos["FACT_RECT"]._NewVal = value;
				}
				// Runs even when the field is missing, but not on the two rejected paths, which
				// return first.
				_Exportar_Null();
			}
		}

		public override string _Codigo
		{
			get
			{
				return base._Codigo;
			}
			set
			{
				if (value != null)
				{
					// TrimStart with no characters removes leading whitespace only, so " A1 "
					// becomes "A1 ".
					value = value.TrimStart(Array.Empty<char>());
				}
				base._Codigo = value;
				// Every code assignment queries the linked companies again and rebuilds the grid.
				_ObtenerEmpresasModelo();
			}
		}

		[ExcludeFromCodeCoverage]
		public bool _Opera_AJ
		{
			get
			{
				return _lisCampos.ContainsKey("OPERA_AJ") && Convert.ToBoolean(_lisCampos["OPERA_AJ"]._NewVal);
			}
			set
			{
				if (_lisCampos.ContainsKey("OPERA_AJ"))
				{
					_lisCampos["OPERA_AJ"]._NewVal = value;
				}
				_Exportar_Null();
			}
		}

		[ExcludeFromCodeCoverage]
		public bool _AutoFacCom
		{
			get
			{
				return _lisCampos.ContainsKey("AUTOFACCOM") && Convert.ToBoolean(_lisCampos["AUTOFACCOM"]._NewVal);
			}
			set
			{
				if (_lisCampos.ContainsKey("AUTOFACCOM"))
				{
					_lisCampos["AUTOFACCOM"]._NewVal = value;
				}
				_Exportar_Null();
			}
		}

		public Letras()
			: this(null, new LetrasDA())
		{
		}

		public Letras(string tcLetra)
			: this(tcLetra, new LetrasDA())
		{
		}

		public Letras(ILetrasDA letrasDA)
			: this(null, letrasDA)
		{
		}

		private DataTable _dtEmpresas = new DataTable();

		/// <summary>
		/// Company code read once, when the object is built. _ExistenFacturasOperacionREBU uses it
		/// later.
		/// </summary>
		private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

		/// <summary>
		/// Model code used to filter every MODRECTI read, insert and delete in this class.
		/// </summary>
		public readonly string _Modelo340 = "340";

		private ILetrasDA _oLetrasDA;

		public Letras(string tcLetra, ILetrasDA letrasDA)
			: base(false, letrasDA)
		{
			// A null data-access object falls back to a new LetrasDA here, but the base
			// constructor has already received the original argument.
			_oLetrasDA = letrasDA ?? new LetrasDA();
			_CargaPropiedades();
			// With no letter given, the code setter does not run, so the company grid is not built
			// until _Load or a later code assignment.
			if (!string.IsNullOrEmpty(tcLetra))
			{
				_Codigo = tcLetra;
			}
		}

		private void _CargaPropiedades()
		{
			_lTodos = true;
			_Clave = "Codigo";
			_DataBase = "Comunes";
			_Tabla = "letras";
			_TituloMantenimiento = "Series de documentos";
			_Pantalla = "LETRAS";
			_FormManteBaseType = typeof(frmLetras);
		}

		public bool _EsRectificativa(string tcEmpresa)
		{
			// When the series is not itself rectifying, the result depends on whether the given
			// company is ticked in the grid. This needs _dtEmpModelos to be filled.
			if (!_Fact_Rect)
			{
				return Enumerable.Any(_dtEmpModelos.AsEnumerable(), (DataRow f) => Convert.ToBoolean(f["sel"]) && Convert.ToString(f["codigo"]) == tcEmpresa);
			}
			return true;
		}

		public override bool _Delete()
		{
			if (ExistenDocumentos())
			{
				_Error_Message = "No se puede borrar la serie de documentos. " + Environment.NewLine + "Existe algún documento, asiento o previsión en el que se está usando esta serie.";
				return false;
			}
			// The MODRECTI rows for this code are removed only after the base delete succeeds.
			if (base._Delete())
			{
				_oLetrasDA.Delete(_Codigo, _Modelo340);
				return true;
			}
			return false;
		}

		public override void _Load()
		{
			base._Load();
			_ObtenerEmpresasModelo();
		}

		public override void _New(string tcCodigo = "")
		{
			// Checks the current _Codigo, not tcCodigo. On failure the form is cancelled and
			// base._New is not called.
			if (!CONTABILIDAD._ComprobarFormatoFacturaVenta("", _Codigo, "", true, true))
			{
				_Error_Message = "No se permite crear una serie de documento con los caracteres introducidos, solo se permite letras en mayúsculas y/o números.";
				CancelarForm();
			}
			else
			{
				base._New(tcCodigo);
			}
		}

		public override bool _Save()
		{
			string text = string.Empty;
			DataTable dataTable = new DataTable();
			DataTable dataTable2 = new DataTable();
			bool flag = false;
			string[] array = null;
			List<string> list = new List<string>();
			// Read before the base save, so a blank result means the code was not stored before
			// this save and triggers the seeding below.
			string arg = DB.SQLValor(_Tabla, _Clave, _Codigo, "CODIGO", _DataBase).ToString();
			// The autoinvoice checks run in order. The first one that fails sets the message and
			// returns false before anything is saved.
			if (_AutoFacCom)
			{
				if (_Fact_Rect)
				{
					_Error_Message = "No es posible configurar la serie para autofacturas y facturas rectificativas a la vez.";
					return false;
				}
				if (_Opera_AJ)
				{
					_Error_Message = "No es posible configurar la serie para autofacturas y operaciones Ajuste margen bruto REBU a la vez.";
					return false;
				}
				if (ExistenDocumentos())
				{
					_Error_Message = "Imposible configurar la series como tipo: Serie para autofacturas desde facturas de compra." + Environment.NewLine + Environment.NewLine + "Ya se han emitido documentos utilizando esta serie.";
					return false;
				}
				if (_oLetrasDA.ExisteSerieEmpresa(_Codigo))
				{
					_Error_Message = "Imposible configurar la series como tipo: Serie para autofacturas desde facturas de compra." + Environment.NewLine + Environment.NewLine + "Serie configurada en la Empresa para otro tipo de documentos.";
					return false;
				}
				if (_oLetrasDA.ExisteSerieClientes(_Codigo))
				{
					_Error_Message = "Imposible configurar la series como tipo: Serie para autofacturas desde facturas de compra." + Environment.NewLine + Environment.NewLine + "Serie configurada en clientes como serie por defecto.";
					return false;
				}
			}
			if ((flag = base._Save()))
			{
				if (string.IsNullOrWhiteSpace(arg))
				{
					DataTable dataTable3 = new DataTable();
					// Years are read in ascending order, so the first and last rows give the
					// range. For example, rows 2019 and 2021 yield {"2019","2020","2021"}, and
					// 2020 is included even though it has no row.
					DB.SQLExec("Select * From " + DB.SQLDatabase("COMUNES", "EJERCICI") + " Order By [any] Asc ", ref dataTable3);
					if (dataTable3 != null && dataTable3.Rows.Count > 0)
					{
						int num = Convert.ToInt16(dataTable3.Rows[0]["any"]);
						int num2 = Convert.ToInt16(dataTable3.Rows[dataTable3.Rows.Count - 1]["any"]);
						array = new string[num2 - num + 1];
						int num3 = 0;
						for (int i = num; i <= num2; i++)
						{
							array.SetValue(i.ToString().Trim(), num3);
							num3++;
						}
					}
					text = "SELECT serie FROM [multiples_ejercicios].dbo.series WHERE serie = " + DB.SQLString(_Codigo) + " ";
					// If no fiscal year exists, the array stays null and the loop runs over no years.
					string[] array2 = array ?? Array.Empty<string>();
					foreach (string text2 in array2)
					{
						// Each year is queried on its own. A year is kept only if the query
						// succeeds and finds no row for the series in that year.
						flag = DB.SQLExecEjer(text, ref dataTable2, new List<string> { text2 }.ToArray());
						if (flag && dataTable2 != null && dataTable2.Rows.Count == 0)
						{
							list.Add(text2);
						}
					}
					text = "SELECT codigo FROM " + DB.SQLDatabase("EMPRESA");
					DB.SQLExec(text, ref dataTable);
					foreach (DataRow row in dataTable.Rows)
					{
						// Each company gets one row for each tipodoc from 1 to 8, with the counter
						// at 0. For example, 3 companies give 24 inserts, each run against every
						// kept year. A failing insert overwrites _Error_Message, so only the last
						// error remains.
						for (int num4 = 1; num4 <= 8; num4++)
						{
							text = "INSERT INTO " + DB.SQLDatabase("", "SERIES") + "(empresa, serie, tipodoc, contador) VALUES (" + DB.SQLString(row["codigo"]?.ToString() ?? "") + ", " + DB.SQLString(_Codigo ?? "") + ", " + num4 + ", 0)";
							if (list.Count > 0)
							{
								flag = DB.SQLExecEjer(text, list.ToArray());
							}
							if (!flag)
							{
								_Error_Message = DB.Error_Message;
							}
						}
					}
				}
				// Runs after every successful base save, whether or not the code is new.
				SaveSeriesModelo();
			}
			// flag is reassigned by the year queries and the inserts, so it reflects the last
			// database call made, not only the base save.
			return flag;
		}

		public bool _ObtenerEmpresasModelo()
		{
			DataTable dataTable = new DataTable();
			// The company list is loaded once and reused, unless it is null or empty.
			if (_dtEmpresas == null || _dtEmpresas.Rows.Count == 0)
			{
				_dtEmpresas = _oLetrasDA.ObtenerEmpresas();
			}
			dataTable = _oLetrasDA.ObtenerModelosRecti(_Codigo, _Modelo340);
			if (_dtEmpresas != null && dataTable != null)
			{
				// Left join on codes that are trimmed and made upper case, so "emp1 " matches
				// "EMP1". Companies with no MODRECTI row get sel = false.
				var enumerable = from emp in _dtEmpresas.AsEnumerable()
					join mod in dataTable.AsEnumerable()
						on emp.Field<string>("empresa").Trim().ToUpper() equals mod.Field<string>("empresa").Trim().ToUpper()
						into empDept
					from ed in empDept.DefaultIfEmpty()
					select new
					{
						empresa = emp.Field<string>("empresa"),
						nombre = emp.Field<string>("nombre"),
						sel = (ed != null)
					};
				// Clears the grid before refilling it. If either query returns null, the grid
				// keeps its old rows. The method returns true in every case.
				CrearTable();
				foreach (var item in enumerable)
				{
					DataRow dataRow = _dtEmpModelos.NewRow();
					dataRow["sel"] = item.sel;
					dataRow["codigo"] = item.empresa;
					dataRow["nombre"] = item.nombre;
					_dtEmpModelos.Rows.Add(dataRow);
				}
			}
			return true;
		}

		public bool _SerieRectificativaConfiguradaDefecto(string tcLetra, ref string tcMensaje)
		{
			tcMensaje = "";
			return serieRectificativaConfiguradaDefecto(ref tcMensaje, tcLetra);
		}

		public bool _SerieRectificativaConfiguradaDefecto(string tcLetra = "")
		{
			string tcMensaje = "";
			return serieRectificativaConfiguradaDefecto(ref tcMensaje, tcLetra);
		}

		/// <summary>
		/// Looks in four places in order: normal companies, TPV cash desks (when that module is
		/// active), clients, and certified-invoicing clients (when FACTUCERT is active). The first
		/// one with matches fills tcMensaje and returns true.
		/// </summary>
		private bool serieRectificativaConfiguradaDefecto(ref string tcMensaje, string tcLetra = "")
		{
			if (string.IsNullOrWhiteSpace(tcLetra))
			{
				// An empty argument falls back to the current code. If both are blank, the result
				// is false and no query runs.
				tcLetra = _Codigo;
			}
			if (string.IsNullOrWhiteSpace(tcLetra))
			{
				return false;
			}
			DataTable dataTable = new DataTable();
			DB.SQLExec("select codigo from " + DB.SQLDatabase("gestion", "empresa") + " where tipo='Normal' and letrarect = " + DB.SQLString(tcLetra) + " and letrarect!=''", ref dataTable);
			if (dataTable.Rows.Count > 0)
			{
				tcMensaje = $"en alguna empresa.{Environment.NewLine}{Environment.NewLine}Empresas en las que está declarada la serie rectificativa defecto '{tcLetra}': {Environment.NewLine}{Environment.NewLine}";
				foreach (DataRow row in dataTable.Rows)
				{
					tcMensaje = tcMensaje + Convert.ToString(row["codigo"]) + ", ";
				}
				// Removes the trailing ", " left by the loop.
				tcMensaje = tcMensaje.Substring(0, tcMensaje.Length - 2);
				FUNCTIONS._DisposeDatatable(dataTable);
				return true;
			}
			FUNCTIONS._DisposeDatatable(dataTable);
			if (EW_GLOBAL._ModuloActivo("TPV"))
			{
				DataTable dataTable2 = new DataTable();
				DB.SQLExec("select codigo from " + DB.SQLDatabase("tpv", "cajas") + " where letrarect = " + DB.SQLString(tcLetra) + " and letrarect!=''", ref dataTable2);
				if (dataTable2.Rows.Count > 0)
				{
					tcMensaje = $"en alguna caja TPV.{Environment.NewLine}{Environment.NewLine}Cajas TPV en las que está declarada la serie rectificativa defecto '{tcLetra}': {Environment.NewLine}{Environment.NewLine}";
					foreach (DataRow row in dataTable2.Rows)
					{
						tcMensaje = tcMensaje + Convert.ToString(row["codigo"]) + ", ";
					}
					tcMensaje = tcMensaje.Substring(0, tcMensaje.Length - 2);
					FUNCTIONS._DisposeDatatable(dataTable2);
					return true;
				}
				FUNCTIONS._DisposeDatatable(dataTable2);
			}
			DataTable dataTable3 = new DataTable();
			DB.SQLExec("select codigo from " + DB.SQLDatabase("gestion", "clientes") + " where letdefrect = " + DB.SQLString(tcLetra) + " and letdefrect!=''", ref dataTable3);
			if (dataTable3.Rows.Count > 0)
			{
				tcMensaje = $"en algún cliente.{Environment.NewLine}{Environment.NewLine}Clientes en los que está declarada la serie rectificativa defecto '{tcLetra}': {Environment.NewLine}{Environment.NewLine}";
				int num = 0;
				foreach (DataRow row2 in dataTable3.Rows)
				{
					tcMensaje = tcMensaje + Convert.ToString(row2["codigo"]) + ", ";
					num++;
					// The client list stops after 46 codes, because num is incremented before the
					// check and 46 is the first value above 45.
					if (num > 45)
					{
						break;
					}
				}
				tcMensaje = tcMensaje.Substring(0, tcMensaje.Length - 2);
				FUNCTIONS._DisposeDatatable(dataTable3);
				return true;
			}
			FUNCTIONS._DisposeDatatable(dataTable3);
			if (EW_GLOBAL._ModuloActivo("FACTUCERT"))
			{
				DataTable dataTable4 = new DataTable();
				DB.SQLExec("select cliente from " + DB.SQLDatabase("factucert", "fcclientes") + " where letdefrenc = " + DB.SQLString(tcLetra) + " and letdefrenc!=''", ref dataTable4);
				if (dataTable4.Rows.Count > 0)
				{
					tcMensaje = $"en algún cliente en el apartado Addons - Facturación certificada.{Environment.NewLine}{Environment.NewLine}Clientes en los que está declarada la serie rectificativa no certificable '{tcLetra}' en el apartado Addons - Facturación certificada:{Environment.NewLine}{Environment.NewLine}";
					foreach (DataRow row3 in dataTable4.Rows)
					{
						tcMensaje = tcMensaje + Convert.ToString(row3["cliente"]) + ", ";
					}
					tcMensaje = tcMensaje.Substring(0, tcMensaje.Length - 2);
					FUNCTIONS._DisposeDatatable(dataTable4);
					return true;
				}
				FUNCTIONS._DisposeDatatable(dataTable4);
			}
			return false;
		}

		private bool ExistenDocumentos()
		{
			// Checks in three stages and stops at the first hit. The first stage looks at the
			// "letra" column in the TPV and GESTION tables, the second at "letrarect" in CAJAS and
			// EMPRESA, and the last asks the data-access layer.
			bool flag = false;
			List<string> list = new List<string> { "CAJAS", "D_ALBVEN", "C_ALBVEN", "TIKETS", "VALES", "TAUL_ALB", "COB_REST", "OP_TARJETA", "D_NOTA", "OP_EMV" };
			List<string> list2 = new List<string>
			{
				"C_PEDIVE", "D_PEDIVE", "C_ALBVEN", "ALB_FPAG", "C_ALBDEP", "D_ALBDEP", "D_ALBVEN", "EMPRESA", "ENVIOETI", "C_PRESUV",
				"D_PRESUV", "C_PACKLI", "D_PACKLI", "PORTES", "ENTREGAS", "STOCK_ES", "VENSER", "ALBV_ADI", "PEDV_ADI", "DEPV_ADI",
				"PRES_ADI", "MULTICA2", "CONTADO", "DEPSER", "ALB_FPA2", "ENTRE_CL", "LOTES", "CUO_ALB", "CONTROL", "ENTRE_PV",
				"C_CERTIF", "D_CERTIF", "ENTRE_PR", "MODRECTI"
			};
			flag = _Existen_Registros("TPV", list, "letra") || _Existen_Registros("GESTION", list2, "letra");
			if (!flag)
			{
				list = new List<string> { "CAJAS" };
				list2 = new List<string> { "EMPRESA" };
				flag = _Existen_Registros("TPV", list, "letrarect") || _Existen_Registros("GESTION", list2, "letrarect");
			}
			if (!flag)
			{
				flag = _oLetrasDA.ExisteSerieOtrosDocumentos(_Codigo);
			}
			return flag;
		}

		public bool _ExistenFacturasOperacionREBU()
		{
			return _oLetrasDA.ExistenFacturasOperacionREBU(_cEmpresa, _Codigo);
		}

		public bool _ExistenAutoFacturas()
		{
			return _oLetrasDA.ExistenAutoFacturas(_Codigo);
		}

		private void SaveSeriesModelo()
		{
			int num = 0;
			StringBuilder stringBuilder = new StringBuilder();
			// Loaded before the delete. ObtenerLinea numbers the new rows from this table.
			DataTable dataTable = _oLetrasDA.CargarDatos(_Modelo340);
			if (DB.SQLExec($"DELETE FROM {DB.SQLDatabase("GESTION", "MODRECTI")} WHERE modelo = {DB.SQLString(_Modelo340)} and letra = {DB.SQLString(_Codigo)}"))
			{
				List<DataRow> list = (from loRow in _dtEmpModelos.AsEnumerable()
					where Convert.ToBoolean(loRow["sel"])
					select loRow).ToList();
				// If no company is ticked, the delete stands and no rows are inserted, so
				// unticking every company removes all links for the series.
				if (list.Count <= 0)
				{
					return;
				}
				foreach (DataRow item in list)
				{
					num = ObtenerLinea(ref dataTable, Convert.ToString(item["codigo"]));
					// All inserts are sent to the database as a single batch.
					stringBuilder.AppendFormat("INSERT INTO {0} (empresa, modelo, letra, linea) VALUES ({1}, {2}, {3}, {4} );", DB.SQLDatabase("GESTION", "MODRECTI"), DB.SQLString(item["codigo"]), DB.SQLString(_Modelo340), DB.SQLString(_Codigo), num);
				}
				if (!DB.SQLExec(stringBuilder.ToString()))
				{
					_Error_Message = DB.Error_Message;
				}
			}
			else
			{
				_Error_Message = DB.Error_Message;
			}
		}

		private int ObtenerLinea(ref DataTable td, string tcCodigoEmpresa)
		{
			// Codes are compared exactly, with no trimming or case change, unlike the join that
			// builds the grid.
			List<int> list = (from loRow in td.AsEnumerable()
				where Convert.ToString(loRow["empresa"]) == tcCodigoEmpresa
				select Convert.ToInt32(loRow["linea"])).ToList();
			if (list.Count() <= 0)
			{
				return 0;
			}
			return list.Max() + 1;
		}

		private void CrearTable()
		{
			// The columns are created only once, and every call empties the rows.
			if (_dtEmpModelos == null)
			{
				_dtEmpModelos = new DataTable();
				_dtEmpModelos.Columns.Add("sel", typeof(bool));
				_dtEmpModelos.Columns.Add("codigo", typeof(string));
				_dtEmpModelos.Columns.Add("nombre", typeof(string));
			}
			_dtEmpModelos.Clear();
		}
	}
}
