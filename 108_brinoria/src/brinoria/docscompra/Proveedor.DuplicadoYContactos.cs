/*
 * Maintains supplier records: exchange-rate lookup, listing other suppliers that share a tax id,
 * and duplicating a supplier under a new or generated code. BuscarCrearCodigo either finds an
 * existing code or proposes a free one, falling back through CrearNuevoCodigo to the code
 * generator. _Duplicar uses it when no code is given, then checks the length and accounting rules
 * before handing over to the base class. The nested ContacTelefs collection edits the Contlf_pro
 * grid of contacts and phones. When its rows have been changed, its _Save also rewrites the
 * separate telf_pro and cont_pro tables.
 */
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.docscompra;
using brinoria.objetos.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.docscompra
{

	public partial class Proveedor : ewMante, brinoria.interficies.IDirecciones, brinoria.interficies.ITelefonos, brinoria.interficies.IVacaciones, brinoria.interficies.IDatosContacto, brinoria.interficies.ISageReportsFilterProvider, 
		  brinoria.interficies.IEntidadComunicado, brinoria.interficies.IProveed, brinoria.interficies.IMante, brinoria.interficies.IGestionTipoIVA, brinoria.interficies.IManteEntidadComunicados
	{

		/// <summary>
		/// Returns the rate for tcDivisa on tdtFecha and reports through teTipoCambio where that
		/// rate came from.
		/// </summary>
		public decimal _CambioPactado(string tcDivisa, DateTime tdtFecha, out eTipoCambio teTipoCambio)
		{
			// The company currency is loaded lazily from the wc_moneda variable the first time any
			// supplier asks for a rate.
			if (EW_GLOBAL._Moneda == null)
			{
				EW_GLOBAL._Moneda = new Divisa();
				EW_GLOBAL._Moneda._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
			}
			// Amounts already in the company currency need no conversion, so the rate is 1.
			if (tcDivisa == EW_GLOBAL._Moneda._Codigo)
			{
				teTipoCambio = eTipoCambio.MonedaEmpresa;
				return decimal.One;
			}
			decimal d = this._Cambio;
			// The rate agreed with this supplier applies only to the supplier's own currency and
			// only when it is non-zero. With no limit date it applies on every date. With a limit
			// it applies up to and including that day, so a document dated one day after the limit
			// falls through to the quotation table.
			if (tcDivisa == this._Moneda && d != decimal.Zero)
			{
				DateTime? fechaLimiteCambio = this._FechaLimiteCambio;
				if (!fechaLimiteCambio.HasValue || tdtFecha.Date <= fechaLimiteCambio.GetValueOrDefault())
				{
					teTipoCambio = eTipoCambio.Pactado;
					return d;
				}
			}
			DateTime dateTime = default(DateTime);
			// The lookup fills dateTime with the date of the quotation it found. Comparing that
			// date with the requested day tells an exact quotation apart from one taken from
			// another day.
			d = Divisa._Ultima_Cotizacion(tcDivisa, tdtFecha, ref dateTime);
			if (DateTime.Compare(tdtFecha.Date, dateTime.Date) == 0)
			{
				teTipoCambio = eTipoCambio.FechaExacta;
			}
			else
			{
				teTipoCambio = eTipoCambio.FechaAproximada;
			}
			// The constructed decimal is zero with one decimal place and compares equal to any
			// zero. A zero quotation is reported as Inexistente whatever date check came before,
			// and that zero is still returned as the rate.
			if (d == new decimal(0, 0, 0, false, 1))
			{
				teTipoCambio = eTipoCambio.Inexistente;
			}
			return d;
		}

		public void _ShowProveedoresMismoCif(string tcCIF)
		{
			// The current supplier code is passed along with the tax id, and the dialog only opens
			// when the query returns at least one row.
			DataTable dataTable = this._FindByCif(tcCIF, this._Codigo);
			if (dataTable.Rows.Count > 0)
			{
				// The Mayusc extended property is attached to the third column before the table is
				// bound to the dialog.
				dataTable.Columns[2].ExtendedProperties.Add("Mayusc", true);
				brinoria.formul.Forms.Seleccionar seleccionar = new brinoria.formul.Forms.Seleccionar();
				seleccionar._DataTable = dataTable;
				seleccionar._Titulo = "Proveedores con el mismo CIF " + tcCIF;
				seleccionar.Height = 500;
				seleccionar.Width = 600;
				// The dialog has no accept button, is read-only and cancels with Salir, so it only
				// informs and never returns a selection.
				seleccionar._Boto_Aceptar = false;
				seleccionar._Solo_lectura = true;
				seleccionar._Texto_Cancelar = "Salir";
				seleccionar._ShowDialog();
			}
		}

		public override IResultadoDuplicacion _Duplicar(string tcCodigo)
		{
			// A code containing a dot is expanded through _Punto_Por_Ceros. A blank code asks
			// BuscarCrearCodigo for a new one with no prefix, which does not prompt the user.
			if (tcCodigo != null && tcCodigo.Contains("."))
			{
				tcCodigo = FUNCTIONS._Punto_Por_Ceros(tcCodigo, 0);
			}
			else if (string.IsNullOrWhiteSpace(tcCodigo))
			{
				tcCodigo = this.BuscarCrearCodigo("", false);
			}
			// If BuscarCrearCodigo could not produce a code it returns an empty string, which
			// fails this length check and reports the wrong-length message.
			if (tcCodigo.Trim().Length != Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos)))
			{
				return ewMante.ResultadoDuplicacion.Fallida("El código propuesto no tienen la longitud correcta.");
			}
			// The code must also be a supplier account for accounting, so a code of the right
			// length from another account range is still rejected.
			if (!contabilidad.CONTABILIDAD._EsProveedor(tcCodigo))
			{
				return ewMante.ResultadoDuplicacion.Fallida("El código propuesto no pertenece a un proveedor.");
			}
			return base._Duplicar(tcCodigo);
		}

		/// <summary>
		/// Returns an existing supplier matching the prefix if there is one, otherwise a free code.
		/// An empty string means no code could be produced, and _Error_Message is set in that case.
		/// </summary>
		public string BuscarCrearCodigo(string prefijo, bool preguntar = false)
		{
			// The base prefix is the first three characters of the wc_proveed variable. It is
			// combined with short prefixes and used when no prefix is given.
			string text = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed")).Substring(0, 3);
			prefijo = prefijo.Trim();
			// First pass, searching: a dotted prefix is expanded on its own, and any other
			// non-blank prefix that is not a system prefix is expanded after the base plus a dot.
			// If the resulting code already exists, it is returned as found.
			if (prefijo.Contains("."))
			{
				string text2 = FUNCTIONS._Punto_Por_Ceros(prefijo, 0);
				if (ewbase.ewMante._ExisteRegistro<Proveedor>(text2))
				{
					return text2;
				}
			}
			GeneradorCodigosProveedor generadorCodigosProveedor = new GeneradorCodigosProveedor(this, prefijo);
			if (!generadorCodigosProveedor.EsPrefijoDeSistema(prefijo) && !string.IsNullOrWhiteSpace(prefijo))
			{
				string text2 = FUNCTIONS._Punto_Por_Ceros(text + "." + prefijo, 0);
				if (ewbase.ewMante._ExisteRegistro<Proveedor>(text2))
				{
					return text2;
				}
			}
			string result = string.Empty;
			// Second pass, creating. A blank prefix is replaced by the base prefix and the
			// generator is rebuilt for it. A dotted prefix, or a non-system prefix, returns its
			// expanded code as new when no supplier holds it. Together with the first pass, those
			// two kinds of prefix always return here, so CrearNuevoCodigo is reached only for a
			// blank prefix or a system prefix without a dot.
			if (string.IsNullOrWhiteSpace(prefijo))
			{
				prefijo = text;
				generadorCodigosProveedor = new GeneradorCodigosProveedor(this, prefijo);
			}
			else if (prefijo.Contains("."))
			{
				string text2 = FUNCTIONS._Punto_Por_Ceros(prefijo, 0);
				if (!ewbase.ewMante._ExisteRegistro<Proveedor>(text2))
				{
					return text2;
				}
			}
			else if (!generadorCodigosProveedor.EsPrefijoDeSistema(prefijo))
			{
				string text2 = FUNCTIONS._Punto_Por_Ceros(text + "." + prefijo, 0);
				if (!ewbase.ewMante._ExisteRegistro<Proveedor>(text2))
				{
					return text2;
				}
			}
			result = this.CrearNuevoCodigo(generadorCodigosProveedor, prefijo, preguntar);
			if (string.IsNullOrWhiteSpace(result))
			{
				this._Error_Message = "No se ha podido obtener código.";
				return string.Empty;
			}
			return result;
		}

		/// <summary>
		/// Tries the next incremental code for the prefix first, and only then a gap left by a
		/// deleted supplier.
		/// </summary>
		private string CrearNuevoCodigo(GeneradorCodigosProveedor generador, string prefijo, bool preguntar)
		{
			string result;
			if (generador.ObtenerNuevoCodigoIncremental(prefijo, out result))
			{
				return result;
			}
			// When preguntar is false the flag stays true, so a gap is reused silently. When
			// preguntar is true, only an explicit Yes allows it, and the dialog defaults to No.
			bool flag = true;
			if (preguntar && FUNCTIONS._MessageBox(string.Concat(new string[]
			{
				"No se ha podido dar número automático para el prefijo '",
				prefijo,
				"' ",
				Environment.NewLine,
				" ¿ Desea utilizar un código de proveedor borrado ?"
			}), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No, true, "") != System.Windows.Forms.DialogResult.Yes)
			{
				flag = false;
			}
			string result2;
			if (flag && generador.ObtenerCodigoRellenoHuecos(prefijo, out result2))
			{
				return result2;
			}
			// An empty result tells BuscarCrearCodigo that both strategies failed.
			return string.Empty;
		}

		public partial class ContacTelefs 
            : ewManteTRel
                <Proveedor.ContacTelefs.ContacTelef, Proveedor.ContacTelefs.Clave>
           
		{

			/// <summary>
			/// Marks that rows were removed since the last load or save. While it is false, _Save
			/// skips rewriting telf_pro and cont_pro. In the code shown only _DeleteItem sets it.
			/// </summary>
			private bool _llModificado;

			public override string _NombreManteTRel
			{
				get
				{
					return "Contactos y teléfonos";
				}
			}

			public ContacTelefs()
			{
				this._llModificado = false;
				this.CrearEstructura();
			}

			/// <summary>
			/// The structure must exist before the supplier key can be assigned, which is why
			/// CrearEstructura runs first.
			/// </summary>
			public ContacTelefs(string tcCodigo)
			{
				this.CrearEstructura();
				this._llModificado = false;
				this._Claves._Proveedor._Valor = tcCodigo;
			}

			/// <summary>
			/// Only after the base delete succeeds and a supplier key is set are that supplier's
			/// rows also removed from telf_pro and cont_pro.
			/// </summary>
			public override bool _Delete()
			{
				bool result = base._Delete();
				if (result)
				{
					string text = Convert.ToString(this._Claves._Proveedor._Valor);
					if (!string.IsNullOrWhiteSpace(text))
					{
						DB.SQLExec(string.Concat(new string[]
						{
							"delete from ",
							DB.SQLDatabase("gestion", "telf_pro"),
							" where proveedor=",
							DB.SQLString(text, 0, ' ')
						}));
						DB.SQLExec(string.Concat(new string[]
						{
							"delete from ",
							DB.SQLDatabase("gestion", "cont_pro"),
							" where proveedor=",
							DB.SQLString(text, 0, ' ')
						}));
					}
				}
				return result;
			}

			public override void _Load()
			{
				base._Load();
				this._llModificado = false;
			}

			public override bool _DeleteItem(Proveedor.ContacTelefs.ContacTelef toItem) 
			{
				this._llModificado = true;
				return base._DeleteItem(toItem);
			}

			/// <summary>
			/// Rebuilds telf_pro and cont_pro from the current items before the base save of
			/// Contlf_pro. Each table is cleared for the supplier and then refilled with
			/// consecutive line numbers.
			/// </summary>
			public override bool _Save()
			{
				string text = Convert.ToString(this._Claves._Proveedor._Valor);
				if (!string.IsNullOrWhiteSpace(text) && this._llModificado)
				{
					DB.SQLExec(string.Concat(new string[]
					{
						"delete from ",
						DB.SQLDatabase("gestion", "telf_pro"),
						" where proveedor=",
						DB.SQLString(text, 0, ' ')
					}));
					int num = 0;
					// Only full rows with a phone get a telf_pro line, and the number restarts at
					// 1 for each save. For example, rows with a phone, without a phone, and with a
					// phone receive 1, 0 and 2, and 0 on an item means it has no line.
					foreach (Proveedor.ContacTelefs.ContacTelef current in this._Items)
					{
						if (current.Fila_Plena())
						{
							if (!string.IsNullOrWhiteSpace(current._Telefono))
							{
								num++;
								DB.SQLExec(string.Concat(new string[]
								{
									"insert into ",
									DB.SQLDatabase("telf_pro"),
									" (proveedor, linea, telefono, texto, orden) values(",
									DB.SQLString(text, 0, ' '),
									", ",
									DB.SQLString(num, 0, ' '),
									", ",
									DB.SQLString(current._Telefono, 0, ' '),
									", ",
									DB.SQLString(current._Observa, 0, ' '),
									", ",
									DB.SQLString((current._Predet != false) ? 1 : 0, 0, ' '),
									")"
								}));
								current._LinTelefPro = num;
							}
							else
							{
								current._LinTelefPro = 0;
							}
						}
						else
						{
							current._LinTelefPro = 0;
						}
					}
					DB.SQLExec(string.Concat(new string[]
					{
						"delete from ",
						DB.SQLDatabase("gestion", "cont_pro"),
						" where proveedor=",
						DB.SQLString(text, 0, ' ')
					}));
					int num2 = 0;
					// A full row gets a cont_pro line if any of person, position, email or phone
					// is filled, numbered independently of the phone lines. A row holding only a
					// phone therefore appears in both tables.
					foreach (Proveedor.ContacTelefs.ContacTelef current2 in this._Items)
					{
						if (current2.Fila_Plena())
						{
							if (!string.IsNullOrWhiteSpace(current2._Persona) || !string.IsNullOrWhiteSpace(current2._Cargo) || !string.IsNullOrWhiteSpace(current2._Email) || !string.IsNullOrWhiteSpace(current2._Telefono))
							{
								num2++;
								DB.SQLExec(string.Concat(new string[]
								{
									"insert into ",
									DB.SQLDatabase("cont_pro"),
									" (proveedor, linea, persona, cargo, email, telefono, orden) values(",
									DB.SQLString(text, 0, ' '),
									", ",
									DB.SQLString(num2, 0, ' '),
									", ",
									DB.SQLString(current2._Persona, 0, ' '),
									", ",
									DB.SQLString(current2._Cargo, 0, ' '),
									", ",
									DB.SQLString(current2._Email, 0, ' '),
									", ",
									DB.SQLString(current2._Telefono, 0, ' '),
									", ",
									DB.SQLString((current2._Predet != false) ? 1 : 0, 0, ' '),
									")"
								}));
								current2._LinContPro = num2;
							}
							else
							{
								current2._LinContPro = 0;
							}
						}
						else
						{
							current2._LinContPro = 0;
						}
					}
				}
				// The flag is cleared after the base save whatever that save returned.
				bool result = base._Save();
				this._llModificado = false;
				return result;
			}

			/// <summary>
			/// Builds the Cargo combo list: the descriptions of every TiposCargos value, followed
			/// by distinct positions already stored in Contlf_pro that are neither blank nor one of
			/// those descriptions.
			/// </summary>
			private List<object> _getTiposCargos()
			{
				List<object> list = new List<object>();
				Array enumValues = Enum.GetValues(typeof(Proveedor.ContacTelefs.TiposCargos));
                var cargosEnumerables = enumValues.Cast<ContacTelefs.TiposCargos>();
                foreach (ContacTelefs.TiposCargos tipoCargo in cargosEnumerables)
				{
					list.Add(FUNCTIONS._GetEnumDescription(tipoCargo));
				}

                var cargosFromEnum = from s in Enum.GetValues(typeof(Proveedor.ContacTelefs.TiposCargos)).Cast<Proveedor.ContacTelefs.TiposCargos>()
                                     select DB.SQLString(FUNCTIONS._GetEnumDescription(s), 0, ' ');

                // All enum descriptions are quoted and joined into one comma-separated string,
                // which is placed after the empty string inside the NOT IN list.
                List<string> dBQueryCargos = new List<string>
				{
					string.Join(", ", from s in cargosFromEnum
                                      select s)
				};
				string query = "select distinct cargo from " + DB.SQLDatabase("GESTION", "contlf_pro") + " where cargo NOT IN ('', " + dBQueryCargos[0] + ")";
				DataTable dataTable = new DataTable();
				DB.SQLExec(query, ref dataTable, 0, false);
				if (dataTable.Rows.Count > 0)
				{
					foreach (DataRow dataRow in dataTable.Rows)
					{
						list.Add(dataRow["cargo"].ToString().Trim());
					}
				}
				return list;
			}

			/// <summary>
			/// Binds the collection to Gestion.Contlf_pro with no extra filter and declares its
			/// columns. The Cargo options come from a database query, so that query runs every time
			/// a collection is constructed.
			/// </summary>
			private void CrearEstructura()
			{
				this._DataBase = "Gestion";
				this._Tabla = "Contlf_pro";
				this._Condicion = "";
				base._AddCampoTRel("_Proveedor", "Proveedor", false, true, false, "", gridColumnsTypes.Texto, null, decimal.Zero);
				base._AddCampoTRel("_Tipo", "Tipo", false, true, false, "", gridColumnsTypes.Texto, null, decimal.Zero);
				// _TipoCombo has an empty column name, so it is only a grid combo offering
				// Contacto or General.
				base._AddCampoTRel("_TipoCombo", "", true, false, true, "Tipo", gridColumnsTypes.Combo, null, decimal.Zero, new List<object>
				{
					"Contacto",
					"General"
				}, "");
				base._AddCampoTRel("_Predet", "Predet", true, true, true, "Predet.", gridColumnsTypes.Lógico, null, decimal.Zero);
				base._AddCampoTRel("_Persona", "Persona", true, true, true, "Persona", gridColumnsTypes.Texto, null, decimal.Zero);
				base._AddCampoTRel("_Cargo", "Cargo", true, true, true, "Cargo", gridColumnsTypes.ComboEditable, null, decimal.Zero, this._getTiposCargos(), "");
				base._AddCampoTRel("_Telefono", "Telefono", true, true, true, "Teléfono", gridColumnsTypes.Texto, null, decimal.Zero);
				base._AddCampoTRel("_Observa", "Observa", true, true, true, "Observ.", gridColumnsTypes.Texto, null, decimal.Zero);
				base._AddCampoTRel("_Email", "Email", true, true, true, "Email", gridColumnsTypes.Texto, null, decimal.Zero);
				base._AddCampoTRel("_Facebook", "Facebook", true, true, true, "Facebook", gridColumnsTypes.Texto, null, decimal.Zero);
				base._AddCampoTRel("_Twitter", "Twitter", true, true, true, "Twitter", gridColumnsTypes.Texto, null, decimal.Zero);
				base._AddCampoTRel("_Skype", "Skype", false, true, true, "Skype", gridColumnsTypes.Texto, null, decimal.Zero);
				base._AddCampoTRel("_Linia", "Linea", false, true, false, "", gridColumnsTypes.Texto, null, decimal.Zero);
				base._AddCampoTRel("_LinContPro", "Lincontpro", false, true, false, "", gridColumnsTypes.Texto, null, decimal.Zero);
				base._AddCampoTRel("_LinTelfPro", "Lintelfpro", false, true, false, "", gridColumnsTypes.Texto, null, decimal.Zero);
				// The optional sync and audit columns are registered only when the table has them,
				// so the same code runs against schemas with or without them. All of them are
				// hidden and not editable but are still written on save.
				if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid"))
				{
					base._AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, decimal.Zero);
				}
				if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid_exp"))
				{
					base._AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, decimal.Zero);
				}
				if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Exportar"))
				{
					base._AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, decimal.Zero);
				}
				if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Importar"))
				{
					base._AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, decimal.Zero);
				}
				if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado"))
				{
					base._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, decimal.Zero);
				}
				if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha"))
				{
					base._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, decimal.Zero);
				}
				if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini"))
				{
					base._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, decimal.Zero);
				}
				if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Sucursal"))
				{
					base._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, decimal.Zero);
				}
				if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid_id"))
				{
					base._AddCampoTRel("_Guid_Id", "Guid_Id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, decimal.Zero);
				}
				if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Created"))
				{
					base._AddCampoTRel("_Created", "Created", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, decimal.Zero);
				}
				if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Modified"))
				{
					base._AddCampoTRel("_Modified", "Modified", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, decimal.Zero);
				}
			}

			/// <summary>
			/// Adds the new-row handler and column filtering after the base grid setup, and only
			/// when a grid exists.
			/// </summary>
			protected override void _Configurar_Grid()
			{
				base._Configurar_Grid();
				if (this._ManteGrid != null)
				{
					this._ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(this._Contac_ManteGrid__DataSource_Row_New_Event);
					this._ManteGrid._Grid._FiltrarPorColumna = true;
				}
			}

			private void _Contac_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea) 
			{
				// A new row becomes the default only if the grid has at most one row, meaning the
				// first contact.
				this._CurrentItem._Predet = (this._ManteGrid._Grid.Rows.Count <= 1);
				this._CurrentItem._Cargo = "";
				// Text fields start as space-filled strings of fixed widths, while Cargo starts
				// empty so the editable combo shows no value.
				this._CurrentItem._Email = new string(' ', 150);
				this._CurrentItem._Facebook = new string(' ', 254);
				this._CurrentItem._Twitter = new string(' ', 254);
				this._CurrentItem._Skype = new string(' ', 100);
				this._CurrentItem._Telefono = new string(' ', 15);
				this._CurrentItem._Observa = new string(' ', 150);
				this._CurrentItem._Persona = new string(' ', 30);
			}

			/// <summary>
			/// Key of a contact row: the supplier code filters the collection, and Linia is the
			/// per-row line field.
			/// </summary>
			public class Clave : brinoria.interficies.IClaves
			{
				public ClaveTRel _Proveedor 
				{
					get;
					set;
				}

				public ClaveTRel _Linia 
				{
					get;
					set;
				}

				public Clave()
				{
					this._Proveedor = new ClaveTRel();
					this._Proveedor._EsFiltro = true;
					this._Linia = new ClaveTRel();
					this._Linia._EsCampoLinea = true;
				}
			}

			public partial class ContacTelef  : brinoria.interficies.ILinTRel
			{
				/// <summary>
				/// Line numbers in the Contlf_pro, cont_pro and telf_pro tables, plus the row's
				/// sync, audit and default-flag state.
				/// </summary>
				private int _nLinia;
				private int _nLinContPro;
				private int _nLinTelefPro;
				private DateTime? _dImportar;
				private DateTime? _dExportar;
				private int _nCom_estado;
				private DateTime _dCom_fecha;
				private DateTime _dCom_ini;
				private bool _bPredet;
				private DateTime _dCreated;
				private DateTime? _dModified;
				/// <summary>
				/// Owning collection of this row.
				/// </summary>
				private brinoria.docscompra.Proveedor.ContacTelefs loParent;
			}

		}
	}
}
