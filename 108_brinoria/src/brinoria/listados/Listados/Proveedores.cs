/*
 * Builds the supplier listing: runs a SQL query over the supplier table with optional bank-account
 * rows, post-processes it, and describes its columns, captions, widths and report layout to the
 * listing base class. The "lMostrardatosbancar" option switches the query, the column list and the
 * report file together, so those three must stay consistent. One additional-fields object is
 * shared by the query, the column list, the captions and the options button, so what a user
 * selects through that button shapes the other three.
 */
namespace brinoria.listados.Listados
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;

	using brinoria.db;
	using brinoria.listados.Clases;
	using brinoria.functions;
	using brinoria.botones.Clases;
	using brinoria.@global;
	using brinoria.objetos;
	using brinoria.reports;
	using brinoria.txtbox.UserControls;
	using static brinoria.listados.Clases.Listados;
	using static brinoria.listados.Clases.CamposAdicionalesParaListados;

	/// <summary>
	/// Clase de la pantalla LISTADOS.
	/// </summary>
	public class Proveedores: ListadosProveedores
	{
        /// <summary>
        /// Upper limit on additional-field columns the printed report can show; extra ones are
        /// trimmed in _PrintPersonalize.
        /// </summary>
        private const int MAXCAMPOSADICIONALES = 5;
        /// <summary>
        /// Shared by every method here, so its active filters decide both the extra data columns
        /// and their captions.
        /// </summary>
        private CamposAdicionalesDeProveedoresParaListados _oCamposAdicionales = new CamposAdicionalesDeProveedoresParaListados();
		private DataTable ldtDatos = new DataTable();

        #region Metodos

        public override DataTable _DataTable()
		{
            // A new table is created on every call, so rows from an earlier run never carry over.
            this.ldtDatos = new DataTable();
			string lstrSql = string.Empty, lstrWhere = string.Empty, lstrWhere2 = string.Empty;
			bool lblnDatosBanc = false;
			string lstrCuenta = string.Empty;
			string oldcode = "|@#~";
			string strNombre = string.Empty;
			int lintOpcion = 0;
            string lstrOrder = string.Empty;

            // Values 0 to 3 pick the sort column; any other value adds no ORDER BY, leaving row
            // order to the database.
            lintOpcion = _Opcion_Entero("nCodigoNombrePobla", 0);

            switch (lintOpcion)
            {
                case 0:
                    lstrOrder += " ORDER BY cl.codigo ";
                    break;
                case 1:
                    lstrOrder += " ORDER BY cl.nombre " ;
                    break;
                case 2:
                    lstrOrder += " ORDER BY cl.poblacion "  ;
                    break;
                case 3:
                    lstrOrder += " ORDER BY cl.cif "  ;
                    break;
            }

            lblnDatosBanc = _Opcion_Logico("lMostrardatosbancar", false);

			// The supplier and postal-code filters apply to the outer query (alias cl), while the
			// activity filter is kept apart for a subquery on the activity table (alias ac).
			lstrWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "cl", "codigo", _Operador_Condicional.And);
			lstrWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoPostal, "cl", "codpost", _Operador_Condicional.And);
			lstrWhere2 += _Filtro_String(_Filtros, _Tipo_Filtro_String.Actividad, "ac", "actividad", _Operador_Condicional.And);

			if (!lblnDatosBanc)
            {
				lstrSql = $"SELECT cl.codigo as codigo, cl.nombre, cl.nombre2, " +
					$" cl.direccion, cl.codpost, cl.codpost AS codpos, cl.poblacion, cl.provincia, cl.cif, "
					+ $" coalesce(tl.telefono, '') as telefono, cl.email, cl.fpag, coalesce(f.nombre,'') as nomfpag "
					+ $" FROM {DB.SQLDatabase("proveed")} as cl "
					+ $" LEFT JOIN {DB.SQLDatabase("contlf_pro")} AS tl ON cl.codigo = tl.proveedor AND tl.predet = {DB.SQLString(true)} "
					+ $" LEFT JOIN {DB.SQLDatabase("fpag")} f on cl.fpag = f.codigo "
					+ $" WHERE 1=1 ";
			}
            else
            {
				// With bank data the join yields one row per bank account, so a supplier with
				// three accounts produces three rows; the loop below blanks the repeated identity
				// fields.
				lstrSql = $"SELECT cl.codigo as codigo, cl.nombre, cl.nombre2, " +
                    $" cl.codpost, cl.codpost AS codpos, cl.poblacion, cl.provincia, cl.cif, cl.email, " +
					$" coalesce(b.banco,'') as banco, " +
					$" coalesce(b.direccion,'') as direccion, " +
					$" coalesce(b.iban,'') as iban, " +
					$" coalesce(b.cuentaiban,space(40)) AS cuentaiban, " +
					$" coalesce(b.orden, cast(0 as bit)) AS b_orden, " +
					$" coalesce(tl.telefono, '') as telefono " +
					$" FROM {DB.SQLDatabase("proveed")} as cl " +
					$" LEFT JOIN {DB.SQLDatabase("banc_pro")} AS b ON cl.codigo = b.proveedor " +
					$" LEFT JOIN {DB.SQLDatabase("contlf_pro")} AS tl ON cl.codigo = tl.proveedor AND tl.predet = {DB.SQLString(true)}" +
					$" WHERE 1=1 ";
            }

			// This exact filter text means an empty activity was requested, which is turned into
			// "suppliers with no activity at all" through NOT IN rather than matching an empty
			// value.
			if (lstrWhere2.Trim() == "And ac.actividad = ''")
			{
				lstrSql = lstrSql + $" AND cl.codigo NOT IN (" +
									$"  SELECT ac.proveedor as codigo" +
									$"  FROM {DB.SQLDatabase("acti_pro")} AS ac" +
									$"  WHERE 1=1" +
									$"  ) ";
			}
			else if (!string.IsNullOrEmpty(lstrWhere2))
			{
				lstrSql = lstrSql + $" AND cl.codigo IN (" +
								$"  SELECT ac.proveedor as codigo" +
								$"  FROM {DB.SQLDatabase("acti_pro")} AS ac" +
								$"  WHERE 1=1 {lstrWhere2} " +
								$"  ) ";
			}

			lstrSql = lstrSql + lstrWhere;
            lstrSql += strNombre;
			lstrSql = lstrSql + lstrOrder;


			DB.SQLExec(lstrSql, ref this.ldtDatos);
            
			if (lblnDatosBanc)
			{
				foreach (DataRow row in this.ldtDatos.Rows)
				{
					// The account is padded to 40 characters and cut into seven 4-character groups
					// plus a final 2, so only the first 30 characters are kept. For example, a
					// 24-character value ABCDEFGHIJKLMNOPQRSTUVWX becomes "ABCD EFGH IJKL MNOP
					// QRST UVWX" followed by blank groups.
					lstrCuenta = Convert.ToString(row["cuentaiban"]);
					lstrCuenta = lstrCuenta.PadRight(40);
					lstrCuenta = lstrCuenta.Substring(0, 4) + " " + lstrCuenta.Substring(4, 4) + " " + lstrCuenta.Substring(8, 4) + " " + lstrCuenta.Substring(12, 4) + " " + lstrCuenta.Substring(16, 4) + " " + lstrCuenta.Substring(20, 4) + " " + lstrCuenta.Substring(24, 4) + " " + lstrCuenta.Substring(28, 2);

					row["cuentaiban"] = lstrCuenta;
					// Only the previous row is compared, so only consecutive rows of the same
					// supplier are merged. The code is blanked on the row but oldcode keeps the
					// real one, so a third or later account of the same supplier is also blanked.
					// The bank direccion and bank fields stay visible on every row.
					if (oldcode == Convert.ToString(row["codigo"]))
					{
						row["codigo"] = string.Empty;
						row["nombre"] = string.Empty;
						row["nombre2"] = string.Empty;
						row["telefono"] = string.Empty;
						row["email"] = string.Empty;
						row["codpost"] = string.Empty;
						row["codpos"] = string.Empty;
						row["poblacion"] = string.Empty;
						row["provincia"] = string.Empty;
						row["cif"] = string.Empty;
					}
					else
					{
						oldcode = Convert.ToString(row["codigo"]);
					}
				}
			}

			// Extra columns for the active additional fields are added after the SQL rows are
			// final.
			ldtDatos = _oCamposAdicionales.IncorporarInformacionDeCamposAdicionales(ldtDatos);

			// The same table is handed on for map display.
			_RefDtGoogleMaps = ldtDatos;

			return ldtDatos;
		}

		/// <summary>
		/// Trimming runs only for output that is not a spreadsheet, delimited or XML export, so
		/// exports keep every additional column.
		/// </summary>
		public override bool _PrintPersonalize(DataTable tdtDataTableListado)
		{
			// When no action was recorded on the table, it is treated as a preview, so trimming
			// applies.
			int lintAccionRealizar = tdtDataTableListado.ExtendedProperties.ContainsKey("AccionRealizar") ? (int)tdtDataTableListado.ExtendedProperties["AccionRealizar"] : (int)Report.ReportAction.preview;

			if (lintAccionRealizar != Convert.ToInt16(Report.ReportAction.xlsx) &&
			lintAccionRealizar != Convert.ToInt16(Report.ReportAction.delimited) &&
			lintAccionRealizar != Convert.ToInt16(Report.ReportAction.xml) &&
			lintAccionRealizar != Convert.ToInt16(Report.ReportAction.xls))
			{
                // Additional-field columns are recognised by name: four characters starting with
                // "a", such as a001.
                int liNumeroCampos = (from c in tdtDataTableListado.Columns.Cast<DataColumn>()
                                      where c.ColumnName.StartsWith("a") && c.ColumnName.Length == 4
                                      select c).Count();

                if (liNumeroCampos > MAXCAMPOSADICIONALES)
                {
                    FUNCTIONS._MessageBox($"Hay más de cinco campos adicionales en el resultado del listado. El report de este listado sólo muestra los cinco primeros campos adicionales.", "Clientes", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Takes the name of the fifth additional column (index
                    // MAXCAMPOSADICIONALES-1).
                    string sguardar_undecimo_campo_adicional = (from c in tdtDataTableListado.Columns.Cast<DataColumn>()
                                                          where c.ColumnName.StartsWith("a") && c.ColumnName.Length == 4
                                                          select c.ColumnName).ToList()[MAXCAMPOSADICIONALES-1];

                    // Repeatedly removes the second-to-last column until the fifth additional
                    // column is in that position. The last column is always kept. For example,
                    // with a001 to a007 placed before one last column, a007 and a006 are removed
                    // and the loop stops at a005.
                    while(true)
                    {
                        int indice_a_borrar = tdtDataTableListado.Columns.Count - 2;
                        if (tdtDataTableListado.Columns[indice_a_borrar].ColumnName == sguardar_undecimo_campo_adicional)
                        {
                            break;
                        }                        
                            
                        tdtDataTableListado.Columns.Remove(tdtDataTableListado.Columns[indice_a_borrar].ColumnName);
                    }    
                }
			}

			return base._PrintPersonalize(tdtDataTableListado);
		}

		public override List<string> _ReportColumns
		{
			get
			{
				// The definitions are rebuilt on each read, so repeated reads do not add duplicate
				// keys.
				this._dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>();

				this._dicDefEntidades.Add("codigo", new DefEntidad() { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
				this._dicDefEntidades.Add("codpost", new DefEntidad() { _DB = "GESTION", _Tabla = "CODPOS", _Campo = "CODIGO" });

                List<string> columns = new List<string>();

                // The order of these names sets the report's column order and must match what
                // _DataTable returns for the same option.
                if (!_Opcion_Logico("lMostrardatosbancar", false))
                    {
                        columns = new List<string> { "codigo", "nombre", "nombre2", "direccion", "codpost", "poblacion", "provincia", "cif", "telefono"
                                                    , "email", "f_alta", "fecha_baj", "nomfpag" };
                    }
                else
                    {
                        columns = new List<string> { "codigo", "nombre", "nombre2", "codpost", "poblacion", "provincia", "cif", "banco", "direccion", "iban", "cuentaiban"
                                                    , "telefono", "email" };
                    }

                // Additional-field column codes go after the fixed columns, in the order the
                // shared object gives them.
                foreach (string scod in _oCamposAdicionales.GetCodigosColumnas()) 
				{
                    columns.Add(scod);
                }

                return columns;
			}
		}

		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
		{
			var tlstrCaptions = new Dictionary<string, string>
			{
                { "codigo", "Proveedor" },
				{ "nombre", "Nombre" },
                { "nombre2", "Razón Comercial" },
                { "cif", "C.I.F." },
                { "direccion", "Dirección" },
				{ "codpost", "C. Postal" },
				{ "poblacion", "Población"},
                { "provincia", "Provincia" },
                { "telefono", "Teléfono" },
                { "email", "Email" },
				{ "nomfpag", "Forma de Pago" },
				{ "iban", "IBAN" },
				{ "cuentaiban", "Cuenta" }
			};

            // All five title slots are first registered with empty text, so the report layout
            // receives a value for each one even when fewer fields are active.
            _AddFilterReport("TituloCampoAdi_a001", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloCampoAdi_a002", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloCampoAdi_a003", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloCampoAdi_a004", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloCampoAdi_a005", "", FilterReportBase.TypeFilter.Especial);

            // Each active field adds its caption and fills its title slot. Because Dictionary.Add
            // throws on a duplicate key, a code that equals an existing caption key such as
            // "codigo" raises an exception.
            foreach (FiltroCampoAdicional oFiltroCampoAdi in _oCamposAdicionales.ObtenerFiltrosActivos())
            {
                string scod = oFiltroCampoAdi.ObtenerCodigoParaColumna();
                string sdesc = oFiltroCampoAdi.ObtenerDescripcionParaColumna();
                tlstrCaptions.Add(scod, sdesc);
                _AddFilterReport("TituloCampoAdi_" + scod, sdesc, FilterReportBase.TypeFilter.Especial);
            }

            base._SetColumnCaptions(tlstrCaptions);
		}

		/// <summary>
		/// The incoming dictionary is ignored; only the widths for nombre and iban are fixed here.
		/// </summary>
		public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
		{
			var tlstrWidth = new Dictionary<string, int>();
			tlstrWidth.Add("nombre", 200);
			tlstrWidth.Add("iban", 50);

			base._SetColumnWidth(tlstrWidth);
		}

		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
            // Both dictionaries are read without a null check, so callers pass them filled. When
            // the global flag is off the additional-fields button is hidden; otherwise it gets the
            // same object used by the query and captions.
            if (toControlsOpciones.ContainsKey("btOpcionesDefectoCamposAdic")) {
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_inf_adi"))) {
                    ((ewbutton)toControlsOpciones["btOpcionesDefectoCamposAdic"]).Visible = false;
                } else {
                    ((btOpcionesDefectoCamposAdic)toControlsOpciones["btOpcionesDefectoCamposAdic"])._Negocio = _oCamposAdicionales;
                }
            }
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                txtFechaDesdeHasta tontxtFechaDesdeHasta = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
                // The date range's upper bound is set to today only when the global working year
                // equals the current calendar year.
                if (Convert.ToString(EW_GLOBAL._GetVariable("wc_any")) == DateTime.Today.Year.ToString())
                    tontxtFechaDesdeHasta._Hasta = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
            }
        }

        public override string _ReportFile
		{
			get
			{
				// Report layout opc1 matches the plain column set and opc2 matches the bank-data
				// set.
				if (!_Opcion_Logico("lMostrardatosbancar", false))
					return "list_proveedor.opc1.report";
				else
					return "list_proveedor.opc2.report";
			}
		}
        #endregion
    }
}
