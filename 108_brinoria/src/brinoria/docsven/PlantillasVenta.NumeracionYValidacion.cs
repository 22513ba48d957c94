/*
 * Provides the PlantillasVenta maintenance helpers for sales templates: article lookup by full or
 * partial code, clone adjustment, and the setup of the browser query and the table properties. It
 * also issues template codes from the shared "plantillas" counter in CODCOM and checks whether a
 * code already exists. Planning rows are loaded from D_PLANTPLA into _lisPlanificacion, filtered
 * by the template's _Codigo and the current "wc_empresa". deleteDetalles later reads that list, so
 * _LoadPlanificacion must run first for the same _Codigo. Inicializar ends by calling
 * Establecer_Propiedades, so the browser settings and the table settings are always set together.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using log4net;
using brinoria.db;
using brinoria.docsven;
using brinoria.docsven.Clases;
using brinoria.docsven.Forms;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase PlantillasVenta donde se controla la creacion y el mantenimiento de las plantillas de venta
    /// </summary>
    public partial class PlantillasVenta : ewMante
    {
        /// <summary>
        /// Método que se encarga de buscar Artículo.
        /// </summary>
        /// <param name="tcArticulo">Variable string con el código a buscar, pasado por parámetro</param>    
        /// <returns>Valor cadena con el resultado de la busqueda.</returns>
        protected internal string _Buscar_Articulo(string tcArticulo)
        {
            // The input is the default result: an empty or blank code, or a code that exists
            // exactly, comes back unchanged and unpadded.
            string cRetorno = tcArticulo;
            DataTable ltResultBusq = new DataTable();

            // Se comprueba que si el código existe.
            if (!String.IsNullOrEmpty(tcArticulo.Trim()))
            {
                // Si no esta definido el valor del campo
                if (String.IsNullOrEmpty(Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", tcArticulo.Trim().PadRight(this._nLongArt), "CODIGO", "GESTION"))))
                {
                    // Se comprueba si hay articulos que empiezan con lo escrito
                    if (DB.SQLExec(" SELECT codigo, nombre " +
                                   " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") +
                                   " WHERE codigo LIKE " + DB.SQLString(tcArticulo.Trim() + "%") +
                                   " AND baja = " + DB.SQLFalse() +
                                   " ORDER BY codigo", ref ltResultBusq) == false)
                    {
                        // A failed prefix query yields an empty string, which is different from
                        // "no matches"; no matches leaves cRetorno as the original input.
                        return "";
                    }
                    else
                    {
                        int iLenRegsFiltro = ltResultBusq.Rows.Count;
                        // Si hay registros relacionados con el código tecleado
                        if (iLenRegsFiltro > 0)
                        {
                            // Si sólo existe un registro, se carga su valor automáticamente
                            if (iLenRegsFiltro == 1)
                            {
                                // Example: typing "AB" with only "AB01" active gives "AB01"
                                // right-padded to _nLongArt, so it matches the fixed-width CODIGO
                                // column.
                                cRetorno = ltResultBusq.Rows[0]["CODIGO"].ToString().Trim().PadRight(_nLongArt);
                            }
                            // Si existe más de un registro se llama a la ventana para realizar la selección
                            else
                            {
                                // The captions become the column headers shown in the selection
                                // window; the lowercase column names must match the aliases in the
                                // SELECT above.
                                ltResultBusq.Columns["codigo"].Caption = "Artículo";
                                ltResultBusq.Columns["nombre"].Caption = "Nombre";
                                DataRow otResultado = new brinoria.articulo.Articulo()._Seleccionar_Articulos("Artículos relacionados con el código " + tcArticulo, ltResultBusq);
                                if (otResultado != null)
                                {
                                    // A row picked in the window is returned as stored, without
                                    // the Trim/PadRight applied in the single-match case.
                                    cRetorno = Convert.ToString(otResultado["CODIGO"]);
                                }
                                else
                                {
                                    // Cancelling the selection window gives an empty code, so the
                                    // caller sees no article rather than the partial text.
                                    cRetorno = string.Empty;
                                }
                            }
                        }
                    }
                }
            }
            return cRetorno;
        }

        /// <summary>
        /// Método que se encargar de realizar el ajuste final del clone del objeto.
        /// </summary>
        /// <param name="origen">El objeto de origen.</param>
        /// <param name="destino">El objeto destino.</param>
        /// <returns></returns>
        protected override ewMante _ClonarAjustesFinales(ewMante origen, ewMante destino)
        {
            // Only a PlantillasVenta clone gets its user reset; any other destino is returned
            // untouched.
            PlantillasVenta lcClon = destino as PlantillasVenta;
            if (lcClon != null)
            {
                // Establecemos el usuario actual
                lcClon._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
            }
            // The destination object itself is returned, not a new copy.
            return destino;
        }

        #region "Métodos Privados"

        /// <summary>
        /// Método encargado de crear instancias de clase para la única plantilla que podra almacenar la clase.
        /// Establece los campos de la tabla con los que trabaja la clase.
        /// </summary>
        private void Inicializar()
        {
            // Clearing the planning reference ensures that a reinitialised instance does not keep
            // planning data from a previous template.
            _Planificacion = null;
            // Builds the currency column from the LEFT JOINed moneda row: the name followed by the
            // symbol in brackets, else the abbreviation, else nothing; for example, name "Euro"
            // and symbol "€" give "Euro (€)".
            string cDivisa = "RTrim(LTrim(mon.nombre)) + (case when mon.simbolo <> '' then ' (' + RTrim(LTrim(mon.simbolo)) + ')' " +
                             "else (case when mon.abrev <> '' then ' (' + RTrim(LTrim(mon.abrev)) + ')' else '' end) end) AS divisa ";
            // Today's date is formatted with the application's custom date format because it is
            // embedded as a string literal and compared against dplan.fecha in the SQL.
            string cFechaActual = System.Convert.ToString(System.DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
            // Derives each template's state from its D_PLANTPLA rows for the current company. No
            // rows gives ''. If some rows have estado >= 1 and none have estado 0, the state is
            // 'Realizada'. If any estado-0 row is dated today or earlier, it is 'Pendiente';
            // otherwise it is 'Planificada'. Example: one row with estado 1 plus two estado-0
            // rows, one dated yesterday, gives 'Pendiente'.
            string cEstado = "	case when (SELECT count(*) " +
                                                    "					                       FROM " + DB.SQLDatabase("GESTION", "d_plantpla") + " dplan" +
                                                    "					                       WHERE dplan.plantilla = cplan.codigo AND dplan.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + ") = 0 then ''" +
                                                    "                                     else case when (SELECT count(*) " +
                                                    "						                         FROM " + DB.SQLDatabase("GESTION", "d_plantpla") + " dplan" +
                                                    "						                         WHERE dplan.plantilla = cplan.codigo AND dplan.estado >= 1 AND dplan.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                                                    "                                                            AND (SELECT count(*) " +
                                                    "								 	 FROM " + DB.SQLDatabase("GESTION", "d_plantpla") + " dplan" +
                                                    "								 WHERE dplan.plantilla = cplan.codigo AND dplan.estado = 0 AND dplan.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + ") = 0 ) > 0 then 'Realizada'" +
                                                    "					                           else case when (SELECT count(*) " +
                                                    "				                                     FROM " + DB.SQLDatabase("GESTION", "d_plantpla") + " dplan" +
                                                    "				                                     WHERE dplan.plantilla = cplan.codigo AND dplan.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " AND dplan.fecha <= " + DB.SQLString(cFechaActual) + " AND dplan.estado = 0) > 0 then 'Pendiente'" +
                                                    "						                             else case when (SELECT count(*) " +
                                                    "					                                       FROM " + DB.SQLDatabase("GESTION", "d_plantpla") + " dplan" +
                                                    "					                                       WHERE dplan.plantilla = cplan.codigo AND dplan.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " AND dplan.fecha <= " + DB.SQLString(cFechaActual) + " AND dplan.estado = 0) = 0  then 'Planificada'" +
                                                    "			                              end " +
                                                    "				                                    end" +
                                                    "					                                          end" +
                                                    "		                        end AS estado ";
            // Start date is the earliest non-null planning date for this template and company,
            // cast to Date to drop the time part.
            string cFechaInicio = "CAST((SELECT TOP 1 fecha" +
                                                    "			                           FROM " + DB.SQLDatabase("GESTION", "d_plantpla") + " dplan" +
                                                    "			                           WHERE dplan.plantilla = cplan.codigo AND dplan.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " AND FECHA IS NOT NULL" +
                                                    "			                           ORDER BY dplan.fecha) AS Date) AS fechainicio ";
            // End date is the latest planning date, taken by ordering descending and keeping the
            // first row.
            string cFechaFin = "CAST((SELECT TOP 1 fecha" +
                                                    "		                        FROM " + DB.SQLDatabase("GESTION", "d_plantpla") + " dplan" +
                                                    "		                        WHERE dplan.plantilla = cplan.codigo AND dplan.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                                                    "		                        ORDER BY dplan.fecha desc) AS Date) AS fechafin ";
            // The last generation date is the newest fecha_doc among the planning rows, which is a
            // separate column from the planned fecha.
            string cFechaUltimaGeneracion = "CAST((SELECT TOP 1 fecha_doc" +
                                                    "				                    FROM " + DB.SQLDatabase("GESTION", "d_plantpla") + " dplan" +
                                                    "				                    WHERE dplan.plantilla = cplan.codigo AND dplan.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                                                    "				                    ORDER BY dplan.fecha_doc desc) AS Date) AS fechaultimageneracion";

            // The LEFT JOIN keeps templates whose divisa has no matching moneda row, so they still
            // appear in the browser.
            _Browser_Tabla = "c_plant cplan LEFT JOIN " + DB.SQLDatabase("GESTION", "moneda") + " mon ON cplan.divisa = mon.codigo";
            // The seven titles pair positionally with the seven expressions in _Browser_Campos, so
            // adding or reordering a column means changing both strings together.
            _Browser_Titulos_Campos = "Código, Nombre, Divisa, Estado, Fecha inicio, Fecha fin, Fecha última generación";
            // The long subquery strings are inserted as computed columns, so each one must keep
            // its own AS alias for the browser to read it.
            _Browser_Campos = "cplan.codigo, cplan.nombre, " + cDivisa + ", " + cEstado + ", " + cFechaInicio + ", " + cFechaFin + ", " + cFechaUltimaGeneracion;
            _Browser_Clave = "Codigo";

            // Runs after the browser settings so that table, key and form are configured before
            // the maintenance base uses them.
            Establecer_Propiedades();
        }

        /// <summary>
        /// Establece las propiedades correspondientes a la clase PlantillasVenta
        /// </summary>
        private void Establecer_Propiedades()
        {
            this._Clave = "Codigo";
            this._DataBase = "GESTION";
            this._Tabla = "C_PLANT";
            this._TituloMantenimiento = "Mantenimiento de plantillas de documentos de venta";
            this._Pantalla = "PLAVENTA";
            // The maintenance base builds this form type when it opens the edit screen.
            this._FormManteBaseType = typeof(frmPlantillasVenta);
            // Starts with no current template; _LoadPlanificacion and deleteDetalles both filter
            // by this code.
            this._Codigo = string.Empty;
        }

        /// <summary>
        /// Obtiene un número correlativo para la plantilla de venta. 
        /// </summary>
        /// <returns>Cadena: Con el contador de la plantilla de venta</returns>
        private string _Obtener_numero()
        {
            string lcRetorno = string.Empty;
            DataTable ltResultado = new DataTable();

            // Incrementa el contador y obtiene su valor
            DB.SQLBegin();
            // The increment and the read-back share one transaction, so the value read is the one
            // just produced by this UPDATE.
            bool llActualizado = DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "CODCOM") +
                           " SET plantillas = plantillas + 1," +
                           " modified = " + DB.SQLString(System.DateTime.Now));
            bool llLeido = DB.SQLExec("SELECT plantillas FROM " + DB.SQLDatabase("COMUNES", "CODCOM"), ref ltResultado);
            DB.SQLCommit();
            // The result is returned only when both statements succeeded and a counter row exists;
            // otherwise the result is an empty string.
            if (llActualizado & llLeido && ltResultado.Rows.Count > 0)
            {
                // The number is left-padded to _nMaxLongContador, the CODIGO width that
                // _Obtener_current_contador loads while it is still -1; for example, counter 42
                // with width 6 gives "    42".
                lcRetorno = ltResultado.Rows[0]["plantillas"].ToString().PadLeft(this._nMaxLongContador);
            }
            return lcRetorno;
        }

        /// <summary>
        /// Obtiene el valor actual del contador de plantillas de venta
        /// </summary>
        /// <returns>String con el contador</returns>
        public string _Obtener_current_contador()
        {
            string lcRetorno = string.Empty;
            DataTable ltResultado = new DataTable();

            // A value of -1 marks the width as not yet known; it is read once from the column
            // definition and reused on later calls.
            if (this._nMaxLongContador == -1)
            {
                this._nMaxLongContador = DB.SQLAnchuraCampo("GESTION", "C_PLANT", "CODIGO");
            }

            // Se obtiene el valor del contador actual
            if (DB.SQLExec("SELECT plantillas FROM " + DB.SQLDatabase("COMUNES", "CODCOM"), ref ltResultado) && ltResultado.Rows.Count > 0)
            {
                // Reads the counter without incrementing it, so repeated calls return the same
                // value until _Obtener_numero runs.
                lcRetorno = ltResultado.Rows[0]["plantillas"].ToString().PadLeft(this._nMaxLongContador);
            }
            // Returns an empty string if the query fails or CODCOM has no row.
            return lcRetorno;
        }

        /// <summary>
        /// Método que valida si existe o no el código pasado por parámetro.
        /// </summary>
        /// <param name="tcContador">Valor del código de la plantilla a comprobar</param>
        /// <returns>Valor lógico que nos indica si existe o no la plantilla</returns>
        private bool _Existe_Numero(string tcContador)
        {
            // The success flag of the query is not checked; a failed query leaves the table empty,
            // so the method reports that the code does not exist.
            bool llRetorno = false;
            DataTable ltResultado = new DataTable();

            // Se comprueba si exisiste ya el codigo de la plantilla
            DB.SQLExec(" SELECT codigo FROM " + DB.SQLDatabase("GESTION", "C_PLANT") +
                       " WHERE codigo = " + DB.SQLString(tcContador) + " ", ref ltResultado);
            if (ltResultado.Rows.Count != 0)
            {
                llRetorno = true;
            }
            return llRetorno;
        }


        private bool IsValid(out string mensaje)
        {
            int respuesta = 1;
            mensaje = string.Empty;

            return respuesta != 0 && string.IsNullOrWhiteSpace(mensaje);
        }

        /// <summary>
        /// Método que valida si el email tiene el formato correcto. Si el valor candidato está vacio la respuesta es positiva.
        /// </summary>
        /// <param name="valorCandidato">Cadena válida para email</param>
        /// <returns>Boolean</returns>
        private bool FormatoValidoEmails(string valorCandidato)
        {
            // Delegates entirely to the shared e-mail validator, passing true as its second
            // argument.
            return functions.FUNCTIONS._Validar_Email(valorCandidato, true);
        }

        /// <summary>
        /// Método que se encarga de cargar la información sobre la planificación.
        /// </summary>
        public void _LoadPlanificacion()
        {
            // The existing lists are reused rather than replaced, so anything already bound to
            // them, such as a grid, keeps the same instance.
            if (_lisPlanificacion == null)
            {
                _lisPlanificacion = new BindingList<clsPlanificacionPlantillaVenta>(); ;
            }
            _lisPlanificacion.Clear();
            if (_lisPlanificacionBorradas == null)
            {
                _lisPlanificacionBorradas = new BindingList<clsPlanificacionPlantillaVenta>(); ;
            }
            // Clearing the list of deleted rows discards pending deletions from the template
            // loaded before.
            _lisPlanificacionBorradas.Clear();
            // The GUID tracking collection is reset here as well, so it only refers to the
            // template being loaded.
            _GuidPlantilla.Clear();
            DataTable ldtPlanificacion = new DataTable();
            // Rows are ordered by date and then line, which sets the order of _lisPlanificacion
            // and of the deletes in deleteDetalles.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " WHERE plantilla = " + DB.SQLString(this._Codigo) + " AND empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " ORDER BY fecha, linea", ref ldtPlanificacion);
            if (ldtPlanificacion != null && ldtPlanificacion.Rows.Count > 0)
            {
                foreach (DataRow ldrPlanificacionPlantillaVenta in ldtPlanificacion.Rows)
                {
                    // Each row gets a fresh object held in the loPlanificacion field, so after the
                    // loop that field refers to the last row loaded.
                    loPlanificacion = new clsPlanificacionPlantillaVenta();
                    loPlanificacion._Load(ldrPlanificacionPlantillaVenta);
                    _lisPlanificacion.Add(loPlanificacion);
                }
            }
        }

        /// <summary>
        /// Método que se encarga de eliminar los detalles de la plantilla.
        /// </summary>
        /// <returns></returns>
        private bool deleteDetalles()
        {
            // The key is pointed at the current _Codigo before _Load, so the clients loaded and
            // deleted belong to this template.
            if (Convert.ToString(_Clientes._Claves._Plantilla._Valor) != _Codigo)
            {
                _Clientes._Claves._Plantilla._Valor = _Codigo;
            }
            _Clientes._Load();
            // Deletion runs in a fixed order: clients, lines, planning entries, then PLANTHDOC
            // rows; the first failure stops every later step.
            bool retorno = _Clientes._Delete();
            if (retorno)
            {
                if (Convert.ToString(_Lineas._Claves._Plantilla._Valor) != _Codigo)
                {
                    _Lineas._Claves._Plantilla._Valor = _Codigo;
                }
                _Lineas._Load();
                retorno = _Lineas._Delete();
                if (retorno)
                {
                    foreach (IPlanificacionPlantillaVenta loPlanificacionPlantilla in _lisPlanificacion)
                    {
                        // Thanks to short-circuit evaluation, once one planning entry fails to
                        // delete, the rest are not attempted.
                        retorno = retorno && loPlanificacionPlantilla._Delete();
                    }
                    if (retorno)
                    {
                        // The PLANTHDOC rows are removed directly by SQL, filtered by template
                        // code and current company.
                        retorno = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " WHERE plantilla = " + DB.SQLString(_Codigo) + " AND empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")));
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Eliminar Documento de Venta en función del guid pasado por parámetro
        /// </summary>
        /// <param name="guid_des"></param>
        /// <param name="ldr"></param>
        /// <returns></returns>
        private bool EliminarDocumento(string guid_des, clsPlanificacionPlantillaVenta ldr)
        {
            dynamic loDoc = null;
            DataTable ldtDatosDoc = new DataTable();
            string lcTablaDoc = "";
            // A type of 0 falls back to _Tipo_doc_Old, so a row whose type was cleared can still
            // be matched to its earlier document kind.
            int ntipodoc = ldr._Tipo_doc;
            if (ntipodoc == 0)
            {
                ntipodoc = ldr._Tipo_doc_Old;
            }

            // Se crea la instancia correspondiente al Doc.Venta
            switch (ntipodoc)
            {
                // Types 1 to 5 map to quotes, orders, deposit delivery notes, TPV delivery notes
                // and invoices, each with its own header table.
                case 1:
                    loDoc = new obveVanPRESUP();
                    lcTablaDoc = "C_PRESUV";
                    break;
                case 2:
                    loDoc = new obveVanPED();
                    lcTablaDoc = "C_PEDIVE";
                    break;
                case 3:
                    loDoc = new obveVanDEPOSITO();
                    lcTablaDoc = "C_ALBDEP";
                    break;
                case 4:
                    loDoc = new brinoria.docventatpv.obveVanTPV();
                    lcTablaDoc = "C_ALBVEN";
                    break;
                case 5:
                    loDoc = new obveVanFRA();
                    lcTablaDoc = "C_FACTUVEN";
                    break;
            }

            // Invoices (type 5) are identified only by numero; the other document types need
            // numero plus letra.
            if (DB.SQLExec("SELECT " + (ntipodoc != 5 ? "numero, letra" : "numero") + " FROM " + DB.SQLDatabase("GESTION", lcTablaDoc) +
                            " WHERE guid_id = " + DB.SQLString(guid_des), ref ldtDatosDoc) && ldtDatosDoc.Rows.Count > 0)
            {
                if (ntipodoc == 5)
                {
                    dynamic loRegFact = loDoc;
                    loRegFact._Load(_cEmpresa, ldtDatosDoc.Rows[0]["numero"].ToString());
                }
                else
                {
                    dynamic loDocAlb = loDoc;
                    loDocAlb._Load(_cEmpresa, ldtDatosDoc.Rows[0]["numero"].ToString(), ldtDatosDoc.Rows[0]["letra"].ToString());
                }

                // The document's own pre-delete checks run first; if they fail, nothing is deleted
                // and false is returned.
                if (loDoc._Comprobaciones_Antes_Delete_Documento(false))
                    return loDoc._Delete();
                else
                    return false;
            }
            // If no document matches the GUID, there is nothing to delete and the call counts as a
            // success.
            return true;
        }
        #endregion
    }
}
