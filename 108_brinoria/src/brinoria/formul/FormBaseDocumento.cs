/*
 * Ties a dynamically typed document object to a Windows Forms editing screen: a header with New,
 * Delete, Print and Exit buttons, a navigation bar, a date picker, an "in use" stamp and a grid of
 * lines. A derived form calls _Constructor_Base with its document, which subscribes to the
 * document's maintenance state changes and runs _Configurar_Documento to lay out the grid and hook
 * up the form's events. Each change to _EstadoDocumento runs CambioEstado, which refreshes, binds
 * and locks the controls. Navigation, line edits, deletion and closing all go through the
 * document's _Abandonar_Documento before leaving the current record. Dispose undoes the
 * subscriptions and clears the document's back reference to the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.ewbase;
using System.Windows.Forms.DataVisualization.Charting;
using brinoria.images;
using brinoria.objetos.UserControls;
using brinoria.botones.UserControls;
using brinoria.botones;
using brinoria.formul;
using brinoria.objetos;
using velnetor;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.functions;
using brinoria.contabilidad;

namespace brinoria.formul {
    public class FormBaseDocumento : FormBase {

        #region TeclasRapidas
        /// <summary>
        /// Assigns the keyboard shortcuts and matching tooltips to the four header buttons;
        /// _Configurar_Documento calls it after the button images are set.
        /// </summary>
        protected internal void TeclasRapidas() {
            btNuevo._TeclaRapida = brinoria.formul.TeclasRapidas.Control_N;
            btNuevo._Tooltip = "Nuevo (Ctrl+N)";

            btBorrar._TeclaRapida = brinoria.formul.TeclasRapidas.Control_B;
            btBorrar._Tooltip = "Borrar (Ctrl+B)";

            btImprimir._TeclaRapida = brinoria.formul.TeclasRapidas.Control_I;
            btImprimir._Tooltip = "Imprimir (Ctrl+I)";

            btSalir._TeclaRapida = brinoria.formul.TeclasRapidas.Control_S;
            btSalir._Tooltip = "Salir (Ctrl+S)";
        }
        #endregion

        #region "Variables Generales"
        /// <summary>
        /// Backing field for UltimoCodigoDocumento; the base ActualizarUltimoCodigoCargado sets it
        /// to an empty string when the form closes.
        /// </summary>
        private string _UltimcoCodigoDocumento;
        private bool _lCargandoDocumento;
        private EstadosDocumento _oEstadosDocumento;
        /// <summary>
        /// Declared dynamic, so every member used on the document (_Save, _Load, _EnUso, _Fecha…)
        /// is resolved at run time, and a missing member only fails when that line runs.
        /// </summary>
        protected dynamic _oDocumento;
        private EnUso _loEnUso;
        #endregion

        #region "Implementación IDocumento"

        /// <summary>
        /// Read-only view of _oDocumento, which is set in _Constructor_Base and cleared in Dispose.
        /// </summary>
        public dynamic _Documento { get { return _oDocumento; } }

        /// <summary>
        /// Setting this always runs CambioEstado, even when the value is unchanged;
        /// _Cargar_Documento writes the field directly to skip that refresh.
        /// </summary>
        public EstadosDocumento _EstadoDocumento {
            get { return _oEstadosDocumento; }
            set {
                _oEstadosDocumento = value;
                CambioEstado();
            }
        }

        public string UltimoCodigoDocumento {
            get { return _UltimcoCodigoDocumento; }
            set { _UltimcoCodigoDocumento = value; }
        }

        #endregion

        #region "Propiedades Generales"
        //Identificador para controlar que se está cargando un documento (evitar que en txtFecha.ValueChanged _ValidarFecha se lance la excepción al cargar un documento de fuera del periodo)
        public bool _CargandoDocumento {
            get { return _lCargandoDocumento; }
            set { _lCargandoDocumento = value; }
        }

        /// <summary>
        /// Reports true only when a lock object exists, is in use and is not being edited; setting
        /// it is ignored while there is no lock object.
        /// </summary>
        public bool _EnUso {
            get {
                return (_loEnUso != null && _loEnUso._EnUso && !_loEnUso._Editando);
            }
            set {
                if (_loEnUso != null) {
                    _loEnUso._CambiarBloqueo(value, true, "");
                }
            }
        }

        #endregion

        #region "Variables propias"
        /// <summary>
        /// The active period bounds are read from global variables once, when the form is built,
        /// and _ValidarFecha rejects any date outside them.
        /// </summary>
        public DateTime _PeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        public DateTime _PeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        protected String _cEmpresa = "";
        #endregion

        /// <summary>
        /// Company code, date-picker interval and background colour are only set when running as
        /// the executable, which keeps the designer from reading global settings.
        /// </summary>
        public FormBaseDocumento() {
            InitializeComponent();
            if (EW_GLOBAL._EsEjecutable) {
                _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                // Turns off the picker's own exercise interval, because _ValidarFecha checks the
                // period against _PeriodoIni and _PeriodoFin.
                txtFecha._Intervalo_Ejercicio = false;

                String _color = FUNCIONESESTILOS._GetValueProperty("brinoria.objetos.UserControls.ewPanel", "_ColorFondo");
                BackColor = System.Drawing.ColorTranslator.FromHtml(_color);
            }
        }

        #region "Manejadores Eventos del documento"
        /// <summary>
        /// Maps the document's maintenance state onto the form state: SinRegistro and
        /// EsperandoCodigo give NoHayDocumento, MostrandoRegistro and EditandoRegistro give
        /// HayDocumento, EntrandoNuevo passes through, and any other value leaves the state alone.
        /// </summary>
        private void FormBaseDocumento__Mantenimiento_Estado_Change(ewMante._EstadosMantenimiento teEstado) {
            switch (teEstado) {
                case ewMante._EstadosMantenimiento.SinRegistro:
                    _EstadoDocumento = EstadosDocumento.NoHayDocumento;
                    break;
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    _EstadoDocumento = EstadosDocumento.NoHayDocumento;
                    break;
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    _EstadoDocumento = EstadosDocumento.HayDocumento;
                    break;
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    _EstadoDocumento = EstadosDocumento.HayDocumento;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    _EstadoDocumento = EstadosDocumento.EntrandoNuevo;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// After abandoning the current document, re-reads the read-only status, since the empty
        /// form may have a different access level.
        /// </summary>
        protected void btNuevo_Click(object sender, EventArgs e) {
            _Nuevo_Documento();
            _EstadoReadOnlyDocumento();
        }
        private void btBorrar_Click(object sender, EventArgs e) {
            // A document flagged as in use cannot be deleted; the user gets a warning and
            // _Borrar_Documento is not reached.
            if (_Documento._EnUso) {
                FUNCTIONS._MessageBox("El documento actual está \"En uso\" y no se puede borrar.", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                return;
            }
            _Borrar_Documento();
        }
        private void btImprimir_Click(object sender, EventArgs e) {
            _Imprimir();
        }

        private void txtFecha_Validating(object sender, CancelEventArgs e) {
            // Validation runs only when the date differs from the picker's previous value, so
            // leaving the field without changing it never triggers the period check.
            if (txtFecha.Value != txtFecha._OldValue && !_ValidarFecha()) e.Cancel = true;
        }

        /// <summary>
        /// Only a right-click on the stamp offers to unlock the document.
        /// </summary>
        void lbEnUso_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Right) return;
            _Desbloquear_Documento();
        }
        #endregion

        #region "Métodos externos Delegados"
        /// <summary>
        /// The last loaded code is stored before leaving the document; if _Abandonar_Documento
        /// refuses, the close is cancelled and the form stays open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {
            if (_Documento != null) {
                ActualizarUltimoCodigoCargado();
                if (!_Documento._Abandonar_Documento()) {
                    e.Cancel = true;
                }
            }
            base.OnFormClosing(e);
        }
        #endregion

        #region "Métodos virtuales a sobreescribir"

        /// <summary>
        /// Default clears the stored code; derived forms can override it to keep the code of the
        /// document just shown.
        /// </summary>
        protected virtual void ActualizarUltimoCodigoCargado() {
           UltimoCodigoDocumento = "";
        }

        #region "Eventos formulario"
        /// <summary>
        /// Called from _Configurar_Documento; each handler here must be removed again in
        /// _CancelarSubscripcionEventos, which Dispose calls.
        /// </summary>
        protected virtual void _SubscripcionEventos() {
            btNuevo.Click += btNuevo_Click;
            btImprimir.Click += btImprimir_Click;
            btBorrar.Click += btBorrar_Click;

            txtFecha.Validating += txtFecha_Validating;

            lbEnUso.MouseClick += lbEnUso_MouseClick;

            btNavegacion._Click_Before += _BtNavegacion__Click_Before;
            btNavegacion._Click_After += _BtNavegacion__Click_After;

            this.KeyPress += FormDocument_KeyPress;
            this.Shown += FormBaseDocumento_Shown;
        }

        protected virtual void _CancelarSubscripcionEventos() {
            btNuevo.Click -= btNuevo_Click;
            btImprimir.Click -= btImprimir_Click;
            btBorrar.Click -= btBorrar_Click;

            txtFecha.Validating -= txtFecha_Validating;

            lbEnUso.MouseClick -= lbEnUso_MouseClick;

            btNavegacion._Click_Before -= _BtNavegacion__Click_Before;
            btNavegacion._Click_After -= _BtNavegacion__Click_After;

            this.KeyPress -= FormDocument_KeyPress;
            this.Shown -= FormBaseDocumento_Shown;
        }

        /// <summary>
        /// When the form is first shown, the lock state and read-only status are applied once
        /// before any navigation.
        /// </summary>
        private void FormBaseDocumento_Shown(object sender, EventArgs e){
            _Bloquear_Controles();
            _EstadoReadOnlyDocumento();
        }
        #endregion

        #region "Eventos Mantegrid"
        /// <summary>
        /// Hooks the line grid's events to the virtual handlers below;
        /// _CancelarSubscripcionEventosMantegrid, called from Dispose, removes the same set.
        /// </summary>
        protected virtual void _SubscripcionEventosMantegrid() {
            mantegridLinies._Row_New_Before += _MantegridLinies__Row_New_Before;
            mantegridLinies._RowChange += _MantegridLinies__RowChange;
            mantegridLinies._DataSource_Row_New_Event += _MantegridLinies__DataSource_Row_New_Event;
            mantegridLinies._DataSource_Row_Delete_Event += _MantegridLinies__DataSource_Row_Delete_Event;
            mantegridLinies._ColChange += _MantegridLinies__ColChange;
            mantegridLinies._BeforeColChange += _MantegridLinies__BeforeColChange;
        }

        protected virtual void _CancelarSubscripcionEventosMantegrid() {
            mantegridLinies._Row_New_Before -= _MantegridLinies__Row_New_Before;
            mantegridLinies._RowChange -= _MantegridLinies__RowChange;
            mantegridLinies._DataSource_Row_New_Event -= _MantegridLinies__DataSource_Row_New_Event;
            mantegridLinies._DataSource_Row_Delete_Event -= _MantegridLinies__DataSource_Row_Delete_Event;
            mantegridLinies._ColChange -= _MantegridLinies__ColChange;
            mantegridLinies._BeforeColChange -= _MantegridLinies__BeforeColChange;
        }
        #endregion

        #region "Eventos navegación"
        /// <summary>
        /// The derived hook may veto first; only if it leaves tlOk true is the document saved and
        /// then abandoned, and abandon's result decides whether navigation goes ahead.
        /// </summary>
        protected virtual void _BtNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk) {
            _NavegacionClickBefore(teAccion, ref tlOk);
            if (tlOk) {
                _Documento._Save();
                tlOk = _Documento._Abandonar_Documento();
                this.txtFecha.Initialize();
            }
        }

        /// <summary>
        /// Navigation passes the new record's keys as a dictionary; null keys mean nothing was
        /// reached and the method returns before any change.
        /// </summary>
        protected virtual void _BtNavegacion__Click_After(EW_GLOBAL._AccionsBotonera teAccion, object toClaves) {
            bool lCargar = false;
            Dictionary<string, object> loClaves = (Dictionary<string, object>)toClaves;

            if (loClaves == null) return;

            lCargar = true;
            // Any key that is blank or whitespace means there is no complete record, e.g.
            // {"numero": " "} leaves lCargar false, while {"numero": "42"} keeps it true.
            foreach (object loClave in loClaves.Values) {
                if (String.IsNullOrWhiteSpace(loClave.ToString())) {
                    lCargar = false;
                    break;
                }
            }

            //Estados para la navegación
            if (lCargar && _EstadoDocumento != EstadosDocumento.HayDocumento || !lCargar && _EstadoDocumento != EstadosDocumento.NoHayDocumento) {
                // The state is only reassigned when it differs from the target, so a move between
                // two loaded records does not run CambioEstado a second time before the refresh
                // below.
                if (lCargar) {
                    _EstadoDocumento = EstadosDocumento.HayDocumento;
                }
                else {
                    _EstadoDocumento = EstadosDocumento.NoHayDocumento;
                }
            }

            // For frmAsientos the key-driven refresh comes before binding; every other form binds
            // first and then refreshes with the keys.
            if (this is frmAsientos) {
                _Refrescar_Controles(loClaves);
                _Binding();
            }
            else {
                _Binding();
                _Refrescar_Controles(loClaves);
            }
            _Bloquear_Controles();
            _EstadoReadOnlyDocumento();
          
        }

        protected virtual void _NavegacionClickBefore(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk) { }
        #endregion

        #region "Eventos del Formulario Mantenimiento de líneas"
        /// <summary>
        /// A new row in the grid's data source adds a line to the document and then re-evaluates
        /// locking, which may change once the document has lines.
        /// </summary>
        protected virtual void _MantegridLinies__DataSource_Row_New_Event(int tnInsertLinea) {
            _Documento._AddLinea();
            _Bloquear_Controles();
        }

        /// <summary>
        /// Rows are deleted by grid index after a Yes/No confirmation that defaults to No; once the
        /// last line is gone, the whole document is deleted without asking a second time.
        /// </summary>
        protected virtual void _MantegridLinies__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete) {
            if (_MessageBox("¿Seguro que desea borrar la línea seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.Yes) {
                _Documento._DeleteLinea(trRowDelete.Index);
                _Bloquear_Controles();
                if (_Documento._Documento_Vacio()) {
                    _Borrar_Documento(false);
                }
            }
        }

        /// <summary>
        /// Vetoes adding a new line while the document does not pass _Es_Valido.
        /// </summary>
        protected virtual void _MantegridLinies__Row_New_Before(ref bool tlOk, bool tlInsert) {
            if (!_Documento._Es_Valido()) tlOk = false;
        }

        /// <summary>
        /// Column setup is redone on each move to a real row; a null row (no current row) is
        /// ignored.
        /// </summary>
        protected virtual void _MantegridLinies__RowChange(DataGridViewRow tdgvCurrentRow) {
            if (tdgvCurrentRow == null) return;
            _Configurar_Columnas();
        }
        #endregion

        #endregion

        /// <summary>
        /// Mirrors _Constructor_Base: it removes the state handler from whichever of the known
        /// document types was subscribed, and Dispose calls it first.
        /// </summary>
        protected virtual void _CancelarEventos_Constructor_Base() {
            //Cancel Eventos // Determinar qué documento se está cargando
            if (_Documento is DocumentoBase) {
                ((DocumentoBase)_Documento)._Mantenimiento_Estado_Change -= FormBaseDocumento__Mantenimiento_Estado_Change;
            }
            else {
                if (_Documento is StockAlbTraspaso) {
                    ((StockAlbTraspaso)_Documento)._Mantenimiento_Estado_Change -= FormBaseDocumento__Mantenimiento_Estado_Change;
                }
                if (_Documento is StockAlbRegulari) {
                    ((StockAlbRegulari)_Documento)._Mantenimiento_Estado_Change -= FormBaseDocumento__Mantenimiento_Estado_Change;
                }
                if (_Documento is StockInventario) {
                    ((StockInventario)_Documento)._Mantenimiento_Estado_Change -= FormBaseDocumento__Mantenimiento_Estado_Change;
                }
                if (_Documento is StockINI) {
                    ((StockINI)_Documento)._Mantenimiento_Estado_Change -= FormBaseDocumento__Mantenimiento_Estado_Change;
                }
            }
        }

        /// <summary>
        /// Must be called by each derived form with its document; later methods dereference
        /// _Documento without null checks. DocumentoBase is tested first, and the stock types are
        /// only tried when it is not one.
        /// </summary>
        protected virtual void _Constructor_Base(object toDocumento) {
            _oDocumento = toDocumento;

            //Subscripción Eventos // Determinar qué documento se está cargando
            if (_Documento is DocumentoBase) {
                ((DocumentoBase)_Documento)._Mantenimiento_Estado_Change += FormBaseDocumento__Mantenimiento_Estado_Change;
            }
            else {
                if (_Documento is StockAlbTraspaso) {
                    ((StockAlbTraspaso)_Documento)._Mantenimiento_Estado_Change += FormBaseDocumento__Mantenimiento_Estado_Change;
                }
                if (_Documento is StockAlbRegulari) {
                    ((StockAlbRegulari)_Documento)._Mantenimiento_Estado_Change += FormBaseDocumento__Mantenimiento_Estado_Change;
                }
                if (_Documento is StockInventario) {
                    ((StockInventario)_Documento)._Mantenimiento_Estado_Change += FormBaseDocumento__Mantenimiento_Estado_Change;
                }
                if (_Documento is StockINI) {
                    ((StockINI)_Documento)._Mantenimiento_Estado_Change += FormBaseDocumento__Mantenimiento_Estado_Change;
                }
            }

            // Gives the document a reference back to this form; Dispose sets it back to null.
            _Documento._oForm = this;
            _Configurar_Documento();
        }

        /// <summary>
        /// Escape is swallowed so that no beep sounds; with no document loaded it exits through
        /// btSalir, otherwise it abandons the current document as New would.
        /// </summary>
        protected virtual void FormDocument_KeyPress(object sender, KeyPressEventArgs e){
            //KeyPress = Escape 
            if (e.KeyChar == (char)27){
                
                e.Handled = true; //si lo comentamos sonará el pitido de escape
                e.KeyChar = (char)0;
                
                if (_EstadoDocumento == EstadosDocumento.NoHayDocumento) btSalir.PerformClick();
                else _Nuevo_Documento();
            }
        }

        /// <summary>
        /// Función que realiza todas las configuraciones iniciales de los componentes generales del documentos
        /// </summary>
        protected virtual void _Configurar_Documento() {
            // Everything here is skipped in the designer, so no events are hooked and no layout is
            // changed at design time.
            if (!DesignMode) {

                //Comprueba la existencia de varias tabpage y en el caso de que solo haya una, se encarga de modificar la visualización (ocultar tabControl)
                if (ewtabcontrolLineas.TabPages.Count < 2) { 
                    ewpanelLineasInterior.Controls.Remove(ewtabcontrolLineas);                    
                    ewtabcontrolLineas.Visible = false;
                } 
                else {                    
                    ewpanelLineasInterior.Controls.Remove(mantegridLinies);
                    tabPageLineas.Controls.Add(mantegridLinies);
                    mantegridLinies.Top = 0;
                    mantegridLinies.Left = 0;
                    mantegridLinies.Width = tabPageLineas.Width;
                    mantegridLinies.Height = tabPageLineas.Height;
                }
                _SubscripcionEventos();
                _Configurar_Documento_Columnas_Grid();

                btSalir.Image = brinoria.images.Properties.Resources.salir;
                btNuevo.Image = brinoria.images.Properties.Resources.doc_new;
                btBorrar.Image = brinoria.images.Properties.Resources.doc_delete;
                btImprimir.Image = brinoria.images.Properties.Resources.doc_print;

                TeclasRapidas();
            }
        }

        #region "Métodos genéricos"
        /// <summary>
        /// Prints through the document and returns focus to the line grid.
        /// </summary>
        protected virtual void _Imprimir() {
            _Documento._Print();
            mantegridLinies.Focus();
        }

        /// <summary>
        /// Rejects any date before _PeriodoIni or after _PeriodoFin, records the error on the
        /// document and puts the document's current date back into the picker.
        /// </summary>
        protected virtual bool _ValidarFecha() {
            if (txtFecha.Value < _PeriodoIni || txtFecha.Value > _PeriodoFin) {
                this._Documento._Mensaje_Error = "La fecha introducida no pertenece al ejercicio activo.";
                this.txtFecha.Value = _Documento._Fecha;
                return false;
            }
            return true;
        }

        /// <summary>
        /// llPreguntar false is used when the last line is removed; the document is only reset to a
        /// new, empty one if _Delete reports success.
        /// </summary>
        protected virtual void _Borrar_Documento(bool llPreguntar = true) {
            DialogResult lrResult = DialogResult.Yes;
            if (llPreguntar) {
                lrResult = _MessageBox("¿Seguro que desea borrar el documento actual?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No);
            }
            if (lrResult == System.Windows.Forms.DialogResult.Yes) {
                if (_Documento._Delete()) {
                    _Documento._New();
                    _EstadoDocumento = EstadosDocumento.NoHayDocumento;
                }
            }
        }

        /// <summary>
        /// frmAsientos refreshes, binds and locks for every state and moves focus only when there
        /// is no document; other forms do this only for NoHayDocumento and HayDocumento, so
        /// EntrandoNuevo changes nothing on screen.
        /// </summary>
        protected virtual void CambioEstado() {
            if (this is frmAsientos) {
                _Refrescar_Controles();
                _Binding();
                _Bloquear_Controles();
                if (_oEstadosDocumento == EstadosDocumento.NoHayDocumento)
                {
                    _Pasar_Foco_Numero();
                }
            }
            else {
                switch (_oEstadosDocumento) {
                    case EstadosDocumento.NoHayDocumento:
                        _Refrescar_Controles();
                        _Binding();
                        _Bloquear_Controles();
                        _Pasar_Foco_Numero();
                        break;
                    case EstadosDocumento.HayDocumento:
                        _Refrescar_Controles();
                        _Binding();
                        _Bloquear_Controles();
                        break;
                }
            }
        }

        /// <summary>
        /// The date picker is reset even when _Abandonar_Documento refuses and the current document
        /// stays.
        /// </summary>
        protected virtual void _Nuevo_Documento() {
            if (_Documento._Abandonar_Documento()) {
                _EstadoDocumento = EstadosDocumento.NoHayDocumento;
            }
            txtFecha.Initialize();
        }

        /// <summary>
        /// Default focus target when there is no document is the date picker; derived forms can
        /// move it to a number field.
        /// </summary>
        protected virtual void _Pasar_Foco_Numero() {
            txtFecha.Focus();
        }

        /// <summary>
        /// Método para refrescar controles especiales(Labels, etc), sinedo necesario sobreescribirlo
        /// </summary>
        protected virtual void _Refrescar_Controles(Dictionary<string,object> toClaves = null) {
            _Refrescar_Observaciones();
        }

        /// <summary>
        /// Función para cargar los datos en todos los componentes del documento
        /// </summary>
        protected virtual void _Cargar_Documento(bool tlNavegacion = false) {
            
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento && !_Documento._Abandonar_Documento()) {
                return;
            }
            _CargandoDocumento = true;
            _oEstadosDocumento = EstadosDocumento.HayDocumento;
            if (!tlNavegacion) {
                _Documento._New();
                    _Documento._Fecha = txtFecha.Value;
                _Cargar_Propiedades_Documento();
            }
            _Documento._Load();

            _Binding();
            _Bloquear_Controles();
            _Refrescar_Observaciones();
            Text = _GetReadOnlyText(_ReadOnly);

            _CargandoDocumento = false;
        }

        #region "Control en uso y solo lectura"
        /// <summary>
        /// Only checked outside the designer, with full screen access and an ewMante document;
        /// title and components change only when the result differs from the last applied value,
        /// and the method returns false when not checked.
        /// </summary>
        private bool _EstadoReadOnlyDocumento() {
            bool lbValidado = false;
            if (!DesignMode && _NivelAcceso == _TiposAccesosPantalla.Completo && _Documento is ewMante) {
                lbValidado = _Documento._Validar_Solo_Lectura();
                if (lbValidado != _AddonSoloLectura) {
                    _AddonSoloLectura = lbValidado;
                    Text = _GetReadOnlyText(lbValidado);
                    _SetReadOnlyComponents(_AddonSoloLectura);
                }
            }
            return lbValidado;
        }

        /// <summary>
        /// Adds or removes the read-only marker without doubling it, e.g. "Facturas" with true
        /// gives "Facturas (Sólo lectura) ", and that text with false gives "Facturas" after
        /// Replace and Trim.
        /// </summary>
        private string _GetReadOnlyText(bool tbAddonSoloLectura) {
            if (tbAddonSoloLectura && Text.Contains("(Sólo lectura)")) {
                return Text;
            }
            if (!tbAddonSoloLectura) {
                return Text.Replace("(Sólo lectura)", "").Trim();
            }
            return Text + " (Sólo lectura) ";
        }

        /// <summary>
        /// Establece la propiedad _ReadOnly del formulario, para contener el nivel de acceso del documento actual.
        /// También podemos deshabilitar componentes adicionales en este método.
        /// </summary>
        /// <param name="tbReadOnly">true si el módulo debe ser de solo lectura, false en caso contrario</param>
        private void _SetReadOnlyComponents(bool tbReadOnly) {
            // Even in read-only mode New and the in-use stamp stay enabled, so the user can still
            // start another document or ask to unlock.
            _ReadOnly = tbReadOnly;
            btNuevo.Enabled = true;
            lbEnUso.Enabled = true;
        }

        /// <summary>
        /// Last read-only value applied by _EstadoReadOnlyDocumento; it starts false.
        /// </summary>
        private bool _AddonSoloLectura { get; set; }
        #endregion

        protected virtual void _Binding() {
            if (DesignMode)
                return;

            // Drops the first existing binding before adding one, so that repeated calls do not
            // stack bindings on the picker's Value.
            if(txtFecha.DataBindings.Count > 0) txtFecha.DataBindings.RemoveAt(0);
            // Binds the picker's Value two-way to the document's _Fecha with formatting enabled;
            // this is why the document must be set before binding.
            txtFecha.DataBindings.Add("Value", _oDocumento, "_Fecha", true);
        }

        protected virtual void _Bloquear_Controles() {
            // Read-only when the document says so or an ewMante document fails its read-only
            // validation; the stamp is both shown and enabled only while the document is in use.
            bool _lReadOnly = _Documento._Solo_Lectura || (_Documento is ewMante && _Documento._Validar_Solo_Lectura());
            if (_ReadOnly != _lReadOnly) {
                _ReadOnly = _lReadOnly;
            }
            lbEnUso.Visible = lbEnUso.Enabled = _Documento._EnUso;
            Refresh();
        }

        private void RefreshSello() {
        }
  
        /// <summary>
        /// Called by _Cargar_Documento right after _New, before _Load; the base only copies the
        /// picker's date, and overrides add other header values.
        /// </summary>
        protected virtual void _Cargar_Propiedades_Documento() {
            _Documento._Fecha = txtFecha.Value;
        }

        protected virtual void _MantegridLinies__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk){
        }

        protected virtual void _MantegridLinies__ColChange(DataGridViewCell tdgvCurrentCel) {
        }

        /// <summary>
        /// Called from _Refrescar_Controles and _Cargar_Documento; empty here, for derived forms to
        /// show observations.
        /// </summary>
        protected virtual void _Refrescar_Observaciones(){
        }

        /// <summary>
        /// Called once from _Configurar_Documento, after the grid has been placed in its panel or
        /// tab page.
        /// </summary>
        protected virtual void _Configurar_Documento_Columnas_Grid(){
        }

        /// <summary>
        /// Runs each time the grid moves to a non-null row.
        /// </summary>
        protected virtual void _Configurar_Columnas() {
        }

        /// <summary>
        /// Cada formulario de documento se tendrá que hacer cargo de bloquear los controles que ya no se utilicen
        /// </summary>
        protected virtual void _Bloquear_Controles_Especificos(bool tlEnabled, bool tlBloqueado) { }

        protected virtual void _Observaciones_Documento() {
        }

        /// <summary>
        /// Leaving is allowed only when the document can be abandoned.
        /// </summary>
        protected virtual void _Comprobaciones_Antes_Salir(ref bool tlOk) {
            tlOk = _Documento._Abandonar_Documento();
        }

        /// <summary>
        /// If the document is in use, a confirmation (default No) releases the lock; either way the
        /// document is reloaded and the read-only status and stamp are updated afterwards.
        /// </summary>
        public void _Desbloquear_Documento() {
            if (_Documento._EnUso) {
                if (_MessageBox(_Documento._MensajeEnUso, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes) {
                    _Documento._Bloquear_Documento(false);
                }
            }
            else {
                FUNCTIONS._MessageBox("El documento actual ya no está \"En uso\"", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
            }
            _Cargar_Documento();
            _EstadoReadOnlyDocumento();
            
            lbEnUso.Visible = 
            lbEnUso.Enabled = _Documento._EnUso;
        }
        #endregion






        /// <summary>
        /// Builds the fixed layout: a top bar with the header and navigation buttons, a bordered
        /// header holding the date and in-use stamp, and a lines panel that holds both the grid and
        /// the tab control, one of which _Configurar_Documento later removes.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBaseDocumento));
            this.ewpanelBotonesCabecera = new brinoria.objetos.ewpanel();
            this.ewpanelBotoneraSalir = new brinoria.objetos.ewpanel();
            this.btSalir = new brinoria.botones.btSalir();
            this.btNavegacion = new brinoria.botones.UserControls.btNavegacion();
            this.ewpanelCabecera = new brinoria.objetos.ewpanel();
            this.btImprimir = new brinoria.objetos.ewbutton();
            this.btBorrar = new brinoria.objetos.ewbutton();
            this.btNuevo = new brinoria.objetos.ewbutton();
            this.ewPanelBorderCabecera = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewPanelContenido = new brinoria.objetos.ewpanel();
            this.lbEnUso = new brinoria.objetos.UserControls.ewSelloEnUso();
            this.txtFecha = new brinoria.objetos.ewdate();
            this.ewlabelFecha = new brinoria.objetos.ewlabel();
            this.mantegridLinies = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanelLineas = new brinoria.objetos.ewpanel();
            this.ewpanelLineasInterior = new brinoria.objetos.ewpanel();
            this.ewtabcontrolLineas = new brinoria.objetos.ewtabcontrol();
            this.tabPageLineas = new brinoria.objetos.ewTabPage();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelBotonesCabecera.SuspendLayout();
            this.ewpanelBotoneraSalir.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelBotonesCabecera
            // 
            this.ewpanelBotonesCabecera.BackColor = System.Drawing.Color.White;
            this.ewpanelBotonesCabecera.Controls.Add(this.ewpanelBotoneraSalir);
            this.ewpanelBotonesCabecera.Controls.Add(this.ewpanelCabecera);
            this.ewpanelBotonesCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelBotonesCabecera.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelBotonesCabecera.Location = new System.Drawing.Point(0, 0);
            this.ewpanelBotonesCabecera.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelBotonesCabecera.Name = "ewpanelBotonesCabecera";
            this.ewpanelBotonesCabecera.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.ewpanelBotonesCabecera.Size = new System.Drawing.Size(1013, 80);
            this.ewpanelBotonesCabecera.TabIndex = 82;
            // 
            // ewpanelBotoneraSalir
            // 
            this.ewpanelBotoneraSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelBotoneraSalir.Controls.Add(this.btSalir);
            this.ewpanelBotoneraSalir.Controls.Add(this.btNavegacion);
            this.ewpanelBotoneraSalir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelBotoneraSalir.Location = new System.Drawing.Point(733, 8);
            this.ewpanelBotoneraSalir.Name = "ewpanelBotoneraSalir";
            this.ewpanelBotoneraSalir.Size = new System.Drawing.Size(268, 60);
            this.ewpanelBotoneraSalir.TabIndex = 6;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir._Tooltip = "";
            this.btSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.btSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSalir.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btSalir.Image = ((System.Drawing.Image)(resources.GetObject("btSalir.Image")));
            this.btSalir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btSalir.Location = new System.Drawing.Point(190, 2);
            this.btSalir.Name = "btSalir";
            this.btSalir.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btSalir.Size = new System.Drawing.Size(75, 55);
            this.btSalir.TabIndex = 4;
            this.btSalir.Text = "&Salir";
            this.btSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btSalir.UseVisualStyleBackColor = true;
            // 
            // btNavegacion
            // 
            this.btNavegacion._BackColor = System.Drawing.Color.Transparent;
            this.btNavegacion._Clave = null;
            this.btNavegacion._Condicion = "";
            this.btNavegacion._DataBase = null;
            this.btNavegacion._DataTableNavegacion = null;
            this.btNavegacion._Tabla = null;
            this.btNavegacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btNavegacion.BackColor = System.Drawing.Color.Transparent;
            this.btNavegacion.Location = new System.Drawing.Point(4, 15);
            this.btNavegacion.Name = "btNavegacion";
            this.btNavegacion.Size = new System.Drawing.Size(188, 32);
            this.btNavegacion.TabIndex = 3;
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Controls.Add(this.btImprimir);
            this.ewpanelCabecera.Controls.Add(this.btBorrar);
            this.ewpanelCabecera.Controls.Add(this.btNuevo);
            this.ewpanelCabecera.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelCabecera.Location = new System.Drawing.Point(12, 8);
            this.ewpanelCabecera.Name = "ewpanelCabecera";
            this.ewpanelCabecera.Size = new System.Drawing.Size(715, 60);
            this.ewpanelCabecera.TabIndex = 5;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir._Tooltip = "";
            this.btImprimir.FlatAppearance.BorderSize = 0;
            this.btImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btImprimir.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btImprimir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btImprimir.Location = new System.Drawing.Point(149, 2);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(70, 55);
            this.btImprimir.TabIndex = 2;
            this.btImprimir.Text = "Imprimir";
            this.btImprimir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btImprimir.UseVisualStyleBackColor = true;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar._Tooltip = "";
            this.btBorrar.FlatAppearance.BorderSize = 0;
            this.btBorrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBorrar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btBorrar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btBorrar.Location = new System.Drawing.Point(76, 2);
            this.btBorrar.Name = "btBorrar";
            this.btBorrar.Size = new System.Drawing.Size(70, 55);
            this.btBorrar.TabIndex = 1;
            this.btBorrar.Text = "Borrar";
            this.btBorrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btBorrar.UseVisualStyleBackColor = true;
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNuevo._Tooltip = "";
            this.btNuevo.FlatAppearance.BorderSize = 0;
            this.btNuevo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btNuevo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btNuevo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btNuevo.Location = new System.Drawing.Point(3, 2);
            this.btNuevo.Name = "btNuevo";
            this.btNuevo.Size = new System.Drawing.Size(70, 55);
            this.btNuevo.TabIndex = 0;
            this.btNuevo.Text = "Nuevo";
            this.btNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btNuevo.UseVisualStyleBackColor = true;
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelBorderCabecera._Panel.AllowDrop = true;
            this.ewPanelBorderCabecera._Panel.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelBorderCabecera._Panel.Controls.Add(this.ewPanelContenido);
            this.ewPanelBorderCabecera._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorderCabecera._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelBorderCabecera._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorderCabecera._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorderCabecera._Panel.Name = "_Panel";
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(994, 106);
            this.ewPanelBorderCabecera._Panel.TabIndex = 0;
            this.ewPanelBorderCabecera.AllowDrop = true;
            this.ewPanelBorderCabecera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelBorderCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorderCabecera.Location = new System.Drawing.Point(8, 88);
            this.ewPanelBorderCabecera.Margin = new System.Windows.Forms.Padding(8);
            this.ewPanelBorderCabecera.Name = "ewPanelBorderCabecera";
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(996, 108);
            this.ewPanelBorderCabecera.TabIndex = 83;
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.BackColor = System.Drawing.Color.White;
            this.ewPanelContenido.Controls.Add(this.lbEnUso);
            this.ewPanelContenido.Controls.Add(this.txtFecha);
            this.ewPanelContenido.Controls.Add(this.ewlabelFecha);
            this.ewPanelContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelContenido.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelContenido.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewPanelContenido.Location = new System.Drawing.Point(0, 0);
            this.ewPanelContenido.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContenido.Name = "ewPanelContenido";
            this.ewPanelContenido.Size = new System.Drawing.Size(994, 106);
            this.ewPanelContenido.TabIndex = 81;
            // 
            // lbEnUso
            // 
            this.lbEnUso._Documento = null;
            this.lbEnUso._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEnUso._Imagen = null;
            this.lbEnUso._MarcoSelloTextoMostrar = false;
            this.lbEnUso._Modo_Diseño = false;
            this.lbEnUso._SelloColorFondo = System.Drawing.Color.Red;
            this.lbEnUso._TextoColor = System.Drawing.Color.White;
            this.lbEnUso._TextoSello = "En uso";
            this.lbEnUso._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Texto;
            this.lbEnUso.BackColor = System.Drawing.Color.Transparent;
            this.lbEnUso.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEnUso.GlassColor = System.Drawing.Color.Transparent;
            this.lbEnUso.Location = new System.Drawing.Point(692, 20);
            this.lbEnUso.Name = "lbEnUso";
            this.lbEnUso.Opacity = 100;
            this.lbEnUso.Size = new System.Drawing.Size(103, 27);
            this.lbEnUso.TabIndex = 80;
            this.lbEnUso.TranspKey = System.Drawing.Color.White;
            this.lbEnUso.Visible = false;
            // 
            // txtFecha
            // 
            this.txtFecha._ErrorValidation = false;
            this.txtFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._Intervalo_Ejercicio = false;
            this.txtFecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecha.Location = new System.Drawing.Point(75, 23);
            this.txtFecha.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.Size = new System.Drawing.Size(120, 24);
            this.txtFecha.TabIndex = 1;
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.AutoSize = true;
            this.ewlabelFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFecha.Location = new System.Drawing.Point(12, 27);
            this.ewlabelFecha.Name = "ewlabelFecha";
            this.ewlabelFecha.Size = new System.Drawing.Size(44, 17);
            this.ewlabelFecha.TabIndex = 0;
            this.ewlabelFecha.Text = "Fecha:";
            // 
            // mantegridLinies
            // 
            this.mantegridLinies._Anadir_Location = new System.Drawing.Point(1, 221);
            this.mantegridLinies._Anadir_Text = "&Añadir";
            this.mantegridLinies._Anadir_Tooltip = "";
            this.mantegridLinies._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridLinies._Borrar_Text = "&Borrar";
            this.mantegridLinies._Borrar_Tooltip = "";
            this.mantegridLinies._CurrentCel = null;
            this.mantegridLinies._Insertar_Text = "Insertar";
            this.mantegridLinies._Insertar_Tooltip = "";
            this.mantegridLinies._InsertarConIntro = true;
            this.mantegridLinies._ManteTRel = null;
            this.mantegridLinies._MostrarBrowMante = false;
            this.mantegridLinies._ReadOnly = false;
            this.mantegridLinies._RecuadroVisible = false;
            this.mantegridLinies._Tactil = false;
            this.mantegridLinies._Texto_Borrar_Registro = "";
            this.mantegridLinies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegridLinies.BackColor = System.Drawing.Color.White;
            this.mantegridLinies.Location = new System.Drawing.Point(3, 2);
            this.mantegridLinies.Name = "mantegridLinies";
            this.mantegridLinies.Padding = new System.Windows.Forms.Padding(4);
            this.mantegridLinies.Size = new System.Drawing.Size(992, 562);
            this.mantegridLinies.TabIndex = 27;
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelLineas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewpanelLineas.Controls.Add(this.ewpanelLineasInterior);
            this.ewpanelLineas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelLineas.Location = new System.Drawing.Point(8, 202);
            this.ewpanelLineas.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLineas.Name = "ewpanelLineas";
            this.ewpanelLineas.Size = new System.Drawing.Size(996, 415);
            this.ewpanelLineas.TabIndex = 85;
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelLineasInterior.BackColor = System.Drawing.Color.White;
            this.ewpanelLineasInterior.Controls.Add(this.mantegridLinies);
            this.ewpanelLineasInterior.Controls.Add(this.ewtabcontrolLineas);
            this.ewpanelLineasInterior.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelLineasInterior.Location = new System.Drawing.Point(1, 1);
            this.ewpanelLineasInterior.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLineasInterior.Name = "ewpanelLineasInterior";
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(994, 413);
            this.ewpanelLineasInterior.TabIndex = 86;
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolLineas.Controls.Add(this.tabPageLineas);
            this.ewtabcontrolLineas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolLineas.Location = new System.Drawing.Point(2, 4);
            this.ewtabcontrolLineas.Name = "ewtabcontrolLineas";
            this.ewtabcontrolLineas.SelectedIndex = 0;
            this.ewtabcontrolLineas.Size = new System.Drawing.Size(987, 406);
            this.ewtabcontrolLineas.TabIndex = 28;
            // 
            // tabPageLineas
            // 
            this.tabPageLineas.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageLineas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tabPageLineas.Location = new System.Drawing.Point(4, 25);
            this.tabPageLineas.Name = "tabPageLineas";
            this.tabPageLineas.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLineas.Size = new System.Drawing.Size(979, 377);
            this.tabPageLineas.TabIndex = 0;
            this.tabPageLineas.Text = "Líneas";
            // 
            // FormBaseDocumento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1013, 626);
            this.Controls.Add(this.ewpanelLineas);
            this.Controls.Add(this.ewPanelBorderCabecera);
            this.Controls.Add(this.ewpanelBotonesCabecera);
            this.Name = "FormBaseDocumento";
            this.Text = "frmBaseDocumento";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelBotonesCabecera.ResumeLayout(false);
            this.ewpanelBotoneraSalir.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region "IDisposable Members"
        private IContainer components;
        private bool _disposed = false;

        /// <summary>
        /// The _disposed flag makes repeat calls do nothing. Event handlers are removed before the
        /// document's back reference is cleared and _oDocumento is set to null, because the cancel
        /// methods still read _Documento.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (_disposed) return;
            if (disposing) {
                _CancelarEventos_Constructor_Base();
                _CancelarSubscripcionEventosMantegrid();
                _CancelarSubscripcionEventos();
                
                if(_Documento != null) _oDocumento._oForm = null;
                _oDocumento = null;   

                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
            _disposed = true;
        }
        #endregion
        private ewpanel ewpanelBotonesCabecera;
        public ewbutton btNuevo;
        public ewbutton btBorrar;
        public ewbutton btImprimir;
        public btSalir btSalir;
        public btNavegacion btNavegacion;
        public ewPanelBorder ewPanelBorderCabecera;
        public ewpanel ewPanelContenido;
        public ewSelloEnUso lbEnUso;
        public ewdate txtFecha;
        public ewlabel ewlabelFecha;
        /// <summary>
        /// Its parent at run time is either ewpanelLineasInterior or tabPageLineas, depending on
        /// how many tab pages the form has.
        /// </summary>
        public Mantegrid mantegridLinies;
        public ewpanel ewpanelLineas;
        public ewpanel ewpanelLineasInterior;
        public ewpanel ewpanelCabecera;
        public ewtabcontrol ewtabcontrolLineas;
        public ewTabPage tabPageLineas;
        private ewpanel ewpanelBotoneraSalir;
    }
}
