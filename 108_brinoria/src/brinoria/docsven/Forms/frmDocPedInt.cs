using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;

using brinoria.@global;
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using brinoria.formul.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven.Forms
{
    /// <summary>
    /// Builds on FormBase, whose _MessageBox, _Pantalla and _oErrorProvider members are used
    /// throughout; the form holds one DocPedInt at a time, and the _oDocPedInt field is assigned
    /// only through the _DocPedInt property.
    /// </summary>
    public class frmDocPedInt : FormBase
    {
        #region " Declaracion de tipos "
        /// <summary>
        /// Screen states read by Refresca_Pantalla: NoHiHaDocument leaves the number box as the
        /// entry point, disables everything tied to a document and clears the header warehouses,
        /// while the other three states are treated alike there and make header and grid usable
        /// unless the document is locked.
        /// </summary>
        private enum DocumentEstats
        {
            NoHiHaDocument,
            HiHaDocument,
            EntrantNou,
            DocumentBloquejat
        }
        /// <summary>
        /// Column names for the lines grid; each member's ToString is used both as the column Name
        /// when created and as the key for later lookups. Articulo, Definicion, Unidades, Recibidas
        /// and Confirm are always added; Talla and Color need _lColor, Peso needs _lPeso, Cajas
        /// needs _lCajas outside Torbetro, and Agrupacion, NumAgrup and UnidAgrup need _lCajas in
        /// Torbetro, so lookups of those are guarded by the same flags.
        /// </summary>
        private enum NomColumnes
        {
            Articulo,
            Definicion,
            Talla,
            Color,
            Cajas,
            Peso,
            Unidades,
            Recibidas,
            Albaran,
            Confirm,
            Agrupacion,
            NumAgrup,
            UnidAgrup
        }
        #endregion

        #region " Variables privadas "
        /// <summary>
        /// Current screen state; set on load, navigation and number entry, and read by
        /// Refresca_Pantalla, the column-change handler and grid entry.
        /// </summary>
        private DocumentEstats _Estat;
        /// <summary>
        /// True when a non-supervisor user lacks the option checked in the constructor; it locks
        /// the Confirmadas column and blocks Confirmar solicitud. It stays false for SUPERVISOR.
        /// </summary>
        private bool _bNoPermitirModificarConfirmadas;
        /// <summary>
        /// Document being edited; since only the _DocPedInt setter assigns it, the grid data source
        /// and header bindings always follow that assignment.
        /// </summary>
        private DocPedInt _oDocPedInt;
        #endregion

        #region " Propiedades "
        /// <summary>
        /// Assigning a document rebinds the grid to its line list and the header controls to its
        /// properties, points the navigation bar at the request header table for the current
        /// company and updates the observations icon. Refresca_Pantalla is not called here, so
        /// callers set _Estat and refresh afterwards.
        /// </summary>
        public DocPedInt _DocPedInt
        {
            get
            {
                return _oDocPedInt;
            }
            set
            {
                _oDocPedInt = value;
                // Grid rows map one to one onto _DocPedIntLineas, which is why the handlers below
                // index the line list with the grid row index.
                mantegridLinies._Grid.DataSource = _oDocPedInt._DocPedIntLineas;
                Enllaçar_Controls();

                // Navigation walks PEDINT_C records in the COMUNES database keyed by NUMERO and
                // limited to the current company; btNavegacion1__Click_After later reads the
                // NUMERO entry of the returned dictionary.
                _oDocPedInt._Navegacion._Clave = "NUMERO";
                _oDocPedInt._Navegacion._Condicion = "EMPRESA=\'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + "\'";
                _oDocPedInt._Navegacion._DataBase = "COMUNES";
                _oDocPedInt._Navegacion._Tabla = "PEDINT_C";
                btNavegacion._Navegacion = _oDocPedInt._Navegacion;

                // In Torbetro, document errors are shown through this form's message box.
                if (this._lTorbetro)
                {
                    //En caso de que se vaya a utilizar en Torbetro, para evitar que se puedan introducir
                    //letras en la pantalla de navegación
                    this._oDocPedInt._Error_Message_After += new ewEntidad._Error_Message_After_Handler(_Error_Message_After);
                }
                // Needed here because a newly assigned document may already carry observations,
                // and the icon would otherwise keep the previous document's look.
                Refresca_Observaciones();
            }
        }
        #endregion

        #region " Variables privadas"
        /// <summary>
        /// Lookup and maintenance buttons that are never placed on the form; they are only attached
        /// to grid columns as the F4 browse and F5 maintenance actions.
        /// </summary>
        private brinoria.botones.btBrowArticulo _btBrowArticulo = new brinoria.botones.btBrowArticulo();
        private brinoria.botones.btBrowser _btBrowTalla = new brinoria.botones.btBrowser();
        private brinoria.botones.btBrowser _btBrowColor = new brinoria.botones.btBrowser();
        private brinoria.botones.btManteArticulos _btManteArticulo = new brinoria.botones.btManteArticulos();
        private brinoria.botones.btMante _btManteTalla = new brinoria.botones.btMante();
        private brinoria.botones.btMante _btManteColor = new brinoria.botones.btMante();
        private brinoria.botones.btBrowser _btBrowAgrupacion = new brinoria.botones.btBrowser();
        private brinoria.botones.btMante _btManteAgrupacion = new brinoria.botones.btMante();
        /// <summary>
        /// Feature flags for the optional grid columns; they default to true and are replaced by
        /// the global settings unless the process is Visual Studio itself.
        /// </summary>
        private bool _lColor = true;
        private bool _lCajas = true;
        private bool _lPeso = true;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Company code read in the constructor; it stays empty when running inside Visual Studio
        /// and limits the delegation lookup.
        /// </summary>
        private string _cEmpresa = "";
        /// <summary>
        /// User name compared with SUPERVISOR in the confirmation permission checks.
        /// </summary>
        string _cUsuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();

        /// <summary>
        /// Torbetro mode replaces the boxes column with grouping columns, shows state, delegation
        /// and the transfer check, and locks documents whose state is above 1.
        /// </summary>
        bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro", false));
        /// <summary>
        /// Read from wl_TipoOffline; when false the transfer-document button is hidden and the
        /// Confirmadas column is not shown.
        /// </summary>
        bool _lCentral = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TipoOffline"));

        /// <summary>
        /// Controls created by InitializeComponent; the grid, the two warehouse boxes and the
        /// number box carry most of the behaviour wired in the constructor.
        /// </summary>
        ewlabel ewlabelNumero;
        ewlabel ewlabelFecha;
        ewlabel ewlabelReferencia;
        ewtextbox ewtextboxNumero;
        ewdate ewdateFecha;
        ewtextbox ewtextboxReferencia;
        ewlabel ewlabelAlmIni;
        ewlabel ewlabelAlmDest;
        ewlabel ewlabel1;
        ewlabel ewlabelEstado;
        Mantegrid mantegridLinies;
        btBrowArticulo btBrowArticulo;
        btManteArticulos btManteArticulos;
        ewbuttonCaptura ewbuttonCaptura;
        ewbuttonAlbRegu ewbuttonAlbRegu;
        txtAlmacen txtAlmacen1;
        txtAlmacen txtAlmacen2;
        ToolTip toolTips;
        ewlabel ewlabel3;
        txtDelegaciones txtDelegaciones1;

        private btDocPedIntAnadir btDocPedIntAnadir;
        private ewSelloEnUso ewSelloEnUso1;
        private ewpanel ewPanelTop;
        public ewFlowLayoutPanel ewFlowLayoutPanelTop;
        public ewbutton btDocPedIntNuevo;
        public ewbutton btDocPedIntBorrar;
        public brinoria.botones.Clases.btImprimir btDocPedIntImprimir1;
        public ewbutton btDocPedIntObserva;
        public btSalir btSalir;
        public brinoria.botones.UserControls.btNavegacion btNavegacion;
        private ewPanelBorder ewPanelBorderCabecera;
        private ewpanel ewpanel1;
        private ewPanelBorder ewPanelBorderDetalle;
        private ewpanel ewpanel3;
        private ewcheckbox ewChTraspasar;
        private ewbutton ewbtOpciones;
        #endregion

        #region " Constructor de la clase "

        // Constructor de la classe
        public frmDocPedInt()
        {
            // Controls must exist before the rest of the constructor, which changes their
            // visibility and adds the grid columns.
            this.InitializeComponent();
            // In the designer only the layout is needed, so the runtime setup below is skipped.
            if (this.DesignMode)
            {
                return;
            }

            // Assigna nom de pantalla , per poder guardar el tamany et.
            this._Pantalla = "FRMDOCPEDINT";

            // Carrega les imatges per als botons.
            this.btSalir.Image = brinoria.images.Properties.Resources.exit;

            //Mostramos la marca de Baja suscripción en caso de que el cliente Esté en esa situación
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && EW_GLOBAL._ModuloActivo("TPV") && LICENCIAS._BajaSuscripcion("TPV"))
            {
                // The check keeps the suffix from being appended twice when the title already
                // carries it.
                if (!this.Text.Contains("Baja suscripción"))
                {
                    this.Text = this.Text + " (Baja suscripción)";
                }
            }

            //Gestión no visible szi no estamos en central
            if (!_lCentral)
            {
                ewbuttonAlbRegu.Visible = false;
            }


            // Detects running inside the Visual Studio process; the global flags and field lengths
            // are then not read and the defaults below stay in use.
            bool visualStudioMustBeOpen = Process.GetCurrentProcess().ProcessName == "devenv";

            //Diferencia mostrar datos de torbetro / cloud
            if (_lTorbetro)
            {
                // Torbetro limits the number box to digits and the source warehouse lookup to
                // warehouses whose CENTRALERP field is 1.
                ewtextboxNumero._SoloNumeros = true;
                this.txtAlmacen1._Browser_Condicion = "CENTRALERP = 1";
                ewlabel1.Visible = true;
                ewlabelEstado.Visible = true;
                ewChTraspasar.Visible = true;
            }
            else
            {
                txtDelegaciones1.Visible = false;
                ewlabel3.Visible = false;

                // In non-Torbetro mode the state label is moved to the delegation row, which is
                // hidden.
                ewlabel1.Top = ewlabel3.Top;
                ewlabelEstado.Top = txtDelegaciones1.Top;
                ewlabel1.Visible = false;
                ewlabelEstado.Visible = false;
                ewChTraspasar.Visible = false;

            }


            // Turns off the _Control_Valor_Vacio setting made in the designer for both warehouse
            // boxes; the form itself stops line entry while either code is blank.
            txtAlmacen1._Control_Valor_Vacio = false;
            txtAlmacen2._Control_Valor_Vacio = false;

            //Inicialización de mascaras para grids
            ewMascara _Mascara = new ewMascara("999,999.99");
            ewMascara _MascaraPeso = new ewMascara("999,999.99");
            ewMascara _MascaraCajas = new ewMascara("999,999");
            // Units and weight masks are overwritten from the global mask dictionary, while the
            // boxes mask keeps its whole-number pattern; the masks later set format, decimals and
            // range of the numeric columns through NumeriUpDownColProperties.
            _Mascara._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
            _MascaraPeso._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));


            // SUPERVISOR is never restricted; any other user is restricted unless their user
            // record grants the special option checked here.
            if (_cUsuario != "SUPERVISOR")
            {
                Usuario _Usuario = new Usuario(_cUsuario);
                _bNoPermitirModificarConfirmadas = !Convert.ToBoolean(_Usuario._Opcesp("0086"));
            }

            // Default field lengths, used as they are inside Visual Studio and otherwise replaced
            // by the configured lengths.
            int _nLongitudMaximaColor = 4;
            int _nLongitudMaximaTalla = 2;
            int _nLongitudMaximaArticulo = 13;
            int _nLongitudMaximaNombreArticulo = 50;
            int _nLongitudMaximaBarras = 13;

            if (!visualStudioMustBeOpen)
            {
                _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
                _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
                _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
                _nLongitudMaximaColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
                _nLongitudMaximaTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
                _nLongitudMaximaArticulo = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
                _nLongitudMaximaBarras = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_barras));
                _nLongitudMaximaNombreArticulo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);

            }

            // Width in pixels of one character of the grid font, used as the unit for column
            // widths; at 7 px, for example, the numeric columns are 8 x 7 = 56 px and a
            // 13-character article column is 91 px.
            int widthChar = Convert.ToInt16(this.CreateGraphics().MeasureString("A", this.mantegridLinies._Grid.Font).Width);
            int wdthNumeros = 8 * widthChar;

            // Columns are added by hand below, each bound through DataPropertyName to a property
            // of the line objects.
            mantegridLinies._Grid.AutoGenerateColumns = false;
            #region Afegim les NOVES columnes
            // Columna ARTICULO
            using (ewDataGridViewTextBoxColumn _ColArt = new ewDataGridViewTextBoxColumn())
            {
                _ColArt.Name = NomColumnes.Articulo.ToString();
                _ColArt.HeaderText = "Artículo";
                _ColArt.ValueType = typeof(string);
                // The cell accepts an article code or a barcode, so its limit is the longer of the
                // two lengths; lengths 10 and 13 give 13.
                _ColArt.MaxInputLength = Math.Max(_nLongitudMaximaArticulo, _nLongitudMaximaBarras);
                _ColArt.Width = _nLongitudMaximaArticulo * widthChar;
                _ColArt.DataPropertyName = "_Articulo";

                this.mantegridLinies._Grid.Columns.Add(_ColArt);
                // F4 on the article cell opens the article browser and F5 the article maintenance.
                this.mantegridLinies._TeclaF4(NomColumnes.Articulo.ToString(), this._btBrowArticulo);
                this.mantegridLinies._TeclaF5(NomColumnes.Articulo.ToString(), this._btManteArticulo);
            }
            // Columna ARTICULO_NOMBRE
            using (ewDataGridViewTextBoxColumn _ColConcepte = new ewDataGridViewTextBoxColumn())
            {
                _ColConcepte.Name = NomColumnes.Definicion.ToString();
                _ColConcepte.ValueType = typeof(string);
                _ColConcepte.HeaderText = "Definición";
                _ColConcepte.MaxInputLength = _nLongitudMaximaNombreArticulo;
                _ColConcepte.Width = 100;
                _ColConcepte.DataPropertyName = "_Articulo_nombre";
                _ColConcepte._NoParar = true;

                this.mantegridLinies._Grid.Columns.Add(_ColConcepte);
            }

            if (_lColor)
            {
                // Columna TALLA
                using (ewDataGridViewTextBoxColumn _ColColor = new ewDataGridViewTextBoxColumn())
                {
                    _ColColor.Name = NomColumnes.Talla.ToString();
                    _ColColor.ValueType = typeof(string);
                    _ColColor.HeaderText = "Talla";
                    _ColColor.MaxInputLength = _nLongitudMaximaTalla;
                    _ColColor.Width = 80;
                    _ColColor.DataPropertyName = "_Talla";

                    this.mantegridLinies._Grid.Columns.Add(_ColColor);
                }
                // Size and colour lookups show a table supplied per line: this empty table is
                // replaced in the _Click_Before handlers with the current article's own sizes or
                // colours.
                this._btBrowTalla._Campo_Predet = "CODIGO";
                this._btBrowTalla._Campos = "CODIGO,NOMBRE";
                this._btBrowTalla._Clave = "CODIGO";
                this._btBrowTalla._Condicion = "";
                this._btBrowTalla._DataBase = "COMUNES";
                this._btBrowTalla._Tabla = "TALLAS";
                this._btBrowTalla._Titulo = "Listado de tallas";
                this._btBrowTalla._Titulos_Campos = "Código, Nombre";
                this._btBrowTalla._DatatablePersonalizado = new DataTable();
                this._btBrowTalla._Click_Before += new btBrowser._Click_Before_Handler(_btBrowTalla__Click_Before);
                this.mantegridLinies._TeclaF4(NomColumnes.Talla.ToString(), this._btBrowTalla);
                this._btManteTalla._Form = "TALLAS";
                this.mantegridLinies._TeclaF5(NomColumnes.Talla.ToString(), this._btManteTalla);
                // Columna COLOR
                using (ewDataGridViewTextBoxColumn _ColTalla = new ewDataGridViewTextBoxColumn())
                {
                    _ColTalla.Name = NomColumnes.Color.ToString();
                    _ColTalla.ValueType = typeof(string);
                    _ColTalla.HeaderText = "Color";
                    _ColTalla.MaxInputLength = _nLongitudMaximaColor;
                    _ColTalla.Width = 80;
                    _ColTalla.DataPropertyName = "_Color";

                    this.mantegridLinies._Grid.Columns.Add(_ColTalla);
                }
                // Same set-up as sizes, for the COLORES table, with F5 opening the COLORES
                // maintenance form.
                this._btBrowColor._Campo_Predet = "CODIGO";
                this._btBrowColor._Campos = "CODIGO,NOMBRE";
                this._btBrowColor._Clave = "CODIGO";
                this._btBrowColor._Condicion = "";
                this._btBrowColor._DataBase = "COMUNES";
                this._btBrowColor._Tabla = "COLORES";
                this._btBrowColor._Titulo = "Listado de colores";
                this._btBrowColor._Titulos_Campos = "Código, Nombre";
                this._btBrowColor._DatatablePersonalizado = new System.Data.DataTable();
                this._btBrowColor._Click_Before += new btBrowser._Click_Before_Handler(_btBrowColor__Click_Before);
                this.mantegridLinies._TeclaF4(NomColumnes.Color.ToString(), this._btBrowColor);
                this._btManteColor._Form = "COLORES";
                this.mantegridLinies._TeclaF5(NomColumnes.Color.ToString(), this._btManteColor);
            }

            // Outside Torbetro boxes are entered as a number; in Torbetro boxes become a grouping code, a
            // grouping count and read-only units per grouping.
            if (_lCajas)
            {
                // Outside Torbetro a single numeric boxes column, editable only for articles with
                // a positive units-per-box value as set in ConfiguraColumnes.
                if (!_lTorbetro)
                {
                    // Columna NUM. CAJAS
                    using (DataGridViewNumericUpDownColumn _ColCajas = new DataGridViewNumericUpDownColumn())
                    {
                        _ColCajas.Name = NomColumnes.Cajas.ToString();
                        _ColCajas.HeaderText = "Cajas";
                        _ColCajas.Width = wdthNumeros;
                        _ColCajas.DataPropertyName = "_Cajas";
                        this.mantegridLinies._Grid.Columns.Add(_ColCajas);
                        NumeriUpDownColProperties(_ColCajas, _MascaraCajas);
                    }
                }
                else
                {
                    //Agrupación
                    using (ewDataGridViewTextBoxColumn _Column = new ewDataGridViewTextBoxColumn())
                    {
                        _Column.Name = NomColumnes.Agrupacion.ToString();
                        _Column.ValueType = typeof(string);
                        _Column.HeaderText = "Agrupación";
                        _Column.DataPropertyName = "_Agrupacion";
                        _Column.MaxInputLength = 10;
                        _Column.Width = 10 * widthChar;
                        _Column._NoParar = false;
                        this.mantegridLinies._Grid.Columns.Add(_Column);

                        // The browse condition set here covers only the company;
                        // _btBrowAgrupacion__Click_Before narrows it to the current article before
                        // each opening.
                        _btBrowAgrupacion._Campo_Predet = "CODIGO";
                        _btBrowAgrupacion._Campos = "CODIGO,NOMBRE,UNIDADES,PVP,EAN";
                        _btBrowAgrupacion._Clave = "CODIGO";
                        _btBrowAgrupacion._Condicion = "EMPRESA = \'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + "\'";
                        _btBrowAgrupacion._DataBase = "TPV";
                        _btBrowAgrupacion._Tabla = "AGRUPERP";
                        _btBrowAgrupacion._Titulo = "Listado de agrupaciones";
                        _btBrowAgrupacion._Titulos_Campos = "Código, Nombre, Unid. Agrup., P.V.P. Uni., EAN";

                        this.mantegridLinies._TeclaF4(NomColumnes.Agrupacion.ToString(), this._btBrowAgrupacion);
                        this._btBrowAgrupacion._Click_Before += new btBrowser._Click_Before_Handler(_btBrowAgrupacion__Click_Before);

                        // F5 opens the AGRUPERP maintenance with the composite key built in
                        // _btManteAgrupacion__Click_Before.
                        _btManteAgrupacion._NombreManteNet = "AGRUPERP";
                        this.mantegridLinies._TeclaF5(NomColumnes.Agrupacion.ToString(), this._btManteAgrupacion);
                        this._btManteAgrupacion._Click_Before += new btMante._Click_Before_Handler(_btManteAgrupacion__Click_Before);

                    }

                    //Núm. Agrupacion
                    using (DataGridViewNumericUpDownColumn _Column = new DataGridViewNumericUpDownColumn())
                    {
                        // Number of groupings ordered, using the whole-number boxes mask.
                        _Column.Name = NomColumnes.NumAgrup.ToString();
                        _Column.HeaderText = "Nº Agrup.";
                        _Column.Width = wdthNumeros;
                        _Column.DataPropertyName = "_NumAgrup";
                        this.mantegridLinies._Grid.Columns.Add(_Column);
                        NumeriUpDownColProperties(_Column, _MascaraCajas);
                    }

                    //Unid. Agrup.
                    using (DataGridViewNumericUpDownColumn _Column = new DataGridViewNumericUpDownColumn())
                    {
                        // Units per grouping is display-only; it is locked here and again in
                        // Refresca_Pantalla and on each column change.
                        _Column.Name = NomColumnes.UnidAgrup.ToString();
                        _Column.HeaderText = "Unid Agrup.";
                        _Column.Width = wdthNumeros;
                        _Column.DataPropertyName = "_UnidAgrup";
                        _Column.ReadOnly = true;
                        _Column._NoParar = true;
                        this.mantegridLinies._Grid.Columns.Add(_Column);
                        NumeriUpDownColProperties(_Column, _Mascara);
                    }
                }
            }

            // Weight column, editable only for articles whose peso field is filled.
            if (_lPeso)
            {
                // Columna PESO
                using (DataGridViewNumericUpDownColumn _ColPeso = new DataGridViewNumericUpDownColumn())
                {
                    _ColPeso.Name = NomColumnes.Peso.ToString();
                    _ColPeso.HeaderText = "Peso";
                    _ColPeso.Width = wdthNumeros;
                    _ColPeso.DataPropertyName = "_Peso";
                    this.mantegridLinies._Grid.Columns.Add(_ColPeso);
                    NumeriUpDownColProperties(_ColPeso, _MascaraPeso);
                }
            }

            // Columna UNIDADES
            using (DataGridViewNumericUpDownColumn _ColImport = new DataGridViewNumericUpDownColumn())
            {
                // Units ordered; the edit lock of this column is recomputed for the current row by
                // ConfiguraColumnes and mantegridLinies__ColChange.
                _ColImport.Name = NomColumnes.Unidades.ToString();
                _ColImport.HeaderText = "Unidades";
                _ColImport.Width = wdthNumeros;
                _ColImport.DataPropertyName = "_Unidades";
                this.mantegridLinies._Grid.Columns.Add(_ColImport);
                NumeriUpDownColProperties(_ColImport, _Mascara);
            }


            using (DataGridViewNumericUpDownColumn _ColRecibidas = new DataGridViewNumericUpDownColumn())
            {
                // Received units are display-only and drive the red marking in Pintar_Lineas and
                // the grouping lock in _Grid_CellBeginEdit.
                _ColRecibidas.Name = NomColumnes.Recibidas.ToString();
                _ColRecibidas.HeaderText = "Recibidas";
                _ColRecibidas.Width = wdthNumeros;
                _ColRecibidas.ReadOnly = true;
                _ColRecibidas.DataPropertyName = "_Unidades_Recibidas";
                NumeriUpDownColProperties(_ColRecibidas, _Mascara);
                this.mantegridLinies._Grid.Columns.Add(_ColRecibidas);
            }


            using (DataGridViewNumericUpDownColumn _ColConfirmadas = new DataGridViewNumericUpDownColumn())
            {
                // Confirmed units, editable only for users without the confirmation restriction.
                _ColConfirmadas.Name = NomColumnes.Confirm.ToString();
                _ColConfirmadas.HeaderText = "Confirmadas";
                _ColConfirmadas.Width = wdthNumeros;
                _ColConfirmadas.ReadOnly = this._bNoPermitirModificarConfirmadas;
                _ColConfirmadas.DataPropertyName = "_Unidades_Confirmadas";
                // The confirmed column is shown only at the central site and never in Torbetro.
                _ColConfirmadas.Visible = (!_lTorbetro) && _lCentral;
                NumeriUpDownColProperties(_ColConfirmadas, _Mascara);
                this.mantegridLinies._Grid.Columns.Add(_ColConfirmadas);
            }
            #endregion Afegim les NOVES columnes

            // Asignem els events als controls
            foreach (DataGridViewColumn _Columna in this.mantegridLinies._Grid.Columns)
            {
                // Rows must stay in the order of _DocPedIntLineas because handlers use the grid
                // row index as the list index, so sorting by header is turned off.
                _Columna.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Row add and delete go to the document, column and row changes reconfigure the
            // editable columns, and value changes repaint the affected row.
            this.mantegridLinies._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(this.mantegridLinies__DataSource_Row_New_Event);
            this.mantegridLinies._Row_New_Before += new Mantegrid._Row_New_Before_Handler(this.mantegridLinies__Row_New_Before);
            this.mantegridLinies._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(this.mantegridLinies__DataSource_Row_Delete_Event);
            this.mantegridLinies._ColChange += new Mantegrid._ColChange_Handler(this.mantegridLinies__ColChange);
            this.mantegridLinies._BeforeColChange += new Mantegrid._BeforeColChange_Handler(this.mantegridLinies__BeforeColChange);
            this.mantegridLinies._RowChange += new Mantegrid._RowChange_Handler(this.mantegridLinies__RowChange);
            this.mantegridLinies._Grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(_Grid_CellBeginEdit);
            this.mantegridLinies._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);

            // Article maintenance opens on the current row's article code, and printing saves the
            // document and prepares its report data first.
            this.btManteArticulos._Click_Before += new btMante._Click_Before_Handler(btManteArticulos1__Click_Before);
            this._btBrowAgrupacion._Click_Before += new btBrowser._Click_Before_Handler(_btBrowAgrupacion__Click_Before);
            this.btDocPedIntImprimir1._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(btImprimir1__Click_Before);

            // Carrega les imatges per als botons.
            this.btSalir.Image = brinoria.images.Properties.Resources.salir;
            this.btDocPedIntNuevo.Image = brinoria.images.Properties.Resources.doc_new;
            this.btDocPedIntBorrar.Image = brinoria.images.Properties.Resources.doc_delete;
            this.btDocPedIntImprimir1.Image = brinoria.images.Properties.Resources.doc_print;
            this.btDocPedIntObserva.Image = brinoria.images.Properties.Resources.doc_observa_1;

            this.ewbtOpciones.Image = brinoria.images.Properties.Resources.settings;

            // The form background follows the style setting of the panel control, given as an HTML
            // colour string.
            string cColor = FUNCIONESESTILOS._GetValueProperty("brinoria.objetos.UserControls.ewPanel", "_ColorFondo");
            this.BackColor = System.Drawing.ColorTranslator.FromHtml(cColor);

            // Columns stretch to the grid width, with the description kept at least 200 px wide.
            this.mantegridLinies._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.mantegridLinies._Grid.Columns[NomColumnes.Definicion.ToString()].MinimumWidth = 200;
        }

        /// <summary>
        /// In Torbetro, stops editing of the grouping cell when the row shows received units other
        /// than zero; a line with 6 received cannot switch grouping, one with 0 can.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (_lTorbetro && _lCajas)
            {
                if (e.ColumnIndex == mantegridLinies._Grid.Columns[NomColumnes.Agrupacion.ToString()].Index)
                {
                    // In Torbetro the grouping cannot change once any units of the line are received,
                    // because units follow from the grouping.
                    if (Convert.ToDecimal(mantegridLinies._Grid.Rows[e.RowIndex].Cells[NomColumnes.Recibidas.ToString()].Value) != 0)
                    {
                        _MessageBox("No se puede modificar la agrupación debido a que " + Environment.NewLine +
                            " existen unidades recepcionadas.",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Raised by the document after it inserts a line; when the inserted line number is
        /// positive every row is repainted. It is subscribed in the Shown handler only when the
        /// colour columns exist.
        /// </summary>
        private void _oDocPedInt__Evento_LineaTyC_Insertada(object sender)
        {
            if ((sender as DocPedIntLinea)._Linea > 0)
            {
                this.Pintar_Lineas(-1);
            }
        }
        /// <summary>
        /// Optional columns may be absent, so each presence is checked before its index is
        /// compared; a change in units, article, boxes, grouping, grouping count, colour or size
        /// repaints only that row.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            bool _lCambioArticulo = this.mantegridLinies._Grid.Columns.Contains(NomColumnes.Articulo.ToString());
            bool _lCambioCajas = this.mantegridLinies._Grid.Columns.Contains(NomColumnes.Cajas.ToString());
            bool _lCambioAgrupa = this.mantegridLinies._Grid.Columns.Contains(NomColumnes.Agrupacion.ToString());
            bool _lCambioNumAgrupa = this.mantegridLinies._Grid.Columns.Contains(NomColumnes.NumAgrup.ToString());
            bool _lCambioColor = this.mantegridLinies._Grid.Columns.Contains(NomColumnes.Color.ToString());
            bool _lCambioTalla = this.mantegridLinies._Grid.Columns.Contains(NomColumnes.Talla.ToString());

            if (e.ColumnIndex == this.mantegridLinies._Grid.Columns[NomColumnes.Unidades.ToString()].Index ||
                (_lCambioArticulo && e.ColumnIndex == this.mantegridLinies._Grid.Columns[NomColumnes.Articulo.ToString()].Index) ||
                (_lCambioCajas && e.ColumnIndex == this.mantegridLinies._Grid.Columns[NomColumnes.Cajas.ToString()].Index) ||
                (_lCambioAgrupa && e.ColumnIndex == this.mantegridLinies._Grid.Columns[NomColumnes.Agrupacion.ToString()].Index) ||
                (_lCambioNumAgrupa && e.ColumnIndex == this.mantegridLinies._Grid.Columns[NomColumnes.NumAgrup.ToString()].Index) ||
                (_lCambioColor && e.ColumnIndex == mantegridLinies._Grid.Columns[NomColumnes.Color.ToString()].Index) ||
                (_lCambioTalla && e.ColumnIndex == mantegridLinies._Grid.Columns[NomColumnes.Talla.ToString()].Index))
            {
                this.Pintar_Lineas(e.RowIndex);
            }
        }

        /// <summary>
        /// Opens grouping maintenance only when the current row has an article and that article has
        /// groupings; the key is company, article and grouping joined by |, so company 01, article
        /// A100 and grouping G6 give 01|A100|G6.
        /// </summary>
        private void _btManteAgrupacion__Click_Before(ref bool tlOk)
        {
            string _cArticulo = Convert.ToString(mantegridLinies._Grid.Rows[mantegridLinies._Grid.CurrentRow.Index].Cells[NomColumnes.Articulo.ToString()].Value);
            string _cAgrupa = Convert.ToString(mantegridLinies._Grid.Rows[mantegridLinies._Grid.CurrentRow.Index].Cells[NomColumnes.Agrupacion.ToString()].Value);

            if (string.IsNullOrWhiteSpace(_cArticulo))
            {
                tlOk = false;
                return;
            }

            if (!this._oDocPedInt._DocPedIntLineas[mantegridLinies._Grid.CurrentRow.Index]._oArticulo._TieneAgrupaciones)
            {
                tlOk = false;
                return;
            }

            this._btManteAgrupacion._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + "|" + _cArticulo + "|" + _cAgrupa;

        }


        /// <summary>
        /// Applies a mask to a numeric column: decimal values aligned right, the .NET format
        /// string, decimal places and minimum and maximum from the mask, a step of 1 and no
        /// thousands separator in the editor.
        /// </summary>
        private void NumeriUpDownColProperties(DataGridViewNumericUpDownColumn toCol, ewMascara toMascara)
        {
            toCol.ValueType = typeof(decimal);
            toCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            toCol.DefaultCellStyle.Format = toMascara._Mascara_Net;
            toCol.DecimalPlaces = toMascara._Num_Decimales;
            toCol.Maximum = toMascara._Rango_Max;
            toCol.Minimum = toMascara._Rango_Min;
            toCol.Increment = 1M;
            toCol.ThousandsSeparator = false;

        }

        /// <summary>
        /// Browses groupings only for a row with an article that has groupings, and restricts the
        /// list to that company and article; the article code passes through DB.SQLString before
        /// being appended to the condition.
        /// </summary>
        private void _btBrowAgrupacion__Click_Before(ref bool tlOk)
        {
            if (string.IsNullOrWhiteSpace(this.mantegridLinies._Grid.CurrentRow.Cells[NomColumnes.Articulo.ToString()].Value.ToString()))
            {
                tlOk = false;
                return;
            }

            if (!this._oDocPedInt._DocPedIntLineas[mantegridLinies._Grid.CurrentRow.Index]._oArticulo._TieneAgrupaciones)
            {
                tlOk = false;
                return;
            }

            this._btBrowAgrupacion._Condicion = "EMPRESA = \'" + Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + "\' And ARTICULO = " + DB.SQLString(this.mantegridLinies._Grid.CurrentRow.Cells[NomColumnes.Articulo.ToString()].Value.ToString());
        }

        #endregion

        #region " Metodos privats "
        /// <summary>
        /// Rebinds the header controls to the current document. Each control's bindings are cleared
        /// before adding, because the method runs on every document assignment and screen refresh,
        /// and WinForms rejects a second binding to the same property of one control. The fourth
        /// argument of each Add turns on formatting.
        /// </summary>
        private void Enllaçar_Controls()
        {

            this.ewdateFecha.DataBindings.Clear();
            this.ewdateFecha.DataBindings.Add("Value", this._oDocPedInt, "_Fecha", true);

            this.ewtextboxReferencia.DataBindings.Clear();
            this.ewtextboxReferencia.DataBindings.Add("Text", this._oDocPedInt, "_Referencia", true);

            this.txtAlmacen1.DataBindings.Clear();
            this.txtAlmacen1.DataBindings.Add("_Codigo", this._oDocPedInt, "_AlmaIni", true);

            this.txtAlmacen2.DataBindings.Clear();
            this.txtAlmacen2.DataBindings.Add("_Codigo", this._oDocPedInt, "_AlmaDest", true);

            this.txtDelegaciones1.DataBindings.Clear();
            this.txtDelegaciones1.DataBindings.Add("_Codigo", this._oDocPedInt, "_Delegacion", true);
            // Delegation lookup is limited to the company read in the constructor.
            this.txtDelegaciones1._Browser_Condicion = "EMPRESA = " + DB.SQLString(this._cEmpresa);

            this.ewlabelEstado.DataBindings.Clear();
            this.ewlabelEstado.DataBindings.Add("Text", this._oDocPedInt, "_Estado_Definicion", true);

            this.ewChTraspasar.DataBindings.Clear();
            this.ewChTraspasar.DataBindings.Add("Checked", _oDocPedInt, "_TraspasarCentral", true);

            //Como no se está utilizando la función de Herajs de asiganr los binddings,
            //cuando se asigna la propiedad _DocPedInt del botón de añadir, pasarle un valor válido
            this.btDocPedIntAnadir._DocPedInt = this._oDocPedInt;

        }

        /// <summary>
        /// Sets each control's enabled or read-only state from _Estat and two locks: _lBloqueado
        /// when the document is read-only (unless lDesbloquearSoloLectura) or the licence is in
        /// Baja suscripción, and _lBloqueadoxDocAlm for Torbetro documents above state 1. It also
        /// rebinds, shows the in-use stamp, and ends by refreshing observations, repainting every
        /// line and reconfiguring columns for the current row.
        /// </summary>
        private void Refresca_Pantalla(bool lDesbloquearSoloLectura = false)
        {
            bool lVisibleActiu = false;
            bool _lBloqueado = false;
            bool _lBloqueadoxDocAlm = false;
            bool _lBajaSuscripcion = false;

            // inicializarControles passes true so the empty screen is not blocked by the read-only
            // flag of the document just left.
            if ((!lDesbloquearSoloLectura) && _oDocPedInt._Solo_Lectura)
            {
                _lBloqueado = true;
            }

            _lBajaSuscripcion = EW_GLOBAL._ModuloActivo("TPV") && LICENCIAS._BajaSuscripcion("TPV");
            if ((!_lBloqueado) && _lBajaSuscripcion)
            {
                _lBloqueado = true;
            }

            // In Torbetro, a document state above 1 locks header editing, line add and delete, capture
            // and delete document, but leaves printing, observations and options as they are.
            _lBloqueadoxDocAlm = _lTorbetro && _oDocPedInt._Estado > 1;//Si está importado/bloqueado desde el Cloud

            switch (this._Estat)
            {
                case DocumentEstats.NoHiHaDocument:
                    lVisibleActiu = false;
                    this.btBrowArticulo.Enabled = false;
                    this.btManteArticulos.Enabled = false;
                    //borramos datos de cabecera
                    this._oDocPedInt._AlmaIni = "";
                    this._oDocPedInt._AlmaDest = "";
                    this._oDocPedInt._Delegacion = "";
                    Enllaçar_Controls();
                    // Setting this flag for the empty state only affects the "Nuevo" button
                    // outside Torbetro, which is disabled when there is no document.
                    _lBajaSuscripcion = true; //Para poder ver la pantalla en modo de lectura pero con el newdata a false

                    break;
                case DocumentEstats.HiHaDocument:
                    lVisibleActiu = true;
                    break;
                case DocumentEstats.EntrantNou:
                    lVisibleActiu = true;
                    break;
                case DocumentEstats.DocumentBloquejat:
                    lVisibleActiu = true;
                    break;
                default:
                    lVisibleActiu = false;
                    break;
            }

            // Rebinds for every state, so values that change on load or navigation show in the
            // header.
            Enllaçar_Controls();
            this.Refresh();
            // The stamp shows while the document is in use; right-clicking it offers to unlock it
            // in ewlabelEnUso_MouseClick.
            this.ewSelloEnUso1.Visible = this._oDocPedInt._EnUso;

            // The number box is editable only in the empty state when nothing is locked; once a
            // document is active its number cannot be retyped.
            this.ewtextboxNumero.ReadOnly = (lVisibleActiu || _lBloqueado);
            this.ewdateFecha.Enabled = (lVisibleActiu && !_lBloqueado && !_lBloqueadoxDocAlm);
            this.ewtextboxReferencia.Enabled = (lVisibleActiu && !_lBloqueado && !_lBloqueadoxDocAlm);
            this.txtAlmacen1.Enabled = (lVisibleActiu && !_lBloqueado && !_lBloqueadoxDocAlm);
            this.txtAlmacen2.Enabled = (lVisibleActiu && !_lBloqueado && !_lBloqueadoxDocAlm);
            this.mantegridLinies._ReadOnly = (!lVisibleActiu) | _lBloqueado && this.evaluarAlmacencesInformados();
            this.ewbuttonCaptura.Enabled = (lVisibleActiu && !_lBloqueado && !_lBloqueadoxDocAlm);

            // Observations, transfer and options ignore the Torbetro export lock and depend only
            // on an active, unlocked document, while printing needs only an active document.
            this.btDocPedIntObserva.Enabled = (lVisibleActiu && !_lBloqueado);
            this.btDocPedIntImprimir1.Enabled = (lVisibleActiu);
            this.ewbuttonAlbRegu.Enabled = (lVisibleActiu && !_lBloqueado);

            // In Torbetro a new document can always be started; elsewhere Nuevo is off under Baja
            // suscripción and also in the empty state, where _lBajaSuscripcion was forced to true.
            if (_lTorbetro)
                this.btDocPedIntNuevo.Enabled = true;
            else
                this.btDocPedIntNuevo.Enabled = !(_lBajaSuscripcion);
            this.btDocPedIntBorrar.Enabled = (lVisibleActiu && !_lBloqueado && !_lBloqueadoxDocAlm);
            this.ewbtOpciones.Enabled = (lVisibleActiu && !_lBloqueado);


            this.btDocPedIntAnadir.Enabled = (lVisibleActiu && !_lBloqueado && !_lBloqueadoxDocAlm);
            this.txtDelegaciones1.Enabled = (lVisibleActiu && !_lBloqueado && !_lBloqueadoxDocAlm);
            this.ewChTraspasar.Enabled = (lVisibleActiu && !_lBloqueado && !_lBloqueadoxDocAlm);

            // Column locks that do not depend on the current row are reapplied on every refresh.
            this.mantegridLinies._Grid.Columns[NomColumnes.Definicion.ToString()].ReadOnly = true;
            this.mantegridLinies._Grid.Columns[NomColumnes.Recibidas.ToString()].ReadOnly = true;
            this.mantegridLinies._Grid.Columns[NomColumnes.Confirm.ToString()].ReadOnly = this._bNoPermitirModificarConfirmadas;
            if (this._lCajas && _lTorbetro)
            {
                this.mantegridLinies._Grid.Columns[NomColumnes.UnidAgrup.ToString()].ReadOnly = true;
            }
            // ConfiguraColumnes runs last, so its per-row locks override the general ones above.
            Refresca_Observaciones();
            Pintar_Lineas(-1);
            ConfiguraColumnes();

        }

        /// <summary>
        /// Colours rows: -1 repaints every row through one call per row, any other value repaints
        /// that row only. A row turns red when its units differ from its received units or, with
        /// everything received, when the serial or lot detail does not add up to the units;
        /// otherwise it keeps the grid's normal font colour, as do rows with zero units.
        /// </summary>
        private void Pintar_Lineas(int tnLinea = -1)
        {
            if (tnLinea == -1)
            {
                for (int _nRow = 0; _nRow < this.mantegridLinies._Grid.Rows.Count; _nRow++)
                {
                    Pintar_Lineas(_nRow);
                }
            }
            else
            {
                DocPedIntLinea _oLinea;

                // Rows are bound to DocPedIntLinea objects, so the bound item is the line itself.
                _oLinea = (DocPedIntLinea)this.mantegridLinies._Grid.Rows[tnLinea].DataBoundItem;

                if (_oLinea._Unidades == 0)
                {
                    mantegridLinies._Grid.Rows[tnLinea].DefaultCellStyle.ForeColor = mantegridLinies._Grid._ColorFuenteCelda;
                }
                else
                {
                    if (_oLinea._Unidades != _oLinea._Unidades_Recibidas)
                        mantegridLinies._Grid.Rows[tnLinea].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                    else
                    {
                        // Serial articles count the serials over all of the line's regularization
                        // entries; units 5 with 3 and 1 serials gives 4, so the row turns red.
                        if (_oLinea._oArticulo._UsaSeries)
                        {
                            int _nPosible = 0;
                            for (int i = 0; i < _oLinea._DocPedIntLinAlbReg.Count; i++)
                            {
                                _nPosible += _oLinea._DocPedIntLinAlbReg[i]._DocPedIntLinSeries.Count;

                            }

                            if (_oLinea._Unidades != _nPosible)
                            {
                                mantegridLinies._Grid.Rows[tnLinea].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                mantegridLinies._Grid.Rows[tnLinea].DefaultCellStyle.ForeColor = mantegridLinies._Grid._ColorFuenteCelda;
                            }
                        }
                        else if (_oLinea._oArticulo._Con_Lotes())
                        {
                            // Lot articles add up lot units instead; units 10 with lots of 6 and 4
                            // gives 10, so the normal colour is kept.
                            decimal _nPosible ;
                            _nPosible = 0m;
                            for (int i = 0; i < _oLinea._DocPedIntLinAlbReg.Count; i++)
                                for (int j = 0; j < _oLinea._DocPedIntLinAlbReg[i]._DocPedIntLinLotes.Count; j++)
                                {
                                    _nPosible += _oLinea._DocPedIntLinAlbReg[i]._DocPedIntLinLotes[j]._Unidades;
                                }

                            if (_oLinea._Unidades != _nPosible)
                            {
                                mantegridLinies._Grid.Rows[tnLinea].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                mantegridLinies._Grid.Rows[tnLinea].DefaultCellStyle.ForeColor = mantegridLinies._Grid._ColorFuenteCelda;
                            }
                        }
                        else
                        {
                            mantegridLinies._Grid.Rows[tnLinea].DefaultCellStyle.ForeColor = mantegridLinies._Grid._ColorFuenteCelda;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Starts over by abandoning the current document; when _Abandonar_Documento returns false
        /// the screen is left as it is, which applies to Escape, Nuevo, Salir and deletion alike.
        /// </summary>
        private void NouDocument()
        {

            if (this._oDocPedInt._Abandonar_Documento(false, false))
            {
                inicializarControles();
            }

        }

        /// <summary>
        /// Clears number and reference, moves to the empty state, refreshes with the read-only lock
        /// lifted, and focuses the number so a new one can be typed.
        /// </summary>
        private void inicializarControles()
        {
            this.ewtextboxNumero.Text = "";
            this.ewtextboxReferencia.Text = "";
            this._Estat = DocumentEstats.NoHiHaDocument;
            this.Refresca_Pantalla(true);
            this.ewtextboxNumero.Focus();
        }
        /// <summary>
        /// Deletes the document and, only if that succeeds, goes to the empty screen through
        /// NouDocument.
        /// </summary>
        private void EsborrarDocument()
        {
            if (this._oDocPedInt._Delete())
            {
                this.NouDocument();
            }
        }

        /// <summary>
        /// Returns false only when both warehouse codes are filled and equal; blank codes pass, so
        /// 001 and 001 fails while 001 and an empty destination passes.
        /// </summary>
        private bool _Comprovar_Almacen()
        {
            if ((!string.IsNullOrWhiteSpace(this.txtAlmacen1._Codigo)) &&
                (!string.IsNullOrWhiteSpace(this.txtAlmacen2._Codigo)) &&
                (this.txtAlmacen1._Codigo == this.txtAlmacen2._Codigo))
            {
                //El mismo almacen
                return false;
            }
            return true;
        }


        /// <summary>
        /// Switches the observations icon between its empty and filled images. RTF text is loaded
        /// into a temporary RichTextBox and judged by its plain-text length, so RTF markup with no
        /// visible text counts as empty; other text counts when not blank.
        /// </summary>
        private void Refresca_Observaciones()
        {
            //Cuando es nulo significa que estoy en proceso de instanciar un nuevo documento
            if (this._oDocPedInt != null)
            {
                bool _lHayObservaciones = false;

                if (this._oDocPedInt._Observaciones.Contains(@"\rtf") == true)
                {
                    using (RichTextBox _oTempRTB = new RichTextBox())
                    {
                        _oTempRTB.Rtf = this._oDocPedInt._Observaciones;
                        if (_oTempRTB.TextLength > 0)
                        {
                            _lHayObservaciones = true;
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(this._oDocPedInt._Observaciones))
                    {
                        _lHayObservaciones = true;
                    }
                }


                if (_lHayObservaciones)
                {
                    this.btDocPedIntObserva.Image = brinoria.images.Properties.Resources.doc_observa_2;
                }
                else
                {
                    this.btDocPedIntObserva.Image = brinoria.images.Properties.Resources.doc_observa_1;
                }


            }
        }

        /// <summary>
        /// Opens the size browser only when the row's article has lColor set, and feeds it that
        /// article's own sizes.
        /// </summary>
        private void _btBrowTalla__Click_Before(ref bool tlOk)
        {
            int _nfila = mantegridLinies._Grid.CurrentRow.Index;
            if (!Convert.ToBoolean(this._oDocPedInt._DocPedIntLineas[_nfila]._oArti._Campo("lColor")))
            {
                tlOk = false;
                return;
            }
            this._btBrowTalla._DatatablePersonalizado = this._oDocPedInt._DocPedIntLineas[_nfila]._oArti._Tallas();
        }

        /// <summary>
        /// Like sizes, but the article's colour table loses its rgb column before being shown.
        /// </summary>
        private void _btBrowColor__Click_Before(ref bool tlOk)
        {
            int profe = mantegridLinies._Grid.CurrentRow.Index;
            if (!Convert.ToBoolean(this._oDocPedInt._DocPedIntLineas[profe]._oArti._Campo("lColor")))
            {
                tlOk = false;
                return;
            }
            DataTable _loColores = new DataTable();
            _loColores = this._oDocPedInt._DocPedIntLineas[profe]._oArti._Colores();
            _loColores.Columns.Remove("rgb");
            this._btBrowColor._DatatablePersonalizado = _loColores;
        }

        /// <summary>
        /// On each cell move, enables article browse and maintenance only on the article column of
        /// an active, writable document, and locks units while the row has no article code. In
        /// Torbetro with boxes, a row with a grouping also locks units, since units follow from the
        /// grouping.
        /// </summary>
        private void mantegridLinies__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel != null)
            {
                this.btBrowArticulo.Enabled = (this._Estat != DocumentEstats.NoHiHaDocument) & (!this._oDocPedInt._Solo_Lectura) && (tdgvCurrentCel.OwningColumn.Name == NomColumnes.Articulo.ToString());
                this.btManteArticulos.Enabled = this.btBrowArticulo.Enabled;
                this.mantegridLinies._Grid.Columns[NomColumnes.Unidades.ToString()].ReadOnly = string.IsNullOrWhiteSpace(this._oDocPedInt._DocPedIntLineas[tdgvCurrentCel.RowIndex]._oArti._Codigo);

                //Primero comprobar si la columna de texto de artículo está en blanco. Si es así
                //no realizar la validación del usuario
                if (!string.IsNullOrWhiteSpace(Convert.ToString(mantegridLinies._Grid.CurrentCell.Value)))
                {
                    if (this._lCajas && _lTorbetro)
                    {
                        mantegridLinies._Grid.Columns[NomColumnes.UnidAgrup.ToString()].ReadOnly = true;

                        if (mantegridLinies._Grid.CurrentRow.Cells[NomColumnes.Agrupacion.ToString()].Value != null)
                        {
                            if (!string.IsNullOrWhiteSpace(mantegridLinies._Grid.CurrentRow.Cells[NomColumnes.Agrupacion.ToString()].Value.ToString()))
                            {
                                mantegridLinies._Grid.Columns[NomColumnes.Unidades.ToString()].ReadOnly = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks before deleting a line, with a stronger warning when any of its regularization
        /// entries has a document number. For a Torbetro document above state 1 it shows a refusal
        /// and keeps the line whatever the answer; otherwise only Yes removes the line by its
        /// index.
        /// </summary>
        private void mantegridLinies__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            DialogResult _Resposta;
            if (this._oDocPedInt._DocPedIntLineas[trRowDelete.Index]._DocPedIntLinAlbReg
                   .Count(loEle => !string.IsNullOrWhiteSpace(loEle._AlbaranRegularizacion)) > 0)
            {
                _Resposta = this._MessageBox("La línea tiene un documento asociado, ¿Desea continuar?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No);
            }
            else
            {
                _Resposta = this._MessageBox("¿Seguro que desea borrar la línea seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
            }

            if (this._lTorbetro && this._oDocPedInt._Estado > 1)
            {
                this._MessageBox("No se pueden eliminar líneas si el documento ha sido exportado.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }
            if (_Resposta == DialogResult.Yes)
            {
                this._DocPedInt._DeleteLinea(trRowDelete.Index);
            }
        }

        /// <summary>
        /// True only when both source and destination warehouses are filled.
        /// </summary>
        bool evaluarAlmacencesInformados()
        {
            if (string.IsNullOrWhiteSpace(txtAlmacen1._Codigo) || string.IsNullOrWhiteSpace(txtAlmacen2._Codigo))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Cancels a new grid row until both warehouses are set, and removes any article-less lines
        /// already present.
        /// </summary>
        private void mantegridLinies__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            if ((evaluarAlmacencesInformados() == false))
            {
                this._MessageBox("Antes de añadir líneas debe especificar los almacenes.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
                limpiarLineasVacias();
            }
        }

        /// <summary>
        /// Removes every line with a blank article; the matches are copied to a list first so the
        /// line collection is not changed while it is being enumerated.
        /// </summary>
        private void limpiarLineasVacias()
        {
            if (this._oDocPedInt != null)
            {
                var _loBorrar = this._oDocPedInt._DocPedIntLineas.Where(loEle => String.IsNullOrWhiteSpace(loEle._Articulo)).ToList();
                if (_loBorrar.Any())
                {
                    _loBorrar.ForEach(loLineaVacia => this._oDocPedInt._DocPedIntLineas.Remove(loLineaVacia));
                }
            }
        }
        /// <summary>
        /// Adds a line to the document when the grid asks for one, after the warehouse check and,
        /// in Torbetro, the export-state check.
        /// </summary>
        private void mantegridLinies__DataSource_Row_New_Event(int tnInsertLinea)
        {
            if (evaluarAlmacencesInformados() == false)
            {
                this._MessageBox("Antes de añadir líneas debe especificar los almacenes.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                limpiarLineasVacias();
                return;
            }

            // In Torbetro no line can be added once the document state is above 1.
            if (this._lTorbetro && this._oDocPedInt._Estado > 1)
            {
                this._MessageBox("No se pueden añadir líneas si el documento ha sido exportado.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            this._oDocPedInt._AddLinea();

        }

        /// <summary>
        /// Leaving the article column with a value reconfigures the columns, since the typed
        /// article decides which of size, colour, boxes, grouping and weight can be edited.
        /// </summary>
        private void mantegridLinies__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            if (tdgvCurrentCol != null)
            {
                if (tdgvCurrentCol.Name == NomColumnes.Articulo.ToString())
                {
                    if (!String.IsNullOrWhiteSpace(Convert.ToString(mantegridLinies._Grid.CurrentCell.Value)))
                    {
                        ConfiguraColumnes();
                    }
                }
            }


        }


        /// <summary>
        /// Every row change reconfigures the columns for the new row's article.
        /// </summary>
        private void mantegridLinies__RowChange(DataGridViewRow tdgvCurrentRow)
        {
            if (tdgvCurrentRow == null)
            {
                return;
            }
            ConfiguraColumnes();
        }

        /// <summary>
        /// Sets the per-row edit locks from the current line's article: size and colour follow
        /// lcolor, boxes follow a positive unicaja, grouping columns follow _TieneAgrupaciones,
        /// weight is locked when peso is blank, and units are locked without an article code or, in
        /// Torbetro, with a grouping. Returns early when there is no current row.
        /// </summary>
        private void ConfiguraColumnes()
        {
            if ((this.mantegridLinies == null) || (this.mantegridLinies._Grid.CurrentRow == null))
            {
                return;
            }
            int profe = this.mantegridLinies._Grid.CurrentRow.Index;
            if (this._lColor)
            {
                bool _lHaColor = Convert.ToBoolean(this._oDocPedInt._DocPedIntLineas[profe]._oArti._Campo("lcolor"));
                this.mantegridLinies._Grid.Columns[NomColumnes.Talla.ToString()].ReadOnly = !_lHaColor;
                this.mantegridLinies._Grid.Columns[NomColumnes.Color.ToString()].ReadOnly = !_lHaColor;
            }
            if (this._lCajas && !_lTorbetro)
            {
                // For example unicaja 12 unlocks the boxes column and 0 locks it.
                bool _lhaCajas = Convert.ToDecimal(this._oDocPedInt._DocPedIntLineas[profe]._oArti._Campo("unicaja")) > 0;
                this.mantegridLinies._Grid.Columns[NomColumnes.Cajas.ToString()].ReadOnly = !_lhaCajas;
            }

            if (this._lCajas && _lTorbetro)
            {
                // In Torbetro the grouping columns follow whether the article has groupings, and units
                // are first unlocked here.
                bool _lTieneAgrup = this._oDocPedInt._DocPedIntLineas[profe]._oArticulo._TieneAgrupaciones;

                this.mantegridLinies._Grid.Columns[NomColumnes.Agrupacion.ToString()].ReadOnly = !_lTieneAgrup;
                this.mantegridLinies._Grid.Columns[NomColumnes.NumAgrup.ToString()].ReadOnly = !_lTieneAgrup;
                mantegridLinies._Grid.Columns[NomColumnes.Unidades.ToString()].ReadOnly = false;

                if (mantegridLinies._Grid.CurrentRow.Cells[NomColumnes.Agrupacion.ToString()].Value != null)
                {
                    if (!string.IsNullOrWhiteSpace(mantegridLinies._Grid.CurrentRow.Cells[NomColumnes.Agrupacion.ToString()].Value.ToString()))
                    {
                        mantegridLinies._Grid.Columns[NomColumnes.Unidades.ToString()].ReadOnly = true;
                    }
                }
            }


            if (this._lPeso)
            {
                // The variable is true when the article's peso field is blank, and that locks the
                // weight column.
                bool _lHaPeso = string.IsNullOrWhiteSpace(Convert.ToString(this._oDocPedInt._DocPedIntLineas[profe]._oArti._Campo("peso")));
                this.mantegridLinies._Grid.Columns[NomColumnes.Peso.ToString()].ReadOnly = _lHaPeso;
            }
            // This runs last and sets the units column for the current line: units are editable
            // only when the line has an article code and, in Torbetro, no grouping set.
            this.mantegridLinies._Grid.Columns[NomColumnes.Unidades.ToString()].ReadOnly = string.IsNullOrWhiteSpace(this._oDocPedInt._DocPedIntLineas[profe]._oArti._Codigo)
                || (this._lCajas && _lTorbetro && !string.IsNullOrWhiteSpace(Convert.ToString(mantegridLinies._Grid.CurrentRow.Cells[NomColumnes.Agrupacion.ToString()].Value)));


            // Runs on every row or column change, so the shared grid formatting handler is
            // detached before being attached to keep a single subscription.
            this.mantegridLinies._Grid.CellFormatting -= new DataGridViewCellFormattingEventHandler(brinoria.objetos.ExtensionesGrids.__Grid_CellFormatting);
            this.mantegridLinies._Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(brinoria.objetos.ExtensionesGrids.__Grid_CellFormatting);
        } //========================== fi ConfiguraColumnes

        #endregion

        #region " Events de la forma "

        /// <summary>
        /// Opened without a document, the form assigns a new empty one and starts in the empty
        /// state; a document given by the caller is shown with its number. Refresca_Pantalla runs
        /// later in the Shown handler.
        /// </summary>
        private void frmDocPedInt_Load(object sender, EventArgs e)
        {
            if (this._DocPedInt == null)
            {
                this._DocPedInt = new DocPedInt();
                this._Estat = DocumentEstats.NoHiHaDocument;
            }
            else
            {
                this._Estat = DocumentEstats.HiHaDocument;
                this.ewtextboxNumero.Text = this._DocPedInt._Numero;
            }
        }

        /// <summary>
        /// First full refresh once the controls are shown, then focus on the number. The insert
        /// handler is removed before being added so it is never attached twice to the same
        /// document.
        /// </summary>
        private void frmDocPedInt_Shown(object sender, EventArgs e)
        {
            Refresca_Pantalla();
            //Poner el foco en el campo de número
            this.ewtextboxNumero.Focus();

            if (_lColor && this._oDocPedInt != null)
            {
                this._oDocPedInt._Evento_LineaTyC_Insertada -= new DocPedInt._LineaTyC_Insertada_Handler(_oDocPedInt__Evento_LineaTyC_Insertada);
                this._oDocPedInt._Evento_LineaTyC_Insertada += new DocPedInt._LineaTyC_Insertada_Handler(_oDocPedInt__Evento_LineaTyC_Insertada);
            }

            // In Torbetro the grid is made 20 px shorter.
            if (_lTorbetro)
            {
                mantegridLinies._Grid.Height -= 20;
            }
        }

        /// <summary>
        /// Leaving a non-empty, editable number box in the empty state loads or creates that
        /// document.
        /// </summary>
        private void ewtextboxNumero_Leave(object sender, EventArgs e)
        {
            if ((this.ewtextboxNumero.ReadOnly == false)
                && (this._Estat == DocumentEstats.NoHiHaDocument)
                && (!string.IsNullOrWhiteSpace(this.ewtextboxNumero.Text)))
            {
                _CrearCargarDocumento();
            }
        }

        /// <summary>
        /// Enter in the number box does the same, and with an empty box it asks for an automatic
        /// number.
        /// </summary>
        private void ewtextboxNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((this.ewtextboxNumero.ReadOnly == false)
                && (this._Estat == DocumentEstats.NoHiHaDocument)
                && (e.KeyChar == '\r'))
            {
                _CrearCargarDocumento();
            }
        }

        /// <summary>
        /// A blank number creates a document with an automatic number; a given number is loaded or,
        /// after confirmation, created with that number as EntrantNou. Success writes the resulting
        /// number back to the box; failure clears it, cancels its validation and returns to the
        /// empty state. Refresca_Pantalla runs at the end in every case.
        /// </summary>
        private void _CrearCargarDocumento()
        {
            bool _lOk = false;
            string _cNumero = this.ewtextboxNumero.Text;
            //Si está vacío dar número automático
            if (string.IsNullOrWhiteSpace(_cNumero))
            {

                _lOk = this._oDocPedInt._New();

                this._Estat = DocumentEstats.HiHaDocument;
                // Tab moves focus on so the new document's fields are validated and focused; it is
                // sent in both creation paths.
                System.Windows.Forms.SendKeys.Send("{TAB}"); //=========> Per validar i posicionar el focus correctament.
            }

            if (_lOk == false) //==> Per el cas que sigui false funcionará com la resta de gestió de documents
            {
                if (!string.IsNullOrWhiteSpace(_cNumero))
                {
                    _lOk = this._oDocPedInt._Load(_cNumero);
                    if (_lOk)
                    {
                        this._Estat = DocumentEstats.HiHaDocument;
                    }
                    else
                    {
                        if (FUNCTIONS._MessageBox("Documento no encontrado.\n¿ Desea crear el documento ?", "Crear documento", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, this) == DialogResult.Yes)
                        {
                            _lOk = this._oDocPedInt._New(_cNumero);

                            if (_lOk)
                            {
                                this._Estat = DocumentEstats.EntrantNou;
                                System.Windows.Forms.SendKeys.Send("{TAB}");
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when automatic numbering failed on a blank number.
                    this._Error_Message_After("No se ha podido dar número automaticamente.");
                }
            }
            if (_lOk)
            {
                this.ewtextboxNumero.Text = this._oDocPedInt._Numero;
            }
            else
            {
                this.ewtextboxNumero.Text = "";
                this.ewtextboxNumero._CancelValidating = true;
                this._Estat = DocumentEstats.NoHiHaDocument;
            }
            Refresca_Pantalla();


        }
        /// <summary>
        /// After an article is chosen in the browser, its code goes into the current cell and the
        /// grid's Enter handling runs so the entry is processed and focus moves on.
        /// </summary>
        private void btBrowArticulo1__Click_After(bool tlAceptar)
        {

            if ((!string.IsNullOrWhiteSpace(this.btBrowArticulo._Codigo)) && (this.mantegridLinies._Grid.CurrentRow != null))
            {
                this.mantegridLinies._Grid.CurrentCell.Value = this.btBrowArticulo._Codigo;
                if (!string.IsNullOrWhiteSpace(this.btBrowArticulo._Codigo))
                {
                    this.mantegridLinies.ProcessEnterKey(true);
                }
                this.mantegridLinies._Grid.Focus();
            }
        }

        /// <summary>
        /// Passes the current row's article code to the maintenance form.
        /// </summary>
        private void btManteArticulos1__Click_Before(ref bool tlOk)
        {
            if (this.mantegridLinies._Grid.CurrentCell != null)
            {
                this.btManteArticulos._Codigo = this.mantegridLinies._Grid.CurrentRow.Cells[NomColumnes.Articulo.ToString()].Value.ToString();
            }
        }

        /// <summary>
        /// Shows the import dialog with help listing the accepted column titles, which follow the
        /// active columns; with colours and boxes outside Torbetro the list is
        /// articulo,talla,color,cajas,unidades. Only when the dialog is ready are the file and
        /// separator passed to _Importar_Articulos, and every row is repainted afterwards.
        /// </summary>
        private void ewbuttonCaptura_Click(object sender, EventArgs e)
        {

            using (frmCapturarArchivo _oFormCapturarArchivo = new frmCapturarArchivo())
            {
                _oFormCapturarArchivo._Ayuda = "Para poder importar un fichero en formato CSV o TXT, el archivo debe tener un primer registro con los títulos de los campos a importar. " + Environment.NewLine + Environment.NewLine + "Los títulos que puede contener el archivo son los siguientes: " + Environment.NewLine + " ";
                _oFormCapturarArchivo._Ayuda += "articulo";
                if (_lColor)
                {
                    _oFormCapturarArchivo._Ayuda += ",talla,color";
                }
                if (_lCajas)
                {
                    if (_lTorbetro)
                        _oFormCapturarArchivo._Ayuda += ",agrupacion,numagrup,unidagrup";
                    else
                        _oFormCapturarArchivo._Ayuda += ",cajas";
                }

                _oFormCapturarArchivo._Ayuda += ",unidades";
                _oFormCapturarArchivo._Ayuda += " " + Environment.NewLine + Environment.NewLine + "La única columna que deberá contener el fichero de forma obligatoria es el ARTICULO.";
                _oFormCapturarArchivo._ShowDialog();

                if (_oFormCapturarArchivo._ListoParaProcesar)
                {
                    _oDocPedInt._Importar_Articulos(_oFormCapturarArchivo._RutaFichero, _oFormCapturarArchivo._CaracterSeparador);
                }
            }
            Pintar_Lineas(-1);
        }

        /// <summary>
        /// Navigation returns a dictionary keyed by NUMERO; the number is written to the box and
        /// the state set from it. The warehouse Tags are cleared so the duplicate-warehouse check
        /// restores no code from an earlier document.
        /// </summary>
        private void btNavegacion1__Click_After(EW_GLOBAL._AccionsBotonera teAccion, object toClave)
        {
            Dictionary<string, object> _oDatos = (Dictionary<string, object>)toClave;
            string _cClave = "";
            if (_oDatos == null)
            {
                return;
            }
            _cClave = _oDatos["NUMERO"].ToString();

            this.ewtextboxNumero.Text = _cClave;
            if (!string.IsNullOrWhiteSpace(_cClave))
            {
                this.txtAlmacen1.Tag = null;
                this.txtAlmacen2.Tag = null;
                this._Estat = DocumentEstats.HiHaDocument;

                this.mantegridLinies.Focus();
            }
            else
            {
                this._Estat = DocumentEstats.NoHiHaDocument;
            }
            Refresca_Pantalla();
        }

        /// <summary>
        /// Escape (character 27) abandons the current document and returns to the empty screen.
        /// </summary>
        private void frmDocPedInt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char)(27))
            {
                //Pulsada la tecla Escape
                NouDocument();
            }
        }


        /// <summary>
        /// Generates transfer documents from the request and needs the source warehouse. The result
        /// message shows only on success, and every row is repainted either way.
        /// </summary>
        private void ewbuttonAlbRegu_Click(object sender, EventArgs e)
        {
            string _cMensaje = string.Empty;
            if (string.IsNullOrWhiteSpace(this.txtAlmacen1._Codigo))
            {
                _MessageBox("Debe especificar el almacén en el campo \"Solicitar a:\" para poder generar el documento", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;

            }
            if (this._oDocPedInt._CreateAlbaranes(
                out _cMensaje
                ))
            {
                _MessageBox(_cMensaje + Environment.NewLine + "Proceso finalizado.", MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            Pintar_Lineas(-1);
        }

        /// <summary>
        /// Entering the grid of an active document with no lines and both warehouses set adds a
        /// first line; otherwise the column-change logic runs for the current cell.
        /// </summary>
        private void mantegridLinies_Enter(object sender, EventArgs e)
        {
            if (this._Estat != DocumentEstats.NoHiHaDocument)
            {
                if ((this._oDocPedInt._DocPedIntLineas.Count == 0) && (evaluarAlmacencesInformados()))
                {
                    this._oDocPedInt._AddLinea();
                }
                else
                {
                    this.mantegridLinies__ColChange(this.mantegridLinies._Grid.CurrentCell);
                }
            }
        }

        /// <summary>
        /// Closing is cancelled when the document refuses to be abandoned.
        /// </summary>
        private void frmDocPedInt_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_oDocPedInt._Abandonar_Documento(false, false))
            {
                e.Cancel = true;
            }
        }

        private void frmDocPedInt_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void btSalir1_Click(object sender, EventArgs e)
        {
            // Outside Torbetro, exit with a loaded number first leaves the current document.
            if (!_lTorbetro && !string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
            {
                NouDocument();
            }
        }

        /// <summary>
        /// Same path as Escape: abandon the current document and show the empty screen.
        /// </summary>
        private void btDocPedIntNuevo1_Click(object sender, EventArgs e)
        {
            this.NouDocument();
        }

        /// <summary>
        /// Opens observations read-only when the document is in use or read-only; the text is
        /// written back only when accepted in an editable dialog, and the icon is then updated.
        /// </summary>
        private void btDocPedIntObserva1_Click(object sender, EventArgs e)
        {
            bool _lReadOnly = false;
            if (this._oDocPedInt == null)
                return;

            _lReadOnly = (this._oDocPedInt._EnUso || this._oDocPedInt._Solo_Lectura);

            using (frmObserv _frmobserv = new frmObserv(_lReadOnly))
            {
                _frmobserv._Text = this._oDocPedInt._Observaciones;
                _frmobserv._ShowDialog();

                if (_frmobserv.Aceptar == true && _lReadOnly == false)
                {
                    this._oDocPedInt._Observaciones = _frmobserv._Text;
                    this.Refresca_Observaciones();
                }
            }

        }

        /// <summary>
        /// Asks before deleting; the deletion and the move to an empty screen are done in
        /// EsborrarDocument.
        /// </summary>
        private void btDocPedIntBorrar1_Click(object sender, EventArgs e)
        {
            if (FUNCTIONS._MessageBox("¿Seguro que desea borrar el documento?", "Borrar documento", MessageBoxButtons.YesNo, MessageBoxIcon.Question, this) == DialogResult.Yes)
            {
                EsborrarDocument();
            }
        }

        /// <summary>
        /// A right-click on the stamp, when the document has a _KeyCopy and the user confirms,
        /// forces the unlock, reloads the document by its number and refreshes the screen.
        /// </summary>
        private void ewlabelEnUso_MouseClick(object sender, MouseEventArgs e)
        {
            //En caso de que se pulse el botón derecho de rata, mostrar la opción para desbloquear
            //en caso de estar bloqueado por otro terminal
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if ((!string.IsNullOrWhiteSpace(this._oDocPedInt._KeyCopy)) &&
                (this._MessageBox("El documento está bloqueado por otro terminal. " + Environment.NewLine + "¿ Desea desbloquear el documento ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes))
            {
                //Forzar desbloqueo y volver a cargar el documento
                this._oDocPedInt._Bloquear_Documento(false);
                this._oDocPedInt._Load(this._oDocPedInt._Numero);
                this.Refresca_Pantalla();
            }
        }

        /// <summary>
        /// Rejects equal source and destination codes by restoring, with a warning, the code saved
        /// in Tag when the box was entered; entering with 002 and typing 003 while the destination
        /// is 003 brings back 002. With no saved Tag nothing is restored and Tag becomes empty.
        /// </summary>
        private void txtAlmacen1__Codigo_Cambiado()
        {
            if (_Comprovar_Almacen() == false)
            {
                string _cCodi = "";
                if (this.txtAlmacen1.Tag != null)
                {
                    _cCodi = this.txtAlmacen1.Tag.ToString();
                    _MessageBox("No se puede asignar el mismo código a los dos almacenes.",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.txtAlmacen1._Codigo = _cCodi;
                }
                this.txtAlmacen1.Tag = _cCodi;
                this.Refresca_Pantalla();
            }
        }

        private void txtAlmacen1_Enter(object sender, EventArgs e)
        {
            //Guardar el código del almacén origen por si es necesario revertir                
            this.txtAlmacen1.Tag = this.txtAlmacen1._Codigo;
        }

        private void txtAlmacen2_Enter(object sender, EventArgs e)
        {
            //Guardar el código del almacén origen por si es necesario revertir                
            this.txtAlmacen2.Tag = this.txtAlmacen2._Codigo;
        }

        /// <summary>
        /// Same check for the destination box, restoring its own Tag value.
        /// </summary>
        private void txtAlmacen2__Codigo_Cambiado()
        {
            if (_Comprovar_Almacen() == false)
            {
                string _cCodi = "";
                if (this.txtAlmacen2.Tag != null)
                {
                    _cCodi = this.txtAlmacen2.Tag.ToString();
                    _MessageBox("No se puede asignar el mismo código a los dos almacenes.",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.txtAlmacen2._Codigo = _cCodi;
                }
                this.txtAlmacen2.Tag = _cCodi;
                this.Refresca_Pantalla();
            }
        }

        /// <summary>
        /// Refresca los datos del grid sin perder información de los datos no registrados
        /// </summary>
        public void _Refresca_Grid()
        {
            // Redraws the grid from its bound list without reloading the document, then repaints
            // every row.
            this.mantegridLinies._Grid.Refresh();
            Pintar_Lineas(-1); //==> Pintar totes les cel·les
        }

        #endregion

        #region add_my_code

        /// <summary>
        /// Builds a new context menu on each click with two confirmation actions, a separator and
        /// the line detail; k follows item indexes and the separator takes index 2, so the detail
        /// item sits at 3. The menu is created in the components container, shown at the cursor and
        /// then detached from the button so a right-click on the button shows nothing.
        /// </summary>
        private void ewbtOpciones_Click(object sender, EventArgs e)
        {
            //Opcions:
            //1. Confirmar solicitud
            //2. Confirmar recepción
            //==------
            //3. Detalle recepción de material de la línea
            int k = 0;
            System.Windows.Forms.ContextMenuStrip _opciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            _opciones.Items.Clear();

            _opciones.Items.Add("Confirmar solicitud");
            _opciones.Items[k].Name = "ConfirmarSolicitud";
            _opciones.Items[k].Click += ConfirmarSolicitud_Click;
            k++;

            _opciones.Items.Add("Confirmar recepción");
            _opciones.Items[k].Name = "ConfirmarRecepcion";
            _opciones.Items[k].Click += ConfirmarRecepcion_Click;
            k++;

            _opciones.Items.Add(new ToolStripSeparator());
            k++;

            _opciones.Items.Add("Detalle recepción de material de la línea");
            _opciones.Items[k].Name = "DetalleRecepcion";
            _opciones.Items[k].Click += DetalleRecepcion_Click;
            k++;

            this.ewbtOpciones.ContextMenuStrip = _opciones;
            this.ewbtOpciones.ContextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
            this.ewbtOpciones.ContextMenuStrip = null;

        }

        /// <summary>
        /// Opens the receipt detail of the current line, saves the line and repaints that row;
        /// refused when the document has no valid lines or the line has no article.
        /// </summary>
        private void DetalleRecepcion_Click(object sender, EventArgs e)
        {
            if (this._oDocPedInt._Documento_Vacio())
            {
                this._MessageBox("No hay líneas validas para realizar esta operación.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }
            DocPedIntLinea _oLinea = (DocPedIntLinea)mantegridLinies._Grid.CurrentRow.DataBoundItem;
            if (_oLinea != null)
            {
                if (string.IsNullOrWhiteSpace(_oLinea._Articulo))
                {
                    this._MessageBox("El artículo no puede estar en blanco",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }
                _oLinea._Show(false);
                _oLinea._Save();

                this.mantegridLinies.Refresh();
                Pintar_Lineas(this.mantegridLinies._CurrentCel.RowIndex);
            }

        }

        /// <summary>
        /// Confirms receipt on the whole document, then redraws and repaints every row; refused
        /// when the document has no valid lines.
        /// </summary>
        private void ConfirmarRecepcion_Click(object sender, EventArgs e)
        {
            if (this._oDocPedInt._Documento_Vacio())
            {
                this._MessageBox("No hay líneas validas para realizar esta operación.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }
            this._oDocPedInt._Confirmar_Recepcion();

            this.mantegridLinies._Grid.Refresh();
            Pintar_Lineas(-1);
        }

        /// <summary>
        /// Confirms the request unless the document has no valid lines or the user is restricted by
        /// the confirmation option.
        /// </summary>
        private void ConfirmarSolicitud_Click(object sender, EventArgs e)
        {
            if (this._oDocPedInt._Documento_Vacio())
            {
                this._MessageBox("No hay líneas validas para realizar esta operación.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            if ((_cUsuario != "SUPERVISOR") && this._bNoPermitirModificarConfirmadas)
            {
                this._MessageBox("Denegado el acceso para poder confirmar la solicitud." + Environment.NewLine + "Para tener acceso deberá consultar con el Supervisor",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            this._oDocPedInt._Confirmar_Solicitud();
            this.mantegridLinies._Grid.Refresh();
            Pintar_Lineas(-1);
        }


        /// <summary>
        /// Shows document error messages in Torbetro mode and the automatic numbering failure;
        /// empty messages are ignored.
        /// </summary>
        private void _Error_Message_After(string tcMissatge)
        {
            if (!string.IsNullOrEmpty(tcMissatge))
            {
                FUNCTIONS._MessageBox(tcMissatge, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
            }
        }
        #endregion

        /// <summary>
        /// Before printing, saves the document, clears the filters and supplies the report data;
        /// the CONFIRM and SERVIDAS columns get a two-decimal mask with thousands grouping, so
        /// 1234.5 prints as 1,234.50.
        /// </summary>
        private void btImprimir1__Click_Before(ref bool tlOk)
        {
            this._oDocPedInt._Save();
            this.btDocPedIntImprimir1._Filtros.Clear();
            this.btDocPedIntImprimir1._DataTable = this._oDocPedInt._DatosReport();

            this.btDocPedIntImprimir1._DataTable.Columns["CONFIRM"].ExtendedProperties.Add("Mascara", "#,#0.00");
            this.btDocPedIntImprimir1._DataTable.Columns["SERVIDAS"].ExtendedProperties.Add("Mascara", "#,#0.00");
            this.btDocPedIntImprimir1._Report = "solicitudmaterial.report";
        }

        /// <summary>
        /// Disposes the designer container, which also holds the tooltip and each options menu
        /// built in ewbtOpciones_Click.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with the top toolbar, the header panel and the lines grid, plus the
        /// event wiring for number entry, warehouse boxes, navigation, buttons and form events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocPedInt));
            this.btBrowArticulo = new brinoria.botones.btBrowArticulo();
            this.btManteArticulos = new brinoria.botones.btManteArticulos();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.btDocPedIntNuevo = new brinoria.objetos.ewbutton();
            this.btDocPedIntBorrar = new brinoria.objetos.ewbutton();
            this.btDocPedIntObserva = new brinoria.objetos.ewbutton();
            this.btDocPedIntAnadir = new btDocPedIntAnadir();
            this.btDocPedIntImprimir1 = new brinoria.botones.Clases.btImprimir();
            this.mantegridLinies = new brinoria.objetos.UserControls.Mantegrid();
            this.ewSelloEnUso1 = new brinoria.objetos.UserControls.ewSelloEnUso();
            this.txtDelegaciones1 = new brinoria.txtbox.UserControls.txtDelegaciones();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtAlmacen2 = new brinoria.txtbox.UserControls.txtAlmacen();
            this.txtAlmacen1 = new brinoria.txtbox.UserControls.txtAlmacen();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabelAlmDest = new brinoria.objetos.ewlabel();
            this.ewlabelAlmIni = new brinoria.objetos.ewlabel();
            this.ewdateFecha = new brinoria.objetos.ewdate();
            this.ewtextboxNumero = new brinoria.objetos.ewtextbox();
            this.ewlabelReferencia = new brinoria.objetos.ewlabel();
            this.ewlabelNumero = new brinoria.objetos.ewlabel();
            this.ewlabelFecha = new brinoria.objetos.ewlabel();
            this.ewtextboxReferencia = new brinoria.objetos.ewtextbox();
            this.ewlabelEstado = new brinoria.objetos.ewlabel();
            this.ewPanelTop = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanelTop = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewbuttonCaptura = new ewbuttonCaptura();
            this.ewbuttonAlbRegu = new ewbuttonAlbRegu();
            this.ewbtOpciones = new brinoria.objetos.ewbutton();
            this.btSalir = new brinoria.botones.btSalir();
            this.btNavegacion = new brinoria.botones.UserControls.btNavegacion();
            this.ewPanelBorderCabecera = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewChTraspasar = new brinoria.objetos.ewcheckbox();
            this.ewPanelBorderDetalle = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTop.SuspendLayout();
            this.ewFlowLayoutPanelTop.SuspendLayout();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewPanelBorderDetalle._Panel.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btBrowArticulo
            // 
            this.btBrowArticulo._PropiedadesDeEstilos._ColorTransparenteImagen = System.Drawing.Color.White;
            this.btBrowArticulo._Tooltip = "";
            this.btBrowArticulo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btBrowArticulo.Image = ((System.Drawing.Image)(resources.GetObject("btBrowArticulo.Image")));
            this.btBrowArticulo.Location = new System.Drawing.Point(175, 5);
            this.btBrowArticulo.Name = "btBrowArticulo";
            this.btBrowArticulo.NombreMantenimiento = "ARTICULO";
            this.btBrowArticulo.Size = new System.Drawing.Size(25, 25);
            this.btBrowArticulo.TabIndex = 0;
            this.toolTips.SetToolTip(this.btBrowArticulo, "Listado de artículos (F4)");
            this.btBrowArticulo.UseVisualStyleBackColor = true;
            this.btBrowArticulo._Click_After += new brinoria.botones.btBrowser._Click_After_Handler(this.btBrowArticulo1__Click_After);
            // 
            // btManteArticulos
            // 
            this.btManteArticulos._Codigo = "";
            this.btManteArticulos._Form = "Articulo";
            this.btManteArticulos._NombreManteNet = "ARTICULO";
            this.btManteArticulos._Tooltip = "";
            this.btManteArticulos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteArticulos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btManteArticulos.Image = ((System.Drawing.Image)(resources.GetObject("btManteArticulos.Image")));
            this.btManteArticulos.Location = new System.Drawing.Point(200, 5);
            this.btManteArticulos.Name = "btManteArticulos";
            this.btManteArticulos.Size = new System.Drawing.Size(25, 25);
            this.btManteArticulos.TabIndex = 1;
            this.toolTips.SetToolTip(this.btManteArticulos, "Mantenimiento de artículos (F5)");
            this.btManteArticulos.UseVisualStyleBackColor = true;
            // 
            // btDocPedIntNuevo
            // 
            this.btDocPedIntNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btDocPedIntNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btDocPedIntNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btDocPedIntNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btDocPedIntNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btDocPedIntNuevo._Tooltip = "";
            this.btDocPedIntNuevo.FlatAppearance.BorderSize = 0;
            this.btDocPedIntNuevo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDocPedIntNuevo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocPedIntNuevo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btDocPedIntNuevo.Location = new System.Drawing.Point(3, 3);
            this.btDocPedIntNuevo.Name = "btDocPedIntNuevo";
            this.btDocPedIntNuevo.Size = new System.Drawing.Size(75, 55);
            this.btDocPedIntNuevo.TabIndex = 1;
            this.btDocPedIntNuevo.Text = "Nuevo";
            this.btDocPedIntNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTips.SetToolTip(this.btDocPedIntNuevo, "Nueva solicitud");
            this.btDocPedIntNuevo.UseVisualStyleBackColor = true;
            this.btDocPedIntNuevo.Click += new System.EventHandler(this.btDocPedIntNuevo1_Click);
            // 
            // btDocPedIntBorrar
            // 
            this.btDocPedIntBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btDocPedIntBorrar._Tooltip = "";
            this.btDocPedIntBorrar.FlatAppearance.BorderSize = 0;
            this.btDocPedIntBorrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDocPedIntBorrar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btDocPedIntBorrar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btDocPedIntBorrar.Location = new System.Drawing.Point(84, 3);
            this.btDocPedIntBorrar.Name = "btDocPedIntBorrar";
            this.btDocPedIntBorrar.Size = new System.Drawing.Size(75, 55);
            this.btDocPedIntBorrar.TabIndex = 2;
            this.btDocPedIntBorrar.Text = "Borrar";
            this.btDocPedIntBorrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTips.SetToolTip(this.btDocPedIntBorrar, "Borrar solicitud");
            this.btDocPedIntBorrar.UseVisualStyleBackColor = true;
            this.btDocPedIntBorrar.Click += new System.EventHandler(this.btDocPedIntBorrar1_Click);
            // 
            // btDocPedIntObserva
            // 
            this.btDocPedIntObserva._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btDocPedIntObserva._Tooltip = "";
            this.btDocPedIntObserva.FlatAppearance.BorderSize = 0;
            this.btDocPedIntObserva.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDocPedIntObserva.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btDocPedIntObserva.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btDocPedIntObserva.Location = new System.Drawing.Point(246, 3);
            this.btDocPedIntObserva.Name = "btDocPedIntObserva";
            this.btDocPedIntObserva.Size = new System.Drawing.Size(75, 55);
            this.btDocPedIntObserva.TabIndex = 4;
            this.btDocPedIntObserva.Text = "Observa.";
            this.btDocPedIntObserva.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTips.SetToolTip(this.btDocPedIntObserva, "Observaciones de la solicitud");
            this.btDocPedIntObserva.UseVisualStyleBackColor = true;
            this.btDocPedIntObserva.Click += new System.EventHandler(this.btDocPedIntObserva1_Click);
            // 
            // btDocPedIntAnadir
            // 
            this.btDocPedIntAnadir._DocPedInt = null;
            this.btDocPedIntAnadir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btDocPedIntAnadir._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btDocPedIntAnadir._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btDocPedIntAnadir._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btDocPedIntAnadir._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btDocPedIntAnadir._TeclaRapida = brinoria.formul.TeclasRapidas.Control_S;
            this.btDocPedIntAnadir._Tooltip = "";
            this.btDocPedIntAnadir.FlatAppearance.BorderSize = 0;
            this.btDocPedIntAnadir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDocPedIntAnadir.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btDocPedIntAnadir.Image = ((System.Drawing.Image)(resources.GetObject("btDocPedIntAnadir.Image")));
            this.btDocPedIntAnadir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btDocPedIntAnadir.Location = new System.Drawing.Point(327, 3);
            this.btDocPedIntAnadir.Name = "btDocPedIntAnadir";
            this.btDocPedIntAnadir.Size = new System.Drawing.Size(75, 55);
            this.btDocPedIntAnadir.TabIndex = 5;
            this.btDocPedIntAnadir.Text = "Solicitar";
            this.btDocPedIntAnadir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTips.SetToolTip(this.btDocPedIntAnadir, "Solicitar artículos");
            this.btDocPedIntAnadir.UseVisualStyleBackColor = true;
            // 
            // btDocPedIntImprimir1
            // 
            this.btDocPedIntImprimir1._DataTable = null;
            this.btDocPedIntImprimir1._FieldNameOnAutosizeForze = "";
            this.btDocPedIntImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btDocPedIntImprimir1._Filtros")));
            this.btDocPedIntImprimir1._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btDocPedIntImprimir1._FiltrosNormales")));
            this.btDocPedIntImprimir1._Modulo = "";
            this.btDocPedIntImprimir1._PathFolder = "";
            this.btDocPedIntImprimir1._Printer = "";
            this.btDocPedIntImprimir1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btDocPedIntImprimir1._Report = "";
            this.btDocPedIntImprimir1._ReportName = "";
            this.btDocPedIntImprimir1._SetFieldRandomBackColor = false;
            this.btDocPedIntImprimir1._TipoAccion = null;
            this.btDocPedIntImprimir1._TipoEtiqueta = null;
            this.btDocPedIntImprimir1._TipoReport = default(brinoria.reports.Report.TipoReport);
            this.btDocPedIntImprimir1._Title = "";
            this.btDocPedIntImprimir1._TitlePreview = "";
            this.btDocPedIntImprimir1._Tooltip = "";
            this.btDocPedIntImprimir1._WorksWithDivisa = false;
            this.btDocPedIntImprimir1.FlatAppearance.BorderSize = 0;
            this.btDocPedIntImprimir1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDocPedIntImprimir1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btDocPedIntImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btDocPedIntImprimir1.Image")));
            this.btDocPedIntImprimir1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btDocPedIntImprimir1.Location = new System.Drawing.Point(165, 3);
            this.btDocPedIntImprimir1.Name = "btDocPedIntImprimir1";
            this.btDocPedIntImprimir1.Size = new System.Drawing.Size(75, 55);
            this.btDocPedIntImprimir1.TabIndex = 3;
            this.btDocPedIntImprimir1.Text = "Imprimir";
            this.btDocPedIntImprimir1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTips.SetToolTip(this.btDocPedIntImprimir1, "Imprimir solicitud");
            this.btDocPedIntImprimir1.UseVisualStyleBackColor = true;
            // 
            // mantegridLinies
            // 
            this.mantegridLinies._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridLinies._Anadir_Text = "&Añadir";
            this.mantegridLinies._Anadir_Tooltip = "";
            this.mantegridLinies._Anadir_Visible = true;
            this.mantegridLinies._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridLinies._Borrar_Text = "&Borrar";
            this.mantegridLinies._Borrar_Tooltip = "";
            this.mantegridLinies._Borrar_Visible = true;
            this.mantegridLinies._CurrentCel = null;
            this.mantegridLinies._Insertar_Text = "Insertar";
            this.mantegridLinies._Insertar_Tooltip = "";
            this.mantegridLinies._Insertar_Visible = false;
            this.mantegridLinies._InsertarConIntro = true;
            this.mantegridLinies._ManteTRel = null;
            this.mantegridLinies._MostrarBrowMante = false;
            this.mantegridLinies._ReadOnly = false;
            this.mantegridLinies._RecuadroVisible = false;
            this.mantegridLinies._Tactil = false;
            this.mantegridLinies._Texto_Borrar_Registro = "";
            this.mantegridLinies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mantegridLinies.Location = new System.Drawing.Point(0, 0);
            this.mantegridLinies.Name = "mantegridLinies";
            this.mantegridLinies.Padding = new System.Windows.Forms.Padding(4);
            this.mantegridLinies.Size = new System.Drawing.Size(987, 414);
            this.mantegridLinies.TabIndex = 2;
            this.mantegridLinies.Enter += new System.EventHandler(this.mantegridLinies_Enter);
            // 
            // ewSelloEnUso1
            // 
            this.ewSelloEnUso1._Documento = null;
            this.ewSelloEnUso1._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewSelloEnUso1._Imagen = null;
            this.ewSelloEnUso1._MarcoSelloTextoMostrar = false;
            this.ewSelloEnUso1._Modo_Diseño = false;
            this.ewSelloEnUso1._SelloColorFondo = System.Drawing.Color.Red;
            this.ewSelloEnUso1._TextoColor = System.Drawing.Color.White;
            this.ewSelloEnUso1._TextoSello = "En uso";
            this.ewSelloEnUso1._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Texto;
            this.ewSelloEnUso1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewSelloEnUso1.BackColor = System.Drawing.Color.Transparent;
            this.ewSelloEnUso1.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewSelloEnUso1.GlassColor = System.Drawing.Color.Transparent;
            this.ewSelloEnUso1.Location = new System.Drawing.Point(874, 14);
            this.ewSelloEnUso1.Name = "ewSelloEnUso1";
            this.ewSelloEnUso1.Opacity = 100;
            this.ewSelloEnUso1.Size = new System.Drawing.Size(97, 24);
            this.ewSelloEnUso1.TabIndex = 16;
            this.ewSelloEnUso1.TranspKey = System.Drawing.Color.White;
            this.ewSelloEnUso1.Visible = false;
            this.ewSelloEnUso1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ewlabelEnUso_MouseClick);
            // 
            // txtDelegaciones1
            // 
            this.txtDelegaciones1._Alto_Despleg_Combo = 106;
            this.txtDelegaciones1._Ancho_Despleg_Combo = 197;
            this.txtDelegaciones1._Autoload_Mante_FirstValue = false;
            this.txtDelegaciones1._Browser_Campo_Predet = "NOMBRE";
            this.txtDelegaciones1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtDelegaciones1._Browser_Clave = "CODIGO";
            this.txtDelegaciones1._Browser_Database = "TPV";
            this.txtDelegaciones1._Browser_Tabla = "DELEGACION";
            this.txtDelegaciones1._Browser_Titulo = "Listado de delegaciones";
            this.txtDelegaciones1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtDelegaciones1._CaracterAncho = ' ';
            this.txtDelegaciones1._Clave = "CODIGO";
            this.txtDelegaciones1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtDelegaciones1._Database = "TPV";
            this.txtDelegaciones1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDelegaciones1._Len = 10;
            this.txtDelegaciones1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtDelegaciones1._ListaTodosCodigos")));
            this.txtDelegaciones1._Mante = "DELEGACIONES";
            this.txtDelegaciones1._Mensaje_No_Existe = "El código de la delegación no existe";
            this.txtDelegaciones1._Mostrar_Mante = false;
            this.txtDelegaciones1._Mostrar_Mensaje = true;
            this.txtDelegaciones1._Nombre = "NOMBRE";
            this.txtDelegaciones1._Relleno = '\0';
            this.txtDelegaciones1._Tabla = "DELEGACION";
            this.txtDelegaciones1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtDelegaciones1._Valor_Vacio = true;
            this.txtDelegaciones1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDelegaciones1.Location = new System.Drawing.Point(360, 82);
            this.txtDelegaciones1.Margin = new System.Windows.Forms.Padding(2);
            this.txtDelegaciones1.Name = "txtDelegaciones1";
            this.txtDelegaciones1.Size = new System.Drawing.Size(330, 25);
            this.txtDelegaciones1.TabIndex = 11;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(244, 86);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(76, 17);
            this.ewlabel3.TabIndex = 10;
            this.ewlabel3.Text = "Delegación:";
            // 
            // txtAlmacen2
            // 
            this.txtAlmacen2._Alto_Despleg_Combo = 106;
            this.txtAlmacen2._Ancho_Despleg_Combo = 197;
            this.txtAlmacen2._Autoload_Mante_FirstValue = false;
            this.txtAlmacen2._Browser_Campo_Predet = "NOMBRE";
            this.txtAlmacen2._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAlmacen2._Browser_Clave = "CODIGO";
            this.txtAlmacen2._Browser_Database = "GESTION";
            this.txtAlmacen2._Browser_Tabla = "ALMACEN";
            this.txtAlmacen2._Browser_Titulo = "Listado de almacenes";
            this.txtAlmacen2._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAlmacen2._CaracterAncho = ' ';
            this.txtAlmacen2._Clave = "CODIGO";
            this.txtAlmacen2._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen2._Control_Valor_Vacio = true;
            this.txtAlmacen2._Database = "GESTION";
            this.txtAlmacen2._Delegacion = "";
            this.txtAlmacen2._Documento = null;
            this.txtAlmacen2._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen2._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen2._ListaTodosCodigos")));
            this.txtAlmacen2._Mante = "ALMACEN";
            this.txtAlmacen2._Mensaje_No_Existe = "El código de almacén no existe";
            this.txtAlmacen2._Mostrar_Mensaje = true;
            this.txtAlmacen2._Nombre = "NOMBRE";
            this.txtAlmacen2._Relleno = '0';
            this.txtAlmacen2._Tabla = "ALMACEN";
            this.txtAlmacen2._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen2._Valor_Vacio = true;
            this.txtAlmacen2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen2.Location = new System.Drawing.Point(360, 50);
            this.txtAlmacen2.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen2.Name = "txtAlmacen2";
            this.txtAlmacen2.Size = new System.Drawing.Size(330, 25);
            this.txtAlmacen2.TabIndex = 9;
            this.txtAlmacen2._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtAlmacen2__Codigo_Cambiado);
            this.txtAlmacen2.Enter += new System.EventHandler(this.txtAlmacen2_Enter);
            // 
            // txtAlmacen1
            // 
            this.txtAlmacen1._Alto_Despleg_Combo = 106;
            this.txtAlmacen1._Ancho_Despleg_Combo = 197;
            this.txtAlmacen1._Autoload_Mante_FirstValue = false;
            this.txtAlmacen1._Browser_Campo_Predet = "NOMBRE";
            this.txtAlmacen1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAlmacen1._Browser_Clave = "CODIGO";
            this.txtAlmacen1._Browser_Database = "GESTION";
            this.txtAlmacen1._Browser_Tabla = "ALMACEN";
            this.txtAlmacen1._Browser_Titulo = "Listado de almacenes";
            this.txtAlmacen1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAlmacen1._CaracterAncho = ' ';
            this.txtAlmacen1._Clave = "CODIGO";
            this.txtAlmacen1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen1._Control_Valor_Vacio = true;
            this.txtAlmacen1._Database = "GESTION";
            this.txtAlmacen1._Delegacion = "";
            this.txtAlmacen1._Documento = null;
            this.txtAlmacen1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen1._ListaTodosCodigos")));
            this.txtAlmacen1._Mante = "ALMACEN";
            this.txtAlmacen1._Mensaje_No_Existe = "El código de almacén no existe";
            this.txtAlmacen1._Mostrar_Mensaje = true;
            this.txtAlmacen1._Nombre = "NOMBRE";
            this.txtAlmacen1._Relleno = '0';
            this.txtAlmacen1._Tabla = "ALMACEN";
            this.txtAlmacen1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen1._Valor_Vacio = true;
            this.txtAlmacen1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen1.Location = new System.Drawing.Point(360, 18);
            this.txtAlmacen1.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen1.Name = "txtAlmacen1";
            this.txtAlmacen1.Size = new System.Drawing.Size(330, 25);
            this.txtAlmacen1.TabIndex = 7;
            this.txtAlmacen1._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtAlmacen1__Codigo_Cambiado);
            this.txtAlmacen1.Enter += new System.EventHandler(this.txtAlmacen1_Enter);
            // 
            // ewlabel1
            // 
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(700, 86);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(51, 17);
            this.ewlabel1.TabIndex = 12;
            this.ewlabel1.Text = "Estado:";
            // 
            // ewlabelAlmDest
            // 
            this.ewlabelAlmDest.AutoSize = true;
            this.ewlabelAlmDest.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAlmDest.Location = new System.Drawing.Point(244, 54);
            this.ewlabelAlmDest.Name = "ewlabelAlmDest";
            this.ewlabelAlmDest.Size = new System.Drawing.Size(69, 17);
            this.ewlabelAlmDest.TabIndex = 8;
            this.ewlabelAlmDest.Text = "Recibir en:";
            // 
            // ewlabelAlmIni
            // 
            this.ewlabelAlmIni.AutoSize = true;
            this.ewlabelAlmIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAlmIni.Location = new System.Drawing.Point(244, 22);
            this.ewlabelAlmIni.Name = "ewlabelAlmIni";
            this.ewlabelAlmIni.Size = new System.Drawing.Size(68, 17);
            this.ewlabelAlmIni.TabIndex = 6;
            this.ewlabelAlmIni.Text = "Solicitar a:";
            // 
            // ewdateFecha
            // 
            this.ewdateFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFecha._Intervalo_Ejercicio = false;
            this.ewdateFecha.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewdateFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewdateFecha.Location = new System.Drawing.Point(99, 50);
            this.ewdateFecha.Name = "ewdateFecha";
            this.ewdateFecha.Size = new System.Drawing.Size(126, 24);
            this.ewdateFecha.TabIndex = 3;
            // 
            // ewtextboxNumero
            // 
            this.ewtextboxNumero._CanChangeStyle = false;
            this.ewtextboxNumero._NoMostrarTecladoTactil = false;
            this.ewtextboxNumero._PasswordChar = '\0';
            this.ewtextboxNumero._SoloNumeros = true;
            this.ewtextboxNumero._Tactil_Teclat_Numeric = false;
            this.ewtextboxNumero._Tooltip = "";
            this.ewtextboxNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNumero.Location = new System.Drawing.Point(99, 18);
            this.ewtextboxNumero.Name = "ewtextboxNumero";
            this.ewtextboxNumero.Size = new System.Drawing.Size(82, 24);
            this.ewtextboxNumero.TabIndex = 1;
            this.ewtextboxNumero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtextboxNumero_KeyPress);
            this.ewtextboxNumero.Leave += new System.EventHandler(this.ewtextboxNumero_Leave);
            // 
            // ewlabelReferencia
            // 
            this.ewlabelReferencia.AutoSize = true;
            this.ewlabelReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelReferencia.Location = new System.Drawing.Point(21, 86);
            this.ewlabelReferencia.Name = "ewlabelReferencia";
            this.ewlabelReferencia.Size = new System.Drawing.Size(72, 17);
            this.ewlabelReferencia.TabIndex = 4;
            this.ewlabelReferencia.Text = "Referencia:";
            // 
            // ewlabelNumero
            // 
            this.ewlabelNumero.AutoSize = true;
            this.ewlabelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumero.Location = new System.Drawing.Point(21, 22);
            this.ewlabelNumero.Name = "ewlabelNumero";
            this.ewlabelNumero.Size = new System.Drawing.Size(59, 17);
            this.ewlabelNumero.TabIndex = 0;
            this.ewlabelNumero.Text = "Número:";
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.AutoSize = true;
            this.ewlabelFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFecha.Location = new System.Drawing.Point(21, 54);
            this.ewlabelFecha.Name = "ewlabelFecha";
            this.ewlabelFecha.Size = new System.Drawing.Size(44, 17);
            this.ewlabelFecha.TabIndex = 2;
            this.ewlabelFecha.Text = "Fecha:";
            // 
            // ewtextboxReferencia
            // 
            this.ewtextboxReferencia._CanChangeStyle = false;
            this.ewtextboxReferencia._NoMostrarTecladoTactil = false;
            this.ewtextboxReferencia._PasswordChar = '\0';
            this.ewtextboxReferencia._SoloNumeros = false;
            this.ewtextboxReferencia._Tactil_Teclat_Numeric = false;
            this.ewtextboxReferencia._Tooltip = "";
            this.ewtextboxReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxReferencia.Location = new System.Drawing.Point(99, 82);
            this.ewtextboxReferencia.Name = "ewtextboxReferencia";
            this.ewtextboxReferencia.Size = new System.Drawing.Size(126, 24);
            this.ewtextboxReferencia.TabIndex = 5;
            // 
            // ewlabelEstado
            // 
            this.ewlabelEstado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelEstado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewlabelEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEstado.Location = new System.Drawing.Point(759, 84);
            this.ewlabelEstado.Name = "ewlabelEstado";
            this.ewlabelEstado.Size = new System.Drawing.Size(212, 20);
            this.ewlabelEstado.TabIndex = 13;
            this.ewlabelEstado.Text = "lblEstado";
            this.ewlabelEstado.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewPanelTop
            // 
            this.ewPanelTop.BackColor = System.Drawing.Color.White;
            this.ewPanelTop.Controls.Add(this.ewFlowLayoutPanelTop);
            this.ewPanelTop.Controls.Add(this.btSalir);
            this.ewPanelTop.Controls.Add(this.btNavegacion);
            this.ewPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTop.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTop.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTop.Name = "ewPanelTop";
            this.ewPanelTop.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.ewPanelTop.Size = new System.Drawing.Size(1008, 80);
            this.ewPanelTop.TabIndex = 0;
            // 
            // ewFlowLayoutPanelTop
            // 
            this.ewFlowLayoutPanelTop.Controls.Add(this.btDocPedIntNuevo);
            this.ewFlowLayoutPanelTop.Controls.Add(this.btDocPedIntBorrar);
            this.ewFlowLayoutPanelTop.Controls.Add(this.btDocPedIntImprimir1);
            this.ewFlowLayoutPanelTop.Controls.Add(this.btDocPedIntObserva);
            this.ewFlowLayoutPanelTop.Controls.Add(this.btDocPedIntAnadir);
            this.ewFlowLayoutPanelTop.Controls.Add(this.ewbuttonCaptura);
            this.ewFlowLayoutPanelTop.Controls.Add(this.ewbuttonAlbRegu);
            this.ewFlowLayoutPanelTop.Controls.Add(this.ewbtOpciones);
            this.ewFlowLayoutPanelTop.Location = new System.Drawing.Point(0, 10);
            this.ewFlowLayoutPanelTop.Name = "ewFlowLayoutPanelTop";
            this.ewFlowLayoutPanelTop.Size = new System.Drawing.Size(733, 60);
            this.ewFlowLayoutPanelTop.TabIndex = 0;
            // 
            // ewbuttonCaptura
            // 
            this.ewbuttonCaptura._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbuttonCaptura._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.ewbuttonCaptura._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.ewbuttonCaptura._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.ewbuttonCaptura._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.ewbuttonCaptura._TeclaRapida = brinoria.formul.TeclasRapidas.Control_C;
            this.ewbuttonCaptura._Tooltip = "Capturar artículos";
            this.ewbuttonCaptura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonCaptura.FlatAppearance.BorderSize = 0;
            this.ewbuttonCaptura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbuttonCaptura.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbuttonCaptura.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonCaptura.Image")));
            this.ewbuttonCaptura.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbuttonCaptura.Location = new System.Drawing.Point(408, 3);
            this.ewbuttonCaptura.Name = "ewbuttonCaptura";
            this.ewbuttonCaptura.Size = new System.Drawing.Size(75, 55);
            this.ewbuttonCaptura.TabIndex = 6;
            this.ewbuttonCaptura.Text = "Capturar";
            this.ewbuttonCaptura.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbuttonCaptura.UseVisualStyleBackColor = true;
            this.ewbuttonCaptura.Click += new System.EventHandler(this.ewbuttonCaptura_Click);
            // 
            // ewbuttonAlbRegu
            // 
            this.ewbuttonAlbRegu._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbuttonAlbRegu._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.ewbuttonAlbRegu._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.ewbuttonAlbRegu._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.ewbuttonAlbRegu._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.ewbuttonAlbRegu._TeclaRapida = brinoria.formul.TeclasRapidas.Control_R;
            this.ewbuttonAlbRegu._Tooltip = "Generar documento";
            this.ewbuttonAlbRegu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonAlbRegu.FlatAppearance.BorderSize = 0;
            this.ewbuttonAlbRegu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbuttonAlbRegu.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbuttonAlbRegu.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonAlbRegu.Image")));
            this.ewbuttonAlbRegu.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbuttonAlbRegu.Location = new System.Drawing.Point(489, 3);
            this.ewbuttonAlbRegu.Name = "ewbuttonAlbRegu";
            this.ewbuttonAlbRegu.Size = new System.Drawing.Size(75, 55);
            this.ewbuttonAlbRegu.TabIndex = 7;
            this.ewbuttonAlbRegu.Text = "Traspaso";
            this.ewbuttonAlbRegu.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbuttonAlbRegu.UseVisualStyleBackColor = true;
            this.ewbuttonAlbRegu.Click += new System.EventHandler(this.ewbuttonAlbRegu_Click);
            // 
            // ewbtOpciones
            // 
            this.ewbtOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtOpciones._Tooltip = "";
            this.ewbtOpciones.FlatAppearance.BorderSize = 0;
            this.ewbtOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtOpciones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtOpciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtOpciones.Location = new System.Drawing.Point(570, 3);
            this.ewbtOpciones.Name = "ewbtOpciones";
            this.ewbtOpciones.Size = new System.Drawing.Size(66, 55);
            this.ewbtOpciones.TabIndex = 8;
            this.ewbtOpciones.Text = "Opciones";
            this.ewbtOpciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtOpciones.UseVisualStyleBackColor = true;
            this.ewbtOpciones.Click += new System.EventHandler(this.ewbtOpciones_Click);
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._Tooltip = "";
            this.btSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.btSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSalir.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btSalir.Image = ((System.Drawing.Image)(resources.GetObject("btSalir.Image")));
            this.btSalir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btSalir.Location = new System.Drawing.Point(926, 13);
            this.btSalir.Name = "btSalir";
            this.btSalir.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btSalir.Size = new System.Drawing.Size(75, 55);
            this.btSalir.TabIndex = 2;
            this.btSalir.Text = "&Salir";
            this.btSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btSalir.UseVisualStyleBackColor = true;
            this.btSalir.Click += new System.EventHandler(this.btSalir1_Click);
            // 
            // btNavegacion
            // 
            this.btNavegacion._BackColor = System.Drawing.Color.Transparent;
            this.btNavegacion._Clave = null;
            this.btNavegacion._Condicion = "";
            this.btNavegacion._DataBase = null;
            this.btNavegacion._DataTableNavegacion = null;
            this.btNavegacion._Tabla = null;
            this.btNavegacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btNavegacion.BackColor = System.Drawing.Color.Transparent;
            this.btNavegacion.Location = new System.Drawing.Point(732, 24);
            this.btNavegacion.Name = "btNavegacion";
            this.btNavegacion.Size = new System.Drawing.Size(188, 32);
            this.btNavegacion.TabIndex = 1;
            this.btNavegacion._Click_After += new brinoria.botones.UserControls.btNavegacion._Click_After_Handler(this.btNavegacion1__Click_After);
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            // 
            // ewPanelBorderCabecera._Panel
            // 
            this.ewPanelBorderCabecera._Panel.AllowDrop = true;
            this.ewPanelBorderCabecera._Panel.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelBorderCabecera._Panel.Controls.Add(this.ewpanel1);
            this.ewPanelBorderCabecera._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorderCabecera._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelBorderCabecera._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorderCabecera._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorderCabecera._Panel.Name = "_Panel";
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(987, 125);
            this.ewPanelBorderCabecera._Panel.TabIndex = 0;
            this.ewPanelBorderCabecera.AllowDrop = true;
            this.ewPanelBorderCabecera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelBorderCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorderCabecera.Location = new System.Drawing.Point(8, 88);
            this.ewPanelBorderCabecera.Margin = new System.Windows.Forms.Padding(8);
            this.ewPanelBorderCabecera.Name = "ewPanelBorderCabecera";
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(989, 127);
            this.ewPanelBorderCabecera.TabIndex = 83;
            // 
            // ewpanel1
            // 
            this.ewpanel1.BackColor = System.Drawing.Color.White;
            this.ewpanel1.Controls.Add(this.ewChTraspasar);
            this.ewpanel1.Controls.Add(this.txtDelegaciones1);
            this.ewpanel1.Controls.Add(this.ewSelloEnUso1);
            this.ewpanel1.Controls.Add(this.ewlabel3);
            this.ewpanel1.Controls.Add(this.ewlabelNumero);
            this.ewpanel1.Controls.Add(this.txtAlmacen2);
            this.ewpanel1.Controls.Add(this.ewlabelEstado);
            this.ewpanel1.Controls.Add(this.txtAlmacen1);
            this.ewpanel1.Controls.Add(this.ewtextboxReferencia);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Controls.Add(this.ewlabelFecha);
            this.ewpanel1.Controls.Add(this.ewlabelAlmDest);
            this.ewpanel1.Controls.Add(this.ewlabelReferencia);
            this.ewpanel1.Controls.Add(this.ewlabelAlmIni);
            this.ewpanel1.Controls.Add(this.ewtextboxNumero);
            this.ewpanel1.Controls.Add(this.ewdateFecha);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(987, 125);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewChTraspasar
            // 
            this.ewChTraspasar._GuardarEnSettings = false;
            this.ewChTraspasar._OpcionConfiguracion = "";
            this.ewChTraspasar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewChTraspasar.AutoSize = true;
            this.ewChTraspasar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewChTraspasar.Location = new System.Drawing.Point(825, 52);
            this.ewChTraspasar.Name = "ewChTraspasar";
            this.ewChTraspasar.Size = new System.Drawing.Size(152, 20);
            this.ewChTraspasar.TabIndex = 18;
            this.ewChTraspasar.Text = "Traspasar a la central";
            this.ewChTraspasar.UseVisualStyleBackColor = true;
            // 
            // ewPanelBorderDetalle
            // 
            this.ewPanelBorderDetalle._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            // 
            // ewPanelBorderDetalle._Panel
            // 
            this.ewPanelBorderDetalle._Panel.AllowDrop = true;
            this.ewPanelBorderDetalle._Panel.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelBorderDetalle._Panel.Controls.Add(this.ewpanel3);
            this.ewPanelBorderDetalle._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorderDetalle._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelBorderDetalle._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorderDetalle._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorderDetalle._Panel.Name = "_Panel";
            this.ewPanelBorderDetalle._Panel.Size = new System.Drawing.Size(987, 414);
            this.ewPanelBorderDetalle._Panel.TabIndex = 0;
            this.ewPanelBorderDetalle.AllowDrop = true;
            this.ewPanelBorderDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelBorderDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorderDetalle.Location = new System.Drawing.Point(8, 227);
            this.ewPanelBorderDetalle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelBorderDetalle.Name = "ewPanelBorderDetalle";
            this.ewPanelBorderDetalle.Size = new System.Drawing.Size(989, 416);
            this.ewPanelBorderDetalle.TabIndex = 84;
            // 
            // ewpanel3
            // 
            this.ewpanel3.BackColor = System.Drawing.Color.White;
            this.ewpanel3.Controls.Add(this.btBrowArticulo);
            this.ewpanel3.Controls.Add(this.btManteArticulos);
            this.ewpanel3.Controls.Add(this.mantegridLinies);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(987, 414);
            this.ewpanel3.TabIndex = 0;
            // 
            // frmDocPedInt
            // 
            this._AplicarEstilos = false;
            this._ToolTip = this.toolTips;
            this.ClientSize = new System.Drawing.Size(1008, 653);
            this.Controls.Add(this.ewPanelBorderCabecera);
            this.Controls.Add(this.ewPanelTop);
            this.Controls.Add(this.ewPanelBorderDetalle);
            this.MinimumSize = new System.Drawing.Size(1024, 691);
            this.Name = "frmDocPedInt";
            this.ShowIcon = false;
            this.Text = "Solicitud de material";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDocPedInt_FormClosing);
            this.Load += new System.EventHandler(this.frmDocPedInt_Load);
            this.Shown += new System.EventHandler(this.frmDocPedInt_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmDocPedInt_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmDocPedInt_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTop.ResumeLayout(false);
            this.ewFlowLayoutPanelTop.ResumeLayout(false);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewPanelBorderDetalle._Panel.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
