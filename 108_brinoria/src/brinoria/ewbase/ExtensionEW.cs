using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.formul;
using System.ComponentModel;
using brinoria.articulo;
using brinoria.contabilidad;
using System.Reflection;
using brinoria.db;
using CallaBex.ERP.SEPA;
using System.Reflection.Emit;
using brinoria.objetos;
namespace brinoria.ewbase
{
    public class _ExtensionDocVentaDocumentoLinea : _ExtensionDocumentoLinea, IExtensionDocVentaDocumentoLinea, IGetPropiedades
    {  
        public Dictionary<string, object> _GetPropiedades()
        {
            List<string> goPropiedads = new List<string>();
            return FUNCTIONS._GetPropiedades(this, goPropiedads, (dynamic)_Documento);
        }
    }

    public class _ExtensionDocCompraDocumentoLinea : _ExtensionDocumentoLinea, IExtensionDocCompraDocumentoLinea
    {
        public override bool _Validar_Limite_Credito()
        {
            return base._Validar_Limite_Credito();
        }
    }

    public class _ExtensionDocumentoLinea : IExtensionDocsDocumentoLinea, INotifyPropertyChanged
    {
        #region notify property changed
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name = "")
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
        private object  _oCabeceraDocumento;
        private object  _oDocumento;
        private IDocumentLinea _oLineaDocumento;
        public DataGridViewRow _DataGridViewRow;
        public _ExtensionDocumento _Parent;
        // *** MEMBRES PERSONALITZABLES EN AMPLIACIONS ***

        public _ExtensionDocumentoLinea()
        {
        }

        /// <summary>
        /// Setter helper for add-on line properties. The value is assigned first so validation sees
        /// the new value; if Columna_Validar_Valor returns true the old value is put back and false
        /// is returned, with no grid update, no save and no PropertyChanged.
        /// </summary>
        protected bool _SetValue<T>(ref T toPropietat, T value, string tcPropertyName)
        {
            T old = toPropietat;
            toPropietat = value;
            DefPropiedad oDefpropiedad = null;
            // A property with no DefPropiedad entry is only assigned and notified: no validation,
            // no grid sync and no database write.
            _Parent._DefPropiedades.TryGetValue(tcPropertyName, out oDefpropiedad);
            if (oDefpropiedad != null)
            {
                //validate input
                if (_Parent.Columna_Validar_Valor(oDefpropiedad, this, toPropietat, ""))
                {
                    //restore
                    toPropietat = old;
                    return false;
                }
                if ((_Parent._Mantegrid != null) && (oDefpropiedad._ColumnaGrid != null))
                {
                    //update grid
                    int i = _Parent._Lineas.IndexOf(this);
                    // The grid row is found by the line's position in _Parent._Lineas, so _Lineas
                    // and the grid rows must stay in the same order; a line not in the list (index
                    // -1) skips the grid update.
                    if (i > -1)
                    {
                        _Parent._Mantegrid._Grid.Rows[i].Cells[tcPropertyName].Value = toPropietat;
                    }
                }
                //SQLUpdate
                if (!_Parent._bIsLoading && oDefpropiedad._Updatable) _Save();
            }
            // *** CODI SEGUENT S'HAU D'EXECUTAR SEMPRE AL FINAL ***
            OnPropertyChanged(tcPropertyName);
            return true;
        }

        #region Propiedades
        /// <summary>
        /// Objeto cabecera del documento de venta maximo nivel que contiene este documento lnea
        /// </summary>
        public object _CabeceraDocumento
        {
            get { return _oCabeceraDocumento; }
            set { _oCabeceraDocumento = value; }
        }
        /// <summary>
        /// Before or after execute the defaut code
        /// </summary>
        public TipoExecute _eBeforeAfter { get; set; }
        /// <summary>
        /// Objeto referents al doocumento del que penja aquesta linea
        /// </summary>
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        /// <summary>
        /// Referencia del objeto linea documento del que ze extensiona
        /// </summary>
        public IDocumentLinea _LineaDocumento
        {
            get { return _oLineaDocumento; }
            set { _oLineaDocumento = value; }
        }
        #endregion
        #region metodos
        /// <summary>
        /// Gestiona informe linea documento de servido comanda
        /// </summary>
        public virtual bool _GestionarServidas(bool tbDelete)
        {
            return true;
        }
        /// <summary>
        /// Hook linea documento insertada
        /// </summary>
        public virtual void _InsertedLinea(int tnPosLlista)
        {
            return;
        }
        /// <summary>
        /// Hook linea documento aadida 
        /// </summary>
        public virtual void _AddedLinea()
        {
            return;
        }
        /// <summary>
        /// Hook linea documento Anulada
        /// </summary>
        public virtual void _Anular_Linea()
        {
            return;
        }
        /// <summary>
        /// Hook linea documento calcula comisin 
        /// </summary>
        public virtual void _Calcular_Comision()
        {
            return;
        }
        /// <summary>
        /// Hook linea documento clonar
        /// </summary>
        public virtual void _Clonar(IDocumentLinea toLinea)
        {
            return;
        }
        /// <summary>
        /// Hook linea documento borrar
        /// </summary>
        public virtual bool _Delete(bool tlCabecera = true, bool tlUltimo = false, bool tlForzar = false)
        {
            return true;
        }
        /// <summary>
        /// Hook linea documento error
        /// </summary>
        public virtual void _Error(IEWException toException)
        {
            return;
        }
        /// <summary>
        /// Hook linea documento cargar datos
        /// </summary>
        public virtual bool _Load(DataRow tdrLinea)
        {
            return true;
        }
        /// <summary>
        /// Hook linea documento actualiza marca traspasado linea factura
        /// </summary>
        public virtual bool _ActualizarMarcaDocumentoTraspasado()
        {
            return true;
        }
        /// <summary>
        /// Hook linea documento recalcula campos coste unitario
        /// </summary>
        public virtual void _Recalcular_Coste()
        {
            return;
        }
        /// <summary>
        /// Hook linea documento Recalcula campos importes
        /// </summary>
        public virtual void _Recalcular_Importe(bool tlRevisarPrecio = true, bool tbNoAplicarPuntVerd = false)
        {
            return;   
        }
        /// <summary>
        /// Hook linea documento recalcula campos linea
        /// </summary>
        public virtual void _Recalcular_Linea(bool tlModificarUnidades = false)
        {
            return;
        }
        /// <summary>
        /// Hook linea documento Recalcula campos precios y descuentos
        /// </summary>
        public virtual void _Recalcular_Precio(bool tlModifUnid = false)
        {
            return;
        }
        /// <summary>
        /// Hook before insert or update document line
        /// </summary>
        public virtual bool _Save()
        {
            // With Before timing this hook does nothing and reports success; the extra table is
            // written only in the After call.
            if (_eBeforeAfter == TipoExecute.Before) return true;
            // A null result set on the parent means no extra data is handled for this document, so
            // nothing is written.
            if (_Parent._dtResultadoConsulta != null)
            {
                bool lChanged = true;
                //if is update
                if (_Parent._TipoUpdate == TiposUpdate.Update)
                {
                    //get datarow line
                    DataRow existeix = _Parent._GetDataRowLinia(_LineaDocumento);
                    if (existeix != null)
                    {
                        //Update Existing Row
                        _Actualizar_Registro_Tabla(existeix, out lChanged);
                    }
                    else
                    {       //Insert new Row
                        _Guardar_Registro_Tabla();
                    }
                }
                else
                {
                    // delete and insert always
                    _Borrar_Registro_Tabla();
                    _Guardar_Registro_Tabla();
                }
                //reload lines
                if (lChanged)
                    _Parent._Load_Linies(_Parent._cEmpresa, _Parent._cNumero, _Parent._cClave3);
            }
            return true;
        }
        /// <summary>
        /// Hook linea validar datos article
        /// </summary>
        public virtual bool _Validar_Articulo(brinoria.articulo.Articulo toArticulo, ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcAgrupacion, ref decimal tnUnidAgrup)
        {
            return true;
        }
        /// <summary>
        /// Hook document validar limite de credito
        /// </summary>
        public virtual bool _Validar_Limite_Credito()
        { return true; }

        /// <summary>
        /// Inserta as lneas do artigos do escandallo no documento.
        /// </summary>
        /// <param name="componentes">Datos fueno dos artigos.</param>
        /// <param name="respuesta">Resposta a pregunta do insert dos articulos do escandallo</param>
        public virtual bool _Insertar_Articulos_Escandallo(DataTable componentes, ref DialogResult respuesta)
        {
            respuesta = DialogResult.None;
            return true;
        }

        /// <summary>
        /// Inserta as lneas dos articulo da oferta no documento.
        /// </summary>
        /// <param name="componentes">Datos fueno dos artigos.</param>
        /// <param name="respuesta">Resposta a pregunta do insert dos articulos da oferta</param>
        public virtual bool _Insertar_Articulos_Oferta(DataTable componentes, ref DialogResult respuesta, bool tlModifUnid)
        {
            respuesta = DialogResult.None;
            return true;
        }

        /// <summary>
        /// Avisar si existe alguna linea origen
        /// </summary>
        public virtual void _ExisteLineaOrigen(ref bool permitircontinuar)
        {
            return;
        }

        /// <summary>
        /// Actualizar data origen
        /// </summary>
        public virtual bool _ActualizarDocumentoOrigen()
        {
            // Permitir continuar update documento origen
            return true;
        }

        #endregion
        #region Propiedades protegides
        #endregion

        /// <summary>
        /// Assigns the new line number to the property linked to the line field
        /// </summary>
        /// <returns>true if the line number property was found and assigned</returns>
        public bool _Cambio_Numero_Linea(int linidestino)
        {
            bool lReturn = false;
            //la columna "propia" el campo Linea
            if (!String.IsNullOrWhiteSpace(_Parent._CampoLinea))
            {
                string lItemColumnaCampoLinea = "";
                // Only the first property whose table field equals the line field is used.
                foreach (KeyValuePair<string, DefPropiedad> kvp in _Parent._DefPropiedades)
                    if (kvp.Value._CampoTabla == _Parent._CampoLinea)
                    {
                        lItemColumnaCampoLinea = kvp.Key;
                        break;
                    }
                if (!String.IsNullOrWhiteSpace(lItemColumnaCampoLinea))
                {
                    _SetPropertyValue(lItemColumnaCampoLinea, linidestino);
                    lReturn = true;
                } 
            }
            return lReturn;
        }

        /// <summary>
        /// Reflection lookup by exact, case-sensitive public property name. An unknown name gives
        /// null, the same as a property whose value is null.
        /// </summary>
        public object _GetPropertyValue(string tcNomProp)
        {
            object lReturn = null;
            //get all the control public properties
            PropertyInfo myPropInfo;
            foreach (PropertyInfo pi in this.GetType().GetProperties())
            {
                if (pi.Name == tcNomProp)
                {
                    myPropInfo = pi;
                    lReturn = myPropInfo.GetValue(this, null);
                    break;
                }
            }
            return lReturn;
        }

        /// <summary>
        /// DBNull is turned into null before assigning, so values from a DataRow can be passed
        /// straight in. The setter runs only when the value differs; that avoids re-running
        /// _SetValue and its save for unchanged values. An unknown name is ignored without error.
        /// </summary>
        public void _SetPropertyValue(string tcNomProp, object toValue)
        { 
            foreach (PropertyInfo pi in this.GetType().GetProperties())
            {
                if (pi.Name == tcNomProp)
                {
                    if (DBNull.Value.Equals(toValue))
                        toValue = null;
                    if (!Equals(pi.GetValue(this, null), toValue))
                        pi.SetValue(this, toValue, null);
                    break;
                } 
            } 
        }

        private bool _Existe_Registro_Tabla()
        {
            bool lReturn = false;
            string lSql = _SqlConculta("Count(" + _Parent._CampoNumero + ") As NumRegs");
            DataTable resultado = new DataTable();
            if (DB.SQLExec(lSql, ref resultado, 0,false) && resultado.Rows.Count > 0)
            {
                lReturn = (Convert.ToInt32(resultado.Rows[0]["NumRegs"]) > 0);
            }
            return lReturn;
        }


        /// <summary>
        /// Builds one UPDATE holding only the columns whose value differs from the loaded DataRow
        /// and writes each new value back into that row, so the cached row matches the table
        /// afterwards. cambioEnDatos is true only when an UPDATE was sent.
        /// </summary>
        private bool _Actualizar_Registro_Tabla(DataRow existeix, out bool cambioEnDatos)
        {
            //inicialize variables
            string lSql = "Update " + DB.SQLDatabase(_Parent._DataBase, _Parent._Tabla) + " ";
            string lSqlSets = "";
            string lSqlWhere=" Where " + _Parent._WhereLinea(this);
            string lSeparador = "";
            cambioEnDatos =false;
            //loop the properties
            foreach (KeyValuePair<string, DefPropiedad> kvp in _Parent._DefPropiedades)
            {
                DefPropiedad lDefPropiedad = kvp.Value;
                // The value is read through _DataPropertyName, which may differ from the
                // dictionary key.
                object lValue = _GetPropertyValue(lDefPropiedad._DataPropertyName);
                if (lDefPropiedad._Updatable && !String.IsNullOrWhiteSpace(lDefPropiedad._CampoTabla))
                {
                    bool canviar = false;
                    if (!canviar)
                    {
                        object lValue2 = existeix[lDefPropiedad._CampoTabla];
                        canviar = !Equals(lValue, lValue2);
                        if (canviar)
                        {
                            //IF ALL NULL
                            if((lValue == null) && (lValue2 == DBNull.Value))
                                canviar = false;
                            //IF BOTH ARE STRING, COMPARE IGNORING WHITESPACES AND TRIM
                            if (canviar && (lValue is string) && (lValue2 is string))
                                canviar = !Equals(lValue.ToString().Trim(), lValue2.ToString().Trim());
                        }

                    }

                    if (canviar)
                    {
                        lSqlSets += lSeparador + lDefPropiedad._CampoTabla + " = " + DB.SQLString(lValue, 0, ' ', false);
                        lSeparador = ", ";
                        existeix[lDefPropiedad._CampoTabla] = lValue ?? DBNull.Value;
                    }
                }
            }
            if (!String.IsNullOrWhiteSpace(lSqlSets))
            {
                cambioEnDatos = true;
                DB.SQLExec(lSql + " Set " + lSqlSets + lSqlWhere);
            }
            return true;
        }

        /// <summary>
        /// Builds a SELECT for this line's extra row filtered by company, number, optional third
        /// key, line number and the parent's extra condition. It returns an empty string when the
        /// database, table, company field or number field is missing, so callers must handle an
        /// empty command.
        /// </summary>
        protected internal virtual string _SqlConculta(string tcListaCampos = "*")
        {
            //INITIALIZE PROPERTIES
            string lcEmpresaB = _Parent._cEmpresa;
            string lcNumeroB = _Parent._cNumero;
            string lcClave3B = _Parent._cClave3;
            string lcSqlAux = "";
            //SI ALGUNO DE LOS OBLIGATORIOS EST VACIO DEVOLVEMOS VACIO
            if (String.IsNullOrWhiteSpace(_Parent._DataBase) ||
                String.IsNullOrWhiteSpace(_Parent._Tabla) ||
                String.IsNullOrWhiteSpace(_Parent._CampoEmpresa) ||
                String.IsNullOrWhiteSpace(_Parent._CampoNumero)) return lcSqlAux;
            lcSqlAux = "Select " + tcListaCampos + "  From " + DB.SQLDatabase(_Parent._DataBase, _Parent._Tabla) + " Where " + _Parent._CampoEmpresa + " = " +
                DB.SQLString(lcEmpresaB, 0, ' ', false) + " And " + _Parent._CampoNumero + " = " + DB.SQLString(lcNumeroB, 0, ' ', false);
            if (!String.IsNullOrWhiteSpace(_Parent._CampoClave3))
                lcSqlAux = lcSqlAux + " And " + _Parent._CampoClave3 + " = " + DB.SQLString(lcClave3B, 0, ' ', false);
            if (!String.IsNullOrWhiteSpace(_Parent._CampoLinea))
                lcSqlAux = lcSqlAux + " And " + _Parent._CampoLinea + " = " + DB.SQLString(_LineaDocumento._LineaReal, 0, ' ', false);
            if (!String.IsNullOrWhiteSpace(_Parent._Condicion))
                lcSqlAux = lcSqlAux + " And (" + _Parent._Condicion + ")";
            return lcSqlAux;
        }

        private bool _Borrar_Registro_Tabla()
        {
            return (DB.SQLExec("Delete From " + DB.SQLDatabase(_Parent._DataBase, _Parent._Tabla) + " Where " + _Parent._WhereLinea(this)));
        }

        /// <summary>
        /// Inserts a new extra row: parent key fields, then the line field with _LineaReal, then
        /// every updatable property that has a table column. A line with no document line object is
        /// skipped and still reports success.
        /// </summary>
        protected internal bool _Guardar_Registro_Tabla()
        {
            if (_LineaDocumento == null) return true;
            string lSql = "Insert Into " + DB.SQLDatabase(_Parent._DataBase, _Parent._Tabla);
            string lSqlCampos = " (" + _Parent._GetLineaKeysNames(this) ;
            string lSqlValores = " Values(" + _Parent._GetLineaKeysValues(this) ;
            // The line field is appended with no empty check, so _CampoLinea must be set on the
            // parent for this INSERT to be valid.
            lSqlCampos = lSqlCampos + ", " + _Parent._CampoLinea;
            lSqlValores = lSqlValores + ", " + DB.SQLString(_LineaDocumento._LineaReal, 0, ' ', false);
            foreach (KeyValuePair<string, DefPropiedad> kvp in _Parent._DefPropiedades)
            {
                DefPropiedad lDefPropiedad = kvp.Value;
                if (lDefPropiedad._Updatable && !String.IsNullOrWhiteSpace(lDefPropiedad._CampoTabla))
                {
                    lSqlCampos = lSqlCampos + ", " + lDefPropiedad._CampoTabla;
                    lSqlValores = lSqlValores + ", " + DB.SQLString(_GetPropertyValue(lDefPropiedad._DataPropertyName), 0, ' ', false);
                }

            }
            DB.SQLExec(lSql + lSqlCampos + ") " + lSqlValores + ")");
            return true;
        }
    }

    /// <summary>
    /// Connects an add-on to a maintenance form: it looks up the add-on's _ExtensionMante and
    /// places the add-on's user control on its own tab.
    /// </summary>
    public class _ExtensionFormMante : IExtensionFormMante
    {
        private _ExtensionMante _oExtensionMante;
        private FormMante _oFormMante;
        private IModulo _oAddon;
        private Control _oUserControl;

        public _ExtensionMante _ExtensionMante {
            get { return _oExtensionMante; }
            set { _oExtensionMante = value; }
        }
        public FormMante _FormMante
        {
            get { return _oFormMante; }
            set { _oFormMante = value; }
        }

        public _ExtensionFormMante(FormMante toFormMante, IModulo toAddon)
        {
            _oFormMante = toFormMante;
            _oAddon = toAddon;
            _RelacionarClasesExtension();
        }
        public _ExtensionFormMante()
        { }

        /// <summary>
        /// Relacionar la lnea de documento con la extensin, para que cada una tenga acceso a la otra
        /// </summary>
        private void _RelacionarClasesExtension()
        {
            ewMante lParent = null;
            if (_oFormMante != null)
            {
                lParent = _oFormMante._ewMante;
            }
            // The extension is found in the form's _Addons dictionary by the add-on's _Nombre.
            // When no entry matches, _ExtensionMante stays null, so callers must handle that.
            if (lParent != null)
            {
                object lItemValue = null;
                if (lParent._Addons.TryGetValue(_oAddon._Nombre, out lItemValue))
                {
                    _oExtensionMante = (_ExtensionMante)lItemValue;
                } 
            }
            return;
        }
        /// <summary>
        /// Needs a form and a control; otherwise nothing is added. The tab takes the add-on's name
        /// and page name.
        /// </summary>
        public void _AgregarTabAddon(Control toUserControl)
        {
            if (_oFormMante == null || toUserControl == null) return;
            _oUserControl = toUserControl;
            _oFormMante._AgregarTabAddon(toUserControl,_oAddon._Nombre, _oAddon._NombrePagina );
        }

        /// <summary>
        /// Relies on the add-on tab being added last, so its button is named "ewButtonPaginas" plus
        /// the last tab index; for example with 4 tabs it is "ewButtonPaginas3". That button is
        /// moved to column 0, the first tab button is hidden, and the add-on tab is opened.
        /// </summary>
        private void _oFormMante_Shown(object sender, EventArgs e)
        {
            //the addon tab button is the last one
            string lcNameTabPage = "ewButtonPaginas" + (_oFormMante.ewtcPaginas.TabPages.Count - 1).ToString();
            ewradiobuttonTabMante lScreenTabAddon = (ewradiobuttonTabMante)_oFormMante._FindControl(lcNameTabPage);
            if (lScreenTabAddon != null)
            {
                ewradiobuttonTabMante lScreenTabFirst = (ewradiobuttonTabMante)_oFormMante._FindControl("ewButtonPaginas0");
                if (lScreenTabFirst != null)
                {
                    ewtablelayoutpanel tlpButtonsTags = (ewtablelayoutpanel)_oFormMante._FindControl("ewtablelayoutpanelPaginas");
                    if (tlpButtonsTags != null)
                    {
                        tlpButtonsTags.SetColumn(lScreenTabAddon, 0);
                    }
                    lScreenTabFirst.Visible = false;
                }
                lScreenTabAddon.PerformClick();
                lScreenTabAddon.Checked = true;
            }
        }
    }

    /// <summary>
    /// Document form counterpart of _ExtensionFormMante: it finds the add-on's
    /// ExtensionDocumentoBase and places a panel inside the document content area.
    /// </summary>
    public class ExtensionFormBaseDocumento : IExtensionFormBaseDocumento
    {
        private ExtensionDocumentoBase _oExtensionDocumentoBase;
        private FormBaseDocumento _oFormBaseDocumento;
        private IModulo _oAddon;
        private Control _oUserControl;

        public ExtensionDocumentoBase _ExtensionDocumentoBase
        {
            get { return _oExtensionDocumentoBase; }
            set { _oExtensionDocumentoBase = value; }
        }
        public FormBaseDocumento _FormBaseDocumento
        {
            get { return _oFormBaseDocumento; }
            set { _oFormBaseDocumento = value; }
        }

        public ExtensionFormBaseDocumento(FormBaseDocumento toFormBaseDocumento, IModulo toAddon)
        {
            _oFormBaseDocumento = toFormBaseDocumento;
            _oAddon = toAddon;
            _RelacionarClasesExtension();
        }
        public ExtensionFormBaseDocumento()
        { }
        /// <summary>
        /// Relacionar la lnea de documento con la extensin, para que cada una tenga acceso a la otra
        /// </summary>
        private void _RelacionarClasesExtension()
        {
            ewMante lParent = null;
            if (_oFormBaseDocumento != null)
            {
                // The form's _Documento is cast to ewMante, so the document must derive from
                // ewMante; any other type throws here.
                lParent = (ewMante)_oFormBaseDocumento._Documento;
            }
            if (lParent != null)
            {
                object lItemValue = null;
                if (lParent._Addons.TryGetValue(_oAddon._Nombre, out lItemValue))
                {
                    _oExtensionDocumentoBase = (ExtensionDocumentoBase)lItemValue;
                }
                 
            }
            return;
        }
        /// <summary>
        /// Funcion para agregar el control a la pantalla de mantenimiento
        /// </summary>
        /// <param name="toUserControl"></param>
        public void _AgregarUserControl(Control toUserControl)
        {
            if (_oFormBaseDocumento == null || toUserControl == null) return;
            _oUserControl = toUserControl;
            //añadir el control a la pantalla
            _oFormBaseDocumento.ewPanelContenido.Controls.Add(_oUserControl) ;
            //posicionar el control al lado derecho de la pantalla
            _oUserControl.Left = _oFormBaseDocumento.ewPanelContenido.Width - _oUserControl.Width;


        }


    }
    // esta Clase es la que se ha de extender para hacer funcionar cosas en los mantenimientos
    public class _ExtensionMante : IExtensionMante
    {
        /// <summary>
        /// Set by derived classes when their extra record exists; RowExist reports it.
        /// </summary>
        protected bool rowexist;

        #region Propiedades que llaman a campos de la Tabla (se autoasignan en la cabecera de la tabla al cargar registro en el mante)
        private string _cTabla = "";
        private string _cDataBase = "";

        #endregion

        private string _cError_Message;

        #region Propiedades globales
        private brinoria.interficies.TipoExecute _leBeforeAfter;
        private string _privateClave;
        private brinoria.interficies.IMante _oMante;
        /// <summary>
        ///dice si se ejecuta la extension antes o despues de los actos de usuario
        /// </summary>
        public brinoria.interficies.TipoExecute _eBeforeAfter
        {
            get { return _leBeforeAfter; }
            set { _leBeforeAfter = value; }
        }
       
        /// <summary>
        /// Nombre de la tabla con la que trabaja la extensin
        /// </summary>
        public string _Tabla { get { return _cTabla;} set { _cTabla = value; } }
        /// <summary>
        /// Variable de tipo caracter que contiene los nombres de los campos que conforman la clave, separados por coma
        /// </summary>
        public string _Clave { get { return _privateClave; } set { _privateClave = value; } }
        /// <summary>
        /// Nombre de la base de datos
        /// </summary>
        public string _DataBase { get { return _cDataBase; } set { _cDataBase = value; } }
        /// <summary>
        /// Referencia al objeto mante cabecera
        /// </summary>
        public brinoria.interficies.IMante _Mante
        {
            get { return _oMante; }
            set { _oMante = value; }
        }
        /// <summary>
        /// Referencia al objeto FormMante
        /// </summary>
        public brinoria.formul.FormBase _FormMante
        {
            get { return _oFormMante; }
            set { _oFormMante = value; }
        }
        #endregion
        #region membres privats
        private brinoria.formul.FormBase _oFormMante;
        private bool _lIsNew;
        #endregion
        #region Funciones Membres
        /// <summary>
        /// Funcion para Clonar.
        /// </summary>
        /// <returns>
        /// True si se ha realizado satisfactoriamente.
        /// </returns>
        public bool _Clonar()
        {
            return true;
        }

        /// <summary>
        /// Funcin Borrar (elimina los datos propios del addon)
        /// </summary>
        public virtual bool _Delete()
        {
            return true;
        }
        public virtual void _Cancel()
        {

        }

        /// <summary>
        /// Funcion de control de errores genricos
        /// </summary>
        public virtual void _Error(IEWException toException)
        {
            return;
        }

        /// <summary>
        /// Mensaje de error
        /// </summary>
        public string _Error_Message { get { return _cError_Message; } set { _cError_Message = value; } }

        public bool _IsNew { get { return _lIsNew; } set { _lIsNew = value; } }
        /// <summary>
        /// Inicializa la extensión
        /// </summary>
        public virtual bool _Init()
        {
            return true;
        }
        /// <summary>
        /// Funcion para cargar datos de la extensión
        /// </summary>
        /// <returns>True si se ha realizado satisfactoriamente.</returns>
        public virtual bool _Load()
        {
            return true;
        }
        /// <summary>
        ///llama a la funcion load y rellena los datos de pantalla.
        /// </summary>
        public virtual bool _Refresh()
        {
            return true;
        }
        //prepara la extensin para crear un nuevo registro
        public virtual bool _New(string tcCodigo="")
        {
            return true;
        }
        /// <summary>
        /// Funcion para guardar los datos de la extensión
        /// </summary>

        public virtual bool _Save()
        {
            return true;
        }
        /// <summary>
        /// Funcin para bloquear controles a nivel de toda la pantalla
        /// </summary>
        /// <param name="tlReadOnly">Si(true) o No(false) marca el control como slo lectura</param>
        public virtual void _Bloquear_Controles(bool tlReadOnly)
        {
            return;
        }
        /// <summary>
        /// Indica si existe el registro; con el mantenimiento en estado nuevo carga los datos si aún no consta que exista.
        /// </summary>
        /// <returns>True si el registro existe , False si no existe.</returns>
        public virtual bool RowExist()
        {
            // With the maintenance screen in New state and no record found yet, _Load is run so a
            // derived class can set rowexist before the answer is given. _Mante must be an ewMante
            // or the cast throws.
            if (!rowexist && ((ewMante)_Mante)._Estado== ewMante._EstadosMantenimiento.EntrandoNuevo) _Load();
            return rowexist;
        }
        /// <summary>
        /// Funcion que retorna indica si es documento de solo lectura. Se implementa en algunos mantenimientos
        /// </summary>
        public virtual bool _Validar_Solo_Lectura()
        {
            return false;
        }

        public virtual bool _TraspasarSiguienteEjercicio(string tcEjerActual, string tcEjerSig, bool tbIsNew)
        {
            // to override
            return false;
        }

        /// <summary>
        /// Builds " Where field = value And ..." from _Clave (comma-separated field names) and
        /// _Mante._Codigo (values separated by '|'), taken in matching order. For example _Clave
        /// "empresa,codigo" with _Codigo "01|A1" gives " Where empresa = '01' And codigo = 'A1'" as
        /// quoted by DB.SQLString. It also copies each key value into a property named "_" plus the
        /// field name, if one exists.
        /// </summary>
        public virtual string GetWhereClause()
        {
            string lcWhere = "";
            string lcSeparador = "";
            
                object[] laValoresClaveCab, laValores = _Mante._Codigo.Split('|');
                laValoresClaveCab = laValores;
                // Split always returns at least one element, so this check never skips the loop.
                // Field names are not trimmed, so _Clave must have no spaces after commas, and
                // _Codigo needs at least as many parts as _Clave has fields or indexing throws.
                if (laValoresClaveCab.Length != 0)
                {
                    string[] laCamposClave = _Clave.Split(',');
                    for (int n = 0; n < laCamposClave.Length; n++)
                    {
                        lcWhere = lcWhere + lcSeparador + laCamposClave[n] + " = " + DB.SQLString(laValoresClaveCab[n], 0, ' ', false);
                        lcSeparador = " And ";
                        PropertyInfo propertyInfo = this.GetType().GetProperty("_" + laCamposClave[n]);
                        if (propertyInfo != null)
                        {
                            string lcTypeCode = propertyInfo.PropertyType.Name;
                        object lxValue;
                        // The key text is converted to the property's CLR type by type name;
                        // unknown types get the raw string. Values that fail to convert throw.
                        switch (lcTypeCode)
                        {
                            case "Char":
                                lxValue = Convert.ToChar(laValoresClaveCab[n]);
                                break;
                            case "String":
                                lxValue = laValoresClaveCab[n];
                                break;
                            case "Decimal":
                                lxValue = Convert.ToDecimal(laValoresClaveCab[n]);
                                break;
                            case "Int":
                            case "Int32":
                                lxValue = Convert.ToInt32(laValoresClaveCab[n]);
                                break;
                            case "Int16":
                                lxValue = Convert.ToInt16(laValoresClaveCab[n]);
                                break;
                            case "Int64":
                                lxValue = Convert.ToInt64(laValoresClaveCab[n]);
                                break;
                            case "Single":
                                lxValue = Convert.ToSingle(laValoresClaveCab[n]);
                                break;
                            case "Double":
                                lxValue = Convert.ToDouble(laValoresClaveCab[n]);
                                break;
                            case "DateTime":
                                lxValue = Convert.ToDateTime(laValoresClaveCab[n]);
                                break;
                            case "Boolean":
                                lxValue = Convert.ToBoolean(laValoresClaveCab[n]);
                                break;
                            case "Byte":
                                lxValue = Convert.ToByte(laValoresClaveCab[n]);
                                break;
                            case "SByte":
                                lxValue = Convert.ToSByte(laValoresClaveCab[n]);
                                break;
                            default:
                                lxValue = laValoresClaveCab[n];
                                break;
                        }
                        propertyInfo.SetValue(this, lxValue, null);
                        }
                    }
                }

            if (!string.IsNullOrWhiteSpace(lcWhere))
                lcWhere = " Where " + lcWhere;
            return lcWhere;
        }
        #endregion

        //*** Funciones para Plugin de Duplicar Matrculas
        public virtual bool _Duplicar(IDuplicador duplicador)
        {
            return true;
        }
        public virtual bool _DuplicarEnGrupos(IDuplicador duplicador)
        {
            return true;
        }

        /// <summary>
        /// Retorna un diccionario de propiedades->valor de la extensin, utilitzat principalment per passarho al mtode que executa una funcion definida per codi del pluggin
        /// </summary>
        /// <returns>Dictionary with all the properties of this object, and any linked addon</returns>
        public Dictionary<string, object> _GetPropiedades()
        {
            List<string> goPropiedads = new List<string>();
            return FUNCTIONS._GetPropiedades(this, goPropiedads, _Mante);
        }
    }

    /// <summary>
    /// Classe referent al Document Ventes 
    /// </summary>
    public class ExtensionDocumentoBase : _ExtensionMante, IExtensionDocumentoBase
    {
        private object document = null;

        public object _Documento { get { return document != null ? document : null; } set { document = value; } }

        public virtual bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            return true;
        }

        public void _Show()
        {
            return;
        }
        public void _ShowDialog()
        {
            return;
        }
    }

    /// <summary>
    /// Clase que sirve para definir métodos extensores de la entidad Asientos
    /// </summary>
    public class _ExtensionAsientos : IExtensionAsientos
    {
        private brinoria.interficies.IAsientos _oAsiento;
        private brinoria.interficies.TipoExecute _leBeforeAfter;

        /// <summary>
        /// Indica si se ejecuta antes o después de los actos de usuario
        /// </summary>
        public TipoExecute _eBeforeAfter
        {
            get { return _leBeforeAfter; }
            set { _leBeforeAfter = value; }
        }
        /// <summary>
        /// Objeto de tipo Asiento relacionado con este addon
        /// </summary>
        public brinoria.interficies.IAsientos _Documento
        {
            get { return _oAsiento; }
            set {
                _oAsiento = value;
                _Documento_Asignado();
            }
        }
        public virtual bool _Delete()
        {
            return true;
        }
        public virtual bool _DescargarDatos()
        {
            return true;
        }
        public virtual System.Collections.Generic.List<string> GetTiposExcluidos()
        {
            return new System.Collections.Generic.List<string>();
        }
        public virtual bool _Load()
        {
            return true;
        }
        public virtual bool _New()
        {
            return true;
        }
        public virtual bool _Save()
        {
            return true;
        }
        /// <summary>
        /// Funcin que retorna indica si es documento de solo lectura. Se implementa en algunos asientos concretos
        /// </summary>
        public virtual bool _Validar_Solo_Lectura()
        {
            return false;
        }
        /// <summary>
        /// Función que retorna indica si es asiento de solo lectura pero modificable. Se implementa en algunos asientos concretos
        /// </summary>
        public virtual bool _Asiento_SoloLectura_Modificable()
        {
            return false;
        }
        /// <summary>
        /// Hook despues de instanciar el documento
        /// </summary>
        public virtual void _Documento_Asignado()
        {
            ((Asientos)_oAsiento)._EventCamposLinChange += _EventCamposLinChange;
            return;
        }

        /// <summary>
        /// Override to react to a change in a journal line field; a non-empty tcErrorMessage is
        /// passed back to the event's caller.
        /// </summary>
        public virtual void _CamposLinChange(CamposAsientosLinea teCamposAsientos, IAsientosLinea toLinea, ewCampo toewCampo, out string tcErrorMessage)
        {
            // This function is to override
            tcErrorMessage = string.Empty;
        }

        private void _EventCamposLinChange(CamposAsientosLinea teCamposAsientos, IAsientosLinea toLinea, ewCampo toewCampo, out string tcErrorMessage)
        {
            _CamposLinChange(teCamposAsientos, toLinea, toewCampo, out tcErrorMessage);
        }
    }

    /// <summary>
    /// Base for add-ons that join in undoing a year-end closing; the default hooks do nothing and
    /// succeed.
    /// </summary>
    public class _ExtensionDeshacerCierre : IExtensionDeshacerCierre
    {
        private brinoria.interficies.TipoExecute _leBeforeAfter;
        private IAsientoCierreDeshacer _oDocumento;
        public TipoExecute _eBeforeAfter
        {
            get { return _leBeforeAfter; }
            set { _leBeforeAfter = value; }
        }
        public IAsientoCierreDeshacer _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
            }
        }
        public virtual bool _Delete()
        {
            return true;
        }
        public virtual bool _Load()
        {
            return true;
        }
    }

    /// <summary>
    /// Base for cash-basis tax add-ons; the default hooks for save, delete and credit-note history
    /// do nothing and _SaveAbonosHistorico reports success.
    /// </summary>
    public class _ExtensionCriterioCaja : IExtensionCriterioCaja
    {
        private brinoria.interficies.ICriterioCaja _oCriterioCaja;
        private brinoria.interficies.TipoExecute _leBeforeAfter;

        public _ExtensionCriterioCaja()
        {

        }
        public TipoExecute _eBeforeAfter
        {
            get { return _leBeforeAfter; }
            set { _leBeforeAfter = value; }
        }

        public ICriterioCaja _Documento
        {
            get { return _oCriterioCaja; }
            set { _oCriterioCaja = value; }
        }

        public virtual void _Save(IPrevisionRECC toPrevisionRECC, bool tlParcial = false)
        {
            return;
        }

        public virtual void _Delete(IAsientosLinea toIAsientosLinea)
        {
            return;
        }
        public virtual void _Delete(IPrevisionRECC toPrevisionRECC, string tcAsiDelete = "")
        {
            return;
        }

        public virtual bool _SaveAbonosHistorico(IPrevisionRECC toPrevisionRECC, DataRow tdrIVACJ, ref DateTime? tdFechaFra)
        {
            return true;
        }
    }
}
