/*
 * Builds the print dialog for a sales invoice held in a dynamic document object and keeps its
 * options consistent while the user edits them. On Load, _Configurar_Formulario does the setup in
 * order: it resolves the customer and the language, fills the two combos, hides options by
 * profile, applies the configured defaults and then restores the user's last printer and export
 * path. The checkbox and combo handlers enforce exclusions between header, grouping, series, lots
 * and line ordering. The handlers hooked before preview, e-mail and export ask for confirmation
 * when the repeat option is ticked. _LoadLastUserAction and _SaveLastUserAction read and write
 * per-user print settings through Usuario._This, keyed by report file name, or by template when
 * _lSage50 is set.
 */
#region Importaciones ================================================================================================
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using brinoria.cliente;
using brinoria.ewbase.UserControls;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.usuario;
using brinoria.txtbox.UserControls;

using static brinoria.@global.EW_GLOBAL;
#endregion --------------------------------------------------------------------------------------------------------------
namespace brinoria.docsven {
    #region CLASE PRINCIPAL ==============================================================================================
    /// <summary>
    /// Clase
    /// </summary>
    public class frmImpFact : FormPrintDialog {
        #region Variables del diseñador ------------------------
        /// <summary>
        /// Container for designer components; Dispose releases it together with the form.
        /// </summary>
        private IContainer components;
        private txtbox.UserControls.txtIdioma txtIdioma;
        private objetos.ewnumericupdown nudCopias;
        private objetos.ewcheckbox chVencimPorOperacion;
        private objetos.ewcheckbox chRepetir;
        private objetos.ewcheckbox chImprimirSeriesFac;
        private objetos.ewcheckbox chImprimirAgrupado;
        private objetos.ewcheckbox chImprimirCabecera;
        private objetos.ewcheckbox chImprimirFactura;
        private objetos.ewcheckbox chImprimirSeries;
        private objetos.ewtablelayoutpanel tlpFactura;
        private objetos.ewpanel ewpanel2;
        /// <summary>
        /// Grouping combo bound to a DataTable whose "id" column (0, 1, 2) is what every handler
        /// compares, never the row position.
        /// </summary>
        private objetos.ewcombobox cmbImprimirAgrupado;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloFactura;
        private txtbox.UserControls.txtImpresora txtImpresora1;
        /// <summary>
        /// Bound to the document's sort fields with no ValueMember, so SelectedItem is the
        /// CampoOrdenacion object itself.
        /// </summary>
        private objetos.ewcombobox cmbOrdenar;
        private objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private objetos.ewpanel ewPanelIdioma;
        private objetos.ewlabel lblIdioma;
        private objetos.ewpanel ewPanelSelectorPlantilla;
        /// <summary>
        /// Shown instead of the language box only when _lSage50 is set; its _TiposReport follows
        /// the ticket checkbox.
        /// </summary>
        private ewbase.UserControls.PrintTemplateSelector printTemplateSelector;
        private objetos.ewpanel ewpanel3;
        private objetos.ewlabel lblCopias;
        private objetos.ewlabel ewlabel5;
        private objetos.ewlabel ewlabel6;
        private objetos.ewcheckbox chImprimirLotesFac;
        private objetos.ewcheckbox chImprimirFormatoTicket;
        #endregion ---------------------------------------------
        #region Variables / Propiedades privadas ---------------
        /// <summary>
        /// Field initializers run before the constructor body, so every global and
        /// invoice-configuration value below is read once, when the form is created.
        /// </summary>
        private string _cCajaTpv = Convert.ToString(_GetVariable("wc_CajaTPV")).ToString().Trim();

        /// <summary>
        /// Starting language; _Configurar_Formulario replaces it with the customer's or the
        /// register's language when it is blank.
        /// </summary>
        private string _cIdiomaPred = Convert.ToString(_GetVariable("wc_idiomapred")).ToString().Trim();

        private bool _lTorbetro = Convert.ToBoolean(_GetVariable("wl_torbetro"));

        private bool _lSeries = Convert.ToBoolean(_GetVariable("wl_series"));

        private bool _lLotes = ((LotesConfig)_GetVariable("wo_lotesconfig"))._ModuloLotes;

        private bool _lImprimirCabecera = Convert.ToBoolean(_diccionarioCfgFact.GetValue("prescab1"));

        private bool _lImprimirFactura = Convert.ToBoolean(_diccionarioCfgFact.GetValue("impfact"));

        private bool _lRepetirFactura = Convert.ToBoolean(_diccionarioCfgFact.GetValue("repfact"));

        private bool _lFacturacionAgrupada = Convert.ToBoolean(_diccionarioCfgFact.GetValue("factagrup"));

        private bool _lFacturacionAgrupadaFamilia = Convert.ToBoolean(_diccionarioCfgFact.GetValue("agrufam"));

        /// <summary>
        /// Company-wide copy count; it is added to the customer's own count to give the initial
        /// number of copies.
        /// </summary>
        private int _nCopiasFactura = Convert.ToInt32(_diccionarioCfgFact.GetValue("copiasfra"));

        /// <summary>
        /// Filled from the customer in _Configurar_Formulario, so it stays 0 until Load runs.
        /// </summary>
        private int _nCopiasFacturaCli;

        private bool _lVencimFechaOper = Convert.ToBoolean(_diccionarioCfgFact.GetValue("fechaoper"));

        private bool _lSage50 = Convert.ToBoolean(_GetVariable("wl_sage50"));
        private bool _lAsesorContable = (_SaborCallevan == SaboresCallevan.AsesorContable);

        /// <summary>
        /// Declared dynamic, so every member used on it (_Cabecera, _DocPrint, _EnUso…) is bound
        /// only at run time. It stays null when the parameterless constructor is used.
        /// </summary>
        private dynamic _oDocumento;

        private bool _lSoloLectura;

        private bool _CajaActiva
        {
            get
            {
                // The variable is read again on every access rather than cached.
                string sCajaActiva = Convert.ToString(_GetVariable("wc_cajatpv")).Trim();
                // Empty and the literal "NO" both mean no active register; any other code, e.g.
                // "01", counts as active and blocks the saved printer from being restored or
                // saved.
                return (!string.IsNullOrEmpty(sCajaActiva) && sCajaActiva != "NO");
            }
        }

        /// <summary> Devuelve el documento sobre el que se desea imprimir. </summary>
        public object _GetDocumento
        {
            // Returns the same object that was passed to the constructor, or null.
            get { return _oDocumento; }
        }
        #endregion ---------------------------------------------
        #region CONSTRUCTORES ----------------------------------
        /// <summary> Constructor por defecto. </summary>
        public frmImpFact() {
            // The component tree must exist before chRepetir can be relabelled.
            InitializeComponent();
            this._Pantalla = "IMP_FACT";
            // The longer caption also names the accounting update; _Opciones_Defecto sets the
            // short caption again for _lTorbetro.
            chRepetir.Text = _lTorbetro ? "Repetir factura" : "Repetir factura y actualizar contabilización";
        }

        /// <summary> Contructor con un documento sobre el que se desea imprimir. </summary>
        /// <param name="toDocVentaFRA">DocVentaFra</param>
        public frmImpFact(dynamic toDocVentaFRA) {
            // Same setup as the default constructor, plus storing the document, which
            // _Configurar_Formulario needs to do anything.
            InitializeComponent();
            this._Pantalla = "IMP_FACT";
            chRepetir.Text = _lTorbetro ? "Repetir factura" : "Repetir factura y actualizar contabilización";
            _oDocumento = toDocVentaFRA;
            txtImpresora1._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
        }

        #endregion ---------------------------------------------
        #region METODOS PRIVADOS Y PROTEGIDOS ------------------
        /// <summary>
        /// Wired to Load in InitializeComponent, so setup runs once the controls exist and before
        /// the form is shown.
        /// </summary>
        private void frmImpFact_Load(object sender, EventArgs e) {
            _Configurar_Formulario();
        }

        private void _Configurar_Formulario() {
            // Si no hay documento cargado hay que salir sin hacer nada.
            if (_oDocumento == null) { return; }

            // A document that is in use or opened read-only marks the dialog as read-only.
            _lSoloLectura = _oDocumento._EnUso || _oDocumento._Solo_Lectura;

            // Carga del cliente
            Cliente oCliente = null;
            // Reuses the customer already attached to the header. Otherwise it loads the customer
            // by code and caches it there, which _Configurar_Exportacion relies on when it reads
            // the "fraesi" field.
            if (_oDocumento._Cabecera._oCliente != null) {
                oCliente = _oDocumento._Cabecera._oCliente;
            } else {
                oCliente = new Cliente() {
                    _Codigo = _oDocumento._Cabecera._Cliente
                };
                oCliente._Load();
                _oDocumento._Cabecera._oCliente = oCliente;
            }

            // The customer's extra copies, added in _Opciones_Defecto; e.g. company 1 and customer
            // 2 give 3 copies.
            _nCopiasFacturaCli = oCliente._ImprimirCopiasFRA;
            txtIdioma._Valor_Vacio = true;
            // Language fallback chain: the global default, then the customer's language, then the
            // register language when a register code is set. For example, with a blank default and
            // a customer with no language, a register code makes "wc_idiomacajatpv" the value.
            if (string.IsNullOrWhiteSpace(_cIdiomaPred)) {
                _cIdiomaPred = oCliente._Idioma;
            }
            if (string.IsNullOrWhiteSpace(_cIdiomaPred) && !string.IsNullOrWhiteSpace(_cCajaTpv)) {
                _cIdiomaPred = Convert.ToString(_GetVariable("wc_idiomacajatpv"));
            }
            txtIdioma._Codigo = _cIdiomaPred;

            // Combos must be filled first, because _Opciones_Defecto sets and reads
            // cmbImprimirAgrupado's SelectedIndex and items.
            _Cargar_Combos();
            _Ajuste_Visual();
            _Opciones_Defecto();

            // Either the plain language box or the template selector is shown, never both.
            ewPanelIdioma.Visible = !_lSage50;
            ewPanelSelectorPlantilla.Visible = _lSage50;
            printTemplateSelector._TiposReport = chImprimirFormatoTicket.Checked ? Convert.ToInt32(brinoria.enumerations.TiposReport.Ticket) : Convert.ToInt32(brinoria.enumerations.TiposReport.Factuven);
            printTemplateSelector._CodigoIdioma = _cIdiomaPred;
            // Restores saved printer and path after the defaults are in place; true marks this as
            // the initial load.
            _LoadLastUserAction(true);

            // Hooked last, so the confirmation does not fire during setup; a form built without a
            // document never hooks them.
            this._Click_Before_VistaPreliminar += FrmImpFact__Click_Before_VistaPreliminar;
            this._Click_Before_Email += FrmImpFact__Click_Before_Email;
            this._Click_Before_Exportar += FrmImpFact__Click_Before_Exportar;
        }

        /// <summary>
        /// Each hook overwrites tlOk with the user's answer; false cancels the pending action in
        /// the base dialog.
        /// </summary>
        private void FrmImpFact__Click_Before_Exportar(ref bool tlOk) {
            tlOk = _AvisoRepeticionFactura(" la exportación");
        }

        private void FrmImpFact__Click_Before_Email(ref bool tlOk) {
            tlOk = _AvisoRepeticionFactura("l envio ");
        }

        private void FrmImpFact__Click_Before_VistaPreliminar(ref bool tlOk) {
            tlOk = _AvisoRepeticionFactura(" previsualizar");
        }

        /// <summary>
        /// The fragments fill "antes de{1}": " la exportación" gives "antes de la exportación", "l
        /// envio " gives "antes del envio " and " previsualizar" gives "antes de previsualizar".
        /// </summary>
        private bool _AvisoRepeticionFactura(string tcAccion) {
            string lcTexto = String.Format("Tiene marcada la opción de {0}, antes de{1} se repetirá la factura.{2}¿Está seguro de continuar?",chRepetir.Text.ToLower(),tcAccion,Environment.NewLine);
            // Only asks when repeating is ticked; otherwise the action always proceeds.
            if (chRepetir.Checked) {
                DialogResult loRes = _MessageBox(lcTexto, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,DialogResult.Yes);
                // Any answer other than Yes blocks the action.
                return loRes ==DialogResult.Yes;
            }
            return true;
        }

        private void _Cargar_Combos() {
            // Combo imprimir agrupado.
            DataTable ldtImprimirAgrupado = new DataTable();
            // Ids are fixed per meaning (0 Artículo, 1 Familia, 2 Albarán) even when the Familia
            // row is left out.
            ldtImprimirAgrupado.Columns.Add("id", typeof(Int32));
            ldtImprimirAgrupado.Columns.Add("tipo", typeof(string));
            ldtImprimirAgrupado.Rows.Add(0, "Artículo");
            // Grouping by family is not offered when _lTorbetro is set, which shifts the position of
            // the Albarán row.
            if (!_lTorbetro) { ldtImprimirAgrupado.Rows.Add(1, "Familia"); }
            ldtImprimirAgrupado.Rows.Add(2, "Albarán");

            cmbImprimirAgrupado.DataSource = ldtImprimirAgrupado;
            cmbImprimirAgrupado.ValueMember = "id";
            cmbImprimirAgrupado.DisplayMember = "tipo";

            // Combo ordenar
            cmbOrdenar.DataSource = _oDocumento._DocPrint._CamposOrdenacion;
            cmbOrdenar.DisplayMember = "_Nombre";
            // A null ValueMember keeps the bound objects as the items, which
            // cmbOrdenar_SelectedIndexChanged casts back.
            cmbOrdenar.ValueMember = null;


            if (_EsAsesorContable && Convert.ToBoolean(_GetVariable("wl_ConceptosFacturables"))) {
                // No debe aparecer la opción de "Ordenar lineas por" si es factura de conceptos y el perfil es Asesor Contable
                ewlabel5.Visible = cmbOrdenar.Visible = false;
            }

        }

        private void _Ajuste_Visual() {
            // Series and lot options appear only when the corresponding module flag is on.
            chImprimirSeriesFac.Visible = _lSeries;
            chImprimirLotesFac.Visible = _lLotes;
            if (_lLotes) {
                // The caption takes the configured lot name in lower case, e.g. "Imprimir conjunto
                // de " followed by that name.
                chImprimirLotesFac.Text = "Imprimir conjunto de " + ((LotesConfig)_GetVariable("wo_lotesconfig"))._Definicion.ToLower();
            }
            if (_lAsesorContable) {
                // Ocultamos las opciones que no son relevantes para los usuarios del perfil Asesor Contable
                chImprimirAgrupado.Visible = false;
                cmbImprimirAgrupado.Visible = false;
                chImprimirFormatoTicket.Visible = false;
            }
        }

        /// <summary>
        /// Shrinks the form and both titled panels by the same number of pixels; a negative value
        /// grows them.
        /// </summary>
        private void _Ajustar_Alto_Formulario(int tnAlto) {
            this.Height -= tnAlto;
            ewPanelTituloFactura.Height -= tnAlto;
            ewPanelTituloOpciones.Height -= tnAlto;
        }

        private void _Opciones_Defecto() {
            if (_lTorbetro) {
                chRepetir.Text = "Repetir factura";
            }

            // Valores por defecto
            chImprimirCabecera.Checked = _lImprimirCabecera;

            // A CheckBox raises CheckedChanged only on a real change. Flipping the value first
            // makes the next line raise it at least once, so chImprimirFactura_CheckedChanged sets
            // the dependent enable states even when the configured value equals the current one.
            chImprimirFactura.Checked = !chImprimirFactura.Checked;
            chImprimirFactura.Checked = _lImprimirFactura;

            chRepetir.Checked = _lRepetirFactura;

            // Si es Torbetro --> Artículo/Albarán
            // Si no       --> Artículo/Familia/Albarán
            chImprimirAgrupado.Checked = (_lFacturacionAgrupada || _lFacturacionAgrupadaFamilia);
            // Grouping is ticked before the combo index is set, so the SelectedIndexChanged raised
            // by the next statement (when the index changes) already sees grouping on.
            chVencimPorOperacion.Checked = _lVencimFechaOper;
            // The combo holds Artículo/Familia/Albarán, or only Artículo/Albarán when _lTorbetro is
            // set, so index 1 is Familia in the first case and Albarán in the second; index 2
            // exists only without _lTorbetro.
            if (_lFacturacionAgrupadaFamilia & !_lTorbetro) { cmbImprimirAgrupado.SelectedIndex = 1; } else { cmbImprimirAgrupado.SelectedIndex = _lTorbetro ? 1 : 2; }

            // --> Si se usa la impresión agrupada y la facturación agrupada es albarán no se usan las series ni los lotes.
            int lTipoDocPrint = Convert.ToInt32(((DataRowView)cmbImprimirAgrupado.Items[cmbImprimirAgrupado.SelectedIndex])[0]);
            // This only re-enables the boxes; for grouping by Albarán their disabled state comes
            // from cmbImprimirAgrupado_SelectedIndexChanged.
            if (!chImprimirAgrupado.Checked || lTipoDocPrint != 2) {
                chImprimirSeriesFac.Enabled = true;
                chImprimirLotesFac.Enabled = true;
            }

            // The sum becomes the starting copy count.
            nudCopias.Value = _nCopiasFactura + _nCopiasFacturaCli;

        }

        /// <summary>
        /// When _lSage50 hides the language panel, txtIdioma also reports Visible false, so the
        /// template selector's language is returned instead.
        /// </summary>
        private string GetCodigoIdioma() {
            if (!txtIdioma.Visible) {
                // Sage 50
                return printTemplateSelector._CodigoIdioma;
            }
            // Sage200
            return txtIdioma._Codigo;
        }
        #endregion ---------------------------------------------
        #region EVENTOS Y SUS METODOS --------------------------
        /// <summary>
        /// Grouping and header printing exclude each other; chImprimirCabecera_CheckedChanged
        /// clears grouping from the other side.
        /// </summary>
        private void chImprimirAgrupado_CheckedChanged(object sender, EventArgs e) {
            // habilita/deshabilita la opción híbrida de imprimir series y lotes cuando la factura radica sobre el artículo
            cmbImprimirAgrupado.Enabled = chImprimirAgrupado.Checked;
            if (chImprimirAgrupado.Checked) {
                // chImprimirSeriesFac.Enabled | chImprimirLotesFac.Enabled se controlan en cmb.SelectedIndexChanged
                chImprimirCabecera.Checked = false;
                // Reuses the combo handler so the currently selected grouping sets the series,
                // lots and ordering state.
                cmbImprimirAgrupado_SelectedIndexChanged(sender, e);
            } else {
                chImprimirSeriesFac.Enabled = true;
                chImprimirLotesFac.Enabled = true;
                // Without grouping, series, lots and line ordering are all allowed again.
                cmbOrdenar.Enabled = true;
            }
        }

        private void chImprimirCabecera_CheckedChanged(object sender, EventArgs e) {
            if (chImprimirCabecera.Checked) {
                // Unchecking grouping here raises chImprimirAgrupado_CheckedChanged, whose else
                // branch re-enables series, lots and ordering.
                chImprimirAgrupado.Checked = false;
            } else {
                // habilita/deshabilita la opción híbrida de imprimir series y lotes cuando la factura radica sobre el artículo
                chImprimirSeriesFac.Enabled = true;
                chImprimirLotesFac.Enabled = true;
            }
        }

        private void cmbImprimirAgrupado_SelectedIndexChanged(object sender, EventArgs e) {
            // habilita/deshabilita la opción híbrida de imprimir series y lotes cuando la factura radica sobre el artículo
            int lTipoDocPrint = Convert.ToInt32(((DataRowView)cmbImprimirAgrupado.Items[cmbImprimirAgrupado.SelectedIndex])[0]);

            // Does nothing while grouping is off.
            if (chImprimirAgrupado.Checked) {
                switch (lTipoDocPrint) {
                    // Grouping by article keeps every option available, including line ordering.
                    case 0:
                        chImprimirSeriesFac.Enabled = true;
                        chImprimirLotesFac.Enabled = true;

                        cmbOrdenar.Enabled = true;
                        break;
                    // Grouping by family also clears the header and forces the first sort field.
                    case 1:
                        chImprimirSeriesFac.Enabled = true;
                        chImprimirLotesFac.Enabled = true;

                        chImprimirCabecera.Checked = false;

                        // Only resets when past the first entry; an empty sort list stays at -1.
                        if (cmbOrdenar.SelectedIndex > 0) { cmbOrdenar.SelectedIndex = 0; }
                        cmbOrdenar.Enabled = false;
                        break;
                    // Grouping by delivery note excludes series and lots entirely, so they are
                    // unchecked as well as disabled, and ordering is forced to the first field.
                    case 2:
                        chImprimirSeriesFac.Enabled = false;
                        chImprimirLotesFac.Enabled = false;

                        chImprimirSeriesFac.Checked = false;
                        chImprimirLotesFac.Checked = false;

                        if (cmbOrdenar.SelectedIndex > 0) { cmbOrdenar.SelectedIndex = 0; }
                        cmbOrdenar.Enabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Turning invoice printing off disables every print option and output button, leaving only
        /// the repeat path.
        /// </summary>
        private void chImprimirFactura_CheckedChanged(object sender, EventArgs e) {
            bool lActivo = chImprimirFactura.Checked;
            int lTipoDocPrint = Convert.ToInt32(((DataRowView)cmbImprimirAgrupado.Items[cmbImprimirAgrupado.SelectedIndex])[0]);

            // Opciones
            chImprimirCabecera.Enabled = lActivo;// Imprimir Cabecera
            chImprimirAgrupado.Enabled = lActivo;// Imprimir agrupado por
                                                 // --> En cuerpo
            cmbImprimirAgrupado.Enabled = lActivo && chImprimirAgrupado.Checked;// Cmb imprimir agrupado
            // Series and lots stay enabled unless grouped by Albarán; e.g. printing on, grouped,
            // id 2 gives false.
            chImprimirSeriesFac.Enabled = lActivo && (!chImprimirAgrupado.Checked || !(lTipoDocPrint == 2));
            chImprimirLotesFac.Enabled = lActivo && (!chImprimirAgrupado.Checked || !(lTipoDocPrint == 2));

            txtIdioma._ReadOnly = !lActivo;

            nudCopias.Enabled = lActivo; // Nº copias

            // Botones
            if (!chImprimirFactura.Checked) {
                btVistaPreliminar.Enabled = false;
                btExportar.Enabled = false;
                btEmail.Enabled = false;
                txtImpresora1.Enabled = false;
                chImprimirFormatoTicket.Enabled = false;
                chImprimirFormatoTicket.Checked = false;
                printTemplateSelector.Enabled = false;
                cmbOrdenar.SelectedIndex = 0;
                cmbOrdenar.Enabled = false;
            } else {
                btVistaPreliminar.Enabled = true;
                btExportar.Enabled = true;
                btEmail.Enabled = true;
                txtImpresora1.Enabled = true;
                chImprimirFormatoTicket.Enabled = true;
                printTemplateSelector.Enabled = true;
                // Ordering is allowed when not grouped or when grouped by article (id 0).
                cmbOrdenar.Enabled = (!chImprimirAgrupado.Checked) || (chImprimirAgrupado.Checked && lTipoDocPrint == 0);
            }
            // The accept button depends on this box and chRepetir, so it is rechecked after each
            // change.
            _Comprobar_Estado_Aceptar();
        }

        private void _Comprobar_Estado_Aceptar() {
            // Para que se habilite el boton de aceptar debe haber al menos una opción
            // seleccionada, con ninguna de las dos marcadas no tiene sentido habilitar el botón
            if (!chImprimirFactura.Checked && !chRepetir.Checked) {
                btDocAceptar1.Enabled = false;
            } else {
                btDocAceptar1.Enabled = true;
            }
        }

        private void chImprimirSeriesFac_CheckedChanged(object sender, EventArgs e) {
            // Any change to the series box while grouping by Albarán (id 2) clears the grouping.
            int lTipoDocPrint = Convert.ToInt32(((DataRowView)cmbImprimirAgrupado.Items[cmbImprimirAgrupado.SelectedIndex])[0]);
            if (chImprimirAgrupado.Checked && lTipoDocPrint == 2) {
                chImprimirAgrupado.Checked = false;
            }
        }

        private void chImprimirLotesFac_CheckedChanged(object sender, EventArgs e) {
            // Same rule as the series box, applied to the lots box.
            int lTipoDocPrint = Convert.ToInt32(((DataRowView)cmbImprimirAgrupado.Items[cmbImprimirAgrupado.SelectedIndex])[0]);
            if (chImprimirAgrupado.Checked && lTipoDocPrint == 2) {
                chImprimirAgrupado.Checked = false;
            }
        }

        protected override IDocPrint _GetDocPrint() {
            // The "as" cast yields null when the document's print object is not a
            // DocPrintVentaFRA.
            return _oDocumento._DocPrint as DocPrintVentaFRA;
        }

        protected override void _Configurar_Exportacion() {
            // The base setup runs first; the fields below then override it with this invoice's
            // customer, number and document type, with an empty letter.
            base._Configurar_Exportacion();
            _CodigoCliPro = _oDocumento._Cabecera._Cliente;
            _LetraDocumento = "";
            _NumeroDocumento = _oDocumento._Cabecera._Factura;
            _TipoDocmentoExportacion = objetos.ewTipoDocumentoExportacion.Factuven;
            bool lHabilitadoFacturae = Convert.ToBoolean(_diccionarioCfgFact.GetValue("ef_enabl"));
            // Facturae applies only when it is enabled for the company and the customer has the
            // "fraesi" field set, and never when _lTorbetro is set.
            dynamic lFacturae = lHabilitadoFacturae && Convert.ToBoolean(_oDocumento._Cabecera._oCliente._Campo("fraesi"));
            _Facturae = lFacturae && !_lTorbetro;

            // Overwrites the user's ticket choice with the company TPV setting. If the value
            // changes, the CheckedChanged handler switches the report type and reloads the saved
            // settings.
            chImprimirFormatoTicket.Checked = EW_GLOBAL._Empresa._ConfigTPV._FacturasImpresionTickets;
        }

        /// <summary>
        /// The accept button is captioned "Repetir" or "Imprimir" after the action it will perform.
        /// </summary>
        private void chRepetir_CheckedChanged(object sender, EventArgs e) {
            if (chRepetir.Checked) {
                btDocAceptar1.Text = "Repetir";
            } else {
                btDocAceptar1.Text = "Imprimir";
            }
            _Comprobar_Estado_Aceptar();
        }

        /// <summary>
        /// Restores the saved printer and export path. Defaults to a follow-up load that keeps the
        /// template code at 0 for the lookup; the template-change event passes true to send the
        /// current code.
        /// </summary>
        private void _LoadLastUserAction(bool tbCargaInicial = false, bool tbIncluirCodigoTemplate = false) {
            short liOrientacion = 0;
            int lnCodigoTemplate = 0;
            string lcRuta = String.Empty;
            string lcImpresora = String.Empty;
            // The ticket flag and language are pushed into the print object before its report file
            // name is requested.
            _oDocumento._DocPrint._FormatoTiket = chImprimirFormatoTicket.Checked;
            _oDocumento._DocPrint._Idioma = txtIdioma._Codigo;
            string lcNombreInforme = _lSage50 ? printTemplateSelector._GetReportFileName() : _oDocumento._DocPrint._GetReportFileName();
            // Saved settings are looked up only when a report name exists and the printer list has
            // rows; otherwise the path is cleared and the printer falls back below.
            if (!string.IsNullOrWhiteSpace(lcNombreInforme) && txtImpresora1._DataTable.Rows.Count > 0) {
                if (_lSage50) {
                    string lc_CodigoIdioma = printTemplateSelector._CodigoIdioma;
                    if (tbIncluirCodigoTemplate) {
                        // An empty template code becomes 0.
                        lnCodigoTemplate = string.IsNullOrEmpty(printTemplateSelector._Codigo) ? 0 : Convert.ToInt32(printTemplateSelector._Codigo);
                    }
                    // The lookup fills orientation, path, printer, language and template through
                    // ref parameters.
                    Usuario._This.SageReportLoadByTemplate(Convert.ToInt32(printTemplateSelector._TiposReport), ref liOrientacion, ref lcRuta, ref lcImpresora, ref lc_CodigoIdioma, ref lnCodigoTemplate, tbCargaInicial);
                    // A positive template code returned by the lookup is applied to the selector
                    // with its language.
                    if (lnCodigoTemplate > 0) {
                        printTemplateSelector._SetDefaultValues(lc_CodigoIdioma, lnCodigoTemplate);
                    }
                } else {
                    Usuario._This.SageReportLoad(lcNombreInforme, ref liOrientacion, ref lcRuta, ref lcImpresora);
                }
            }
            // Assigned even when no lookup ran, so the export path becomes empty in that case.
            _RutaExportacion = lcRuta;
            // Printer precedence: the saved printer when no register is active, then the
            // document's printer, then the system default, then the first row of the printer list.
            if (!string.IsNullOrEmpty(lcImpresora) && !_CajaActiva) {
                txtImpresora1._Codigo = lcImpresora;
            } else if (!string.IsNullOrEmpty(_oDocumento._DocPrint._Printer)) {
                txtImpresora1._Codigo = _oDocumento._DocPrint._Printer;
            } else if (!string.IsNullOrEmpty(_oDocumento._DocPrint._DefaultSystemPrinter)) {
                txtImpresora1._Codigo = _oDocumento._DocPrint._DefaultSystemPrinter;
            } else if (txtImpresora1._DataTable.Rows.Count > 0) {
                txtImpresora1._Codigo = Convert.ToString(txtImpresora1._DataTable.Rows[0][txtImpresora1._Clave]);
            }
        }

        /// <summary>
        /// Persists the current printer and export directory for the report. Nothing is saved when
        /// a register is active, when an e-mail recipient is set, when there is no report name or
        /// when no printer is chosen.
        /// </summary>
        protected void _SaveLastUserAction() {
            Usuario loUsuario = Usuario._This;
            // Orientation is always saved as 0 from here.
            short liOrientacion = 0;
            string lc_RutaConfigExp = "";
            string lcImpresora = "";
            if (!_CajaActiva) {
                if (string.IsNullOrEmpty(_oDocumento._DocPrint._Destinatario_Email.Trim())) {
                    string lcNombreInforme = _oDocumento._DocPrint._GetReportFileName();
                    if (!string.IsNullOrWhiteSpace(lcNombreInforme)) {
                        if (!string.IsNullOrEmpty(_DestinoFichero) && !string.IsNullOrWhiteSpace(_DestinoFichero)) {
                            // Only the directory of the chosen destination file is kept, e.g. a
                            // file under C:\out gives C:\out.
                            System.IO.FileInfo file = new System.IO.FileInfo(_DestinoFichero);
                            lc_RutaConfigExp = file.DirectoryName;
                        }
                        lcImpresora = txtImpresora1._Codigo;
                        if (!string.IsNullOrWhiteSpace(lcImpresora)) {
                            if (_lSage50) {
                                // The settings are keyed by template, so nothing is saved without a
                                // selected template.
                                if (!string.IsNullOrEmpty(printTemplateSelector._Codigo)) {
                                    loUsuario.SageReportSaveByTemplate(Convert.ToInt32(printTemplateSelector._TiposReport), lcNombreInforme, liOrientacion, lc_RutaConfigExp, lcImpresora, printTemplateSelector._CodigoIdioma, Convert.ToInt32(printTemplateSelector._Codigo));
                                }
                            } else {
                                // Without _lSage50 the settings are keyed by report file name
                                // alone.
                                loUsuario.SageReportSave(lcNombreInforme, liOrientacion, lc_RutaConfigExp, lcImpresora);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Eventos de ICadaControlQueQuieraGrabarEnAjustesDeUsuario

        /// <summary>
        /// A language change may change the report, so the saved settings are reloaded.
        /// </summary>
        private void txtIdioma__Codigo_Cambiado() {
            _LoadLastUserAction();
        }

        #endregion ---------------------------------------------
        private void chImprimirFormatoTicket_CheckedChanged(object sender, EventArgs e) {
            // The template selector lists ticket or invoice templates to match the checkbox, and
            // the saved settings for that report type are reloaded.
            printTemplateSelector._TiposReport = chImprimirFormatoTicket.Checked ? Convert.ToInt32(brinoria.enumerations.TiposReport.Ticket) : Convert.ToInt32(brinoria.enumerations.TiposReport.Factuven);
            _LoadLastUserAction();
        }

        private void cmbOrdenar_SelectedIndexChanged(object sender, EventArgs e) {
            // Sets _Seleccionado on the item equal to the combo's selection and clears it on every
            // other item; a null selection clears all.
            foreach (CampoOrdenacion csOrdenacion in _oDocumento._DocPrint._CamposOrdenacion) {
                csOrdenacion._Seleccionado = csOrdenacion == (CampoOrdenacion)cmbOrdenar.SelectedItem;
            }
        }

        private void printTemplateSelector__CodigoIdiomaCambiado() {
            _LoadLastUserAction();
        }

        /// <summary>
        /// A template change passes true so the lookup is keyed by the newly chosen template code.
        /// </summary>
        private void printTemplateSelector__CodigoCambiado() {
            _LoadLastUserAction(false, true);
        }

        #region Código generado por el diseñador ---------------
        /// <summary>
        /// Releases the designer components before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated: creates and lays out the controls and wires each handler used above,
        /// including Load.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpFact));
            this.tlpFactura = new objetos.ewtablelayoutpanel();
            this.chImprimirLotesFac = new objetos.ewcheckbox();
            this.chImprimirFormatoTicket = new objetos.ewcheckbox();
            this.ewpanel2 = new objetos.ewpanel();
            this.cmbImprimirAgrupado = new objetos.ewcombobox();
            this.chImprimirAgrupado = new objetos.ewcheckbox();
            this.chRepetir = new objetos.ewcheckbox();
            this.chVencimPorOperacion = new objetos.ewcheckbox();
            this.chImprimirSeriesFac = new objetos.ewcheckbox();
            this.chImprimirFactura = new objetos.ewcheckbox();
            this.chImprimirCabecera = new objetos.ewcheckbox();
            this.nudCopias = new objetos.ewnumericupdown();
            this.txtIdioma = new txtbox.UserControls.txtIdioma();
            this.chImprimirSeries = new objetos.ewcheckbox();
            this.ewPanelTituloOpciones = new objetos.UserControls.ewPanelTitulo();
            this.cmbOrdenar = new objetos.ewcombobox();
            this.txtImpresora1 = new txtbox.UserControls.txtImpresora();
            this.ewPanelTituloFactura = new objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new objetos.ewFlowLayoutPanel();
            this.ewPanelIdioma = new objetos.ewpanel();
            this.lblIdioma = new objetos.ewlabel();
            this.ewPanelSelectorPlantilla = new objetos.ewpanel();
            this.printTemplateSelector = new ewbase.UserControls.PrintTemplateSelector();
            this.ewpanel3 = new objetos.ewpanel();
            this.lblCopias = new objetos.ewlabel();
            this.ewlabel5 = new objetos.ewlabel();
            this.ewlabel6 = new objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tlpFactura.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).BeginInit();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewPanelTituloFactura._Panel.SuspendLayout();
            this.ewPanelTituloFactura.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelIdioma.SuspendLayout();
            this.ewPanelSelectorPlantilla.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpFactura
            // 
            this.tlpFactura.ColumnCount = 1;
            this.tlpFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFactura.Controls.Add(this.chImprimirLotesFac, 0, 7);
            this.tlpFactura.Controls.Add(this.chImprimirFormatoTicket, 0, 7);
            this.tlpFactura.Controls.Add(this.ewpanel2, 0, 4);
            this.tlpFactura.Controls.Add(this.chRepetir, 0, 0);
            this.tlpFactura.Controls.Add(this.chVencimPorOperacion, 0, 1);
            this.tlpFactura.Controls.Add(this.chImprimirSeriesFac, 0, 5);
            this.tlpFactura.Controls.Add(this.chImprimirFactura, 0, 2);
            this.tlpFactura.Controls.Add(this.chImprimirCabecera, 0, 3);
            this.tlpFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tlpFactura.Location = new System.Drawing.Point(6, 25);
            this.tlpFactura.Name = "tlpFactura";
            this.tlpFactura.RowCount = 8;
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFactura.Size = new System.Drawing.Size(290, 219);
            this.tlpFactura.TabIndex = 6;
            // 
            // chImprimirLotesFac
            // 
            this.chImprimirLotesFac._GuardarEnSettings = false;
            this.chImprimirLotesFac._OpcionConfiguracion = "";
            this.chImprimirLotesFac._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chImprimirLotesFac._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chImprimirLotesFac.AutoSize = true;
            this.chImprimirLotesFac.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirLotesFac.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirLotesFac.Location = new System.Drawing.Point(3, 165);
            this.chImprimirLotesFac.Name = "chImprimirLotesFac";
            this.chImprimirLotesFac.Size = new System.Drawing.Size(176, 20);
            this.chImprimirLotesFac.TabIndex = 23;
            this.chImprimirLotesFac.Text = "Imprimir conjunto de lotes";
            this.chImprimirLotesFac.UseVisualStyleBackColor = true;
            this.chImprimirLotesFac.CheckedChanged += new System.EventHandler(this.chImprimirLotesFac_CheckedChanged);
            // 
            // chImprimirFormatoTicket
            // 
            this.chImprimirFormatoTicket._GuardarEnSettings = false;
            this.chImprimirFormatoTicket._OpcionConfiguracion = "";
            this.chImprimirFormatoTicket._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chImprimirFormatoTicket._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chImprimirFormatoTicket.AutoSize = true;
            this.chImprimirFormatoTicket.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirFormatoTicket.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirFormatoTicket.Location = new System.Drawing.Point(3, 191);
            this.chImprimirFormatoTicket.Name = "chImprimirFormatoTicket";
            this.chImprimirFormatoTicket.Size = new System.Drawing.Size(156, 20);
            this.chImprimirFormatoTicket.TabIndex = 22;
            this.chImprimirFormatoTicket.Text = "Imprimir formato ticket";
            this.chImprimirFormatoTicket.UseVisualStyleBackColor = true;
            this.chImprimirFormatoTicket.CheckedChanged += new System.EventHandler(this.chImprimirFormatoTicket_CheckedChanged);
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.cmbImprimirAgrupado);
            this.ewpanel2.Controls.Add(this.chImprimirAgrupado);
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(1, 107);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(289, 28);
            this.ewpanel2.TabIndex = 6;
            // 
            // cmbImprimirAgrupado
            // 
            this.cmbImprimirAgrupado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbImprimirAgrupado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbImprimirAgrupado.BackColor = System.Drawing.SystemColors.Window;
            this.cmbImprimirAgrupado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImprimirAgrupado.Enabled = false;
            this.cmbImprimirAgrupado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbImprimirAgrupado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbImprimirAgrupado.FormattingEnabled = true;
            this.cmbImprimirAgrupado.Location = new System.Drawing.Point(166, 3);
            this.cmbImprimirAgrupado.Name = "cmbImprimirAgrupado";
            this.cmbImprimirAgrupado.Size = new System.Drawing.Size(101, 24);
            this.cmbImprimirAgrupado.TabIndex = 3;
            this.cmbImprimirAgrupado.SelectedIndexChanged += new System.EventHandler(this.cmbImprimirAgrupado_SelectedIndexChanged);
            // 
            // chImprimirAgrupado
            // 
            this.chImprimirAgrupado._GuardarEnSettings = false;
            this.chImprimirAgrupado._OpcionConfiguracion = "";
            this.chImprimirAgrupado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chImprimirAgrupado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chImprimirAgrupado.AutoSize = true;
            this.chImprimirAgrupado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirAgrupado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirAgrupado.Location = new System.Drawing.Point(2, 4);
            this.chImprimirAgrupado.Name = "chImprimirAgrupado";
            this.chImprimirAgrupado.Size = new System.Drawing.Size(156, 20);
            this.chImprimirAgrupado.TabIndex = 18;
            this.chImprimirAgrupado.Text = "Imprimir agrupado por:";
            this.chImprimirAgrupado.UseVisualStyleBackColor = true;
            this.chImprimirAgrupado.CheckedChanged += new System.EventHandler(this.chImprimirAgrupado_CheckedChanged);
            // 
            // chRepetir
            // 
            this.chRepetir._GuardarEnSettings = false;
            this.chRepetir._OpcionConfiguracion = "";
            this.chRepetir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chRepetir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chRepetir.AutoSize = true;
            this.chRepetir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chRepetir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chRepetir.Location = new System.Drawing.Point(3, 3);
            this.chRepetir.Name = "chRepetir";
            this.chRepetir.Size = new System.Drawing.Size(235, 20);
            this.chRepetir.TabIndex = 12;
            this.chRepetir.Text = "Repetir factura y actualizar contabilización";
            this.chRepetir.UseVisualStyleBackColor = true;
            this.chRepetir.CheckedChanged += new System.EventHandler(this.chRepetir_CheckedChanged);
            // 
            // chVencimPorOperacion
            // 
            this.chVencimPorOperacion._GuardarEnSettings = false;
            this.chVencimPorOperacion._OpcionConfiguracion = "";
            this.chVencimPorOperacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chVencimPorOperacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chVencimPorOperacion.AutoSize = true;
            this.chVencimPorOperacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chVencimPorOperacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chVencimPorOperacion.Location = new System.Drawing.Point(3, 29);
            this.chVencimPorOperacion.Name = "chVencimPorOperacion";
            this.chVencimPorOperacion.Size = new System.Drawing.Size(240, 20);
            this.chVencimPorOperacion.TabIndex = 13;
            this.chVencimPorOperacion.Text = "Vencimientos por fecha de operación";
            this.chVencimPorOperacion.UseVisualStyleBackColor = true;
            // 
            // chImprimirSeriesFac
            // 
            this.chImprimirSeriesFac._GuardarEnSettings = false;
            this.chImprimirSeriesFac._OpcionConfiguracion = "";
            this.chImprimirSeriesFac._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chImprimirSeriesFac._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chImprimirSeriesFac.AutoSize = true;
            this.chImprimirSeriesFac.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirSeriesFac.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirSeriesFac.Location = new System.Drawing.Point(3, 139);
            this.chImprimirSeriesFac.Name = "chImprimirSeriesFac";
            this.chImprimirSeriesFac.Size = new System.Drawing.Size(183, 20);
            this.chImprimirSeriesFac.TabIndex = 20;
            this.chImprimirSeriesFac.Text = "Imprimir conjunto de series";
            this.chImprimirSeriesFac.UseVisualStyleBackColor = true;
            this.chImprimirSeriesFac.CheckedChanged += new System.EventHandler(this.chImprimirSeriesFac_CheckedChanged);
            // 
            // chImprimirFactura
            // 
            this.chImprimirFactura._GuardarEnSettings = false;
            this.chImprimirFactura._OpcionConfiguracion = "";
            this.chImprimirFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chImprimirFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chImprimirFactura.AutoSize = true;
            this.chImprimirFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirFactura.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirFactura.Location = new System.Drawing.Point(3, 55);
            this.chImprimirFactura.Name = "chImprimirFactura";
            this.chImprimirFactura.Size = new System.Drawing.Size(116, 20);
            this.chImprimirFactura.TabIndex = 16;
            this.chImprimirFactura.Text = "Imprimir factura";
            this.chImprimirFactura.UseVisualStyleBackColor = true;
            this.chImprimirFactura.CheckedChanged += new System.EventHandler(this.chImprimirFactura_CheckedChanged);
            // 
            // chImprimirCabecera
            // 
            this.chImprimirCabecera._GuardarEnSettings = false;
            this.chImprimirCabecera._OpcionConfiguracion = "";
            this.chImprimirCabecera._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chImprimirCabecera._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chImprimirCabecera.AutoSize = true;
            this.chImprimirCabecera.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirCabecera.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chImprimirCabecera.Location = new System.Drawing.Point(3, 81);
            this.chImprimirCabecera.Name = "chImprimirCabecera";
            this.chImprimirCabecera.Size = new System.Drawing.Size(130, 20);
            this.chImprimirCabecera.TabIndex = 17;
            this.chImprimirCabecera.Text = "Imprimir cabecera";
            this.chImprimirCabecera.UseVisualStyleBackColor = true;
            this.chImprimirCabecera.CheckedChanged += new System.EventHandler(this.chImprimirCabecera_CheckedChanged);
            // 
            // nudCopias
            // 
            this.nudCopias._ErrorValidation = false;
            this.nudCopias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.nudCopias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.nudCopias._ReadOnly = false;
            this.nudCopias._SelectOnEntry = false;
            this.nudCopias._Tooltip = "";
            this.nudCopias.BackColor = System.Drawing.SystemColors.Window;
            this.nudCopias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.nudCopias.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nudCopias.Location = new System.Drawing.Point(82, 8);
            this.nudCopias.Name = "nudCopias";
            this.nudCopias.Size = new System.Drawing.Size(52, 22);
            this.nudCopias.TabIndex = 4;
            this.nudCopias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudCopias.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txtIdioma
            // 
            this.txtIdioma._Alto_Despleg_Combo = 106;
            this.txtIdioma._Ancho_Despleg_Combo = 149;
            this.txtIdioma._AnchoCombo = 0;
            this.txtIdioma._Autoload_Mante_FirstValue = false;
            this.txtIdioma._Browser_Campo_Predet = "nombre";
            this.txtIdioma._Browser_Campos = "codigo, nombre";
            this.txtIdioma._Browser_Clave = "codigo";
            this.txtIdioma._Browser_Condicion = "empresa = ''";
            this.txtIdioma._Browser_Database = "gestion";
            this.txtIdioma._Browser_Tabla = "idioma";
            this.txtIdioma._Browser_Titulo = "Listado de idiomas";
            this.txtIdioma._Browser_Titulos_Campos = "Código, Nombre";
            this.txtIdioma._CaracterAncho = ' ';
            this.txtIdioma._Clave = "codigo";
            this.txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIdioma._CrearManteSiCodigoNoExiste = true;
            this.txtIdioma._Database = "gestion";
            this.txtIdioma._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma._Len = 3;
            this.txtIdioma._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIdioma._ListaTodosCodigos")));
            this.txtIdioma._Mante = "idioma";
            this.txtIdioma._Mensaje_No_Existe = "El código del idioma no existe";
            this.txtIdioma._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtIdioma._Mostrar_Mensaje = true;
            this.txtIdioma._Nombre = "nombre";
            this.txtIdioma._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtIdioma._Relleno = '0';
            this.txtIdioma._Tabla = "idioma";
            this.txtIdioma._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtIdioma._Valor_Vacio = true;
            this.txtIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma.Location = new System.Drawing.Point(63, 2);
            this.txtIdioma.Margin = new System.Windows.Forms.Padding(2);
            this.txtIdioma.Name = "txtIdioma";
            this.txtIdioma.Size = new System.Drawing.Size(152, 25);
            this.txtIdioma.TabIndex = 3;
            this.txtIdioma._Codigo_Cambiado += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtIdioma__Codigo_Cambiado);
            // 
            // chImprimirSeries
            // 
            this.chImprimirSeries._GuardarEnSettings = false;
            this.chImprimirSeries._OpcionConfiguracion = "";
            this.chImprimirSeries._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chImprimirSeries._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chImprimirSeries.AutoSize = true;
            this.chImprimirSeries.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirSeries.Location = new System.Drawing.Point(6, 83);
            this.chImprimirSeries.Name = "chImprimirSeries";
            this.chImprimirSeries.Size = new System.Drawing.Size(183, 20);
            this.chImprimirSeries.TabIndex = 9;
            this.chImprimirSeries.Text = "Imprimir conjunto de serie";
            this.chImprimirSeries.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(243, 257);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(323, 7);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(243, 257);
            this.ewPanelTituloOpciones.TabIndex = 6;
            // 
            // cmbOrdenar
            // 
            this.cmbOrdenar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbOrdenar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbOrdenar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrdenar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbOrdenar.FormattingEnabled = true;
            this.cmbOrdenar.Location = new System.Drawing.Point(8, 114);
            this.cmbOrdenar.Name = "cmbOrdenar";
            this.cmbOrdenar.Size = new System.Drawing.Size(217, 24);
            this.cmbOrdenar.TabIndex = 14;
            this.cmbOrdenar.SelectedIndexChanged += new System.EventHandler(this.cmbOrdenar_SelectedIndexChanged);
            // 
            // txtImpresora1
            // 
            this.txtImpresora1._Alto_Despleg_Combo = 106;
            this.txtImpresora1._Ancho_Despleg_Combo = 212;
            this.txtImpresora1._AnchoCombo = 0;
            this.txtImpresora1._Autoload_Mante_FirstValue = false;
            this.txtImpresora1._CaracterAncho = ' ';
            this.txtImpresora1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtImpresora1._CrearManteSiCodigoNoExiste = true;
            this.txtImpresora1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpresora1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtImpresora1._ListaTodosCodigos")));
            this.txtImpresora1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtImpresora1._Mostrar_Mante = false;
            this.txtImpresora1._Mostrar_Mensaje = true;
            this.txtImpresora1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtImpresora1._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtImpresora1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpresora1.Location = new System.Drawing.Point(8, 58);
            this.txtImpresora1.Margin = new System.Windows.Forms.Padding(2);
            this.txtImpresora1.Name = "txtImpresora1";
            this.txtImpresora1.Size = new System.Drawing.Size(217, 25);
            this.txtImpresora1.TabIndex = 8;
            // 
            // ewPanelTituloFactura
            // 
            this.ewPanelTituloFactura._Panel.AllowDrop = true;
            this.ewPanelTituloFactura._Panel.Controls.Add(this.tlpFactura);
            this.ewPanelTituloFactura._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFactura._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFactura._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloFactura._Panel.Name = "_Panel";
            this.ewPanelTituloFactura._Panel.Size = new System.Drawing.Size(304, 280);
            this.ewPanelTituloFactura._Panel.TabIndex = 1;
            this.ewPanelTituloFactura._Titulo = "Factura";
            this.ewPanelTituloFactura.AllowDrop = true;
            this.ewPanelTituloFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFactura.Location = new System.Drawing.Point(6, 4);
            this.ewPanelTituloFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFactura.Name = "ewPanelTituloFactura";
            this.ewPanelTituloFactura.Size = new System.Drawing.Size(304, 280);
            this.ewPanelTituloFactura.TabIndex = 6;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelIdioma);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelSelectorPlantilla);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel3);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(322, 32);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(241, 252);
            this.ewFlowLayoutPanel1.TabIndex = 15;
            // 
            // ewPanelIdioma
            // 
            this.ewPanelIdioma.Controls.Add(this.lblIdioma);
            this.ewPanelIdioma.Controls.Add(this.txtIdioma);
            this.ewPanelIdioma.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelIdioma.Location = new System.Drawing.Point(0, 0);
            this.ewPanelIdioma.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelIdioma.Name = "ewPanelIdioma";
            this.ewPanelIdioma.Size = new System.Drawing.Size(238, 38);
            this.ewPanelIdioma.TabIndex = 0;
            // 
            // lblIdioma
            // 
            this.lblIdioma.AutoSize = true;
            this.lblIdioma.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblIdioma.Location = new System.Drawing.Point(8, 11);
            this.lblIdioma.Name = "lblIdioma";
            this.lblIdioma.Size = new System.Drawing.Size(50, 16);
            this.lblIdioma.TabIndex = 2;
            this.lblIdioma.Text = "Idioma:";
            // 
            // ewPanelSelectorPlantilla
            // 
            this.ewPanelSelectorPlantilla.Controls.Add(this.printTemplateSelector);
            this.ewPanelSelectorPlantilla.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelSelectorPlantilla.Location = new System.Drawing.Point(0, 38);
            this.ewPanelSelectorPlantilla.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelSelectorPlantilla.Name = "ewPanelSelectorPlantilla";
            this.ewPanelSelectorPlantilla.Size = new System.Drawing.Size(238, 102);
            this.ewPanelSelectorPlantilla.TabIndex = 1;
            // 
            // printTemplateSelector
            // 
            this.printTemplateSelector._CodigoIdioma = "";
            this.printTemplateSelector._TiposReport = 0;
            this.printTemplateSelector._ToolTip = "";
            this.printTemplateSelector._ValorVacio = false;
            this.printTemplateSelector.AutoSize = true;
            this.printTemplateSelector.Location = new System.Drawing.Point(0, 0);
            this.printTemplateSelector.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.printTemplateSelector.Name = "printTemplateSelector";
            this.printTemplateSelector.Size = new System.Drawing.Size(245, 103);
            this.printTemplateSelector.TabIndex = 4;
            this.printTemplateSelector._CodigoCambiado += new ewbase.UserControls.PrintTemplateSelectorBase.Delegar_Codigo_Cambiado(this.printTemplateSelector__CodigoCambiado);
            this.printTemplateSelector._CodigoIdiomaCambiado += new ewbase.UserControls.PrintTemplateSelectorBase.Delegar_CodigoIdioma_Cambiado(this.printTemplateSelector__CodigoIdiomaCambiado);
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.Controls.Add(this.lblCopias);
            this.ewpanel3.Controls.Add(this.cmbOrdenar);
            this.ewpanel3.Controls.Add(this.nudCopias);
            this.ewpanel3.Controls.Add(this.txtImpresora1);
            this.ewpanel3.Controls.Add(this.ewlabel5);
            this.ewpanel3.Controls.Add(this.ewlabel6);
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 140);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(228, 141);
            this.ewpanel3.TabIndex = 2;
            // 
            // lblCopias
            // 
            this.lblCopias.AutoSize = true;
            this.lblCopias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblCopias.Location = new System.Drawing.Point(8, 8);
            this.lblCopias.Name = "lblCopias";
            this.lblCopias.Size = new System.Drawing.Size(68, 16);
            this.lblCopias.TabIndex = 4;
            this.lblCopias.Text = "Nº copias:";
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(8, 92);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(118, 16);
            this.ewlabel5.TabIndex = 11;
            this.ewlabel5.Text = "Ordenar líneas por:";
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(8, 37);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(69, 16);
            this.ewlabel6.TabIndex = 9;
            this.ewlabel6.Text = "Impresora:";
            // 
            // frmImpFact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 370);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.ewPanelTituloFactura);
            this.Controls.Add(this.ewPanelTituloOpciones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(500, 39);
            this.Name = "frmImpFact";
            this.Text = "Impresión factura";
            this.Load += new System.EventHandler(this.frmImpFact_Load);
            this.Controls.SetChildIndex(this.ewPanelTituloOpciones, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloFactura, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tlpFactura.ResumeLayout(false);
            this.tlpFactura.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).EndInit();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewPanelTituloFactura._Panel.ResumeLayout(false);
            this.ewPanelTituloFactura.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewPanelIdioma.ResumeLayout(false);
            this.ewPanelIdioma.PerformLayout();
            this.ewPanelSelectorPlantilla.ResumeLayout(false);
            this.ewPanelSelectorPlantilla.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion ---------------------------------------------
    }
    #endregion ========================================================================================================
    }
