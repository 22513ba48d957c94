using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;

namespace brinoria.objetos.UserControls
{
    public partial class Mantegrid : UserControl
    {
        #region Event
        /// <summary>
        /// Define el evento del userControl Mantegrid para la inserción de una fila en el origen de datos asociado
        /// </summary>
        public event _DataSource_Row_New_Event_Handler _DataSource_Row_New_Event;
        /// <summary>
        /// Define el evento del userControl Mantegrid para el borrado de una fila en el origen de datos asociado
        /// </summary>
        public event _DataSource_Row_Delete_Event_Handler _DataSource_Row_Delete_Event;
        /// <summary>
        /// Define los eventos del userControl Mantegrid para el borrado de una fila y antes de que se efectue el borrado
        /// </summary>
        public event _Row_Delete_Before_Handler _Row_Delete_Before;
        /// <summary>
        /// Define los eventos del userControl Mantegrid para el borrado de una fila y después del borrado
        /// </summary>
        public event _Row_Delete_After_Handler _Row_Delete_After;
        /// <summary>
        /// Define el evento del userControl Mantegrid para la inserción de una fila y antes de que se efectue la inserción
        /// </summary>
        public event _Row_New_Before_Handler _Row_New_Before;

        /// <summary>
        /// Delegado para lanzar el evento _Row_New_After
        /// </summary>
        /// <param name="tdgvRowLastInsert">Fila insertada</param>
        /// <param name="tlInsert">Si la fila se ha insertado en medio (y no añadido al final)</param>
        public delegate void _Row_New_After_Handler(DataGridViewRow tdgvRowLastInsert, bool tlInsert);
        /// <summary>
        /// Define el evento del userControl Mantegrid para la inserción de una fila y después de que se efectue la inserción
        /// </summary>
        public event _Row_New_After_Handler _Row_New_After;

        /// <summary>
        /// Delegado para lanzar el evento _Row_Ok
        /// </summary>
        /// <param name="tdgvRowLastInsert">Fila a validar</param>
        /// <param name="tlOk">El suscriptor lo pone a false si la fila no es válida</param>
        public delegate void _Row_Ok_Handler(DataGridViewRow tdgvRowLastInsert, ref bool tlOk);
        /// <summary>
        /// Define el evento del userControl Mantegrid para la validación de una fila
        /// </summary>
        public event _Row_Ok_Handler _Row_Ok;
        /// <summary>
        /// Define el evento RowChange del userControl Mantegrid
        /// </summary>
        public event _RowChange_Handler _RowChange;
        /// <summary>
        /// Define el evento _BeforeColChange del userControl Mantegrid
        /// </summary>
        public event _BeforeColChange_Handler _BeforeColChange;
        /// <summary>
        /// Define el evento _ColChange del userControl Mantegrid
        /// </summary>
        public event _ColChange_Handler _ColChange;
        /// <summary>
        /// Define el evento _Resize del userControl Mantegrid
        /// </summary>
        public event _Resize_Handler _Resize;
        /// <summary>
        /// Define el evento _CellClick del userControl Mantegrid
        /// </summary>
        public event _CellClick_Handler _CellClick;
        /// <summary>
        /// Define el evento _KeyDown del userControl Mantegrid
        /// </summary>
        public event _KeyDown_Handler _KeyDown;
        /// <summary>
        /// Define el evento _KeyPress del userControl Mantegrid
        /// </summary>
        public event _KeyPress_Handler _KeyPress;
        /// <summary>
        /// Define el evento _CellFormatting del userControl Mantegrid
        /// </summary>
        public event _CellFormatting_Handler _CellFormatting;
        /// <summary>
        /// Define el evento _RowPrePaint del userControl Mantegrid
        /// </summary>
        public event _RowPrePaint_Handler _RowPrePaint;
        /// <summary>
        /// Define el evento _CellValidating del userControl Mantegrid
        /// </summary>
        public event _CellValidating_Handler _CellValidating;
        /// <summary>
        /// Define el evento _F4_BeforeClick del userControl Mantegrid
        /// </summary>
        public event _F4_BeforeClick_Handler _F4_BeforeClick;
        /// <summary>
        /// Lanza el evento F4 Before del userControl Mantegrid
        /// </summary>
        /// <param name="toBrowser"></param>
        private void Lanzar_Evento_F4BeforeClick(ref brinoria.botones.btBrowser toBrowser)
        {
            // toBrowser is passed by reference, so a handler may substitute another browser
            // instance. The caller then continues with whatever the handler left in it.
            _F4_BeforeClick?.Invoke(this, ref toBrowser);
        }
        private void prepararEventoF4After()
        {

            this.btBrowserCol._Click_After -= (tlAceptar) => Evento_btBrowserArt_Click_After(tlAceptar, btBrowserCol);
            this.btBrowserCol._Click_After += (tlAceptar) => Evento_btBrowserArt_Click_After(tlAceptar, btBrowserCol);
        }

        /// <summary>
        /// Prepara la suscripción del evento _Click_After del browser asociado a una columna
        /// </summary>
        /// <param name="tcNomCol"></param>
        private void prepararEventoF4After(string tcNomCol)
        {
            // tcNomCol must be a key of _BrowColumn, or the indexer throws KeyNotFoundException.
            // The stored object is expected to be a btBrowser.
            brinoria.botones.btBrowser loBrowser = this._BrowColumn[tcNomCol] as brinoria.botones.btBrowser;
            loBrowser._Click_After -= (tlAceptar) => Evento_btBrowserArt_Click_After(tlAceptar, loBrowser);
            loBrowser._Click_After += (tlAceptar) => Evento_btBrowserArt_Click_After(tlAceptar, loBrowser);
        }
        /// <summary>
        /// Evento que se lanza cuando se acepta del browser
        /// </summary>
        private void Evento_btBrowserArt_Click_After(bool tlAceptar, brinoria.botones.btBrowser toBrowser)
        {
            // The browser that raised the event is passed by reference, so a _F4_AfterClick handler
            // that assigns a different object to its btBrowser argument replaces only this local copy.
            Lanzar_Evento_F4AfterClick(tlAceptar, ref toBrowser);
        }
        /// <summary>
        /// Define el evento _F4_AfterClick del userControl Mantegrid
        /// </summary>
        public event _F4_AfterClick_Handler _F4_AfterClick;

        /// <summary>
        /// Lanza el evento F4 After del userControl Mantegrid
        /// </summary>
        /// <param name="tlAceptar"></param>
        /// <param name="toBrowser"></param>
        private void Lanzar_Evento_F4AfterClick(bool tlAceptar, ref brinoria.botones.btBrowser toBrowser)
        {
            // As in the Before event, handlers receive the browser by reference and may swap the
            // instance the caller holds.
            _F4_AfterClick?.Invoke(this, tlAceptar, ref toBrowser);
        }
        /// <summary>
        /// Define el evento _F5_BeforeClick del userControl Mantegrid
        /// </summary>
        public event _F5_BeforeClick_Handler _F5_BeforeClick;
        /// <summary>
        /// Lanza el evento F5 Before del userControl Mantegrid
        /// </summary>
        /// <param name="toMante"></param>
        private void Lanzar_Evento_F5BeforeClick(ref brinoria.botones.btMante toMante)
        {
            // The maintenance button is passed by reference, so a handler can replace the instance
            // the caller goes on to use.
            _F5_BeforeClick?.Invoke(this, ref toMante);
        }
        #endregion


        #region Propiedades
        /// <summary>
        /// Returns the live dictionary rather than a copy. Changes made by callers are seen by the
        /// control and by _ManteTRel's setter.
        /// </summary>
        public Dictionary<string, List<ewbutton>> _BotonesAdicionales { get { return this._oBotonesAdicionales; } }
        //interno
        private string _cTexto_Borrar_Registro = "";
        private bool _bAnadir_Visible = true;
        private string _cAnadir_Text = "Añadir";
        private bool _bBorrar_Visible = true;
        private string _cBorrar_Text = "Borrar";
        private string _cInsertar_Text = "Insertar";
        /// <summary>
        /// Default position of the delete button within the control.
        /// </summary>
        private Point _pBorrar_Location = new Point(82, 221);
        private string _cInsertar_Tooltip = "";
        private string _cAnadir_Tooltip = "";
        private string _cBorrar_Tooltip = "";
        private bool _bAplicarEstilos = true;
        private bool _lRecuadroVisible = true;
        private List<Control> llControlesMantegrid = new List<Control>();
        /// <summary>
        /// Defaults to true.
        /// </summary>
        private bool _lInsertarConIntro = true;
        #endregion

        #region Variables

        //interno
        protected Dictionary<string, object> _BrowColumn = new Dictionary<string, object>();
        protected Dictionary<string, object> _ManteColumn = new Dictionary<string, object>();
        protected Dictionary<string, List<ewbutton>> _oBotonesAdicionales = new Dictionary<string, List<ewbutton>>();
        #endregion

        #region Propiedades
        public dynamic _ManteTRel
        {
            get { return this._oManteTRel; }
            set
            {
                this._oManteTRel = value;
                // Assigning null returns before anything is cleared. The column browser and
                // maintenance maps and the button visibility stay as the previous definition left
                // them.
                if (this._oManteTRel == null)
                {
                    return;
                }
                // Both maps are rebuilt from scratch so that they hold only the fields of the new
                // definition. Clearing first also keeps Add from meeting a key left over from an
                // earlier assignment.
                _BrowColumn.Clear();
                _ManteColumn.Clear();
                _oBotonesAdicionales.Clear();
                foreach (KeyValuePair<string, ewCampoTRel> kvp in ((dynamic)this._oManteTRel)._ListDefCampos)
                {
                    if (kvp.Value._Browser != null)
                    {
                        this._BrowColumn.Add(kvp.Key, kvp.Value._Browser);
                        // Visibility is taken from _MostrarBrowMante at the moment of assignment.
                        // Its setter only stores the flag, so set _MostrarBrowMante before
                        // _ManteTRel. The button stays hidden unless at least one field has a
                        // browser.
                        this.btBrowserCol.Visible = this._MostrarBrowMante;
                    }
                    if (kvp.Value._Mante != null)
                    {
                        this._ManteColumn.Add(kvp.Key, kvp.Value._Mante);
                        // Same rule as the browser button: the button becomes visible only if some
                        // field has a maintenance object, and only per the flag at assignment
                        // time.
                        this.btManteCol.Visible = this._MostrarBrowMante;
                    }

                    if (kvp.Value._BotonesAdicionales != null)
                    {
                        // This dictionary is cleared above, like the two column maps, so Add does
                        // not meet a field name left over from an earlier assignment.
                        this._BotonesAdicionales.Add(kvp.Key, kvp.Value._BotonesAdicionales);
                        this.ewPanelBotonesAdicionales.Visible = this._MostrarBotonesAdicionales;
                    }
                }
                // Positioning is done after the loop, once every button's visibility for the new
                // definition is known.
                SituarBotonesBrowMante();
            }
        }

        public bool _MostrarBrowMante
        {
            get { return this._bMostrarBrowMante; }
            set { this._bMostrarBrowMante = value; }
        }

        [Browsable(false)]
        public virtual string _GuidButonBorrar
        {
            get
            {
                if (string.IsNullOrEmpty(this._cGuidButonBorrar))
                {
                    // Computed once and cached; later changes to Name or the form do not change
                    // it. The first read requires the control to already sit on a FormBase,
                    // because _FormBase._Pantalla is dereferenced.
                    this._cGuidButonBorrar = FUNCTIONS._Md5(this._FormBase._Pantalla + this.Name + "BORRAR");
                }
                return this._cGuidButonBorrar;
            }
        }

        protected FormBase _FormBase
        {
            get
            {
                if (this._oFormBase == null)
                {
                    // FindForm returns null until the control is parented on a form, and "as"
                    // yields null if that form is not a FormBase. A null result is not cached, so
                    // each read retries until a FormBase is found.
                    this._oFormBase = this.FindForm() as FormBase;
                }
                return this._oFormBase;
            }
        }
        #endregion

        #region Constructor
        public Mantegrid()
        {
            InitializeComponent();
            // These three grid handlers are detached again in CancelarSuscripcionEventos; keep
            // both lists in step when adding or removing one.
            this.grManteGrid.CellBeginEdit += grManteGrid_CellBeginEdit;
            this.grManteGrid.CellEndEdit += grManteGrid_CellEndEdit;
            this.grManteGrid.Leave += GrManteGrid_Leave;
            this._Grid = this.grManteGrid;
            this.btAnadir.LocationChanged += btAnadir_LocationChanged;
            // Column browser and maintenance buttons start hidden and disabled. The _ManteTRel
            // setter is what can make them visible.
            btBrowserCol.Visible = false;
            btManteCol.Visible = false;
            btBrowserCol.Enabled = false;
            btManteCol.Enabled = false;
            btBrowserCol.Image = brinoria.images.Properties.Resources.search_16; ;
            btManteCol.Image = brinoria.images.Properties.Resources.maintenance_16;
            // Button images, alignment and the _Click_Before handlers are set only inside this
            // block.
            if (!DesignMode)
            {

                this.btAnadir.Image = brinoria.images.Properties.Resources.add_line_16;
                this.btBorrar.Image = brinoria.images.Properties.Resources.anul_linea_16;
                this.btInsertar.Image = brinoria.images.Properties.Resources.add_line_16;

                btAnadir.ImageAlign = ContentAlignment.MiddleLeft;
                                btBorrar.ImageAlign = ContentAlignment.MiddleLeft;
                btInsertar.ImageAlign = ContentAlignment.MiddleLeft;

                btAnadir.TextAlign = ContentAlignment.MiddleRight;
                btBorrar.TextAlign = ContentAlignment.MiddleRight;
                btInsertar.TextAlign = ContentAlignment.MiddleRight;

                this.btBrowserCol._Click_Before += btBrowserCol__Click_Before;
                this.btManteCol._Click_Before += btManteCol__Click_Before;

            }
        }

        /// <summary>
        /// Cancela todas las suscripciones de eventos del control para evitar memory leaks.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            // Each handler is detached only if the control that raises it still exists.
            if (this.grManteGrid != null)
            {
                this.grManteGrid.CellBeginEdit -= grManteGrid_CellBeginEdit;
                this.grManteGrid.CellEndEdit -= grManteGrid_CellEndEdit;
                this.grManteGrid.Leave -= GrManteGrid_Leave;
            }

            if (this.btAnadir != null)
            {
                this.btAnadir.LocationChanged -= btAnadir_LocationChanged;
            }

            if (this.btBrowserCol != null)
            {
                this.btBrowserCol._Click_Before -= btBrowserCol__Click_Before;
                this.btBrowserCol._Click_After -= (tlAceptar) => Evento_btBrowserArt_Click_After(tlAceptar, btBrowserCol);
            }

            if (this.btManteCol != null)
            {
                this.btManteCol._Click_Before -= btManteCol__Click_Before;
            }
        }
        private void GrManteGrid_Leave(object sender, EventArgs e)
        {
            DataGridViewColumn loCol = null;
            // Runs only when focus has moved from the grid to the enabled column browser button
            // and a cell is current. If _CondicionAutomatica holds for that column, the pending
            // edit is discarded with CancelEdit rather than committed before the lookup opens.
            if (this.btBrowserCol.Focused && this.btBrowserCol.Enabled && this._CurrentCel.OwningColumn != null)
            {
                loCol = _CurrentCel.OwningColumn;
                if (_CondicionAutomatica(loCol.Name, this._Grid.EditingControl))
                {
                    this._Grid.CancelEdit();
                }
            }
        }
        #endregion

        private void grManteGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A column is blocked only when _ManteTRel is set, its field list has an entry under
            // the column name, and that entry's _Editable is false. Columns with no entry, or a
            // null entry, stay editable.
            if (this._ManteTRel != null && this._ManteTRel._ListDefCampos.ContainsKey(this.grManteGrid.Columns[e.ColumnIndex].Name))
            {
                ewCampoTRel campoTRel = this._ManteTRel._ListDefCampos[this.grManteGrid.Columns[e.ColumnIndex].Name];

                if (campoTRel != null)
                {
                    if (!campoTRel._Editable)
                    {
                        // Cancelling in CellBeginEdit stops the cell from entering edit mode, so
                        // the user cannot type into it.
                        e.Cancel = true;
                    }
                }
            }
        }
    }
}
