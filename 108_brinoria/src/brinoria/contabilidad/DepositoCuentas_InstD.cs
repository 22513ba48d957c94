using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.contabilidad {
	/// <summary>
	/// One attached-document line of the filing, kept in table DC_INSTD. It is a plain object: it
	/// is written only through _Save, _Insert and _Delete.
	/// </summary>
	public class DepositoCuentas_InstD {

        /// <summary>
        /// Indica el tipo del fichero.
        /// </summary>
        /// <remarks>Indica el tipo del fichero.</remarks>
        public enum tipoFichero {
			/// <summary>
			/// The number stored in TIPO; _TipoFichero holds the enum member name, so renaming a
			/// member changes the text shown.
			/// </summary>
			Vacio = 0,
			Memoria = 1,
			Acciones = 2,
			Gestión = 3,
			Auditoría = 4,
            NoFinanciera = 5,
            SICAV = 6,
            Convocatoria = 7,
            Otros = 8,
            CertificacionAcuerdo = 9,
            ISInfoPaises = 10
        }

		#region Atributos

		#region >> Sección
		/// <summary>
		/// Indica el Codigo de la empresa.
		/// </summary>
		/// <remarks>Indica el Codigo de la empresa.</remarks>
		public string _Empresa { get; set; } = string.Empty;

		/// <summary>
		/// Indica el número de la linea.
		/// </summary>
		/// <remarks>Indica el número de la linea.</remarks>
		[DefaultValue(0)]
		public int _Linea { get; set; }

		/// <summary>
		/// Indica el nombre del fichero.
		/// </summary>
		/// <remarks>Indica el nombre del fichero.</remarks>
		[DefaultValue("")]
		public string _Fichero { get; set; } = string.Empty;

		/// <summary>
		/// Indica la descripció del fichero.
		/// </summary>
		/// <remarks>Indica la descripció del fichero.</remarks>
		[DefaultValue("")]
		public string _Descripc { get; set; } = string.Empty;

		/// <summary>
		/// Indica el tipo de fichero.
		/// </summary>
		/// <remarks>Indica el tipo de fichero.</remarks>
		[DefaultValue(0)]
		public int _Tipo { get; set; }

		/// <summary>
		/// Indica la ruta del archivo local.
		/// </summary>
		/// <remarks>Indica la ruta del archivo local.</remarks>
		[DefaultValue("")]
		public string _Ruta { get; set; } = string.Empty;

		/// <summary>
		/// Indica el nombre del tipo de fichero.
		/// </summary>
		/// <remarks>Indica el nombre del tipo de fichero.</remarks>
		[DefaultValue("")]
		public string _TipoFichero { get; set; } = string.Empty;
		#endregion << Sección

		#region >> Declaraciones públicas
		// Codigo de la empresa actual
		internal string _lcEmpresa = global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
		#endregion >> Declaraciones públicas

		#endregion Atributos

		#region >> Servicios

		#region << Constructores

		/// <summary>
		/// Constructor de la clase por defecto (sin parametros)
		/// </summary>
		public DepositoCuentas_InstD() {
		}

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="tcCodigo">Código de la cuenta</param>
        public DepositoCuentas_InstD(string tcCodigo) {
		}

		/// <summary>
		/// Constructor de la clase.
		/// </summary>
		/// <param name="tdrItem">DataRow</param>
		public DepositoCuentas_InstD(DataRow tdrItem) {
			_Empresa = Convert.ToString(tdrItem["codigo"]);
			// Convert.ToInt16 throws for values above 32767 or for non-numeric text.
			_Linea = Convert.ToInt16(tdrItem["linea"].ToString().Trim());
			_Fichero = Convert.ToString(tdrItem["fichero"].ToString().Trim());
			_Descripc = Convert.ToString(tdrItem["descripc"].ToString().Trim());
			_Tipo = Convert.ToInt16(tdrItem["tipo"]);
			_Ruta = Convert.ToString(tdrItem["ruta"].ToString().Trim());
			// A number outside 0-10 is not rejected; ToString then returns the number itself, for
			// example "12".
			_TipoFichero = ((DepositoCuentas_InstD.tipoFichero)_Tipo).ToString().Trim();
		}

		/// <summary>
		/// Constructor de la clase.
		/// </summary>
		/// <param name="lcEmpresa">Codigo de la empresa</param>
		/// <param name="lnLinea">Línea</param>
		/// <param name="lcTipo">Tipo</param>
		/// <param name="lcFichero">Nombre del fichero</param>
		/// <param name="lcDescripc">Descripción del fichero</param>
		/// <param name="lcRuta">Ruta</param>
		public DepositoCuentas_InstD(string lcEmpresa, int lnLinea, string lcFichero, string lcDescripc, string lcTipo, string lcRuta) {
			_Empresa = lcEmpresa;
			_Linea = lnLinea;
			_Fichero = lcFichero.ToString().Trim();
			_Descripc = lcDescripc.ToString().Trim();
			// lcTipo must be numeric text; empty or non-numeric text throws FormatException.
			_Tipo = Convert.ToInt16(lcTipo);
			_Ruta = lcRuta.ToString().Trim();
			_TipoFichero = ((DepositoCuentas_InstD.tipoFichero)_Tipo).ToString().Trim();
		}

		public DepositoCuentas_InstD(int lnLinea, int lnTipoFichero, string lcNomFichero, string lcRutaFichero) {
			// This constructor always takes the current company from the global variable.
			_Empresa = _lcEmpresa;
			_Linea = lnLinea;
			_Fichero = lcNomFichero.ToString().Trim();
			// The description comes from the type, for example type 9 gives "Ficheros PDF".
			_Descripc = Descripcion(lnTipoFichero).ToString().Trim();
			_Tipo = lnTipoFichero;
			_Ruta = lcRutaFichero.ToString().Trim();
			_TipoFichero = ((DepositoCuentas_InstD.tipoFichero) _Tipo).ToString().Trim();
		}
		#endregion << Constructores

		#region << Métodos protegidos

		/// <summary>
		/// Delete
		/// </summary>
		protected internal bool _Delete() {
			// Deletes only the row matching every field, so a field changed since loading matches
			// nothing and nothing is deleted.
			return db.DB.SQLExec("Delete from " + db.DB.SQLDatabase("GESTION", "DC_INSTD") + " Where codigo = " + db.DB.SQLString(_Empresa) + " and linea    = " + db.DB.SQLString(_Linea) + " and fichero  = " + db.DB.SQLString(_Fichero) + " and descripc = " + db.DB.SQLString(_Descripc) + " and tipo     = " + db.DB.SQLString(_Tipo) + " and ruta     = " + db.DB.SQLString(_Ruta));
		}

		/// <summary>
		/// Insert
		/// </summary>
		protected internal bool _Insert() {
			return db.DB.SQLExec("Insert Into " + db.DB.SQLDatabase("GESTION", "DC_INSTD") + " (CODIGO, LINEA, FICHERO, DESCRIPC, TIPO, RUTA )  Values(" + db.DB.SQLString(_Empresa) + ", " + db.DB.SQLString(_Linea) + ", " + db.DB.SQLString(_Fichero) + ", " + db.DB.SQLString(_Descripc) + ", " + db.DB.SQLString(_Tipo) + ", " + db.DB.SQLString(_Ruta) + ") ");
		}

		/// <summary>
		/// Save
		/// </summary>
		protected internal bool _Save() {
			// Saving only inserts; an existing row is not updated, so change one with _Delete
			// first and then _Save, or a duplicate line is left.
			return _Insert();
		}
		#endregion << Métodos protegidos

		/// <summary>
		/// Lists the file formats accepted for each tipoFichero number; an unknown type gives an
		/// empty text.
		/// </summary>
		private string Descripcion(int lnTipo) {
			String lcDescripcion = string.Empty;

			switch (lnTipo) {
				case 1:
				case 3:
				case 8:
					lcDescripcion = "Ficheros TXT, TIF y PDF";
					break;

				case 2:
				case 4:
				case 5:
				case 6:
				case 7:
					lcDescripcion = "Ficheros TIF y PDF";
					break;

                case 9:
                    lcDescripcion = "Ficheros PDF";
                    break;

                case 10:
                    lcDescripcion = "Ficheros XHTML";
                    break;

                default:
					lcDescripcion = "";
					break;
			}


			return lcDescripcion;
		}

		#endregion >> Servicios
	}
}
