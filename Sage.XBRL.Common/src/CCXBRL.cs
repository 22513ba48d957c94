namespace Sage.XBRL
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.IO.Compression;
	using System.Linq;
	using System.Reflection;
	using System.Security.Cryptography;
	using System.Text;
	using System.Xml;
	using Sage.XBRL.Enums;

	/// <summary>
	/// Componente común del depósito de cuentas: recoge los datos (ejercicios, cabecera, portada,
	/// balances, datos del depósito, datos legales y ficheros), los valida con las expresiones de
	/// validación (Sage.XBRL.Expressions) y genera el depósito: el fichero XBRL en la carpeta
	/// temporal, el ZIP en la carpeta de destino, su MD5, la huella, el código 2D y los PDF. El
	/// programa D2 se llama para abrir el depósito y para la presentación telemática.
	/// </summary>
	public class CCXBRL
	{
		private const string TipoExpresiones = "Sage.XBRL.Expressions.CSharpBOE, Sage.XBRL.Expressions";

		private string _md5 = "";
		private string _2d = "";

		public CCXBRL()
		{
			Ejercicios = new Ejercicios();
			DatosCabecera = new DatosCabecera();
			DatosPortada = new DatosPortadaCollection();
			DatosBalance = new DatosBalanceCollection();
			DatosDeposito = new DatosDepositoCollection();
			DatosLegales = new DatosLegalesCollection();
			Ficheros = new Ficheros();
			Errores = new List<Error>();
			Huella = "";
			FormatoEjecucion = TipoSalida.Empresa;
		}

		public int VersionExpressions { get; set; }

		public string NombreDeposito { get; set; }

		/// <summary>
		/// Carpeta de trabajo: el depósito se carga en la subcarpeta NombreDeposito.
		/// </summary>
		public string TempPath { get; set; }

		/// <summary>
		/// Carpeta donde se deja el ZIP del depósito.
		/// </summary>
		public string DestinationPath { get; set; }

		public string IntecoPath { get; set; }

		public string RutaFicheroPDF { get; set; }

		/// <summary>
		/// Ruta del ZIP; vacía, es NombreDeposito.zip en DestinationPath.
		/// </summary>
		public string RutaFicheroZIP { get; set; }

		/// <summary>
		/// Ejecutable del programa D2 del Registro Mercantil.
		/// </summary>
		public string D2File { get; set; }

		public TipoSalida FormatoEjecucion { get; set; }

		public int ForzarEnvio { get; set; }

		/// <summary>
		/// Certificado del acuerdo de aprobación de las cuentas, que va en el ZIP.
		/// </summary>
		public string PathCertificadoAcuerdo { get; set; }

		/// <summary>
		/// "SI" añade al ZIP la huella del depósito (huella.txt).
		/// </summary>
		public string AdjuntarHuella { get; set; }

		public bool VersionCOVID { get; set; }

		public Ejercicios Ejercicios { get; private set; }

		public DatosCabecera DatosCabecera { get; private set; }

		public DatosPortadaCollection DatosPortada { get; private set; }

		public DatosBalanceCollection DatosBalance { get; private set; }

		public DatosDepositoCollection DatosDeposito { get; private set; }

		public DatosLegalesCollection DatosLegales { get; private set; }

		public Ficheros Ficheros { get; private set; }

		public List<Error> Errores { get; private set; }

		/// <summary>
		/// Huella digital (SHA-256) del fichero XBRL y de los adjuntos, que se calcula al pregenerar.
		/// </summary>
		public string Huella { get; private set; }

		public string GetNameZIP
		{
			get
			{
				return DameNombreFicheroZIP();
			}
		}

		/// <summary>
		/// MD5 del último ZIP generado.
		/// </summary>
		public string GetMD5
		{
			get
			{
				return _md5;
			}
		}

		/// <summary>
		/// El último código 2D creado con Create2D.
		/// </summary>
		public string Get2D
		{
			get
			{
				return _2d;
			}
		}

		/// <summary>
		/// Valida y, si no hay errores bloqueantes o se ignoran, genera el depósito y su ZIP.
		/// </summary>
		public void Execute(bool ignoreErrors)
		{
			Validar();
			if (!ignoreErrors && HayErroresBloqueantes())
			{
				return;
			}
			EscribirDeposito();
			Huella = CalcularHuella();
			GenerarZIP();
		}

		/// <summary>
		/// Sólo valida: deja los errores en Errores sin generar nada.
		/// </summary>
		public void Simulate()
		{
			Validar();
		}

		public void BorrarDepositoD2()
		{
			Errores.Clear();
			string carpeta = CarpetaDeposito();
			if (Directory.Exists(carpeta))
			{
				Directory.Delete(carpeta, true);
			}
		}

		public void CargarDepositoD2()
		{
			Errores.Clear();
			EscribirDeposito();
		}

		/// <summary>
		/// Valida el depósito; con cualquier error, también recomendado, lanza una excepción y los
		/// errores quedan en Errores.
		/// </summary>
		public void ValidarDepositoD2()
		{
			Validar();
			LanzarSiHayErrores();
		}

		/// <summary>
		/// Valida y calcula la huella del depósito cargado. Con errores bloqueantes no hay huella.
		/// </summary>
		public void PreGenerarDepositoD2()
		{
			Validar();
			if (!HayErroresBloqueantes())
			{
				EscribirDeposito();
				Huella = CalcularHuella();
			}
			LanzarSiHayErrores();
		}

		/// <summary>
		/// Valida y genera el ZIP del depósito en DestinationPath.
		/// </summary>
		public void GenerarDepositoD2()
		{
			Validar();
			if (!HayErroresBloqueantes())
			{
				EscribirDeposito();
				Huella = CalcularHuella();
				GenerarZIP();
			}
			LanzarSiHayErrores();
		}

		/// <summary>
		/// Termina el envío: genera el ZIP definitivo, con el certificado del acuerdo y la huella, y
		/// deja sus ficheros en la carpeta NombreDeposito de DestinationPath, que es lo que queda del
		/// depósito cuando el programa borra después el ZIP (DepositoCuentas.GenerateXBRL).
		/// </summary>
		public void TerminarEnvioD2()
		{
			Validar();
			if (!HayErroresBloqueantes())
			{
				EscribirDeposito();
				Huella = CalcularHuella();
				GenerarZIP();
				string carpeta = Path.Combine(DestinationPath, NombreDeposito);
				if (Directory.Exists(carpeta))
				{
					Directory.Delete(carpeta, true);
				}
				ZipFile.ExtractToDirectory(DameNombreFicheroZIP(), carpeta);
			}
			LanzarSiHayErrores();
		}

		/// <summary>
		/// Carga el depósito y lo abre con el programa D2.
		/// </summary>
		public void AperturaDepositoD2()
		{
			Errores.Clear();
			if (!File.Exists(D2File))
			{
				Errores.Add(new Error(TiposError.Sistema, 0, string.Format("No se encuentra el programa D2 {0}.", D2File)));
				LanzarSiHayErrores();
			}
			EscribirDeposito();
			Process.Start(new ProcessStartInfo(D2File, "\"" + CarpetaDeposito() + "\"") { UseShellExecute = false });
		}

		/// <summary>
		/// Valida y escribe el borrador en PDF del depósito en RutaFicheroPDF; los errores de la
		/// validación quedan en Errores.
		/// </summary>
		public bool GenerarPDF()
		{
			Validar();
			return File.Exists(CreatePDF());
		}

		/// <summary>
		/// Entrega el ZIP y el PDF al D2 para la presentación telemática.
		/// </summary>
		public void PresentacionTelematica()
		{
			Errores.Clear();
			if (!SendToWebD2(DameNombreFicheroZIP(), RutaFicheroPDF))
			{
				Errores.Add(new Error(TiposError.Sistema, 0, "El D2 no ha completado la presentación telemática."));
			}
		}

		/// <summary>
		/// Llama al D2 con el ZIP y el PDF del depósito y espera a que termine; true si acaba sin error.
		/// </summary>
		public bool SendToWebD2(string _ZipFile, string _PdfFile)
		{
			if (!File.Exists(D2File))
			{
				throw new FileNotFoundException(string.Format("No se encuentra el programa D2 {0}.", D2File), D2File);
			}
			using (Process d2 = Process.Start(new ProcessStartInfo(D2File, "\"" + _ZipFile + "\" \"" + _PdfFile + "\"") { UseShellExecute = false }))
			{
				d2.WaitForExit();
				return d2.ExitCode == 0;
			}
		}

		/// <summary>
		/// true si la versión instalada del D2 es la indicada o posterior.
		/// </summary>
		public bool CorrectVersionD2(string _VersionToCheck)
		{
			Version instalada, requerida;
			return Version.TryParse(ProductVersion(), out instalada) && Version.TryParse(_VersionToCheck, out requerida) && instalada >= requerida;
		}

		/// <summary>
		/// Versión del programa D2 (D2File); vacía si no está instalado.
		/// </summary>
		public string ProductVersion()
		{
			// Sin el D2 instalado no hay versión: "" (los llamadores la comparan como texto y la
			// leen con Version.TryParse).
			if (!File.Exists(D2File))
			{
				return "";
			}
			return FileVersionInfo.GetVersionInfo(D2File).ProductVersion ?? "";
		}

		/// <summary>
		/// Código 2D del depósito: NIF, ejercicio, modelo, MD5 del ZIP y huella, separados por "|".
		/// </summary>
		public string Create2D()
		{
			DatosPortada nif = DatosPortada.Find(d => d.CodigoPreimpreso == "01010");
			_2d = string.Join("|", nif == null ? "" : nif.Valor, DatosCabecera.Ejercicio.ToString(), DatosCabecera.TipoBalance.ToString(), _md5, Huella);
			return _2d;
		}

		/// <summary>
		/// Escribe el PDF del depósito (datos y errores) en RutaFicheroPDF, o junto al ZIP si está
		/// vacía, y devuelve su ruta.
		/// </summary>
		public string CreatePDF()
		{
			string ruta = string.IsNullOrEmpty(RutaFicheroPDF) ? Path.ChangeExtension(DameNombreFicheroZIP(), ".pdf") : RutaFicheroPDF;
			List<string> lineas = new List<string>();
			lineas.Add("Depósito de cuentas " + NombreDeposito);
			lineas.Add("Empresa: " + DatosCabecera.Empresa + "   Registro Mercantil: " + DatosCabecera.RegistroMercantil + "   Modelo: " + DatosCabecera.TipoBalance);
			foreach (Ejercicio ejercicio in Ejercicios)
			{
				lineas.Add(string.Format(Common.Tools.CultureInfo, "Ejercicio {0}: {1:d} - {2:d}", ejercicio.Anyo, ejercicio.FechaInicio, ejercicio.FechaFin));
			}
			lineas.Add("");
			lineas.Add("Portada");
			foreach (DatosPortada dato in DatosPortada)
			{
				lineas.Add(dato.Ejercicio.Anyo + "  " + dato.CodigoPreimpreso + "  " + dato.Valor);
			}
			lineas.Add("");
			lineas.Add("Estados contables");
			lineas.AddRange(LineasBalance(null));
			lineas.Add("");
			lineas.Add("Datos del depósito");
			foreach (DatosDeposito dato in DatosDeposito)
			{
				lineas.Add(dato.CodigoPreimpreso + "  " + Formatear(dato.Valor));
			}
			lineas.Add("");
			lineas.Add("Ficheros adjuntos");
			foreach (Fichero fichero in Ficheros)
			{
				lineas.Add(fichero.Tipo + "  " + Path.GetFileName(fichero.FullPath));
			}
			if (Errores.Count > 0)
			{
				lineas.Add("");
				lineas.Add("Errores");
				foreach (Error error in Errores)
				{
					lineas.Add(error.TipoError + "  " + error.Codigo + "  " + error.Descripcion);
				}
			}
			Pdf.Write(ruta, lineas);
			return ruta;
		}

		/// <summary>
		/// Escribe en papel blanco (PDF) un bloque de los estados contables del modelo indicado.
		/// </summary>
		public bool CrearPDFPapelBlanco(TiposBalance modelo, string bloque, string nombrefichero)
		{
			List<string> lineas = new List<string>();
			lineas.Add("Modelo " + modelo + " - " + bloque + "   " + DatosCabecera.Empresa);
			lineas.AddRange(LineasBalance(bloque));
			Pdf.Write(nombrefichero, lineas);
			return File.Exists(nombrefichero);
		}

		private IEnumerable<string> LineasBalance(string bloque)
		{
			return DatosBalance.Where(d => bloque == null || d.CodigoBalance == bloque)
				.Select(d => string.Format(Common.Tools.CultureInfo, "{0}  {1}  {2}  {3:N2}  {4}", d.CodigoBalance, d.Ejercicio.Anyo, d.CodigoPreimpreso, d.Importe, d.Nota));
		}

		private string DameNombreFicheroZIP()
		{
			if (!string.IsNullOrEmpty(RutaFicheroZIP))
			{
				return RutaFicheroZIP;
			}
			return Path.Combine(DestinationPath, NombreDeposito + ".zip");
		}

		private string CarpetaDeposito()
		{
			return Path.Combine(TempPath, NombreDeposito);
		}

		private string FicheroXBRL()
		{
			return Path.Combine(CarpetaDeposito(), NombreDeposito + ".xbrl");
		}

		private bool HayErroresBloqueantes()
		{
			return Errores.Exists(e => e.TipoError != TiposError.Recomendado);
		}

		private void LanzarSiHayErrores()
		{
			if (Errores.Count > 0)
			{
				throw new Exception(string.Format("El depósito tiene {0} errores.", Errores.Count));
			}
		}

		/// <summary>
		/// Rellena Errores: los datos sin los que no hay depósito, los ficheros adjuntos que no
		/// existen y las reglas de las expresiones de validación que no se cumplen.
		/// </summary>
		private void Validar()
		{
			Errores.Clear();
			if (Ejercicios.Count == 0)
			{
				Errores.Add(new Error(TiposError.Obligatorio, 0, "No se ha definido ningún ejercicio."));
			}
			if (string.IsNullOrEmpty(NombreDeposito))
			{
				Errores.Add(new Error(TiposError.Obligatorio, 0, "No se ha informado el nombre del depósito."));
			}
			foreach (string fichero in Ficheros.Select(f => f.FullPath).Concat(string.IsNullOrEmpty(PathCertificadoAcuerdo) ? new string[0] : new[] { PathCertificadoAcuerdo }))
			{
				if (!File.Exists(fichero))
				{
					Errores.Add(new Error(TiposError.Memoria, 0, string.Format("No existe el fichero {0}.", fichero)));
				}
			}
			EvaluarExpresiones();
		}

		/// <summary>
		/// Los juegos de reglas (Tipo de ErrorBOEAttribute) que se aplican a cada modelo: los de
		/// datos y los de cuadres del propio modelo (Normal 0 y 1, Abreviado 2 y 3, Pymes 5 y 6) y
		/// los comunes a todos (8, 9 y 10). Los del modelo mixto (11 y 12) no tienen TiposBalance.
		/// </summary>
		private static readonly Dictionary<TiposBalance, int[]> ReglasDelModelo = new Dictionary<TiposBalance, int[]>
		{
			{ TiposBalance.Normal, new[] { 0, 1, 8, 9, 10 } },
			{ TiposBalance.Abreviado, new[] { 2, 3, 8, 9, 10 } },
			{ TiposBalance.Pymes, new[] { 5, 6, 8, 9, 10 } },
		};

		/// <summary>
		/// Evalúa cada método EvalCode con ErrorBOEAttribute de las expresiones de los juegos de
		/// reglas del modelo del depósito (DatosCabecera.TipoBalance), por Tipo y Orden.
		/// Los avisos (Tipo 8 y 10) son errores recomendados; los demás, de validación.
		/// </summary>
		private void EvaluarExpresiones()
		{
			int[] tipos = ReglasDelModelo[DatosCabecera.TipoBalance];
			Type tipo = Type.GetType(TipoExpresiones);
			if (tipo == null)
			{
				Errores.Add(new Error(TiposError.Sistema, 0, "No se encuentran las expresiones de validación (Sage.XBRL.Expressions)."));
				return;
			}
			object expresiones = Activator.CreateInstance(tipo, this);
			MethodInfo getValue = tipo.GetMethod("GetValue", new[] { typeof(string) });
			var reglas = tipo.GetMethods()
				.Select(m => new { Metodo = m, Regla = (ErrorBOEAttribute)Attribute.GetCustomAttribute(m, typeof(ErrorBOEAttribute)) })
				.Where(r => r.Regla != null && tipos.Contains(r.Regla.Tipo))
				.OrderBy(r => r.Regla.Tipo).ThenBy(r => r.Regla.Orden);
			foreach (var r in reglas)
			{
				object resultado;
				try
				{
					resultado = r.Metodo.Invoke(expresiones, null);
				}
				catch (TargetInvocationException ex)
				{
					Errores.Add(new Error(TiposError.Sistema, r.Regla.Orden, r.Regla.Descripcion + " " + ex.InnerException.Message));
					continue;
				}
				if (resultado is bool && !(bool)resultado)
				{
					Error error = new Error(r.Regla.Tipo == 8 || r.Regla.Tipo == 10 ? TiposError.Recomendado : TiposError.Validacion, r.Regla.Orden, r.Regla.Descripcion);
					error.Cuadro = r.Regla.Cuadro ?? "";
					error.OriginalCondition = r.Regla.Condicion ?? "";
					error.Codes = r.Regla.Codes ?? "";
					error.Condition = error.OriginalCondition;
					List<string> valores = new List<string>();
					foreach (string codigo in error.Codes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()))
					{
						string valor = getValue == null ? "" : Convert.ToString(getValue.Invoke(expresiones, new object[] { codigo }));
						valores.Add(valor);
						error.Condition = error.Condition.Replace("[" + codigo + "]", "\"" + valor + "\"");
					}
					error.Values = string.Join(", ", valores);
					Errores.Add(error);
				}
			}
		}

		/// <summary>
		/// Carga el depósito en su carpeta: el fichero XBRL con los contextos de cada ejercicio y
		/// los datos.
		/// </summary>
		private void EscribirDeposito()
		{
			Directory.CreateDirectory(CarpetaDeposito());
			DatosPortada nif = DatosPortada.Find(d => d.CodigoPreimpreso == "01010");
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
			using (XmlWriter xml = XmlWriter.Create(FicheroXBRL(), settings))
			{
				const string xbrli = "http://www.xbrl.org/2003/instance";
				const string d2 = "urn:deposito-digital";
				xml.WriteStartElement("xbrli", "xbrl", xbrli);
				xml.WriteAttributeString("xmlns", "d2", null, d2);
				xml.WriteStartElement("cabecera", d2);
				foreach (PropertyInfo propiedad in typeof(DatosCabecera).GetProperties())
				{
					xml.WriteAttributeString(propiedad.Name, Formatear(propiedad.GetValue(DatosCabecera, null)));
				}
				xml.WriteAttributeString("VersionCOVID", VersionCOVID ? "1" : "0");
				xml.WriteEndElement();
				foreach (Ejercicio ejercicio in Ejercicios)
				{
					xml.WriteStartElement("context", xbrli);
					xml.WriteAttributeString("id", "E" + ejercicio.Anyo);
					xml.WriteStartElement("entity", xbrli);
					xml.WriteElementString("identifier", xbrli, nif == null ? "" : nif.Valor);
					xml.WriteEndElement();
					xml.WriteStartElement("period", xbrli);
					xml.WriteElementString("startDate", xbrli, Formatear(ejercicio.FechaInicio));
					xml.WriteElementString("endDate", xbrli, Formatear(ejercicio.FechaFin));
					xml.WriteEndElement();
					xml.WriteEndElement();
				}
				foreach (DatosPortada dato in DatosPortada)
				{
					xml.WriteStartElement("portada", d2);
					xml.WriteAttributeString("codigo", dato.CodigoPreimpreso);
					xml.WriteAttributeString("contextRef", "E" + dato.Ejercicio.Anyo);
					xml.WriteString(dato.Valor ?? "");
					xml.WriteEndElement();
				}
				foreach (DatosBalance dato in DatosBalance)
				{
					xml.WriteStartElement("balance", d2);
					xml.WriteAttributeString("bloque", dato.CodigoBalance);
					xml.WriteAttributeString("codigo", dato.CodigoPreimpreso);
					xml.WriteAttributeString("contextRef", "E" + dato.Ejercicio.Anyo);
					xml.WriteAttributeString("nota", dato.Nota ?? "");
					xml.WriteString(Formatear(dato.Importe));
					xml.WriteEndElement();
				}
				foreach (DatosDeposito dato in DatosDeposito)
				{
					xml.WriteStartElement("deposito", d2);
					xml.WriteAttributeString("codigo", dato.CodigoPreimpreso);
					xml.WriteString(Formatear(dato.Valor));
					xml.WriteEndElement();
				}
				foreach (Fichero fichero in Ficheros)
				{
					xml.WriteStartElement("fichero", d2);
					xml.WriteAttributeString("tipo", fichero.Tipo.ToString());
					xml.WriteString(Path.GetFileName(fichero.FullPath));
					xml.WriteEndElement();
				}
				xml.WriteEndElement();
			}
		}

		private static string Formatear(object valor)
		{
			if (valor is DateTime)
			{
				return ((DateTime)valor).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			}
			if (valor is IFormattable)
			{
				return ((IFormattable)valor).ToString(null, CultureInfo.InvariantCulture);
			}
			return Convert.ToString(valor);
		}

		private IEnumerable<string> FicherosDelDeposito()
		{
			yield return FicheroXBRL();
			foreach (Fichero fichero in Ficheros)
			{
				yield return fichero.FullPath;
			}
			if (!string.IsNullOrEmpty(PathCertificadoAcuerdo))
			{
				yield return PathCertificadoAcuerdo;
			}
		}

		private string CalcularHuella()
		{
			using (SHA256 sha = SHA256.Create())
			{
				foreach (string fichero in FicherosDelDeposito())
				{
					byte[] contenido = File.ReadAllBytes(fichero);
					sha.TransformBlock(contenido, 0, contenido.Length, null, 0);
				}
				sha.TransformFinalBlock(new byte[0], 0, 0);
				return Hex(sha.Hash);
			}
		}

		/// <summary>
		/// El ZIP lleva el XBRL, los adjuntos, el certificado del acuerdo y, si AdjuntarHuella es
		/// "SI", la huella; después se calcula su MD5.
		/// </summary>
		private void GenerarZIP()
		{
			string zip = DameNombreFicheroZIP();
			if (File.Exists(zip))
			{
				File.Delete(zip);
			}
			using (ZipArchive archivo = ZipFile.Open(zip, ZipArchiveMode.Create))
			{
				foreach (string fichero in FicherosDelDeposito())
				{
					archivo.CreateEntryFromFile(fichero, Path.GetFileName(fichero));
				}
				if (string.Equals(AdjuntarHuella, "SI", StringComparison.OrdinalIgnoreCase))
				{
					using (StreamWriter huella = new StreamWriter(archivo.CreateEntry("huella.txt").Open()))
					{
						huella.Write(Huella);
					}
				}
			}
			using (MD5 md5 = MD5.Create())
			{
				_md5 = Hex(md5.ComputeHash(File.ReadAllBytes(zip)));
			}
		}

		private static string Hex(byte[] bytes)
		{
			StringBuilder hex = new StringBuilder();
			foreach (byte b in bytes)
			{
				hex.Append(b.ToString("X2"));
			}
			return hex.ToString();
		}
	}
}
