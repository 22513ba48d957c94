/*
 * Builds the Intrastat declaration rows for the company's intra-community sales or purchases and
 * opens the export dialog with them. _Valid runs first: it re-reads the options, rejects
 * incompatible return options, stores the company country and, for split fiscal years, maps the
 * chosen months to calendar months. _Process then builds the date and article filters and calls
 * GenerarIntracomunitari_Exp for sales or GenerarIntracomunitari_Imp for purchases; either may
 * call the other once to add returns from the opposite side. Each query's rows go through removal
 * of triangular albaranes, NIF normalisation, separation of insurance lines, spreading of carriage
 * costs and filling of fixed columns before being copied or grouped into dtResult, which
 * PresentarFicheroIntrastat hands to frmListImportExport.
 */
namespace brinoria.contabilidad.Procesos
{
    using System;
    using System.Data;
    using System.Linq;
    using brinoria.@global;
    using brinoria.txtbox.UserControls;
    using System.Windows.Forms;
    using brinoria.db;
    using brinoria.listados.Clases;
    using brinoria.contabilidad.Forms;
    using System.Collections.Generic;
    using brinoria.functions;
    using brinoria.objetos;

    /// <summary>
    /// Fichero de intrastat.
    /// </summary>
    public class FicIntrastat : brinoria.listados.Clases.Procesos
    {
        #region Variables privadas

        /// <summary>
        /// When true (option lDesglosarporlinead) dtResult keeps one row per document line; when
        /// false rows sharing the declaration keys are summed into one row.
        /// </summary>
        private bool lDeglosarLineas;
        /// <summary>
        /// Adds purchase returns to a sales (export) run through a nested
        /// GenerarIntracomunitari_Imp call; _Valid rejects it when purchases are selected.
        /// </summary>
        private bool lIncluirDevCom;
        /// <summary>
        /// Adds sales returns to a purchase (import) run through a nested
        /// GenerarIntracomunitari_Exp call; _Valid rejects it when sales are selected.
        /// </summary>
        private bool lIncluirDevVtas;
        /// <summary>
        /// When false, _Process appends a d.importe &lt;&gt; 0 condition to whichever query runs.
        /// </summary>
        private bool lIncluirLineasImpCero;
        /// <summary>
        /// When true, ConsultarPortes also writes the carriage and insurance share into importe,
        /// not only into val_es.
        /// </summary>
        private bool lIncluirPortes;
        /// <summary>
        /// Sales lines as queried and then edited in place; filled either by a sales run or by the
        /// nested return query of a purchase run.
        /// </summary>
        protected DataTable dtResultVentas;
        /// <summary>
        /// Purchase lines as queried and then edited in place; filled either by a purchase run or
        /// by the nested return query of a sales run.
        /// </summary>
        protected DataTable dtResultCompras;
        /// <summary>
        /// Final rows handed to frmListImportExport; each Generar call rebuilds it at its end, so
        /// after a nested call the outer call's version is what remains.
        /// </summary>
        protected DataTable dtResult;
        /// <summary>
        /// Insurance lines (segurointr true) moved here by SepararLineasSeguro; ConsultarPortes
        /// sums them per albarán and spreads that sum over the albarán's other lines.
        /// </summary>
        protected DataTable dtSeguroIntr;
        /// <summary>
        /// Month numbers (as strings) from the MesesLista or MesesPartidoLista filter;
        /// DeterminarFiltroMes turns each entry into one date range.
        /// </summary>
        private List<string> loLista;

        /// <summary>
        /// Placeholder controls until _SetDefaultValues swaps in the real option controls;
        /// SelectedIndex 0 means sales, 1 means purchases.
        /// </summary>
        private ewcombobox loCmbVentasCompras = new ewcombobox();
        /// <summary>
        /// Default c_ent code; used for a row only when neither the article nor c_ent_p supplies
        /// one.
        /// </summary>
        private ewtextbox loTxtCodEntregaDefecto = new ewtextbox();
        private string _cRutaDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_rutaidep")).Trim();
        /// <summary>
        /// _cNaturaleza1 and _cNaturaleza2 are concatenated into the transac column by
        /// Naturaleza_transaccion when both are non-empty.
        /// </summary>
        private string _cNaturaleza1 = Convert.ToString(EW_GLOBAL._GetVariable("wn_NAT1")).Trim();
        private string _cNaturaleza2 = Convert.ToString(EW_GLOBAL._GetVariable("wn_NAT2")).Trim();
        /// <summary>
        /// Copied unchanged into the transporte column of every output row.
        /// </summary>
        private string _cModoTransporte = Convert.ToString(EW_GLOBAL._GetVariable("wn_MODOTRANS")).Trim();
        private string _cRegimenEstadistico = Convert.ToString(EW_GLOBAL._GetVariable("wn_REGESTAT")).Trim();
        protected string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Split fiscal year flag: selects the MesesPartido filter keys instead of Meses and turns
        /// on the fiscal-to-calendar month mapping.
        /// </summary>
        protected bool llEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
        /// <summary>
        /// Start and end of the fiscal period; their months and years decide which calendar year
        /// each selected month falls in.
        /// </summary>
        protected DateTime ldFechaIniPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        protected DateTime ldFechaFinPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        /// <summary>
        /// Decimal places passed to DB.SQLRound for importe, val_es and importediv in both queries.
        /// </summary>
        protected int nDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

        /// <summary>
        /// Company country code, filled by PaisEmpresa during _Valid; both queries use it to
        /// exclude domestic operations and SiglaPaisEmpresa uses it to fetch the letra.
        /// </summary>
        private string cPaisEmpresa = "";
        /// <summary>
        /// First two characters of the company codpos, copied into the provincia column of every
        /// row.
        /// </summary>
        private string cProvinciaEmp = "";
        /// <summary>
        /// Company country letra, written as paisorigen on export rows when the year is
        /// lcEjerCambio or later.
        /// </summary>
        private string cSiglaPaisEmpresa = "";
        /// <summary>
        /// Two-digit month and four-digit year bounds shared between DiferentesEjercicios (during
        /// _Valid) and DeterminarFiltroMes (during _Process).
        /// </summary>
        private string lsMonthDesde = string.Empty;
        private string lsMonthHasta = string.Empty;
        private string lsYearDesde = string.Empty;
        private string lsYearHasta = string.Empty;
        private string lsDayDesde = string.Empty;
        private string lsDayHasta = string.Empty;
        /// <summary>
        /// Last day/month/year range text built by DeterminarFiltroMes; with a month list it holds
        /// the last entry's range.
        /// </summary>
        private string lcFechaDesde = string.Empty;
        private string lcFechaHasta = string.Empty;
        protected bool llDivisaConta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta"));
        protected string lcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// When true, peso_art takes the line's own peso; when false it is the article's a.peso
        /// multiplied by the line units.
        /// </summary>
        private bool llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        /// <summary>
        /// Ejercicio as text; it is converted to a number and compared with lcEjerCambio, so it
        /// must hold a year.
        /// </summary>
        private string lcEjerDB = DB.Ejercicio_EW;
        /// <summary>
        /// Example: a period starting in April gives 4 - 1 = 3; a period starting in January gives
        /// 0, which turns off all month shifting below.
        /// </summary>
        private int _nDesplazamientoInicial = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Month - 1; // El menos uno se utiliza para meses, ya que el resultado del mes es Base 1.
        private int _nMesActual = DateTime.Now.Month;

        #endregion
        /// <summary>
        /// Generación de fichero intrastat.
        /// </summary>
        public FicIntrastat()
        {
            _Pantalla = "FICINTRA";
        }

        /// <summary>
        /// Expects _Valid to have run in the same session: cPaisEmpresa and, with a split year and
        /// an offset, the month bounds are set there. Returns false with _Error_Message when no
        /// rows result, otherwise the value from PresentarFicheroIntrastat.
        /// </summary>
        public override bool _Process()
        {
            // Los resultados se guardan de forma global para poder seleccionar filas desde la tabla resultado.
            dtResult = new DataTable();
            // All four tables are recreated on every run so rows from a previous run cannot reach
            // the new file.
            dtResultCompras = new DataTable();
            dtResultVentas = new DataTable();
            dtSeguroIntr = new DataTable();

            // Read again here so the fields match the option values at processing time;
            // Naturaleza_transaccion and both Generar methods read these fields.
            lDeglosarLineas = _Opcion_Logico("lDesglosarporlinead", false);
            lIncluirDevCom = _Opcion_Logico("lIncluirdevolucione", false);
            lIncluirDevVtas = _Opcion_Logico("lIncluirdevolucione1", false);
            lIncluirLineasImpCero = _Opcion_Logico("lIncluirlineasconim", false);
            lIncluirPortes = _Opcion_Logico("lIncluirportesysegu", false);
            // The provincia lookup uses only the company code, so it runs whether or not the
            // country is known.
            cProvinciaEmp = this.ProvinciaEmpresa();
            // cPaisEmpresa is filled only by PaisEmpresa inside _Valid; if it is empty no letra is
            // fetched and export rows get an empty paisorigen.
            if (!string.IsNullOrEmpty(this.cPaisEmpresa))
            {
                cSiglaPaisEmpresa = this.SiglaPaisEmpresa();
            }

            // Also leaves lsMonth* and lsYear* set; the returned text begins with " AND" and is
            // appended right after the empresa condition of either query.
            string FiltroMes = DeterminarFiltroMes();
            string lcIncImporte = "";
            // Si no se incluyen líneas con importe 0, se filtran.
            if (!lIncluirLineasImpCero)
                lcIncImporte = " AND d.importe <> 0 ";

            // The aliases d (line table) and a (ARTICULO) used here must exist in both queries,
            // which join those tables under those aliases.
            string lcFiltros = "";
            lcFiltros += this._Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Articulo, "d", "articulo", Listados._Operador_Condicional.And, false);
            lcFiltros += this._Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "a", "familia", Listados._Operador_Condicional.And, false);
            lcFiltros += this._Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", Listados._Operador_Condicional.And, false);
            lcFiltros += this._Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "a", "marca", Listados._Operador_Condicional.And, false);

            // Desactivo caché para mostrar datos actualizados obligatoriamente.
            DB._SetTimeCacheTo(0);

            // Index 0 (sales) produces the export rows; any other index produces the import rows.
            if (this.loCmbVentasCompras.SelectedIndex == 0)
                GenerarIntracomunitari_Exp(FiltroMes, lcFiltros, lcIncImporte);
            else
                GenerarIntracomunitari_Imp(FiltroMes, lcFiltros, lcIncImporte);

            //Si no hay registros mostraremos mensaje informando.
            if(dtResult == null || dtResult.Rows.Count == 0)
            {
                _Error_Message = "No hay registros para generar el fichero." + Environment.NewLine + Environment.NewLine
                    + "Si está obligado a presentar Intrastat, tendrá que " + Environment.NewLine
                    + "realizar la presentación del Formulario de Declaración " + Environment.NewLine
                    + "sin operaciones, desde la página web de la agencia " + Environment.NewLine
                    + "tributaria, apartado gestiones Intrastat.";
                return false;
            }

            // The file itself is produced through the dialog opened by PresentarFicheroIntrastat,
            // which gets dtResult as built above.
            return PresentarFicheroIntrastat();            
        }

        /// <summary>
        /// Converts the current calendar month into a position within the split fiscal year.
        /// Example: offset 3 and current month 2 give 2 - 3 = -1, not positive, so 12 is added to
        /// give 11; current month 5 gives 2. With offset 0 the month is left as it is.
        /// </summary>
        private void CalcularMesActual()
        {
            if (this._nDesplazamientoInicial != 0)
            {
                this._nMesActual -= this._nDesplazamientoInicial;
                this._nMesActual += this._nMesActual > 0 ? 0 : nTotalMeses;
            }
        }

        /// <summary>
        /// From this ejercicio on, export rows get the company letra as paisorigen and grouped
        /// exports are also split by NIF.
        /// </summary>
        private const int lcEjerCambio = 2022;
        private const int nTotalMeses = 12;

        /// <summary>
        /// Rewrites the nif column of each row with a non-blank NIF as the normalised NIF prefixed
        /// by the letra of the customer's or supplier's country, as done by
        /// FUNCTIONS.IncorporarPaisAlNif.
        /// </summary>
        private void ComprobarNIF(ref DataTable dtResult, string cDtMostrar = "V")
        {
            string lcSiglaPais = "";
            string lcPrefijoPais = "";
            string lcNifNormalizado = "";
            // "V" reads the country from CLIENTES through the cliente column; any other value
            // reads PROVEED through proveedor, so that column must exist in the table.
            string lcCampoGestionPais = cDtMostrar == "V" ? "CLIENTES" : "PROVEED";
            string lcCampoCodigoPais = cDtMostrar == "V" ? "cliente" : "proveedor";
            // ToArray takes a snapshot of the matching rows before they are written to.
            foreach (DataRow dr in dtResult.AsEnumerable().Where(F => Convert.ToString(F["NIF"]).Trim() != "").ToArray())
            {
                // The country code comes from the GESTION database, and its letra from
                // COMUNES.PAISES.
                lcSiglaPais = DB.SQLValor(lcCampoGestionPais, "CODIGO", dr[lcCampoCodigoPais].ToString(), "PAIS", "GESTION").ToString();

                if (!string.IsNullOrEmpty(lcSiglaPais))
                {
                    // lcPrefijoPais is set only when a country code is found; otherwise it keeps
                    // the value from the previous row handled by this loop.
                    lcPrefijoPais = DB.SQLValor("PAISES", "CODIGO", lcSiglaPais, "LETRA", "COMUNES").ToString().Trim().ToUpper();
                }

                // A blank NIF stays empty before the prefix is added.
                lcNifNormalizado = string.IsNullOrWhiteSpace(dr["nif"].ToString()) ? "" : FUNCTIONS.NormalizarCaracteresNif(dr["nif"].ToString());

                dr["nif"] = FUNCTIONS.IncorporarPaisAlNif(lcPrefijoPais, lcNifNormalizado);
            }
        }

        #region Métodos sobreescritos de la clase Procesos  

        /// <summary>
        /// Ajustar controles instanciar controles.
        /// </summary>
        /// <param name="toControlsFiltros">Diccionario de controles filtros.</param>
        /// <param name="toControlsOpciones">Diccionario de controles opciones.</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // For split fiscal years the MesesPartido control is given the title "Meses" and the
            // plain month control is hidden; otherwise the MesesPartido control is hidden. The
            // MesesPartido entry is indexed directly, so its key must be present when
            // llEjercicioPartido is true.
            if (llEjercicioPartido)
            {
                // Debemos ocultar meses y mostrar mesespartido
                (toControlsFiltros["txtMesesPartidoDesdeHasta"] as txtMesesPartidoDesdeHasta)._TituloFiltro = "Meses";
                if (toControlsFiltros.ContainsKey("txtMesesDesdeHasta"))
                {
                    (toControlsFiltros["txtMesesDesdeHasta"] as txtMesesDesdeHasta).Hide();
                }
            }
            else
            {
                if (toControlsFiltros.ContainsKey("txtMesesPartidoDesdeHasta"))
                {
                    (toControlsFiltros["txtMesesPartidoDesdeHasta"] as txtMesesPartidoDesdeHasta).Hide();
                }
            }                

            // The real option controls replace the placeholders created with the fields; sales is
            // preselected.
            this.loCmbVentasCompras = (ewcombobox)toControlsOpciones["cmbVentasComprascomb"];
            this.loCmbVentasCompras.SelectedIndex = 0;
            this.loTxtCodEntregaDefecto = (ewtextbox)toControlsOpciones["txbEntradadetexto"];
            // Three characters match the SPACE(3) c_ent column built by both queries.
            this.loTxtCodEntregaDefecto.MaxLength = 3;
        }

        /// <summary>
        /// Validar los datos del listado.
        /// </summary>
        /// <returns>Correcto o incorrecto.</returns>
        public override bool _Valid()
        {
            //
            // No podemos coger las opciones en el constructor porque en ese momento ya están leidos (al crear el proceso). 
            // Por tanto el valor siempre será el por defecto. Se hace lo mismo que en _Process y se lee al inicio del método. 
            //
            _Error_Message = "";
            // The month and year bounds are cleared so DiferentesEjercicios starts from empty
            // values on each validation.
            lsMonthDesde = string.Empty;
            lsMonthHasta = string.Empty;
            lsYearDesde = string.Empty;
            lsYearHasta = string.Empty;

            // These fields are needed here for the incompatibility checks that follow; _Process
            // reads them again.
            this.lDeglosarLineas = _Opcion_Logico("lDesglosarporlinead", false);
            this.lIncluirDevCom = _Opcion_Logico("lIncluirdevolucione", false);
            this.lIncluirDevVtas = _Opcion_Logico("lIncluirdevolucione1", false);
            this.lIncluirLineasImpCero = _Opcion_Logico("lIncluirlineasconim", false);
            this.lIncluirPortes = _Opcion_Logico("lIncluirportesysegu", false);

            //Comprobamos el grupo de combo si seleccionamos mostrar ventas no se admite lIncluirdevolucione1.
            if (this.loCmbVentasCompras.SelectedIndex == 0)
            {
                // In sales mode sales returns cannot also be added as imports; with this rule a
                // nested call between the two Generar methods never goes more than one level deep.
                if (this.lIncluirDevVtas)
                {
                    this._Error_Message = "Las opciones de 'Mostrar ventas' junto con " + Environment.NewLine
                        + "'Incluir devoluciones de ventas como importaciones' " + Environment.NewLine
                        + "son incompatibles. ";
                    return false;
                }
            }
            else if (this.loCmbVentasCompras.SelectedIndex == 1)//Comprobamos el grupo de combo si seleccionamos mostrar compras no se admite lIncluirdevolucione.
            {
                // In purchase mode purchase returns cannot also be added as exports, the mirror of
                // the sales-mode rule.
                if (this.lIncluirDevCom)
                {
                    this._Error_Message = "Las opciones de 'Mostrar compras' junto con " + Environment.NewLine
                        + "'Incluir devoluciones de compras como exportaciones' " + Environment.NewLine
                        + "son incompatibles. ";
                    return false;
                }
            }

            // PaisEmpresa also stores cPaisEmpresa, which _Process and both queries rely on.
            if (!this.PaisEmpresa())
            {
                this._Error_Message = "No se ha introducido a que pais pertenece la empresa." + Environment.NewLine
                    + "Por favor introduzca el código del pais en el " + Environment.NewLine + "mantenimiento de la empresa.";
                return false;
            }

            // Solo se aplican los filtros si se ha aplicado uno o más.

            //Comprobar si el meses es único y sea cadena vacia.

            if (_Filtros != null && _Filtros.Count == 1)
            {
                // Only when the month filter is the sole filter: with no month list, a present but
                // blank single-month value means no month was chosen.
                object loObject = null;

                // The key prefix follows llEjercicioPartido, e.g. "MesesPartidoLista" for split
                // years and "MesesLista" otherwise.
                if (!_Filtros.TryGetValue(!this.llEjercicioPartido ? "Meses" + "Lista" : "MesesPartido" + "Lista", out loObject))
                {
                    _Filtros.TryGetValue(!this.llEjercicioPartido ? "Meses" + "Unico" : "MesesPartido" + "Unico", out loObject);
                    if (loObject != null && string.IsNullOrEmpty(loObject.ToString().Trim()))
                    {
                        FUNCTIONS._MessageBox("Debe indicar un mes para generar el fichero."
                                        , "Ficheros intracomunitarios"
                                        , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }

            // For split fiscal years at least one filter is required, and DiferentesEjercicios
            // must accept the chosen months; both failures show the same message.
            if ((_Filtros != null) && (this.llEjercicioPartido))
            {
                if (_Filtros.Count == 0 || (!this.DiferentesEjercicios()))
                {
                    FUNCTIONS._MessageBox("No se pueden seleccionar meses de distintos años."
                        , "Ficheros intracomunitarios"
                        , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Obtener el país de la empresa.
        /// </summary>
        /// <returns>Si la empresa tiene país.</returns>
        private bool PaisEmpresa()
        {
            // Reset first so a failed lookup leaves the country empty. Returns true only when a
            // row exists and its pais is not blank.
            this.cPaisEmpresa = "";

            DataTable resultado = new DataTable();

            // Reads the pais of the current company from the CODIGOS table of the GESTION
            // database.
            DB.SQLExec("SELECT pais FROM " + DB.SQLDatabase("GESTION", "CODIGOS")
                + " WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0), ref resultado);

            if (resultado != null && resultado.Rows.Count > 0)
            {
                this.cPaisEmpresa = resultado.Rows[0]["pais"].ToString();
                if (!string.IsNullOrEmpty(this.cPaisEmpresa.ToString().Trim()))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false only when there is no MesesLista and MesesUnico is present but blank; a
        /// missing MesesUnico still returns true. _Filtros must not be null here.
        /// </summary>
        private bool MesFiltro()
        {
            object loObject = null;

            //Es único.
            if (!_Filtros.TryGetValue("MesesLista", out loObject))
            {
                _Filtros.TryGetValue("MesesUnico", out loObject);
                if (loObject != null && string.IsNullOrEmpty(loObject.ToString().Trim()))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks that the chosen split-year months fall within one calendar year and, for single
        /// or range picks, stores their calendar months in lsMonthDesde and lsMonthHasta. Fiscal
        /// month m with offset d maps to m + d, or m + d - 12 when that exceeds 12.
        /// </summary>
        private bool DiferentesEjercicios()
        {
            object loObject = null;
            if (this._Filtros.TryGetValue("MesesPartidoLista", out loObject))
            {
                if (loObject != null)
                {
                    // Kept in loLista here; DeterminarFiltroMes later reloads loLista from the
                    // same filter.
                    this.loLista = (List<string>)loObject;
                    loObject = null;
                    // With offset 0 fiscal and calendar months coincide, so any list is accepted.
                    if (this._nDesplazamientoInicial != 0)
                    {
                        int nCont1 = 0;
                        int nCont2 = 0;
                        foreach (string lsMes in this.loLista)
                        {
                            // Months whose shifted value stays within 12 fall in the start year,
                            // the rest in the following year; a list mixing both is rejected.
                            // Example: offset 3, months 8 and 10 give 11 and 13, so the list is
                            // rejected.
                            if ((Convert.ToInt16(lsMes) + this._nDesplazamientoInicial) <= nTotalMeses)
                            {
                                nCont1 += 1;
                            }
                            else
                            {
                                nCont2 += 1;
                            }
                        }
                        if ((nCont1 > 0) && (nCont2 > 0))
                        {
                            return false;
                        }
                    }
                    
                }
            }
            else
            {
                // The single value is read first, then from and to; a lone from or a lone to is
                // copied to the other bound.
                this._Filtros.TryGetValue("MesesPartidoUnico", out loObject);
                if (loObject != null)
                {
                    lsMonthDesde = Convert.ToString(loObject);
                    lsMonthHasta = Convert.ToString(loObject);
                }
                bool lbHayMesDesde = false;
                this._Filtros.TryGetValue("MesesPartidoDesde", out loObject);
                if (loObject != null)
                {
                    lsMonthDesde = Convert.ToString(loObject);
                    lbHayMesDesde = true;
                }
                loObject = null;
                this._Filtros.TryGetValue("MesesPartidoHasta", out loObject);
                if (loObject != null)
                {
                    lsMonthHasta = Convert.ToString(loObject);
                    if (!lbHayMesDesde)
                    {
                        lsMonthDesde = lsMonthHasta;
                    }
                }
                else
                {
                    if (lbHayMesDesde)
                        lsMonthHasta = lsMonthDesde;
                }

                // No month at all is also treated as a rejection.
                if (string.IsNullOrWhiteSpace(lsMonthDesde) || string.IsNullOrWhiteSpace(lsMonthHasta))
                {
                    return false;
                }

                if (!string.IsNullOrWhiteSpace(lsMonthDesde) && !string.IsNullOrWhiteSpace(lsMonthHasta))
                {
                    int nMesD = Convert.ToInt16(lsMonthDesde);
                    int nMesH = Convert.ToInt16(lsMonthHasta);
                    int nResult = nMesD;
                    nResult = nMesD + this._nDesplazamientoInicial;
                    if (nResult > nTotalMeses)
                    {
                        // Example: offset 3 and month 11 give 11 + 3 = 14 > 12, so |12 - 3 - 11| =
                        // 2.
                        lsMonthDesde = Convert.ToString(Math.Abs(nTotalMeses - this._nDesplazamientoInicial - nMesD));
                    }
                    else
                    {
                        lsMonthDesde = Convert.ToString(nResult);
                    }

                    nResult = nMesH + this._nDesplazamientoInicial;

                    if (nResult > nTotalMeses)
                    {
                        lsMonthHasta = Convert.ToString(Math.Abs(nTotalMeses - this._nDesplazamientoInicial - nMesH));
                    }
                    else
                    {
                        lsMonthHasta = Convert.ToString(nResult);
                    }

                    //Consultar si desde es mayor a hasta.
                    if (Convert.ToInt32(lsMonthDesde) > Convert.ToInt32(lsMonthHasta))
                    {
                        // A range whose mapped start is later than its mapped end crosses the
                        // calendar year change; e.g. offset 3 with months 9 to 10 maps to 12 and 1
                        // and is rejected.
                        return false;
                    }
                    // Padded to two digits because DeterminarFiltroMes puts these values straight
                    // into day/month/year text.
                    lsMonthDesde = Convert.ToString(lsMonthDesde).PadLeft(2, '0');
                    lsMonthHasta = Convert.ToString(lsMonthHasta).PadLeft(2, '0');
                }
            }

            // These years are provisional; DeterminarFiltroMes sets lsYearDesde and lsYearHasta
            // again in every branch.
            if (this._nDesplazamientoInicial != 0)
            {
                lsYearDesde = Convert.ToString(this.ldFechaIniPeriodo.Year);
                lsYearHasta = Convert.ToString(this.ldFechaFinPeriodo.Year);
            }

            return true;
        }

        /// <summary>
        /// Returns the first two characters of the company's codpos from the EMPRESA table and
        /// stores them in cProvinciaEmp; a missing row or blank codpos returns an empty string.
        /// </summary>
        private string ProvinciaEmpresa()
        {
            this.cProvinciaEmp = "";
            DataTable resultado = new DataTable();

            DB.SQLExec("SELECT codpos FROM " + DB.SQLDatabase("GESTION", "EMPRESA")
                + " WHERE codigo = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0), ref resultado);

            if (resultado != null && resultado.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(resultado.Rows[0]["codpos"].ToString().Trim()))
                    return this.cProvinciaEmp = resultado.Rows[0]["codpos"].ToString().Substring(0, 2);
            }
            return string.Empty;
        }

        /// <summary>
        /// Consultar sigla pais empresa.
        /// </summary>
        /// <returns></returns>
        private string SiglaPaisEmpresa()
        {
            // Returns the letra of cPaisEmpresa from COMUNES.PAISES and stores it in
            // cSiglaPaisEmpresa; no matching row returns an empty string.
            cSiglaPaisEmpresa = "";
            DataTable resultado = new DataTable();

            DB.SQLExec("SELECT letra FROM " + DB.SQLDatabase("COMUNES", "PAISES")
                + " WHERE codigo = " + DB.SQLString(this.cPaisEmpresa, 0), ref resultado);

            if (resultado != null && resultado.Rows.Count > 0)
            {
                return cSiglaPaisEmpresa = resultado.Rows[0]["letra"].ToString();
            }
            return string.Empty;
        }

        ///<summary>
        ///Realiza la consulta para la variable dtResult (fichero importación).
        ///</summary>
        private void GenerarIntracomunitari_Imp(string lcFiltroFecha, string lcFiltros, string lcIncImporte, bool lbIncNeg = false)
        {
            // lbIncNeg true means this call fetches only purchase returns (negative units) to be
            // added to an export run; otherwise negative lines are dropped unless lIncluirDevVtas
            // is on, in which case both signs are kept.
            string lcFiltroNeg = "";

            //Comprobar si se han desmarcado devoluciones.
            //lbIncNeg es true cuando estamos mostrando devoluciones 
            //en la consulta de importaciones con lncluirDevVtas = true.
            if (lbIncNeg)
                lcFiltroNeg = "AND d.unidades < 0 ";
            else if (!this.lIncluirDevVtas)
                lcFiltroNeg = "AND d.unidades >= 0 ";

            // Purchase albarán lines whose country differs from the company's: the carriage
            // (PORTESC) country decides when it is set, otherwise the supplier's, and one of the
            // two countries must have cee true. importe and val_es both start as the line amount
            // less the header's Pronto percentage, rounded to nDecimales (e.g. 100 with Pronto 2
            // gives 98); ConsultarPortes later recalculates val_es. cn8 and adicn8 take the
            // article's value when it is non-empty, else the family's. Blank columns are
            // placeholders filled below.
            DB.SQLExec("SELECT d.empresa, d.fecha, d.numero, d.proveedor, d.articulo, "
                + "p.letra AS cod_intra, " + DB.SQLIif("a.Cn8 != ''", "a.Cn8", "f.cod_intra") + " as cn8, "
                + "d.peso as peso, a.peso as cpeso_art, 000000.000 as peso_art, d.unidades, "
                + DB.SQLRound("d.importe * (1 - c.Pronto / 100)", this.nDecimales) + " as importe, "
                + DB.SQLRound("d.importe * (1 - c.Pronto / 100)", this.nDecimales) + " as val_es, "
                + DB.SQLRound("d.importediv * (1 - c.Pronto / 100)", this.nDecimales) + " as importediv, "
                + "c.divisa, 'C' AS tipo,a.c_ent AS c_ent_a, "
                + DB.SQLIif("portesc.c_ent != ''", "portesc.c_ent", "prov.c_ent") + " as c_ent_p, "
                + "SPACE(3) as c_ent, '' as transac, "
                + "prov.cif as proc_es, '' as transporte, '' as provincia, "
                + DB.SQLNvl("portesc.pais", DB.SQLString("", 0)) + " AS paisorigen, '' as letra, '' as puerto, prov.cif as nif, cast(0 as bit) as iva_inc, a.segurointr, portesc.triangular, "
                + DB.SQLIif("a.codintradi != ''", "a.codintradi", "f.codintradi") + " as adicn8, c.pronto " // Se debe de duplicar código: en la pantalla se autorellena pero no en el fichero
                + " FROM " + DB.SQLDatabase("GESTION", "PROVEED") + " prov "
                + " INNER JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + " p ON prov.pais = p.codigo "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " c ON prov.codigo = c.proveedor "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d ON c.numero = d.numero AND c.proveedor = d.proveedor AND c.empresa = d.empresa "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON a.codigo = d.articulo "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "FAMILIAS") + " f ON f.codigo = a.familia "
                + " LEFT JOIN " + DB.SQLDatabase("GESTION", "PORTESC") + " portesc ON c.numero = portesc.albaran AND c.proveedor = portesc.proveedor and c.empresa = portesc.empresa "
                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + " paises ON paises.codigo = portesc.pais "
                + " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo "

                + " WHERE d.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0)
                + lcFiltroFecha + lcFiltros + _DivisaConfig.ObtenerFiltroDivisa("DIVISA", "c")
                + " AND ((prov.pais != " + DB.SQLString(this.cPaisEmpresa) + " AND (portesc.pais is null OR portesc.pais = ''))"
                + " OR (portesc.pais != " + DB.SQLString(this.cPaisEmpresa) + " AND portesc.pais is not null AND portesc.pais != ''))"
                + " AND (p.cee = " + DB.SQLTrue() + " OR paises.cee = " + DB.SQLTrue() + ")"
                + " AND d.articulo != ''"
                + lcIncImporte + " AND d.tipo_iva != '' " + lcFiltroNeg
                , ref dtResultCompras);

            if (dtResultCompras != null && dtResultCompras.Rows.Count > 0)
            {
                // Triangular albaranes are removed first so their lines take no part in the NIF,
                // insurance or carriage steps.
                DeleteRegistrosTriangular(ref this.dtResultCompras);

                this.ComprobarNIF(ref this.dtResultCompras, "C");

                // Insurance lines must leave the table before ConsultarPortes, which spreads their
                // amount over the remaining lines and must not count their units in the albarán
                // totals.
                SepararLineasSeguro(ref dtResultCompras, ref this.dtSeguroIntr);
                //Recalculo de precios.
                ConsultarPortes(this.dtResultCompras, "C");

                // Runs after ConsultarPortes because that method can clear c_ent_p and replace
                // paisorigen, both read in this loop.
                foreach (DataRow dr in dtResultCompras.Rows)
                {
                    // c_ent precedence: the article's c_ent, then c_ent_p (carriage record, else
                    // supplier, as chosen in the query), then the default text box; if all are
                    // empty the column stays empty.
                    string lc_ent = !string.IsNullOrEmpty(dr["c_ent_a"].ToString().Trim()) ? dr["c_ent_a"].ToString().Trim() : dr["c_ent_p"].ToString().Trim();
                    if (string.IsNullOrEmpty(lc_ent) && !string.IsNullOrEmpty(Convert.ToString(loTxtCodEntregaDefecto.Text)))
                    {
                        dr["c_ent"] = Convert.ToString(loTxtCodEntregaDefecto.Text);
                    }
                    else
                    {
                        dr["c_ent"] = lc_ent;
                    }

                    // With llPeso the line peso is used; the peso_art placeholder is non-blank
                    // unless null, in which case 0 is stored.
                    if (llPeso)
                    {
                        dr["peso_art"] = !string.IsNullOrEmpty(dr["peso_art"].ToString().Trim()) ? dr["peso"] : 0.0;
                    }
                    else
                    {
                        dr["peso_art"] = 0;
                        if (!string.IsNullOrEmpty(dr["cpeso_art"].ToString().Trim()))
                        {
                            // Dots are swapped for commas before parsing, so the current culture
                            // is expected to use a comma as decimal separator; e.g. cpeso_art
                            // "1.5" with 4 units gives 6.
                            decimal dPeso = (Convert.ToDecimal(dr["cpeso_art"].ToString().Replace(".", ",")) * Convert.ToDecimal(dr["unidades"]));
                            dr["peso_art"] = Convert.ToString(dPeso).ToString().Replace(".", ",");
                        }
                    }

                    //Poner importes etc en positivo si hemos seleccionado mostrar devoluciones. lbIncNeg es true si estamos mostrando devoluciones.
                    if (lbIncNeg)
                    {
                        // Returns arrive with negative units and amounts; they are made positive
                        // so that, merged into the opposite side's table, they add to its totals.
                        dr["peso"] = Math.Abs(Convert.ToDecimal(dr["peso"]));
                        dr["peso_art"] = Math.Abs(Convert.ToDecimal(dr["peso_art"]));
                        dr["unidades"] = Math.Abs(Convert.ToDecimal(dr["unidades"]));
                        dr["importe"] = Math.Abs(Convert.ToDecimal(dr["importe"]));
                        dr["importediv"] = Math.Abs(Convert.ToDecimal(dr["importediv"]));
                        dr["val_es"] = Math.Abs(Convert.ToDecimal(dr["val_es"]));
                    }

                    // The tipo column is "C" for purchase rows, so this yields "21" only when the
                    // nested purchase-return run serves a sales file.
                    dr["transac"] = this.Naturaleza_transaccion(dr["tipo"].ToString().Trim());
                    dr["proc_es"] = ""; //VARIOS
                    dr["transporte"] = this._cModoTransporte;
                    dr["provincia"] = this.cProvinciaEmp;
                    dr["puerto"] = "";
                    string lcPaisOrigen = "";
                    // paisorigen holds the carriage country from the query or from
                    // ConsultarPortes; when it is empty the supplier's country is used, and either
                    // code is then replaced by its letra.
                    if (string.IsNullOrEmpty(dr["paisorigen"].ToString().Trim()))
                    {
                        lcPaisOrigen = DB.SQLValor("PROVEED", "CODIGO", dr["proveedor"].ToString().Trim(), "PAIS", "GESTION").ToString().Trim();
                    }
                    else
                    {
                        lcPaisOrigen = dr["paisorigen"].ToString().Trim();
                    }

                    if (!string.IsNullOrEmpty(lcPaisOrigen))
                    {
                        dr["paisorigen"] = DB.SQLValor("PAISES", "CODIGO", lcPaisOrigen, "LETRA", "COMUNES");
                    }
                }
            }

            //Añadir si hay exportaciones en negativo y el parámetro está activo.
            if (lIncluirDevVtas)
            {
                // The nested call fills dtResultVentas with sales returns only, already made
                // positive; it also rebuilds dtResult, which this method overwrites below. _Valid
                // rejects lIncluirDevCom in purchase mode, so the nested call does not come back
                // here.
                this.GenerarIntracomunitari_Exp(lcFiltroFecha, lcFiltros, lcIncImporte, true);
                if (dtResultVentas != null && dtResultVentas.Rows.Count > 0)
                {
                    DataTable dtVentasIncNeg = new DataTable();
                    // Clone copies the purchase schema without rows; each sales return is mapped
                    // onto it with cliente as proveedor and the customer's country letra
                    // (cod_intra) as paisorigen.
                    dtVentasIncNeg = this.dtResultCompras.Clone();
                    foreach (DataRow dr in this.dtResultVentas.Rows)
                    {
                        DataRow drNuevo = dtVentasIncNeg.NewRow();
                        drNuevo["empresa"] = dr["empresa"];
                        drNuevo["numero"] = dr["numero"];
                        drNuevo["fecha"] = dr["fecha"];
                        drNuevo["proveedor"] = dr["cliente"];
                        drNuevo["articulo"] = dr["articulo"];
                        drNuevo["cod_intra"] = dr["cod_intra"];
                        drNuevo["cn8"] = dr["cn8"];
                        drNuevo["peso"] = dr["peso"];
                        drNuevo["cpeso_art"] = dr["cpeso_art"];
                        drNuevo["peso_art"] = dr["peso_art"];
                        drNuevo["unidades"] = dr["unidades"];
                        drNuevo["importe"] = dr["importe"];
                        drNuevo["val_es"] = dr["val_es"];
                        drNuevo["importediv"] = dr["importediv"];
                        drNuevo["tipo"] = dr["tipo"];
                        drNuevo["c_ent_a"] = dr["c_ent_a"];
                        drNuevo["c_ent_p"] = dr["c_ent_p"];
                        drNuevo["c_ent"] = dr["c_ent"];
                        drNuevo["letra"] = dr["letra"];
                        drNuevo["transac"] = this.Naturaleza_transaccion(dr["tipo"].ToString().Trim());
                        drNuevo["proc_es"] = ""; //VARIOS
                        drNuevo["transporte"] = this._cModoTransporte;
                        drNuevo["provincia"] = this.cProvinciaEmp;
                        drNuevo["paisorigen"] = dr["cod_intra"];
                        drNuevo["puerto"] = "";
                        drNuevo["nif"] = dr["nif"];
                        drNuevo["adicn8"] = dr["adicn8"];
                        dtVentasIncNeg.Rows.Add(drNuevo);
                    }
                    // No primary key is set on these tables, so Merge appends the mapped rows to
                    // the purchase rows.
                    this.dtResultCompras.Merge(dtVentasIncNeg);
                }
            }

            // With desglose each line becomes one row, with cn8 joined to the trimmed adicn8.
            // Otherwise rows with the same cn8+adicn8, cod_intra, divisa, c_ent, tipo and
            // paisorigen are summed into one row whose numero is ". VARIOS" and whose other text
            // fields come from the group's first row. Example: two lines with equal keys and
            // importe 98 and 50 give one row with importe 148.
            if (lDeglosarLineas)
            {
                dtResult = this.dtResultCompras.AsEnumerable()
                .Select(g => new
                {
                    cod_intra = g.Field<string>("cod_intra"),
                    provincia = g.Field<string>("provincia"),
                    c_ent = g.Field<string>("c_ent"),
                    transac = g.Field<string>("transac"),
                    transporte = g.Field<string>("transporte"),
                    puerto = g.Field<string>("puerto"),
                    cn8 = g.Field<string>("cn8") + g.Field<string>("adicn8").Trim(),
                    paisorigen = g.Field<string>("paisorigen"),
                    proc_es = g.Field<string>("proc_es"),
                    peso_art = g.Field<decimal>("peso_art"),
                    unidades = g.Field<decimal>("unidades"),
                    importe = g.Field<decimal>("importe"),
                    val_es = g.Field<decimal>("val_es"),
                    numero = g.Field<string>("numero"),
                    peso = g.Field<decimal>("peso"),
                    importediv = g.Field<decimal>("importediv"),
                    divisa = g.Field<string>("divisa"),
                    tipo = g.Field<string>("tipo"),
                    fecha = g.Field<DateTime>("fecha"),
                    proveedor = g.Field<string>("proveedor"),
                    letra = g.Field<string>("letra"),
                    nif = g.Field<string>("nif"),
                    adicn8 = g.Field<string>("adicn8")
                }).__CopyToDataTable();
            }
            // Condición para agrupar en todas las líneas.
            else
            {
                // Al no filtrar por los totales no hacen faltan where ni function en el métodos de agrupar.
                dtResult = this.dtResultCompras.AsEnumerable()
                .GroupBy(g => new
                {
                    cn8 = g.Field<string>("cn8") + g.Field<string>("adicn8").Trim(),
                    cod_intra = g.Field<string>("cod_intra"),
                    divisa = g.Field<string>("divisa"),
                    c_ent = g.Field<string>("c_ent"),
                    tipo = g.Field<string>("tipo"),
                    // Se debe agrupar por país para que las operaciones triangulares no se agrupen con las no triangulares
                    paisorigen = g.Field<string>("paisorigen")
                })
                .Select(g => new
                {
                    cod_intra = g.Key.cod_intra,
                    provincia = g.First().Field<string>("provincia"),
                    c_ent = g.Key.c_ent,
                    transac = g.First().Field<string>("transac"),
                    transporte = g.First().Field<string>("transporte"),
                    puerto = g.First().Field<string>("puerto"),
                    cn8 = g.Key.cn8,
                    paisorigen = g.First().Field<string>("paisorigen"),
                    proc_es = g.First().Field<string>("proc_es"),
                    peso_art = g.Sum(y => y.Field<decimal>("peso_art")),
                    unidades = g.Sum(y => y.Field<decimal>("unidades")),
                    importe = g.Sum(y => y.Field<decimal>("importe")),
                    val_es = g.Sum(y => y.Field<decimal>("val_es")),
                    numero = ". VARIOS",
                    peso = g.Sum(y => y.Field<decimal>("peso")),
                    importediv = g.Sum(y => y.Field<decimal>("importediv")),
                    divisa = g.Key.divisa,
                    tipo = g.Key.tipo,
                    fecha = g.First().Field<DateTime>("fecha"),
                    proveedor = g.First().Field<string>("proveedor"),
                    letra = g.First().Field<string>("letra"),
                    nif = g.First().Field<string>("nif"),
                    adicn8 = g.First().Field<string>("adicn8")

                })
                .__CopyToDataTable();
            }
        }

        /// <summary>
        /// Realiza la consulta para la variable dtResult (fichero exportación).
        /// </summary>
        private void GenerarIntracomunitari_Exp(string lcFiltroFecha, string lcFiltros, string lcIncImporte, bool lbIncNeg = false)
        {
            // Mirror of the purchase side: lbIncNeg keeps only negative sales lines; otherwise
            // negative lines are dropped unless lIncluirDevCom is on.
            string lcFiltroNeg = "";

            //Comprobar si se han desmarcado devoluciones.
            //lbIncNeg es true cuando estamos mostrando devoluciones 
            //en la consulta de exportaciones con lncluirDevCom = true.
            if (lbIncNeg)
                lcFiltroNeg = "AND d.unidades < 0 ";
            else if (!this.lIncluirDevCom)
                lcFiltroNeg = "AND d.unidades >= 0 ";

            // Sales albarán lines for customers whose country differs from the company's and has
            // cee true; unlike the purchase query, the carriage country takes no part in the
            // filter. The amount columns follow the same Pronto rule as the purchase query, and
            // c.cambio and the header's real iva_inc are added.
            DB.SQLExec("SELECT d.empresa, d.fecha, d.numero, d.cliente, d.letra, d.articulo, "
                + "p.letra as cod_intra, " + DB.SQLIif("a.Cn8 != ''", "a.Cn8", "f.cod_intra") + " as cn8, "
                + "d.peso as peso, a.peso as cpeso_art, 000000.000 as peso_art, d.unidades, "
                + DB.SQLRound("d.importe * (1 - c.Pronto / 100)", this.nDecimales) + " as importe, "
                + DB.SQLRound("d.importe * (1 - c.Pronto / 100)", this.nDecimales) + " as val_es, "
                + DB.SQLRound("d.importediv * (1 - c.Pronto / 100)", this.nDecimales) + " as importediv, "
                + "c.divisa, c.cambio, 'V' AS tipo, a.c_ent AS c_ent_a, "
                + DB.SQLIif("portes.c_ent != ''", "portes.c_ent", "clien.c_ent") + " as c_ent_p, "
                + "SPACE(3) as c_ent, '' as transac, '' as proc_es, '' as transporte, '' as provincia, '' as paisorigen, '' as puerto, clien.cif as nif, c.iva_inc, a.segurointr, portes.triangular, "
                + DB.SQLIif("a.codintradi != ''", "a.codintradi", "f.codintradi") + " as adicn8, c.pronto " // Se debe de duplicar código: en la pantalla se autorellena pero no en el fichero
                + " FROM " + DB.SQLDatabase("GESTION", "CLIENTES") + " clien "
                + " INNER JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + " p ON clien.pais = p.codigo "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c ON clien.codigo = c.cliente "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON a.codigo = d.articulo "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "FAMILIAS") + " f ON f.codigo = a.familia "
                + " LEFT JOIN " + DB.SQLDatabase("GESTION", "PORTES") + " portes ON c.empresa = portes.empresa AND c.numero = portes.albaran AND c.letra = portes.letra "
                + " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo "
                + " WHERE d.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0)
                + lcFiltroFecha + lcFiltros + _DivisaConfig.ObtenerFiltroDivisa("DIVISA", "c")
                + " AND clien.pais != " + DB.SQLString(this.cPaisEmpresa)
                + " AND d.articulo != ''"
                + " AND d.tipo_iva != '' " + lcIncImporte + " AND p.cee = " + DB.SQLTrue() + lcFiltroNeg
                , ref dtResultVentas);


            if (dtResultVentas != null && dtResultVentas.Rows.Count > 0)
            {
                // Same processing order as the purchase side: triangular removal, NIF, insurance
                // separation, then carriage spreading.
                DeleteRegistrosTriangular(ref this.dtResultVentas);

                this.ComprobarNIF(ref this.dtResultVentas, "V");

                // dtSeguroIntr is shared with the purchase side; in a nested run, lines found by
                // the later call replace those from the earlier one.
                SepararLineasSeguro(ref dtResultVentas, ref this.dtSeguroIntr);

                //Recalculo de precios.
                ConsultarPortes(this.dtResultVentas, "V");

                // Runs after ConsultarPortes for the same reason as on the purchase side: c_ent_p
                // may have been cleared there.
                foreach (DataRow dr in dtResultVentas.Rows)
                {
                    string lc_ent = !string.IsNullOrEmpty(dr["c_ent_a"].ToString().Trim()) ? dr["c_ent_a"].ToString().Trim() : dr["c_ent_p"].ToString().Trim();
                    if (string.IsNullOrEmpty(lc_ent) && !string.IsNullOrEmpty(Convert.ToString(loTxtCodEntregaDefecto.Text)))
                    {
                        dr["c_ent"] = Convert.ToString(loTxtCodEntregaDefecto.Text);
                    }
                    else
                    {
                        dr["c_ent"] = lc_ent;
                    }

                    // Same weight rule as the purchase side, with the same decimal-separator
                    // expectation when the article weight is used.
                    if (llPeso)
                    {
                        dr["peso_art"] = !string.IsNullOrEmpty(dr["peso_art"].ToString().Trim()) ? dr["peso"] : 0.0;
                    }
                    else
                    {
                        dr["peso_art"] = 0.0;
                        if (!string.IsNullOrEmpty(dr["cpeso_art"].ToString().Trim()))
                        {
                            decimal dPeso = (Convert.ToDecimal(dr["cpeso_art"].ToString().Replace(".", ",")) * Convert.ToDecimal(dr["unidades"]));
                            dr["peso_art"] = Convert.ToString(dPeso).ToString().Replace(".", ",");
                        }
                    }

                    //Poner importes etc en positivo si hemos seleccionado mostrar devoluciones. lbIncNeg es true si estamos mostrando devoluciones.
                    if (lbIncNeg)
                    {
                        dr["peso"] = Math.Abs(Convert.ToDecimal(dr["peso"]));
                        dr["peso_art"] = Math.Abs(Convert.ToDecimal(dr["peso_art"]));
                        dr["unidades"] = Math.Abs(Convert.ToDecimal(dr["unidades"]));
                        dr["importe"] = Math.Abs(Convert.ToDecimal(dr["importe"]));
                        dr["importediv"] = Math.Abs(Convert.ToDecimal(dr["importediv"]));
                        dr["val_es"] = Math.Abs(Convert.ToDecimal(dr["val_es"]));
                    }

                    dr["transac"] = this.Naturaleza_transaccion(dr["tipo"].ToString().Trim());
                    dr["proc_es"] = ""; //VARIOS
                    dr["transporte"] = this._cModoTransporte;
                    dr["provincia"] = this.cProvinciaEmp;
                    dr["puerto"] = "";

                    // Export paisorigen is the company letra when the year is at least
                    // lcEjerCambio, else empty; with a split year the year is lsYearDesde as last
                    // set by DeterminarFiltroMes.
                    if (!this.llEjercicioPartido)
                    {
                        dr["paisorigen"] = Convert.ToDecimal(this.lcEjerDB) >= lcEjerCambio ? this.cSiglaPaisEmpresa : ""; //"ES";
                    }
                    else
                    {
                        dr["paisorigen"] = Convert.ToDecimal(this.lsYearDesde) >= lcEjerCambio ? this.cSiglaPaisEmpresa : ""; //"ES";
                    }
                }
            }

            //Añadir si hay compras en negativo y el parámetro está activo.
            if (lIncluirDevCom)
            {
                // The nested call fills dtResultCompras with purchase returns only, made positive;
                // _Valid rejects lIncluirDevVtas in sales mode, so it does not call back into this
                // method.
                this.GenerarIntracomunitari_Imp(lcFiltroFecha, lcFiltros, lcIncImporte, true);
                if (dtResultCompras != null && dtResultCompras.Rows.Count > 0)
                {
                    DataTable dtComprasIncNeg = new DataTable();
                    // Clone copies the sales schema; each purchase return is mapped onto it with
                    // proveedor as cliente, a blank letra and cambio "1", and empty text values
                    // become "".
                    dtComprasIncNeg = dtResultVentas.Clone();
                    foreach (DataRow dr in dtResultCompras.Rows)
                    {
                        DataRow drNuevo = dtComprasIncNeg.NewRow();
                        drNuevo["empresa"] = dr["empresa"];
                        drNuevo["fecha"] = dr["fecha"];
                        drNuevo["cliente"] = dr["proveedor"];
                        drNuevo["numero"] = dr["numero"];
                        drNuevo["letra"] = "";
                        drNuevo["articulo"] = dr["articulo"];
                        drNuevo["cod_intra"] = string.IsNullOrEmpty(dr["cod_intra"].ToString()) ? "" : dr["cod_intra"];
                        drNuevo["cn8"] = string.IsNullOrEmpty(dr["cn8"].ToString()) ? "" : dr["cn8"];
                        drNuevo["peso"] = dr["peso"];
                        drNuevo["cpeso_art"] = dr["cpeso_art"];
                        drNuevo["peso_art"] = dr["peso_art"];
                        drNuevo["unidades"] = dr["unidades"];
                        drNuevo["importe"] = dr["importe"];
                        drNuevo["val_es"] = dr["val_es"];
                        drNuevo["importediv"] = dr["importediv"];
                        drNuevo["divisa"] = dr["divisa"];
                        drNuevo["cambio"] = "1"; //Siempre será 1 por coger los datos de compras.
                        drNuevo["tipo"] = dr["tipo"];
                        drNuevo["c_ent_a"] = dr["c_ent_a"];
                        drNuevo["c_ent_p"] = dr["c_ent_p"];
                        drNuevo["c_ent"] = string.IsNullOrEmpty(dr["c_ent"].ToString()) ? "" : dr["c_ent"];
                        drNuevo["transac"] = this.Naturaleza_transaccion(dr["tipo"].ToString().Trim());
                        drNuevo["proc_es"] = ""; //VARIOS
                        drNuevo["transporte"] = this._cModoTransporte;
                        drNuevo["provincia"] = this.cProvinciaEmp;
                        // Purchase returns in a sales file take the same paisorigen rule as the
                        // export rows, using lcEjerDB.
                        drNuevo["paisorigen"] = Convert.ToDecimal(this.lcEjerDB) >= lcEjerCambio ? this.cSiglaPaisEmpresa : ""; //"ES";
                        drNuevo["puerto"] = "";

                        drNuevo["nif"] = (string.IsNullOrEmpty(dr["nif"].ToString())) ? "" : dr["nif"]; 
                        drNuevo["adicn8"] = string.IsNullOrEmpty(dr["adicn8"].ToString()) ? "" : dr["adicn8"];

                        dtComprasIncNeg.Rows.Add(drNuevo);
                    }
                    // Appended to the sales rows because no primary key is set.
                    this.dtResultVentas.Merge(dtComprasIncNeg);
                }
            }

            // With desglose numero joins empresa, numero and letra and albaran keeps the plain
            // numero. Otherwise rows are grouped by cn8+adicn8, cod_intra, divisa, c_ent, tipo
            // and, from lcEjerCambio on, nif; sums are taken as on the purchase side, albaran
            // becomes ". VARIOS" and numero is built from the first row.
            if (lDeglosarLineas)
            {
                dtResult = this.dtResultVentas.AsEnumerable()
                .Select(g => new
                {
                    cod_intra = g.Field<string>("cod_intra"),
                    provincia = g.Field<string>("provincia"),
                    c_ent = g.Field<string>("c_ent"),
                    transac = g.Field<string>("transac"),
                    transporte = g.Field<string>("transporte"),
                    puerto = g.Field<string>("puerto"),
                    cn8 = g.Field<string>("cn8") + g.Field<string>("adicn8").Trim(),
                    paisorigen = g.Field<string>("paisorigen"),
                    proc_es = g.Field<string>("proc_es"),
                    peso_art = g.Field<decimal>("peso_art"),
                    unidades = g.Field<decimal>("unidades"),
                    importe = g.Field<decimal>("importe"),
                    val_es = g.Field<decimal>("val_es"),
                    numero = g.Field<string>("empresa") + g.Field<string>("numero") + g.Field<string>("letra"),
                    albaran = g.Field<string>("numero"),
                    peso = g.Field<decimal>("peso"),
                    importediv = g.Field<decimal>("importediv"),
                    divisa = g.Field<string>("divisa"),
                    tipo = g.Field<string>("tipo"),
                    letra = g.Field<string>("letra"),
                    fecha = g.Field<DateTime>("fecha"),
                    cliente = g.Field<string>("cliente"),
                    nif = g.Field<string>("nif"),
                    adicn8 = g.Field<string>("adicn8")
                })
                .__CopyToDataTable();
            }
            // Condición para agrupar en todas las líneas.
            else
            {
                // Al no filtrar por los totales no hacen faltan where ni function en el métodos de agrupar.
                dtResult = this.dtResultVentas.AsEnumerable()
                .GroupBy(g => new
                {
                    // Agregados campos, es por si existe en una misma factura cn8 o codintradi diferentes.
                    cn8 = g.Field<string>("cn8") + g.Field<string>("adicn8").Trim(),
                    cod_intra = g.Field<string>("cod_intra"),
                    divisa = g.Field<string>("divisa"),
                    c_ent = g.Field<string>("c_ent"),
                    tipo = g.Field<string>("tipo"),
                    // Al obtener desde 2022 el país destino, sólo es significativo el NIF.
                    nif = (Convert.ToDecimal(this.lcEjerDB) >= lcEjerCambio ? g.Field<string>("nif") : "")
                })
                .Select(g => new
                {
                    cod_intra = g.Key.cod_intra,
                    provincia = g.First().Field<string>("provincia"),
                    c_ent = g.Key.c_ent,
                    transac = g.First().Field<string>("transac"),
                    transporte = g.First().Field<string>("transporte"),
                    puerto = g.First().Field<string>("puerto"),
                    cn8 = g.Key.cn8,
                    paisorigen = g.First().Field<string>("paisorigen"),
                    proc_es = g.First().Field<string>("proc_es"),
                    peso_art = g.Sum(y => y.Field<decimal>("peso_art")),
                    unidades = g.Sum(y => y.Field<decimal>("unidades")),
                    importe = g.Sum(y => y.Field<decimal>("importe")),
                    val_es = g.Sum(y => y.Field<decimal>("val_es")),
                    numero = g.First().Field<string>("empresa") + g.First().Field<string>("numero") + g.First().Field<string>("letra"),
                    albaran = ". VARIOS",
                    peso = g.Sum(y => y.Field<decimal>("peso")),
                    importediv = g.Sum(y => y.Field<decimal>("importediv")),
                    divisa = g.Key.divisa,
                    tipo = g.Key.tipo,
                    letra = g.First().Field<string>("letra"),
                    fecha = g.First().Field<DateTime>("fecha"),
                    cliente = g.First().Field<string>("cliente"),
                    nif = g.First().Field<string>("nif"),
                    adicn8 = g.First().Field<string>("adicn8")
                })
                .__CopyToDataTable();
            }
        }

        /// <summary>
        /// Elimina líneas de albaran si el albaran es triangular.
        /// </summary>
        /// <param name="dtDatos"></param>
        private void DeleteRegistrosTriangular(ref DataTable dtDatos)
        {
            // Rows whose triangular is null (no carriage record in the LEFT JOIN) do not match the
            // expression and stay.
            DataRow[] loRows = dtDatos.Select("triangular = true");
            if (loRows.Count() > 0)
            {
                foreach (DataRow row in loRows)
                {
                    dtDatos.Rows.Remove(row);
                }
            }
        }

        /// <summary>
        /// Distribuir portes a todas las líneas del albarán / factura y realizar recálculo de precios.
        /// Añadir nuevas columnas sl altas e iva sl.
        /// </summary>
        /// <param name="dtResultados">Datatable consultado anteriormente.</param>
        /// <param name="cDtMostrar"></param>
        private void ConsultarPortes(DataTable dtResultados, string cDtMostrar = "V")
        {
            // Groups lines by albarán (empresa+numero+letra for sales, empresa+numero+proveedor
            // for purchases), reads each albarán's PORTES or PORTESC record and spreads carriage,
            // insurance and gastosnf per unit, scaled by kmfrontera/kmdestino, into val_es and,
            // with lIncluirPortes, into importe. Works on dtResultados in place.
            string lcCampoCodigoCliProv = string.Empty;
            string lcFiltroGroup = "";

            DataTable loResult = new DataTable();
            // Only sales groups carry iva_inc, taken from the group's first line.
            if (cDtMostrar == "V")
            {
                loResult = dtResultados.AsEnumerable()
                    .GroupBy(g => new
                    {
                        empresa = g.Field<string>("empresa"),
                        numero = g.Field<string>("numero"),
                        letra = g.Field<string>("letra")
                    })
                    .Select(g => new
                    {
                        empresa = g.Key.empresa,
                        numero = g.Key.numero,
                        letra = g.Key.letra,
                        unidades = g.Sum(y => y.Field<decimal>("unidades")), // SUMA UNIDADES DEL ALBARÁN
                        iva_inc = g.First().Field<bool>("iva_inc")
                    })
                    .OrderBy(g => g.empresa)
                    .ThenBy(g => g.numero)
                    .ThenBy(g => g.letra)
                    .__CopyToDataTable();
                // lcFiltroGroup records the key layout, and lcFiltroDr below is set to the same
                // text for the same mode.
                lcFiltroGroup = "empresa+numero+letra";
            }
            else
            {
                loResult = dtResultados.AsEnumerable()
                    .GroupBy(g => new
                    {
                        empresa = g.Field<string>("empresa"),
                        numero = g.Field<string>("numero"),
                        proveedor = g.Field<string>("proveedor")
                    })
                    .Select(g => new
                    {
                        empresa = g.Key.empresa,
                        numero = g.Key.numero,
                        proveedor = g.Key.proveedor,
                        unidades = g.Sum(y => y.Field<decimal>("unidades")) // SUMA UNIDADES DEL ALBARÁN
                    })
                    .OrderBy(g => g.empresa)
                    .ThenBy(g => g.numero)
                    .ThenBy(g => g.proveedor)
                    .__CopyToDataTable();
                lcFiltroGroup = "empresa+numero+proveedor";
            }

            if (loResult != null && loResult.Rows.Count > 0)
            {
                decimal lnCosteUnidad = 0;
                decimal lnResultSeg = 0;
                decimal lnCostTotal = 0;
                foreach (DataRow drvResult in loResult.Rows)
                {
                    // Seguros.
                    // Albaranes
                    string[] loSeguroIntr = new string[] { };
                    // Sum of the insurance lines split off for this albarán; stays 0 when none
                    // match.
                    decimal lnImporteSeguroIntr = 0;
                    if (this.dtSeguroIntr != null && this.dtSeguroIntr.Rows.Count > 0)
                    {
                        DataRow[] drvSegIntr;
                        // Filter text with quoted values; the third key is letra for sales and
                        // proveedor for purchases.
                        drvSegIntr = this.dtSeguroIntr.Select("empresa = '" + drvResult.Field<string>("empresa").ToString()
                            + "' and numero = '" + drvResult.Field<string>("numero").ToString() + "'"
                            + (cDtMostrar == "V" ? " and letra = '" + drvResult.Field<string>("letra").ToString()
                                                : " and proveedor = '" + drvResult.Field<string>("proveedor").ToString()) + "'");

                        if (drvSegIntr.Count() > 0)
                        {
                            for (int j = 0; j < drvSegIntr.Length; j++)
                            {
                                lnImporteSeguroIntr += Convert.ToDecimal(drvSegIntr[j]["importe"]);
                            }
                            //  empresa, numero, letra
                            loSeguroIntr = new string[] { drvSegIntr[0]["empresa"].ToString(), drvSegIntr[0]["numero"].ToString(), (cDtMostrar == "V" ? drvSegIntr[0]["letra"].ToString() : drvSegIntr[0]["proveedor"].ToString()) };
                        }
                    }

                    // Si el array está vacío
                    if (loSeguroIntr.Count() == 0)
                    {
                        // Three empty strings keep the index access in the matching test valid
                        // when the albarán has no insurance lines.
                        loSeguroIntr = new string[] { "", "", "" };
                    }

                    // Portes.

                    decimal lnUnAlb = !string.IsNullOrEmpty(drvResult["unidades"].ToString())
                        ? Convert.ToDecimal(drvResult["unidades"].ToString())
                        : 0.0M;

                    Dictionary<string, object> lObjPortes = null;
                    string[] lcCamposFilter = new string[0];
                    string[] lcValoresFilter = new string[0];
                    string lcFiltroDr = "";
                    decimal lnPronto = 0;

                    // Albaranes whose units sum to zero are skipped, which also avoids dividing by
                    // lnUnAlb below.
                    if (lnUnAlb != 0M)
                    {
                        if (cDtMostrar == "V")
                        {
                            string lc_valor_where = drvResult["empresa"].ToString() + drvResult["numero"].ToString() + drvResult["letra"].ToString();
                            lcFiltroDr = "empresa+numero+letra";
                            lcCamposFilter = new string[] { "EMPRESA", "ALBARAN", "LETRA" };
                            lcValoresFilter = new string[] { drvResult["empresa"].ToString(), drvResult["numero"].ToString(), drvResult["letra"].ToString() };
                            // Looks up the carriage record by EMPRESA, ALBARAN and LETRA; when the
                            // call returns null the albarán's lines are left unchanged.
                            lObjPortes = DB.SQLREGValor("PORTES", lcCamposFilter, lcValoresFilter, "GESTION");
                        }
                        else
                        {
                            string lc_valor_where = drvResult["empresa"].ToString() + drvResult["numero"].ToString() + drvResult["proveedor"].ToString();
                            lcFiltroDr = "empresa+numero+proveedor";
                            lcCamposFilter = new string[] { "EMPRESA", "ALBARAN", "PROVEEDOR" };
                            lcValoresFilter = new string[] { drvResult["empresa"].ToString(), drvResult["numero"].ToString(), drvResult["proveedor"].ToString() };
                            lObjPortes = DB.SQLREGValor("PORTESC", lcCamposFilter, lcValoresFilter, "GESTION");
                        }

                        // Obtener el pronto.
                        DataRow[] drvDatos = dtResultados.Select("empresa = '" + drvResult.Field<string>("empresa").ToString()
                                + "' and numero = '" + drvResult.Field<string>("numero").ToString() + "'"
                                + (cDtMostrar == "V" ? " and letra = '" + drvResult.Field<string>("letra").ToString()
                                                    : " and proveedor = '" + drvResult.Field<string>("proveedor").ToString()) + "'");

                        if (drvDatos.Count() > 0)
                        {
                            // Pronto comes from the first line; every line of an albarán carries
                            // the same header c.Pronto.
                            lnPronto = Convert.ToDecimal(drvDatos[0]["pronto"]);
                        }

                        if (lObjPortes != null)
                        {
                            string lc_ivaIncPorte = Convert.ToString(lObjPortes["iva_inc"]).ToString().Trim();
                            string lc_incFra = Convert.ToString(lObjPortes["inc_fra"]).ToString().Trim();
                            string lc_incPronto = Convert.ToString(lObjPortes["inc_pp"]).ToString().Trim();

                            // Nothing is spread unless inc_fra has a value and at least one of
                            // carriage importe, insurance, gastosnf or a positive km field is
                            // present.
                            if (!string.IsNullOrEmpty(lc_incFra))
                            {
                                if (Convert.ToDecimal(lObjPortes["importe"]) != 0 || lnImporteSeguroIntr != 0
                                    || (Convert.ToDecimal(lObjPortes["gastosnf"]) != 0)
                                    || (Convert.ToDecimal(lObjPortes["kmfrontera"]) > 0) || (Convert.ToDecimal(lObjPortes["kmdestino"]) > 0))
                                {
                                    // When the carriage record's iva_inc is true, IVA is taken
                                    // out: importe / (1 + IVA/100) / units; e.g. 121 with 21% over
                                    // 50 units gives 2 per unit.
                                    if ((Convert.ToBoolean(lc_ivaIncPorte))
                                        || (Convert.ToBoolean(lc_ivaIncPorte) && !Convert.ToBoolean(lc_incPronto)))
                                    {
                                        decimal lnTipoIvaPorte = Convert.ToDecimal(DB.SQLValor("TIPO_IVA", "CODIGO", lObjPortes["tipo_iva"].ToString(), "IVA", "GESTION"));

                                        lnCosteUnidad = Convert.ToDecimal(lObjPortes["importe"]) / (1 + (lnTipoIvaPorte / 100)) / lnUnAlb;
                                    }
                                    else
                                    {
                                        // Otherwise, with a non-zero pronto and inc_pp true, the
                                        // pronto percentage is taken out the same way; in every
                                        // other case the raw carriage importe is divided by the
                                        // units.
                                        if ((lnPronto != 0) &&
                                            ((Convert.ToBoolean(lc_ivaIncPorte) && !Convert.ToBoolean(lc_incPronto)) || (Convert.ToBoolean(lc_incPronto))))
                                        {
                                            lnCosteUnidad = Convert.ToDecimal(lObjPortes["importe"]) / (1 + (lnPronto / 100)) / lnUnAlb;
                                        }
                                        else
                                        {
                                            lnCosteUnidad = Convert.ToDecimal(lObjPortes["importe"]) / lnUnAlb;
                                        }
                                    }


                                    // Insurance and gastosnf are also spread per unit over the
                                    // albarán's total units.
                                    lnResultSeg = lnImporteSeguroIntr / lnUnAlb;

                                    decimal lnPortesNF = Convert.ToDecimal(lObjPortes["gastosnf"]) / lnUnAlb;

                                    // lnFraccion stays 0 unless both km values are positive, and
                                    // then lnCostTotal below is 0 as well.
                                    decimal lnFraccion = 0;
                                    if ((Convert.ToDecimal(lObjPortes["kmfrontera"]) > 0) && (Convert.ToDecimal(lObjPortes["kmdestino"]) > 0))
                                    {
                                        lnFraccion = Convert.ToDecimal(lObjPortes["kmfrontera"]) / Convert.ToDecimal(lObjPortes["kmdestino"]);
                                    }

                                    // Se recorren todas las líneas del albarán para distribuir los portes.
                                    foreach (DataRow drvUpdate in dtResultados.Rows)
                                    {
                                        // lcLetraON holds the third key column for the mode: letra
                                        // for sales, proveedor for purchases.
                                        if (lcFiltroDr == lcFiltroGroup)
                                        {
                                            string lcLetraON = string.Empty;
                                            switch (lcFiltroDr)
                                            {
                                                case "empresa+numero+letra":
                                                    lcLetraON = drvUpdate["letra"].ToString();
                                                    break;
                                                case "empresa+numero+proveedor":
                                                    lcLetraON = drvUpdate["proveedor"].ToString();
                                                    break;
                                            }

                                            // Matching lines get lnCostTotal = units × (carriage +
                                            // insurance + gastosnf per unit) × lnFraccion, and
                                            // val_es = importe + lnCostTotal. Example: 2 per unit
                                            // carriage, 25 insurance over 50 units (0.5), kms
                                            // 300/1200 (0.25): a 10-unit line of 400 gets 10 × 2.5
                                            // × 0.25 = 6.25, so val_es is 406.25.
                                            if ((lcValoresFilter[0] == drvUpdate["empresa"].ToString()
                                                    && lcValoresFilter[1] == drvUpdate["numero"].ToString()
                                                        && lcValoresFilter[2] == lcLetraON)
                                                || (loSeguroIntr[0] == drvUpdate["empresa"].ToString()
                                                && loSeguroIntr[1] == drvUpdate["numero"].ToString()
                                                && loSeguroIntr[2] == lcLetraON))
                                            {
                                                //Precio unidad + seguro por unidades + gastosnf por unidades
                                                //* factor de proporcionalidad de kilómetros.
                                                lnCostTotal = Convert.ToDecimal(drvUpdate["unidades"]) * (lnCosteUnidad + lnResultSeg + lnPortesNF) * lnFraccion;

                                                //Valor estadístico independiente de que IVA_INC sea sí o no.
                                                //Importe de mantenimiento + coste portes + gastos (nf) + factor de proporcionalidad kmfrontera.
                                                drvUpdate["val_es"] = Convert.ToDecimal(drvUpdate["importe"]) + lnCostTotal;

                                                //Actualizar el valor estadístico en la línea del albarán
                                                if (lIncluirPortes)
                                                {
                                                    decimal lnValorEstadistico = 0;
                                                    decimal lnImpPrecMasPortesSeg = 0;

                                                    // importe changes only after val_es has been
                                                    // computed from the old importe, and here no km
                                                    // factor applies: with inc_fra true the example line
                                                    // becomes 400 + 10 × 2.5 = 425, otherwise 400 + 10 ×
                                                    // 0.5 = 405.
                                                    if (Convert.ToBoolean(lc_incFra))
                                                    {
                                                        //Coste unidad + proporión de seguro
                                                        lnImpPrecMasPortesSeg = Convert.ToDecimal(drvUpdate["unidades"]) * (lnCosteUnidad + lnResultSeg);

                                                        //Importe de mantenimiento + coste unidad + repercusión seguro.
                                                        lnValorEstadistico = Convert.ToDecimal(drvUpdate["importe"]) + lnImpPrecMasPortesSeg;
                                                    }
                                                    else
                                                    {
                                                        //Proporción de seguro
                                                        lnImpPrecMasPortesSeg = Convert.ToDecimal(drvUpdate["unidades"]) * lnResultSeg;

                                                        //Importe de mantenimiento + repercusión seguro.
                                                        lnValorEstadistico = Convert.ToDecimal(drvUpdate["importe"]) + lnImpPrecMasPortesSeg;
                                                    }
                                                    drvUpdate["importe"] = lnValorEstadistico;
                                                }

                                                // For purchases a non-blank carriage pais replaces
                                                // paisorigen; GenerarIntracomunitari_Imp later
                                                // replaces that code with its letra.
                                                if (cDtMostrar == "C")
                                                {
                                                    if (!string.IsNullOrEmpty(lObjPortes["pais"].ToString().Trim()))
                                                    {
                                                        drvUpdate["paisorigen"] = lObjPortes["pais"].ToString().Trim();
                                                    }
                                                }

                                                //Limpiar el campo SL Altas e IVA.
                                                //Si tiene algo en c_portec y en c_ent.
                                                if (!string.IsNullOrEmpty(drvUpdate["c_ent_p"].ToString().Trim()) && string.IsNullOrEmpty(lObjPortes["c_ent"].ToString().Trim()))
                                                {
                                                    // Clearing c_ent_p also drops the customer or
                                                    // supplier fallback, so the later c_ent choice falls
                                                    // to the article value or the default code.
                                                    drvUpdate["c_ent_p"] = "";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void SepararLineasSeguro(ref DataTable dtResult, ref DataTable dtSeguroIntr)
        {
            // Moves lines with SEGUROINTR true from dtResult into dtSeguroIntr. dtSeguroIntr
            // becomes a fresh clone only when such lines exist; otherwise it keeps what it already
            // held.
            DataRow[] dr = dtResult.Select("SEGUROINTR = true");
            if (dr.Count() > 0)
            {
                //Crear estructura.
                dtSeguroIntr = dtResult.Clone();
                //Incluir los registros del datatable del listado en la variable global.
                foreach (DataRow loRow in dr)
                {
                    dtSeguroIntr.ImportRow(loRow);
                    // Select returned an array, so rows can be deleted while iterating it;
                    // AcceptChanges then removes the deleted rows from the table.
                    loRow.Delete();
                }
                dtResult.AcceptChanges();
            }
        }

        private string Naturaleza_transaccion(string nTipo)
        {
            string lcNaturalezaTransaccion = "";

            // "21" marks rows from the opposite side added as returns (sales rows in purchase mode
            // or purchase rows in sales mode, with the matching option on). Otherwise "91" when
            // either configured part is empty, else the two parts concatenated.
            if ((lIncluirDevVtas && this.loCmbVentasCompras.SelectedIndex == 1 && nTipo == "V")
                || (lIncluirDevCom && this.loCmbVentasCompras.SelectedIndex == 0 && nTipo == "C"))
            {
                lcNaturalezaTransaccion = "21";
            }
            else if (string.IsNullOrEmpty(this._cNaturaleza1) || string.IsNullOrEmpty(this._cNaturaleza2))
            {
                lcNaturalezaTransaccion = "91";
            }
            else
            {
                lcNaturalezaTransaccion = this._cNaturaleza1 + this._cNaturaleza2;
            }

            return lcNaturalezaTransaccion;
        }

        private bool PresentarFicheroIntrastat()
        {
            // An empty dtResult shows nothing; _Process has already reported that case.
            if (this.dtResult != null && this.dtResult.Rows.Count > 0)
            {
                // The configured path is read again here and must not be blank.
                if (string.IsNullOrEmpty(Convert.ToString(EW_GLOBAL._GetVariable("wc_rutaidep")).Trim()))
                {
                    _Error_Message = "La ruta para generar fichero intrastat no puede ser vacía." + Environment.NewLine
                        + " Debe de indicarla en el mantenimiento de empresa. ";
                    return false;
                }

                // Passes 1 for sales or 2 for purchases, the desglose flag, the default c_ent
                // code, dtResult and lsYearDesde, and shows the dialog modally.
                new frmListImportExport(
                (this.loCmbVentasCompras.SelectedIndex == 0 ? 1 : 2)
                , true
                , this.lDeglosarLineas
                , Convert.ToString(this.loTxtCodEntregaDefecto.Text)
                , this.dtResult
                , lsYearDesde
                , true
                )._ShowDialog();
            }
            // Every path ends with false, so _Process returns false after the dialog as well.
            return false;
        }
        #endregion Métodos sobreescritos de la clase brinoria.listados.controls.base.Procesos


        private string DeterminarFiltroMes()
        {
            // Builds the date condition on c.fecha and sets lsMonth*, lsYear* and loLista as side
            // effects; the result is either " AND (range)" or " AND ((range) OR (range) ...)" with
            // one range per listed month.
            string lcWhere = "";
            string lcKeyAux = !this.llEjercicioPartido ? "Meses" : "MesesPartido";
            object loObject = null;
            loLista = new List<string>();

            // With no offset the bounds start at the current month; with an offset they keep the
            // values DiferentesEjercicios stored during _Valid.
            if (_nDesplazamientoInicial == 0)
            {
                lsMonthDesde = Convert.ToString(DateTime.Now.Month).PadLeft(2, '0');
                lsMonthHasta = Convert.ToString(DateTime.Now.Month).PadLeft(2, '0');
            }

            bool llHayMes = false;
            if (_Filtros != null && _Filtros.Count > 0)
            {
                foreach (KeyValuePair<string, object> loKey in _Filtros)
                {
                    // Any filter key starting with MESES, in any letter case, counts as a month
                    // filter.
                    if (loKey.Key.Substring(0, 5).ToUpper() == "MESES")
                    {
                        llHayMes = true;
                        break;
                    }
                }
            }

            if (llHayMes)
            {
                // MESESPARTIDO o MESES.
                _Filtros.TryGetValue(lcKeyAux + "Lista", out loObject);
                if (loObject != null)
                {
                    this.loLista = (List<string>)loObject;
                    loObject = null;
                }
                else
                {
                    // Single and range values are read here only without an offset; with an offset
                    // the calendar months already mapped by DiferentesEjercicios are used.
                    if (this._nDesplazamientoInicial == 0)
                    {
                        _Filtros.TryGetValue(lcKeyAux + "Unico", out loObject);
                        if (loObject != null)
                        {
                            this.lsMonthDesde = Convert.ToString(loObject);
                            this.lsMonthHasta = Convert.ToString(loObject);
                        }
                        else
                        {
                            bool lbHayMesDesde = false;
                            _Filtros.TryGetValue(lcKeyAux + "Desde", out loObject);
                            if (loObject != null)
                            {
                                this.lsMonthDesde = Convert.ToString(loObject);
                                lbHayMesDesde = true;
                            }
                            loObject = null;
                            _Filtros.TryGetValue(lcKeyAux + "Hasta", out loObject);
                            if (loObject != null)
                            {
                                this.lsMonthHasta = Convert.ToString(loObject);
                                if (!lbHayMesDesde)
                                {
                                    this.lsMonthDesde = this.lsMonthHasta;
                                }
                            }
                            else
                            {
                                if (lbHayMesDesde)
                                    this.lsMonthHasta = this.lsMonthDesde;
                            }
                        }
                    }
                }
            }
            else
            {
                // No month filter: the range runs from the period's start month to its end month.
                this.lsMonthDesde = Convert.ToString(this.ldFechaIniPeriodo.Month).PadLeft(2, '0');
                this.lsMonthHasta = Convert.ToString(this.ldFechaFinPeriodo.Month).PadLeft(2, '0');
            }

            // Without a split year both years are the ejercicio; with a split year and a month
            // list, the years are set per entry in the loop below.
            if (!this.llEjercicioPartido)
            {
                this.lsYearDesde = this.lcEjerDB;
                this.lsYearHasta = this.lcEjerDB;
            }
            else
            {
                // A month earlier than the period's starting month belongs to the end year.
                // Example: period April to March, range 2 to 3 gives the end year for both; range
                // 5 to 2 gives the start year for desde and the end year for hasta.
                if (this.loLista.Count() == 0)
                {
                    string lcMesIniAux = Convert.ToString(this.ldFechaIniPeriodo.Month).PadLeft(2, '0');
                    string lcMesFinAux = Convert.ToString(this.ldFechaFinPeriodo.Month).PadLeft(2, '0');
                    if (Convert.ToInt16(lsMonthDesde) < Convert.ToInt16(lcMesIniAux))
                    {
                        this.lsYearDesde = Convert.ToString(this.ldFechaFinPeriodo.Year);
                        this.lsYearHasta = Convert.ToString(this.ldFechaFinPeriodo.Year);
                    }
                    else
                    {
                        this.lsYearDesde = Convert.ToString(this.ldFechaIniPeriodo.Year);
                        if (Convert.ToInt16(lsMonthHasta) < Convert.ToInt16(lcMesIniAux))
                        {
                            this.lsYearHasta = Convert.ToString(this.ldFechaFinPeriodo.Year);
                        }
                        else
                        {
                            this.lsYearHasta = Convert.ToString(this.ldFechaIniPeriodo.Year);
                        }
                    }
                }
            }

            // Any bound still empty falls back to the current month.
            if (string.IsNullOrEmpty(this.lsMonthDesde))
            {
                lsMonthDesde = Convert.ToString(DateTime.Now.Month).PadLeft(2, '0');
            }

            if (string.IsNullOrEmpty(this.lsMonthHasta))
            {
                lsMonthHasta = Convert.ToString(DateTime.Now.Month).PadLeft(2, '0');
            }

            // Used only when there is no month list; lsYearHasta and lsMonthHasta must hold
            // numbers at this point.
            int nDaysH = DateTime.DaysInMonth(Convert.ToInt32(this.lsYearHasta), Convert.ToInt32(this.lsMonthHasta));

            // Each listed month becomes one range, joined with OR inside a single AND (...) group.
            if (this.loLista.Count() > 0)
            {
                lcWhere = " AND (";
                int contador = 0;
                foreach (string lcInteger in this.loLista)
                {
                    string lcMes = lcInteger;
                    int lnMes = Convert.ToInt16(lcInteger);
                    // For split years each entry is a fiscal month mapped as in
                    // DiferentesEjercicios, and both year fields are set per entry so each range
                    // gets its own calendar year.
                    if (this.llEjercicioPartido)
                    {
                        int nMesAux = Convert.ToInt16(lcInteger);
                        nMesAux += this._nDesplazamientoInicial;
                        if (nMesAux > nTotalMeses)
                        {
                            lcMes = Convert.ToString(Math.Abs(nTotalMeses - this._nDesplazamientoInicial - lnMes));
                            this.lsYearDesde = Convert.ToString(this.ldFechaFinPeriodo.Year);
                            this.lsYearHasta = Convert.ToString(this.ldFechaFinPeriodo.Year);
                        }
                        else
                        {
                            lcMes = Convert.ToString(nMesAux);
                            this.lsYearDesde = Convert.ToString(this.ldFechaIniPeriodo.Year);
                            this.lsYearHasta = Convert.ToString(this.ldFechaIniPeriodo.Year);
                        }
                    }

                    contador++;
                    string lcMesAux = Convert.ToString(!this.llEjercicioPartido ? lcInteger : lcMes).PadLeft(2, '0');
                    int nDays = DateTime.DaysInMonth(Convert.ToInt32(this.lsYearHasta), Convert.ToInt32(!this.llEjercicioPartido ? lcInteger : lcMes));

                    // Example: month 03 of 2023 gives 01/03/2023 to 31/03/2023, the last day
                    // coming from DateTime.DaysInMonth.
                    lcFechaDesde = "01/" + lcMesAux + "/" + this.lsYearDesde;
                    lcFechaHasta = nDays.ToString() + "/" + lcMesAux + "/" + this.lsYearHasta;
                    lcWhere = lcWhere + "(c.fecha >= " + DB.SQLString(this.lcFechaDesde) + " AND c.fecha <= " + DB.SQLString(this.lcFechaHasta) + ")";

                    if (this.loLista.Count() == contador)
                    {
                        lcWhere = lcWhere + ")";
                    }
                    else
                    {
                        lcWhere = lcWhere + " OR ";
                    }
                }
            }
            else
            {
                // One range from day 1 of lsMonthDesde to the last day of lsMonthHasta, e.g.
                // 01/11/2023 to 30/11/2023.
                lcFechaDesde = "01/" + lsMonthDesde + "/" + this.lsYearDesde;
                lcFechaHasta = nDaysH.ToString() + "/" + lsMonthHasta + "/" + this.lsYearHasta;
                lcWhere = lcWhere + " AND (c.fecha >= " + DB.SQLString(this.lcFechaDesde) + " AND c.fecha <= " + DB.SQLString(this.lcFechaHasta) + ")";
            }

            return lcWhere;
        }

        /// <summary>
        /// Agrupar resultados intranlinq.
        /// </summary>
        /// <param name="g">Filas de datatable.</param>
        /// <returns></returns>
        private dynamic GrupoIntraLinq(DataRow g)
        {
            // Builds the same key the grouped export uses: cn8+adicn8, cod_intra, divisa, c_ent,
            // tipo, and nif from lcEjerCambio on (empty before), returned as dynamic.
            return new
            {
                cn8 = g.Field<string>("cn8") + g.Field<string>("adicn8").Trim(),
                cod_intra = g.Field<string>("cod_intra"),
                divisa = g.Field<string>("divisa"),
                c_ent = g.Field<string>("c_ent"),
                tipo = g.Field<string>("tipo"),
                nif = (Convert.ToDecimal(this.lcEjerDB) >= lcEjerCambio ? g.Field<string>("nif") : "")
            };
        }
    }
}
