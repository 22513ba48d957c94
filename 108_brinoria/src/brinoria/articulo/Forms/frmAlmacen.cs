/*
 * Edits warehouse records on top of the FormMante base form. The constructor turns company options
 * and global variables into flags. Those flags decide whether the analytic plans tab is removed
 * before the base load runs, whether the analytic grid is set up after it, and whether saving
 * first warns about empty analytic rows. OnShown picks between the central-warehouse checkbox and
 * the client field, runs the base show, then opens any requested tab. _Binding ties the client
 * code and central flag to the record object.
 */
using brinoria.articulo.UserControls;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo.Forms
{
    public partial class frmAlmacen : FormMante
    {
        #region Atributos

        /// <summary>
        /// True when the global wl_secunico is false. _Guardar uses it to choose whether the
        /// warning names both nivel1 and nivel2 or only nivel1.
        /// </summary>
        private bool _lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secunico"));

        /// <summary>
        /// Set only when analytics per warehouse are on and wl_secundar is true. It gates removing
        /// the analytic tab, initialising the grid and the empty-row check on save.
        /// </summary>
        private bool _llShowCtaSecundaria;
        /// <summary>
        /// True when either company option read in the constructor is enabled for the current
        /// company.
        /// </summary>
        private bool _llAnaliticasPorAlmacen;
        private ewMascara _oMascaraTpc = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
        /// <summary>
        /// From wl_distsec. When true, each _Binding call recomputes the grid's line percentage
        /// totals.
        /// </summary>
        private bool _llDistSec;

        #endregion

        #region Constructores

        /// <summary>
        /// Constructor.
        /// </summary>
        public frmAlmacen()
        {
            InitializeComponent();

            _Pantalla = "ALMACEN";

            // Relleno a 0.
            _Relleno = '0';

            // Recalcular el width del panel para que la barra de navegación no ocupe todo el width si no se amplia la ventana
            ewPanelTituloLineaDetalles.Width = ewPanelTituloLineaDetalles.Parent.Width - 10;

            // Global and company lookups are skipped while the form is hosted in the designer, so
            // all three flags stay false there.
            if (DesignMode == false)
            {
                var lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                this._llAnaliticasPorAlmacen = EW_GLOBAL._Empresa._GetOpcEmp("30007",lcEmpresa);
                // The OR keeps a true result from the first option, so either option is enough.
                this._llAnaliticasPorAlmacen = this._llAnaliticasPorAlmacen || EW_GLOBAL._Empresa._GetOpcEmp("30008", lcEmpresa);
                _llShowCtaSecundaria = _llAnaliticasPorAlmacen && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
                _llDistSec = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
            }
        }

        #endregion

        /// <summary>
        /// Devuelve el objeto del mante.
        /// </summary>
        public Almacen _Almacen { get { return (Almacen)_ewMante; } }

        #region Métodos Sobreescritos

        /// <summary>
        /// OnLoad.
        /// </summary>
        /// <param name="e">Parámetros del evento.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Ocultamos la pestaña de secundarias en caso de estar visible y de no tener
            // activado el analitico por almacen.
            if (_ewMante != null)
            {
                // The tab is removed before base.OnLoad, so it is never shown. This only happens
                // when a record object exists.
                if (!this._llShowCtaSecundaria)
                {
                    this.ewtcPaginas.TabPages.Remove(this.tpSecundarias);
                }
            }



            // The grid can only be initialised after the base load has set up the record object.
            base.OnLoad(e);

            //No hay datos. Necesitamos un Show para que se mueste el control...
            if (_ewMante != null)
            {
                if (_llShowCtaSecundaria)
                {
                    // The grid gets the record object and _Refresh repaints the form. Without this
                    // the tab stays empty until new data arrives.
                    gridPlanesAnaliticos3.InicializarControl(_ewMante);
                    _Refresh();
                }
            }
        }
        /// <summary>
        /// Sobreescribiendo OnShown()
        /// </summary>
        /// <param name="e">Parámetros del evento.</param>
        protected override void OnShown(EventArgs e)
        {
            // With _Torbetro set, the checkbox takes the client label's position and the client
            // label and field are hidden. A non-blank browser-button condition is copied onto the
            // record navigation.
            if (_Torbetro)
            {
                ewcbAlmacenCentral.Visible = true;
                ewcbAlmacenCentral.Location = new Point(ewlabelCliente.Location.X, ewlabelCliente.Location.Y);
                ewlabelCliente.Visible = false;
                txtCliente.Visible = false;
                if (string.IsNullOrWhiteSpace(_btBrowser._Condicion) == false)
                {
                    _ewMante.Navegacion._Condicion = _btBrowser._Condicion;
                }
            }
            else
            {
                ewcbAlmacenCentral.Visible = false;
                txtCliente.Visible = true;
            }

            base.OnShown(e);

            // Para que no se marque la pestaña por defecto, se llamará a este método, si
            // hay parámetros de selección.
            if (string.IsNullOrWhiteSpace(_ewMante._TabSeleccionado) == false &&
                string.IsNullOrWhiteSpace(_ewMante._Codigo) == false)
            {
                // Runs only when both a tab name and a record code were supplied. Otherwise the
                // base show's default tab stays selected.
                seleccionarPagina(_ewMante._TabSeleccionado, _ewMante._SubPaginaSeleccion);
            }
        }

        /// <summary>
        /// Establecer el enlace a controles que no son automáticos.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            // _Cliente
            if (txtCliente.DataBindings["_Codigo"] != null)
            {
                txtCliente.DataBindings[0].ReadValue();
            }
            else
            {
                // formattingEnabled is true, so the value is converted between the control and the
                // record property.
                txtCliente.DataBindings.Add("_Codigo", _ewMante, "_Cliente", true);
            }

            // checkbox _CentralERP
            if (ewcbAlmacenCentral.DataBindings["Checked"] != null)
            {
                ewcbAlmacenCentral.DataBindings[0].ReadValue();
            }
            else
            {
                ewcbAlmacenCentral.DataBindings.Add("Checked", _ewMante, "_CentralERP", true);
            }
            if (_llDistSec)
            {
                this.gridPlanesAnaliticos3.TotalizarPorcentajesLinea();
            }
        }

        /// <summary>
        /// Bloquear controles
        /// </summary>
        protected override void _BloquearControles()
        {
            // Método base
            base._BloquearControles();

            // Bloquear controles específicos de la pantalla.
            bool llReadOnly = ewtextboxNombre.ReadOnly;

            // Mirrors the name textbox's read-only state, which the base call has just set, onto
            // the client field, checkbox and grid.
            txtCliente._ReadOnly = llReadOnly;
            ewcbAlmacenCentral.Enabled = !llReadOnly;
            gridPlanesAnaliticos3._BloquearControles(!llReadOnly);

        }

        /// <summary>
        /// Para preparar las imágenes de las pestañas.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();

            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpSecundarias", brinoria.images.Properties.Resources.journal_entry_24x24);
        }

        #endregion

        /// <summary>
        /// Asks for confirmation only when the row has a _Secundaria or _Secnivel2 value. Rows with
        /// both blank are deleted without asking. Answering No sets tlOk to false, which cancels
        /// the deletion.
        /// </summary>
        private void mantegridSecundarias__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tdgvRowDelete != null)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(tdgvRowDelete.Cells["_Secundaria"].Value)) ||
                    !string.IsNullOrWhiteSpace(Convert.ToString(tdgvRowDelete.Cells["_Secnivel2"].Value)))
                {
                    if (FUNCTIONS._MessageBox("¿Desea eliminar el registro actual de nivel analítico para este almacén?",
                        "Eliminar registro", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        tlOk = false;
                    }
                }
            }
        }
        /// <summary>
        /// The warning is informative only and the base save always runs afterwards. Example:
        /// _ImputarPor is 0 and _lColNivel2Visible is true. The message then reads "...código
        /// analítico vacío no se guardarán" and the title is "Falta código analítico".
        /// </summary>
        protected override bool _Guardar()
        {
            Almacen loMaster = (Almacen)_ewMante;
            if (_llShowCtaSecundaria && loMaster._Existen_Vacios_Secundarias())
            {
                // An _ImputarPor of 0 means imputation by analytic code. Any other value words the
                // message in terms of levels.
                bool llCodigo = EW_GLOBAL._Empresa._ImputarPor == 0;
                string lcCampo = llCodigo ? "código analítico" : "nivel";

                if (_lColNivel2Visible)
                {
                    FUNCTIONS._MessageBox("Los registros con " + (llCodigo ? "código analítico vacío" : "nivel1 y nivel2 vacíos") + " no se guardarán", "Falta " + lcCampo,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    FUNCTIONS._MessageBox("Los registros con " + (llCodigo ? "código analítico" : "nivel1") + " vacío no se guardarán", "Falta " + lcCampo,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return base._Guardar();
        }

    }
}
