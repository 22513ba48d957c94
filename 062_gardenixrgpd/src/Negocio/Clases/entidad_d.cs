/*
 * Keeps the rows of table entidad_d in database RGPD that belong to one entity. Each row names a
 * database, table and column, links it to a code in the tratamientos and categorias tables, and
 * carries portable and system flags. The outer class declares the grid columns, loads rows through
 * the CODENT filter key and saves them line by line. Linia holds one row and LineaMemento
 * snapshots it, so Linia._Save writes only rows that changed, first by UPDATE and then, when
 * nothing matched, by INSERT. Code edits on a Linia are validated through its parent, so _Parent
 * must be set before those setters validate. BuscarCrearCampoSensible is a separate static path
 * that creates a row only when none exists for the same entity, database, table and column, and
 * returns the stored row.
 */
#pragma warning disable 109

using System;
using System.Data;
using System.Linq;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.db;
using brinoria.interficies;

namespace gardenix.rgpd.Negocio.Clases
{
    /// <summary>
    /// Clave describes the key and Linia each row; the base class is given both types, and the
    /// _Load and _Save overrides at the end of this class hook into its load and save.
    /// </summary>
    public class entidad_d : ewManteTRel<entidad_d.Linia, entidad_d.Clave>
    {
        #region - eventos -
        /// <summary>
        /// Raised with the message of a base-class validation error; entidad_d__Error_Validar_Valor
        /// forwards to it only when a handler is attached.
        /// </summary>
        public event _Error_Validar_entidad_d_Handler _Error_Validar_entidad_d;
        public delegate void _Error_Validar_entidad_d_Handler(string tcErrorMessage);
        #endregion

        /// <summary>
        /// CODENT is flagged as a filter, and _Load fills its value with the main maintenance's
        /// code, while linea is flagged as the line-number field. BBDD, TABLA and CAMPO carry no
        /// flags here, although together with CODENT they are the columns a row UPDATE matches on.
        /// </summary>
        public class Clave : IClaves
        {
            public ClaveTRel _CODENT { get; set; }
            public ClaveTRel _linea { get; set; }
            public ClaveTRel _BBDD { get; set; }
            public ClaveTRel _TABLA { get; set; }
            public ClaveTRel _CAMPO { get; set; }

            public Clave()
            {
                _CODENT = new ClaveTRel();
                _CODENT._EsFiltro = true;
                
                _linea = new ClaveTRel();
                _linea._EsCampoLinea = true;
                
                _BBDD = new ClaveTRel();
                
                _TABLA = new ClaveTRel();
                
                _CAMPO = new ClaveTRel();
            }
        }

        /// <summary>
        /// Only the treatment and category code setters go through the parent; every other property
        /// stores its value directly. The two name properties are read for display only and appear
        /// in neither the INSERT nor the UPDATE statement.
        /// </summary>
        public class Linia : ILinTRel
        {
            #region - Propiedades -
            public string _CODENT
            {
              get { return _privateCODENT; }
              set{ _privateCODENT = value; }
            }

            public int _linea
            {
              get { return _privatelinea; }
              set{ _privatelinea = value; }
            }

            public string _BBDD
            {
              get { return _privateBBDD; }
              set{ _privateBBDD = value; }
            }

            public string _TABLA
            {
              get { return _privateTABLA; }
              set{ _privateTABLA = value; }
            }

            public string _CAMPO
            {
              get { return _privateCAMPO; }
              set{ _privateCAMPO = value; }
            }

            public string _NOMBRE
            {
              get { return _privateNOMBRE; }
              set{ _privateNOMBRE = value; }
            }

            public string _CODTRATA
            {
              get { return _privateCODTRATA; }
              set
              {
                  // This first test sends a value that differs from the current one, ignoring
                  // leading and trailing spaces, to the parent's CamposTRel_Validar_Valor. When
                  // that call returns true, the old value is copied back into value, so the second
                  // test sees no change and nothing is stored. Example: the current value is "T1"
                  // and the new one is "T2"; validation returns true, value becomes "T1", and the
                  // property stays "T1". With no parent, as in the DataRow constructor, the value
                  // is stored unvalidated. value must not be null, because Trim is called on it.
                  if (_privateCODTRATA.Trim() != value.Trim())
                      if (loParent != null)
                          if (loParent.CamposTRel_Validar_Valor("_CODTRATA", value, this))
                              value = _privateCODTRATA;
                  
                  // The value is stored, and the parent's _Exportar_Null is called, only on a real
                  // change; going from "A" to "A " stores nothing.
                  if (_privateCODTRATA.Trim() != value.Trim())
                  {
                      _privateCODTRATA = value;
                      if (loParent != null)
                          loParent._Exportar_Null();
                  }
              }
            }

            /// <summary>
            /// The getter drops trailing spaces. No constructor here fills this property; the grid
            /// column set up for CODTRATA names it as the target of its lookup in tratamientos.
            /// </summary>
            public string _NOMBRETRATA
            {
              get { return _privateNOMBRETRATA.TrimEnd(); }
              set { _privateNOMBRETRATA = value; }
            }

            /// <summary>
            /// Same validate-then-store sequence as _CODTRATA, passing "_CODCATEG" as the field
            /// name to the parent's validation.
            /// </summary>
            public string _CODCATEG
            {
              get { return _privateCODCATEG; }
              set
              {
                  if (_privateCODCATEG.Trim() != value.Trim())
                      if (loParent != null)
                          if (loParent.CamposTRel_Validar_Valor("_CODCATEG", value, this))
                              value = _privateCODCATEG;
                  
                  // As with the treatment code, _Exportar_Null runs only after a change is
                  // actually stored, and never for a line without a parent.
                  if (_privateCODCATEG.Trim() != value.Trim())
                  {
                      _privateCODCATEG = value;
                      if (loParent != null)
                          loParent._Exportar_Null();
                  }
              }
            }

            /// <summary>
            /// Trailing spaces are removed on read, as for _NOMBRETRATA; the column setup names
            /// this property as the target of the categorias lookup.
            /// </summary>
            public string _NOMBRECATEG
            {
              get { return _privateNOMBRECATEG.TrimEnd(); }
              set { _privateNOMBRECATEG = value; }
            }

            public bool _PORTABLE
            {
              get { return _privatePORTABLE; }
              set{ _privatePORTABLE = value; }
            }

            /// <summary>
            /// System-record flag; while it is true, _SePuedeBorrarElRegistro refuses deletion.
            /// </summary>
            public bool _REGBASE50
            {
              get { return _privateREGBASE50; }
              set{ _privateREGBASE50 = value; }
            }
            
            /// <summary>
            /// Typed as object but stored as entidad_d, so assigning any other type throws
            /// InvalidCastException. The insert and update queries, the code setters' validation
            /// and the system-record message all read this parent.
            /// </summary>
            public object _Parent
            {
              get { return loParent; }
              set{ loParent = (entidad_d)value; }
            }
            /// <summary>
            /// The string fields start empty, so the Trim calls in the code setters and the TrimEnd
            /// calls in the name getters and in LineaMemento's constructor work on a new Linia.
            /// </summary>
            private string _privateCODENT = "";
            private string _privateBBDD = "";
            private string _privateTABLA = "";
            private string _privateCAMPO = "";
            private string _privateNOMBRE = "";
            private string _privateCODTRATA = "";
            private string _privateNOMBRETRATA = "";
            private string _privateCODCATEG = "";
            private string _privateNOMBRECATEG = "";
            private int _privatelinea;
            private bool _privatePORTABLE;
            private bool _privateREGBASE50;
            private entidad_d loParent;
            #endregion

            #region - Constructores -
            /// <summary>
            /// Creates a line with no snapshot, so mementoHayCambios reports changes and the first
            /// _Save writes it.
            /// </summary>
            public Linia()
            {
            }

            /// <summary>
            /// Convert.ToString turns DBNull into an empty string, while Convert.ToBoolean and
            /// Convert.ToInt32 throw on DBNull, so PORTABLE, REGBASE50 and LINEA must hold values.
            /// The code setters run with no parent yet, so no validation or export call happens
            /// while reading.
            /// </summary>
            public Linia(DataRow tdrRow)
            {
                _CODENT = Convert.ToString(tdrRow["CODENT"]).TrimEnd();
                _BBDD = Convert.ToString(tdrRow["BBDD"]).TrimEnd();
                _TABLA = Convert.ToString(tdrRow["TABLA"]).TrimEnd();
                _CAMPO = Convert.ToString(tdrRow["CAMPO"]).TrimEnd();
                _NOMBRE = Convert.ToString(tdrRow["NOMBRE"]).TrimEnd();
                _CODTRATA = Convert.ToString(tdrRow["CODTRATA"]).TrimEnd();
                _CODCATEG = Convert.ToString(tdrRow["CODCATEG"]).TrimEnd();
                _PORTABLE = Convert.ToBoolean(tdrRow["PORTABLE"]);
                _REGBASE50 = Convert.ToBoolean(tdrRow["REGBASE50"]);

                _linea = Convert.ToInt32(tdrRow["LINEA"]);
                
                // The snapshot is taken last, after every field is filled, so a row that was just
                // read counts as unchanged and _Save does not write it back.
                MementoSave();
            }
            #endregion

            #region - Manejo del Memento para guardado de información de control avanzado -

            /// <summary>
            /// Holds the last snapshot; it stays null until MementoSave runs.
            /// </summary>
            private LineaMemory _Memoria;

            /// <summary>
            /// Replaces the snapshot with the current values. It is called by the DataRow
            /// constructor and again for every line in entidad_d._Load.
            /// </summary>
            internal void MementoSave()
            {
                _Memoria = new LineaMemory();
                _Memoria._Memento = new LineaMemento(this);
            }

            /// <summary>
            /// Returns true when there is no snapshot. Otherwise it compares a fresh snapshot of
            /// the current values with the stored one.
            /// </summary>
            private bool mementoHayCambios()
            {
                if (_Memoria == null)
                    return true;

                if (_Memoria._Memento == null)
                    return true;

                // The fresh snapshot trims the current values the same way as the stored one, so
                // an edit that only adds trailing spaces is not a change.
                var loCompararCon = new LineaMemento(this);

                return loCompararCon.HayCambiosRespectoA(_Memoria._Memento);
            }

            #endregion
            
            #region - Funcionamiento y guardado -

            /// <summary>
            /// A line that equals its snapshot returns true without touching the database.
            /// Otherwise it tries an UPDATE matched on CODENT, BBDD, TABLA and CAMPO. When that
            /// reports zero affected rows, it runs an INSERT, whose result becomes the return
            /// value.
            /// </summary>
            internal bool _Save()
            {
                bool lbRes = true;

                if (mementoHayCambios())
                {
                    // Every write clears the system flag before the SQL is built, so an edited
                    // line is saved with REGBASE50 false and can be deleted from then on.
                    _REGBASE50 = false;

                    lbRes = DB.SQLExec(getQuery_SaveWithUpdate(), out int lnRows);

                    // Zero rows means no stored row has the current CODENT, BBDD, TABLA and CAMPO.
                    // Because the match uses current values, a line whose BBDD, TABLA or CAMPO was
                    // edited is inserted as a new row when nothing matches the new values.
                    if (lnRows == 0)
                    {
                        lbRes = DB.SQLExec(getQuery_SaveWithInsert());
                    }
                }
                
                return lbRes;

            }
            
            /// <summary>
            /// The column list and the value list are in the same order. The target table comes
            /// from the parent's _DataBase and _Tabla, so the line needs a parent.
            /// </summary>
            private string getQuery_SaveWithInsert()
            {
                string sSQL;

                sSQL = "Insert Into " + DB.SQLDatabase(loParent._DataBase, loParent._Tabla) + " (CODENT, linea, BBDD, TABLA, CAMPO, NOMBRE, CODTRATA, CODCATEG, PORTABLE, REGBASE50) Values (";
                sSQL = sSQL + DB.SQLString(_CODENT, 0, ' ', false) + ", ";
                sSQL = sSQL + DB.SQLString(_linea, 0, ' ', false) + ", ";
                sSQL = sSQL + DB.SQLString(_BBDD, 0, ' ', false) + ", ";
                sSQL = sSQL + DB.SQLString(_TABLA, 0, ' ', false) + ", ";
                sSQL = sSQL + DB.SQLString(_CAMPO, 0, ' ', false) + ", ";
                sSQL = sSQL + DB.SQLString(_NOMBRE, 0, ' ', false) + ", ";
                sSQL = sSQL + DB.SQLString(_CODTRATA, 0, ' ', false) + ", ";
                sSQL = sSQL + DB.SQLString(_CODCATEG, 0, ' ', false) + ", ";
                sSQL = sSQL + DB.SQLString(_PORTABLE, 0, ' ', false) + ", ";
                sSQL = sSQL + DB.SQLString(_REGBASE50, 0, ' ', false) + ") ";

                return sSQL;
            }
            
            /// <summary>
            /// Sets every stored column, linea included, on the row chosen by obtenerClausulaWhere;
            /// linea is not part of the match, so an update can change it.
            /// </summary>
            private string getQuery_SaveWithUpdate()
            {
                string sSQL;

                sSQL = "Update " + DB.SQLDatabase(loParent._DataBase, loParent._Tabla) + " Set";
                sSQL = sSQL + " CODENT = " + DB.SQLString(_CODENT, 0, ' ', false) + ",";
                sSQL = sSQL + " linea = " + DB.SQLString(_linea, 0, ' ', false) + ",";
                sSQL = sSQL + " BBDD = " + DB.SQLString(_BBDD, 0, ' ', false) + ",";
                sSQL = sSQL + " TABLA = " + DB.SQLString(_TABLA, 0, ' ', false) + ",";
                sSQL = sSQL + " CAMPO = " + DB.SQLString(_CAMPO, 0, ' ', false) + ",";
                sSQL = sSQL + " NOMBRE = " + DB.SQLString(_NOMBRE, 0, ' ', false) + ",";
                sSQL = sSQL + " CODTRATA = " + DB.SQLString(_CODTRATA, 0, ' ', false) + ",";
                sSQL = sSQL + " CODCATEG = " + DB.SQLString(_CODCATEG, 0, ' ', false) + ",";
                sSQL = sSQL + " PORTABLE = " + DB.SQLString(_PORTABLE, 0, ' ', false) + ",";
                sSQL = sSQL + " REGBASE50 = " + DB.SQLString(_REGBASE50, 0, ' ', false) + " " + obtenerClausulaWhere();

                return sSQL;
            }

            /// <summary>
            /// Identifies a row by entity, database, table and column; the same four columns form
            /// the existence test in BuscarCrearCampoSensible.
            /// </summary>
            private string obtenerClausulaWhere()
            {
                string sSQL = "";

                sSQL = sSQL + " WHERE CODENT = " + DB.SQLString(_CODENT, 0, ' ', false);
                sSQL = sSQL + " AND BBDD = " + DB.SQLString(_BBDD, 0, ' ', false);
                sSQL = sSQL + " AND TABLA = " + DB.SQLString(_TABLA, 0, ' ', false);
                sSQL = sSQL + " AND CAMPO = " + DB.SQLString(_CAMPO, 0, ' ', false) + " ";

                return sSQL;
            }
            /// <summary>
            /// True only when database, table and column are all non-blank; CODENT and the codes
            /// are not checked. Example: BBDD "RGPD", TABLA "X" and CAMPO " " give false.
            /// </summary>
            public bool Fila_Plena()
            {
                return !string.IsNullOrWhiteSpace(_BBDD) &&
                       !string.IsNullOrWhiteSpace(_TABLA) &&
                       !string.IsNullOrWhiteSpace(_CAMPO);
            }
            /// <summary>
            /// Deletion is refused for system lines, and the refusal message is shown through the
            /// parent.
            /// </summary>
            public bool _SePuedeBorrarElRegistro()
            {
                return esUnRegistroNormal(true);
            }
            
            /// <summary>
            /// The message is shown only when requested, and showing it casts _Parent, so the
            /// parent must be set when a system line is checked with the message enabled.
            /// </summary>
            private bool esUnRegistroNormal(bool tlGenerarMensajeError = false)
            {
                var lbEsDeSistema = esUnRegistroDeSistema();

                if (lbEsDeSistema && tlGenerarMensajeError)
                {
                    ((entidad_d)_Parent)._Show_Error_Message(
                        "Esta operación no está permitida ya que este registro está marcado" +
                        " como registro de sistema");
                }

                return !lbEsDeSistema;
            }
            
            /// <summary>
            /// A line is a system line exactly when REGBASE50 is true.
            /// </summary>
            private bool esUnRegistroDeSistema()
            {
                return _REGBASE50;
            }
            #endregion
            
        }

        #region - Memento -

        /// <summary>
        /// Wrapper that holds the line's current snapshot.
        /// </summary>
        internal class LineaMemory
        {
            private LineaMemento _oMemento;

            public LineaMemento _Memento
            {
                get { return _oMemento; }
                set { _oMemento = value; }
            }
        }

        /// <summary>
        /// Read-only copy of a line's values at one moment. Strings are stored without trailing
        /// spaces, so comparisons ignore trailing spaces but not leading ones.
        /// </summary>
        internal class LineaMemento
        {
            public string _CODENT
            {
              get { return _privateCODENT; }
            }
            
            public int _linea
            {
              get { return _privatelinea; }
            }
            
            public string _BBDD
            {
              get { return _privateBBDD; }
            }
            
            public string _TABLA
            {
              get { return _privateTABLA; }
            }
            
            public string _CAMPO
            {
              get { return _privateCAMPO; }
            }
            
            public string _NOMBRE
            {
              get { return _privateNOMBRE; }
            }
            
            public string _CODTRATA
            {
              get { return _privateCODTRATA; }
            }
            
            public string _NOMBRETRATA
            {
              get { return _privateNOMBRETRATA.TrimEnd(); }
            }
            
            public string _CODCATEG
            {
              get { return _privateCODCATEG; }
            }
            
            public string _NOMBRECATEG
            {
              get { return _privateNOMBRECATEG.TrimEnd(); }
            }
            
            public bool _PORTABLE
            {
              get { return _privatePORTABLE; }
            }
            
            public bool _REGBASE50
            {
              get { return _privateREGBASE50; }
            }
            
            private string _privateCODENT = "" ;
            private string _privateBBDD = "" ;
            private string _privateTABLA = "" ;
            private string _privateCAMPO = "" ;
            private string _privateNOMBRE = "" ;
            private string _privateCODTRATA = "" ;
            private string _privateNOMBRETRATA = "" ;
            private string _privateCODCATEG = "" ;
            private string _privateNOMBRECATEG = "" ;
            private int _privatelinea;
            private bool _privatePORTABLE;
            private bool _privateREGBASE50;
            
            /// <summary>
            /// Private, so a snapshot can only be made from a Linia.
            /// </summary>
            private LineaMemento()
            {
            }
            
            public LineaMemento(Linia toDatosOrigen)
            {
                _privateBBDD = toDatosOrigen._BBDD.TrimEnd();
                _privateCAMPO = toDatosOrigen._CAMPO.TrimEnd();
                _privateCODCATEG = toDatosOrigen._CODCATEG.TrimEnd();
                _privateCODENT = toDatosOrigen._CODENT.TrimEnd();
                _privateCODTRATA = toDatosOrigen._CODTRATA.TrimEnd();
                _privatelinea = toDatosOrigen._linea;
                _privateNOMBRE = toDatosOrigen._NOMBRE.TrimEnd();
                _privateNOMBRECATEG = toDatosOrigen._NOMBRECATEG.TrimEnd();
                _privateNOMBRETRATA = toDatosOrigen._NOMBRETRATA.TrimEnd();
                _privatePORTABLE = toDatosOrigen._PORTABLE;
                _privateREGBASE50 = toDatosOrigen._REGBASE50;
                _privateTABLA = toDatosOrigen._TABLA.TrimEnd();
            }

            /// <summary>
            /// Reports a change when any field differs, the two display-only names included; the
            /// leading 1 == 1 is always true and has no effect. string.Compare without options is
            /// case-sensitive and culture-aware, so "abc" against "ABC" is a change. "abc " against
            /// "abc" is not, since both sides were trimmed at the end.
            /// </summary>
            public bool HayCambiosRespectoA(LineaMemento toOtro)
            {
                return !(1 == 1 &&
                         string.Compare(_privateBBDD, toOtro._BBDD) == 0 &&
                         string.Compare(_privateCODCATEG, toOtro._CODCATEG) == 0 &&
                         string.Compare(_privateCAMPO, toOtro._CAMPO) == 0 &&
                         string.Compare(_privateCODENT, toOtro._CODENT) == 0 &&
                         string.Compare(_privateCODTRATA, toOtro._CODTRATA) == 0 &&
                         string.Compare(_privateNOMBRE, toOtro._NOMBRE) == 0 &&
                         string.Compare(_privateNOMBRECATEG, toOtro._NOMBRECATEG) == 0 &&
                         _privatelinea == toOtro._linea &&
                         string.Compare(_privateNOMBRETRATA, toOtro._NOMBRETRATA) == 0 &&
                         string.Compare(_privateTABLA, toOtro._TABLA) == 0 &&
                         _privatePORTABLE == toOtro._PORTABLE &&
                         _privateREGBASE50 == toOtro._REGBASE50);
            }
        }

        #endregion

        #region - Funcionamiento y guardado -

        /// <summary>
        /// Builds the column structure; the filter value is set later, in _Load.
        /// </summary>
        public entidad_d()
        {
            CrearEstructura();
        }

        public entidad_d(string codigo)
        {
            CrearEstructura();
        }
        
        /// <summary>
        /// Wires error forwarding and points the base class at table entidad_d in database RGPD
        /// with no extra condition. It then registers every grid column through _AddCampoTRel,
        /// giving the property name and the database column name.
        /// </summary>
        private void CrearEstructura()
        {

            // Subscribed once per instance, so every base validation error reaches
            // entidad_d__Error_Validar_Valor.
            base._Error_Validar_Valor += entidad_d__Error_Validar_Valor;

            _DataBase = "RGPD";
            _Tabla = "entidad_d";
            _Condicion = "";
            _Titulo_Browser = "Buscar CODCATEG";
            ewCampoTRel campo;

            // CODENT is hidden; its value comes from the filter key set in _Load.
            campo = _AddCampoTRel( "_CODENT","CODENT" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 0;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            campo._Editable = true;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Texto;
            campo._Titulo = "CODENT";
            campo._Updatable = true;
            campo._Validar_Asignar_Cargando = false;
            campo._Validar_Dato_BaseDatos = "";
            campo._Validar_Dato_Campos = "";
            campo._Validar_Dato_CampoTRel_Asignar = "";
            campo._Validar_Dato_Clave = "";
            campo._Validar_Dato_Tabla = "";
            campo._Visible = false;

            // The line number is hidden and shown as an integer column, matching Linia._linea.
            campo = _AddCampoTRel( "_linea","linea" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 0;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            campo._Editable = true;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Entero;
            campo._Titulo = "linea";
            campo._Updatable = true;
            campo._Validar_Asignar_Cargando = false;
            campo._Validar_Dato_BaseDatos = "";
            campo._Validar_Dato_Campos = "";
            campo._Validar_Dato_CampoTRel_Asignar = "";
            campo._Validar_Dato_Clave = "";
            campo._Validar_Dato_Tabla = "";
            campo._Visible = false;

            // BBDD, TABLA and CAMPO are the visible columns that, together with CODENT, identify a
            // row; each one sizes to its cell contents.
            campo = _AddCampoTRel( "_BBDD","BBDD" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 0;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            campo._Editable = true;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Texto;
            campo._Titulo = "Base de datos";
            campo._Updatable = true;
            campo._Validar_Asignar_Cargando = false;
            campo._Validar_Dato_BaseDatos = "";
            campo._Validar_Dato_Campos = "";
            campo._Validar_Dato_CampoTRel_Asignar = "";
            campo._Validar_Dato_Clave = "";
            campo._Validar_Dato_Tabla = "";
            campo._Visible = true;

            campo = _AddCampoTRel( "_TABLA","TABLA" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 0;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            campo._Editable = true;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Texto;
            campo._Titulo = "Tabla";
            campo._Updatable = true;
            campo._Validar_Asignar_Cargando = false;
            campo._Validar_Dato_BaseDatos = "";
            campo._Validar_Dato_Campos = "";
            campo._Validar_Dato_CampoTRel_Asignar = "";
            campo._Validar_Dato_Clave = "";
            campo._Validar_Dato_Tabla = "";
            campo._Visible = true;

            campo = _AddCampoTRel( "_CAMPO","CAMPO" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 0;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            campo._Editable = true;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Texto;
            campo._Titulo = "Campo";
            campo._Updatable = true;
            campo._Validar_Asignar_Cargando = false;
            campo._Validar_Dato_BaseDatos = "";
            campo._Validar_Dato_Campos = "";
            campo._Validar_Dato_CampoTRel_Asignar = "";
            campo._Validar_Dato_Clave = "";
            campo._Validar_Dato_Tabla = "";
            campo._Visible = true;

            // NOMBRE fills the remaining grid width, with a minimum of 100.
            campo = _AddCampoTRel( "_NOMBRE","NOMBRE" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 0;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            campo._MinimumWidth = 100;
            campo._Editable = true;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Texto;
            campo._Titulo = "Nombre";
            campo._Updatable = true;
            campo._Validar_Asignar_Cargando = false;
            campo._Validar_Dato_BaseDatos = "";
            campo._Validar_Dato_Campos = "";
            campo._Validar_Dato_CampoTRel_Asignar = "";
            campo._Validar_Dato_Clave = "";
            campo._Validar_Dato_Tabla = "";
            campo._Visible = true;

            // The treatment code is looked up in table tratamientos of RGPD, keyed on Codigo, and
            // its Nombre is assigned to _NOMBRETRATA. Unlike the plain columns, it has
            // _Validar_Asignar_Cargando set to true, and a browser and a maintenance named
            // RGPDTRATAMIENTOS are attached for choosing a code.
            campo = _AddCampoTRel( "_CODTRATA","CODTRATA" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 0;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            campo._Editable = true;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Texto;
            campo._Titulo = "Tratamiento";
            campo._Updatable = true;
            campo._Validar_Asignar_Cargando = true;
            campo._Validar_Dato_BaseDatos = "RGPD";
            campo._Validar_Dato_Campos = "Nombre";
            campo._Validar_Dato_CampoTRel_Asignar = "_NOMBRETRATA";
            campo._Validar_Dato_Clave = "Codigo";
            campo._Validar_Dato_Tabla = "tratamientos";
            campo._Visible = true;
            campo._Browser = new btBrowser();
            campo._Browser._Campos = "Codigo,Nombre";
            campo._Browser._Campo_Predet = "Nombre";
            campo._Browser._Clave = "Codigo";
            campo._Browser._DataBase = "RGPD";
            campo._Browser._Tabla = "tratamientos";
            campo._Browser._Titulo = "Listado de mantenimientos de tratamientos";
            campo._Browser._Titulos_Campos = "Código,Nombre";
            campo._Browser.NombreMantenimiento = "RGPDTRATAMIENTOS";
            campo._Mante = new btMante();
            campo._Mante._NombreManteNet = "RGPDTRATAMIENTOS";

            // Display-only column: its database column name is empty and it is neither editable
            // nor updatable, and the row queries never include it.
            campo = _AddCampoTRel( "_NOMBRETRATA" ,"" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 0;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            campo._Editable = false;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Texto;
            campo._Titulo = "Nombre tratamiento";
            campo._Updatable = false;
            campo._Validar_Asignar_Cargando = false;
            campo._Validar_Dato_BaseDatos = "";
            campo._Validar_Dato_Campos = "";
            campo._Validar_Dato_CampoTRel_Asignar = "";
            campo._Validar_Dato_Clave = "";
            campo._Validar_Dato_Tabla = "";
            campo._Visible = true;

            // Same lookup setup as the treatment code, against table categorias, filling
            // _NOMBRECATEG and opening RGPDCATEGORIAS.
            campo = _AddCampoTRel( "_CODCATEG","CODCATEG" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 0;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            campo._Editable = true;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Texto;
            campo._Titulo = "Categoría";
            campo._Updatable = true;
            campo._Validar_Asignar_Cargando = true;
            campo._Validar_Dato_BaseDatos = "RGPD";
            campo._Validar_Dato_Campos = "Nombre";
            campo._Validar_Dato_CampoTRel_Asignar = "_NOMBRECATEG";
            campo._Validar_Dato_Clave = "Codigo";
            campo._Validar_Dato_Tabla = "categorias";
            campo._Visible = true;
            campo._Browser = new btBrowser();
            campo._Browser._Campos = "Codigo,Nombre";
            campo._Browser._Campo_Predet = "Nombre";
            campo._Browser._Clave = "Codigo";
            campo._Browser._DataBase = "RGPD";
            campo._Browser._Tabla = "categorias";
            campo._Browser._Titulo = "Listado de mantenimientos de categorías";
            campo._Browser._Titulos_Campos = "Código,Nombre";
            campo._Browser.NombreMantenimiento = "RGPDCATEGORIAS";
            campo._Mante = new btMante();
            campo._Mante._NombreManteNet = "RGPDCATEGORIAS";

            // Display-only partner of the category code, configured like _NOMBRETRATA.
            campo = _AddCampoTRel( "_NOMBRECATEG" ,"" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 0;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            campo._Editable = false;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Texto;
            campo._Titulo = "Nombre categoría";
            campo._Updatable = false;
            campo._Validar_Asignar_Cargando = false;
            campo._Validar_Dato_BaseDatos = "";
            campo._Validar_Dato_Campos = "";
            campo._Validar_Dato_CampoTRel_Asignar = "";
            campo._Validar_Dato_Clave = "";
            campo._Validar_Dato_Tabla = "";
            campo._Visible = true;

            campo = _AddCampoTRel( "_PORTABLE","PORTABLE" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 0;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            campo._Editable = true;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Lógico;
            campo._Titulo = "Portable";
            campo._Updatable = true;
            campo._Validar_Asignar_Cargando = false;
            campo._Validar_Dato_BaseDatos = "";
            campo._Validar_Dato_Campos = "";
            campo._Validar_Dato_CampoTRel_Asignar = "";
            campo._Validar_Dato_Clave = "";
            campo._Validar_Dato_Tabla = "";
            campo._Visible = true;

            // The system flag is hidden from the grid, with a fixed width of 7. Linia._Save clears
            // it, and BuscarCrearCampoSensible sets it when asked to.
            campo = _AddCampoTRel( "_REGBASE50","REGBASE50" , true , true , true , "" , gridColumnsTypes.Texto , null , 0 , null ,"");
            campo._AnchoColumna = 7;
            campo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            campo._Editable = true;
            campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            campo._ExpandirPunto = false;
            campo._FormatString = "";
            campo._PermiteDuplicados = true;
            campo._TipoColumna = gridColumnsTypes.Lógico;
            campo._Titulo = "Regbase50";
            campo._Updatable = true;
            campo._Validar_Asignar_Cargando = false;
            campo._Validar_Dato_BaseDatos = "";
            campo._Validar_Dato_Campos = "";
            campo._Validar_Dato_CampoTRel_Asignar = "";
            campo._Validar_Dato_Clave = "";
            campo._Validar_Dato_Tabla = "";
            campo._Visible = false;
        }

        /// <summary>
        /// Forwards a base validation error to this class's own event and refreshes only when a
        /// handler is attached; with no subscriber, the message goes nowhere and no refresh
        /// happens.
        /// </summary>
        private void entidad_d__Error_Validar_Valor(string errorMessage)
        {
            if (_Error_Validar_entidad_d != null)
            {
                _Error_Validar_entidad_d(errorMessage);

                // - OJO - la siguiente sentencia se utiliza para inyectar el valor en los controles asociados debido
                //         a la limpieza del valor que se ha realizado en capa de negocio y para que se muestre
                //         automáticamente (si se llama desde la capa de negocio) el valor anterior registrado.
                //         ### Los datagridview no actualizan el refresco del campo, actualizan lo que lee su 
                //         ### interface, que toma el valor de modelo, y si en capa de modelo se limpia un valor el
                //         ### informe es que está mal, no que se haya limpiado, porque el funcionamento de los datagrid
                //         ### cuando se produce un error no devuelve el valor de capa de modelo al interface para que lo 
                //         ### visualice, si no que se queda con el que había y a ese vuelve a inyectar para visualizar.
                //         ### Por ello hay que refrescar diréctamente el valor porque no lo va a hacer el interface automático.
                _Refresh("");
            }
        }
        #endregion
        /// <summary>
        /// Finds or creates the row for one field description and returns it as a Linia, or null
        /// when the SQL fails or returns no row. A single batch inserts the row only when no row
        /// with the same CODENT, BBDD, TABLA and CAMPO exists, and then selects the matching row.
        /// Repeated calls therefore return the existing row unchanged, without updating its name,
        /// codes or flags. The table is fixed to entidad_d in RGPD, and the returned Linia has no
        /// parent set.
        /// </summary>
        internal static Linia BuscarCrearCampoSensible(IRgpdCampoSensible toCampoSensible, bool tlMarcarComoRegistroDeSistema = true)
        {
            // Each text value is trimmed at the end before DB.SQLString renders it, in line with
            // how Linia reads its fields.
            string lsCodEntSql = DB.SQLString(toCampoSensible._CodigoEntidad.TrimEnd(), 0, ' ', false);
            string lsBBDD = DB.SQLString(toCampoSensible._BaseDeDatos.TrimEnd(), 0, ' ', false);
            string lsTabla = DB.SQLString(toCampoSensible._Tabla.TrimEnd(), 0, ' ', false);
            string lsCampoSql = DB.SQLString(toCampoSensible._Campo.TrimEnd(), 0, ' ', false);
            string lsNombreSql = DB.SQLString(toCampoSensible._Nombre.TrimEnd(), 0, ' ', false);
            string lsCodTrataSql = DB.SQLString(toCampoSensible._CodigoTratamiento.TrimEnd(), 0, ' ', false);
            string lsCodCategSql = DB.SQLString(toCampoSensible._CodigoCategoria.TrimEnd(), 0, ' ', false);
            // Booleans are written as explicit bit casts. The system flag defaults to true, so
            // rows created here are system lines that _SePuedeBorrarElRegistro refuses to delete
            // until an edit is saved.
            string lsPortableSql = toCampoSensible._Portable ? "CAST(1 AS bit)" : "CAST(0 AS bit)";
            string lsRegistroDeSistemaSql = tlMarcarComoRegistroDeSistema ? "CAST(1 AS bit)" : "CAST(0 AS bit)";

            // Same four-column match as Linia.obtenerClausulaWhere; it serves both as the
            // existence guard and as the filter of the final SELECT.
            string lsClausulaWhere = " WHERE CODENT = " +
                                     lsCodEntSql +
                                     " AND BBDD = " +
                                     lsBBDD +
                                     " AND TABLA = " +
                                     lsTabla +
                                     " AND CAMPO = " +
                                     lsCampoSql +
                                     " ";
            // Receives the batch result through the ref argument; only its first row is used.
            DataTable ldtLinea = new DataTable();

            // LINEA is the highest LINEA in the whole table, not per entity, plus one, or 1 on an
            // empty table through COALESCE. With a highest LINEA of 41 anywhere, the new row gets
            // 42. The WHERE on the INSERT ... SELECT makes it add zero rows when the count of
            // matching rows is not 0.
            if (DB.SQLExec("INSERT INTO " + DB.SQLDatabase("RGPD", "entidad_d") +
                           " ([CODENT],[BBDD] ,[TABLA],[CAMPO],[NOMBRE],[CODTRATA],[CODCATEG],[PORTABLE],[REGBASE50],[LINEA]) " +
                           "SELECT " + 
                           lsCodEntSql + "," +
                           lsBBDD + "," +
                           lsTabla + "," +
                           lsCampoSql + "," +
                           lsNombreSql + "," +
                           lsCodTrataSql + "," +
                           lsCodCategSql + "," +
                           lsPortableSql + "," +
                           lsRegistroDeSistemaSql + "," +
                           " (SELECT COALESCE(MAX(ENTIDADLINEA.LINEA) + 1,1) AS LINEA " +
                                    "FROM " + DB.SQLDatabase("RGPD", "entidad_d") + " ENTIDADLINEA) " +
                           "WHERE (" +
                           "Select COUNT(*) AS CONTA FROM " + DB.SQLDatabase("RGPD", "entidad_d") + lsClausulaWhere +
                           ") = 0 ; " +
                           "SELECT * FROM " + DB.SQLDatabase("RGPD", "entidad_d") + lsClausulaWhere, ref ldtLinea, 0, false)
                && ldtLinea.Rows.Count > 0)
            {
                // Built with the DataRow constructor, so the line starts with a snapshot equal to
                // the stored row.
                return new Linia(ldtLinea.Rows[0]);
            }

            return null;
        }


        /// <summary>
        /// Puts the main maintenance's code into the CODENT filter key before base._Load runs, so
        /// the load works with that entity's code.
        /// </summary>
        public override void _Load()
        {
            _Claves._CODENT._Valor = _ewMantePrincipal._Codigo;
            base._Load();
            
            // Retakes every line's snapshot after the base load, so values set while loading are
            // not later taken for edits.
            _Items.ToList().ForEach(loLinea => loLinea.MementoSave());
        }
        
        /// <summary>
        /// Saves lines in collection order and returns true only if every attempted save succeeded,
        /// and also for an empty list. Because of the &amp;&amp; short-circuit, once one line
        /// fails, the remaining lines are not saved.
        /// </summary>
        public override bool _Save()
        {
            var lbRes = true;
            
            foreach (var loLin in _Items)
            {
                lbRes = lbRes && loLin._Save();
            }
            
            return lbRes;
        }
        
    }
}
