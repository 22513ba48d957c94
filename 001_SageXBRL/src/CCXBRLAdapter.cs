/*
 * Exposes one CCXBRL instance, created in the constructor, to COM callers that can only pass
 * strings, ints and doubles. Callers fill in header, cover, balance, deposit and legal data, run
 * an operation, then read the errors back. Properties pass straight through to that instance. Each
 * operation method replaces the per-type error cache, which CountErrors and GetError later fill
 * from the instance's error list. Exercises must be added with AddEjercicio before cover or
 * balance data refer to them. Two helpers find installed copies of an external program, one
 * through the registry and one through Start Menu shortcuts.
 */
namespace Sage.XBRL
{
	using System;
	using System.Reflection;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using Sage.XBRL.Common;
	using Sage.XBRL.Enums;
	
	/// <summary>
	/// Descripción breve de CCXBRLAdapter.
	/// </summary>
	[ComVisible(true)]
	public class CCXBRLAdapter
	{
		private CCXBRL _ccxbrl;
		/// <summary>
		/// Maps an error-type number to the List&lt;Error&gt; filtered for that type. It stays null
		/// until the first operation runs, and CountErrors and CountAllErrors use that to tell that
		/// nothing has been executed yet.
		/// </summary>
		private Hashtable _errores;
		
		public CCXBRLAdapter()
		{
			_ccxbrl = new CCXBRL();
		}

		public int VersionExpressions
		{
			get
			{
				return _ccxbrl.VersionExpressions;
			}
			set
			{
				_ccxbrl.VersionExpressions = value;
			}
		}
		
		public string NombreDeposito
		{
			get
			{
				return _ccxbrl.NombreDeposito;
			}
			set
			{
				_ccxbrl.NombreDeposito = value;
			}
		}
		
		public string TempPath
		{
			get
			{
				return _ccxbrl.TempPath;
			}
			set
			{
				_ccxbrl.TempPath = value;
			}
		}

		public string DestinationPath
		{
			get
			{
				return _ccxbrl.DestinationPath;
			}
			set
			{
				_ccxbrl.DestinationPath = value;
			}
		}
		
		public string IntecoPath
		{
			get
			{
				return _ccxbrl.IntecoPath;
			}
			set
			{
				_ccxbrl.IntecoPath = value;
			}
		}
		
		public string RutaFicheroPDF
		{
			get
			{
				return _ccxbrl.RutaFicheroPDF;
			}
			set
			{
				_ccxbrl.RutaFicheroPDF = value;
			}
		}
		
		public string RutaFicheroZIP
		{
			get
			{
				return _ccxbrl.RutaFicheroZIP;
			}
			set
			{
				_ccxbrl.RutaFicheroZIP = value;
			}
		}
		
		public string EjecutableD2
		{
			get
			{
				return _ccxbrl.D2File;
			}
			set
			{
				_ccxbrl.D2File = value;
			}
		}
		
		/// <summary>
		/// The int crosses COM as a TipoSalida value. Setting a number the enum does not define
		/// throws ArgumentException before the instance is touched.
		/// </summary>
		public int FormatoSalida
		{
			get
			{
				return (int)_ccxbrl.FormatoEjecucion;
			}
			set
			{
				if (!Enum.IsDefined(typeof(TipoSalida), value))
				{
					throw new ArgumentException("El valor de FormatoSalida no es válido.");
				}
				_ccxbrl.FormatoEjecucion = (TipoSalida)Enum.Parse(typeof(Sage.XBRL.Enums.TipoSalida), value.ToString());
			}
		}

		public int ForzarEnvio
		{
			get
			{
				return _ccxbrl.ForzarEnvio;
			}
			set
			{
				_ccxbrl.ForzarEnvio = value;
			}
		}

		public string PathCertificadoAcuerdo
		{
			get
			{
				return _ccxbrl.PathCertificadoAcuerdo;
			}
			set
			{
				_ccxbrl.PathCertificadoAcuerdo = value;
			}
		}
		
		public string AdjuntarHuella
		{
			get
			{
				return _ccxbrl.AdjuntarHuella;
			}
			set
			{
				_ccxbrl.AdjuntarHuella = value;
			}
		}

		public bool VersionCOVID
        {
			get 
			{
				return _ccxbrl.VersionCOVID;
			}
			set
			{
				_ccxbrl.VersionCOVID = value;
			}
        }

		/// <summary>
		/// Both dates are parsed with Tools.CultureInfo, not the caller's locale, so the strings
		/// must follow that culture's format. A string that cannot be parsed throws.
		/// </summary>
		public void AddEjercicio(int ejercicio, string fechaInicio, string fechaFin)
		{
			_ccxbrl.Ejercicios.Add(ejercicio, Convert.ToDateTime(fechaInicio, Tools.CultureInfo), Convert.ToDateTime(fechaFin, Tools.CultureInfo));
		}
		
		public void AddDatosCabecera(string dato, string valor)
		{
			// dato must match a public instance property name of DatosCabecera exactly, and
			// GetProperty is case-sensitive here. An unknown name throws ArgumentException before
			// any conversion is tried.
			PropertyInfo property = _ccxbrl.DatosCabecera.GetType().GetProperty(dato, BindingFlags.Public | BindingFlags.Instance);
			if (property == null)
			{
				throw new ArgumentException("El dato informado como parámetro no corresponde a ninguna propiedad de DatosCabecera del componente común.");
			}
			Type type = null;
			object valueConverted = null;
			try
			{
				type = property.PropertyType;
				if (type == typeof(bool))
				{
					// "true" and "false" are accepted in any case. Anything else is read as an
					// integer, so "0" gives false, "1" or "5" give true, and "yes" fails
					// conversion.
					if (String.Compare(valor, Boolean.FalseString, true) != 0 && String.Compare(valor, Boolean.TrueString, true) != 0)
					{
						valueConverted = Convert.ToBoolean(Convert.ToInt32(valor));
					}
					else
					{
						valueConverted = Convert.ToBoolean(valor);
					}
				}
				else if (type == typeof(TiposBalance))
				{
					// Enum.Parse accepts a member name or its numeric string, and names are
					// case-sensitive.
					valueConverted = Enum.Parse(typeof(TiposBalance), valor);
				}
                else
				{
					// Convert.ChangeType converts with the current culture.
					valueConverted = Convert.ChangeType(valor, type);
				}
			}
			catch
			{
				// Any conversion failure is rethrown as an ArgumentException that names the target
				// type and the property.
				throw new ArgumentException(string.Format("El valor informado como parámetro no se puede convertir al tipo {0} de la propiedad {1} de DatosCabecera del componente común.", type, dato));
			}
			property.SetValue(_ccxbrl.DatosCabecera, valueConverted, null);
		}
		
		public void AddDatosPortada(int ejercicio, string codigoPreimpreso, string valor)
		{
			// Passes on the exercise entry stored by AddEjercicio, with its dates, rather than the
			// bare number. An exercise number that was never added throws.
			int position =_ccxbrl.Ejercicios.IndexOf(ejercicio);
			if (position == -1)
			{
				throw new Exception(String.Format("El ejercicio {0} no está definido.", ejercicio));
			}
			_ccxbrl.DatosPortada.Add(_ccxbrl.Ejercicios[position], codigoPreimpreso, valor);
		}
		
		public void AddDatosBalance(string codigoBalance, int ejercicio, string codigoPreimpreso, double importe, string nota)
		{
			// Uses the same lookup as AddDatosPortada, so a balance line can only attach to an
			// exercise that has already been added.
			int position = _ccxbrl.Ejercicios.IndexOf(ejercicio);
			if (position == -1)
			{
				throw new Exception(String.Format("El ejercicio {0} no está definido.", ejercicio));
			}
			_ccxbrl.DatosBalance.Add(codigoBalance, _ccxbrl.Ejercicios[position], codigoPreimpreso, importe, nota);
		}
		
		public void AddDatosDeposito(string codigoPreimpreso, object valor)
		{
			_ccxbrl.DatosDeposito.Add(codigoPreimpreso, valor);
		}
		
		public void AddDatosLegales(string codigo, object valor)
		{
			_ccxbrl.DatosLegales.Add(codigo, valor);
		}
		
		public void AddFile(string fullPath, int tipoFichero)
		{
			_ccxbrl.Ficheros.Add(fullPath, tipoFichero);
		}
		
		public void Execute(bool ignoreErrors)
		{
			// Drops the filtered lists cached after the previous run, so CountErrors rebuilds them
			// from the errors this execution produces. Every operation method below resets the
			// cache the same way.
			_errores = new Hashtable();
			_ccxbrl.Execute(ignoreErrors);
		}
		
		public void CargarDepositoD2()
		{
			_errores = new Hashtable();
			_ccxbrl.CargarDepositoD2();
		}

		public void ValidarDepositoD2()
		{
			_errores = new Hashtable();
			_ccxbrl.ValidarDepositoD2();
		}
		
		public void GenerarDepositoD2()
		{
			_errores = new Hashtable();
			_ccxbrl.GenerarDepositoD2();
		}
		
		public void AperturaDepositoD2()
		{
			_errores = new Hashtable();
			_ccxbrl.AperturaDepositoD2();
		}
	
		public void BorrarDepositoD2()
		{
			_errores = new Hashtable();
			_ccxbrl.BorrarDepositoD2();
		}	
		
		public void GenerarPDF()
		{
			_errores = new Hashtable();
			_ccxbrl.GenerarPDF();
		}	
		
		public void PresentacionTelematica()
		{
			_errores = new Hashtable();
			_ccxbrl.PresentacionTelematica();
		}
		
		public void Simulate()
		{
			_errores = new Hashtable();
			_ccxbrl.Simulate();
		}
		
		/// <summary>
		/// Validates the type number, then returns how many errors of that type the last operation
		/// left. The filtered list is built once per operation with the matching Error predicate
		/// and stored in _errores. Later calls and GetError reuse it until the next operation
		/// resets the cache. Calling this before any operation throws.
		/// </summary>
		public int CountErrors(int tipoError)
		{
			if (!Error.IsValid(tipoError))
			{
				throw new Exception("El tipo de error informado no es válido.");
			}
			if (_errores == null)
			{
				throw new Exception("Antes tiene que ejecutar/simular la generación del Depósito Digital.");
			}
			List<Error> errorList = null;
			if (_errores.ContainsKey(tipoError))
			{
				errorList = (List<Error>)(_errores[tipoError]);
			}
			else
			{
				switch ((TiposError)tipoError)
				{
					case TiposError.Obligatorio:
						errorList = _ccxbrl.Errores.FindAll(new Predicate<Error>(Error.TipoErrorObligatorio));
						break;
					case TiposError.Recomendado:
						errorList = _ccxbrl.Errores.FindAll(new Predicate<Error>(Error.TipoErrorRecomendado));
						break;
					case TiposError.Validacion:
						errorList = _ccxbrl.Errores.FindAll(new Predicate<Error>(Error.TipoErrorValidacion));
						break;
					case TiposError.Memoria:
						errorList = _ccxbrl.Errores.FindAll(new Predicate<Error>(Error.TipoErrorMemoria));
						break;
					case TiposError.Sistema:
						// Sistema errors are selected with the XBRL predicate.
						errorList = _ccxbrl.Errores.FindAll(new Predicate<Error>(Error.TipoErrorXBRL));
						break;
				}
				_errores.Add(tipoError, errorList);
			}
			return errorList.Count;
		}
		
		/// <summary>
		/// Counts every error of every type; the _errores check only ensures that some operation
		/// has run.
		/// </summary>
		public int CountAllErrors()
		{
			if (_errores == null)
			{
				throw new Exception("Antes tiene que ejecutar/simular la generación del Depósito Digital.");
			}
			return _ccxbrl.Errores.Count;
		}
		
		/// <summary>
		/// Copies one error's fields into the ref parameters for COM callers. A tipoError of -1
		/// indexes the unfiltered error list directly. Any other value goes through CountErrors,
		/// which validates the type and fills the cache before the list is read from _errores.
		/// indice is zero-based: with 3 Validacion errors, 0 to 2 are accepted and 3 throws.
		/// </summary>
		public void GetError(int indice, int tipoError, ref string descripcion, ref int orden, ref string cuadro, ref string condicion, ref string condicionEvaluada, ref string codigos, ref string valores)
		{
			List<Error> errorList = null;
			if (tipoError == -1)
			{
				errorList = _ccxbrl.Errores;
				if (indice < 0 || indice >= errorList.Count)
				{
					throw new Exception(String.Format("No existe el error {0}.", indice));
				}
			}
			else
			{
				int totalErrors = CountErrors(tipoError);
				if (indice < 0 || indice >= totalErrors)
				{
					throw new Exception(String.Format("No existe el error {0} del tipo {1}.", indice, Enum.GetName(typeof(TiposError), tipoError)));
				}
				errorList = (List<Error>)_errores[tipoError];
			}
			Error error = errorList[indice];
			descripcion = error.Descripcion;
			orden = error.Codigo;
			cuadro = error.Cuadro;
			condicion = error.OriginalCondition;
			condicionEvaluada = error.Condition;
			codigos = error.Codes;
			valores = error.Values;
		}
		public string GetFileNameZIP()
		{
			return _ccxbrl.GetNameZIP;
		}
		public string GetMD5()
		{
			return _ccxbrl.GetMD5;
		}
		public string Get2D()
		{
			return _ccxbrl.Get2D;
		}
		public string Create2D()
		{
			return _ccxbrl.Create2D();
		}
		public string CreatePDF()
		{
			return _ccxbrl.CreatePDF();
		}
		/// <summary>
		/// The model number is cast straight to TiposBalance, with no range check.
		/// </summary>
		public bool CreatePDFPapelBlanco(int modelo, string bloque, string nombrefichero)
		{
			return _ccxbrl.CrearPDFPapelBlanco((TiposBalance)modelo, bloque, nombrefichero);
		}

		/// <summary>
		/// Returns the value names under SharedDLLs in HKEY_LOCAL_MACHINE that contain nomFich
		/// after their first character, or null when none match. Matches are joined with '|' and
		/// split back into an array. A missing key or any other failure is rethrown as a plain
		/// Exception that carries only the original message.
		/// </summary>
		public string[] RecuperarInstalacionD2(string nomFich)
		{
			string[] _VersionsInstaladas = null;
			string valorstring = null;
			try
			{
				Microsoft.Win32.RegistryKey reg;
				reg = Microsoft.Win32.Registry.LocalMachine;
				reg = reg.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\SharedDLLs", false);
				if (reg != null)
				{
					_VersionsInstaladas = reg.GetValueNames();
					for (int i = _VersionsInstaladas.GetLowerBound(0); i <= _VersionsInstaladas.GetUpperBound(0); i++)
					{
						// IndexOf is case-sensitive here. A name that starts with nomFich returns
						// 0, so it is not counted.
						if (_VersionsInstaladas[i].IndexOf(nomFich) > 0)
						{
							if (valorstring != null)
								valorstring += "|" + _VersionsInstaladas[i];
							else
								valorstring = _VersionsInstaladas[i];
						}
					}
					if (valorstring != null)
					{
						_VersionsInstaladas = valorstring.Split('|');
					}
					else
					{
						_VersionsInstaladas = null;
					}

					return _VersionsInstaladas;
				}
				else
				{
					throw new System.Exception("No existe la clave en el registry");
				}
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(ex.Message);
			}
		}

		/// <summary>
		/// Looks in each folder of the all-users Programs menu whose name contains "Depósito
		/// Digital", ignoring case. Every file whose full path contains nomFich, also ignoring
		/// case, is resolved to its shortcut target. The targets come back as an array, or null if
		/// nothing matched. Failures are rethrown as plain Exceptions carrying the original
		/// message.
		/// </summary>
		public string[] RecuperarInstalacionD2_2023(string nomFich)
		{
			string[] _VersionsInstaladas = null;
			string valorstring = null;
			try
			{
				string directoryPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms);
				if (directoryPath != "")
				{
					string[] dirs = System.IO.Directory.GetDirectories(directoryPath);
					for (int i = 0; i < dirs.Length; i++)
					{
						var dir = dirs[i];
						// Only the direct subfolders of the Programs folder are searched, not
						// deeper levels.
						if (dir.ToUpper().Contains("Depósito Digital".ToUpper()))
						{
							foreach (var file in System.IO.Directory.GetFiles(dir))
							{
								if (file.ToUpper().Contains(nomFich.ToUpper()))
								{
									if (valorstring != null)
										valorstring += "|" + GetLinkTarget(file);
									else
										valorstring = GetLinkTarget(file);
								}
							}
						}
					}
					if (valorstring != null)
					{
						_VersionsInstaladas = valorstring.Split('|');
					}
					else
					{
						_VersionsInstaladas = null;
					}

					return _VersionsInstaladas;
				}
				else
				{
					throw new System.Exception("No existe la clave en el registry");
				}
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(ex.Message);
			}
		}
		
		/// <summary>
		/// Opens an existing shortcut through the Windows Script Host COM object and returns the
		/// path it points to. Errors are rethrown with the message only.
		/// </summary>
		private string GetLinkTarget(string file)
		{
			try
			{
				IWshRuntimeLibrary.WshShellClass wsh = new IWshRuntimeLibrary.WshShellClass();
				IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(file);
				return sc.TargetPath;
			}
			catch (Exception ex)
			{
				throw new System.Exception(ex.Message);
			}
		}

		public void PreGenerarDepositoD2()
        {
			_errores = new Hashtable();
			_ccxbrl.PreGenerarDepositoD2();
		}

		public string Huella()
        {
			return _ccxbrl.Huella;
		}

		public void TerminarEnvioD2()
		{
			_errores = new Hashtable();
			_ccxbrl.TerminarEnvioD2();
		}

		/// <summary>
		/// The bare throw rethrows the same exception with its stack intact, so this behaves like a
		/// plain forward, as do CorrectVersionD2 and ProductVersion.
		/// </summary>
		public bool SendToWebD2(string _ZipFile, string _PdfFile)
        {
			try
            {
				return _ccxbrl.SendToWebD2(_ZipFile, _PdfFile);
            }
			catch (Exception)
            {
				throw;
            }
        }

		public bool CorrectVersionD2(string _VersionToCheck)
		{
			try
			{
				return _ccxbrl.CorrectVersionD2(_VersionToCheck);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public string ProductVersion()
        {
			try
            {
				return _ccxbrl.ProductVersion();
            }
			catch (Exception)
            {
				throw;
            }
        }

		/// <summary>
		/// These three overrides are hidden from COM, so they stay out of the exported interface
		/// while keeping the base object behaviour.
		/// </summary>
		[ComVisible(false)]
		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		[ComVisible(false)]
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		[ComVisible(false)]
		public override string ToString()
		{
			return base.ToString();
		}
    }
}
