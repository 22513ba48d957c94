/*
 * Produces the purchase-deposit listing from the c_depcom headers and d_depcom lines, and lets the
 * user jump from a result row to the deposit or supplier screen. When neither the serial nor the
 * lot breakdown is requested, the inherited query builds the data. Otherwise _DataTable calls
 * _DocumentosDesglosadoLineasSeriesLotes, which runs the SQL built in _DesglosadoBase, collapses
 * the rows multiplied by the serial and lot joins back to one per line, and inserts serial or lot
 * detail rows under each line. _DataTable may add lTraspasados to _Opciones before the query reads
 * it. _SetDefaultValues and _Valid work on the option checkboxes in diccionarioControlesOpciones,
 * so breakdowns and notes are accepted only together with line display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.listados.Clases;
using brinoria.objetos;
namespace brinoria.listados.Listados
{
	/// <summary>
	/// Specialises DepositosProveedor for purchase deposits, keeping its inherited query for the
	/// plain listing.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class DepositosCompra : DepositosProveedor
	{
		public override string _ReportFile
		{
			get
			{
				// The lines layout (opc2) is used when lMostrarlineas is on, and the summary
				// layout (opc1) otherwise.
				if (this._Opcion_Logico("lMostrarlineas", false))
				{
					return "list_depositos_compra.opc2.report";
				}
				return "list_depositos_compra.opc1.report";
			}
		}

		public override void _Navigate(string tcKeyNavigate, DataRow trRow)
		{
			if (trRow == null)
			{
				return;
			}

			// In the lines view the document number sits in "titulo" and the supplier in
			// "titulo2"; in the summary view they are in "documento" and "proveedor". The column
			// read must match the layout chosen by _ReportFile.
			string text;
			if (!this._Opcion_Logico("lMostrarlineas", false))
			{
				text = Convert.ToString(trRow["documento"]);
			}
			else
			{
				text = Convert.ToString(trRow["titulo"]);
			}

			// Any key other than "Deposito" or "Proveedor" returns without action; "Proveedor"
			// falls through past the else block to the supplier branch.
			if (tcKeyNavigate != "Deposito")
			{
				if (tcKeyNavigate != "Proveedor")
				{
					return;
				}
			}
			else
			{
				string text2 = string.Empty;
				if (!string.IsNullOrWhiteSpace(this._cEmpresa) && !string.IsNullOrWhiteSpace(text))
				{
					// The trimmed document number is right-aligned to 10 characters, so "123"
					// becomes seven spaces followed by "123", and is passed with the company as
					// the DepoCom key.
					text2 = text.Trim().PadLeft(10);
				}

				if (!string.IsNullOrWhiteSpace(text2))
				{
					this._Navegar(Clases.Listados.Pantalla.DepoCom, new List<string>
					{
						this._cEmpresa,
						text2
					}, null);
					return;
				}

				// Reached when the company or the document number is blank.
				FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un número de documento.", "Ver documento", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);
				return;
			}

			string text3;
			if (!this._Opcion_Logico("lMostrarlineas", false))
			{
				text3 = Convert.ToString(trRow["proveedor"]);
			}
			else
			{
				text3 = Convert.ToString(trRow["titulo2"]);
			}

			// Supplier navigation also requires a document value, so a row with a supplier code
			// but a blank document shows the message below.
			if (!string.IsNullOrWhiteSpace(this._cEmpresa) && !string.IsNullOrWhiteSpace(text3) && !string.IsNullOrWhiteSpace(text))
			{
				this._Navegar(Clases.Listados.Pantalla.Proveedores, new List<string>
				{
					text3
				}, null);
				return;
			}

			FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un código de proveedor.", "Ver proveedor", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);
		}

		/// <summary>
		/// The getter builds a new dictionary on every read, holding the two keys _Navigate handles
		/// and their button captions. A value assigned through the setter goes to the base and is
		/// not what this getter returns.
		/// </summary>
		public override Dictionary<string, string> _NavigateButtons
		{
			get
			{
				return new Dictionary<string, string>
				{
					{
						"Deposito",
						"Ver documento"
					},
					{
						"Proveedor",
						"Ver proveedor"
					}
				};
			}
			set
			{
				base._NavigateButtons = value;
			}
		}

		public override DataTable _DataTable()
		{
			bool flag = this._Opcion_Logico("lDesglosarseries", false);
			bool flag2 = this._Opcion_Logico("lDesglosarlotes", false);
			// nTodosPendientesTr 1 or 2 becomes lTraspasados false or true, which _DesglosadoBase
			// reads to filter on c.Traspasado. Any other value adds nothing, so no transfer filter
			// applies.
			int num = this._Opcion_Entero("nTodosPendientesTr", 0);
			switch (num)
			{
				case 1:
					this._Opciones.Add("lTraspasados", false);
					break;
				case 2:
					this._Opciones.Add("lTraspasados", true);
					break;
			}
			// With no breakdown requested, the inherited query builds the table.
			if (!flag && !flag2)
			{
				return base._DataTable();
			}
			// The empty table is handed over and comes back unchanged when the breakdown method
			// skips its work for other runtime types.
			DataTable documentosDesglosadoLineasSeriesLotes = new DataTable();
			documentosDesglosadoLineasSeriesLotes = this._DocumentosDesglosadoLineasSeriesLotes(documentosDesglosadoLineasSeriesLotes);
			return documentosDesglosadoLineasSeriesLotes;
		}

		/// <summary>
		/// Runs one SQL query giving one row per deposit line, or more when the serial and lot
		/// joins find several matches, with pending quantities and amounts computed in SQL.
		/// </summary>
		private DataTable _DesglosadoBase()
		{
			DataTable dataTable = new DataTable();
			string text = string.Empty;
			object obj = null;
			string cajasPendientesCalc;
			// The pending quantity is boxes (cajas minus cajaserv) when TipoPrec is 1, and units
			// minus served otherwise. With _lPeso it is multiplied by weight per unit, or by 1
			// when units or weight is zero, so it becomes a pending weight.
			if (this._lPeso)
			{
				cajasPendientesCalc = DB.SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas") + "*" + DB.SQLIif("d.Unidades!=0 and d.Peso!=0", "d.Peso/d.Unidades", "1");
			}
			else
			{
				cajasPendientesCalc = DB.SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas");
			}

			// With TipoPrec 3 the stored price is per thousand, so it is divided by 1000 in both
			// company and deal currency.
			string text2 = DB.SQLIif("d.TipoPrec=3", "D.PRECIO/1000", "D.PRECIO");
			string text3 = DB.SQLIif("d.TipoPrec=3", "d.preciodiv/1000", "d.preciodiv");
			// The pending amount is quantity times price times both discount factors, rounded to
			// the company decimals. For example, 4 pending units at price 10 with dto1 10 and dto2
			// 5 gives 4*10*0.9*0.95 = 34.2.
			string text4 = DB.SQLRound("(" + cajasPendientesCalc + "*" + text2 + "*(1-(d.dto1/100))*(1-(d.dto2/100)))", this.lnDecimalesEmpresa) + " ";
			string text5 = DB.SQLRound("(" + cajasPendientesCalc + "*" + text3 + "*(1-(d.dto1/100))*(1-(d.dto2/100)))", this.lnDecimalesEmpresa) + " ";
			// nTipo stays 0 when absent. Value 1 adds the pending-lines filter below, and any
			// nonzero value forces ordering by line.
			int num = 0;
			if (this._Opciones.ContainsKey("nTipo"))
			{
				num = this._Opcion_Entero("nTipo", 0);
			}

			string text6 = "c_depcom";
			string text7 = "d_depcom";
			text = string.Concat(new string[]
			{
				"SELECT c.empresa as empresa, c.numero as documento, c.fecha as fecha, c.traspasado as traspasado, c.empresa, cli.codigo as proveedor, cli.nombre as nombre_proveedor, c.operario, d.linia, d.articulo, d.definicion, ",
				DB.SQLNvl("d.definicion", "'" + new string(' ', 50) + "'"),
				" as nombre_articulo, d.talla, d.color, d.tipo_iva, d.cajas, d.unidades, d.peso, d.servidas, d.cajaserv, d.dto1, d.dto2, d.dto4 as dto3, dto5 as dto4, dto6 as dto5, dto7 as dto6, ",
				DB.SQLIif("d.unidades!=0 and d.peso!=0", "(d.unidades-d.servidas)*(d.Peso/d.Unidades)", "000000000000.0000"),
				" as pesopendi, (d.cajas - d.cajaserv) as cajaspendi, (d.unidades - d.servidas) as unidpendi, ",
				text2,
				" AS precio, ",
				"D.IMPORTE",
				" AS importe, ",
				text3,
				" AS divisa_precio, ",
				"d.importediv",
				" AS divisa_importe, ",
				text4,
				" As importepte, ",
				text5,
				" As divisa_importepte, ",
				DB.SQLNvl("art.familia", "'" + new string(' ', this.lnLenFamilia) + "'"),
				" as familia, ",
				DB.SQLNvl("art.subfamilia", "'" + new string(' ', this.lnLenSubFamilia) + "'"),
				" as subfamilia, ",
				DB.SQLNvl("art.marca", "'" + new string(' ', this.lnLenMarca) + "'"),
				" as marca, ",
				Divisa._ObtenerSqlDivisa("m", "divisa"),
				", m.abrev, ",
				DB.SQLNvl("m.preuventa", "'" + new string(' ', 15) + "'"),
				" as preuventa, ",
				DB.SQLNvl("m.grantotal", "'" + new string(' ', 15) + "'"),
				" as grantotal "
			});
			// When a breakdown is off, placeholder columns with the same names are still selected,
			// so later code can read numserie, numlote, udslote, pesolote and both transfer flags
			// whatever the options are.
			if (this._Opcion_Logico("lDesglosarseries", false))
			{
				text += ", DEPCSER.SERIE as NUMSERIE ";
				text += ", (CASE WHEN (DEPCSER.TRASPASO = 0) THEN CAST(0 as bit) ELSE CAST(1 as bit) end) as TRASPASADOSERIE ";
			}
			else
			{
				text += ", '' as NUMSERIE, CAST(0 as bit) as TRASPASADOSERIE ";
			}

			if (this._Opcion_Logico("lDesglosarlotes", false))
			{
				text += ",LTDEPCO.LOTE as NUMLOTE, LTDEPCO.UNIDADES as UDSLOTE, LTDEPCO.PESO as PESOLOTE ";
				text += ", (CASE WHEN (LTDEPCO.TRASPAS = 0) THEN CAST(0 as bit) ELSE CAST(1 as bit) end) as TRASPASADOLOTE ";
			}
			else
			{
				text += ",'' as NUMLOTE, 0 as UDSLOTE, 0 as PESOLOTE, CAST(0 as bit) as TRASPASADOLOTE ";
			}

			text = string.Concat(new string[]
			{
				text,
				"from ",
				DB.SQLDatabase("gestion", text6),
				" c inner join ",
				DB.SQLDatabase("gestion", text7),
				" d on c.empresa = d.empresa and c.numero=d.numero left join ",
				DB.SQLDatabase("gestion", "articulo"),
				" art on d.articulo = art.codigo left join ",
				DB.SQLDatabase("gestion", "proveed"),
				" cli on c.proveedor = cli.codigo left join ",
				DB.SQLDatabase("gestion", "moneda"),
				" m on c.divisa = m.codigo "
			});
			if (this._Opcion_Logico("lDesglosarseries", false))
			{
				// Serials are matched to their line by company, deposit number (ALBARAN) and line.
				// A line with several serials gives one row per serial, and the left join keeps
				// one row for a line with none.
				text = text + " LEFT JOIN " + DB.SQLDatabase("GESTION", "DEPCSER") + " DEPCSER ON C.EMPRESA = DEPCSER.EMPRESA AND C.NUMERO = DEPCSER.ALBARAN AND D.LINIA = DEPCSER.LINEA ";
			}

			if (this._Opcion_Logico("lDesglosarlotes", false))
			{
				// Lots are matched by company, number and line, and only those whose period equals
				// wc_any are joined.
				text = string.Concat(new string[]
				{
					text,
					" LEFT JOIN ",
					DB.SQLDatabase("LOTES", "LTDEPCO"),
					" LTDEPCO ON C.EMPRESA = LTDEPCO.EMPRESA AND C.NUMERO = LTDEPCO.NUMERO  AND D.LINIA = LTDEPCO.LINIA AND LTDEPCO.PERIODO = ",
					DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), 0, ' ', false)
				});
			}

			// Header filters go straight into the WHERE clause. The article, family, size and
			// colour filters are collected separately in text8 and passed to _MostrarComentarios,
			// whose result is appended instead.
			text = text + "where " + EW_GLOBAL._Consolida("c.empresa", false, false, "");
			text += this._Filtro_Fecha(this._Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Clases.Listados._Operador_Condicional.And);
			text += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Numero, "c", "numero", Clases.Listados._Operador_Condicional.And, false);
			text += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Proveedor, "c", "proveedor", Clases.Listados._Operador_Condicional.And, false);
			text += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Operario, "c", "codoper", Clases.Listados._Operador_Condicional.And, false);
			if (this._lObra)
			{
				text += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Obra, "c", "obra", Clases.Listados._Operador_Condicional.And, false);
			}

			text += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", Clases.Listados._Operador_Condicional.And, false);
			text += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Ruta, "c", "ruta", Clases.Listados._Operador_Condicional.And, false);
			text += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen", Clases.Listados._Operador_Condicional.And, false);
			string text8 = string.Empty;
			text8 += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "art", "familia", Clases.Listados._Operador_Condicional.And, false);
			text8 += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Subfamilia, "art", "subfamilia", Clases.Listados._Operador_Condicional.And, false);
			text8 += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "art", "marca", Clases.Listados._Operador_Condicional.And, false);
			text8 += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo", Clases.Listados._Operador_Condicional.And, false);
			text8 += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Talla, "d", "talla", Clases.Listados._Operador_Condicional.And, false);
			text8 += this._Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Color, "d", "color", Clases.Listados._Operador_Condicional.And, false);
			// This keeps only lines with more units than served in absolute value, so
			// negative-quantity lines count too, with a non-blank VAT type and not cancelled.
			if (num == 1)
			{
				text += " And abs(d.Unidades) > abs(d.Servidas) and d.tipo_iva!=' ' and d.estado!='ANULADO' ";
			}

			// lTraspasados is present only when _DataTable added it from nTodosPendientesTr.
			this._Opciones.TryGetValue("lTraspasados", out obj);
			if (obj != null)
			{
				bool flag = Convert.ToBoolean(obj);
				obj = null;
				if (flag)
				{
					text = text + " And c.Traspasado=" + DB.SQLTrue() + " ";
				}
				else
				{
					text = text + " And c.Traspasado=" + DB.SQLFalse() + " ";
				}
			}

			text += this._MostrarComentarios(text8);
			text += this._DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
			bool flag2 = this._Opciones.ContainsKey("lOrdenarporarticulo") && this._Opcion_Logico("lOrdenarporarticulo", false);
			// Rows are ordered by document number, then by line, or by article when nTipo is 0 and
			// lOrdenarporarticulo is set.
			text = text + " ORDER BY c.numero " + ((num != 0) ? ", d.linia " : (flag2 ? ", d.articulo " : ", d.linia "));
			DB.SQLExec(text, ref dataTable, 0, false);
			dataTable = this._FiltrarComentarios(dataTable);
			return dataTable;
		}

		/// <summary>
		/// Turns the raw query rows into one row per deposit line, each followed by its serial or
		/// lot rows.
		/// </summary>
		protected DataTable _DocumentosDesglosadoLineasSeriesLotes(DataTable ldtResult)
		{
			// The comparison uses type names, so any subclass with another name gets the passed-in
			// table back untouched.
			if (typeof(DepositosProveedor).Name == base.GetType().Name || typeof(DepositosCompra).Name == base.GetType().Name)
			{
				ldtResult = this._DesglosadoBase();
				bool flag = this._Opcion_Logico("lDesglosarseries", false);
				bool flag2 = this._Opcion_Logico("lDesglosarlotes", false);
				// The result is cut down to this column list.
				// ColumnasDeDescuentoSegunConfiguracion may adjust it for the configured
				// discounts, and serial and lot columns are appended per option.
				string text = "empresa,documento,linia,fecha,proveedor,nombre_proveedor,articulo,nombre_articulo,talla,color,cajas,unidades,peso,servidas,precio,dto1,dto2,importe,tipo_iva,divisa_precio,divisa_importe,divisa,importepte,divisa_importepte";
				this.ColumnasDeDescuentoSegunConfiguracion(ref text);
				if (flag)
				{
					text += ",numserie";
				}

				if (flag2)
				{
					text += ",numlote,udslote,pesolote";
				}

				if (!flag && !flag2)
				{
					this._FilterDataTable(ref ldtResult, text);
				}
				else
				{
					// Grouping by company, document and line undoes the row multiplication from
					// the joins. Header and line fields repeat within a line, so Max returns that
					// value. For the two transfer flags, Max is true if any serial or lot of the
					// line is transferred.
					DataTable dataTable = (from g in ldtResult.AsEnumerable().GroupBy(delegate(DataRow item)
					{
						var key = new
						{
							empresa = item.Field<string>("empresa"),
							documento = item.Field<string>("documento"),
							linia = item.Field<int>("linia")
						};
						return key;
					})
						select new
						{
							g.Key.empresa,
							g.Key.documento,
							g.Key.linia,
							fecha = g.Max((DataRow y) => y.Field<DateTime>("fecha")),
							proveedor = g.Max((DataRow y) => y.Field<string>("proveedor")),
							nombre_proveedor = g.Max((DataRow y) => y.Field<string>("nombre_proveedor")),
							articulo = g.Max((DataRow y) => y.Field<string>("articulo")),
							definicion = g.Max((DataRow y) => y.Field<string>("definicion")),
							talla = g.Max((DataRow y) => y.Field<string>("talla")),
							color = g.Max((DataRow y) => y.Field<string>("color")),
							cajas = g.Max((DataRow y) => y.Field<decimal>("cajas")),
							unidades = g.Max((DataRow y) => y.Field<decimal>("unidades")),
							peso = g.Max((DataRow y) => y.Field<decimal>("peso")),
							servidas = g.Max((DataRow y) => y.Field<decimal>("servidas")),
							precio = g.Max((DataRow y) => y.Field<decimal>("precio")),
							dto1 = g.Max((DataRow y) => y.Field<decimal>("dto1")),
							dto2 = g.Max((DataRow y) => y.Field<decimal>("dto2")),
							dto3 = g.Max((DataRow y) => y.Field<decimal>("dto3")),
							dto4 = g.Max((DataRow y) => y.Field<decimal>("dto4")),
							dto5 = g.Max((DataRow y) => y.Field<decimal>("dto5")),
							dto6 = g.Max((DataRow y) => y.Field<decimal>("dto6")),
							tipo_iva = g.Max((DataRow y) => y.Field<string>("tipo_iva")),
							importe = g.Max((DataRow y) => y.Field<decimal>("importe")),
							divisa_precio = g.Max((DataRow y) => y.Field<decimal>("divisa_precio")),
							divisa_importe = g.Max((DataRow y) => y.Field<decimal>("divisa_importe")),
							divisa = g.Max((DataRow y) => y.Field<string>("divisa")),
							importepte = g.Max((DataRow y) => y.Field<decimal>("importepte")),
							divisa_importepte = g.Max((DataRow y) => y.Field<decimal>("divisa_importepte")),
							traspasadolote = g.Max((DataRow y) => y.Field<bool>("traspasadolote")),
							traspasadoserie = g.Max((DataRow y) => y.Field<bool>("traspasadoserie"))
						}).__CopyToDataTable();
					this._FilterDataTable(ref dataTable, text);
					Stack<int> stack = new Stack<int>();
					Dictionary<int, IEnumerable<DataRow>> dictionary = new Dictionary<int, IEnumerable<DataRow>>();
					List<int> list = new List<int>();
					// For each line, this collects the raw rows that carry a serial or lot. The
					// query is deferred and runs again when enumerated later, but each pass has
					// its own text2, text3 and num, so each stored query keeps its own line.
					foreach (DataRow dataRow in dataTable.Rows)
					{
						string text2 = Convert.ToString(dataRow["documento"]);
						if (!string.IsNullOrWhiteSpace(text2))
						{
							int num = Convert.ToInt32(dataRow["linia"]);
							string text3 = Convert.ToString(dataRow["empresa"]);
							EnumerableRowCollection<DataRow> enumerableRowCollection = from dr in ldtResult.AsEnumerable()
								where 
								dr.Field<string>("empresa") == text3 &&
								dr.Field<string>("documento") == text2 &&
								dr.Field<int>("linia") == num &&
								(!string.IsNullOrWhiteSpace(dr.Field<string>("numserie")) || !string.IsNullOrWhiteSpace(dr.Field<string>("numlote")))
								select dr;
							if (enumerableRowCollection.Any<DataRow>())
							{
								// The stored position is the row index plus one, the slot right
								// after the line where its detail rows go.
								int num2 = dataTable.Rows.IndexOf(dataRow) + 1;
								stack.Push(num2);
								dictionary.Add(num2, enumerableRowCollection);
								// Lines with at least one serial are marked in list, and all their
								// matching rows are later emitted as serial rows; other lines get
								// lot rows.
								if (flag && enumerableRowCollection.Any((DataRow loEle) => !string.IsNullOrWhiteSpace(loEle.Field<string>("numserie"))))
								{
									list.Add(num2);
								}
							}
						}
					}

					if (stack != null)
					{
						if (flag)
						{
							// The grouped projection above leaves out numserie and numlote, so
							// those columns are added before the detail rows are filled.
							dataTable.Columns.Add("numserie");
						}

						if (flag2)
						{
							dataTable.Columns.Add("numlote");
						}
					}

					int num3 = 0;
					// A Stack enumerates from the last pushed, so lower lines are expanded first
					// and inserting under them never shifts positions still to be used. For
					// example, lines at rows 0 and 1 are stored as 1 and 2. Rows go in at 2 first,
					// then at 1, which pushes the row-1 line down without moving position 1.
					foreach (int num4 in stack)
					{
						num3 = num4;
						foreach (DataRow dataRow2 in dictionary[num4])
						{
							if (list.Contains(num4))
							{
								// A serial row counts one unit, with the sign of the raw row's
								// units, so return lines give -1. It is fully served when the
								// serial is marked transferred.
								DataRow dataRow3 = dataTable.NewRow();
								dataRow3["numserie"] = dataRow2["numserie"];
								if (Convert.ToDecimal(dataRow2["unidades"]) > 0m)
								{
									dataRow3["unidades"] = 1;
								}
								else
								{
									dataRow3["unidades"] = -1;
								}

								dataRow3["servidas"] = 0;
								if (Convert.ToBoolean(dataRow2["traspasadoserie"]))
								{
									dataRow3["servidas"] = dataRow3["unidades"];
								}

								dataTable.Rows.InsertAt(dataRow3, num3);
							}
							else
							{
								// A lot row carries the lot's units and weight. Served equals the
								// lot units when the lot is transferred.
								DataRow dataRow4 = dataTable.NewRow();
								dataRow4["numlote"] = dataRow2["numlote"];
								dataRow4["unidades"] = dataRow2["udslote"];
								dataRow4["peso"] = dataRow2["pesolote"];
								dataRow4["servidas"] = 0;
								if (Convert.ToBoolean(dataRow2["traspasadolote"]))
								{
									dataRow4["servidas"] = Convert.ToDecimal(dataRow2["udslote"]);
								}

								dataTable.Rows.InsertAt(dataRow4, num3);
							}

							// Advancing the insert position keeps the detail rows under their line
							// in query order.
							num3++;
						}
					}

					// The result is copied out through the table's default view.
					ldtResult = dataTable.DefaultView.ToTable();
				}
			}

			return ldtResult;
		}

		/// <summary>
		/// After the base defaults, the series and lot checkboxes are shown and enabled only when
		/// the series setting or the lot module is on. The lot checkbox caption uses the name from
		/// getNombreLotes.
		/// </summary>
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
			if (toControlsOpciones == null)
			{
				return;
			}

			if (toControlsOpciones.ContainsKey(this.lcNombreControlDesgloseSeries))
			{
				ewcheckbox checkSeries = (ewcheckbox)toControlsOpciones[this.lcNombreControlDesgloseSeries];
				checkSeries.Visible = this._lUsaSeries;
				checkSeries.Enabled = this._lUsaSeries;
			}

			if (toControlsOpciones.ContainsKey(this.lcNombreControlDesgloseLotes))
			{
				ewcheckbox checkLotes = (ewcheckbox)toControlsOpciones[this.lcNombreControlDesgloseLotes];
				checkLotes.Visible = this._lUsaLotes;
				checkLotes.Enabled = this._lUsaLotes;
				checkLotes.Text = "Desglosar " + this.getNombreLotes();
			}

			if (toControlsOpciones.ContainsKey("chMostrarlineas"))
			{
				ewcheckbox checkLineas = (ewcheckbox)toControlsOpciones["chMostrarlineas"];
				// Removing the handler before adding it keeps it attached only once, even when the
				// defaults are set again.
				checkLineas.CheckedChanged -= this.LoCheckNotas_CheckedChanged;
				checkLineas.CheckedChanged += this.LoCheckNotas_CheckedChanged;
			}
		}

		/// <summary>
		/// Unchecking "show lines" also unchecks "show notes", which _Valid rejects without lines.
		/// </summary>
		private void LoCheckNotas_CheckedChanged(object sender, EventArgs e)
		{
			if (!((ewcheckbox)sender).Checked && this.diccionarioControlesOpciones.ContainsKey("chMostrarnotas"))
			{
				((ewcheckbox)this.diccionarioControlesOpciones["chMostrarnotas"]).Checked = false;
			}
		}

		public override bool _Valid()
		{
			// The breakdown rule reads checkbox states straight from the controls, while the later
			// rules read _Opciones.
			if ((this.checkboxMarcado(this.lcNombreControlDesgloseSeries) && !this.checkboxMarcado(this.lcNombreControlDesglose)) || (this.checkboxMarcado(this.lcNombreControlDesgloseLotes) && !this.checkboxMarcado(this.lcNombreControlDesglose)))
			{
				this._Error_Message = "Las opciones de desglose requieren tener la opción de mostrar líneas activa.";
				return false;
			}

			bool flag = this._Opciones.ContainsKey("lMostrarlineas") && this._Opcion_Logico("lMostrarlineas", false);
			// _lIncluirDescuentoProntoPago is stored as a side effect before it is checked against
			// the lines option.
			this._lIncluirDescuentoProntoPago = (this._Opciones.ContainsKey("lIncluirdescuentopr") && this._Opcion_Logico("lIncluirdescuentopr", false));
			if (flag && this._lIncluirDescuentoProntoPago)
			{
				this._Error_Message = "No es posible aplicar el descuento por pronto pago en listados con desglose por líneas." + Environment.NewLine + Environment.NewLine + "Para aplicar este descuento, debes desmarcar la opción \"Mostrar líneas\". ";
				return false;
			}

			if (this._Opciones.ContainsKey("lMostrarnotas") && this._Opcion_Logico("lMostrarnotas", false) && !flag)
			{
				this._Error_Message = "La opción 'Mostrar notas' sólo está disponible con la opción 'Mostrar líneas'.";
				return false;
			}

			return true;
		}

		/// <summary>
		/// A control missing from the dictionary counts as unchecked.
		/// </summary>
		private bool checkboxMarcado(string tcNombreControl)
		{
			return this.diccionarioControlesOpciones.ContainsKey(tcNombreControl) && ((ewcheckbox)this.diccionarioControlesOpciones[tcNombreControl]).Checked;
		}

		/// <summary>
		/// The name is "Partida" when wl_torbetro is set. Otherwise it is the configured lot name if
		/// the lot module is on, or else "Lote". The result is lower-cased and trimmed.
		/// </summary>
		private string getNombreLotes()
		{
			string text = "Lote";
			if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
			{
				text = "Partida";
			}
			else if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
			{
				text = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion;
			}

			return text.ToLower().Trim();
		}

		/// <summary>
		/// Names of the option checkboxes looked up in diccionarioControlesOpciones.
		/// </summary>
		private string lcNombreControlDesglose = "chMostrarlineas";
		private string lcNombreControlDesgloseSeries = "chDesglosarseries";
		private string lcNombreControlDesgloseLotes = "chDesglosarlotes";
		/// <summary>
		/// The module flags and company code are read from global variables once, when the instance
		/// is built. Later changes to those variables are not seen by this instance.
		/// </summary>
		protected bool _lUsaSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
		protected bool _lUsaLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
		private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
	}
}
