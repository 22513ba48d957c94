/*
 * Keeps one company's order-handling settings, held in a row of the GAPed CFG_STATUS table, and
 * exposes each column as a typed property over a cached DataRow. _Load picks the company from the
 * assigned ewMante or the global wc_empresa variable and reads the row of that company's stock
 * company (FACTUCNF.EMP_STOCK). It also records whether the company has its own row. _Save writes
 * the values only for Normal companies in the After phase, then copies them to every other Normal
 * company whose stock company is this one. The supplier-search relations live as JSON text in
 * TIPO_REL and are parsed lazily into ConfigRelaciones.
 */
using Newtonsoft.Json;
using gardenix.gaped.Negocio.Enums;
using brinoria.db;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.gaped.Negocio.Clases
{
    public class GAPedConfig : ConfigModulo
    {
        /// <summary>
        /// Backing field for _Visual, whose getter builds a new control bound to this instance
        /// whenever the field is null or the control has been disposed.
        /// </summary>
        public gardenix.gaped.Visual.UserControls.GAPedConfig _oVisual;
		/// <summary>
		/// Code of the company whose row is loaded; _Load and the _ewMante setter compare against
		/// it to skip reloads, and _Delete resets it to "" so the next _Load reads again.
		/// </summary>
		private string _cCodigoCargado = "";
		/// <summary>
		/// Set while _Load runs so that a nested call back into _Load during loading does nothing.
		/// </summary>
		private bool _bIsloading;
		/// <summary>
		/// True when the company has no row of its own in CFG_STATUS; it makes _SaveData use INSERT
		/// instead of UPDATE.
		/// </summary>
		private bool _bIsNew = false;
		/// <summary>
		/// Parsed TIPO_REL cache; _Load and _Delete null it so it is re-parsed from the current
		/// row.
		/// </summary>
		private ConfigRelaciones _oTipoRel;

		public gardenix.gaped.Visual.UserControls.GAPedConfig _Visual
		{
			get
			{
				if (_oVisual == null || _oVisual.IsDisposed)
				{
					_oVisual = new gardenix.gaped.Visual.UserControls.GAPedConfig(this);
                }
				return _oVisual;
			}
		}

		private ewMante _oMante;

		/// <summary>
		/// Starts from the global company and is overwritten on every _Load.
		/// </summary>
		public string _Empresa { get; set; } = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

		private DataRow _oRow;

		private DataRow _Row
		{
			get
			{
				return this._oRow;
			}
		}

		/// <summary>
		/// Last valid enum values, returned when the row or column is missing or the stored number
		/// cannot be parsed.
		/// </summary>
		FormaRelacion _eTipoRelacion = FormaRelacion.Manual;
		TipoAlmacenLinea _eTipoTipoAlmacenLinea = TipoAlmacenLinea.PedidoVenta;
		/// <summary>
		/// Returns the default when there is no row, the column is absent or the value is DBNull;
		/// otherwise it unboxes directly, so the column's CLR type must be exactly T or the cast
		/// throws.
		/// </summary>
		private T _GetValue<T>(string tcCampo, T toDefault)
		{
			if (_Row != null && _Row.Table.Columns.Contains(tcCampo))
			{
				if (!_Row.IsNull(tcCampo))
				{
					return (T)_Row[tcCampo];
				}
				else {
					return toDefault;
                }
			}

            return toDefault;
        }

		/// <summary>
		/// Writes only to the in-memory row, and only if the row and column exist; nothing reaches
		/// the database until _SaveData.
		/// </summary>
		private void _SetValue(string tcCampo, object toValue)
		{
			if (_Row != null && _Row.Table.Columns.Contains(tcCampo))
			{
				_Row[tcCampo] = toValue;
			}
		}

		public FormaRelacion _TipoRelacion
		{
			get
			{
				// The int is turned into text and parsed, and Enum.TryParse accepts numeric
				// strings, e.g. REL_PED 2 gives "2" and then the FormaRelacion whose value is 2;
				// with no row the default 1 is used.
				if (Enum.TryParse(Convert.ToString(_GetValue("REL_PED", 1)), out FormaRelacion _eTipoRel))
				{
					_eTipoRelacion = _eTipoRel;
				}
				return _eTipoRelacion;
			}
			set
			{
				_eTipoRelacion = value;
				_SetValue("REL_PED",(int)value);
			}
		}

		public string _ProveedorFijo
        {
			set
            {
				_SetValue("PRO_FIJO", value);
            }
			get
            {
				return _GetValue("PRO_FIJO","");
            }	
        }

		public bool _CrearAlbaranesPedidosProduccion
		{
			set
			{
				_SetValue("PRODUCC", value);
			}
			get
			{
				return _GetValue("PRODUCC", false);
			}
		}

		public bool _PermiteModificarManualmente
		{
			set
			{
				_SetValue("MOD_RELA", value);
			}
			get
			{
				return _GetValue("MOD_RELA", false);
			}
		}

		public bool _NoTenerEnCuentaUnidadesCalculo
		{
			set
			{
				_SetValue("DI_PSV", value);
			}
			get
			{
				return _GetValue("DI_PSV", false);
			}
		}

		public bool _TenerEnCuentaUnidadesProducCalc
		{
			set
			{
				_SetValue("RELA_PSV", value);
			}
			get
			{
				return _GetValue("RELA_PSV", false);
			}
		}
		public TipoAlmacenLinea _TipoAlmacenLinea
        {
			get
			{
				// Same numeric-string parse as _TipoRelacion, with 0 as the default when the row
				// or column is missing.
				if (Enum.TryParse(Convert.ToString(_GetValue("ALM_LIN", 0)), out TipoAlmacenLinea _eTipoAlm))
				{
					_eTipoTipoAlmacenLinea = _eTipoAlm;
				}
				return _eTipoTipoAlmacenLinea;
			}
			set
            {
					_eTipoTipoAlmacenLinea = value;
					_SetValue("ALM_LIN", (int)value);
			}
        }

		public ConfigRelaciones _RelacionPedidosCompra
		{
			get
            {
				if (_oTipoRel == null)
				{
					// An empty TIPO_REL gives the three default relations in ConfigRelaciones.
					_oTipoRel = new ConfigRelaciones(_GetValue("TIPO_REL", ""));
				}
				return _oTipoRel;
            }
        }


		public ewMante _ewMante
		{
			get
			{
				return this._oMante;
			}
			set
			{
				this._oMante = value;
				// The assigned value must not be null because its _Codigo is read; a reload
				// happens only when the company code changes.
				if (this._oMante._Codigo != this._cCodigoCargado)
				{
					this._Load();
				}
			}
		}

		public GAPedConfig()
		{
			this._DataBase = "GAPed";
			this._Tabla = "CFG_STATUS";
			this._Clave = "EMPRESA";
		}

		public override bool _Load()
		{
			DataTable dtbl = new DataTable();
			_Empresa = _ewMante == null ? Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) : _ewMante._Codigo;

			// Skipped when this company is already loaded or a load is already running.
			if (_cCodigoCargado != _Empresa && !_bIsloading)
			{
				_bIsloading = true;
				if (!string.IsNullOrWhiteSpace(_Empresa))
				{
					// Joining FACTUCNF means the settings come from the stock company's row, e.g.
					// company 002 with EMP_STOCK 001 receives the CFG_STATUS row of 001.
					DB.SQLExec($"SELECT g.* FROM {DB.SQLDatabase("GESTION", "FACTUCNF")} f INNER JOIN {DB.SQLDatabase(this._DataBase, this._Tabla)} g ON g.EMPRESA = f.EMP_STOCK WHERE f.EMPRESA = {DB.SQLString(_Empresa)} ", ref dtbl);

					if (dtbl != null)
					{
						// When no row exists a detached new row is used so the property setters
						// still have columns to write to; _bIsNew reflects whether the company's
						// own row is missing, so the next save inserts instead of updates.
						_oRow = dtbl.Rows.Count > 0 ? dtbl.Rows[0] : dtbl.NewRow();
						DataTable ldtPropia = new DataTable();
						// A separate check on the company's own key, because the joined row may
						// belong to the stock company; its result decides INSERT or UPDATE on
						// save.
						DB.SQLExecParams($"SELECT EMPRESA FROM {DB.SQLDatabase(this._DataBase, this._Tabla)} WHERE EMPRESA = @empresa ", ref ldtPropia, new List<DB.QueryParams> { new DB.QueryParams("@empresa", _Empresa, SqlDbType.VarChar) });
						_bIsNew = ldtPropia != null && ldtPropia.Rows.Count == 0;
					}
				}
			
				_oTipoRel = null;
				_cCodigoCargado = _Empresa;
				_bIsloading = false;
			}

			return true;
		}

		public override bool _Delete()
		{
			// Removes only this company's own row; on success the cached state is cleared so the
			// next _Load queries again.
			bool _bDelete = DB.SQLExec($"DELETE FROM {DB.SQLDatabase(_DataBase,_Tabla)} WHERE EMPRESA = {DB.SQLString(_Empresa)} ");

			if (_bDelete)
			{
			    _cCodigoCargado = "";
				_oRow = null;
				_oTipoRel = null;
			}
			return _bDelete;
		}

		public override bool _Save()
		{
			bool _bIsOk = true;
			// Acts only when the maintained record is an Empresa; every other case returns true
			// without writing.
			if(this._ewMante is Empresa)
            {
				Empresa _Empresa = (Empresa)this._ewMante;
				if (_Empresa._Tipo == "Normal" && _eBeforeAfter == TipoExecute.After)
				{
					// After a successful write the company has its own row, so later saves update,
					// and the same values are pushed to the dependent companies.
					if (_SaveData(_Empresa._Codigo, _bIsNew))
					{
                        _bIsNew = false;
                        _SaveEmpresaStock();
                    }	
				}				
			}
			return _bIsOk;
		}

		private void _SaveEmpresaStock()
		{
			DataTable ldtEmpresas = new DataTable();
			// The LEFT JOIN returns dependent companies that have no CFG_STATUS row with a null
			// g.EMPRESA, and that null selects INSERT for them.
			DB.SQLExec(string.Format("SELECT e.CODIGO, g.EMPRESA FROM {0} e ", DB.SQLDatabase("GESTION", "EMPRESA")) + 
				string.Format(" INNER JOIN {0} f ON f.EMPRESA = e.CODIGO ", DB.SQLDatabase("GESTION", "FACTUCNF")) + 
				string.Format(" LEFT JOIN {0} g ON g.EMPRESA = e.CODIGO  ",DB.SQLDatabase(_DataBase,_Tabla))+
				string.Format(" WHERE f.EMP_STOCK = {0} AND e.CODIGO <> {0} AND e.TIPO = 'Normal' ", DB.SQLString(_Empresa)), ref ldtEmpresas);

			foreach (DataRow loRow in ldtEmpresas.Rows)
			{
				_SaveData(Convert.ToString(loRow["CODIGO"]), loRow.IsNull("EMPRESA"));
			}
		}

		/// <summary>
		/// Writes this instance's current property values under the given company code, which is
		/// placeholder {1} in both the INSERT and the UPDATE.
		/// </summary>
		private bool _SaveData(string tcCodigoEmpresa,bool tbIsNew)
        {
			string lcSql;

			if (tbIsNew)
			{
				lcSql = "INSERT INTO {0} (EMPRESA, REL_PED, PRO_FIJO, PRODUCC, MOD_RELA, DI_PSV, RELA_PSV, ALM_LIN, TIPO_REL  ) VALUES ({1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9} )";
			}
			else {
				lcSql = "UPDATE {0} SET REL_PED = {2}, PRO_FIJO = {3}, PRODUCC = {4}, MOD_RELA = {5} ,DI_PSV = {6}, RELA_PSV = {7}, ALM_LIN = {8}, TIPO_REL = {9} WHERE EMPRESA = {1} ";
			}
			// Booleans go through SQLTrue/SQLFalse, enums as their int values, and the relations
			// as their JSON text from ToString.
			lcSql = string.Format(lcSql, DB.SQLDatabase(_DataBase, _Tabla),
				DB.SQLString(tcCodigoEmpresa),
				(int)this._TipoRelacion,
				DB.SQLString(_ProveedorFijo),
				_CrearAlbaranesPedidosProduccion ? DB.SQLTrue() : DB.SQLFalse(),
				_PermiteModificarManualmente ? DB.SQLTrue() : DB.SQLFalse(),
				_NoTenerEnCuentaUnidadesCalculo ? DB.SQLTrue() : DB.SQLFalse(),
				_TenerEnCuentaUnidadesProducCalc ? DB.SQLTrue() : DB.SQLFalse(),
                (int)_TipoAlmacenLinea,
				  DB.SQLString(this._RelacionPedidosCompra.ToString()));
			
			return DB.SQLExec(lcSql);
		}


		/// <summary>
		/// Fails with a message when any relation selects PreguntarProveedorFijo while
		/// _ProveedorFijo is empty or only spaces.
		/// </summary>
		private bool _Validate()
        {
			if (_RelacionPedidosCompra.ToList().Where(loRel => loRel._OpcionSeleccionada == OpcionesBusquedaProveedor.PreguntarProveedorFijo).Count() > 0 && string.IsNullOrEmpty(_ProveedorFijo.Trim()))
            {
				this._Error_Message = "Debe indicar el proveedor si trabaja con proveedor fijo";
				return false;
            }
			return true;
        }

		/// <summary>
		/// Ordered set of relation types, each with a chosen supplier-search option, stored as JSON
		/// in TIPO_REL.
		/// </summary>
		public class ConfigRelaciones : Newtonsoft.Json.JsonConverter
		{
			public List<ConfigRelacion> ToList()
			{
				// A new list sorted by _Orden that holds the same item objects, so changing an
				// item's selection changes the stored configuration.
				return _oList.OrderBy(loRow => loRow._Orden).ToList();
			}
			private List<ConfigRelacion> _oList = new List<ConfigRelacion>();

			private string _cEstructura;
			private string _cMensajeError;

			/// <summary>
			/// Returns null when no relation of that type is present.
			/// </summary>
			public ConfigRelacion _GetConfigByTipo(TipoRelacion toTipo)
			{
				return _oList.Where(loRow => loRow._Tipo == toTipo).FirstOrDefault();
			}

			public ConfigRelaciones(string tcEstructura)
			{
				_cEstructura = tcEstructura;
				_LoadEstrucura();
			}

			/// <summary>
			/// Used only to build a converter instance; _cEstructura is null here, so it fills the
			/// defaults.
			/// </summary>
			protected ConfigRelaciones()
			{
				_LoadEstrucura();	
			}

			public string _Mensaje_Error
			{
				get
				{
					return _cMensajeError;
				}
				set
				{
					_cMensajeError = value;
				}
			}
			/// <summary>
			/// Serializes the list, which is the form _LoadEstrucura reads back from TIPO_REL.
			/// </summary>
			public override string ToString()
			{
				return JsonConvert.SerializeObject(this._oList);
			}
			private void _LoadEstrucura()
			{
				// Null or empty text gives the defaults: Reutilizar, Crearlineas and
				// GenerarPedidos with orders 1, 2 and 3.
				if (string.IsNullOrEmpty(_cEstructura))
				{
                    _oList.Add(new ConfigRelacion(TipoRelacion.Reutilizar, 1));
                    _oList.Add(new ConfigRelacion(TipoRelacion.Crearlineas, 2));
                    _oList.Add(new ConfigRelacion(TipoRelacion.GenerarPedidos, 3));
                }
                else
                {
					JsonSerializerSettings settings = new JsonSerializerSettings();
					// The converter claims only ConfigRelaciones, so each ConfigRelacion item is
					// built through its public parameterless constructor and property setters.
					settings.Converters.Add(new ConfigRelaciones());
					_oList = JsonConvert.DeserializeObject<List<ConfigRelacion>>(_cEstructura, settings);
				}
			}

			/// <summary>
			/// Writing is never routed here, because ToString serializes the inner list rather than
			/// this type.
			/// </summary>
			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
			{
				throw new NotSupportedException();
			}

			/// <summary>
			/// A read error is stored in _Mensaje_Error instead of being thrown, and an empty
			/// ConfigRelacion is returned in its place.
			/// </summary>
			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				object loOpcion = new ConfigRelacion();
				try
				{
					loOpcion = serializer.Deserialize(reader, typeof(ConfigRelaciones));
				}
				catch (Exception ex)
				{
					_Mensaje_Error = ex.Message;
                }

				return loOpcion;
			}

			public override bool CanConvert(Type objectType)
			{
				return objectType == typeof(ConfigRelaciones);
			}

			public class ConfigRelacion : JsonConverter
			{
				/// <summary>
				/// Allowed options, filled on the first call to _OpcionesPermitias and reused after
				/// that.
				/// </summary>
				protected List<OpcionesBusquedaProveedor> _oValores = new List<OpcionesBusquedaProveedor>();

				private TipoRelacion _oTipo;

                public string _Texto
                {
					get
                    {
						return _oTipo.__GetDescription();
                    }
                }
				private int _nOrden;

				public TipoRelacion _Tipo
				{
					get
					{
						return _oTipo;
					}
					set
					{
						_oTipo = value;
					}
				}

				public int _Orden
				{
					get
					{
						return _nOrden;
					}
					set
					{
						_nOrden = value;
					}
				}

				/// <summary>
				/// Each type excludes one option: GenerarPedidos excludes Preguntar, and every
				/// other type excludes PreguntarProveedorFijo.
				/// </summary>
				private List<OpcionesBusquedaProveedor> _OpcionesNoPermitias
				{
					get
					{
						if (_oTipo == TipoRelacion.GenerarPedidos)
						{
							return new List<OpcionesBusquedaProveedor> { OpcionesBusquedaProveedor.Preguntar };
						}
						else
						{
							return new List<OpcionesBusquedaProveedor> { OpcionesBusquedaProveedor.PreguntarProveedorFijo };
						}
					}
				}

				/// <summary>
				/// For example, Reutilizar gives every OpcionesBusquedaProveedor value except
				/// PreguntarProveedorFijo, in Enum.GetValues order.
				/// </summary>
				public List<OpcionesBusquedaProveedor> _OpcionesPermitias()
				{ 
				
					if(_oValores.Count == 0)
                    {
						foreach (OpcionesBusquedaProveedor loOpc in Enum.GetValues(typeof(OpcionesBusquedaProveedor)))
						{
							if (!_OpcionesNoPermitias.Contains(loOpc))
							{
								_oValores.Add(loOpc);
							}
						}
					}

					return _oValores;
				}

				OpcionesBusquedaProveedor _oOpcionSeleccionada;

				public OpcionesBusquedaProveedor _OpcionSeleccionada
				{
					get
                    {
						return _oOpcionSeleccionada;
                    }

					set
                    {
						// An excluded value is ignored without error and the previous selection
						// stays.
						if (!_OpcionesNoPermitias.Contains(value))
						{
							_oOpcionSeleccionada = value;
						}
                    }
				}
				public ConfigRelacion(TipoRelacion toTipo,int tnOrden)
				{
					_oTipo = toTipo;
					_nOrden = tnOrden;
				}

				/// <summary>
				/// Needed by JSON deserialization and by the ReadJson fallback.
				/// </summary>
				public ConfigRelacion()
				{
					
				}

                public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
                {
					throw new NotSupportedException();
                }

                /// <summary>
                /// Any deserialization error is swallowed and an empty ConfigRelacion is returned.
                /// </summary>
                public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
                {
					object loOpcion = new ConfigRelacion();
					try
					{
						loOpcion = serializer.Deserialize(reader, typeof(ConfigRelaciones));
					}
					catch
					{
						// ignored
					}

					return loOpcion;
				}

                public override bool CanConvert(Type objectType)
                {
					return objectType == typeof(ConfigRelacion);
				}
            }
		}
	}
}
