using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using brinoria.db;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.interficies;

using CallaBex.S50.Addons;

using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;

using Microsoft.Win32;
using System.Text;
using gardenix.offline.Negocio.Interficies;



namespace gardenix.offline.Negocio.Clases
{
	[ExcludeFromCodeCoverage]
	internal partial class OfflineUpAndDown
	{
		public class ChecksumDeleteNetException : Exception
		{
			public ChecksumDeleteNetException() { }
			public ChecksumDeleteNetException(string message) : base(message) { }
			public ChecksumDeleteNetException(string message, Exception inner) : base(message, inner) { }
		}

		internal enum FormatoExportacion
		{
			XML = 0,
			JSON_Obsolete = 1,
			SQL_Obsolete = 2
		}

		#region PROPIEDADES
		internal static string _cAny { get; } = EW_GLOBAL._GetVariable("wc_any").ToString();
		internal static string _cEmpresa { get; } = EW_GLOBAL._GetVariable("wc_empresa").ToString();
		internal static string _cCaja { get; } = EW_GLOBAL._GetVariable("wc_cajatpv").ToString();
		internal static string _cIdLog { get; set; } = String.Empty;
		internal static string _cTempFolderName { get; set; } = "";
		internal static string _cTempFileName { get; set; } = "";
		internal static string _cRaizDataBaseTemporal { get; set; } = "";
		public static IAsistenteOffBase _offBase = null;
		private static string _cTextStepDetalle = "";
		private static string _cTextStepProgreso = "";
		private static decimal _lnPorcenProgreso = 0.0M;
		internal static int cambio = 0;
		internal static int progreso = 0;
		internal static decimal totalProgres = 0.0M;
		internal const OfflineUpAndDown.FormatoExportacion _formatoExportacionPredeterminado = OfflineUpAndDown.FormatoExportacion.XML;
		private static OfflineInfoConfig _oInfoConfig = null;
		private static readonly Dictionary<int, Lazy<IOfflineUpAndDown>> _dicImplementaciones = new Dictionary<int, Lazy<IOfflineUpAndDown>>();
		internal static OfflineConfig _offlineConfig { get; set; } = DependencyInjector.Instance.Retrieve<OfflineConfig>();
		public static int IdConf { get; set; } = 0;

		protected internal static event _Mostrar_Progreso _Mostrar_Progreso_Async;
		protected internal delegate void _Mostrar_Progreso(String message);

		protected internal static event _Porcen_Progreso _Porcen_Progreso_Async;
		protected internal delegate void _Porcen_Progreso(Decimal porcen, String message);

		internal static string TempFolderName
		{
			get
			{
				// The random folder name is fixed the first time it is read and shared by
				// everything that follows. Clearing _cTempFolderName creates a new folder name.
				if (string.IsNullOrWhiteSpace(_cTempFolderName))
				{
					_cTempFolderName = "OFFLINE_" + clsOffLine.GetRandomString(9);
				}
				return Path.Combine(Path.GetTempPath(), _cTempFolderName);
			}
		}
		internal static string _TextStepDetalle
		{
			get
			{
				return _cTextStepDetalle;
			}
			set
			{
				// Null or empty text is ignored, so the previous detail text is kept and no
				// progress event is raised.
				if (!String.IsNullOrEmpty(value))
				{
					_cTextStepDetalle = value;
					ActualizarProgresoDetalle();
				}
			}
		}

		internal static string _TextStepProgreso
		{
			get
			{
				return _cTextStepProgreso;
			}
			set
			{
				if (!String.IsNullOrEmpty(value))
				{
					_cTextStepProgreso = value;
				}
			}
		}

		internal static decimal _PorcenProgreso
		{
			get
			{
				return _lnPorcenProgreso;
			}
			set
			{
				// Every assignment raises the bar event, even when the value has not changed.
				_lnPorcenProgreso = value;
				ActualizarBarraProgreso();
			}
		}

		internal static OfflineInfoConfig InfoConfig
		{
			get
			{
				if (_oInfoConfig == null)
				{
					_oInfoConfig = new OfflineInfoConfig();
				}
				return _oInfoConfig;
			}
		}

		/// <summary>
		/// Implementación de las operaciones de subida y bajada de ficheros según la configuración actual
		/// </summary>
		internal static IOfflineUpAndDown UploadManager
		{
			get
			{
				// There is one lazily built implementation per configuration id, kept for the
				// whole process. Changing the connection type of an id that is already cached has
				// no effect until restart.
				if (!_dicImplementaciones.ContainsKey(IdConf))
				{
					_dicImplementaciones.Add(IdConf, ObtenerImplementacionOperaciones(IdConf));
				}
				return _dicImplementaciones[IdConf].Value;
			}
		}

		#endregion



		#region MÉTODOS COMPARTIDOS

		/// <summary>
		/// Obtiene la implementación de las operaciones en función del tipo de conexión de la configuración
		/// </summary>
		/// <param name="idconf"></param>
		/// <returns></returns>
		internal static Lazy<IOfflineUpAndDown> ObtenerImplementacionOperaciones(int idconf = 0)
		{
			string lcSql = "SELECT CONEXION FROM " + DB.SQLDatabase("OFFLINE", "MULTCONF") + " " + string.Format("WHERE IDCONF = {0} ", idconf);
			DataTable ldtDatos = new DataTable();

			if (DB.SQLExec(lcSql, ref ldtDatos) && ldtDatos.Rows.Count > 0)
			{
				int lnConexion = Convert.ToInt32(ldtDatos.Rows[0]["CONEXION"]);
				switch (lnConexion)
				{
					case 0:
						return new Lazy<IOfflineUpAndDown>(() => new OfflineUpAndDownFTP_Impl());
					case 1:
						return new Lazy<IOfflineUpAndDown>(() => new OfflineUpAndDownOneDrive_Impl(idconf));
					default:
						throw new NotSupportedException(string.Format("El tipo de conexion {0} no está definido", lnConexion));
				}
			}
			// If no MULTCONF row exists, or the query fails, the default is FTP. An unknown
			// CONEXION value throws instead.
			return new Lazy<IOfflineUpAndDown>(() => new OfflineUpAndDownFTP_Impl());
		}

		internal static void ComprobacionesPrevias(int tnIdConf)
		{
			DataTable ldtDatos = new DataTable();
			string lcValorCampo = String.Empty;
			// Rows with id or idtabrel 0 are removed first. This keeps them out of the copy
			// queries below, which create configuration rows for every TABRELNET id that has none.
			DB.SQLExec(" Delete From " + DB.SQLDatabase("OFFLINE", "TABRELNET") + " Where id = 0; " +
								" Delete From " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + " Where idtabrel = 0; " +
								" Delete From " + DB.SQLDatabase("OFFLINE", "PRIORIDAD") + " Where idtabrel = 0; "
								);
			// Each TABRELNET id with no TABNETCONF row for this configuration gets the send and
			// receive flags of a visible row with the same clave. If several visible rows share a
			// clave, duplicates are inserted.
			DB.SQLExec(" Select a.id, c.SELENVIAR, c.SELRECIBIR, d.codigo " +
				" From " + DB.SQLDatabase("OFFLINE", "TABRELNET") + " a " +
				" inner join " + DB.SQLDatabase("OFFLINE", "TABRELNET") + " b on a.clave = b.clave and b.visible = 1 " +
				" inner join " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + " c on b.ID = c.idtabrel and c.idconf = " + DB.SQLString(tnIdConf) +
				" inner join " + DB.SQLDatabase("OFFLINE", "multconf") + " d on d.idconf = " + DB.SQLString(tnIdConf) +
				" where a.id not in (select idtabrel from " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + " where idconf = " + DB.SQLString(tnIdConf) + " ) ",
			ref ldtDatos);
			foreach (DataRow ldrFila in ldtDatos.Rows)
			{
				DB.SQLExec(" INSERT INTO " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + " (codigo,idconf,idtabrel,selenviar,selrecibir) " +
				" VALUES (" + DB.SQLString(ldrFila.Field<string>("codigo")) + ", " + DB.SQLString(tnIdConf) + ", " + DB.SQLString(ldrFila.Field<int>("id")) + ", " + DB.SQLString(ldrFila.Field<bool>("selenviar")) + ", " + DB.SQLString(ldrFila.Field<bool>("selrecibir")) + ") "
				);
			}
			// The PRIORIDAD rows are copied the same way, but across all configurations, because
			// PRIORIDAD has no idconf.
			DB.SQLExec(" Select a.id, c.PRIO_DATOS, c.CTRL_DATOS " +
				" From " + DB.SQLDatabase("OFFLINE", "TABRELNET") + " a " +
				" inner join " + DB.SQLDatabase("OFFLINE", "TABRELNET") + " b on a.clave = b.clave and b.visible = 1 " +
				" inner join " + DB.SQLDatabase("OFFLINE", "PRIORIDAD") + " c on b.ID = c.idtabrel " +
				" where a.id not in (select idtabrel from " + DB.SQLDatabase("OFFLINE", "PRIORIDAD") + " ) ",
				ref ldtDatos);
			foreach (DataRow ldrFila in ldtDatos.Rows)
			{
				DB.SQLExec(" INSERT INTO " + DB.SQLDatabase("OFFLINE", "PRIORIDAD") + " (idtabrel,prio_datos,ctrl_datos) " +
					" VALUES (" + DB.SQLString(ldrFila.Field<int>("id")) + ", " + DB.SQLString(ldrFila.Field<int>("prio_datos")) + ", " +
					DB.SQLString(ldrFila.Field<int>("ctrl_datos")) + ") ");
			}
		}

		/// <summary>
		/// Elimina la información de configuración cargada para que se vuelva a crear
		/// </summary>
		internal static void ReestablecerInfoConfig()
		{
			_oInfoConfig = null;
		}

		/// <summary>
		/// Comprueba la conexión con el servidor según el tipo de conexión configurado en el asistente
		/// </summary>
		/// <param name="_bizRules"></param>
		/// <param name="lbAsistConfSig"></param>
		/// <returns></returns>
		internal static bool Comprobar_Conexion(AsistenteOfflineBizRule _bizRules, bool lbAsistConfSig = false)
		{
			if (_bizRules.IsFTP)
			{
				return new OfflineUpAndDownFTP_Impl().Comprobar_Conexion(_bizRules.ftp_user_data, lbAsistConfSig);
			}
			return new OfflineUpAndDownOneDrive_Impl(IdConf).Comprobar_Conexion(_bizRules.ftp_user_data, lbAsistConfSig);
		}

		internal static OfflineInfoConfig _DeserializeOfflineInfoConfig(string tcOfflineInfoConfig)
		{
			OfflineInfoConfig offInfoConfig = null;
			XmlSerializer deserialize = new XmlSerializer(typeof(OfflineInfoConfig));
			using (TextReader reader = new StringReader(tcOfflineInfoConfig))
			{
				offInfoConfig = (OfflineInfoConfig)deserialize.Deserialize(reader);
			}
			return offInfoConfig;
		}

		internal static string _SerializeOfflineInfoConfig(OfflineInfoConfig toOfflineInfoConfig)
		{
			string lcPinInfoConfig = string.Empty;
			var xmlSerializer = new XmlSerializer(toOfflineInfoConfig.GetType());
			using (var writer = new StringWriter())
			{
				xmlSerializer.Serialize(writer, toOfflineInfoConfig);
				lcPinInfoConfig = writer.ToString();
			}
			return lcPinInfoConfig;
		}

		internal static string ObtenerDataBaseName(string tcCodigoSucursal)
		{
			string lcMsgRtl = string.Empty;
			// The trailing underscore is part of the name, because callers append a suffix such as
			// COMUNES or GESTION. The second-level stamp means two calls in the same second give
			// the same name.
			return "ew_offline" + tcCodigoSucursal + "_" + DateTime.Now.ToString("yyyyMMddHHmmss" + "_");
		}

		internal static void EliminarDataBaseTemporal()
		{
			_TextStepDetalle = ("Eliminando bases de datos temporales");
			_TextStepProgreso = _TextStepDetalle;
			_PorcenProgreso = IncrementarBarraProgreso();

			// This uses the root from _cRaizDataBaseTemporal. If that root is empty, these
			// statements target the real database names.
			DB.SQLExec("DROP DATABASE IF EXISTS " + _cRaizDataBaseTemporal + "COMUNES");
			DB.SQLExec("DROP DATABASE IF EXISTS " + _cRaizDataBaseTemporal + "GESTION");
			foreach (var lModulo in DB._dicCacheModulos)
			{
				DB.SQLExec("DROP DATABASE IF EXISTS " + _cRaizDataBaseTemporal + lModulo.Value._Nombre);
			}
			DB.SQLExec("DROP DATABASE IF EXISTS " + _cRaizDataBaseTemporal + "ZALLAVIASYS");
		}

		#region TEXTOS DETALLE

		/// <summary>
		/// Construye un texto para presentar en el detalle a partir de 2 o 3 campos de una tabla
		/// </summary>
		/// <param name="ldtDatos"></param>
		/// <param name="tcCampo1"></param>
		/// <param name="tcCampo2"></param>
		/// <param name="tcCampo3"></param>
		/// <param name="tcCondicion"></param>
		/// <returns></returns>
		internal static string ConstruirTextoDetalleEspecial(DataTable ldtDatos, string tcCampo1, string tcCampo2, string tcCampo3 = "", string tcCondicion = "")
		{
			string lcResultado = string.Empty;
			bool tlConcatenar = true;
			List<string> lcYaAnyadidos = new List<string>();

			foreach (DataRow ldrFila in ldtDatos.Rows)
			{
				tlConcatenar = true;
				if (!string.IsNullOrWhiteSpace(tcCondicion) && string.IsNullOrWhiteSpace(ldrFila.Field<string>(tcCondicion)))
				{
					tlConcatenar = false;
				}
				if (tlConcatenar)
				{
					try
					{
						// Each distinct combined text is emitted only once. A row with a null
						// field makes TrimEnd throw, and that row is skipped without being logged.
						if (!lcYaAnyadidos.Contains(ldrFila.Field<string>(tcCampo1).TrimEnd() + " - " + ldrFila.Field<string>(tcCampo2).TrimEnd() + (!string.IsNullOrWhiteSpace(tcCampo3) ? " - " + ldrFila.Field<string>(tcCampo3).TrimEnd() : "")))
						{
							lcResultado = lcResultado + ldrFila.Field<string>(tcCampo1).TrimEnd() + " - " + ldrFila.Field<string>(tcCampo2).TrimEnd() + (!string.IsNullOrWhiteSpace(tcCampo3) ? " - " + ldrFila.Field<string>(tcCampo3).TrimEnd() : "") + Environment.NewLine;
							lcYaAnyadidos.Add(ldrFila.Field<string>(tcCampo1).TrimEnd() + " - " + ldrFila.Field<string>(tcCampo2).TrimEnd() + (!string.IsNullOrWhiteSpace(tcCampo3) ? " - " + ldrFila.Field<string>(tcCampo3).TrimEnd() : ""));
						}
					}
					catch (Exception lError)
					{
					}
				}
			}
			return lcResultado;
		}

		/// <summary>
		/// Construye un texto para presentar en el detalle a partir de un texto de una tabla
		/// </summary>
		/// <param name="ldtDatos"></param>
		/// <param name="tcCampo"></param>
		/// <param name="tcTabla"></param>
		/// <param name="tcDataBase"></param>
		/// <param name="tcCampoBusqueda"></param>
		/// <returns></returns>
		internal static string ConstruirTextoDetalle(DataTable ldtDatos, string tcCampo, string tcTabla, string tcDataBase, string tcCampoBusqueda = "CODIGO")
		{
			List<string> lcYaAnyadidos = new List<string>();
			string lcResultado = string.Empty;

			if (ldtDatos.Columns.Contains(tcCampo))
			{
				foreach (DataRow ldrFila in ldtDatos.Rows)
				{
					// A null value in tcCampo throws before the try block and is not caught here.
					if (!lcYaAnyadidos.Contains(ldrFila.Field<string>(tcCampo).TrimEnd()))
					{
						try
						{
							lcResultado = lcResultado + ldrFila.Field<string>(tcCampo).TrimEnd() + " - " + DB.SQLValor(tcTabla, tcCampoBusqueda, ldrFila.Field<string>(tcCampo).TrimEnd(), "NOMBRE", tcDataBase) + Environment.NewLine;
							lcYaAnyadidos.Add(ldrFila.Field<string>(tcCampo).TrimEnd());
						}
						catch (Exception lError)
						{
							DB.Registrar_Error(lError);
						}
					}
				}
			}
			return lcResultado;
		}

		/// <summary>
		/// Construye un texto para presentar en el detalle a partir de un campo entero de una tabla
		/// </summary>
		/// <param name="ldtDatos"></param>
		/// <param name="tcCampo"></param>
		/// <param name="tcTabla"></param>
		/// <param name="tcDataBase"></param>
		/// <param name="tcCampoBusqueda"></param>
		/// <returns></returns>
		internal static string ConstruirTextoDetalleEntero(DataTable ldtDatos, string tcCampo, string tcTabla, string tcDataBase, string tcCampoBusqueda = "CODIGO")
		{
			List<int> lcYaAnyadidos = new List<int>();
			string lcResultado = string.Empty;

			if (ldtDatos.Columns.Contains(tcCampo))
			{
				foreach (DataRow ldrFila in ldtDatos.Rows)
				{
					if (!lcYaAnyadidos.Contains(ldrFila.Field<int>(tcCampo)))
					{
						try
						{
							lcResultado = lcResultado + ldrFila.Field<int>(tcCampo).ToString() + " - " + DB.SQLValor(tcTabla, tcCampoBusqueda, ldrFila.Field<int>(tcCampo).ToString(), "NOMBRE", tcDataBase) + Environment.NewLine;
							lcYaAnyadidos.Add(ldrFila.Field<int>(tcCampo));
						}
						catch (Exception lError)
						{
							DB.Registrar_Error(lError);
						}
					}
				}
			}
			return lcResultado;
		}

		#endregion

		#endregion



		#region MÉTODOS AUXILIARES

		internal static void InsertarDatosBulkMode(DataTable tdtDatos, string tcTableName)
		{
			using (var bcp = new SqlBulkCopy(DB.Conexion))
			{
				bcp.DestinationTableName = tcTableName;
				foreach (DataColumn tdcColumnas in tdtDatos.Columns)
				{
					// Names are upper-cased on both sides because DataTable column names from XML
					// or JSON may differ in case from the server columns.
					bcp.ColumnMappings.Add(tdcColumnas.ColumnName.ToUpper(), tdcColumnas.ColumnName.ToUpper());
				}
				try
				{
					bcp.WriteToServer(tdtDatos);
				}
				catch (Exception lError)
				{
					// If the write with name mappings fails, it is retried with no mappings.
					// SqlBulkCopy then maps by ordinal position, so this retry only works when the
					// source column order matches the destination. An exception from the retry
					// escapes to the caller.
					bcp.ColumnMappings.Clear();
					bcp.WriteToServer(tdtDatos);
				}
			}
		}

		internal static void Eliminar_Carpetas_Temporales(OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository)
		{
			Log_comoffDto lLogComoff = logRepository.GetDto(datos);
			lLogComoff.TipoDato = ("01");
			try
			{
				Directory.Delete(datos._PathFolderInicial, true);
				lLogComoff.Resultado = 1;
				lLogComoff.Detalle = "Se ha eliminado la carpeta temporal correctamente.";
				logRepository.Insert(lLogComoff);
			}
			catch (Exception lError)
			{
				lLogComoff.Resultado = 3;
				lLogComoff.Detalle = "No se ha podido eliminar la carpeta temporal correctamente.";
				logRepository.Insert(lLogComoff);
			}
		}

		/// <summary>
		/// Devuelve el nombre de la tabla asociada al tipo de imagen
		/// </summary>
		/// <param name="tnTipo">Tipo de Foto</param>
		/// <returns></returns>
		internal static string Definicion_Tipo_Imagen(int tnTipo)
		{
			string lcResultado = "";
			switch (tnTipo)
			{
				case (int)OfflineUpAndDown.TipoFoto.Familias:
					return "FAMILIAS";
				case (int)OfflineUpAndDown.TipoFoto.Marca:
					return "MARCAS";
				case (int)OfflineUpAndDown.TipoFoto.Articulo:
					return "ART_FOTO";
				case (int)OfflineUpAndDown.TipoFoto.Color:
					return "COLORES";
				case (int)OfflineUpAndDown.TipoFoto.Empresa:
					return "EMPRESA";
				case (int)OfflineUpAndDown.TipoFoto.Operario:
					return "USUARIOS";
				case (int)OfflineUpAndDown.TipoFoto.SubFamilias:
					return "SUBFAM";
				case (int)OfflineUpAndDown.TipoFoto.Vendedores:
					return "VENDEDOR";
				case (int)OfflineUpAndDown.TipoFoto.Clasificacion:
					return "CLASIF";
				default:
					return lcResultado;
			}
		}

		internal static bool DeleteFicheroZip(string tcFiltro, OfflineDatosComunicaciones datos)
		{
			string lcSucursal = "SUCURNET" + datos._Sucursal + "/";
			//Descargamos el fichero okfiles
			if (!File.Exists(Path.Combine(TempFolderName, tcFiltro)))
			{
				UploadManager.Descargar_Fichero(TempFolderName, tcFiltro, lcSucursal, datos._IdConf, deleteSource: true);
			}
			return true;
		}

		/// <summary>
		/// Metodo que descarga el zip en la carpeta temporal
		/// </summary>
		/// <param name="tcFiltro"></param>
		/// <param name="datos"></param>
		/// <returns></returns>
		internal static bool GetFicheroZip(string tcFiltro, OfflineDatosComunicaciones datos)
		{
			string lcSucursal = "SUCURNET" + datos._Sucursal + "/";
			string lcOrigFileName = Path.Combine(TempFolderName, tcFiltro);

			//Descargamos el fichero okfiles
			if (!File.Exists(lcOrigFileName))
			{
				// Returning false here means the connection was lost, and the caller should stop
				// processing this table.
				if (!UploadManager.Descargar_Fichero(TempFolderName, tcFiltro, lcSucursal, datos._IdConf, false))
				{
					//Si se ha peridido la conexion para la tabla lo indicamos con el aviso tlBreak=True
					return (false);
				}
			}

			_TextStepDetalle = ("Recibiendo fichero " + tcFiltro);
			_TextStepProgreso = _TextStepDetalle;
			_PorcenProgreso = IncrementarBarraProgreso();

			//Si la descarga a fallado, salimos del metodo
			if (!File.Exists(lcOrigFileName))
			{
				return (false);
			}
			return (true);
		}

		internal static DataTable GetTablaOffline(string nombreDatabase, string nombreTabla, FormatoExportacion formatoExportacion, OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository)
		{
			string lcSucursal = "SUCURNET" + datos._Sucursal + "/";
			string lcOrigFileName = Path.Combine(TempFolderName, nombreTabla + "." + formatoExportacion.ToString());

			//Descargamos el fichero okfiles
			if (!File.Exists(lcOrigFileName))
			{
				// A zip is downloaded, but the existence check is on the unzipped file. Unless
				// Descargar_Fichero extracts it, a first call returns null.
				if (!UploadManager.Descargar_Fichero(TempFolderName, nombreTabla + "." + formatoExportacion.ToString() + ".zip", lcSucursal, datos._IdConf, deleteSource: false))
				{
					//Si se ha peridido la conexion para la tabla lo indicamos con el aviso tlBreak=True
					return (null);
				}
			}

			//Si la descarga a fallado, salimos del metodo
			if (!File.Exists(lcOrigFileName))
			{
				return null;
			}

			try
			{
				DataTable ldtDatos = new DataTable();

				switch (formatoExportacion)
				{
					case FormatoExportacion.XML:
						ldtDatos.ReadXml(lcOrigFileName);
						break;

					case FormatoExportacion.JSON_Obsolete:
						//Deserializamos el json
						string lcDatosJson = File.ReadAllText(lcOrigFileName);

						//Establecemos el esquema del datatable que debería utilizar para deserializar el json. Esto permite
						//respetar el tipo de los campos de la tabla de base de datos desde la que se ha serializado el información.
						//
						//Si se omite este paso, la casi totalidad de campos serán string, pues se asume el tipo string a todos los
						//valores cuando se trata de un json que ha sido producto de serializar un datatable. Se está a merced de los valores
						//que sí pueden ser parseados como no-string para determinar su tipo correcto y por lo tanto para asignar el correcto
						//tipo a sus columnas correspondientes.
						//
						//Si el json se crea específicamente para este propósito, o implícitamente como en este caso, en que se sabe la tabla
						//de origen y por ende, los tipos de campo a utilizar. 
						//Por esta razón se couere asumir los tipos de la tabla de origen y establecerlos de forma forzada al crear un nuevo datatable.
						DB.SQLExec(string.Format(" SELECT TOP 0 * FROM {0} WHERE 1 = 2", DB.SQLDatabase(nombreDatabase, nombreTabla)), ref ldtDatos);

						// The table schema was loaded from the database first, so ReadJson fills
						// typed columns instead of guessing the types from the values.
						DataTableConverter converterFromJson = new DataTableConverter();
						JsonSerializer serializerSeed = JsonSerializer.CreateDefault();
						using (JsonReader readerJson = new JsonTextReader(new StringReader(lcDatosJson)))
						{
							//Necesario para indicar que es el inicio del json
							readerJson.Read();

							//Deserializamos sobre el datatable que hemos obtenido de la BD con la estructura de la tabla, indicándole que en el deserializador
							//se utilizará un semilla de deserialización por defecto.
							converterFromJson.ReadJson(readerJson, typeof(DataTable), ldtDatos, serializerSeed);
						}
						break;

					case FormatoExportacion.SQL_Obsolete:
						throw new Exception("Este método no admite formato de queries SQL. Llamar GetTablaOfflineInsertSQL(...) en su lugar.");

					default:
						throw new Exception("Formato no soportado");
				}

				//Devolvemos la tabla
				return ldtDatos;

			}
			catch (Exception lError)
			{
				/*Registramos el error*/
				_TextStepDetalle = ("ERROR: ######################################################## ");
				_TextStepDetalle = ("ERROR: Se ha producido un error al leer la tabla " + nombreTabla + " (" + lError.Message + ").");
				_TextStepDetalle = ("ERROR: ######################################################## ");

				Log_comoffDto lLogComoff = logRepository.GetDto(datos);
				lLogComoff.TipoDato = ("01");
				lLogComoff.Resultado = 3;
				lLogComoff.Detalle = "Se ha producido un error al leer la tabla " + nombreTabla + " (" + lError.Message + ").";
				logRepository.Insert(lLogComoff);

				return (null);

			}
		}

		/// <summary>
		/// Devuelve la cadena de modificaciones entre las tablas de relación Externa y sus tablas creadas en el mismo formato/estructura
		/// local para poder ser utilizado en los querys de Update
		/// </summary>
		/// <param name="tcBd"></param>
		/// <param name="tcDbAux"></param>
		/// <param name="tcTaulaPrincipal"></param>
		/// <param name="tcTaulaPrincipalTemporal"></param>
		/// <param name="tcXmlRelacion"></param>
		/// <returns></returns>
		internal static string ObtenerInnerOn(string tcBd, string tcDbAux, string tcTaulaPrincipal, string tcTaulaPrincipalTemporal, string tcXmlRelacion, string tcClave, OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository, bool tlControl = false)
		{
			string lcResultado = string.Empty;
			string lcPrimerCampoStandard = string.Empty;
			string lcAny = EW_GLOBAL._GetVariable("wc_any").ToString();

			if (!string.IsNullOrWhiteSpace(tcXmlRelacion))
			{
				DataTable ldtDatosRelacion = new DataTable();

				DataTable ldtRelacionesTabla = new DataTable();
				DataTable ldtRelacionesTablaTmp = new DataTable();

				StringReader sr = new StringReader(tcXmlRelacion);
				DataSet lDS = new DataSet();
				try
				{
					lDS.ReadXml(sr);
				}
				catch (Exception lError)
				{
					/*Registramos el error*/
					_TextStepDetalle = ("ERROR: ######################################################## ");
					_TextStepDetalle = ("ERROR: Se ha producido un error al leer el XML relación " + tcTaulaPrincipal + " (" + lError.Message + ").");
					_TextStepDetalle = ("ERROR: ######################################################## ");

					Log_comoffDto lLogComoff = logRepository.GetDto(datos);
					lLogComoff.TipoDato = (clsOfflineUtils.ObtenerTipoDato(tcClave));
					lLogComoff.Resultado = 3;
					lLogComoff.Detalle = "Se ha producido un error al leer el XML relación " + tcTaulaPrincipal + " (" + lError.Message + ").";
					logRepository.Insert(lLogComoff);

					//Si ha surgido este error será extraño que el siguiente genere un error también, pues al recibir el xml se ha comprobado que se podía interpretar como tabla/datatable correctamente
					return ObtenerCamposIndices(tcBd, tcTaulaPrincipal, tlControl);
				}

				if (lDS.Tables.Count > 0)
				{
					ldtDatosRelacion = lDS.Tables[0];
				}

				// tcBd and tcTaulaPrincipal are inserted into the Select filter between quotes. A
				// value that contains a quote would break the expression.
				DataRow[] brFilaRelacionTabla = ldtDatosRelacion.Select("basedatos = '" + tcBd + "' and tabla = '" + tcTaulaPrincipal + "'");
				if (brFilaRelacionTabla.Length > 0)
				{
					// The rows are sorted by ORDEN so the join conditions come out in a fixed
					// order. Note that ORDEN is compared with the type it was read with, so string
					// values sort as text.
					ldtRelacionesTabla = brFilaRelacionTabla.CopyToDataTable();
					ldtRelacionesTabla.DefaultView.Sort = " ORDEN ASC ";
					ldtRelacionesTabla = ldtRelacionesTabla.DefaultView.ToTable();
				}
				else
				{
					// Copying the table and then clearing its rows keeps the schema, so the loop
					// below runs zero times instead of failing.
					ldtRelacionesTabla = ldtDatosRelacion.Copy();
					ldtRelacionesTabla.Rows.Clear();
				}

				//Obtenemos las relaciones de las tablas temporales

				brFilaRelacionTabla = ldtDatosRelacion.Select("basedatos = '" + tcDbAux + "' and tabla = '" + tcTaulaPrincipalTemporal + "'");
				if (brFilaRelacionTabla.Length > 0)
				{
					ldtRelacionesTablaTmp = brFilaRelacionTabla.CopyToDataTable();
					ldtRelacionesTablaTmp.DefaultView.Sort = " ORDEN ASC ";
					ldtRelacionesTablaTmp = ldtRelacionesTablaTmp.DefaultView.ToTable();
				}
				else
				{
					ldtRelacionesTablaTmp = ldtDatosRelacion.Copy();
					ldtRelacionesTablaTmp.Rows.Clear();
				}

				// Montamos las sentencias on, en función de las relaciones definidas en la base de datos
				foreach (DataRow lFila in ldtRelacionesTabla.Rows)
				{
					// Each main-table relation row is paired with the temporary-table row that has
					// the same ORDEN value. Rows with no partner are skipped, and they do not move
					// the " And " separator forward.
					brFilaRelacionTabla = ldtRelacionesTablaTmp.Select("orden = " + lFila.Field<string>("orden"));
					if (brFilaRelacionTabla.Length > 0)
					{
						// The RIGHT form is only taken when the relation XML has a "right" column.
						// A non-empty value is converted with Convert.ToInt16, so anything
						// non-numeric throws here.
						if (!ldtRelacionesTabla.Columns.Contains("right"))
						{
							//Si la tabla temporal es LOTES.MULTICAM solo se compara la longitud del campo lote
							if (tcDbAux == "LOTES" && tcTaulaPrincipalTemporal == "MULTICAM")
							{
								// For the LOTES.MULTICAM temporary table, the temporary field is
								// cut to the configured lot length before it is compared with the
								// main field.
								lcResultado = lcResultado + lcPrimerCampoStandard + "A." + lFila.Field<string>("campo").Trim() + " = LEFT(B." + brFilaRelacionTabla[0].Field<string>("campo").Trim() + "," + ((brinoria.@global.LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._wn_Lote + ")";
							}
							//En caso contrario sería un comportamiento a seguir estándar
							else
							{
								lcResultado = lcResultado + lcPrimerCampoStandard + "A." + lFila.Field<string>("campo").Trim() + " = B." + brFilaRelacionTabla[0].Field<string>("campo").Trim();
							}
						}
						// Utiliza RIGHT en las condiciones del join
						else
						{
							if (!string.IsNullOrWhiteSpace(lFila.Field<string>("right")))
							{
								lcResultado = lcResultado + lcPrimerCampoStandard + "RIGHT(A." + lFila.Field<string>("campo").Trim() + "," + Convert.ToInt16(lFila.Field<string>("right")) + ") = ";
							}
							else
							{
								lcResultado = lcResultado + lcPrimerCampoStandard + "A." + lFila.Field<string>("campo").Trim() + " = ";
							}
							if (!string.IsNullOrWhiteSpace(brFilaRelacionTabla[0].Field<string>("right")))
							{
								lcResultado = lcResultado + "RIGHT(B." + brFilaRelacionTabla[0].Field<string>("campo").Trim() + "," + Convert.ToInt16(brFilaRelacionTabla[0].Field<string>("right")) + ")";
							}
							else
							{
								lcResultado = lcResultado + "B." + brFilaRelacionTabla[0].Field<string>("campo").Trim();
							}
						}
						lcPrimerCampoStandard = " And ";
					}
				}
				// Añadimos Periodo para Lotes
				if (tcDbAux == "LOTES")
				{
					foreach (DataRow ldrFila in ldtRelacionesTablaTmp.Rows)
					{
						if (ldrFila["campo"].ToString() == "PERIODO")
						{
							// If the temporary LOTES relation includes PERIODO, the condition is
							// pinned to the current year from wc_any. If no earlier condition was
							// added, lcPrimerCampoStandard is still empty, so this becomes the
							// first condition.
							lcResultado = lcResultado + lcPrimerCampoStandard + " B.PERIODO = '" + _cAny + "' ";
							break;
						}
					}
				}
			}
			else
			{
				//Si llegamos aquí es que el servidor no envia la relacion de tablas, asique intentaremos obtener tal informacion nosotros internamente a través de los indices de cada tabla 
				//y algunas funciones auxiliares.
				//********************************************************************************************************
				lcResultado = ObtenerCamposIndices(tcBd, tcTaulaPrincipal, tlControl);
			}
			return lcResultado;
		}

		/// <summary>
		/// Devuelve un texto en formato sql con los campos correspondientes a la tabla de la BD que tengan un indice
		/// </summary>
		/// <param name="tcDBLocal"></param>
		/// <param name="tcTablaLocal"></param>
		/// <param name="tlControl"></param>
		/// <returns></returns>
		internal static string ObtenerCamposIndices(string tcDBLocal, string tcTablaLocal, bool tlControl = false, bool tlRecepcion = false)
		{
			DataTable ldtEstructuraCampos = new DataTable();
			string lcFiltro = string.Empty;

			// These tables have fixed join keys that bypass the index lookup. The table names are
			// checked without regard to the database, except for CFG_ADDON.
			if (tcTablaLocal == "ASIENTOS")
			{
				return " a.empresa = b.empresa AND a.asi = b.asi ";
			}

			if (tcDBLocal == "FACTUCERT" && tcTablaLocal == "CFG_ADDON")
			{
				return " a.empresa = b.empresa ";
			}

			if (tcTablaLocal == "CTRL_REPOS" || tcTablaLocal == "REPOSI")
			{
				return " a.empresa = b.empresa AND a.caja = b.caja AND a.moneda = b.moneda AND a.operario = b.operario AND a.fecha = b.fecha AND a.linea = b.linea ";
			}
			if (tcTablaLocal == "CTRL_RETIR" || tcTablaLocal == "COB_PAGO")
			{
				return " a.empresa = b.empresa AND a.caja = b.caja AND a.operario = b.operario AND a.fecha = b.fecha AND a.linea = b.linea ";
			}
			// FACTUCERT: Carga de documentos.
			if (tlRecepcion && EW_GLOBAL._ModuloActivo("FACTUCERT"))
			{
				switch (tcTablaLocal)
				{
					case "C_ALBVEN":
					case "D_ALBVEN":
					case "ALB_FPAG":
					case "ALBV_ADI":
					case "MULTICA2":
					case "HISSERIE":
					case "MODOCERT":
					case "CONTADO":
					case "COMPRAS":
					case "LTALBVE":
					case "CCAAFAC":
					case "PORTES":
					case "VENSER":
					case "CAB_AV":
					case "LIN_AV":
					case "REFALBCLI":
					case "FCREGCERT":
					case "FCTICKETS":
					case "CTRL_ALBV":
					case "CTRL_FACV":
					case "C_FACTUVEN":
					case "C_FACTVANA":
					case "FCFACTUVEN":
					case "ANFACTUVEN":
					case "D_FACTURECT":
					case "D_TICKERECT":
						return " a.GUID_ID = b.GUID_ID ";
				}
			}

			if (!DB._DbIndicesCampos(clsOfflineUtils.ObtenerNombreBdReal(tcDBLocal), ref ldtEstructuraCampos) || ldtEstructuraCampos == null)
			{
				return "";
			}

			// The lookup tries indice_tipo_id 1 first. If there are none, it falls back to the
			// first column (indice_orden 1) of the type 2 indexes. If neither exists, the result
			// is empty and the caller gets no join condition.
			DataRow[] brRowsWhere = ldtEstructuraCampos.Select("tabla='" + tcTablaLocal + "' and indice_tipo_id = 1");
			if (brRowsWhere.Length == 0)
			{
				brRowsWhere = ldtEstructuraCampos.Select("tabla='" + tcTablaLocal + "' and indice_tipo_id = 2 and indice_orden = 1");
			}

			foreach (DataRow lFila in brRowsWhere)
			{
				//En caso de no saber si la tabla tiene control saltaremos el campo "Ejercicio". Todas las tablas tienen control.
				if (tlControl && lFila["columna"].ToString().ToUpper().TrimEnd() == "EJERCICIO")
				{
					continue;
				}

				if (!string.IsNullOrWhiteSpace(lcFiltro))
				{
					lcFiltro = lcFiltro + " AND ";
				}
				lcFiltro = lcFiltro + " a." + lFila["columna"].ToString().TrimEnd() + "= b." + lFila["columna"].ToString().TrimEnd();
			}
			return lcFiltro;
		}



		/// <summary>
		/// Notifica el texto de detalle actual a los suscriptores del progreso.
		/// </summary>
		internal static void ActualizarProgresoDetalle()
		{
			if (_Mostrar_Progreso_Async != null)
			{
				_Mostrar_Progreso_Async.Invoke(_TextStepDetalle);
			}
		}

		/// <summary>
		/// Notifica el porcentaje y el texto de progreso actuales a los suscriptores de la barra de progreso.
		/// </summary>
		internal static void ActualizarBarraProgreso()
		{
			if (_Porcen_Progreso_Async != null)
			{
				_Porcen_Progreso_Async.Invoke(_PorcenProgreso, _TextStepProgreso);
			}
		}

		/// <summary>
		/// Reinicia los contadores de la barra de progreso y calcula el incremento por paso.
		/// </summary>
		internal static decimal InicializarBarraProgreso(int nDivisor = 10)
		{
			progreso = 0;
			cambio = 0;
			// The step is 99 divided by the number of steps, so ten steps reach 99 and never 100.
			// Example: nDivisor 10 gives 9.9 per step, and step 3 gives Convert.ToInt32(29.7) =
			// 30. A divisor of 0 throws DivideByZeroException.
			return totalProgres = 99.0M / nDivisor;
		}

		/// <summary>
		/// Avanza un paso la barra de progreso y devuelve el nuevo valor.
		/// </summary>
		internal static decimal IncrementarBarraProgreso()
		{
			cambio++;
			// Convert.ToInt32 rounds half to even, so 2.5 becomes 2. Calling this more times than
			// nDivisor pushes the result past 99.
			return progreso = Convert.ToInt32(cambio * totalProgres);
		}

		/// <summary>
		///	Registra el mensaje pasado como parámetro en la base de datos de offline y en caso de ser un error avisa al usuario
		/// </summary>
		/// <param name="mensaje"></param>
		/// <param name="nResult"></param>
		/// <param name="nTipoCom">Determina el tipo de comunicación.</param>
		/// 0 Automático
		/// 1 Pos a Central
		/// 2 Central a Pos
		/// </param>
		/// <param name="isCentral">Determina si está en modo central(true) o en modo pos(false).</param>
		/// <param name="tcIdLog">Determina el ID de la comunicación actual.</param>
		/// Debido a la nueva versión de offline se establecen múltiples IDs, ya que una comunicación contiene múltiples fases.
		/// El acceso a cada ID se realizará a través de una clave específica.
		/// "01" -> ID correspondiente a la "Recepción de las tablas".
		/// "02" -> ID correspondiente a la "Apertura/Cierre de las tablas".
		/// "03" -> ID correspondiente al "Envío de operaciones al POS/Central".
		/// <param name="tnIdConf">Determina el identificador de la configuración actual.</param>
		internal static void MostrarResultado(string mensaje, int nResult, int nTipoCom, bool isCentral, string tcIdLog, int tnIdConf)
		{

			IOfflineUnitOfWork _offlineUnitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();
			ILog_comoffRepository logRepository = _offlineUnitOfWork.Log_comoffRepository;

			OfflineDatosComunicaciones lDatos = new OfflineDatosComunicaciones();
			if (!Directory.Exists(TempFolderName))
			{
				Directory.CreateDirectory(TempFolderName);
			}
			lDatos._Log_ComoffID = tcIdLog;
			lDatos._IdConf = tnIdConf;
			// This needs a MULTCONF row for tnIdConf. If SQLValor returns null, ToString throws
			// before anything is logged.
			lDatos._MultConf = DB.SQLValor("MULTCONF", "IDCONF", tnIdConf.ToString(), "CODIGO", "OFFLINE").ToString();
			lDatos._Usuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
			lDatos._BdOffline = clsOfflineUtils.ObtenerNombreBdReal("OFFLINE");
			lDatos._Sucursal = String.Empty;
			lDatos._PathFolderInicial = TempFolderName;
			lDatos._IniServidor = DB._GetVariable("wc_iniservidor").ToString().ToLower();
			lDatos._EnvioArticulos = false;
			lDatos._FechaInicial = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
			lDatos._FechaFinal = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
			lDatos._TipoCom = nTipoCom;
			lDatos._IsCentral = isCentral;

			Log_comoffDto lLogComoff = logRepository.GetDto(lDatos);
			lLogComoff.TipoDato = "01";
			lLogComoff.Resultado = nResult;
			lLogComoff.Detalle = mensaje;

			logRepository.Insert(lLogComoff);
			// Here the unit of work is committed and disposed locally, unlike the other methods,
			// which insert through a repository the caller passes in.
			_offlineUnitOfWork.SaveChanges();
			_offlineUnitOfWork.Dispose();
		}

		/// <summary>
		/// Modifica la cadena hora pasada en funcion de si el valor es positivo o negativo
		/// </summary>
		/// <param name="tcHora"></param>
		/// <param name="tnValor"></param>
		/// <returns></returns>
		internal static string Modificar_Hora(string tcHora, int tnValor)
		{
			string lcResultado = string.Empty;
			int lnHora = 0;
			int lnMinutos = 0;

			// Empty, colon-less or unparsable input leaves the hour and minutes at 0, so the shift
			// is applied from "00:00". Input with more than one colon is ignored the same way.
			if (!string.IsNullOrWhiteSpace(tcHora))
			{
				if (tcHora.Contains(":"))
				{
					string[] lcDatos = tcHora.Split(new Char[] { ':' });
					if (lcDatos.Length == 2)
					{
						try
						{
							lnHora = Convert.ToInt16(lcDatos[0]);
							lnMinutos = Convert.ToInt16(lcDatos[1]);
						}
						catch (Exception lError)
						{
							lnHora = 0;
							lnMinutos = 0;
						}
					}
				}
			}
			// A zero tnValor falls into the else branch, where a result of zero minutes keeps
			// the current hour.
			if (tnValor > 0)
			{
				if (lnMinutos + tnValor >= 60)
				{
					lnHora++;
					int lnModulo;
					// After the increment the hour can be 24. DivRem by 24 wraps it to 0, so the
					// modulo is never above 23. Example: "23:50" plus 15 gives hour 24, wrapped to
					// 0, and minutes 50 + 15 - 60 = 5, so the result is "00:05". Only one hour is
					// carried, so tnValor is expected to stay below 60.
					int lnResultado = Math.DivRem(lnHora, 24, out lnModulo);
					lnHora = lnModulo > 23 ? 0 : lnModulo;
					lnMinutos = lnMinutos + tnValor - 60;
					lcResultado = Convert.ToString(lnHora).PadLeft(2, '0') + ":" + Convert.ToString(lnMinutos).PadLeft(2, '0');
				}
				else
				{
					lcResultado = Convert.ToString(lnHora).PadLeft(2, '0') + ":" + Convert.ToString(lnMinutos + tnValor).PadLeft(2, '0');
				}
			}
			else
			{
				if (lnMinutos + tnValor < 0)
				{
					lnHora--;
					int lnModulo;
					// After the decrement the hour can be -1. DivRem by 24 keeps the sign of the
					// dividend, so a negative remainder is mapped to 23. Example: "00:10" minus 15
					// gives hour -1, mapped to 23, and minutes 10 - 15 + 60 = 55, so the result is
					// "23:55". A result of exactly zero minutes does not borrow an hour: "10:15"
					// minus 15 gives "10:00".
					int lnResultado = Math.DivRem(lnHora, 24, out lnModulo);
					lnHora = lnModulo < 0 ? 23 : lnModulo;
					lnMinutos = lnMinutos + tnValor + 60;
					lcResultado = Convert.ToString(lnHora).PadLeft(2, '0') + ":" + Convert.ToString(lnMinutos).PadLeft(2, '0');
				}
				else
				{
					lcResultado = Convert.ToString(lnHora).PadLeft(2, '0') + ":" + Convert.ToString(lnMinutos + tnValor).PadLeft(2, '0');
				}
			}
			return lcResultado;
		}

		/// <summary>
		/// Metodo que vuelca los datos del fichero xml recibido del servidor a las tablas correspondientes
		/// </summary>
		/// <param name="tcNombreTabla"></param>
		/// <param name="tcTablaTemp"></param>
		/// <returns></returns>
		internal static bool Volcar_Tabla_Servidor(string tcNombreTabla, string tcTablaTemp)
		{
			string lcMensaje = string.Empty;
			string lcBaseDato = string.Empty;
			string lcNombreFichero = Path.Combine(TempFolderName, tcTablaTemp);

			if (!File.Exists(lcNombreFichero))
			{
				return false;
			}

			DataTable ldtEstructuraTabla = new DataTable();

			FUNCTIONS._Xml2Datatable(lcNombreFichero, ref ldtEstructuraTabla);

			//Nos quitamos los espacios del nombre de la tabla antes de volcar los datos
			tcNombreTabla = tcNombreTabla.Trim();

			//Obtenemos la base de datos
			lcBaseDato = DB.SQLDatabase("OFFLINE", tcNombreTabla);

			//Antes de volcar los datos eliminamos los que tiene para que no se dupliquen al actualizarlos
			if (tcNombreTabla != "VARIABLES")
			{
				// VARIABLES is the only table that is not emptied. Every other table is fully
				// replaced by the file contents, and the listed tables are then inserted row by
				// row.
				DB.SQLExec("DELETE FROM " + lcBaseDato);
			}

			// Only the tables listed here are refilled. Any other table name was already emptied
			// above and stays empty, yet the method still returns true.
			switch (tcNombreTabla)
			{

				case "SUCURSALES":
					foreach (DataRow lrDatos in ldtEstructuraTabla.Rows)
					{
						DB.SQLExec(" INSERT INTO " + lcBaseDato + " (CODIGO,NOMBRE,ULTFECENV,ULTFECREC,LICENCIA,ACTIVA,DELDOCS,ENV_FOTO,CARGAINI,DELMANTES) " +
							" VALUES (" + DB.SQLString(lrDatos["CODIGO"]) + ", " + DB.SQLString(lrDatos["NOMBRE"]) + ", " + DB.SQLString(lrDatos["ULTFECENV"]) + ", " + DB.SQLString(lrDatos["ULTFECREC"]) + ", " +
							DB.SQLString(lrDatos["LICENCIA"]) + ", " + DB.SQLString(lrDatos["ACTIVA"]) + ", " + DB.SQLString(lrDatos["DELDOCS"]) + ", " +
							DB.SQLString(lrDatos["ENV_FOTO"]) + ", " + DB.SQLString(lrDatos["CARGAINI"]) + ", " + DB.SQLString(lrDatos["DELMANTES"]) + ") ");
					}
					break;

				case "SUCURALM":
					foreach (DataRow lrDatos in ldtEstructuraTabla.Rows)
					{
						DB.SQLExec(" INSERT INTO " + lcBaseDato + " (LINIA,SUCURSAL,ALMACEN) " +
							" VALUES (" + DB.SQLString(lrDatos["LINIA"]) + ", " + DB.SQLString(lrDatos["SUCURSAL"]) + ", " + DB.SQLString(lrDatos["ALMACEN"]) + ") ");
					}
					break;

				case "SUCURLET":
					foreach (DataRow lrDatos in ldtEstructuraTabla.Rows)
					{
						DB.SQLExec(" INSERT INTO " + lcBaseDato + " (LINIA,SUCURSAL,LETRA) " +
							" VALUES (" + DB.SQLString(lrDatos["LINIA"]) + ", " + DB.SQLString(lrDatos["SUCURSAL"]) + ", " + DB.SQLString(lrDatos["LETRA"]) + ") ");
					}
					break;

				case "SUCURCAJA":
					foreach (DataRow lrDatos in ldtEstructuraTabla.Rows)
					{
						DB.SQLExec(" INSERT INTO " + lcBaseDato + " (LINIA,SUCURSAL,CAJA) " +
							" VALUES (" + DB.SQLString(lrDatos["LINIA"]) + ", " + DB.SQLString(lrDatos["SUCURSAL"]) + ", " + DB.SQLString(lrDatos["CAJA"]) + ") ");
					}
					break;

				case "PRIORIDAD":
					foreach (DataRow lrDatos in ldtEstructuraTabla.Rows)
					{
						DB.SQLExec(" INSERT INTO " + lcBaseDato + " (IDTABREL,PRIO_DATOS,CTRL_DATOS) " +
							" VALUES (" + DB.SQLString(lrDatos["IDTABREL"]) + ", " + DB.SQLString(lrDatos["PRIO_DATOS"]) + ", " + DB.SQLString(lrDatos["CTRL_DATOS"]) + ") ");
					}
					break;
			}

			return true;
		}

		// Si hay guardado una copia de seguridad en caso de estar activada
		internal static bool SaveBackup(string tcFicheroZip, OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository)
		{
			string lcRutaDestino = string.Empty;
			string lcSucursal = string.Empty;
			string lcRutaFichero = string.Empty;
			string lcOrigFileName = string.Empty;
			bool llRutaCorrecta = true;

			if (datos._Backup)
			{
				_TextStepDetalle = ("Realizando copia de seguridad del fichero " + tcFicheroZip);
				_TextStepProgreso = _TextStepDetalle;
				_PorcenProgreso = IncrementarBarraProgreso();

				lcSucursal = datos._Sucursal;
				lcRutaFichero = Path.Combine(datos._BackupPath, "SUCURNET" + lcSucursal);

				//Comprobamos que exista la carpeta backup y si no la creamos
				if (!Directory.Exists(lcRutaFichero))
				{
					Log_comoffDto lLogComoff = logRepository.GetDto(datos);
					lLogComoff.TipoDato = ("01");
					lLogComoff.Resultado = 1;
					lLogComoff.Detalle = "Se ha creado la siguiente ruta para almacenar los ficheros de la copia de seguridad: " + lcRutaFichero;

					try
					{
						Directory.CreateDirectory(lcRutaFichero);
					}
					catch (Exception lError)
					{
						lLogComoff.Resultado = 2;
						lLogComoff.Detalle = "No se ha podido realizar la copia de seguridad de los ficheros descargados revise si existe la ruta indicada en la configuración o si el usuario de Windows tiene permisos para acceder a dicha carpeta " + lcRutaFichero;
						llRutaCorrecta = false;
					}

					logRepository.Insert(lLogComoff);

				}

				lcOrigFileName = Path.Combine(TempFolderName, tcFicheroZip);
				// If the backup folder could not be created, no copy is made and no files are
				// pruned, but the temporary zip is still deleted below.
				if (llRutaCorrecta && File.Exists(lcOrigFileName))
				{
					File.Copy(lcOrigFileName, Path.Combine(lcRutaFichero, tcFicheroZip), true);

					Log_comoffDto lLogComodDto = logRepository.GetDto(datos);
					lLogComodDto.TipoDato = ("01");
					lLogComodDto.Resultado = 1;
					lLogComodDto.Detalle = "Se ha realizado la copia de seguridad de los ficheros descargados en la siguiente ruta: " + lcRutaFichero;

					logRepository.Insert(lLogComodDto);

				}

				//Segunda Parte de Backup, hay que eliminar los excedentes de archivos si los hay
				if (llRutaCorrecta && datos._BackupNumArchivos > 0)
				{
					int lnBackupNumArchivos = datos._BackupNumArchivos;
					//contamos numero de ficheros que hay en la ruta en concreto de la sucursal
					string[] lcFileNamesBack = System.IO.Directory.GetFiles(lcRutaFichero, "*.zip");
					int lnFiles = lcFileNamesBack.Length;
					if (lnFiles > lnBackupNumArchivos)
					{
						lnFiles -= lnBackupNumArchivos;
						for (int i = 0; i < lnFiles; i++)
						{
							if (File.Exists(lcFileNamesBack[i]))
							{
								File.Delete(lcFileNamesBack[i]);
							}
						}
					}
				}
			}

			// The downloaded zip is always deleted from the temporary folder, including when
			// backups are off or the copy was skipped. If the file is already gone, File.Delete
			// does not throw.
			File.Delete(Path.Combine(TempFolderName, tcFicheroZip));
			return true;
		}

		/// <summary>
		/// Obtiene la ruta donde está ubicado el fichero batuz para añadirlo o actualizarlo posteriormente en el servidor
		/// </summary>
		/// <param name="lcGrupoEmpresa"></param>
		/// <param name="lcEmpresa"></param>
		/// <returns></returns>
		internal static string ObtenerRutaFicheroBatuz(string lcGrupoEmpresa, string lcEmpresa)
		{
			string lcRutaFicheroBatuz;

			if (EW_GLOBAL._ModuloActivo("FACTUCERT") && AddonsController.Instance.AddonsManager.IsLoaded("FACTUCERT"))
			{
				lcRutaFicheroBatuz = Path.Combine((((IModuloFactucert)AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT")).ObtenerRutaFicherosBatuz(lcEmpresa)), lcGrupoEmpresa, lcEmpresa);
			}
			else
			{
				lcRutaFicheroBatuz = Path.Combine(DB._GetVariable("wc_iniservidor").ToString().ToLower(), "DOCS_SAGE", lcGrupoEmpresa, lcGrupoEmpresa, lcEmpresa);
			}

			return lcRutaFicheroBatuz;
		}

		/// <summary>
		/// Inserta los datos de la tabla en modo bulk en la base de datos original o en la temporal,
		/// vaciando previamente la tabla destino si se indica
		/// </summary>
		/// <param name="tablaDatos"></param>
		/// <param name="originalDatabaseName"></param>
		/// <param name="tableName"></param>
		/// <param name="useTempDatabase"></param>
		/// <param name="emptyOldTable"></param>
		/// <returns></returns>
		internal static bool InsertarTablaBaseDatosBulk(DataTable tablaDatos, string originalDatabaseName, string tableName, bool useTempDatabase, bool emptyOldTable)
		{
			if (emptyOldTable)
			{
				if (useTempDatabase)
				{
					// This path uses the temporary database built from _cRaizDataBaseTemporal
					// and the original database name.
					DB.SQLExec("DELETE FROM " + _cRaizDataBaseTemporal + originalDatabaseName + ".dbo." + tableName);
				}
				else
				{
					DB.SQLExec("DELETE FROM " + DB.SQLDatabase(originalDatabaseName, tableName));
				}
			}

			if (useTempDatabase)
			{
				InsertarDatosBulkMode(tablaDatos, _cRaizDataBaseTemporal + originalDatabaseName + ".dbo." + tableName);
			}
			else
			{
				InsertarDatosBulkMode(tablaDatos, DB.SQLDatabase(originalDatabaseName, tableName));
			}
			return true;
		}

		/// <summary>
		/// Crea en la base de datos temporal la tabla con la estructura de la original y vuelca en ella los datos en modo bulk,
		/// descartando las columnas de control de comunicaciones y las que no existen en la tabla original
		/// </summary>
		/// <param name="tablaDatos"></param>
		/// <param name="originalDatabaseName"></param>
		/// <param name="tableName"></param>
		/// <param name="temporalDatabaseName"></param>
		/// <returns></returns>
		internal static bool InsertarTablaBaseDatosBulk(DataTable tablaDatos, string originalDatabaseName, string tableName, string temporalDatabaseName)
		{
			int lnPosicion = 0;
			string lcCampos = string.Empty;
			DataTable ldtEstructura = new DataTable();
			string lcTablaOriginal = tableName;

			// Only the first of _CREATED, _MODIFIED or _ESPECIAL found cuts the name. Each
			// position is measured on the untouched tableName, while the cut is made on
			// lcTablaOriginal. For example, "ARTICULO_MODIFIED" becomes "ARTICULO", and "ARTICULO"
			// is the table whose structure is read.
			lnPosicion = tableName.IndexOf("_CREATED");
			if (lnPosicion > 0)
			{
				lcTablaOriginal = lcTablaOriginal.Substring(0, lnPosicion);
			}
			lnPosicion = tableName.IndexOf("_MODIFIED");
			if (lnPosicion > 0)
			{
				lcTablaOriginal = lcTablaOriginal.Substring(0, lnPosicion);
			}
			lnPosicion = tableName.IndexOf("_ESPECIAL");
			if (lnPosicion > 0)
			{
				lcTablaOriginal = lcTablaOriginal.Substring(0, lnPosicion);
			}

			try
			{
				DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(originalDatabaseName, lcTablaOriginal) + " WHERE 1 = 2", ref ldtEstructura);

				for (int i = 0; i < tablaDatos.Columns.Count; i++)
				{
					if (ldtEstructura.Columns.Contains(tablaDatos.Columns[i].ColumnName.ToUpper()))
					{
						string lcColumna = tablaDatos.Columns[i].ColumnName.ToUpper();
						// The control columns VISTA, COM_ESTADO, COM_FECHA, COM_INI and SUCURSAL
						// are kept out of the temporary table. The removal loop below must use the
						// same list, or the column mappings will not match.
						if (lcColumna != "VISTA" && lcColumna != "COM_ESTADO" && lcColumna != "COM_FECHA" && lcColumna != "COM_INI" && lcColumna != "SUCURSAL")
						{
							if (!string.IsNullOrWhiteSpace(lcCampos))
							{
								lcCampos = lcCampos + ", [" + tablaDatos.Columns[i].ColumnName.ToUpper() + "]";
							}
							else
							{
								lcCampos = "[" + tablaDatos.Columns[i].ColumnName.ToUpper() + "]";
							}
						}
					}
				}

				// SELECT ... INTO with WHERE 1 = 2 creates an empty table with the original column
				// types, using only the columns that also arrived in the data. If no column
				// matches, lcCampos is empty, the statement fails, and the bulk copy below hits a
				// missing table.
				DB.SQLExec("SELECT " + lcCampos + " INTO " + temporalDatabaseName + ".dbo." + tableName + " FROM " + DB.SQLDatabase(originalDatabaseName, lcTablaOriginal) + " WHERE 1 = 2");

				// The loop walks backwards because removing columns while iterating forwards would
				// skip the column that follows each removed one. After this loop, tablaDatos holds
				// exactly the columns used to create the temporary table, so the bulk copy
				// mappings match.
				for (int i = tablaDatos.Columns.Count - 1; i >= 0; i--)
				{
					string lcColumna = tablaDatos.Columns[i].ColumnName.ToUpper();
					if (lcColumna == "VISTA" || lcColumna == "COM_ESTADO" || lcColumna == "COM_FECHA" || lcColumna == "COM_INI" || lcColumna == "SUCURSAL")
					{
						if (tablaDatos.Columns.Contains(lcColumna))
						{
							tablaDatos.Columns.Remove(lcColumna);
						}
					}
					else if (!ldtEstructura.Columns.Contains(lcColumna) && tablaDatos.Columns.Contains(lcColumna))
					{
						tablaDatos.Columns.Remove(lcColumna);
					}
				}

				InsertarDatosBulkMode(tablaDatos, temporalDatabaseName + ".dbo." + tableName);
			}
			catch (Exception lError)
			{
				_TextStepDetalle = ("ERROR: ######################################################## ");
				_TextStepDetalle = ("ERROR: " + lError.Message + " ==> Base de datos: " + temporalDatabaseName + " Tabla: " + tableName);
				_TextStepDetalle = ("ERROR: ######################################################## ");
				return false;
			}
			return true;
		}

    #endregion



    #region MÉTODOS DE CONVERSIÓN FORMATOS

    /// <summary>
    /// Lee uno de los formatos de archivo y lo parsea como un datatable
    /// </summary>
    /// <param name="dataFile"></param>
    /// <param name="formatoExportacion"></param>
    /// <returns></returns>
    internal static DataTable ConvertFileToDatatable(string dataFile, FormatoExportacion formatoExportacion)
    {
      try
      {
        DataTable ldtDatos = new DataTable();

        switch (formatoExportacion)
        {
          case FormatoExportacion.XML:
            ldtDatos.ReadXml(dataFile);
            break;

          case FormatoExportacion.JSON_Obsolete:
            //Deserializamos el json
            string lcDatosJson = File.ReadAllText(dataFile);

            //Establecemos el esquema del datatable que debería utilizar para deserializar el json. Esto permite
            //respetar el tipo de los campos de la tabla de base de datos desde la que se ha serializado el información.
            //
            //Si se omite este paso, la casi totalidad de campos serán string, pues se asume el tipo string a todos los
            //valores cuando se trata de un json que ha sido producto de serializar un datatable. Se está a merced de los valores
            //que sí pueden ser parseados como no-string para determinar su tipo correcto y por lo tanto para asignar el correcto
            //tipo a sus columnas correspondientes.
            //
            //Si el json se crea específicamente para este propósito, o implícitamente como en este caso, en que se sabe la tabla
            //de origen y por ende, los tipos de campo a utilizar. 
            //Por esta razón se couere asumir los tipos de la tabla de origen y establecerlos de forma forzada al crear un nuevo datatable.
            DB.SQLExec(string.Format(" SELECT TOP 0 * FROM {0} WHERE 1 = 2", DB.SQLDatabase("OFFLINE", dataFile)), ref ldtDatos);

            DataTableConverter converterFromJson = new DataTableConverter();
            JsonSerializer serializerSeed = JsonSerializer.CreateDefault();
            using (JsonReader readerJson = new JsonTextReader(new StringReader(lcDatosJson)))
            {
              //Necesario para indicar que es el inicio del json
              readerJson.Read();

              //Deserializamos sobre el datatable que hemos obtenido de la BD con la estructura de la tabla, indicándole que en el deserializador
              //se utilizará un semilla de deserialización por defecto.
              converterFromJson.ReadJson(readerJson, typeof(DataTable), ldtDatos, serializerSeed);
            }
            break;

          case FormatoExportacion.SQL_Obsolete:
            throw new Exception("Este método no admite formato de queries SQL. Llamar GetTablaOfflineInsertSQL(...) en su lugar.");

          default:
            throw new Exception("Formato no soportado");
        }
        return ldtDatos;
      }
      catch (Exception lError)
      {
        /*registramos el error*/
        _TextStepDetalle = ("ERROR: ######################################################## ");
        _TextStepDetalle = ("ERROR: Se ha producido un error al leer el fichero " + dataFile + " (" + lError.Message + ").");
        _TextStepDetalle = ("ERROR: ######################################################## ");
        return null;
      }
    }

    internal static bool ConvertIndividualFile(DataTable datos, string path, string nombreTabla, FormatoExportacion formatoExportacion)
    {
      string dataFilePath = Path.Combine(path, nombreTabla + "." + formatoExportacion.ToString());
      if (File.Exists(dataFilePath))
      {
        File.Delete(dataFilePath);
      }
      else
      {
        if (!Directory.Exists(path))
        {
          Directory.CreateDirectory(path);
        }
      }

      switch (formatoExportacion)
      {
        case FormatoExportacion.XML:
          datos.TableName = nombreTabla;
          // The schema is written along with the data so ReadXml can rebuild the column types on
          // the receiving side.
          datos.WriteXml(dataFilePath, XmlWriteMode.WriteSchema);
          break;

        case FormatoExportacion.JSON_Obsolete:
          string jsonData = JsonConvert.SerializeObject(datos, Newtonsoft.Json.Formatting.Indented);
          File.WriteAllText(dataFilePath, jsonData);
          break;

        case FormatoExportacion.SQL_Obsolete:
          string queries = GetTablaDatosComoInserts(datos, nombreTabla);
          File.WriteAllText(dataFilePath, queries);
          break;

        default:
          throw new Exception("Formato no soportado");
      }

      return true;
    }

    internal static string GetTablaDatosComoInserts(DataTable table, string tableName)
    {
      StringBuilder builder = new StringBuilder();
      string columns = "";
      foreach (DataColumn column in table.Columns)
      {
        columns += column.ColumnName + ", ";
      }
      // A table with no columns makes Substring get a negative length and throw.
      columns = "(" + columns.Substring(0, columns.Length - 2) + ")";

      // The doubled braces give a literal {database} placeholder that callers must replace.
      string insertBase = string.Format("INSERT INTO [{{database}}].dbo.{0} {1} VALUES ", tableName, columns);


      //Se itera el datatable y se monta una sentencia de insert por cada fila del datatable
      foreach (DataRow row in table.Rows)
      {
        string values = "";
        foreach (DataColumn column in table.Columns)
        {
          if (row[column] == null || row[column] == DBNull.Value)
          {
            values += " NULL, ";
          }
          else if (row[column] is bool)
          {
            values += Convert.ToInt16(row[column]).ToString() + ", ";
          }
          else if (row[column] is string)
          {
            // Single quotes are replaced by an acute accent instead of being doubled, so the
            // stored text differs from the source text.
            values += "'" + row[column].ToString().Replace('\'', '´') + "', ";
          }
          else if (row[column] is DateTime)
          {
            values += "'" + ((DateTime)row[column]).ToString("yyyy-MM-ddTHH:mm:ss") + "', ";
          }
          else if (clsOffLine.IsNumeric(column.DataType))
          {
            // A decimal comma from the current culture is turned into a dot so SQL Server can
            // parse the number.
            values += row[column].ToString().Replace(',', '.') + ", ";
          }
          else
          {
            values += row[column].ToString() + ", ";
          }
        }
        builder.Append(insertBase + "(" + values.Substring(0, values.Length - 2) + "); " + Environment.NewLine);
      }

      return builder.ToString();
    }

    internal static List<DataTable> ConvertirFicheroXML()
    {
      List<DataTable> ltDatosXML = new List<DataTable>();
      string ficherosPath = TempFolderName;
      if (Directory.Exists(ficherosPath))
      {
        foreach (string ficheroXML in Directory.GetFiles(ficherosPath, "*.xml"))
        {
          DataTable datosXml = ConvertFileToDatatable(ficheroXML, FormatoExportacion.XML);
          // If a file fails to parse, a null entry is added to the list, so consumers must check
          // for null.
          ltDatosXML.Add(datosXml);
        }
      }
      return ltDatosXML;
    }

    #endregion



    #region MÉTODOS Mantenimiento Eliminar Ultimo Log almacenado en el tablespace OFFLINE
    /// <summary>
    /// Eliminamos el último log que se ha generado en la BD y actualizamos el datatable con los nuevos datos
    /// </summary>
    internal static void VaciarUltimoLog(OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository)
    {
      DateTime ldFecha = DateTime.Today;
      // This deletes logs older than _UltimoLog months before today. With 0, everything dated
      // before today is deleted.
      ldFecha = ldFecha.AddMonths(datos._UltimoLog * -1);

      DB.SQLExec("DELETE FROM " + DB.SQLDatabase("OFFLINE", "LOG_COMOFF") + " WHERE FECHA < " + DB.SQLString(ldFecha));

      Log_comoffDto lLogComoff = logRepository.GetDto(datos);
      lLogComoff.TipoDato = ("01");
      lLogComoff.Resultado = 1;// resultado esta a 1 porque es informativo y no un error
      lLogComoff.Detalle = "Revisar el log de comunicaciones";

      logRepository.Insert(lLogComoff);

      _TextStepDetalle = ("Revisando el log de comunicaciones");
      _TextStepProgreso = _TextStepDetalle;
      _PorcenProgreso = IncrementarBarraProgreso();


    }

    #endregion

    protected internal static void _ObtenerConfiguracionEmail(SendMail toSendMail)
    {
      ConfigComunicaBizRule loGetConfig = new ConfigComunicaBizRule();

      loGetConfig._Load();


      toSendMail._ConfigDirectEmail = new Dictionary<string, object>();

      String lcRutaFirmaFisica = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "email\\offline\\");

      toSendMail._ConfigDirectEmail.Add("email", Convert.ToString(loGetConfig._EmailFrom).Trim());
      toSendMail._ConfigDirectEmail.Add("nombremail", Convert.ToString(loGetConfig._NombreMail).Trim());
      toSendMail._ConfigDirectEmail.Add("smtp", Convert.ToString(loGetConfig._Smtp).Trim());
      toSendMail._ConfigDirectEmail.Add("usuariosmtp", Convert.ToString(loGetConfig._UserMail).Trim());
      toSendMail._ConfigDirectEmail.Add("puertosmtp", Convert.ToString(loGetConfig._Port).Trim());
      toSendMail._ConfigDirectEmail.Add("ssl", Convert.ToString(loGetConfig._CifradoSSL).Trim());
      toSendMail._ConfigDirectEmail.Add("passwordsmtp", loGetConfig._ClaveMail);
      toSendMail._ConfigDirectEmail.Add("firma", loGetConfig._Firma);
      toSendMail._ConfigDirectEmail.Add("rutafirma", lcRutaFirmaFisica);
      toSendMail._ConfigDirectEmail.Add("tipoconexion", Convert.ToInt32(loGetConfig._TipoConexion));
      toSendMail._ConfigDirectEmail.Add("almacentokens", "Offline");
    }
  }
}
