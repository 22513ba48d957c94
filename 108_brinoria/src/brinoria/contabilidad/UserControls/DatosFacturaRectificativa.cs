/*
 * A WinForms user control that gathers the data of a corrective invoice. The _DatosRectificativa
 * setter pulls the additional-invoice data, the accounting entry and the invoice out of the object
 * it receives. _lAsientoMultidivisa then uses the entry and the invoice to decide whether amounts
 * are in a foreign currency, and it also refreshes the company currency suffix.
 * SubscripcionEventos attaches handlers to the browse button, the code boxes, the checkbox and the
 * grid of original invoices. Before the grid adds a row, ValidaNumMaxFacturas checks the result
 * against _MaxFacturasRectificativas.
 */
using brinoria.@global;
using brinoria.botones;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using CallaBex.ERP.SEPA;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaRectificativa : UserControl
    {
        #region VARIABLES LOCALES
        bool _bFlag = false;
        /// <summary>
        /// Propiedad de lectura/escritura que permite indicar el objeto que contiene la información de 
        /// un asiento
        /// </summary>
        protected brinoria.interficies.IAsientos _oAsiento = null;

        bool _lPrimerBinding = true;

        /// <summary>
        /// Reading this property has a side effect, because a true result also rewrites
        /// _cSimboloDivisaEmpresa. Callers that need the suffix should read this property before
        /// using that field.
        /// </summary>
        protected bool _lAsientoMultidivisa
        {
            get
            {
                // The cast requires _oAsiento to be a concrete Asientos. Any other implementation
                // of IAsientos throws InvalidCastException here.
                bool lMultDiv = _oAsiento != null && ((Asientos)_oAsiento)._Multidivisa;
                if (!lMultDiv)
                {
                    // This is only checked when the entry is not flagged as multicurrency. If the
                    // invoice header currency differs from the company currency code, the result
                    // becomes true. A missing invoice or a missing company currency gives false.
                    lMultDiv = _oFactura != null
                        && EW_GLOBAL._Moneda != null
                        && _oFactura._Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo;
                }
                if (lMultDiv)
                {
                    // EW_GLOBAL._Moneda is used here without a null check, so it must be set
                    // whenever the entry flag makes the result true. The suffix is built with a
                    // leading space and parentheses around the symbol.
                    _cSimboloDivisaEmpresa =
                        " (" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
                }
                return lMultDiv;
            }
        }
        /// <summary>
        /// Propiedad de lectrura/escritura en la que se guardan la mascara para cualquier caso en los campos importe total
        /// </summary>
        protected ewMascara _oMascaraImport = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
        /// <summary>
        /// Propiedad de lectura/escritura en las que se guardan los datos relevantes para las divisas
        /// </summary>
        protected string _cSimboloDivisaEmpresa = "(€)";

        /// <summary>
        /// Read from the wc_iva global once per instance, when the field initializes.
        /// Convert.ToString turns a null object into an empty string, so the Trim call does not
        /// fail.
        /// </summary>
        protected string _cIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
        /// <summary>
        /// Propiedad de lectura/escritura en la que se guarda el documento factura
        /// </summary>
        protected dynamic _oFactura = null;
        /// <summary>
        /// Filled only through the _DatosRectificativa setter.
        /// </summary>
        protected brinoria.interficies.IDatosAdicionalesFactura _oDatosAdicionalesFactura = null;
        protected bool _lDelete = false;
        /// <summary>
        /// Evaluated once at construction. Convert.ToBoolean returns false for a null variable.
        /// </summary>
        bool _lVariasFacRec = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_VARIASFACREC"));
        #endregion

        #region CONTROLES
        private brinoria.objetos.ewpanel ewpanelRazon;
        private brinoria.objetos.ewlabel ewlabelRazon;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFacturaE;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloMotivoRectificacion;
        private brinoria.objetos.ewpanel ewpanelMotivorectificacion;
        private brinoria.objetos.ewpanel ewpanelMotivo;
        private brinoria.txtbox.txtSIIMotivoRectificacion txtMotivo;
        private brinoria.txtbox.txtFraeRazon txtFraeRazon;
        private brinoria.objetos.ewlabel ewlabelMotivo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFacturaOriginal;
        private brinoria.objetos.ewpanel ewpanelFacturaOriginal;
        private brinoria.objetos.ewpanel ewpanelRecargo;
        private brinoria.objetos.ewlabel ewlabelRecargoDivisa;
        private brinoria.objetos.ewnumericupdown ewnumericupdownRecargo;
        private brinoria.objetos.ewlabel ewlabelRecargo;
        private brinoria.objetos.ewpanel ewpanelIVA;
        private brinoria.objetos.ewlabel ewlabelIVADivisa;
        private brinoria.objetos.ewnumericupdown ewnumericupdownIVA;
        private brinoria.objetos.ewlabel ewlabelIVA;
        private brinoria.objetos.ewpanel ewpanelEjercicio;
        private brinoria.objetos.ewtextbox ewtextboxAny;
        private brinoria.objetos.ewlabel ewlabelEjercicio;
        private brinoria.objetos.ewdatetime ewdatetime1;
        private brinoria.objetos.ewpanel ewpanelFactura;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelFactura;
        private brinoria.botones.btBrowFacturasSII btBrowFacturasSII;
        private brinoria.objetos.UserControls.txtNumFraMultiDoc txtFactura;
        private brinoria.objetos.ewlabel ewlabelFactura;
        private brinoria.objetos.ewpanel ewpanelFechaAsiento;
        private brinoria.objetos.ewlabel ewlblFecha;
        private brinoria.objetos.ewdate ewdateFechaFactura;
        private brinoria.objetos.ewpanel ewpanelBase;
        private brinoria.objetos.ewlabel ewllbBaseDivisa;
        private brinoria.objetos.ewnumericupdown ewnumericupdownBase;
        private brinoria.objetos.ewlabel ewllbBase;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTipoRectificativa;
        private brinoria.objetos.ewpanel ewpanelDatosFactura;
        private brinoria.objetos.ewpanel ewpanelARectificar;
        private brinoria.objetos.ewcheckbox ewchkUltFra;
        private brinoria.txtbox.txtSIIRectificativaARectificar txtARectificar;
        private brinoria.objetos.ewlabel ewlabelARectificar;
        private brinoria.objetos.ewpanel ewpanelTipo;
        private brinoria.txtbox.txtSIIRectificativaTipo txtTipo;
        private brinoria.objetos.ewlabel ewlblTipo;
        private brinoria.objetos.ewImagen ewInfoFra;
        private brinoria.objetos.ewToolTip ewToolTipDatos;
        private brinoria.objetos.ewpanel ewpanelFechaOper;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewdate ewdateFechaOper;
        private brinoria.objetos.ewpanel ewpanelTCFacturaOriginal;
        private brinoria.objetos.ewtabcontrolNoBorder ewTCFacturaOriginal;
        private System.Windows.Forms.TabPage tabFacturaOriginalSimple;
        private System.Windows.Forms.TabPage tabFacturaOriginalMultiple;
        private brinoria.objetos.UserControls.Mantegrid mtgVariasFacturasOriginales;
        private brinoria.objetos.ewlabel ewLeyendaNoExiste;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel ewNoExiste;
        #endregion

        #region PROPIEDADES
        private string _cTituloPagina = "";
        public string _TituloPagina
        {
            get
            {
                return _cTituloPagina;
            }
            set
            {
                _cTituloPagina = value;
            }
        }
        private object _oDocumento = null;

        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        /// <summary>
        /// Zero or a negative value means no limit, because ValidaNumMaxFacturas only enforces
        /// positive limits.
        /// </summary>
        public int _MaxFacturasRectificativas { get; set; }

        private IDatosRectificativa _oDatosRectificativa = null;
        /// <summary>
        /// Objeto que contiene los datos de la factura rectificativa.
        /// </summary>
        public IDatosRectificativa _DatosRectificativa
        {
            get
            {
                return _oDatosRectificativa;
            }
            // Assigning null leaves the previous additional-data object in place, so the block
            // below still runs against it and re-reads its entry and invoice. A non-null value
            // must be a concrete DatosRectificativa, or the cast throws.
            set
            {
                _oDatosRectificativa = value;
                if (_oDatosRectificativa != null)
                {
                    _oDatosAdicionalesFactura = ((DatosRectificativa)_oDatosRectificativa)._oDatosAdicionalesFactura;
                }
                if (_oDatosAdicionalesFactura != null)
                {
                    // When the data has no origin yet, _RevisarOrigenDatos runs before the entry
                    // and invoice are copied out.
                    if (_oDatosAdicionalesFactura._OrigenDatos == eOrigenDatosAdicionalesFactura.SinOrigen)
                    {
                        ((DatosAdicionalesFactura)_oDatosAdicionalesFactura)._RevisarOrigenDatos();
                    }
                    // These copies are what _lAsientoMultidivisa reads. They stay stale if the
                    // additional-data object later swaps its own entry or invoice.
                    _oAsiento = ((DatosAdicionalesFactura)_oDatosAdicionalesFactura)._oAsiento;
                    _oFactura = ((DatosAdicionalesFactura)_oDatosAdicionalesFactura)._oFactura;
                }
            }
        }
        private bool _lReadOnly = false;
        /// <summary>
        /// Virtual so that derived controls can react when the flag changes. Here the setter only
        /// stores the value.
        /// </summary>
        public virtual bool _ReadOnly
        {
            get { return _lReadOnly; }
            set { _lReadOnly = value; }
        }
        #endregion
        #region METODOS
        public DatosFacturaRectificativa()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Limits the fiscal-year box to four digit characters.
                this.ewtextboxAny.MaxLength = 4;
                this.ewtextboxAny._SoloNumeros = true;
            }
        }

        /// <summary>
        /// Each call attaches every handler again, so calling it twice makes each event run its
        /// handler twice. It should run once per control instance.
        /// </summary>
        private void SubscripcionEventos()
        {
            btBrowFacturasSII._Click_After += BtBrowFacturasSII__Click_After;
            txtARectificar._Codigo_Cambiado += TxtARectificar__Codigo_Cambiado;
            txtTipo._Codigo_Cambiado += TxtTipo__Codigo_Cambiado;
            txtTipo._Codigo_Cambiado_Before_Extended += TxtTipo__Codigo_Cambiado_Before_Extended;
            txtARectificar._Codigo_Cambiado_Before_Extended += TxtARectificar__Codigo_Cambiado_Before_Extended;
            txtFraeRazon._Codigo_Cambiado += TxtFraeRazon__Codigo_Cambiado;
            ewchkUltFra.CheckedChanged += EwchkUltFra_CheckedChanged;
            txtFactura.Enter += TxtFactura_Enter;
            txtFactura.Leave += TxtFactura_Leave;
            // The grid's value and dirty-state events both reach this control, so cell edits in
            // the original-invoice list are seen as they happen.
            mtgVariasFacturasOriginales._Grid.CellValueChanged += _Grid_CellValueChanged;
            mtgVariasFacturasOriginales._Grid.CurrentCellDirtyStateChanged += _Grid_CurrentCellDirtyStateChanged;
            mtgVariasFacturasOriginales._F4_AfterClick += MtgVariasFacturasOriginales__F4_AfterClick;
            mtgVariasFacturasOriginales._F4_BeforeClick += MtgVariasFacturasOriginales__F4_BeforeClick;
            mtgVariasFacturasOriginales._Grid.RowPrePaint += _Grid_RowPrePaint;
            mtgVariasFacturasOriginales._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            // The delete, new-row and F4 hooks come from the Mantegrid wrapper, not from the inner
            // DataGridView.
            mtgVariasFacturasOriginales._Row_Delete_Before += MtgVariasFacturasOriginales__Row_Delete_Before;
            mtgVariasFacturasOriginales._Grid.GotFocus += MtgVariasFacturasOriginales_GotFocus;
            mtgVariasFacturasOriginales._Row_New_After += MtgVariasFacturasOriginales__Row_New_After;
            mtgVariasFacturasOriginales._Grid.DataError += _Grid_DataError;
            mtgVariasFacturasOriginales._Row_New_Before += MtgVariasFacturasOriginales__Row_New_Before;
        }

        /// <summary>
        /// Passes the row count the grid would have after the insert and writes the verdict into
        /// tlOk. For example, with a limit of 3 and three rows, 4 is checked and tlOk becomes
        /// false.
        /// </summary>
        private void MtgVariasFacturasOriginales__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            tlOk = ValidaNumMaxFacturas(mtgVariasFacturasOriginales._Grid.Rows.Count + 1);
        }

        /// <summary>
        /// tnMum is the prospective number of documents. For example, with a limit of 5, a value of
        /// 5 passes and 6 fails. A limit of 0 lets any number through.
        /// </summary>
        private bool ValidaNumMaxFacturas(int tnMum)
        {
            if (_MaxFacturasRectificativas > 0 && tnMum > _MaxFacturasRectificativas)
            {
                // The warning shows the configured limit and has only an OK button, so the user
                // cannot override the limit from here.
                FUNCTIONS._MessageBox(
                        $"El número máximo de documentos a añadir es de {_MaxFacturasRectificativas}, no es posible incluir más. Se debe respetar el límite establecido.",
                      "Atención",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Exclamation,
                      MessageBoxDefaultButton.Button1
                      );
                return false;
            }
            return true;
        }
        #endregion
    }
}
