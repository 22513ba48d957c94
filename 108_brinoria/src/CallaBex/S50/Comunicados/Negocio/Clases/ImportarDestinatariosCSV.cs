using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
	/// <summary>
	/// Loads a separator-delimited text file into _ImportarDatos._dtInfo: the first line gives the
	/// column names, every later line becomes one row of string values.
	/// </summary>
	public class ImportarDestinatariosCSV : ImportarDestinatariosBase
	{
		private int _nColumnas;
		private List<string> _lineas;
		private char[] _Separador;
		private int _NumLinia;

		public override bool _LoadFichero()
		{
			List<string> tlstCampos = null;

			// 3. Descargar el fichero en un datatable
			_Separador = _ImportarDatos._Separador.ToCharArray();
			CargarFicheroCSV();
			if (_lineas == null || _lineas.Count() == 0)
			{
				return false;
			}

			// 3.1. Comprobar la primera línea
			string tcLineasTítulos = _lineas[0];
			if (tcLineasTítulos == null || tcLineasTítulos.Trim().Length == 0)
			{
				this._Mensaje_Error = "En la primera línea del fichero no existen los títulos de las columnas.";
				return false;
			}
			else if (tcLineasTítulos.IndexOf(_ImportarDatos._Separador) < 0)
			{
				this._Mensaje_Error = "En la primera línea del fichero no se ha encontrado el carácter separador.";
				return false;
			}

			// Recorrer las líneas
			Boolean locCrearTabla = true;
			Boolean tlError = false;
			this._Mensaje_Error = "";
			// tlError is true while things are fine, because it holds CrearTabla's success flag; a
			// failed table creation stops the loop after the header line.
			foreach (string tlinea in _lineas)
			{
				this._NumLinia++;

				// The header line is counted in _NumLinia, so line numbers in error messages match
				// the line position in the filtered file.
				if (ObtenerCampos(tlinea, ref tlstCampos))
				{
					if (locCrearTabla)
					{
						tlError = CrearTabla(tlstCampos);
					}
					else
					{
						AddRegistro(tlstCampos);
					}
				}

				// Only the first line builds the table; if the header yields no fields, no table
				// is created and later lines are still added to whatever _dtInfo holds.
				locCrearTabla = false;

				// Salir si ha habido un error creando la tabla
				if (!tlError)
				{
					break;
				}
			}

			// Row errors from AddRegistro do not stop the loop but accumulate in _Mensaje_Error,
			// so any such message makes the whole load fail.
			if (!tlError || !string.IsNullOrWhiteSpace(_Mensaje_Error))
			{
				return false;
			}
			return true;
		}

		private Boolean AddRegistro(List<string> lstCampos)
		{
			int indx = 0;
			Boolean llOk = true;
			DataRow loDr = _ImportarDatos._dtInfo.NewRow();
			try
			{
				foreach (string tcCampo in lstCampos)
				{
					// Extra fields beyond the header's column count are dropped; missing trailing
					// fields leave the row's remaining columns null.
					if (indx < _nColumnas)
					{
						loDr[indx] = tcCampo;
					}
					indx++;
				}

				_ImportarDatos._dtInfo.Rows.Add(loDr);
			}
			catch (Exception ex)
			{
				this._Mensaje_Error = this._Mensaje_Error + string.Format("Se ha producido un error al importar registros de la línea {0} {1}", this._NumLinia, ex.Message) + Environment.NewLine;
				llOk = false;
			}

			return llOk;
		}

		private Boolean CrearTabla(List<string> lstCampos)
		{
			// inicializamos el contador de columnas
			_nColumnas = 0;
			Boolean llOk = true;
			_ImportarDatos._dtInfo = new DataTable();
			try
			{
				foreach (string tcCampo in lstCampos)
				{
					// Repeated header names are skipped, so _nColumnas can be smaller than the
					// header field count and later values shift against the header positions.
					if (!_ImportarDatos._dtInfo.Columns.Contains(tcCampo))
					{
						_ImportarDatos._dtInfo.Columns.Add(tcCampo, typeof(string));
						_nColumnas++;
					}
				}
			}
			catch (Exception ex)
			{
				this._Mensaje_Error = "Se ha producido un error al crear los campos de la tabla " + ex.Message;
				llOk = false;
			}
			return llOk;
		}

		private Boolean ObtenerCampos(string tcLinea, ref List<string> lstCampos)
		{
			lstCampos = new List<string>();

			Boolean tlOk = true;
			try
			{
				string tcLineaT = tcLinea;
				// RemoveEmptyEntries drops empty fields, so "a;;c" gives two values and "c" lands
				// in the second column.
				lstCampos = tcLineaT.Split(_Separador, StringSplitOptions.RemoveEmptyEntries).ToList();
			}
			catch (Exception ex)
			{
				string tclError = string.Format("Se ha producido un error al obtener los datos de la línea {0}. {1}", this._NumLinia, ex.Message);
				this._Mensaje_Error = this._Mensaje_Error + tclError + Environment.NewLine;
				tlOk = false;
				return tlOk;
			}

			return tlOk;
		}

		/// <summary>
		/// Carga las líneas del fichero
		/// </summary>
		/// <returns></returns>
		private Boolean CargarFicheroCSV()
		{
			try
			{
				List<string> prFileLines = cargaFichero(_ImportarDatos._Fichero);
				FormatearLineas(ref prFileLines);
				_lineas = prFileLines;
			}
			catch (Exception ex)
			{
				_Mensaje_Error = "No se ha podido cargar el fichero " + _ImportarDatos._Fichero.Trim() + "." + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + Environment.NewLine + Environment.NewLine + ex.Message;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Formatea las líneas del fichero para que los campos calados entre comillas ("campo1,campo2") sean considerados como UN campo. Sustituye el ';' por ','.
		/// </summary>
		/// <param name="lstFileLines"></param>
		private void FormatearLineas(ref List<string> lstFileLines)
		{
			// Comprobar que existe cuerpo filas en el fichero
			if (lstFileLines == null || lstFileLines.Count == 0)
			{
				return;
			}

			// Comprobar que existen líneas con campos calados entre comillas
			int cont = (from a in lstFileLines.AsEnumerable() where a.Contains('"') select a).Count();
			if (cont == 0)
			{
				return;
			}

			lstFileLines = (from a in lstFileLines.AsEnumerable() select Formatear(a)).ToList(); //trabaja por reglón para buscar posibles parejas de campos calados por el simbolo " y reemplaza el caracter de separacion ; por ,
			// Backslashes are removed too, not only quotes, from every line once any line holds a
			// quote.
			lstFileLines = (from s in lstFileLines select s.Replace("\\", "").Replace("\"", "")).ToList(); //Eliminar las comillas que encierran cada grupo de campos
		}

		/// <summary>
		/// Formatea una línea del fichero para que los campos calados entre comillas ("campo1,campo2") sean considerados como UN campo. Sustituye el ';' por ','.
		/// </summary>
		/// <param name="tcLinea"></param>
		/// <returns></returns>
		private string Formatear(string tcLinea)
		{
			//tcPattern es cualquier cadena comprendida entre comillas, que no incluya comillas (alfanumerico), 
			//que comienze y acabe en alfanumerico y con comillas, puede contener un simbolo @ o un punto "."
			string tcPattern = @"\" + "\"" + @"[a-z@0-9\.\s+]+;[a-z@0-9\.\s+]+" + @"\" + "\"";
			Regex rgx = new Regex(tcPattern, RegexOptions.IgnoreCase);
			MatchCollection matches = rgx.Matches(tcLinea); // si existen matches se cambia el separador por uno valido
			if (matches.Count > 0)
			{
				foreach (Match match in matches)
				{
					// Every occurrence of the matched text in the line is replaced, not only the
					// matched position.
					tcLinea = tcLinea.Replace(match.Value, match.Value.Replace(';', ','));
				}
			}
			return tcLinea;
		}

		protected List<string> cargaFichero(string tcRutaFichero)
		{
			List<string> prFileLines = new List<string>();
			var ptEncoding = FUNCTIONS._GetEncodingFile(tcRutaFichero);
			prFileLines = File.ReadAllLines(tcRutaFichero, ptEncoding).ToList();
			// Blank and whitespace-only lines are discarded before the end-of-file check, so the
			// check sees the last non-blank line.
			prFileLines = prFileLines.Where(x => !string.IsNullOrWhiteSpace(x)).ToList();

			//obtener la última cadena del fichero
			int posUltVal = prFileLines.Count;
			string lastString = posUltVal == 0 ? " " : prFileLines[prFileLines.Count - 1];
			// A last line made only of the Ctrl+Z character (0x1A) is dropped; with no lines the
			// placeholder " " avoids indexing an empty list.
			if (lastString.Length == 1 && lastString.Substring(0, 1) == "\x1A") //elimina el EOF
			{
				prFileLines.RemoveAt(posUltVal - 1);
			}
			return prFileLines;
		}
	}
}
