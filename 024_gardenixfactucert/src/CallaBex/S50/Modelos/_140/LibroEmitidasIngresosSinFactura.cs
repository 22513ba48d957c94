/*
 * Builds, validates and reports the model 140 book of income without invoice, working from EOS
 * records of type 1 that have no invoice number. _AddEOS passes the model's EOS table through
 * ChangeData, which fills NIF, country and name columns from the client rows that the _Maestros
 * query returns. _DatosLoad filters the loaded records, and _PrepareData gives each one a
 * two-character concept key, a line number from _GetContador and an invoice key. Line numbers are
 * unique per date, concept key and epigraph: LINEOS holds the numbers already sent, read by
 * _GetLinEOS and written by _DatosActualizarEstado once a send is correct. Rows that share a
 * positive accounting entry number are selected, rejected and cleared together.
 */
using Newtonsoft.Json;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.ComModel._140.Invoice;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using CallaBex.S50.Modelos.enumerados;
using gardenix.factucert;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using brinoria.contabilidad;
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using Unity;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using brinoria.usuario;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;


namespace CallaBex.S50.Modelos._140
{
	//Libro Emitidas Ingresos Sin Factura
	public class LibroEmitidasIngresosSinFactura : LibroFactucertBase
	{
		/// <summary>
		/// Assigned only by the constructor that receives a model; _GetLinEOS reads its _Modelo to
		/// restrict the line counters to this model.
		/// </summary>
		private ModeloFiscalLibrosFactucertBase _oModeloFiscalCert;
		/// <summary>
		/// Backing field for _oLibroFactuCert; _DescargarDatos sets it to null so that the next
		/// header build creates a fresh helper.
		/// </summary>
		private LibroFactucertBase loLibroFactuCert;

		/// <summary>
		/// Lazily created helper book wrapped around this instance, with its state table set to
		/// ESTEOS; the registration header and XML builders take their _ToXML and _TipoOperacion
		/// from it.
		/// </summary>
		protected LibroFactucertBase _oLibroFactuCert
		{
			get
			{
				if (loLibroFactuCert == null)
				{
					loLibroFactuCert = new LibroFactucertBase(this) { _TablaEstado = "ESTEOS" };
				}
				return loLibroFactuCert;
			}
		}



		/// <summary>
		/// Cache for _Maestros, where null means "query again"; _DatosLoad clears it so each load
		/// reads current master data.
		/// </summary>
		private DataTable _oDtMaestros;

		//Cuando se carga el libro con todos los registros Y se cambia el filtro, no cambia el cif al no volver a entrar en el DataLoad para establecerlo de nuevo
		private string _cEnlaceCif;
		/// <summary>
		/// Backing field for _dicTipoIngreso; it stays null until the first lookup.
		/// </summary>
		private Dictionary<string, TipoIngreso> _odicTipoIngreso;

		/// <summary>
		/// The first access builds the map from two-digit account prefixes to TipoIngreso through
		/// CargarDiccionario, and later accesses reuse it.
		/// </summary>
		private Dictionary<string, TipoIngreso> _dicTipoIngreso
		{
			get
			{
				if(_odicTipoIngreso == null)
				{
					CargarDiccionario();
				}
				return _odicTipoIngreso;
			}
		}
		/// <summary>
		/// One row per accounting line of any entry that has an EOS record of TIPO 1, restricted to
		/// accounts whose first three characters are a NIVEL3 code flagged as client (for example,
		/// account 4300001 matches code 430) and that exist in CLIENTES. ID_FISCAL defaults to 0
		/// and the country letter to ES when no match is found. Rows are limited to the current
		/// company, and ChangeData looks them up by NUMERO.
		/// </summary>
		private DataTable _Maestros
		{
			get
			{
				if (_oDtMaestros == null)
				{
					_oDtMaestros = new DataTable();
					DB.SQLExec(@"
                            SELECT a.NUMERO, a.CUENTA, p.CIF, ISNULL(mo.ID_FISCAL, 0 ) as ID_FISCAL, ISNULL(pa.LETRA, 'ES') as LETRA_PAIS, 
                            p.NOMBRE, p.NOMBRE2 FROM "+DB.SQLDatabase("GESTION", "ASIENTOS") + @"  a 
                            INNER JOIN(SELECT DISTINCT NUMERO FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + @" a 
                            INNER JOIN " + DB.SQLDatabase("GESTION", "EOS") + @" e ON a.asi = e.asi AND e.TIPO = 1) m ON a.NUMERO = m.NUMERO 
                            INNER JOIN(SELECT CODIGO, CLIENTE, PROVEEDOR FROM " + DB.SQLDatabase("GESTION", "NIVEL3") + @" WHERE CLIENTE = 1 ) ni ON SUBSTRING(a.CUENTA, 1, 3) = ni.CODIGO 
                            INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + @" p ON a.CUENTA = p.CODIGO 
                            LEFT JOIN " + DB.SQLDatabase("GESTION", "MODIDFIS") + @" mo ON a.CUENTA = mo.CUENTA 
                            LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + @" pa ON pa.CODIGO = p.PAIS 
                            WHERE a.EMPRESA = "+ DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))), ref _oDtMaestros);
				}
				return _oDtMaestros;
			}
		}

		/// <summary>
		/// Both constructors store the company CIF in model NIF format; it is used as the fallback
		/// NIF and as the marker for "no payer".
		/// </summary>
		public LibroEmitidasIngresosSinFactura() : base()
		{
			_cEnlaceCif = FUNCTIONS._FormatoStringModelosNIF(EW_GLOBAL._Empresa._CifTC.Trim());
		}

		public LibroEmitidasIngresosSinFactura(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros)
		{
			_cEnlaceCif = FUNCTIONS._FormatoStringModelosNIF(EW_GLOBAL._Empresa._CifTC.Trim());
            _oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros;
        }

        /// <summary>
        /// Registers HISEOS as the history table; _GetHistorial queries only the first registered
        /// entry.
        /// </summary>
        protected override void _DefinicionTablasHistorial()
		{
			_AddTablaHistorial(new LibroTabla { _BD = "FACTUCERT", _Tabla = "HISEOS"});
		}

		/// <summary>
		/// The state table is set after the base configuration, so ESTEOS replaces whatever the
		/// base assigned.
		/// </summary>
		protected override void _ConfiguracionLibro()
		{
			base._ConfiguracionLibro();
            _TablaEstado = "ESTEOS";
		}

		protected override void _DefinicionLiteralesLibro()
		{
			base._DefinicionLiteralesLibro();
			_Titulo = " Ingresos sin factura";
			_Capitulo = "Capítulo de ingresos sin factura";
			_Subcapitulo = "Ingresos sin factura";
		}

		/// <summary>
		/// The EOS table is changed in place by ChangeData and then added; a null or empty table
		/// adds nothing.
		/// </summary>
		protected override void _AddEOS()
		{
			if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEOS != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEOS.Rows.Count > 0)
			{
				_AddLista(InformacionModelos.EOS, ChangeData(((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEOS));
			}
		}

		/// <summary>
		/// A row whose _SIIEstado is 0 takes the IAE epigraph from the configuration, and any other
		/// state reads the stored epigrafe column. The cast requires the row to be a
		/// DatosIVAFactucert.
		/// </summary>
		protected override void _AsignarValores(DatosIVABase toFila, DataRow tdrFila)
		{
			base._AsignarValores(toFila, tdrFila);
			if(toFila._SIIEstado == 0)
			{
				((DatosIVAFactucert)toFila)._Epigrafe = Convert.ToString(FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._IAE);
			}
			else
			{
				((DatosIVAFactucert)toFila)._Epigrafe = Convert.ToString(tdrFila["epigrafe"]);
			}
		}
	
		/// <summary>
		/// The income type column comes from this class's ColumnaTipoIngreso rather than from a
		/// base helper.
		/// </summary>
		protected override void _DefinicionColumnasLibro()
		{
			_ColumnaSeleccion();
			_ColumnaEstado();
			_ColumnaTipoEnvio();
			_ColumnaEstadoAEAT();
			_ColumnaIncidencia();
			_ColumnaProximoEnvio();
			_ColumnaFechaOperacion();
			_ColumnaEpigrafe();
            ColumnaTipoIngreso();
            _ColumnaDescripcionCuentaEOS();
            _ColumnaNumeroAsiento();
			_ColumnaImporte();
        }

        protected override void _DescripcionesFila()
		{
            _DescripcionRechazadasFueraPlazo();
            _DescripcionAceptadasConErrores();
			_DescripcionAceptadas();
        }

		protected override void _DefinicionBotones()
		{
            _BotonAsiento();
        }

		/// <summary>
		/// Merges active and cancelled EOS records, keeping only type 1 with a blank invoice that
		/// pass the current filter. The counter table is read once so that _GetContador can reserve
		/// numbers across all rows. Rows are prepared before sorting because the sort uses
		/// _Concepto and _Linea, which _PrepareData sets. Always returns true, even when nothing
		/// was loaded.
		/// </summary>
		protected override bool _DatosLoad()
		{
			DataTable loDt = new DataTable();
			List<IDatosIVA> loLstEOS = new List<IDatosIVA>();
			// Forces ChangeData to query the client master data again on its next lookup.
			_oDtMaestros = null;

            if (_EOS != null && _EOS.Count() > 0)
			{
                loLstEOS = _EOS.Where(iva => iva._Tipo == 1 && string.IsNullOrWhiteSpace(iva._Factura) && _FiltrarRegistros(iva)).ToList();
            }

            if (_BajasEOS != null && _BajasEOS.Count() > 0)
            {
                loLstEOS.AddRange(_BajasEOS.Where(iva => iva._Tipo == 1 && string.IsNullOrWhiteSpace(iva._Factura) && _FiltrarRegistros(iva)).ToList());
            }

            if( loLstEOS != null && loLstEOS.Count() > 0)
			{
				loDt = _GetLinEOS();

				loLstEOS.ForEach(x => { _PrepareData(x, loDt); });

                loLstEOS = loLstEOS.OrderBy(e => e._FechaOperacion).ThenBy(e => e._Asiento).ThenBy(e => ((DatosIVAFactucert)e)._Concepto).ThenBy(e => ((DatosIVAFactucert)e)._Linea).ToList();
                loLstEOS.ForEach(iva => { _Filas.Add(iva); });
			}

            FUNCTIONS._DisposeDatatable(loDt);
            loLstEOS.Clear();
			loLstEOS = null;

			return true;
		}

		/// <summary>
		/// Returns the line numbers already recorded for the current fiscal year, company and model
		/// with TIPO 1. CUENTAIG holds the two-character concept key and MODIAE the epigraph, which
		/// are the keys _GetContador matches on.
		/// </summary>
		private DataTable _GetLinEOS()
		{
			DataTable loLinEOS = new DataTable();

			DB.SQLExec(@"SELECT MODIAE, FECHA, CUENTAIG, LINEA FROM " + DB.SQLDatabase("FACTUCERT", "LINEOS") + @" WHERE EJERCICIO = " + DB.SQLString(DB.Ejercicio_EW) +
                " AND EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                " AND MODELO = " + DB.SQLString(_oModeloFiscalCert._Modelo) + " AND " +
                "TIPO = 1 ORDER BY MODIAE, FECHA, CUENTAIG ", ref loLinEOS);

			return loLinEOS;
		}

		protected override bool _DatosSave(IDatosIVA tcDatos, ref StringBuilder tcSave)
		{
            return base._DatosSave(tcDatos, ref tcSave);
		}

		/// <summary>
		/// After the base update, a correct send records each matching row's line number in LINEOS
		/// so that later counters skip it. CUENTAIG receives _CuentaEOS, which _PrepareData has
		/// already replaced with the concept key, and CUENTA receives the original account kept in
		/// _Codigo. IF NOT EXISTS on ID keeps a repeated confirmation from inserting a second row.
		/// </summary>
		protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
		{
			base._DatosActualizarEstado(toResp, ref tcEstado);
			if (toResp._Envio == TipoEnvioModelos.EnvioCorrecto)
			{
				foreach (DatosIVAFactucert loDatos in _FilaIdentificadorFactura(toResp, true))
				{
					tcEstado.Append("IF NOT EXISTS(SELECT * FROM " + DB.SQLDatabase("FACTUCERT", "LINEOS") + @"
                                       WHERE ID = " + DB.SQLString(loDatos._IdentificacionFactura) + @")
                                       INSERT INTO " + DB.SQLDatabase("FACTUCERT", "LINEOS") + @" 
                                        (
                                            ID,
                                            EMPRESA,
                                            EJERCICIO,
                                            MODELO,
                                            FECHA,
                                            CUENTAIG,
                                            CUENTA,
                                            MODIAE,
                                            LINEA,
                                            TIPO 
                                        )  
                                        VALUES 
                                        (
                                            " + DB.SQLString(loDatos._IdentificacionFactura) + @",
                                            " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @",
                                            " + DB.SQLString(loDatos._Ejercicio) + @",
                                            " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @",
                                            " + DB.SQLString(loDatos._FechaAsiento) + @",
                                            " + DB.SQLString(loDatos._CuentaEOS) + @",
                                            " + DB.SQLString(loDatos._Codigo) + @",
                                            " + DB.SQLString(loDatos._Epigrafe) + @",
                                            " + DB.SQLString(loDatos._Linea) + @",
                                            1
                                        );");
				}
			}
		}

		/// <summary>
		/// Writes one history row for the first row that matches the response; nothing is written
		/// when no row matches, and the base method is not called. LINEA is computed in SQL as the
		/// highest existing line plus one for the same company, entry date, epigraph, account and
		/// EOS line (existing 1 and 2 gives 3; none gives 1 through coalesce). FACTURA and EOSASI
		/// are stored empty.
		/// </summary>
		protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
		{
            string cSubselect = string.Empty;

            DatosIVAFactucert loHistEOS = (DatosIVAFactucert)_FilaIdentificadorFactura(toResp, true).FirstOrDefault();
			if (loHistEOS != null)
			{
				cSubselect=@"
                            (SELECT coalesce(MAX(linea), 0) + 1 as linea FROM " + DB.SQLDatabase("FACTUCERT", "HISEOS") + @" 
                            WHERE EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" 
                                  AND FECHASI = " + DB.SQLString(loHistEOS._FechaAsiento) + @"  
                                  AND MODIAE = " + DB.SQLString(loHistEOS._Epigrafe) + @"
                                  AND CUENTA = " + DB.SQLString(loHistEOS._Codigo) + @"
                                  AND EOSLIN = " + DB.SQLString(loHistEOS._Linea) + @"
                                  AND EOSTIPO = 1 )";

				tcEstado.Append("                    \r\n                        INSERT INTO " + DB.SQLDatabase("FACTUCERT", "HISEOS") + @"
                        (  
                            MODELO, EMPRESA, EJERCICIO, FECHA, FACTURA, CUENTA, EOSLIN, FECHASI,
                            EOSASI, LINEA, MODTIPENV, MODESTADO, MOTIVO, MODIAE, GUID_ID, EOSTIPO,
                            USUARIO, XMLRESP
                        )  
                        VALUES
                        (
                            " + DB.SQLString(_ModeloFiscalLibros._Modelo) + @", " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @",
                            " + DB.SQLString(loHistEOS._Ejercicio) + @", " + DB.SQLString(DateTime.Now) + @", '',
                            " + DB.SQLString(loHistEOS._Codigo) + @", " + DB.SQLString(loHistEOS._Linea) + @", " + DB.SQLString(loHistEOS._FechaAsiento) + @",
                            '', " + cSubselect + @",
                            " + DB.SQLString(Convert.ToInt32(toResp._Envio)) + @", " + DB.SQLString(Convert.ToInt32(toResp._Estado)) + @",
                            " + DB.SQLString(toResp._Error._Descripcion) + @",   " + DB.SQLString(loHistEOS._Epigrafe) + @",
                            " + DB.SQLString(loHistEOS._Guid_Hist) + @",  1, 
                            " + DB.SQLString(Usuario._This._Nombre) + @",
                            " + DB.SQLString(toResp._Fichero) + @"
                         );");
			}
		}

		/// <summary>
		/// Clears the state of the response's own row first, then of every other row in the same
		/// accounting entry. It does this by rewriting toResp's identifier and invoice and calling
		/// the base again, so toResp is left holding the last sibling's values.
		/// </summary>
		protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
		{
			base._DatosBorrarEstado(toResp, ref tcEstado);
			foreach (ILibroFila loLibroFila in _FilaIdentificadorFactura(toResp, true))
			{
                foreach (ILibroFila loLibro in _GetFilasByAsiento(loLibroFila).Where(f => f._IdentificacionFactura != loLibroFila._IdentificacionFactura).ToList())
                {
                    toResp._IdentificacionFactura = loLibro._IdentificacionFactura;
                    toResp._Factura = loLibro._Factura;
                    base._DatosBorrarEstado(toResp, ref tcEstado);
                }
			}
		}

		#region XML Aeat

        /// <summary>
        /// The results of the licence and cancellation checks come first. Counters are recalculated
        /// before the line check because _RecalcularContadores can change _Linea. Any selected row
        /// whose line ends above 99 (for example, 100) gets an error response, and its whole entry
        /// is deselected.
        /// </summary>
        public override List<IRespuestaFactura> _ValidarXML()
		{
			List<DatosIVAFactucert> loLibroFilas;
            List<IRespuestaFactura> lstRespuesta = new List<IRespuestaFactura>();
            List<IRespuestaFactura> lstRespuestaBajas = new List<IRespuestaFactura>();

            lstRespuesta = _ValidarLicencia(this);
            lstRespuestaBajas = _ValidarEnvioBaja();

            if (lstRespuestaBajas.Count > 0)
            {
                lstRespuesta.AddRange(lstRespuestaBajas);
            }

            _RecalcularContadores();
            loLibroFilas = _Filas.Where(f => f._Seleccion && ((DatosIVAFactucert)f)._Linea > 99).Select(f => (DatosIVAFactucert)f).ToList();
            lstRespuesta.AddRange(_CreateRespuestas(loLibroFilas, "Se ha superado el número máximo de ingresos (excede el permitido de línea) en envíos a la Administración. Póngase en contacto con la Diputación"));

            return lstRespuesta;
        }

        /// <summary>
        /// Builds one error response per row, carrying the operation date, the invoice key and the
        /// company CIF as the account. All rows of the same entry are unselected; a row with no
        /// positive entry number is left as it is.
        /// </summary>
        private IEnumerable<IRespuestaFactura> _CreateRespuestas(List<DatosIVAFactucert> loFilas, string tcError)
        {
            List<IRespuestaFactura> loResp = new List<IRespuestaFactura>();
            foreach (DatosIVAFactucert loFila in loFilas)
            {
                RespuestaFacturaBase loRF = new RespuestaFacturaBase
                {
                    _Libro = this,
                    _FechaExpedicion = Convert.ToDateTime(loFila._FechaOperacion),
                    _Factura = loFila._Factura,
                    _Cuenta = _cEnlaceCif,
                };
                loRF._Error._Descripcion = tcError;
                _GetFilasByAsiento(loFila).ForEach(f => { f._Seleccion = false; });

                loResp.Add(loRF);
            }

            return loResp;
        }

		#endregion

        #region Metodos privados

		/// <summary>
		/// Splits each enum member's DefaultValue on commas and trims the parts, giving the keys
		/// "", 74, 76, 73, 77 and 79. Dictionary.Add throws if two members share a prefix.
		/// </summary>
		private void CargarDiccionario()
		{
			_odicTipoIngreso = new Dictionary<string, TipoIngreso>();

            foreach (TipoIngreso enumValue in Enum.GetValues(typeof(TipoIngreso)))
            {
                string[] values = GetEnumDefaultValue(enumValue).Split(',');
                foreach (string value in values)
                {
                    _odicTipoIngreso.Add(value.Trim(), enumValue);
                }
            }

        }

        /// <summary>
        /// Falls back to the member name when no Description attribute is present.
        /// </summary>
        private string GetEnumDescription(TipoIngreso value)
        {
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        /// <summary>
        /// Returns the whole attribute text, so Ingresos_extraordinarios_otros yields "73, 77, 79",
        /// and it falls back to the member name when the attribute is missing.
        /// </summary>
        private string GetEnumDefaultValue(TipoIngreso value)
        {
            DefaultValueAttribute[] attributes = (DefaultValueAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DefaultValueAttribute), false);
            return attributes.Length > 0 ? Convert.ToString(attributes[0].Value) : value.ToString();
        }
       

        /// <summary>
        /// Looks up the first two characters of the code: 7600012 gives 76 and
        /// Ingresos_financieros, and 7700005 gives 77 and Ingresos_extraordinarios_otros. A null,
        /// blank or one-character code becomes "", and any unknown prefix such as 70 also ends in
        /// Percepciones_incapacidad_temporal.
        /// </summary>
        private TipoIngreso ObtenerConceptoEnum(string tcCodigo)
		{
			TipoIngreso loConcepto = TipoIngreso.Percepciones_incapacidad_temporal;
			tcCodigo = !string.IsNullOrWhiteSpace(tcCodigo) && tcCodigo.Length > 1 ? tcCodigo.Substring(0, 2) : string.Empty;
			
            if (!_dicTipoIngreso.TryGetValue(tcCodigo, out loConcepto))
			{
				loConcepto = TipoIngreso.Percepciones_incapacidad_temporal;
			}

			return loConcepto;
		}

		/// <summary>
		/// The conversion is by underlying integer, so the member with value 2 becomes whatever
		/// member of the target enum has value 2.
		/// </summary>
		private CallaBex.Batuz.Interfaces.Entities.TipoIngresoEnum ObtenerTipoIngreso(string tcCodigo)
		{
			TipoIngreso loConcepto = ObtenerConceptoEnum(tcCodigo);
			return (CallaBex.Batuz.Interfaces.Entities.TipoIngresoEnum)loConcepto;
		}

		/// <summary>
		/// Returns a 1-based number: Percepciones gives 1 and Subvenciones gives 2. It is the first
		/// part of the invoice key.
		/// </summary>
		public int ObtenerTipoIngresoXML(string tcCodigo)
		{
			TipoIngreso loConcepto = ObtenerConceptoEnum(tcCodigo);
			return (int)loConcepto+1;
		}

		/// <summary>
		/// Adds any missing target columns and then rewrites every row in place, returning the same
		/// table. The row overload also requires the baseimpde, lineaeos, eos_claveidbie, asiento,
		/// linea and claveidbie_partinve columns to exist already.
		/// </summary>
		private DataTable ChangeData(DataTable toDatosEOS)
		{
			if(!toDatosEOS.Columns.Contains("bimpo"))
			{
				toDatosEOS.Columns.Add("bimpo", typeof(decimal));
			}

            if (!toDatosEOS.Columns.Contains("letra_pais"))
            {
                toDatosEOS.Columns.Add("letra_pais", typeof(string));
            }

            if (!toDatosEOS.Columns.Contains("cif"))
			{
				toDatosEOS.Columns.Add("cif", typeof(string));
			}

			if (!toDatosEOS.Columns.Contains("idfiscal"))
			{
				toDatosEOS.Columns.Add("idfiscal", typeof(int));
			}

			if (!toDatosEOS.Columns.Contains("nombre"))
			{
				toDatosEOS.Columns.Add("nombre", typeof(string));
			}

			if (!toDatosEOS.Columns.Contains("nombre2"))
			{
				toDatosEOS.Columns.Add("nombre2", typeof(string));
			}

			toDatosEOS.AsEnumerable().ToList().ForEach(f => { ChangeData(f); });

			return toDatosEOS;
		}
		/// <summary>
		/// Copies the base and the EOS line into the book's columns. It then takes the first master
		/// row whose NUMERO equals the row's entry, so with several client lines in one entry the
		/// first one wins. Without a match, only cif is set, to the company CIF.
		/// </summary>
		private void ChangeData(DataRow toRow)
		{
			toRow["bimpo"] = toRow["baseimpde"];
			toRow["linea"] = toRow["lineaeos"];
			toRow["claveidbie_partinve"] = Convert.ToString(toRow["eos_claveidbie"]).Trim();

			DataRow loDrMaestro = _Maestros.AsEnumerable().Where(loRow => Convert.ToInt32(loRow["NUMERO"]) == Convert.ToInt32(toRow["asiento"])).FirstOrDefault();
			if (loDrMaestro != null)
			{
				toRow["letra_pais"] = loDrMaestro["letra_pais"];
				toRow["cif"] = FUNCTIONS._FormatoStringModelosNIF(Convert.ToString(loDrMaestro["cif"]));
				toRow["idfiscal"] = loDrMaestro["id_fiscal"];
				toRow["nombre"] = loDrMaestro["nombre"];
				toRow["nombre2"] = loDrMaestro["nombre2"];
			}
			else
			{
				toRow["cif"] = _cEnlaceCif;
			}
		}

        /// <summary>
        /// Non-DatosIVAFactucert rows are left untouched. The original account is moved to _Codigo
        /// before _CuentaEOS is overwritten with the concept key. For example, account 7730001 maps
        /// to the extraordinary type, whose default text "73, 77, 79" truncates to key 73, so
        /// prefixes 73, 77 and 79 share one counter. _Orden keeps the loaded line (0 when never
        /// sent) so that _RecalcularContadores can restore it. The line must be assigned before
        /// ClaveFactura runs.
        /// </summary>
        private void _PrepareData(ILibroFila toFila, DataTable toContLinea)
		{
            if (toFila is DatosIVAFactucert)
            {
                string lcCodigofinal;
                DatosIVAFactucert loRow = (DatosIVAFactucert)toFila;

                loRow._Codigo = loRow._CuentaEOS;

                lcCodigofinal = GetEnumDefaultValue(ObtenerConceptoEnum(loRow._Codigo));
                lcCodigofinal = lcCodigofinal.Trim().Length > 2 ? lcCodigofinal.Trim().Substring(0, 2) : lcCodigofinal.Trim();

                loRow._Orden = loRow._Linea;
                if (loRow._Linea == 0)
                {
                    loRow._Linea = _GetContador(toContLinea, Convert.ToDateTime(toFila._FechaAsiento), lcCodigofinal, loRow._Epigrafe);
                }

                loRow._Concepto = GetEnumDescription(ObtenerConceptoEnum(toFila._Codigo));
                loRow._Factura = ClaveFactura(loRow);
                loRow._CuentaEOS = lcCodigofinal;
                loRow._TipoIngreso = GetEnumDescription(ObtenerConceptoEnum(toFila._Codigo));
            }
		}

        private string ClaveFactura(DatosIVAFactucert toFila)
		{
            return string.Format("{0}.{1}.{2}.{3}", ObtenerTipoIngresoXML(toFila._Codigo),  _ToXML._Fecha(Convert.ToDateTime(toFila._FechaAsiento)), toFila._Epigrafe, toFila._Linea);
		}

		private void _RecalcularContadores()
		{
			_Filas.Where(f => f._Seleccion).ToList().ForEach(f => { ((DatosIVAFactucert)f)._Linea = f._Orden; });

			List<DatosIVAFactucert> loLibroFilas = _Filas.Where(f => ((DatosIVAFactucert)f)._Linea == 0).Select(f => (DatosIVAFactucert)f).ToList();
			if (loLibroFilas.Count > 0)
			{
				DataTable loContLinea = _GetLinEOS();

				foreach (DatosIVAFactucert loRow in loLibroFilas)
				{
					loRow._Linea = _GetContador(loContLinea, Convert.ToDateTime(loRow._FechaAsiento), loRow._CuentaEOS, loRow._Epigrafe);
					loRow._Factura = ClaveFactura(loRow);
				}
			}
		}

		private int _GetContador(DataTable toContLinea, DateTime toDate, string tcKeyConcepto, string tcEpigrafe)
		{
			int lnCont = 1;
			DataRow loDrRow = null;
			while (loDrRow == null)
			{
				if (toContLinea.AsEnumerable().Where(loRow => Convert.ToDateTime(loRow["FECHA"]) == toDate && 
								Convert.ToString(loRow["CUENTAIG"]).Trim() == tcKeyConcepto &&
								Convert.ToString(loRow["MODIAE"]).Trim() == tcEpigrafe &&
								Convert.ToInt32(loRow["LINEA"]) == lnCont).FirstOrDefault() == null)
				{
					loDrRow = toContLinea.NewRow();
					loDrRow["FECHA"] = toDate;
					loDrRow["CUENTAIG"] = tcKeyConcepto;
                    loDrRow["MODIAE"] = tcEpigrafe;
					loDrRow["LINEA"] = lnCont;
					toContLinea.Rows.Add(loDrRow);
				}
				else
				{
					lnCont++;
				}
			}

			return lnCont;
		}

        /// <summary>
        /// The result includes the given row itself; a null row or an entry number of 0 or less
        /// gives an empty list, so such rows are never grouped.
        /// </summary>
        private List<ILibroFila> _GetFilasByAsiento(ILibroFila toLibroFila)
        {
            if(toLibroFila == null || toLibroFila._Asiento <= 0)
            {
                return new List<ILibroFila>();
            }
            return _Filas.AsEnumerable().Where(f => f._Asiento == toLibroFila._Asiento).ToList();
        }

        /// <summary>
        /// Read-only column bound to TipoIngreso, which _PrepareData fills with the enum
        /// description.
        /// </summary>
        protected void ColumnaTipoIngreso()
        {
			ILibroColumnaDef loColumna = new LibroColumnaDefBase()
			{
                _Titulo = "Tipo Ingreso",
                _Tipo = TipoColumnaModelos.ModeloAgenciaTributaria,
                _Propiedad = CamposModelos.TipoIngreso,   
                _Readonly = true
			};
			_AddColumna(loColumna);
        }

        /// <summary>
        /// Only a change to the selection column is handled, and it is copied to every row of the
        /// same entry; the base method is not called.
        /// </summary>
        public override void _OnCellValueChangedCopiarValores(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
        {
			if(toColumn._Propiedad == CamposModelos.Seleccion)
			{
				_GetFilasByAsiento(toLibroFila).ForEach(f => { f._Seleccion = toLibroFila._Seleccion; });
			}
        }
		#endregion

		#region XML Aeat 140

		/// <summary>
		/// Header for registrations with chapter Item1 and subchapter IngresosSinFactura, built
		/// through the lazily created helper book.
		/// </summary>
		protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
		{
			Ingresos_SinfacturaCom loRespuesta = new Ingresos_SinfacturaCom();
			OperacionEnum loTipOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

			loRespuesta.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item1, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.IngresosSinFactura, loTipOperacion, tnEjercicio);
			return loRespuesta;
		}

		/// <summary>
		/// Adds one entry per row when the target has the expected interface; rows that are not
		/// DatosIVAFactucert pass null to AddIngresos. Afterwards every row in _Filas, not only
		/// toFilas, has its NIF set to the company CIF, which _CreaIngresosSinFactura reads as "no
		/// payer". Returns true in every case.
		/// </summary>
		protected override bool _DatosXMLFilasAltas(ref object toDatosIngresos, List<ILibroFila> toFilas)
		{
			CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom loIngresos = null;

			if (toDatosIngresos is CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom)
			{
				loIngresos = (CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom)toDatosIngresos;
				toFilas.ForEach(f => { loIngresos.AddIngresos(_CreaIngresosSinFactura(f as DatosIVAFactucert)); });
			}

			_Filas.ToList().ForEach(f => { f._NIF = _cEnlaceCif; });
			return true;
		}

		/// <summary>
		/// Returns null for a null row. The description is trimmed and cut to 40 characters, and
		/// the amount is formatted with 2 decimals and the cash criterion set to yes. A payer is
		/// added only when the NIF is non-blank and differs from the company CIF: a NIF type is
		/// sent as a normalized NIF, and any other type as a foreign ID with a country code and a
		/// document type.
		/// </summary>
		private CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom _CreaIngresosSinFactura(DatosIVAFactucert toFila)
		{
			CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IIngresoSinFacturaCom loRespuesta = null;

			if (toFila != null)
			{
				loRespuesta = new IngresoSinFacturaCom();

				loRespuesta.TipoIngreso = ObtenerTipoIngreso(toFila._Codigo);
				loRespuesta.DescripcionIngreso = toFila._DescripcionCuentaEOS.Trim().Length > 40 ? toFila._DescripcionCuentaEOS.Trim().Substring(0, 40) : toFila._DescripcionCuentaEOS.Trim();
				loRespuesta.FechaOperacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toFila._FechaAsiento));

				CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDetalleRentaIngresosSinFacturaCom loDetalleRenta = new DetalleRentaIngresosSinFacturaCom();
				loDetalleRenta.Epigrafe = toFila._Epigrafe;
				loDetalleRenta.Linea = toFila._Linea;
				loDetalleRenta.ImporteIngresoIRPF = _oLibroFactuCert._ToXML._Importe(toFila._Importe, 2);
				loDetalleRenta.CriterioCobrosYPagos = SiNoEnum.Si;
				loDetalleRenta.CriterioCobrosYPagosSpecified = true;
				loRespuesta.Renta = loDetalleRenta;

				if (!string.IsNullOrEmpty(toFila._NIF.Trim()) && toFila._NIF != _cEnlaceCif)
				{
					DocumentoPersonaCom loDocumentoPersonaCom = new DocumentoPersonaCom();
					loDocumentoPersonaCom.ApellidosNombreRazonSocial = toFila._NombreRazonSocial;

					switch (toFila._TipoIdentificacion)
					{
						case TipoIdentificacionFiscal.NIF:
							loDocumentoPersonaCom.Item_NIF = FUNCTIONS.NormalizarCaracteresNif(toFila._NIF);
							break;

						default:
							loDocumentoPersonaCom.Item_IDOtro = new IDOtroCom()
							{
                                CodigoPais = _Country(toFila._LetraPais),
                                CodigoPaisSpecified = true,
								IDType = _TipoDocumentoIdentificativo(Convert.ToInt32(toFila._TipoIdentificacion)),
								ID = FUNCTIONS.NormalizarCaracteresNif(toFila._NIF)
							};
							break;
					}

					loRespuesta.Pagador = loDocumentoPersonaCom;
				}
			}

			return loRespuesta;
		}
		#endregion

		#region Anulaciones
		/// <summary>
		/// Same chapter and subchapter as the registration header, but built from this instance's
		/// own _TipoOperacion, _ToXML and _ModeloLibroXML.
		/// </summary>
		protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
		{
			Ingresos_Sinfactura_AnulCom loRespuesta = new Ingresos_Sinfactura_AnulCom();
			OperacionEnum loTipOperacion = _TipoOperacion(toTipoOperacionLibro);

			loRespuesta.Cabecera = _ToXML._DatosCabecera140(_ModeloLibroXML, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item1, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.IngresosSinFactura, loTipOperacion, tnEjercicio);
			return loRespuesta;
		}

		/// <summary>
		/// Mirrors _DatosXMLFilasAltas for cancellations, including resetting every row's NIF to
		/// the company CIF and always returning true.
		/// </summary>
		protected override bool _DatosXMLFilasBajas(ref object toDatosAnulaciones, List<ILibroFila> toFilas)
		{
			CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom loIngresos = null;

			if (toDatosAnulaciones is CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom)
			{
				loIngresos = (CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom)toDatosAnulaciones;
				toFilas.ForEach(f => { loIngresos.AddIngresos(_CreaAnulacionIngresoSinFactura(f as DatosIVAFactucert)); });
			}
			
			_Filas.ToList().ForEach(f => { f._NIF = _cEnlaceCif; });
			return true;
		}

		/// <summary>
		/// A cancellation identifies the income only by operation date, type, epigraph and line,
		/// the same parts as the invoice key; no amount or payer is sent.
		/// </summary>
		private IAnulacionIngresoSinFacturaCom _CreaAnulacionIngresoSinFactura(DatosIVAFactucert toFila)
		{
			CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionIngresoSinFacturaCom loRespuesta = null;
			if (toFila != null)
			{
				loRespuesta = new AnulacionIngresoSinFacturaCom();
				IIDIngresoSinFacturaCom loIdIngreso = new IDIngresoSinFacturaCom();
				loIdIngreso.FechaOperacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toFila._FechaAsiento));
				loIdIngreso.TipoIngreso = ObtenerTipoIngreso(toFila._Codigo);
				loIdIngreso.Epigrafe = toFila._Epigrafe;
				loIdIngreso.Linea = toFila._Linea;
				loRespuesta.IDIngreso = loIdIngreso;
			}

			return loRespuesta;
		}
		#endregion
        public override bool _DescargarDatos()
        {
            loLibroFactuCert = null;
            return base._DescargarDatos();
        }

        #region Historico
        /// <summary>
        /// Returns an empty table when no history table is registered. Rows are matched by company,
        /// fiscal year, model, account, entry date and epigraph with EOSTIPO 1, not by line, so
        /// lines sharing those values show the same history. Captions are set and the numeric
        /// columns removed only when rows exist.
        /// </summary>
        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            DataTable loDt = new DataTable();
            StringBuilder loBuilder = new StringBuilder();

            if (_lstTablasHistorial != null && _lstTablasHistorial.Count > 0)
            {
                loBuilder.Append(@"
                        SELECT " + DB.SQLAlltrim("cuenta") + @" as cuenta, fecha, modtipenv as tipoenvio, modestado as estado, ' ' as tipoenvdesc, ' ' as estadodesc, xmlresp as fichero
                        FROM " + DB.SQLDatabase(_lstTablasHistorial[0]._BD, _lstTablasHistorial[0]._Tabla) + @"                            
                        WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" 
                            and ejercicio = " + DB.SQLString(toFila._Ejercicio) + @"
                            and modelo = " + DB.SQLString(base._ModeloFiscalLibros._Modelo) + @"                        
                            and cuenta = " + DB.SQLString(toFila._Codigo) + @"                          
                            and fechasi = " + DB.SQLString(toFila._FechaAsiento) + @"
                            and modiae = " + DB.SQLString(((DatosIVAFactucert)toFila)._Epigrafe) + @"                                                        
                            and eostipo = 1 
                        ");

                DB.SQLExec(loBuilder.ToString(), ref loDt);

                if (loDt != null && loDt.Rows.Count > 0)
                {
                    // The descending date order applies only to the conversion loop; the returned
                    // table keeps the order returned by the query.
                    loDt.AsEnumerable().OrderByDescending(l => l.Field<DateTime>("fecha")).ToList().ForEach(l => { _ConvertirEnumerablesHistorial(l); });

                    loDt.Columns["cuenta"].Caption = "Cuenta";
                    loDt.Columns["fecha"].Caption = "Fecha";
                    loDt.Columns["tipoenvdesc"].Caption = "Tipo envío";
                    loDt.Columns["estadodesc"].Caption = "Estado";
                    loDt.Columns["fichero"].Caption = "Respuesta";

                    loDt.Columns.Remove("tipoenvio");
                    loDt.Columns.Remove("estado");
                }
            }

            return loDt;
        }
        #endregion

		/// <summary>
		/// DefaultValue lists the two-digit account prefixes for each type, and Description is the
		/// display text. The empty default on member 0 makes it the result for blank or short
		/// codes, and the numeric values 0 to 3 feed both the enum cast and the 1-based XML number.
		/// </summary>
		private enum TipoIngreso
		{
			[Description("Percepciones incapacidad temporal")]
			[DefaultValue("")]
			Percepciones_incapacidad_temporal = 0,

			[Description("Subvenciones")]
			[DefaultValue("74")]
			Subvenciones = 1,

			[Description("Ingresos financieros")]
			[DefaultValue("76")]
			Ingresos_financieros = 2,

			[Description("Ingresos extraordinarios y otros")]
			[DefaultValue("73, 77, 79")]
			Ingresos_extraordinarios_otros = 3,
		}
    }
}
