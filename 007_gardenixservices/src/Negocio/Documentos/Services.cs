/*
 * Holds the header of a service document, reading and writing each column through _Campo with the
 * column name from GetFieldName, or straight from _lisCampos for a few fields. Several setters
 * cascade into others: a new client picks a delivery address, a new service type resets the state,
 * a state change raises veto-able before/after events, and marking the job finished stamps the end
 * date, which in turn can recompute the warranty date. Each date column has a paired Hora property
 * mapped to the same column, which rewrites only the time part. The constructor limits navigation
 * to the current company and sets the default letter.
 */
namespace gardenix.services.Negocio.Documentos
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using gardenix.services.Negocio.Clases;
	using gardenix.services.Negocio.Mantes;
	using brinoria.@global;
	using brinoria.cliente;
	using brinoria.db;
	using brinoria.docsven;
	using brinoria.ewbase;
	using brinoria.ewbase.Attributes;
	using brinoria.interficies;
	using brinoria.objetos.UserControls;

	public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
	{
		/// <summary>
		/// Raised by the _EstadoServicio setter before the new state is stored. It gets the new
		/// value and a ref flag, and a handler that sets the flag to false cancels the change.
		/// </summary>
		public event DelegarEstadoCambiadoBefore _EstadoCambiadoBefore;

		/// <summary>
		/// Raised only after a confirmed state change has been stored, so handlers see the new
		/// value.
		/// </summary>
		public event DelegarEstadoCambiadoAfter _EstadoCambiadoAfter;

		protected internal ewSello _loSelloFacturado;

		protected internal ewSello _loSelloGeneradoAlbabaran;

		protected internal ewSello _loSelloGeneradoTicket;

		/// <summary>
		/// Its visibility is switched by the _Acabado setter whenever this field is not null.
		/// </summary>
		protected internal ewSello _loSelloAcabado;

		public eTipoDocumento _TipoDocumento = (eTipoDocumento)22;

		public eTipoDocumentoGeneral _TipoDocumentoGeneral = (eTipoDocumentoGeneral)3;

		public bool _lComprobarFacturadoAlGenerar = true;

		public string _OldSerie = "";

		public string _OldModelo = "";

		private string Clave = "";

		private ListCamposAdicionalesBase _oListCamposAdicionales;

		private bool _SellosConfigurados;

		private bool _IsSaveDocumento;

		private Dictionary<string, string> _TipoCoste_NombreGrupo = new Dictionary<string, string>();

		public DataTable _dtResumenPorTipoCoste;

		/// <summary>
		/// Backing field for _DatosContado; stays null until the property is first read.
		/// </summary>
		private brinoria.docsven.Docsven.ewDatosContado datoscontado = null;

		private decimal _beneficioTan100;

		private string serie_AGenerar;
		private string cliente_AGenerar;
		private string vendedor_AGenerar;
		private string almacen_AGenerar;
		private string obra_AGenerar;
		private string formapago_AGenerar;
		private DateTime tdFechaAlbaran_AGenerar;

		private decimal? tnCambioFactura_AGenerar;

		private Cliente toClienteNuevo = null;

		public ServiceMateriales _oMateriales = null;

		private int _tipoActualizacionAlbaran;

		private int _precioSegun;

		private bool lObtenidoPrecio;

		private bool _llSoloLecturaDisabled = false;

		protected internal bool _llOptimizaSoloLectura = false;

		protected internal bool? _llSoloLectura = null;

		/// <summary>
		/// Read once per instance from the global variables when the object is built, and converted
		/// to bool.
		/// </summary>
		protected internal bool _llEnvALb = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albenv"));

		/// <summary>
		/// Trimmed company code, read when fields are initialised, so it is ready when the
		/// constructor builds the navigation filter.
		/// </summary>
		internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

		/// <summary>
		/// Converted with ToInt16, so a global value outside the Int16 range throws when the object
		/// is built.
		/// </summary>
		private int _NumeroDeColumnasDeDto = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_vAlbDtos"));

		private string _lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV")).Trim();

		private string lcLetraDestino = "Sr";

		private bool _lBorraCabeceraAlActualizarDocumentoVinculado = true;

		private string _cErrorFacturado = "El documento está facturado, se debe borrar primero la factura.";

		protected List<IProgresoObserver<ProgresoProceso>> _lisObservadores = new List<IProgresoObserver<ProgresoProceso>>();

		/// <summary>
		/// Lazily created on first read through Activator, passing this document and a fixed
		/// argument; the setter can replace it, and a null assignment makes the next read build a
		/// new one.
		/// </summary>
		public brinoria.docsven.Docsven.ewDatosContado _DatosContado
		{
			get
			{
				if (this.datoscontado == null)
				{
					this.datoscontado = (brinoria.docsven.Docsven.ewDatosContado)Activator.CreateInstance(typeof(brinoria.docsven.Docsven.ewDatosContado), new object[] { this, 6 });
				}
				return this.datoscontado;
			}
			set
			{
				this.datoscontado = value;
			}
		}

		/// <summary>
		/// Lazy: when the table is still null, it runs _RecalculoLineas(false) and then returns
		/// whatever the field holds after that call.
		/// </summary>
		private DataTable _ResumenPorTipoCoste
		{
			get
			{
				if (this._dtResumenPorTipoCoste == null)
				{
					this._RecalculoLineas(false);
				}
				return this._dtResumenPorTipoCoste;
			}
		}

		[FieldName("Usuario")]
		[DisplayName("USUARIO")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _Usuario
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Usuario")));
			}
			// Write-once: the value is stored only while the current user is null or empty, and
			// later assignments are ignored without error.
			set
			{
				if (string.IsNullOrEmpty(this._Usuario))
				{
					this._Campo(GetFieldName("_Usuario"), value);
				}
			}
		}

		[FieldName("Empresa")]
		[DisplayName("EMPRESA")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _Empresa
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Empresa")));
			}
			set
			{
				this._Campo(GetFieldName("_Empresa"), value);
			}
		}

		[FieldName("Ejercicio")]
		[DisplayName("EJERCICIO")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _Ejercicio
		{
			// Reads the EJERCICIO entry of _lisCampos directly and returns an empty string when
			// that key is absent. The setter silently does nothing in that case.
			get
			{
				if (this._lisCampos.ContainsKey("EJERCICIO"))
				{
					return Convert.ToString(this._lisCampos["EJERCICIO"]._NewVal);
				}
				return string.Empty;
			}
			set
			{
				if (this._lisCampos.ContainsKey("EJERCICIO"))
				{
					this._lisCampos["EJERCICIO"]._NewVal = value;
				}
			}
		}

		[FieldName("Impreso")]
		[DisplayName("IMPRESO")]
		[System.ComponentModel.DefaultValue(false)]
		public bool _Impreso
		{
			// Returns false when the IMPRESO field is not loaded, instead of failing on the
			// missing key.
			get
			{
				if (!this._lisCampos.ContainsKey("IMPRESO"))
				{
					return false;
				}
				return Convert.ToBoolean(this._lisCampos["IMPRESO"]._NewVal);
			}
			set
			{
				if (this._lisCampos.ContainsKey("IMPRESO"))
				{
					this._lisCampos["IMPRESO"]._NewVal = value;
				}
			}
		}

		[FieldName("Numero")]
		[DisplayName("NUMERO")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _Numero
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Numero")));
			}
			set
			{
				// Key values are assigned before the number is stored. The number is then
				// right-aligned to 10 characters, e.g. "123" becomes seven spaces plus "123"; a
				// value already 10 or more long is kept as is.
				this.AsignarValoresClave();
				value = value.PadLeft(10);
				this._Campo(GetFieldName("_Numero"), value);
			}
		}

		[FieldName("Letra")]
		[DisplayName("LETRA")]
		[ReportProperty("Letra", "", "LETRA:")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _Letra
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Letra")));
			}
			set
			{
				this._Campo(GetFieldName("_Letra"), value);
			}
		}

		public ListCamposAdicionalesBase _ListCamposAdicionales
		{
			get
			{
				if (this._oListCamposAdicionales == null)
				{
					// Built from the type, year, company, letter and number current at first
					// access. Later changes to those fields do not rebuild the list unless the
					// setter assigns a new one.
					this._oListCamposAdicionales = new ListCamposAdicionalesServicio(_TipoServicio, _Ejercicio, _Empresa, _Letra, _Numero);
					this._oListCamposAdicionales._Load();
				}
				return this._oListCamposAdicionales;
			}
			set
			{
				this._oListCamposAdicionales = value;
			}
		}

		[FieldName("Fecha")]
		[DisplayName("FECHA")]
		public DateTime _Fecha
		{
			get
			{
				return Convert.ToDateTime(this._Campo(GetFieldName("_Fecha")));
			}
			set
			{
				// After storing, the forecast date is pulled forward: if it is empty or earlier
				// than the new date it becomes _Fecha. E.g. new date day 10 with forecast day 5
				// gives forecast day 10; a forecast of day 12 is kept.
				this._Campo(GetFieldName("_Fecha"), value);
				if (!this._FechaPrevista.HasValue || this._FechaPrevista < value)
				{
					this._FechaPrevista = this._Fecha;
				}
			}
		}

		/// <summary>
		/// Mapped to the same column as _Fecha. Only the time of day is exposed, and the setter
		/// stores _Fecha's date plus the given time, so set _Fecha first and _Hora afterwards.
		/// </summary>
		[FieldName("Fecha")]
		[DisplayName("FECHA")]
		public TimeSpan _Hora
		{
			get
			{
				return Convert.ToDateTime(this._Campo(GetFieldName("_Hora"))).TimeOfDay;
			}
			set
			{
				this._Campo(GetFieldName("_Hora"), Convert.ToDateTime(this._Fecha.Date + value));
			}
		}

		[FieldName("Cliente")]
		[DisplayName("CLIENTE")]
		public string _Cliente
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Cliente")));
			}
			set
			{
				// Nothing happens when the value equals the current client. Otherwise a client
				// with a non-blank code must pass _Permitir_Cambio_Cliente, which can block the
				// change.
				bool lCambiarCliente = true;
				if (this._Cliente != value)
				{
					Cliente loCliente = new Cliente(value);
					string lcFieldName = GetFieldName("_Cliente");
					if (!string.IsNullOrWhiteSpace(loCliente._Codigo))
					{
						lCambiarCliente = this._Permitir_Cambio_Cliente(lcFieldName, loCliente);
					}
					if (lCambiarCliente)
					{
						if (loCliente != null)
						{
							Dictionary<string, object> ldDirEnvio = new Dictionary<string, object>();

							// When _Direcciones_Envio_Cliente returns false, the client's default
							// address at index 0 is used and its "linea" becomes _Env_cli. This
							// happens before the client column itself is written.
							if (!this._Direcciones_Envio_Cliente(loCliente, ref ldDirEnvio))
							{
								ldDirEnvio = loCliente._Direccion_Predeterminada(0);
								if (ldDirEnvio != null)
								{
									this._Env_cli = Convert.ToInt32(ldDirEnvio["linea"]);
								}
							}
						}
						this._Campo(GetFieldName("_Cliente"), value);
					}
				}
			}
		}

		[FieldName("ENV_CLI")]
		[DisplayName("ENV_CLI")]
		public int _Env_cli
		{
			get
			{
				return Convert.ToInt32(this._Campo(GetFieldName("_Env_cli")));
			}
			set
			{
				this._Campo(GetFieldName("_Env_cli"), value);
			}
		}

		[FieldName("Cod_Pro")]
		[DisplayName("COD_PRO")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _CodigoProblema
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_CodigoProblema")));
			}
			set
			{
				this._Campo(GetFieldName("_CodigoProblema"), value);
			}
		}

		[FieldName("Cod_Soluc")]
		[DisplayName("COD_SOLUC")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _CodigoSolucion
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_CodigoSolucion")));
			}
			set
			{
				this._Campo(GetFieldName("_CodigoSolucion"), value);
			}
		}

		[FieldName("Problema")]
		[DisplayName("PROBLEMA")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _Problema
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Problema")));
			}
			set
			{
				this._Campo(GetFieldName("_Problema"), value);
			}
		}

		[FieldName("Solucion")]
		[DisplayName("SOLUCION")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _Solucion
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Solucion")));
			}
			set
			{
				this._Campo(GetFieldName("_Solucion"), value);
			}
		}

		[FieldName("Tiposerv")]
		[DisplayName("TIPOSERV")]
		public string _TipoServicio
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_TipoServicio")));
			}
			set
			{
				// While the document is loading, only the stored value changes. Otherwise a
				// different non-empty type sets the state to that type's default, and an empty
				// type clears the state; both go through the state setter and its events.
				if (!this._IsLoading)
				{
					if (!string.IsNullOrEmpty(value))
					{
						if (this._TipoServicio != value)
						{
							TipoServicio loTipoServicio = new TipoServicio(value);
							this._EstadoServicio = loTipoServicio._GetEstadoDefecto();
						}
					}
					else
					{
						this._EstadoServicio = "";
					}
				}
				this._Campo(GetFieldName("_TipoServicio"), value);
			}
		}

		[FieldName("Estadoserv")]
		[DisplayName("ESTADOSERV")]
		public string _EstadoServicio
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_EstadoServicio")));
			}
			set
			{
				bool confirmar = true;
				// The comparison is on trimmed values, so "A " and "A" count as equal and raise no
				// events. If a before-handler vetoes, the old state remains and the after event is
				// not raised.
				if (this._EstadoServicio.Trim() != value.Trim())
				{
					if (_EstadoCambiadoBefore != null)
					{
						_EstadoCambiadoBefore(this, value, ref confirmar);
					}

					if (confirmar)
					{
						this._Campo(GetFieldName("_EstadoServicio"), value);
						if (_EstadoCambiadoAfter != null)
						{
							_EstadoCambiadoAfter(this);
						}
					}
				}
			}
		}

		[FieldName("Garantia")]
		[DisplayName("GARANTIA")]
		public string _Garantia
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Garantia")));
			}
			set
			{
				this._Campo(GetFieldName("_Garantia"), value);
			}
		}

		[FieldName("Bultos")]
		[DisplayName("BULTOS")]
		public int _Bultos
		{
			get
			{
				return Convert.ToInt32(this._Campo(GetFieldName("_Bultos")));
			}
			set
			{
				this._Campo(GetFieldName("_Bultos"), value);
			}
		}

		[FieldName("Obra")]
		[DisplayName("OBRA")]
		public string _Obra
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Obra")));
			}
			set
			{
				this._Campo(GetFieldName("_Obra"), value);
			}
		}

		[FieldName("Acabado")]
		[DisplayName("ACABADO")]
		public bool _Acabado
		{
			get
			{
				return Convert.ToBoolean(this._Campo(GetFieldName("_Acabado")));
			}
			set
			{
				// The change flag is taken before storing, so setting true on a job that is
				// already finished does not restamp the end date.
				bool cambia = this._Acabado != value;
				this._Campo(GetFieldName("_Acabado"), value);
				// The finished seal shows only when the job is finished and no delivery note is
				// linked.
				if ((object)this._loSelloAcabado != null)
				{
					((Control)(object)this._loSelloAcabado).Visible = value && string.IsNullOrEmpty(this._Albaran);
				}
				if (value)
				{
					if (cambia)
					{
						this._FechaTerminado = DateTime.Now;
					}
				}
				else
				{
					// Clearing sets both dates to null. The _FechaTerminado setter receives a
					// value without HasValue, so it does not touch the warranty date before it is
					// cleared here.
					this._FechaTerminado = null;
					this._FechaGarantia = null;
				}
			}
		}

		[FieldName("Observa")]
		[DisplayName("OBSERVA")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _Observa
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Observa")));
			}
			set
			{
				this._Campo(GetFieldName("_Observa"), value);
			}
		}

		[FieldName("Tec_In")]
		[DisplayName("TEC_IN")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _TecnicoEntrada
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_TecnicoEntrada")));
			}
			set
			{
				this._Campo(GetFieldName("_TecnicoEntrada"), value);
			}
		}

		[FieldName("Tec_Out")]
		[DisplayName("TEC_OUT")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _TecnicoDestino
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_TecnicoDestino")));
			}
			set
			{
				this._Campo(GetFieldName("_TecnicoDestino"), value);
			}
		}

		[FieldName("Articulo")]
		[DisplayName("ARTICULO")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
		public string _Articulo
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Articulo")));
			}
			set
			{
				this._Campo(GetFieldName("_Articulo"), value);
			}
		}

		[FieldName("Agen_In")]
		[DisplayName("AGEN_IN")]
		public string _AgenciaEntrada
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_AgenciaEntrada")));
			}
			set
			{
				this._Campo(GetFieldName("_AgenciaEntrada"), value);
			}
		}

		[FieldName("Agen_Out")]
		[DisplayName("AGEN_OUT")]
		public string _AgenciaSalida
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_AgenciaSalida")));
			}
			set
			{
				this._Campo(GetFieldName("_AgenciaSalida"), value);
			}
		}

		[FieldName("FECH_PREVI")]
		[DisplayName("FECH_PREVI")]
		public DateTime? _FechaPrevista
		{
			get
			{
				// DBNull, null and DateTime.MinValue are all reported as null, so a MinValue
				// stored by a paired Hora setter reads as no date.
				object value = this._Campo(GetFieldName("_FechaPrevista"));
				if (value != DBNull.Value && value != null)
				{
					if (DateTime.Compare(Convert.ToDateTime(value), DateTime.MinValue) == 0)
					{
						return null;
					}
					return Convert.ToDateTime(value);
				}
				return null;
			}
			set
			{
				this._Campo(GetFieldName("_FechaPrevista"), value);
			}
		}

		[FieldName("FECH_PREVI")]
		[DisplayName("FECH_PREVI")]
		public TimeSpan? _HoraPrevista
		{
			get
			{
				// Mapped to the same column as _FechaPrevista. The setter combines the forecast
				// date with the time; with no forecast date, Convert.ToDateTime of null gives
				// MinValue, so the time lands on that date. A null time makes the sum null, which
				// stores MinValue and then reads back as no date.
				object value = this._Campo(GetFieldName("_HoraPrevista"));
				if (value != DBNull.Value && value != null)
				{
					return Convert.ToDateTime(this._Campo(GetFieldName("_HoraPrevista"))).TimeOfDay;
				}
				return null;
			}
			set
			{
				this._Campo(GetFieldName("_HoraPrevista"), Convert.ToDateTime(Convert.ToDateTime(this._FechaPrevista).Date + value));
			}
		}

		[FieldName("Fech_Garan")]
		[DisplayName("FECH_GARAN")]
		public DateTime? _FechaGarantia
		{
			get
			{
				// Same null and MinValue handling as _FechaPrevista.
				object value = this._Campo(GetFieldName("_FechaGarantia"));
				if (value != DBNull.Value && value != null)
				{
					if (DateTime.Compare(Convert.ToDateTime(value), DateTime.MinValue) == 0)
					{
						return null;
					}
					return Convert.ToDateTime(value);
				}
				return null;
			}
			set
			{
				this._Campo(GetFieldName("_FechaGarantia"), value);
			}
		}

		[FieldName("Fech_Garan")]
		[DisplayName("FECH_GARAN")]
		public TimeSpan? _HoraGarantia
		{
			get
			{
				// Shares the Fech_Garan column; a missing warranty date makes the setter combine
				// the time with MinValue, as in _HoraPrevista.
				object value = this._Campo(GetFieldName("_HoraGarantia"));
				if (value != DBNull.Value && value != null)
				{
					return Convert.ToDateTime(this._Campo(GetFieldName("_HoraGarantia"))).TimeOfDay;
				}
				return null;
			}
			set
			{
				this._Campo(GetFieldName("_HoraGarantia"), Convert.ToDateTime(Convert.ToDateTime(this._FechaGarantia).Date + value));
			}
		}

		[FieldName("Fech_Out")]
		[DisplayName("FECH_OUT ")]
		public DateTime? _FechaSalida
		{
			get
			{
				// Same null and MinValue handling as the other date getters.
				object value = this._Campo(GetFieldName("_FechaSalida"));
				if (value != DBNull.Value && value != null)
				{
					if (DateTime.Compare(Convert.ToDateTime(value), DateTime.MinValue) == 0)
					{
						return null;
					}
					return Convert.ToDateTime(value);
				}
				return null;
			}
			set
			{
				this._Campo(GetFieldName("_FechaSalida"), value);
			}
		}

		[FieldName("Fech_Out")]
		[DisplayName("FECH_OUT ")]
		public TimeSpan? _HoraSalida
		{
			get
			{
				// Shares the Fech_Out column, with the same date-plus-time rebuild as the other
				// Hora properties.
				object value = this._Campo(GetFieldName("_HoraSalida"));
				if (value != DBNull.Value && value != null)
				{
					return Convert.ToDateTime(this._Campo(GetFieldName("_HoraSalida"))).TimeOfDay;
				}
				return null;
			}
			set
			{
				this._Campo(GetFieldName("_HoraSalida"), Convert.ToDateTime(Convert.ToDateTime(this._FechaSalida).Date + value));
			}
		}

        [FieldName("Fech_End")]
        [DisplayName("FECH_END")]
        public DateTime? _FechaTerminado
        {
            get
            {
                object value = this._Campo(GetFieldName("_FechaTerminado"));
                if (value != DBNull.Value && value != null)
                {
                    if (DateTime.Compare(Convert.ToDateTime(value), DateTime.MinValue) == 0)
                    {
                        return null;
                    }
                    return Convert.ToDateTime(value);
                }
                return null;
            }
            set
            {
                // The previous value is read before storing, so the warranty is recomputed only
                // when the end date really changes to a non-null value and a warranty type is set.
                DateTime? loNewDate = value;
                DateTime? valorAnterior = this._FechaTerminado;
                bool fechaTerminadoCambia = valorAnterior != loNewDate;
                this._Campo(GetFieldName("_FechaTerminado"), value);
                if (fechaTerminadoCambia && loNewDate.HasValue && !string.IsNullOrWhiteSpace(this._Garantia))
                {
                    TipoGaran loTipoGarantia = new TipoGaran(this._Garantia);
                    object value2 = this._Campo(GetFieldName("_FechaGarantia"));
                    // If the warranty column holds a null reference, it is updated without asking.
                    // If it holds DBNull or a date, the user is asked before it is overwritten.
                    if (loTipoGarantia != null && ((value2 != DBNull.Value && value2 == null) || _MessageBox("La fecha garantía esta rellena,\n¿Desea actualizarla según fecha fin y tipo garantía?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.Yes))
                    {
                        // Warranty date = end date plus the warranty type's days, e.g. an end on
                        // day 1 with 30 days gives day 31, keeping the end time.
                        this._FechaGarantia = this._FechaTerminado.Value.AddDays(Convert.ToDouble(loTipoGarantia._Dias));
                    }
                }
            }
        }

        [FieldName("Fech_End")]
		[DisplayName("FECH_END")]
		public TimeSpan? _HoraTerminado
		{
			get
			{
				// Shares the Fech_End column and returns only its time of day.
				object value = this._Campo(GetFieldName("_HoraTerminado"));
				if (value != DBNull.Value && value != null)
				{
					return Convert.ToDateTime(this._Campo(GetFieldName("_HoraTerminado"))).TimeOfDay;
				}
				return null;
			}
			set
			{
				// Writes the column directly rather than through the _FechaTerminado setter, so
				// changing only the time does not trigger the warranty recalculation.
				this._Campo(GetFieldName("_HoraTerminado"), Convert.ToDateTime(Convert.ToDateTime(this._FechaTerminado).Date + value));
			}
		}

		[FieldName("Ruta")]
		[DisplayName("RUTA")]
		public string _Ruta
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_Ruta")));
			}
			set
			{
				this._Campo(GetFieldName("_Ruta"), value);
			}
		}

		[FieldName("SAT")]
		[DisplayName("SAT")]
		public string _SAT
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_SAT")));
			}
			set
			{
				this._Campo(GetFieldName("_SAT"), value);
			}
		}

		[FieldName("Alb_Ejer")]
		[DisplayName("ALB_EJER")]
		public string _AlbaranEjercicio
		{
			get
			{
				// The delivery-note fields are read by _Acabado to decide whether the finished
				// seal is visible.
				return Convert.ToString(this._Campo(GetFieldName("_AlbaranEjercicio")));
			}
			set
			{
				this._Campo(GetFieldName("_AlbaranEjercicio"), value);
			}
		}

		[FieldName("Alb_Let")]
		[DisplayName("ALB_LET")]
		public string _AlbaranLetra
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_AlbaranLetra")));
			}
			set
			{
				this._Campo(GetFieldName("_AlbaranLetra"), value);
			}
		}

		[FieldName("Albaran")]
		[DisplayName("ALBARAN")]
		public string _Albaran
		{
			get
			{
				// While this is non-empty, the finished seal stays hidden even on a finished job.
				return Convert.ToString(this._Campo(GetFieldName("_Albaran")));
			}
			set
			{
				this._Campo(GetFieldName("_Albaran"), value);
			}
		}

		[FieldName("Ptoletra")]
		[DisplayName("PRESUVENLETRA")]
		public string _PresuvenLetra
		{
			get
			{
				return Convert.ToString(this._Campo(GetFieldName("_PresuvenLetra")));
			}
			set
			{
				this._Campo(GetFieldName("_PresuvenLetra"), value);
			}
		}

		public Services()
		{
			// Navigation is limited to the current company, with the code quoted by DB.SQLString.
			// Field initialisers have already run, so _lcEmpresa is set here.
			base.Navegacion._Condicion = "EMPRESA=" + DB.SQLString(_lcEmpresa);
			// Every new document starts with the default letter; the letter is also part of the
			// key used by _ListCamposAdicionales.
			this._Letra = this._LetraPorDefecto();
		}
	}
}
