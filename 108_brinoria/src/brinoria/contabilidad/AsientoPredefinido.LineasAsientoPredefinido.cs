/*
 * Edits the detail lines of one predefined-entry template: rows of table ASIDEFIN in the "Gestion"
 * database, loaded by template code. CrearEstructura adds a grid column only when the matching
 * table column exists. Some columns get a lookup browser and a maintenance form, for accounts,
 * concepts, tax types and retention types. When the global flag wl_secundar is on, loading, saving
 * and single-line deletion also pass to each line's analytic plans. Deleting all lines deletes the
 * plans of every line first. Totals parse each line's debe or haber text and format the sum with
 * the total mask. SePuedeGrabar checks analytic data and then that no entry number repeats an
 * order number.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.formul;
using brinoria.contabilidad.Predefinidos;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class AsientoPredefinido : ewMante
    {
        /// <summary>
        /// Holds the LineaAsientoPredefinido rows of one template. Clave supplies the key values
        /// that the base class uses when it reads and writes the rows. The owning
        /// AsientoPredefinido sets _ewMantePrincipal, and error messages are sent through that
        /// reference.
        /// </summary>
        public class LineasAsientoPredefinido : ewManteTRel<LineaAsientoPredefinido, LineasAsientoPredefinido.Clave>
        {
            /// <summary>
            /// Three-part key of a line: template code, entry number and order. Only _Codigo is
            /// flagged _EsFiltro, and it starts empty; the one-argument constructor sets it
            /// afterwards. _Asiento and _Orden start at -1 and are not flagged as filters.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Codigo { get; set; }
                public ClaveTRel _Asiento { get; set; }
                public ClaveTRel _Orden { get; set; }
                public Clave()
                {
                    _Codigo = new ClaveTRel()
                    {
                        _EsFiltro = true,
                        _Valor = ""
                    };
                    _Asiento = new ClaveTRel()
                    {
                        _EsFiltro = false,
                        _Valor = -1
                    };
                    _Orden = new ClaveTRel()
                    {
                        _EsFiltro = false,
                        _Valor = -1
                    };
                }
            }

            #region Eventos y Delegados

            /// <summary>
            /// Delegado para el manejo de los errores al validar las lineas de los asientos
            /// </summary>
            /// <param name="tcErrorMessage"></param>
            public delegate void _Error_Validar_Linea_Asiento_Handler(string tcErrorMessage);

            /// <summary>
            /// Evento que se producirá cuando exista un error al validar los datos de los asientos
            /// </summary>
            public event _Error_Validar_Linea_Asiento_Handler _Error_Validar_Linea_Asiento_Predefinido;

            #endregion

            #region Variables y propiedades

            /// <summary>
            /// Read once per collection from global variable wc_iva. It is used as the tax label in
            /// the tax-type column title and its error text, so those captions follow the company
            /// configuration.
            /// </summary>
            private string _cNombreImpuesto = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            /// <summary>
            /// Mask used by TotalDebe and TotalHaber to turn the decimal sums back into text.
            /// </summary>
            private ewMascara _oMascaraImport = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
            /// <summary>
            /// Read once when the collection is built. It decides whether _Load, _Save, _DeleteItem
            /// and SePuedeGrabar work on each line's analytic plans. _Delete does not check it.
            /// </summary>
            private readonly bool trabajaConPlanesAnaliticos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
            /// <summary>
            /// One browser instance is shared by the definition column and the two handlers below.
            /// BrowserDefinicionAsientos__Click_After reads and then clears its _Codigo.
            /// </summary>
            private btBrowDes_Asi _btBrowDes_Asi = new btBrowDes_Asi();
            #endregion

            #region Constructores

            /// <summary>
            /// Constructor por defecto
            /// </summary>
            public LineasAsientoPredefinido()
            {
                // Sets the table name and builds the columns. Both constructors run this before
                // anything else reads _DataBase, _Tabla or _Claves.
                CrearEstructura();
            }


            /// <summary>
            /// Constructor que recibe como parámetro los códigos de los asientos
            /// </summary>
            /// <param name="tcCodigoAsientoPredefinido">Código del asiento predefinido</param>
            public LineasAsientoPredefinido(string tcCodigoAsientoPredefinido)
            {
                CrearEstructura();
                // The template code is stored as the key filter after the structure exists, so a
                // later _Load reads only this template's lines.
                _Claves._Codigo._Valor = tcCodigoAsientoPredefinido;
            }

           

            #endregion

            #region Eventos

            /// <summary>
            /// Runs when the concept browser closes. Nothing happens on cancel, when no cell is
            /// current, or when the row has no bound line. The chosen code goes through
            /// _DefinicionConcepto: a code such as "7" is padded to "007" and its name is read from
            /// des_asi. A blank result leaves the line's definition as it was.
            /// </summary>
            private void BrowserDefinicionAsientos__Click_After(bool tlAceptar)
            {
                if (tlAceptar)
                {
                    var current = _ManteGrid._Grid.CurrentCell;
                    if (current == null)
                        return;

                    var currentLine = (AsientoPredefinido.LineaAsientoPredefinido)current.OwningRow.DataBoundItem;

                    if (currentLine == null)
                        return;

                    string lcConcepto = LineaAsientoPredefinido._DefinicionConcepto(_btBrowDes_Asi._Codigo);
                    // The browser's code is cleared whether or not a concept name was found, so
                    // the next acceptance starts from an empty code.
                    _btBrowDes_Asi._Codigo = "";
                    if (!string.IsNullOrWhiteSpace(lcConcepto))
                    {
                        currentLine._Definicion = lcConcepto;
                        // Both the bound object and the grid cell are updated. The object comes
                        // from CurrentCell, while the cell to write is found through
                        // _ManteGrid._CurrentCel.RowIndex.
                        _ManteGrid._Grid.Rows[_ManteGrid._CurrentCel.RowIndex].Cells["_Definicion"].Value = lcConcepto;
                        _ManteGrid._Grid.Refresh();
                    }
                }
            }

            /// <summary>
            /// Each time before the concept browser opens, its automatic condition is switched off.
            /// </summary>
            private void _btBrowDes_Asi__Click_Before(ref bool tlOk)
            {
                _btBrowDes_Asi._CondicionAutomaticaActiva = false;
            }
            #endregion

            #region Métodos de las propiedasdes

            /// <summary>
            /// Builds the column set. The account, definition, tax-type, retention-type and
            /// counter-account blocks are added only when DB.SQLExisteCampo finds the column in
            /// ASIDEFIN. The same check runs inside the two AddCampoTRel helpers. A table without
            /// some of these columns therefore still loads, just without those columns.
            /// </summary>
            private void CrearEstructura()
            {
                // Validation errors raised by the base class are passed to
                // LineasAsientoPredefinido__Error_Validar_Valor, which either forwards them as the
                // line-validation event or shows them on the main maintenance.
                this._Error_Validar_Valor += LineasAsientoPredefinido__Error_Validar_Valor;

                // The database and table have to be set before the first SQLExisteCampo call,
                // because every existence check reads _DataBase and _Tabla.
                _DataBase = "Gestion";
                _Tabla = "ASIDEFIN";

                _Condicion = "";
                _Titulo_Browser = "Buscar asiento predefinido"; //ASIENTO
                bool lbKeyVisible = false;
                bool lbPrimaryKey = false;
                bool lbUpdateable = true;



                //CODIGO
                base._AddCampoTRel("_Codigo", "Codigo", lbKeyVisible, lbUpdateable, lbPrimaryKey, "", gridColumnsTypes.Texto);


                //ASIENTO
                AddCampoTRel("Asiento", "_Asiento", "Asiento", gridColumnsTypes.Entero, DataGridViewAutoSizeColumnMode.AllCells);


                //ORDEN
                AddCampoTRel("Orden", "_Orden", "Orden", gridColumnsTypes.Entero, DataGridViewAutoSizeColumnMode.AllCells);


                //CUENTA
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Cuenta"))
                {
                    ewCampoTRel loCampo;
                    // Account column, which fills its cells. Its lookup browser lists Codigo and
                    // Nombre from Cuentas, and its maintenance form is CUENTAS with
                    // _CrearNuevoCodigo off.
                    loCampo = base._AddCampoTRel("_Cuenta", "Cuenta", DataGridViewAutoSizeColumnMode.AllCells, true, true, true, "Cuenta");

                    loCampo._Browser = new btBrowser();
                    loCampo._Browser._Campos = "Codigo,Nombre";
                    loCampo._Browser._Campo_Predet = "Nombre";
                    loCampo._Browser._Clave = "Codigo";
                    loCampo._Browser._DataBase = "Gestion";
                    loCampo._Browser._Tabla = "Cuentas";
                    loCampo._Browser._Titulo = "Listado de cuentas";
                    loCampo._Browser._Titulos_Campos = "Código,Nombre";


                    loCampo._Mante = new btMante();
                    loCampo._Mante._NombreManteNet = "CUENTAS";
                    loCampo._Mante._Form = "CUENTAS";
                    loCampo._Mante._CrearNuevoCodigo = false;
                }
                // Definicion
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Definicion"))
                {
                    ewCampoTRel loCampo;
                    // The definition column takes the remaining grid width (Fill). Its browser is
                    // the shared _btBrowDes_Asi, so a selection ends in
                    // BrowserDefinicionAsientos__Click_After.
                    loCampo = base._AddCampoTRel("_Definicion", "Definicion", DataGridViewAutoSizeColumnMode.Fill, true, true, true, "Concepto");
                    loCampo._Browser = _btBrowDes_Asi;
                    loCampo._Browser._Click_After += new btBrowser._Click_After_Handler(BrowserDefinicionAsientos__Click_After);
                    loCampo._Browser._Click_Before += new btBrowser._Click_Before_Handler(_btBrowDes_Asi__Click_Before);
                    loCampo._Mante = new btMante();
                    loCampo._Mante._NombreManteNet = "DES_ASI";
                    loCampo._Mante._Form = "DES_ASI";
                    loCampo._Mante._F5NoCaptarCodigo = true;

                    _btBrowDes_Asi._Click_Before += _btBrowDes_Asi__Click_Before;
                    _btBrowDes_Asi._Click_After += BrowserDefinicionAsientos__Click_After;
                }

                //DEBE
                AddCampoTRel("Debe", "_Debe", "Debe");

                //HABER
                AddCampoTRel("Haber", "_Haber", "Haber");

                //IVANOSUJE
                AddCampoTRel("IVANOSUJE", "_IvaNoSujeto", "" + _cNombreImpuesto.ToUpper() + " no sujeto", gridColumnsTypes.Lógico);

                //TIPO IVA
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Tipo_Iva"))
                {
                    ewCampoTRel loCampo;
                    // Tax-type column, titled with the upper-cased tax label. Typed values are
                    // checked against Codigo in TIPO_IVA, and a failure shows the text set here.
                    // _PermiteDuplicados is set so that several lines can carry the same tax code.
                    loCampo = base._AddCampoTRel("_Tipo_Iva", "Tipo_Iva", DataGridViewAutoSizeColumnMode.AllCells, true, true, true, _cNombreImpuesto.ToUpper());
                    loCampo._Validar_Dato_BaseDatos = "Gestion";
                    loCampo._Validar_Dato_Tabla = "TIPO_IVA";
                    loCampo._Validar_Dato_Clave = "Codigo";
                    loCampo._Validar_Dato_Campos = "Codigo";
                    loCampo._Error_Validar_Dato = "El tipo de " + _cNombreImpuesto + " indicado no existe.";
                    loCampo._PermiteDuplicados = true;
                    loCampo._Validar_Asignar_Cargando = true;


                    loCampo._Browser = new btBrowser();
                    loCampo._Browser._Campos = "Codigo,Nombre";
                    loCampo._Browser._Campo_Predet = "Nombre";
                    loCampo._Browser._Clave = "Codigo";
                    loCampo._Browser._DataBase = "Gestion";
                    loCampo._Browser._Tabla = "TIPO_IVA";
                    loCampo._Browser._Titulo = "Listado de tipos de " + _cNombreImpuesto;
                    loCampo._Browser._Titulos_Campos = "Código,Nombre";

                    loCampo._Mante = new btMante();
                    loCampo._Mante._NombreManteNet = "TIPO_IVA";
                    loCampo._Mante._Form = "TIPO_IVA";
                    loCampo._Mante._CrearNuevoCodigo = false;

                }

                //TIPO RET
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Tipo_Ret"))
                {
                    ewCampoTRel loCampo;
                    // Retention-type column, set up like the tax-type one but checked against
                    // TIPO_RET, with its own browser and maintenance form.
                    loCampo = base._AddCampoTRel("_Tipo_Ret", "Tipo_Ret", DataGridViewAutoSizeColumnMode.AllCells, true, true, true, "Retención");
                    loCampo._Validar_Dato_BaseDatos = "Gestion";
                    loCampo._Validar_Dato_Tabla = "TIPO_RET";
                    loCampo._Validar_Dato_Clave = "Codigo";
                    loCampo._Validar_Dato_Campos = "Codigo";
                    loCampo._Error_Validar_Dato = "El tipo de retención indicado no existe.";
                    loCampo._PermiteDuplicados = true;
                    loCampo._Validar_Asignar_Cargando = true;


                    loCampo._Browser = new btBrowser();
                    loCampo._Browser._Campos = "Codigo,Nombre";
                    loCampo._Browser._Campo_Predet = "Nombre";
                    loCampo._Browser._Clave = "Codigo";
                    loCampo._Browser._DataBase = "Gestion";
                    loCampo._Browser._Tabla = "TIPO_RET";
                    loCampo._Browser._Titulo = "Listado de tipos de retención";
                    loCampo._Browser._Titulos_Campos = "Código,Nombre";

                    loCampo._Mante = new btMante();
                    loCampo._Mante._NombreManteNet = "TIPO_RET";
                    loCampo._Mante._Form = "TIPO_RET";
                    loCampo._Mante._CrearNuevoCodigo = false;

                }
                //BASE IMPONIBLE
                AddCampoTRel("BaseImp", "_BaseImp", "Base imponible");



                //CTA
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Cta"))
                {
                    ewCampoTRel loCampo;
                    // Counter-account column (Cta), shown as "Contrapartida". It uses the same
                    // Cuentas browser and CUENTAS maintenance form as the account column.
                    loCampo = base._AddCampoTRel("_Cta", "Cta", DataGridViewAutoSizeColumnMode.AllCells, true, true, true, "Contrapartida");

                    loCampo._Browser = new btBrowser();
                    loCampo._Browser._Campos = "Codigo,Nombre";
                    loCampo._Browser._Campo_Predet = "Nombre";
                    loCampo._Browser._Clave = "Codigo";
                    loCampo._Browser._DataBase = "Gestion";
                    loCampo._Browser._Tabla = "Cuentas";
                    loCampo._Browser._Titulo = "Listado de cuentas";
                    loCampo._Browser._Titulos_Campos = "Código,Nombre";

                    loCampo._Mante = new btMante();
                    loCampo._Mante._NombreManteNet = "CUENTAS";
                    loCampo._Mante._Form = "CUENTAS";
                    loCampo._Mante._CrearNuevoCodigo = false;


                }

                //RELACION
                AddCampoTRel("RELACION", "_Relacion", "Factura", DataGridViewAutoSizeColumnMode.AllCells);



                //REFERENCIA
                AddCampoTRel("REFERENCIA", "_Referencia", "Referencia");
                
                //Cuadre
                AddCampoTRel("CUADRE", "_Cuadre", "Cuadre", gridColumnsTypes.Lógico);

            }

            /// <summary>
            /// Adds a column only if tcCampo exists in the table. It maps database column tcCampo
            /// to line property tcPropiedad. Note that the helper takes the column name first and
            /// the base call takes the property first. Every column added here is flagged true in
            /// the three boolean arguments.
            /// </summary>
            private void AddCampoTRel(string tcCampo, string tcPropiedad, string tcTitulo, DataGridViewAutoSizeColumnMode teModo = DataGridViewAutoSizeColumnMode.AllCells)
            {
                if (DB.SQLExisteCampo(_DataBase, _Tabla, tcCampo))
                {
                    base._AddCampoTRel(tcPropiedad, tcCampo, teModo, true, true, true, tcTitulo);
                }
            }

            /// <summary>
            /// Same as the overload above, but with an explicit grid column type, for example the
            /// integer entry and order columns or the boolean no-sujeto and cuadre columns.
            /// </summary>
            private void AddCampoTRel(string tcCampo, string tcPropiedad, string tcTitulo, gridColumnsTypes toTipoColumna, DataGridViewAutoSizeColumnMode teModo = DataGridViewAutoSizeColumnMode.AllCells)
            {
                if (DB.SQLExisteCampo(_DataBase, _Tabla, tcCampo))
                {
                    base._AddCampoTRel(tcPropiedad, tcCampo, teModo, true, true, true, tcTitulo, toTipoColumna);
                }
            }

            /// <summary>
            /// After the base grid setup, subscribes to the new-row event, so every row added in
            /// the grid gets its entry number and referencia from _InicializarNuevaLinea.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();

                this._ManteGrid._DataSource_Row_New_Event += LineasAsientoPredefinido_ManteGrid__DataSource_Row_New_Event;
            }

            /// <summary>
            /// The base load fills _Items first. Then, with analytics on, each line loads its plans
            /// and redistributes its amount across them. ActualizarDatosImporteRelacionados reads
            /// the plan codes, so it runs after the plans are loaded.
            /// </summary>
            public override void _Load()
            {
                base._Load();
                if (trabajaConPlanesAnaliticos)
                {
                    foreach (AsientoPredefinido.LineaAsientoPredefinido e in this._Items)
                    {
                        e._PlanesAnaliticos._Load();
                        e.ActualizarDatosImporteRelacionados();
                    }
                }
            }
            /// <summary>
            /// return true si tod ha ido bien, falso si una secundaria de la líneas to de mal.
            /// </summary>
            /// <returns></returns>
            public override bool _Save()
            {

                // Plans are saved before the line rows, and && short-circuits. Example with three
                // lines: if the second line's plans fail to save, the third line's plans and
                // base._Save are skipped and the method returns false. When analytics are off,
                // only the base save runs.
                bool lbRespSecundarias = true;
                if (trabajaConPlanesAnaliticos)
                {
                    foreach (AsientoPredefinido.LineaAsientoPredefinido e in this._Items)
                    {
                        lbRespSecundarias = lbRespSecundarias && e._PlanesAnaliticos._Save();
                    }
                }
                lbRespSecundarias = lbRespSecundarias && base._Save();
                return lbRespSecundarias;
            }

            /// <summary>
            /// return true si tod ha ido bien, falso si una secundaria de la líneas to de mal.
            /// </summary>
            /// <returns></returns>
            public override bool _Delete()
            {
                // Deletes the plans of every line whose _PlanesAnaliticos is not null, whatever
                // the analytic flag. After the first failure, && skips the remaining plan deletes.
                // The line rows are deleted only when all plan deletes succeeded.
                bool lbRespSecundarias = true;
                foreach (AsientoPredefinido.LineaAsientoPredefinido e in this._Items)
                {
                    if (e._PlanesAnaliticos != null)
                    {
                        lbRespSecundarias = lbRespSecundarias && e._PlanesAnaliticos._Delete();
                    }
                }

                if (lbRespSecundarias)
                {
                    lbRespSecundarias = base._Delete();
                }
                return lbRespSecundarias;
            }

            /// <summary>
            /// Deletes one line. With analytics on, its plans are deleted first. If that fails, the
            /// line stays in the collection and false is returned.
            /// </summary>
            public override bool _DeleteItem(AsientoPredefinido.LineaAsientoPredefinido toItem)
            {
                bool lbRespSecundarias = true;
                if (this.trabajaConPlanesAnaliticos && toItem._PlanesAnaliticos != null)
                {
                    lbRespSecundarias = lbRespSecundarias && toItem._PlanesAnaliticos._Delete();
                }

                return (lbRespSecundarias)?base._DeleteItem(toItem) : lbRespSecundarias;
            }

            /// <summary>
            /// The grid has just created the row, so _CurrentItem is the new line and it gets the
            /// same defaults as a line added from the button.
            /// </summary>
            private void LineasAsientoPredefinido_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                _InicializarNuevaLinea(_CurrentItem);
            }

            /// <summary>
            /// Gives the new line the highest entry number among all lines, counting the new line
            /// itself, which is already in _Items. Example: existing entries 1, 1 and 2 give entry
            /// 2. The assignment goes through the _Asiento setter, which, when the number changes,
            /// moves the line's orden to one past the last orden of that entry.
            /// </summary>
            public void _InicializarNuevaLinea(LineaAsientoPredefinido toNewLine)
            {
                toNewLine._Asiento = this._Items.Max(loEle => loEle._Asiento);// Establecemos el asiento

                // Reversing the list and skipping one yields the line just before the last, which
                // is assumed to be the new line. The check for more than one item keeps First()
                // from running on an empty sequence when the new line is the only one.
                if (this._Items.Count > 1)// Establecemos la referencia
                {
                    var prevLine = _Items.AsEnumerable().Reverse().Skip(1).First();
                    if (prevLine != null)
                    {
                        toNewLine._Referencia = prevLine._Referencia;
                    }
                }
            }

            /// <summary>
            /// If anything subscribed to _Error_Validar_Linea_Asiento_Predefinido, the message goes
            /// there and the grid is refreshed. Otherwise the message is shown through the main
            /// maintenance's _Error_Message.
            /// </summary>
            private void LineasAsientoPredefinido__Error_Validar_Valor(string tcErrorMessage)
            {
                if (_Error_Validar_Linea_Asiento_Predefinido != null)
                {
                    _Error_Validar_Linea_Asiento_Predefinido(tcErrorMessage);
                    _Refresh("");
                }
                else
                {
                    _ewMantePrincipal._Error_Message = tcErrorMessage;
                }
            }

            #endregion

            #region Métodos publicos

            /// <summary>
            /// Totaliza el debe
            /// </summary>
            /// <returns></returns>
            public string TotalDebe()
            {
                // Sums the debe of all lines through the internal overload.
                return TotalDebe(this._Items);
            }

            /// <summary>
            /// Totaliza el haber
            /// </summary>
            /// <returns></returns>
            public string TotalHaber()
            {
                // Example: haber values "1.234,50" and "10". _DeTextoADecimal finds the comma
                // after the last dot, drops the dot and reads 1234.50; adding 10 gives 1244.50,
                // which is then formatted with the total mask. Blank or unparsable values count as
                // 0.
                decimal loTotalHaber = 0;
                foreach (AsientoPredefinido.LineaAsientoPredefinido loLinea in this._Items)
                {                    
                    loTotalHaber+= loLinea.GetValueOfHaber();
                }
                return loTotalHaber.ToString(_oMascaraImport._Mascara_Net);
            }

            /// <summary>
            /// Calcula el importe de debe en base a las líneas recibidas de entrada
            /// </summary>
            /// <param name="source"></param>
            /// <returns></returns>
            internal string TotalDebe(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source)
            {
                // Same sum as TotalDebe() but over any given set of lines, for example the lines
                // of a single entry number.
                decimal loTotalDebe = 0;
                foreach (AsientoPredefinido.LineaAsientoPredefinido loLinea in source)
                {
                    loTotalDebe += loLinea.GetValueOfDebe();
                }
                return loTotalDebe.ToString(_oMascaraImport._Mascara_Net);
            }

            /// <summary>
            /// Calcula el importe de haber en base a las líneas recibidas de entrada
            /// </summary>
            /// <param name="source"></param>
            /// <returns></returns>
            internal string TotalHaber(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source)
            {
                // Counterpart of the overload above for the haber side.
                decimal loTotalHaber = 0;
                foreach (AsientoPredefinido.LineaAsientoPredefinido loLinea in source)
                {
                    loTotalHaber += loLinea.GetValueOfHaber();
                }
                return loTotalHaber.ToString(_oMascaraImport._Mascara_Net);
            }

            /// <summary>
            /// Keeps at most one cuadre line per entry number. Marking a line clears _Cuadre on
            /// every other line with the same _Asiento. Those assignments call back into this
            /// method with false, which does nothing, so the clearing does not recurse. Unmarking
            /// changes no other line.
            /// </summary>
            internal void EstablecerLineaDeCuadre(AsientoPredefinido.LineaAsientoPredefinido linea, bool valor)
            {
                if (valor)
                {
                    int numAsiento = linea._Asiento;
                    var lines = this._Items.Where(l => l._Asiento.Equals(numAsiento)).ToList().Except(new List<AsientoPredefinido.LineaAsientoPredefinido>() { linea });
                    if (lines.Any())
                    {
                        lines.ToList().ForEach(l => l._Cuadre = false);
                    }
                }
            }

            /// <summary>
            /// Same rule as EstablecerLineaDeCuadre, for the IVA no-sujeto flag: marking one line
            /// clears the flag on the other lines of the same entry.
            /// </summary>
            internal void EstablecerLineaDeIvaNoSujeto(AsientoPredefinido.LineaAsientoPredefinido linea, bool valor)
            {
                if (valor)
                {
                    int numAsiento = linea._Asiento;
                    var lines = this._Items.Where(l => l._Asiento.Equals(numAsiento)).ToList().Except(new List<AsientoPredefinido.LineaAsientoPredefinido>() { linea });
                    if (lines.Any())
                    {
                        lines.ToList().ForEach(l => l._IvaNoSujeto = false);
                    }
                }
            }
            #endregion

            #region Métodos privados

            /// <summary>
            /// With analytics on, the messages of every failing line are collected first and
            /// returned together under one heading. Then the analytic levels of each line are
            /// checked, and a failure there returns false with an empty message. The last check
            /// runs for every entry number. Example: entry 1 with orders 1, 2, 2 has 3 lines but 2
            /// distinct orders, so the method returns false with the duplicate-order message.
            /// </summary>
            internal bool SePuedeGrabar(out string mensaje)
            {
                mensaje = string.Empty;
                if (this.trabajaConPlanesAnaliticos)
                {
                    bool seEncontroErrores = false;
                    foreach (var _item in this._Items)
                    {
                        string mensajeError;
                        if (!_item.SePuedeGrabar(out mensajeError))
                        {
                            seEncontroErrores = true;
                            mensaje += mensajeError;

                        }
                    }

                    if (seEncontroErrores)
                    {
                        mensaje = "Se han encontrado valores incorrectos: "+Environment.NewLine+Environment.NewLine + mensaje;
                        return false;
                    }

                    foreach (var _item in this._Items)
                    {
                        if(! _item._PlanesAnaliticos.NivelesDefinidosCorrectos(true, false))
                        {
                            return false;
                        }
                    }
                }
                var asientoIds = this._Items.Select(linea => linea._Asiento).Distinct().ToList();
                foreach (var numeroDeAsiento in asientoIds)
                {
                    var lines = this._Items.Where(lolinea => lolinea._Asiento == numeroDeAsiento).ToList();
                    var numIds = lines.Count();
                    var numOrdenes = lines.Select(linea => linea._Orden).Distinct().Count();
                    if (!numIds.Equals(numOrdenes))
                    {
                        mensaje = "Se han encontrado valores incorrectos: " + Environment.NewLine + Environment.NewLine + "Números de orden duplicados";
                        return false;
                    }
                }

                return true;
            }
            #endregion

        }
    }
}
