using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.functions.Clases;
using brinoria.objetos.Widgets;
using CallaBex.S50.Addons;
using brinoria.interficies;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Un menú personalizable aglutina todas las opciones y carpetas introducidas en el menú
    /// por el usuario, a la manera de Lotus Notes.
    /// 
    /// Para cada carpeta del menú personalizable generamos un menú personalizable y guardamos
    /// en la propiedad 'InformesPersonalizables' la lista de informes personalizables y
    /// las carpetas que tiene. AL igual que el TreeNode árbol, la lista tiene otra lista
    /// que es la que tiene dicha carpeta.
    /// </summary>
    public class ListadoMenuPersonalizable
    {
        #region Variables y propiedades

        public enum TipoRegistroMenuPersonalizable
        {
            Carpeta = 1,
            Pantalla = 2
        }

        // Atributos de la clase
        public int _iId;
        public int _iIdParent;
        public string _cNombre;
        public string _cPantalla;
        public string _cModulo;
        public string _cFormul;
        public TipoRegistroMenuPersonalizable _oTipo;
        public List<ListadoMenuPersonalizable> _ListaMenusPersonalizables;

        //Caché que indica, por módulo, si es MOD
        public static Dictionary<string, bool> _ModulosAddons = new Dictionary<string, bool>();
        //Caché de la base de datos de cada módulo
        public static Dictionary<string, string> _ConexionesModulos = new Dictionary<string, string>();
        //Propiedad para comprobar si es MOD
        public bool _IsAddon;

        // Propiedades de acceso publica a lo datos de la clase
        public int _Id
        {
            get { return _iId; }
            set { _iId = value; }
        }

        public int _IdParent
        {
            get { return _iIdParent; }
            set { _iIdParent = value; }
        }

        public string _Formul
        {
            get { return _cFormul; }
            set { _cFormul = value; }
        }

        public string _Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }
        public string _Pantalla
        {
            get { return _cPantalla; }
            set { _cPantalla = value; }
        }
        public string _Modulo
        {
            get { return _cModulo; }
            set
            {
                // The code is normalized here so both cache dictionaries and the SQL filters
                // always see the same upper-case, trimmed key; "ventas " and "VENTAS" end up as
                // one entry.
                _cModulo = value.Trim().ToUpper();
                // Aqui se hace la comprobación de que el modulo es un addon
                _IsAddon = _ModulosIsAddon(_cModulo);
                // This only applies when no parent was set yet. The constructor assigns _IdParent
                // before _Modulo, so a nonzero parent passed in is kept, and add-on root items
                // hang under the "Listados" option instead of parent 0.
                if (_IsAddon && this._IdParent == 0)
                {
                    // This can insert a "Listados" row into MENU50 as a side effect of merely
                    // setting the module.
                    this._IdParent = _GetIdListados(_cModulo);
                }
            }
        }

        public TipoRegistroMenuPersonalizable _Tipo
        {
            get { return _oTipo; }
            set { _oTipo = value; }
        }

        public List<ListadoMenuPersonalizable> _InformesPersonalizables
        {
            get
            {
                // The children are loaded lazily on first read and then kept. Later database
                // changes are not seen until the property is set to null again.
                if (this._ListaMenusPersonalizables == null)
                {
                    this._CargaInformesPersonalizables();
                }

                return this._ListaMenusPersonalizables;
            }
            set { this._ListaMenusPersonalizables = value; }
        }
        #endregion

        #region Métodos estáticos

        /// <summary>
        /// Servicio encargado de clonar las opciones de menú de los informes personalizados
        /// cuando se clona una opción del menú de usuario. En tal caso, ambas referencian
        /// el mismo programa (.exe) pero el listado es totalmente distinto.
        /// 
        /// CASO - Estamos un programa y modificamos su título
        /// </summary>
        public static void _UpdateNombre(string tcPantalla, string tcNombreNuevo, string tcNombreViejo = "")
        {
            string lcSql = string.Empty;
            DataTable ldtDatos = new DataTable();

            // Comprobamos si el programa tiene informes asociados, comprobando si el user
            // ha modificado el nombre de la opción el programa, o generado un informe nuevo,
            // que aparecen directamente en la tabla MENU_LIST.
            lcSql = "SELECT * from " + DB.SQLDatabase("COMUNES", "LIST_MENU")
                                   + " WHERE formul = " + DB.SQLString(tcPantalla);

            if (!string.IsNullOrWhiteSpace(tcNombreViejo))
            {
                lcSql += " AND nombre = " + DB.SQLString(tcNombreViejo);
            }

            // Actualizamos los programal. Se actualiza el Nombre en todos los registros de comunes
            if (DB.SQLExec(lcSql, ref ldtDatos) && ldtDatos.Rows.Count > 0)
            {
                // The UPDATE repeats the same filter as the SELECT, so only rows that were just
                // found are renamed. Without an old name, every entry with that formul is renamed.
                lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "LIST_MENU")
                                  + " SET nombre = " + DB.SQLString(tcNombreNuevo)
                                  + " WHERE formul = " + DB.SQLString(tcPantalla);

                if (!string.IsNullOrWhiteSpace(tcNombreViejo))
                {
                    lcSql += " AND nombre = " + DB.SQLString(tcNombreViejo);
                }

                DB.SQLExec(lcSql);
            }

            // The add-on menus are notified even when LIST_MENU had no matching rows, so add-on
            // entries get renamed too.
            CallaBex.S50.Addons.AddonsController.Instance.Commands.UpdateNombreMenuListadosPersonalizables(tcPantalla, tcNombreViejo, tcNombreNuevo);
        }
        #endregion

        public ListadoMenuPersonalizable(int tiIdParent, string tcModulo)
        {
            // The parent must be assigned before _Modulo, because the _Modulo setter replaces a
            // zero parent for add-ons.
            this._IdParent = tiIdParent;
            this._Modulo = tcModulo;
            // The id is MAX(id)+1 at construction time. Two objects built before either is saved
            // get the same id.
            var ultimoId = _getNextId(tcModulo, this._IsAddon);
            this._Id = ultimoId;
        }

        /// <summary>
        /// Constructor parametrizado que carga todos los datos en memoria conectándose
        /// a partir de un row dataTable con el mismo
        /// </summary>
        public ListadoMenuPersonalizable(DataRow ldrRow)
        {
            this._Id = Convert.ToInt32(ldrRow["ID"]);
            // The constructor goes through the property setters, so for add-ons the _Modulo setter
            // runs after PARENT is read. A stored parent of 0 would therefore be replaced by the
            // "Listados" id.
            this._IdParent = Convert.ToInt32(ldrRow["PARENT"]);
            this._Nombre = Convert.ToString(ldrRow["NOMBRE"]).Trim();
            this._Modulo = Convert.ToString(ldrRow["MODULO"]).Trim();
            this._Formul = Convert.ToString(ldrRow["FORMUL"]).Trim();
            // An unknown TIPO value falls back to Pantalla, so the entry is shown as a leaf and
            // never expanded as a folder.
            this._Tipo = (Enum.IsDefined(typeof(TipoRegistroMenuPersonalizable), Convert.ToInt32(ldrRow["TIPO"])))
                ? (TipoRegistroMenuPersonalizable)Convert.ToInt32(ldrRow["TIPO"])
                : TipoRegistroMenuPersonalizable.Pantalla;
        }


        /// <summary>
        /// Método que a partir del nombre de un módulo indica si se trata de un addon
        /// </summary>
        public static bool _ModulosIsAddon(string tcModulo)
        {
            tcModulo = tcModulo.ToUpper().Trim();

            // This is a substring test, not a list lookup. For example, "VENTA" or "COMPRAS,CONTA"
            // also match and are cached as not add-on.
            if ("VENTAS,COMPRAS,CONTABILIDAD".Contains(tcModulo) && ! _ModulosAddons.ContainsKey(tcModulo))
            {
                _ModulosAddons[tcModulo] = false;
            }

            // Each module is resolved only once per process. The result, including false, is
            // cached for good in the static dictionary.
            if ( ! _ModulosAddons.ContainsKey(tcModulo) )
            {
                String lcModulo = _GetDbModulo(tcModulo);

                if (!String.IsNullOrWhiteSpace(lcModulo))
                {
                    bool bResultado = false;
                    if (AddonsController.Instance.AddonsManager.IsLoaded(lcModulo))
                         bResultado = (AddonsController.Instance.AddonsManager.GetAddon(lcModulo) as IModulo)._Tipo == 3;
                    else
                        bResultado = !String.IsNullOrWhiteSpace((DB.SQLValor("MODULOS", new String[]{"NOMBRE","TIPO"}, new String[]{lcModulo,"3"}, "NOMBRE", "COMUNES").ToString()));
                    _ModulosAddons[tcModulo] =  bResultado;
                }
                else
                {
                    _ModulosAddons[tcModulo] = false;
                }
            }

            return _ModulosAddons[tcModulo];
        }

        /// <summary>
        /// Método que obtiene el Id de la opción Listados del menú del addon, creándola si no existe
        /// </summary>
        public static int _GetIdListados(string tcModulo)
        {
            int liResult = 0;
            String lcNombre = "Listados";
            String lcComando = @"\<Listados";
            DataTable ldtDatos = new DataTable();

            if (_ModulosIsAddon(tcModulo))
            {
                String lcModulo = _GetDbModulo(tcModulo);

                // Both the plain name and the menu command form with its accelerator marker count
                // as an existing option. The first match wins.
                if (DB.SQLExec("SELECT id FROM " + DB.SQLDatabase(lcModulo, "MENU50") +
                                " WHERE nombre = " + DB.SQLString(lcNombre) + " OR nombre = " + DB.SQLString(lcComando), ref ldtDatos)
                        && ldtDatos.Rows.Count > 0)
                {
                    liResult = Convert.ToInt32(ldtDatos.Rows[0]["id"]);
                }
                else
                {
                    // The new id is taken from MAX(id)+1 of the add-on's MENU50, and the option is
                    // created at the root with parent 0.
                    liResult = _getNextId(tcModulo, true);
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabase(lcModulo, "MENU50") +
                               " (ID, PARENT, NOMBRE, MODULO, CHECKSUM, NET) VALUES (" + DB.SQLString(liResult) + ", "
                               + DB.SQLString(0) + "," + DB.SQLString("Listados") + "," + DB.SQLString(lcModulo) + ", "
                               + DB.SQLString(Criptografia.GenerarChecksumOpciones("Listados"), 0) + ", " + DB.SQLTrue() + ")");
                }
            }

            return liResult;
        }

        /// <summary>
        /// Método que obtiene la base de datos en la que almacenar la información en funcion del módulo
        /// </summary>
        public static string _GetDbModulo(string tcModulo)
        {
            // The cache is keyed by the exact string passed in, with no normalization, so
            // differently cased names are resolved and stored separately.
            if (!_ConexionesModulos.ContainsKey(tcModulo))
            {
                _ConexionesModulos[tcModulo] = tcModulo.__WidgetObtenerDbModulo(null, null, true);
            }
            return _ConexionesModulos[tcModulo];
        }
        #region Métodos Públicos

        /// <summary>
        /// Método encargado de cargar las carpetas y listados personalizables del informe
        /// </summary>
        private bool _CargaInformesPersonalizables()
        {
            string lcSql;
            bool llResult = true;
            DataTable ldtDatos = new DataTable();

            if (_IsAddon)
            {
                // For add-ons, TIPO is derived from PANTALLA: an empty screen means folder (1),
                // anything else means screen (2). MODULO is replaced by the program name when
                // PROGRAMS has one.
                lcSql = string.Format("SELECT a.ID, a.PARENT, a.NOMBRE, a.PANTALLA as FORMUL, CASE WHEN a.PANTALLA <> '' THEN 2 ELSE 1 END AS TIPO , CASE WHEN b.NOMBRE <> '' THEN UPPER(LTRIM(RTRIM(b.NOMBRE))) ELSE a.MODULO END as MODULO FROM {0} as a LEFT JOIN {1} as b ON a.MODULO = {2} WHERE a.PARENT = {3} AND b.COMANDO like '%'{2}'%'  AND LOWER(RTRIM(LTRIM(b.NOMBRE))) <> 'sage tpv extra' AND LOWER(RTRIM(LTRIM(b.NOMBRE))) <> 'trazabilidad / lotes'", DB.SQLDatabase(_GetDbModulo(_Modulo), "MENU50"), DB.SQLDatabase("GESTION", "PROGRAMS"), DB.SQLString(_GetDbModulo(_Modulo)), DB.SQLString(_Id));

            }
            else
            {
                lcSql = string.Format("SELECT * FROM {0} WHERE PARENT = {1} AND MODULO = {2} ", DB.SQLDatabase("COMUNES", "LIST_MENU"), DB.SQLString(_Id), DB.SQLString(_Modulo));
            }
            DB.SQLExec(lcSql, ref ldtDatos);

            this._ListaMenusPersonalizables = new List<ListadoMenuPersonalizable>();

            foreach (DataRow ldrRow in ldtDatos.Rows)
            {
                this._ListaMenusPersonalizables.Add(new ListadoMenuPersonalizable(ldrRow));
            }

            return llResult;
        }

        /// <summary>
        /// Método encargado de guardar la opción actual del menú
        /// </summary>
        public bool _Save()
        {
            string lcSql;
            bool ilResult = true;
            DataTable ldtDatos = new DataTable();

            if (_IsAddon)
            {
                lcSql = string.Format("SELECT ID, PARENT, NOMBRE, MODULO, PANTALLA as FORMUL, CASE WHEN PANTALLA <> '' THEN 2 ELSE 1 END AS TIPO  FROM {0} WHERE ID = {1} AND MODULO = {2} ", DB.SQLDatabase(_GetDbModulo(_Modulo), "MENU50"), this._Id, DB.SQLString(_GetDbModulo(_Modulo)));
            }
            else
            {
                lcSql = string.Format("SELECT * FROM {0} WHERE ID = {1} AND MODULO = {2} ", DB.SQLDatabase("COMUNES", "LIST_MENU"), this._Id, DB.SQLString(this._Modulo));
            }

            DB.SQLExec(lcSql, ref ldtDatos);

            // No matching row means insert, otherwise update. For both tables the match is on ID
            // plus module.
            if (ldtDatos.Rows.Count == 0)
            {
                if (_IsAddon)
                {
                    String lcModulo = _GetDbModulo(_Modulo);
                    // The INSERT text is left open here. The shared lines below append ID, PARENT,
                    // NOMBRE and the screen/formul value in the column order listed.
                    lcSql = string.Format("INSERT INTO {0} (MODULO, CHECKSUM, NET, ID, PARENT, NOMBRE, PANTALLA) VALUES ({1}, {2}, {3}, ",
                          DB.SQLDatabase(lcModulo, "MENU50"), DB.SQLString(lcModulo), DB.SQLString(Criptografia.GenerarChecksumOpciones(this._Nombre)), DB.SQLTrue());
                }
                else
                {
                    lcSql = string.Format("INSERT INTO {0} (TIPO, MODULO, ID, PARENT, NOMBRE, FORMUL) VALUES ({1}, {2}, ", DB.SQLDatabase("COMUNES", "LIST_MENU"), Convert.ToInt32(this._Tipo), DB.SQLString(this._Modulo));
                }
                // _iId is used directly instead of _Id; both refer to the same field.
                lcSql += string.Format("{0},", this._iId);
                lcSql += string.Format("{0},", this._IdParent);
                lcSql += string.Format("{0},", DB.SQLString(this._Nombre));
                lcSql += string.Format("{0})", DB.SQLString(this._Formul));
            }
            else
            {
                if (_IsAddon)
                {
                    lcSql = string.Format("UPDATE {0} SET PANTALLA = {1}, MODULO = {2}, ", DB.SQLDatabase(_GetDbModulo(_Modulo), "MENU50"), DB.SQLString(this._Formul), DB.SQLString(_GetDbModulo(_Modulo)));
                    // The checksum is recomputed from the name on every update, so it always
                    // tracks the current NOMBRE.
                    lcSql += string.Format(" CHECKSUM = {0} ,", DB.SQLString(Criptografia.GenerarChecksumOpciones(this._Nombre)));
                    lcSql += string.Format(" NOMBRE = {0} ,", DB.SQLString(this._Nombre));
                    lcSql += string.Format(" PARENT = {0} ,", this._IdParent);
                    lcSql += string.Format(" NET = {0} ", DB.SQLTrue());
                    lcSql += string.Format(" WHERE ID = {0} AND MODULO = {1}", this._Id, DB.SQLString(_GetDbModulo(_Modulo)));
                }
                else
                {
                    lcSql = string.Format("UPDATE {0} SET TIPO = {1}, FORMUL = {2}, MODULO = {3}, ", DB.SQLDatabase("COMUNES", "LIST_MENU"), Convert.ToInt32(this._Tipo), DB.SQLString(this._Formul), DB.SQLString(this._Modulo));
                    lcSql += string.Format(" NOMBRE = {0} ,", DB.SQLString(this._Nombre));
                    lcSql += string.Format(" PARENT = {0} ", this._IdParent);
                    lcSql += string.Format(" WHERE ID = {0} AND MODULO = {1}", this._Id, DB.SQLString(this._Modulo));
                }
            }

            // Reading _InformesPersonalizables below can trigger a lazy load from the database by
            // this item's id, before the children are saved.
            ilResult = DB.SQLExec(lcSql);

            // Guardamos registro de todos los informes que ha definido dentro de esta carpeta personalizada
            foreach (var laInforme in this._InformesPersonalizables)
            {
                // Actualizamos el idParent, pq lo más probable es que el _iId haya cambiado
                laInforme._IdParent = this._Id;

                // The && short-circuits, so after the first failure the remaining children are not
                // saved.
                ilResult = ilResult && laInforme._Save();
            }

            return ilResult;
        }

        /// <summary>
        /// Método encargado de borrar la opción actual del menú
        /// </summary>
        public bool _Delete()
        {
            string lcSql;
            bool ilResult = true;

            if (_IsAddon)
            {
                lcSql = string.Format("DELETE FROM {0} WHERE ID = {1} AND MODULO = {2} ", DB.SQLDatabase(_GetDbModulo(_Modulo), "MENU50"), this._Id, DB.SQLString(_GetDbModulo(_Modulo)));
            }
            else
            {
                lcSql = string.Format("DELETE FROM {0} WHERE ID = {1} AND MODULO = {2} ", DB.SQLDatabase("COMUNES", "LIST_MENU"), this._Id, DB.SQLString(this._Modulo));
            }
            

            // The result of this own DELETE is not counted in the returned value; only the
            // children's results are.
            DB.SQLExec(lcSql);

            foreach (var laInforme in this._InformesPersonalizables)
            {
                // After the first failed child delete, the remaining children are skipped and left
                // in place.
                ilResult = ilResult && laInforme._Delete();
            }

            return ilResult;
        }


        #endregion

        #region Métodos de clase

        /// <summary>
        /// Método encargado de obtener el siguiente Id libre del menú en función del Módulo
        /// </summary>
        public static int _getNextId(string tcModulo, bool tlIsAddon = false)
        {
            string lcSql = string.Empty;
            DataTable ldtDatos = new DataTable();
            if (tlIsAddon)
            {
                lcSql = "SELECT MAX(id) AS maxim FROM " + DB.SQLDatabase(_GetDbModulo(tcModulo), "MENU50") +
                    " WHERE modulo = " + DB.SQLString(_GetDbModulo(tcModulo));
            }
            else
            {
                lcSql = "SELECT MAX(id) AS maxim FROM " + DB.SQLDatabase("COMUNES", "LIST_MENU") +
                    " WHERE modulo = " + DB.SQLString(tcModulo.Trim().ToUpper());
            }
            DB.SQLExec(lcSql, ref ldtDatos);
            // An empty table gives MAX(id) as NULL, which becomes 1. If the query returns no rows
            // at all, 0 is returned.
            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                if (string.IsNullOrWhiteSpace(ldtDatos.Rows[0]["maxim"].ToString().Trim()))
                {
                    return 1;
                }
                else
                {
                    // For example, a MAX(id) of 41 gives 42. The maximum is scoped to the module,
                    // not to the whole table.
                    return Convert.ToInt32(ldtDatos.Rows[0]["maxim"]) + 1;
                }
            }
            return 0;
        }
        #endregion
    }
}
