/*
 * Maintains a classification record in table CLASIF of the COMUNES database, together with its
 * list of linked articles stored in ART_CLASIF. _Load reads the header through the base class,
 * fills _Articulos from the detail rows and keeps a trimmed snapshot of their codes in
 * _ArticulosClasif. _Save compares the edited list against that snapshot to delete removed links
 * and insert new ones before saving the header. Colour, font and photo properties read and write
 * entries of the base field dictionary, and colours may be stored as numbers, HTML codes or colour
 * names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using brinoria.ewbase;
using brinoria.db;
using brinoria.articulo;
using brinoria.functions;
using brinoria.formul;

using brinoria.tpv.Forms;

namespace brinoria.tpv
{
	public class ClasificacionArticulos: ewMante
	{
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                base._Codigo = value;
                // The key field is kept in step with the code only when the loaded field set
                // contains CODIGO; otherwise only the base value changes.
                if (this._lisCampos.ContainsKey("CODIGO"))
                {
                    this._lisCampos["CODIGO"]._NewVal = value;
                    this._Exportar_Null();
                    return;
                }
            }
        }
        
 

        /// <summary>
        /// Returns 0 when the field is absent. Otherwise the stored text goes through
        /// _TranslateColor, so a value saved as a name or HTML code comes back as a Win32 colour
        /// number. The setter stores the integer as given.
        /// </summary>
        public int _ColorFondo {
			get {
				if (!_lisCampos.ContainsKey("BACKCOLOR")) return 0;
				return this._TranslateColor(_lisCampos["BACKCOLOR"]._NewVal.ToString());
			}
			set {
				if (_lisCampos.ContainsKey ("BACKCOLOR")) {
					_lisCampos ["BACKCOLOR"]._NewVal = value;
					_Exportar_Null ();
				}
			}
		}

		/// <summary>
		/// Same conversion as _ColorFondo, applied to field FORECOLOR.
		/// </summary>
		public int _ColorFuente {
			get {
				if (!_lisCampos.ContainsKey("FORECOLOR")) return 0;
				return this._TranslateColor(_lisCampos["FORECOLOR"]._NewVal.ToString());			}
			set {
				if (_lisCampos.ContainsKey ("FORECOLOR")) {
					_lisCampos ["FORECOLOR"]._NewVal = value;
					_Exportar_Null ();
				}
			}
		}

		public string _Fuente {
			get {
				if (_lisCampos.ContainsKey ("FONTTPV"))
					return _lisCampos ["FONTTPV"]._NewVal.ToString();
				return "";
			}
			set {
				if (_lisCampos.ContainsKey ("FONTTPV")) {
					_lisCampos ["FONTTPV"]._NewVal = value;
					_Exportar_Null ();
				}
			}
		}

		public string _Foto {
			get {
				if (_lisCampos.ContainsKey ("FOTO"))
					return _lisCampos["FOTO"]._NewVal.ToString ();
				return "";
			}
			set {
				if (_lisCampos.ContainsKey ("FOTO")) {
					_lisCampos ["FOTO"]._NewVal = value;
					_Exportar_Null ();
				}
			}
		}

		/// <summary>
		/// Current article links as edited in the form; _Save compares them with _ArticulosClasif.
		/// </summary>
		public BindingList<ArticulosClasifica> _Articulos = new BindingList<ArticulosClasifica>();


		private string _cDatabaseDetalle = "COMUNES";
		private string _cTablaDetalle = "ART_CLASIF";

		/// <summary>
		/// Trimmed article codes as they stood after the last _Load; _Save uses them to tell
		/// deleted links from new ones.
		/// </summary>
		private List<string> _ArticulosClasif = new List<string>();
		public ClasificacionArticulos ()
		{
			this._Clave = "CODIGO";
			this._DataBase = "COMUNES";
			this._Tabla = "CLASIF";
			this._TituloMantenimiento = "Mantenimiento de clasificaciones";
			this._Pregunta_Borrar = "¿Desea eliminar el registro?";
			this._Pantalla = "CLASIFICA";
			this._FormManteBaseType = typeof (frmClasificacionArticulos);
		}

		public override void _Load()
		{
			string lcError = string.Empty;
			base._Load ();
			this._Articulos.Clear ();
			DataTable ldt = new DataTable ();
			// Detail rows are read only for a non-empty code, so a new record gets an empty list.
			// Each row builds an ArticulosClasifica, which also loads the article to get its name.
			if (this._Codigo != "") {
				if (DB.SQLExec ("SELECT * FROM " + DB.SQLDatabase (this._cDatabaseDetalle, this._cTablaDetalle) + " WHERE CLASIF = " + DB.SQLString (this._Codigo), ref ldt)) {
					if (ldt.Rows.Count > 0) {
						foreach (DataRow row in ldt.Rows) {
							_Articulos.Add (new ArticulosClasifica (this, row));
						}
					}
				}
				FUNCTIONS._DisposeDatatable (ldt);
			}
			// The snapshot is taken after the list is filled, so it matches the rows read from the
			// database and is empty when no code is set.
			this._ArticulosClasif = this._Articulos.Select (f => f._Articulo.Trim ()).ToList ();
		}

        protected override void _DescargarDatos()
        {
            base._DescargarDatos();
            this._ArticulosClasif.Clear();
        }

        /// <summary>
        /// Numeric text is returned unchanged. Any other non-blank text is read as a colour name or
        /// '#' HTML code and converted to Win32 order, where red sits in the low byte, e.g.
        /// "#FF0000" gives 255. Blank text gives 0, and so does an unknown name, because
        /// Color.FromName then returns a colour whose components are all zero.
        /// </summary>
        int _TranslateColor(string tcColor)
		{
			int lnColor = 0;
			if (int.TryParse(tcColor, out lnColor) == false && !string.IsNullOrWhiteSpace (tcColor)) {
				lnColor = ColorTranslator.ToWin32 (this.Name_To_Color (tcColor));
			}
			return lnColor;
		}

		Color Name_To_Color(string tcNomColor)
		{
			Color loColor;
			// Only a '#' in the first character selects HTML parsing; the text must be non-empty,
			// which _TranslateColor ensures.
			if (tcNomColor.Substring(0, 1) == "#")
			{
				loColor = ColorTranslator.FromHtml(tcNomColor);
			}
			else
			{
				loColor = Color.FromName(tcNomColor.Trim());
			}
			return loColor;
		}

		public override bool _Delete()
        {
            bool lResult = false;
            lResult = base._Delete();

            string lcSql = string.Empty;
            // The result of the base delete is replaced by the result of this explicit delete of
            // the CLASIF row.
            lcSql = "DELETE  FROM " + DB.SQLDatabase(this._DataBase, this._Tabla) + " WHERE CODIGO = " +
            DB.SQLString(this._Codigo) + " ";
            lResult = DB.SQLExec(lcSql);

            //borrar detalle de su tabla correspondiente.
            lcSql = "DELETE  FROM " + DB.SQLDatabase(this._cDatabaseDetalle, this._cTablaDetalle) + " WHERE CLASIF = " +
                        DB.SQLString(this._Codigo) + " ";
            // Because && short-circuits, the detail rows are deleted only if the header delete
            // succeeded.
            lResult = lResult && DB.SQLExec(lcSql);
            return lResult;
        }

        public override bool _Save()
		{
			// Only the first blank row is removed; the insert loop below skips blank rows in any
			// case.
			var articuloVacio = _Articulos.Where(x => string.IsNullOrWhiteSpace (x._Articulo)).FirstOrDefault ();
			if (articuloVacio != null) {
				_Articulos.Remove (articuloVacio);
			}

			// Links present at load but missing from the list are deleted first. For example,
			// snapshot {A, B} and list {B, C} delete A, insert C and leave B untouched. Any failed
			// delete stops the save before the header is written.
			foreach (string lcArticulosClasifica in _ArticulosClasif) {
				if (this._Articulos.Any (f => f._Articulo.Trim () == lcArticulosClasifica.Trim ()) == false) {
					ArticulosClasifica lArtVentas = new ArticulosClasifica (this, lcArticulosClasifica);
					if (lArtVentas._Delete () == false) {
						return false;
					}
				}
			}
			

			foreach (ArticulosClasifica lArtVentas in this._Articulos) {
				if (!string.IsNullOrWhiteSpace (lArtVentas._Articulo) && !this._ArticulosClasif.Contains (lArtVentas._Articulo.Trim ())) {
					// IsNew forces an INSERT. Rows already in the snapshot are not rewritten, so
					// their MODIFIED stamp stays unchanged.
					lArtVentas.IsNew = true;
					if (lArtVentas._Save () == false) {
						return false;
					}
				}
			}
            // The header is saved last, after the detail rows have already been written.
            return base._Save();
        }


		/// <summary>
		/// One row of ART_CLASIF linking an article code to the owning classification, whose
		/// _Codigo fills the CLASIF column in every query.
		/// </summary>
		public class ArticulosClasifica
		{
			private ClasificacionArticulos _oClasificacion;

			private string _cArticulo = "";
			public string _Articulo {
				get { return this._cArticulo; }
				// Setting a non-blank code loads the article to cache its name in _Nombre; a blank
				// code clears the name.
				set { 
					this._cArticulo = value;
					if (!string.IsNullOrWhiteSpace (this._cArticulo)) {
						Articulo lArticulo = new Articulo (this._cArticulo, "", "");
						lArticulo._Load ();
						this._cNombre = lArticulo._Nombre;
					} else
						this._cNombre = string.Empty;
				}
			}

			private string _cNombre = "";
			public string _Nombre {
				get { return this._cNombre; }
			}


			public bool IsNew { get; set; } = true;


			/// <summary>
			/// Leaves the owning classification unset; _Save, _Load and _Delete read its code, so
			/// they need one of the other constructors.
			/// </summary>
			public ArticulosClasifica ()
			{

			}

			public ArticulosClasifica (ClasificacionArticulos toClasificacion, string tcArticulo)
			{
				this._oClasificacion = toClasificacion;
				this._Articulo = tcArticulo;
			}

			/// <summary>
			/// When built from a database row, IsNew becomes false so that a later _Save issues an
			/// UPDATE; without a row the instance stays new.
			/// </summary>
			public ArticulosClasifica(ClasificacionArticulos toClasificacion, DataRow tdrRow = null)
			{
				this._oClasificacion = toClasificacion;
				if (tdrRow != null)
				{
					this.IsNew = false;
					this._Articulo = Convert.ToString(tdrRow["ARTICULO"]);
				}
			}


			public bool _Save ()
			{
				bool lbResult = false;
				string lcSql = string.Empty;
				if (IsNew) {
					// CREATED and MODIFIED both receive the same timestamp through the repeated
					// {3} placeholder; an existing row only has MODIFIED refreshed.
					lcSql = string.Format ("INSERT INTO {0} (ARTICULO, CLASIF, CREATED, MODIFIED) Values({1}, {2}, {3}, {3})", 
						DB.SQLDatabase("COMUNES", "ART_CLASIF"),
						DB.SQLString(this._cArticulo),
						DB.SQLString(this._oClasificacion._Codigo),
						DB.SQLString(DateTime.Now));
				} else {
					lcSql = "UPDATE " + DB.SQLDatabase ("COMUNES", "ART_CLASIF") + " SET MODIFIED = " + DB.SQLString (DateTime.Now) + " WHERE ARTICULO = " + DB.SQLString (this._cArticulo) + " AND CLASIF = " + DB.SQLString (this._oClasificacion._Codigo);
				}
				lbResult = DB.SQLExec (lcSql);
				return lbResult;
			}

			public bool _Load ()
			{
				bool lbResult = false;
				string lcSql = string.Empty;
				DataTable ldt = new DataTable ();

				lcSql = "SELECT ARTICULO, CLASIF FROM " + DB.SQLDatabase ("COMUNES", "ART_CLASIF");
				lcSql += " WHERE CLASIF = " + DB.SQLString (this._oClasificacion._Codigo);
				lcSql += " ";
				lbResult = DB.SQLExec (lcSql, ref ldt);
				// Takes the article from the first row of the classification. The result reports
				// query success even when no row exists, and _Articulo is then left as it was.
				if (lbResult && ldt.Rows.Count > 0) {
					this._Articulo = Convert.ToString(ldt.Rows[0]["ARTICULO"]);
				}
				return lbResult;
			}

			public bool _Delete ()
			{
				bool lbResult = false;
				string lcSql = string.Empty;

				// Removes only the row that matches both the classification and this article code.
				lcSql = "DELETE FROM " + DB.SQLDatabase ("COMUNES", "ART_CLASIF");
				lcSql += " WHERE CLASIF = " + DB.SQLString (this._oClasificacion._Codigo);
				lcSql += " AND ARTICULO = " + DB.SQLString (this._Articulo);
				lcSql += " ";
				lbResult = DB.SQLExec (lcSql);

				return lbResult;
			}

		}
	}
}
