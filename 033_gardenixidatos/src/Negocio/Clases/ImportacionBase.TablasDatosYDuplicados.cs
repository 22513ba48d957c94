/*
 * Resolves imported values against master-data tables. CrearMante finds the master table behind a
 * field, then either reuses an existing record or a code already assigned, or creates a new code,
 * and finally saves the record. The static DataTables are shared by every ImportacionBase
 * instance, so the rows to import, the equivalence table dtCodigos and the proposed-value strings
 * carry over between calls and rows. dtCodigos maps each proposed code and name pair to the code
 * actually assigned, so a later row with the same values can reuse it. Other helpers drop rows
 * whose GUID_ID already exists in ARTICULO, read one column of a field definition, and create or
 * rename accounting accounts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.cliente;
using brinoria.@global;
using brinoria.contabilidad;
using gardenix.idatos;
using brinoria.docscompra;
using Sage;
using IDatos = gardenix.idatos;
using brinoria.listados.Clases;

namespace gardenix.idatos.Negocio.Clases
{
    public partial class ImportacionBase
    {
        /// <summary>
        /// Static, so this table and those below hold one value for the whole process and are
        /// shared by all instances. Reassigning one, as ControlarDuplicadosGUIDID does with
        /// dtImportar, is seen by every instance.
        /// </summary>
        protected static DataTable dtImportar = null;
        protected static DataTable dtCSV = null;
        protected static DataTable dtCSVLines = null;
        protected static DataTable dtAdicionales = null;

        /// <summary>
        /// Equivalence table read and extended by CrearMante. Its rows carry idtabla, idpropuesto,
        /// nombrepropuesto, idasignado and nombreasignado.
        /// </summary>
        protected internal static DataTable dtCodigos = null;
        protected static DataTable dtCuentaRef = null;
        protected static DataTable dtValoresExistentes = null;
        protected static DataTable dtReferCatastral = null;
        protected static DataTable dtReferPro = null;

        protected static string logFile = "log.txt";
        protected static string incidenc = string.Empty;
        protected static string codigoGuia = string.Empty;
        // Se cambió a static para poder asignar el valor en el momento de importar
        protected static string valorPropuesto = "  ";
        protected static string valorPropuestoNombre = "  ";
        /// <summary>
        /// Read by CrearMante: when true, it first tries to match an existing record instead of
        /// always going down the code-assignment path.
        /// </summary>
        protected static bool lbInsertar = false;
        protected static bool lbActualizar = false;

        #region Métodos Privados
        /// <summary>
        /// Returns the code that the value of field idcampo ends up with in its master table. When
        /// updating and the row gives neither code nor name, it returns null, unless idcampo is
        /// 812. Code and name come from the valorpropuesto of dtDetalle rows. The result is an
        /// existing record's code, a code already in dtCodigos, or one from CrearCodigo;
        /// CrearNegocioIdMante is then called to store the record, with fila passed on.
        /// </summary>
        protected string CrearMante(int idcampo, List<String> valoresexistentes = null, int fila = 0)
        {
            //Cogemos los campos de la tabla maestra origen
            valorPropuestoNombre = string.Empty;
            nombreVal_def = string.Empty;
            string codigo = string.Empty;
            string nombre = string.Empty;
            bool cambiarNombre = false;
            // The IDMANTE of the field in COMUNES.CAMPOS is the master table whose fields are read
            // next.
            int idmante = Convert.ToInt32(DB.SQLValor("CAMPOS", "IDCAMPO", idcampo.ToString(), "IDMANTE", "COMUNES"));
            DataTable dtCampos = new DataTable();
            // Reads base fields from both CAMPOS and the virtual CAMPOS_VIR. The virtual ones have
            // no clave column, so it is forced to 0 to keep the UNION ALL columns aligned.
            DB.SQLExec(@"SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, clave "
                        + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " "
                        + "WHERE idtabla = " + DB.SQLString(idmante) + " and base=1 "
                        + "UNION ALL "
                        + "SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, cast(0 as bit) as clave "
                        + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " "
                        + "WHERE idtabla = " + DB.SQLString(idmante) + " and base=1 ", ref dtCampos);

            Dictionary<string, string> valor = new Dictionary<string, string>();
            valoresexistentes = valorespreexistentes;
            List<DataRow> campoNombreCodigo = new List<DataRow>();
            // GetCodigoNombre is expected to put the code field first and the name field second;
            // with fewer than two rows the indexers below throw.
            GetCodigoNombre(dtCampos, campoNombreCodigo);
            DataRow rowCodigo = campoNombreCodigo[0];
            DataRow rowNombre = campoNombreCodigo[1];

            //Rellenamos estos datos para poder comprobar si realmente se está modificando un registro ya existente
            string _codigo = rowCodigo["CAMPO"].ToString().Trim();
            string _nombre = rowNombre["CAMPO"].ToString().Trim();

            // The remaining fields, whose default values fill the record. CopyToDataTable throws
            // InvalidOperationException if no field is left besides code and name.
            DataTable dt = dtCampos.AsEnumerable().Where(g => g.Field<string>("campo").Trim() != _codigo && g.Field<string>("campo").Trim() != _nombre).CopyToDataTable();
            string nombrePropuesto = string.Empty;
            string codigoPropuesto = string.Empty;

            // FirstOrDefault gives null when dtDetalle has no row for the field, and the
            // IsNullOrEmpty checks below treat that as not supplied.
            nombre = dtDetalle.AsEnumerable().Where(g => g.Field<int>("idcampod1") == Convert.ToInt32(rowNombre["idcampo"])).Select(g => g.Field<string>("valorpropuesto")).ToList().FirstOrDefault();
            codigo = dtDetalle.AsEnumerable().Where(g => g.Field<int>("idcampod1") == Convert.ToInt32(rowCodigo["idcampo"])).Select(g => g.Field<string>("valorpropuesto")).ToList().FirstOrDefault();
            nombreVal_def = dtDetalle.AsEnumerable().Where(g => g.Field<int>("idcampod1") == Convert.ToInt32(rowNombre["idcampo"])).Select(g => g.Field<string>("val_def")).ToList().FirstOrDefault();

            if (!string.IsNullOrEmpty(nombre))
                nombrePropuesto = nombre;

            if (!string.IsNullOrEmpty(codigo))
                codigoPropuesto = codigo;

            bool SonIguales = false;
            bool valoresFaltan = false; // Utilizado para cuando no tenemos código ni nombre, acotar los negocios


            // Fields 54 and 307 take the matching path even when lbActualizar is false.
            if (lbActualizar == true || idcampo == 54 || idcampo == 307)  //Actualizamos el negocio                                                                    
            {
                if (String.IsNullOrEmpty(nombre) && String.IsNullOrEmpty(codigo))
                {
                    //Estamos actualizando el código del artículo, que por otro lado no se ha de actualizar ya que es la relación entre ambas tablas, así pués
                    //en el insert de MANTENIMIENTO ya se encarga de sustituir el valor del código por el de antes.
                    if (idcampo == 812)
                    {
                        valoresFaltan = true;
                    }
                    else
                    {
                        return null;
                    }
                }

                if (!valoresFaltan)
                {
                    DataTable existeNombre = new DataTable();

                    // A code takes priority; the name is searched, with the extra true argument,
                    // only when no code was given.
                    if (!String.IsNullOrEmpty(codigo))
                        existeNombre = ComprobarExisteCodigo(idmante, valoresexistentes, codigo);
                    else
                        existeNombre = ComprobarExisteCodigo(idmante, valoresexistentes, nombre, true);

                    // On a match the existing code always wins. The existing name replaces the
                    // input only when none was given or they differ just in case; for example,
                    // input "rojo" against stored "ROJO" yields "ROJO". SonIguales then skips the
                    // dtCodigos entry below.
                    if (existeNombre != null && existeNombre.Rows.Count > 0)
                    {
                        string codigoresult = existeNombre.Rows[0][_codigo].ToString().Trim();
                        string nombreresult = existeNombre.Rows[0][_nombre].ToString().Trim();

                        // Realmente hay algún registro que es igual y ya existía
                        codigo = codigoresult;

                        if (string.IsNullOrEmpty(nombre) || nombre.Trim().ToUpper() == nombreresult.ToUpper())
                        {
                            nombre = nombreresult;
                        }
                        SonIguales = true;
                    }
                    else
                    {
                        valoresFaltan = true;
                    }
                }
            }
            else
            {
                valoresFaltan = true;
            }

            // Reached in insert mode, for field 812 with no code or name, or when no existing
            // record matched.
            if (valoresFaltan)
            {
                // Both values given: they are kept in the static valorPropuesto fields before
                // CrearCodigo is called with true, and its result replaces the proposed code.
                if (!string.IsNullOrEmpty(codigo) && !string.IsNullOrEmpty(nombre))
                {
                    valorPropuesto = codigo;
                    valorPropuestoNombre = nombre;
                    codigo = CrearCodigo(idmante, valoresexistentes, true);
                }
                else if (!string.IsNullOrEmpty(codigo) && string.IsNullOrEmpty(nombre))
                {
                    // Code only: the name falls back to the name field's VAL_DEF, and
                    // cambiarNombre is set for CrearNegocioIdMante.
                    valorPropuesto = codigo;
                    if (string.IsNullOrEmpty(codigo))
                        codigo = CrearCodigo(idmante, valoresexistentes, true);

                    nombre = rowNombre["VAL_DEF"].ToString().Trim();
                    cambiarNombre = true;
                }
                else if (string.IsNullOrEmpty(codigo) && !string.IsNullOrEmpty(nombre))
                {
                    // Name only, so codigo is empty here. When the name equals the default, the
                    // lookup matches entries with an empty idpropuesto and that name; otherwise
                    // any entry with that assigned name is reused. A new code is created only when
                    // no entry is found.
                    if (codigo != null && nombre.Trim() == nombreVal_def.Trim())
                    {
                        codigo = dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == idmante && g.Field<string>("idpropuesto") == codigo.Trim() && g.Field<string>("nombreasignado") == nombre.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault(); ;
                    }
                    else
                    {
                        codigo = dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == idmante && g.Field<string>("nombreasignado") == nombre.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault(); ;
                    }
                    if (string.IsNullOrEmpty(codigo))
                    {
                        codigo = CrearCodigo(idmante, valoresexistentes);
                    }
                }
                else
                {
                    // Neither value: the default name is used untrimmed, and an earlier entry with
                    // an empty proposed code and that name is reused, so all such rows share one
                    // code. Otherwise CrearCodigo is given the name.
                    nombre = rowNombre["VAL_DEF"].ToString();
                    codigo = string.Empty; //Esto ya la linia de abajo lo hace, pero para mayor claridad se deja la asignación sola
                    codigo = dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == idmante && g.Field<string>("idpropuesto") == codigo.Trim() && g.Field<string>("nombreasignado") == nombre.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault();

                    if (string.IsNullOrEmpty(codigo))
                    {
                        codigo = CrearCodigo(idmante, valoresexistentes, false, nombre.Trim(), true);
                    }
                }
            }

            // Builds the field-to-value dictionary for the other fields from their defaults; the
            // code is needed for master table 356.
            AsignarNombreValorCtaContable(dt, idmante, codigo, out valor);

            /* Comprobamos si hubo suerte y encontramos un codigo + nombre que es mas excacto y registramos EL EQUIVALENTE EN LA TABLA DE EQUIVALENTES */
            if (!SonIguales)
                if (dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == idmante && g.Field<string>("idpropuesto") == codigoPropuesto.Trim() && g.Field<string>("nombrepropuesto") == nombrePropuesto.Trim()).Select(g => g.Field<string>("idasignado")).ToList().Count == 0)
                {
                    // Records the proposed pair only if it is not already present. For example, a
                    // first row with name "Rosal" and no code gets a new code X, stored with
                    // idpropuesto "" and nombreasignado "Rosal". A later row with only "Rosal"
                    // then finds X in the name-only lookup instead of creating another code.
                    DataRow drNew = dtCodigos.NewRow();
                    drNew["idtabla"] = idmante;
                    drNew["idpropuesto"] = codigoPropuesto;
                    drNew["nombrepropuesto"] = nombrePropuesto;
                    drNew["idasignado"] = codigo;

                    // An empty assigned name takes the default name. When there is also no
                    // proposed code, the record is flagged to have its name changed.
                    if (String.IsNullOrEmpty(nombre.Trim()))
                    {
                        nombre = nombreVal_def.Trim();
                        if (string.IsNullOrEmpty(codigoPropuesto))
                        {
                            cambiarNombre = true;
                        }
                    }
                    drNew["nombreasignado"] = nombre.Trim();
                    dtCodigos.Rows.Add(drNew);
                }

            /*Y/O guardamos el MANTENIMIENTO/NEGOCIO*/
            CrearNegocioIdMante(idmante, codigo, nombre, valor, cambiarNombre, fila);
            return codigo;
        }
        /// <summary>
        /// Maps each field name in resto to its trimmed default value and returns the map through
        /// valores; the method always returns true. A repeated field name makes Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        public bool AsignarNombreValorCtaContable(DataTable resto, int idmante, string codigo, out Dictionary<string, string> valores)
        {
            Dictionary<string, string> valor = new Dictionary<string, string>();
            foreach (DataRow row4 in resto.Rows)
            {
                string _campo = Convert.ToString(row4["campo"]).Trim();
                int _idcampo = Convert.ToInt32(row4["idcampo"]);
                string _valortratado = Convert.ToString(row4["val_def"]).Trim();

                // Sales and purchase account fields get the standard account for that field id
                // instead of the default.
                switch (_campo)
                {
                    case "CTA_VENTA":
                    case "CTA_COMPRA":
                        _valortratado = AsignarCuentaContableEstandar(_idcampo);
                        break;
                    case "CODIGO":
                        // For master table 356, the entry is stored under the key REFERENCIA with
                        // the resolved code as its value. Other tables keep CODIGO with its
                        // default.
                        if (idmante == 356)
                        {
                            _campo = "REFERENCIA";
                            _valortratado = codigo;
                        }
                        break;
                }
                valor.Add(_campo, _valortratado);
            }
            valores = valor;
            return true;
        }

        /// <summary>
        /// Reads one column of a field definition, looking in COMUNES.CAMPOS first and then in
        /// IDATOS.CAMPOS_VIR. It returns null only when neither table has the id; otherwise it
        /// returns the stored value, which may be DBNull.
        /// </summary>
        public object BuscarValorTablaCampos(int idCampo, string nombreColumna)
        {
            DataTable dtAux = new DataTable();
            // The column name is bracket-quoted with any ] doubled, following SQL Server
            // identifier rules; a null name becomes [].
            string columna = "[" + (nombreColumna ?? string.Empty).Replace("]", "]]") + "]";
            DB.SQLExec("SELECT " + columna + " FROM  " + DB.SQLDatabase("COMUNES", "CAMPOS") + " WHERE IDCAMPO = " + DB.SQLString(idCampo), ref dtAux);
            if (dtAux.Rows.Count == 0)
            {
                DB.SQLExec("SELECT " + columna + " FROM  " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " WHERE IDCAMPO = " + DB.SQLString(idCampo), ref dtAux);
                if (dtAux.Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    return dtAux.Rows[0][nombreColumna];
                }
            }
            else
            {
                return dtAux.Rows[0][nombreColumna];
            }
        }

        // No importar los artículos cuyo GUID_ID ya existe.
        private void ControlarDuplicadosGUIDID()
        {
            // Without a GUID_ID column the table is left unchanged.
            if (dtImportar.Columns.Contains("GUID_ID"))
            {
                DataTable dtNewImportar = dtImportar.Clone();
                foreach (DataRow row in dtImportar.Rows)
                {
                    // Each row whose GUID_ID already exists in ARTICULO is reported as a level 3
                    // incidence at the column from PosColumna(68, 878, false) and left out. The
                    // other rows are copied into a clone with the same schema.
                    if (ComprobarExisteGUID_ID(Convert.ToString(row["GUID_ID"]).Trim()))
                    {
                        int colActualizaBefore = this.PosColumna(68, 878, false);
                        incidenc = MensajeIncidencia(filaenproceso.ToString().Trim(), colActualizaBefore.ToString(), Convert.ToString(row["GUID_ID"]).Trim(), "El artículo con GUID_ID " + Convert.ToString(row["GUID_ID"]).Trim() + " ya existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                        RegistrarIncidencia(filaenproceso, incidenc, 3);
                        GestionIncidencias();
                    }
                    else
                    {
                        dtNewImportar.Rows.Add( row.ItemArray);
                    }
                }
                // Replaces the shared static table, so every later step sees only the kept rows.
                dtImportar = dtNewImportar;
            }
        }
        /// <summary>
        /// True when ARTICULO in GESTION has at least one row with this guid_id.
        /// </summary>
        private bool ComprobarExisteGUID_ID(string lcGuid)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " WHERE guid_id = " + DB.SQLString(lcGuid), ref dt);
            if (dt != null && dt.Rows.Count > 0) return true;
            return false;
        }

        /// <summary>
        /// True when the record's field id is listed in noProcesar.
        /// </summary>
        private bool ComprobarSiProcesado(RegistroPlinter_D registroD)
        {
            bool resultado = false;
            if (noProcesar.Contains(registroD._Idcampo))
            {
                resultado = true;
            }
            return resultado;
        }

        /// <summary>
        /// Creates the accounting account codigo if it does not exist, or renames it, using a name
        /// fixed by idcampo. A blank code does nothing.
        /// </summary>
        private void InternalCrearCuentaContable(string codigo, int idcampo, string nombreCta = "")
        {
            // An idcampo missing from this table throws KeyNotFoundException before anything is
            // loaded.
            string nombre = new Dictionary<int, string>() {
                    {4, "Banco cobros"},
                    {22, "Contrapartida cliente"},
                    {1088, "Banco pagos"},
                    {1108, "Contrapartida proveedor"},
                    {8290, "Cuenta inmovilizado"},
                    {8311, "Amortización acumulada"},
                    {8312, "Dotación de amortización"},
                    {8313, "Pérdida de inmovilizado"},
                    {8698, "Proveedor importado" }}[idcampo];
            // Only field 8290 accepts a caller-supplied name.
            if (idcampo == 8290 && string.IsNullOrEmpty(nombreCta) == false)
            {
                nombre = nombreCta;
            }
            if (!string.IsNullOrWhiteSpace(codigo))
            {
                Cuenta c = new Cuenta() { _Codigo = codigo };
                c._Load();
                // The flag is false for the asset fields 8290, 8311, 8312 and 8313, and true for
                // the rest.
                c._VeDeClientProveidor = (new[] { 8290, 8311, 8312, 8313 }.Contains(idcampo) == false);
                if (c._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                    c._Codigo = "";
                c._Codigo = codigo;
                // EntrandoNuevo after _Load means no account with that code was found. The code is
                // blanked and set again, then _New, _Nombre, _Save and _Refresh create the
                // account.
                if (c._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    c._Codigo = "";
                    c._Codigo = codigo;
                    c._New();
                    c._Nombre = nombre;
                    c._Save();
                    c._Refresh();
                }
                else if (c._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro &&
                        c._Nombre.Trim() != nombre.Trim() && idcampo != 8290 &&
                        idcampo != 8311 &&
                        idcampo != 8312 &&
                        idcampo != 8313
                       )
                {
                    // Existing accounts are renamed only when the name differs after trimming and
                    // the field is not one of the four asset fields, so those accounts keep
                    // whatever name they already have.
                    c._Nombre = nombre;
                    c._Save();
                    c._Refresh();
                }
            }
        }

        #endregion
    }
}
