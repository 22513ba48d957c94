/*
 * A wizard page that edits one DatosIva record (code, name, percentage, surcharge, tax type and
 * several flags) through WinForms data bindings held on _oDatos. Assigning _DatosIva clears and
 * rebuilds every binding, derives the internal tax type that drives captions and visibility, and
 * refreshes the descriptive label. Event handlers on the percentage, surcharge, code and
 * checkboxes push values into the record straight away, reject contradictory flag combinations
 * with a message and recompute the generated name. _ValidaSiguiente runs the same rules again
 * before the wizard moves on, and on success it drops the bindings so later control changes no
 * longer reach the record.
 */
using brinoria.articulo.Clases;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using brinoria.objetos.UserControls;
using System.Text.RegularExpressions;

namespace brinoria.articulo.UserControls
{
    /// <summary>
    /// Holds the record in _oDatos, which is set through _DatosIva, and keeps the mapped tax kind
    /// in _oTipoImpuesto so captions are only rewritten when the kind changes.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class TipoIvaAsistenteResumenDatos : DatosAsiententeIvaBase, IDatosAsiententeIva
    {
        /// <summary>
        /// Setting this calls _RemoveBinding before adding bindings, because adding a second
        /// binding for the same property of a control throws, so the same page can be handed a new
        /// record safely.
        /// </summary>
        public override DatosIva _DatosIva
        {
            get
            {
                return _oDatos;
            }
            set
            {
                _oDatos = value;

                _RemoveBinding();

                ewCkTipoDeducible.DataBindings.Add("Checked", _oDatos, "_Deducible");
                ewCkTipoServicios.DataBindings.Add("Checked", _oDatos, "_Servicios");
                ewCkNoGenerar.DataBindings.Add("Checked", _oDatos, "_NoSujeto");
                // One checkbox serves both flags: for IVA and IPSI it binds to _IVA0, otherwise to
                // _IGIC0, so only the flag matching the current type is edited.
                if (_oDatos._Tipo == TipoIVA.TipoImpuesto.IVA || _oDatos._Tipo == TipoIVA.TipoImpuesto.IPSI)
                {
                    ewCkIGIC0.DataBindings.Add("Checked", _oDatos, "_IVA0");
                }
                else
                {
                    ewCkIGIC0.DataBindings.Add("Checked", _oDatos, "_IGIC0");
                }
                ewCkIGICInversion.DataBindings.Add("Checked", _oDatos, "_BienesInversion");
                ewCodigo.DataBindings.Add("Text", _oDatos, "_Codigo");
                ewNombre.DataBindings.Add("Text", _oDatos, "_Nombre");
                ewPorcentaje.DataBindings.Add("Value", _oDatos, "_Porcentaje");
                ewRecargo.DataBindings.Add("Value", _oDatos, "_Recargo");
                ewCkIGICImplicito.DataBindings.Add("Checked", _oDatos, "_IGICImplicito");
                ewComboTipo.DataBindings.Add("SelectedValue", _oDatos, "_Tipo");

                // The surcharge is shown only for IVA or IPSI when the record allows a surcharge
                // and has a positive percentage; for example IVA at 21 with _AplicaRecargo true
                // shows it, while IGIC or a percentage of 0 hides it.
                ewRecargo.Visible = ewLabelRecargo.Visible = (_oDatos._Tipo == TipoIVA.TipoImpuesto.IVA || _oDatos._Tipo == TipoIVA.TipoImpuesto.IPSI) && _oDatos._AplicaRecargo && _oDatos._Porcentaje > 0;

                // Maps the record's TipoIVA value onto DatosIva.TipoImpuesto; any value outside
                // IVA, IGIC and IPSI becomes NO_SELECCIONADO.
                switch (_oDatos._Tipo)
                {
                    case TipoIVA.TipoImpuesto.IVA:
                        _TipoImpuesto = DatosIva.TipoImpuesto.IVA;
                        break;
                    case TipoIVA.TipoImpuesto.IGIC:
                        _TipoImpuesto = DatosIva.TipoImpuesto.IGIC;
                        break;
                    case TipoIVA.TipoImpuesto.IPSI:
                        _TipoImpuesto = DatosIva.TipoImpuesto.IPSI;
                        break;
                    default:
                        _TipoImpuesto = DatosIva.TipoImpuesto.NO_SELECCIONADO;
                        break;
                }
                
                _RefrescarLabel();
            }
        }

        /// <summary>
        /// Detaches every control bound in the _DatosIva setter; if a new binding is added there,
        /// it must also be cleared here or reassigning the record will fail.
        /// </summary>
        public override void _RemoveBinding()
        {            
            ewCkTipoDeducible.DataBindings.Clear();
            ewCkTipoServicios.DataBindings.Clear();
            ewCkNoGenerar.DataBindings.Clear();
            ewCkIGIC0.DataBindings.Clear();
            ewCodigo.DataBindings.Clear();
            ewNombre.DataBindings.Clear();
            ewPorcentaje.DataBindings.Clear();
            ewRecargo.DataBindings.Clear();
            ewCkIGICImplicito.DataBindings.Clear();
            ewComboTipo.DataBindings.Clear();
            ewCkIGICInversion.DataBindings.Clear();
        }

        /// <summary>
        /// The setter does nothing when the value is unchanged, so captions keep the designer text
        /// with its literal {0} until a kind other than NO_SELECCIONADO is assigned.
        /// </summary>
        private DatosIva.TipoImpuesto _TipoImpuesto
        {
            get { return _oTipoImpuesto; }
            set
            {
                if (_oTipoImpuesto != value)
                {
                    _oTipoImpuesto = value;
                    // The captions use the record's TipoIVA name, so for IGIC the first one reads
                    // "Tipo de IGIC deducible".
                    ewCkTipoDeducible.Text = String.Format("Tipo de {0} deducible", _oDatos._Tipo);
                    ewCkTipoServicios.Text = String.Format("Tipo de {0} de servicios", _oDatos._Tipo);
                    ewCkNoGenerar.Text = String.Format("No generar registro de {0} (Op. no sujeta)", _oDatos._Tipo);
                    ewCkIGIC0.Text = String.Format("Tipo de {0} 0% sujeto", _oDatos._Tipo);
                    ewCkIGICImplicito.Visible = _oTipoImpuesto == DatosIva.TipoImpuesto.IGIC;
                    ewCkIGICInversion.Visible = _oTipoImpuesto == DatosIva.TipoImpuesto.IGIC;

                    // Switching to IGIC forces the surcharge to 0, which fires
                    // ewRecargo_ValueChanged and writes the 0 into the record through its binding.
                    if (_oTipoImpuesto == DatosIva.TipoImpuesto.IGIC)
                    {
                        ewRecargo.Value = 0;
                    }
                }
            }
        }
        DatosIva.TipoImpuesto _oTipoImpuesto = DatosIva.TipoImpuesto.NO_SELECCIONADO;
        
        /// <summary>
        /// The type label starts hidden; _RefrescarLabel still updates its text, but nothing shown
        /// here makes it visible again.
        /// </summary>
        public TipoIvaAsistenteResumenDatos()
        {
            InitializeComponent();

            ewLabelTipo.Visible = false;
        }

        private void TipoIvaAsistenteResumenDatos_Load(object sender, EventArgs e)
        {
            Dictionary<String, TipoIVA.TipoImpuesto> comboOrigenes = new Dictionary<string, TipoIVA.TipoImpuesto>();

            // The combo lists every TipoIVA member under its enum name, with the enum value as
            // SelectedValue, so the binding to _Tipo can match it directly.
            foreach (TipoIVA.TipoImpuesto value in Enum.GetValues(typeof(TipoIVA.TipoImpuesto)))
            {
                comboOrigenes.Add(value.ToString(), value);
            }

            ewComboTipo.DisplayMember = "Key";
            ewComboTipo.ValueMember = "Value";
            ewComboTipo.DataSource = comboOrigenes.ToList();

            // The handler is attached only after DataSource is set, so filling the list does not
            // run it and overwrite the record's type.
            ewComboTipo.SelectedValueChanged += new EventHandler(ewComboTipo_SelectedValueChanged);

            // The tax type is shown read-only, and both operation-type panels and the whole ISP
            // section stay hidden on this page.
            ewComboTipo.Enabled = false;
            ewPanelTipoOperacion.Visible = false;
            ewPanelTipoOperacionISP.Visible = false;

            ewFlowLayoutPanelISP.Visible = false;
            ewPanelTituloISP.Visible = false;

            // The code box is sized to _LenCodigo copies of 'M', a wide character, so a
            // full-length code fits; MaxLength then caps what can be typed.
            Size lOSSize = TextRenderer.MeasureText(new String('M', DatosIva._LenCodigo), this.Font);
            ewCodigo.Width = lOSSize.Width;
            ewCodigo.MaxLength = DatosIva._LenCodigo;
            ewNombre.MaxLength = DatosIva._LenNombre;
            ewCodigo.Focus();

            // The surcharge's decimal places come from the wc_tpcrec mask, replacing the 2 set in
            // the designer.
            ewMascara lOMascara = new ewMascara(KeyDiccionarioMascara.wc_tpcrec);
            ewRecargo.DecimalPlaces = lOMascara._Num_Decimales;

            _RefrescarLabel();
        }

        /// <summary>
        /// The type check skips moments when SelectedValue is null or not a TipoIVA, such as while
        /// the list is rebinding.
        /// </summary>
        private void ewComboTipo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ewComboTipo.SelectedValue is TipoIVA.TipoImpuesto)
            {
                _oDatos._Tipo = (TipoIVA.TipoImpuesto)ewComboTipo.SelectedValue;

                TipoIVA.TipoImpuesto tipoImpuesto = (TipoIVA.TipoImpuesto)ewComboTipo.SelectedValue;

                switch (tipoImpuesto)
                {
                    case TipoIVA.TipoImpuesto.IVA:
                        _TipoImpuesto = DatosIva.TipoImpuesto.IVA;
                        break;
                    case TipoIVA.TipoImpuesto.IGIC:
                        _TipoImpuesto = DatosIva.TipoImpuesto.IGIC;
                        break;
                    case TipoIVA.TipoImpuesto.IPSI:
                        _TipoImpuesto = DatosIva.TipoImpuesto.IPSI;
                        break;
                    default:
                        _TipoImpuesto = DatosIva.TipoImpuesto.NO_SELECCIONADO;
                        break;
                }

                // Here the surcharge visibility depends on the tax type alone, without the
                // _AplicaRecargo and positive-percentage conditions used in the setter and in
                // ewPorcentaje_ValueChanged.
                ewRecargo.Visible = ewLabelRecargo.Visible = (_oDatos._Tipo == TipoIVA.TipoImpuesto.IVA || _oDatos._Tipo == TipoIVA.TipoImpuesto.IPSI);

                _RefrescarLabel();
            }
        }

        /// <summary>
        /// The rules are checked in order and only the first failing one sets _cErrorMessage; for
        /// example IGIC at 7% with _NoSujeto set fails the third rule, and IVA at 21% with _IVA0
        /// set fails the fourth.
        /// </summary>
        public override bool _ValidaSiguiente()
        {
            _cErrorMessage = "";

            if (String.IsNullOrEmpty(_oDatos._Codigo))
            {
                _cErrorMessage = "Debe informar un código.";
            }
            else if (String.IsNullOrEmpty(_oDatos._Nombre))
            {
                _cErrorMessage = "Debe informar un nombre.";
            }
            else if ((_oDatos._Porcentaje > 0 && (_oDatos._NoSujeto || _oDatos._IGIC0)) && _oDatos._Tipo == TipoIVA.TipoImpuesto.IGIC)
            {
                _cErrorMessage = String.Format("No se puede marcar como exento un tipo de {0} que tenga un % de {0} diferente de 0.", _oDatos._Tipo);
            }
            else if ((_oDatos._Porcentaje > 0 && _oDatos._IVA0) && (_oDatos._Tipo == TipoIVA.TipoImpuesto.IVA || _oDatos._Tipo == TipoIVA.TipoImpuesto.IPSI))
            {
                _cErrorMessage = String.Format("No se puede marcar como tipo de {0} 0% sujeto un tipo de {0} que tenga un % de {0} diferente de 0.", _oDatos._Tipo);
            }
            else if (_oDatos._Recargo > 0 && _oDatos._NoSujeto && _oDatos._Tipo == TipoIVA.TipoImpuesto.IGIC)
            {
                _cErrorMessage = String.Format("No se puede marcar como exento un tipo de {0} que tenga un % de recargo diferente de 0.", _oDatos._Tipo);
            }
            else if (_oDatos._NoSujeto && ((_oDatos._Tipo == TipoIVA.TipoImpuesto.IVA || _oDatos._Tipo == TipoIVA.TipoImpuesto.IPSI) ? _oDatos._IVA0 : _oDatos._IGIC0))
            {
                _cErrorMessage = String.Format("No se puede marcar como operación no sujeta un tipo con la opción de tipo de {0} 0% sujeto.", _oDatos._Tipo);
            }
            else if (_oDatos._IGICImplicito && _oDatos._Porcentaje == 0)
            {
                _cErrorMessage = "Debe indicar un % para indicar que es un IGIC Implícito";
            }

            // Bindings are removed only on success, so a failed check leaves the page editable and
            // still bound to the record.
            if (String.IsNullOrEmpty(_cErrorMessage))
            {
                _RemoveBinding();
            }

            return String.IsNullOrEmpty(_cErrorMessage);
        }

        /// <summary>
        /// WriteValue pushes the new surcharge into the record at once instead of waiting for
        /// validation, so _RefreshNombre sees the current value.
        /// </summary>
        private void ewRecargo_ValueChanged(object sender, EventArgs e)
        {
            if (ewRecargo.DataBindings.Count > 0)
            {
                ewRecargo.DataBindings[0].WriteValue();
            }

            _RefrescarLabel();
            _RefrescarNombre();
        }

        /// <summary>
        /// Runs after focus leaves the code box; an empty code is left as it is and is only
        /// rejected later by _ValidaSiguiente.
        /// </summary>
        private void ewCodigo_Validated(object sender, EventArgs e)
        {
            String cCodigo = ewCodigo.Text.ToUpper();

            if (!String.IsNullOrEmpty(cCodigo))
            {
                // The code is uppercased before the pattern test, so the lowercase range never
                // matters; any space, accent or symbol fails it.
                if (Regex.IsMatch(cCodigo, "^[a-zA-Z0-9]+$"))
                {
                    // Uniqueness is checked on the text as typed, not the uppercased copy; on a
                    // clash both the box and the record go back to _CodigoPropuesto.
                    if (!_oDatos._ValidaCodigo(ewCodigo.Text))
                    {
                        FUNCTIONS._MessageBox(String.Format("El código {0} ya existe.", ewCodigo.Text), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ewCodigo.Text = _oDatos._Codigo = _oDatos._CodigoPropuesto;
                    }
                    else
                    {
                        // A valid code is written back in uppercase, and the Text binding carries
                        // it into the record.
                        ewCodigo.Text = cCodigo;
                    }
                }
                else
                {
                    FUNCTIONS._MessageBox(String.Format("El código {0} tiene caracteres no válidos.", ewCodigo.Text), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ewCodigo.Text = _oDatos._CodigoPropuesto;
                }
            }
        }

        /// <summary>
        /// Wired to CheckedChanged, so each uncheck below runs this handler again with Checked
        /// false, which only refreshes the label.
        /// </summary>
        private void ewCkNoGenerar_Click(object sender, EventArgs e)
        {
            if (ewCkNoGenerar.Checked)
            {
                if (_oDatos._Tipo == TipoIVA.TipoImpuesto.IGIC)
                {
                    if (ewPorcentaje.Value != 0 || ewRecargo.Value != 0)
                    {
                        // The message names the tax when the percentage is non-zero and says
                        // "recargo" when only the surcharge is, for example IGIC 0% with surcharge
                        // 1 gives "% de recargo".
                        FUNCTIONS._MessageBox(String.Format("No se pueden marcar como operación no sujeta un tipo de {0} que tenga un % de {1} diferente de 0.", _oDatos._Tipo, ewPorcentaje.Value != 0 ? Convert.ToString(_oDatos._Tipo) : "recargo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ewCkNoGenerar.Checked = false;
                    }
                }

                if (ewCkIGIC0.Checked)
                {
                    FUNCTIONS._MessageBox(String.Format("No se puede marcar como operación no sujeta un tipo de {0} 0% sujeto.", _oDatos._Tipo), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ewCkNoGenerar.Checked = false;
                }
            }

            _RefrescarLabel();
        }

        /// <summary>
        /// Wired to Click, so the programmatic unchecks below do not run this handler again.
        /// </summary>
        private void ewCkIGIC0_Click(object sender, EventArgs e)
        {
            if (ewCkIGIC0.Checked && ewPorcentaje.Value != 0)
            {
                FUNCTIONS._MessageBox(String.Format("No se puede marcar tipo de {0} 0% sujeto un tipo con un % de {0} diferente de 0.", _oDatos._Tipo), MessageBoxButtons.OK, MessageBoxIcon.Information);

                ewCkIGIC0.Checked = false;
            }

            if (ewCkIGIC0.Checked && ewCkNoGenerar.Checked)
            {
                FUNCTIONS._MessageBox(String.Format("No se puede marcar como tipo de {0} 0% sujeto una operación no sujeta.", _oDatos._Tipo), MessageBoxButtons.OK, MessageBoxIcon.Information);

                ewCkIGIC0.Checked = false;
            }

            _RefrescarLabel();
        }

        /// <summary>
        /// Wired to CheckedChanged; the branch runs only on a change from unchecked to checked,
        /// detected by comparing the record flag with the box.
        /// </summary>
        private void ewCkIGICImplicito_Click(object sender, EventArgs e)
        {
            if (_oDatos._IGICImplicito == false && ewCkIGICImplicito.Checked == true)
            {
                if (ewPorcentaje.Value > 0)
                {
                    if (DialogResult.Yes == FUNCTIONS._MessageBox("Ha marcado la opción de IGIC Implícito. ¿Desea calcular de forma automática el nuevo % de IGIC correspondiente?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, ""))
                    {
                        // Accepting scales the percentage by 0.7, for example 7 becomes 4.90;
                        // setting Value also fires ewPorcentaje_ValueChanged, which writes it
                        // through the binding.
                        ewPorcentaje.Value = decimal.Multiply(ewPorcentaje.Value, 0.7M);
                        _oDatos._Porcentaje = ewPorcentaje.Value;
                    }
                }
                else
                {
                    FUNCTIONS._MessageBox("Debe indicar un % para indicar que es un IGIC Implícito", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                    // Unchecking here runs this handler again with Checked false, which stores
                    // false in the record before this call stores it as well.
                    ewCkIGICImplicito.Checked = false;
                    ewRecargo.Focus();
                }
            }
            // The flag is copied by hand as well as through the binding, so the comparison above
            // sees the new state on the next change.
            _oDatos._IGICImplicito = ewCkIGICImplicito.Checked;
            _RefrescarLabel();
        }

        /// <summary>
        /// WriteValue stores the percentage at once so the visibility test, the label and the
        /// generated name use the new value.
        /// </summary>
        private void ewPorcentaje_ValueChanged(object sender, EventArgs e)
        {
            if (ewPorcentaje.DataBindings.Count > 0)
            {
                ewPorcentaje.DataBindings[0].WriteValue();
            }

            // The assignment inside the condition sets the label's visibility and also decides the
            // branch, so the label and the surcharge box always agree.
            if (ewLabelRecargo.Visible = (_oDatos._Tipo == TipoIVA.TipoImpuesto.IVA || _oDatos._Tipo == TipoIVA.TipoImpuesto.IPSI) && _oDatos._AplicaRecargo && ewPorcentaje.Value > 0)
            {
                ewRecargo.Visible = true;
            }
            else
            {
                ewRecargo.Visible = false;
                // Hiding the surcharge also resets it to 0, which fires ewRecargo_ValueChanged
                // when the value actually changes and clears the record's surcharge.
                ewRecargo.Value = 0;
            }

            _RefrescarLabel();
            _RefrescarNombre();
        }
        
        /// <summary>
        /// The record rebuilds its own name first, then ReadValue pulls that name back into the
        /// text box, because a binding does not refresh the control by itself when the source
        /// changes.
        /// </summary>
        private void _RefrescarNombre()
        {
            if (_oDatos != null)
            {
                _oDatos._RefreshNombre();
            }
            
            if (ewNombre.DataBindings.Count > 0)
            {
                ewNombre.DataBindings[0].ReadValue();
            }
        }

        /// <summary>
        /// The null check covers Load running before any record has been assigned.
        /// </summary>
        private void _RefrescarLabel()
        {
            if (_oDatos != null)
            {
                ewLabelTipo.Text = _oDatos._DescripcionTipoImp;
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases designer components only on explicit disposal, then lets the base class dispose
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloISP = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanelISP = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel12 = new brinoria.objetos.ewpanel();
            this.ewtextbox4 = new brinoria.objetos.ewtextbox();
            this.ewtextbox3 = new brinoria.objetos.ewtextbox();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewPanelTipoOperacionISP = new brinoria.objetos.ewpanel();
            this.ewcombobox3 = new brinoria.objetos.ewcombobox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewNombre = new brinoria.objetos.ewtextbox();
            this.ewCodigo = new brinoria.objetos.ewtextbox();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewLabelRecargo = new brinoria.objetos.ewlabel();
            this.ewRecargo = new brinoria.objetos.ewnumericupdown();
            this.ewPorcentaje = new brinoria.objetos.ewnumericupdown();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewPanelTipoOperacion = new brinoria.objetos.ewpanel();
            this.ewcombobox1 = new brinoria.objetos.ewcombobox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewLabelTipo = new brinoria.objetos.ewlabel();
            this.ewCkIGICImplicito = new brinoria.objetos.ewcheckbox();
            this.ewComboTipo = new brinoria.objetos.ewcombobox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewpanel7 = new brinoria.objetos.ewpanel();
            this.ewCkTipoDeducible = new brinoria.objetos.ewcheckbox();
            this.ewpanel8 = new brinoria.objetos.ewpanel();
            this.ewCkTipoServicios = new brinoria.objetos.ewcheckbox();
            this.ewpanel9 = new brinoria.objetos.ewpanel();
            this.ewCkNoGenerar = new brinoria.objetos.ewcheckbox();
            this.ewpanel10 = new brinoria.objetos.ewpanel();
            this.ewCkIGIC0 = new brinoria.objetos.ewcheckbox();
            this.ewpanel11 = new brinoria.objetos.ewpanel();
            this.ewCkIGICInversion = new brinoria.objetos.ewcheckbox();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTituloISP.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewFlowLayoutPanelISP.SuspendLayout();
            this.ewpanel12.SuspendLayout();
            this.ewPanelTipoOperacionISP.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewRecargo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewPorcentaje)).BeginInit();
            this.ewPanelTipoOperacion.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewpanel9.SuspendLayout();
            this.ewpanel10.SuspendLayout();
            this.ewpanel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloISP, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(769, 526);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // ewPanelTituloISP
            // 
            this.ewPanelTituloISP._Panel.AllowDrop = true;
            this.ewPanelTituloISP._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloISP._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloISP._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloISP._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloISP._Panel.Name = "_Panel";
            this.ewPanelTituloISP._Panel.Size = new System.Drawing.Size(769, 28);
            this.ewPanelTituloISP._Panel.TabIndex = 1;
            this.ewPanelTituloISP._Titulo = "Equivalente comunitario/ISP";
            this.ewPanelTituloISP.AllowDrop = true;
            this.ewPanelTituloISP.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloISP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloISP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloISP.Location = new System.Drawing.Point(0, 379);
            this.ewPanelTituloISP.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloISP.Name = "ewPanelTituloISP";
            this.ewPanelTituloISP.Size = new System.Drawing.Size(769, 28);
            this.ewPanelTituloISP.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.ewFlowLayoutPanelISP);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 407);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(769, 119);
            this.ewpanel1.TabIndex = 1;
            // 
            // ewFlowLayoutPanelISP
            // 
            this.ewFlowLayoutPanelISP.AutoSize = true;
            this.ewFlowLayoutPanelISP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelISP.Controls.Add(this.ewpanel12);
            this.ewFlowLayoutPanelISP.Controls.Add(this.ewPanelTipoOperacionISP);
            this.ewFlowLayoutPanelISP.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelISP.Location = new System.Drawing.Point(0, 5);
            this.ewFlowLayoutPanelISP.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanelISP.Name = "ewFlowLayoutPanelISP";
            this.ewFlowLayoutPanelISP.Size = new System.Drawing.Size(740, 100);
            this.ewFlowLayoutPanelISP.TabIndex = 1;
            // 
            // ewpanel12
            // 
            this.ewpanel12.Controls.Add(this.ewtextbox4);
            this.ewpanel12.Controls.Add(this.ewtextbox3);
            this.ewpanel12.Controls.Add(this.ewlabel7);
            this.ewpanel12.Controls.Add(this.ewlabel5);
            this.ewpanel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel12.Location = new System.Drawing.Point(0, 0);
            this.ewpanel12.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel12.Name = "ewpanel12";
            this.ewpanel12.Size = new System.Drawing.Size(740, 50);
            this.ewpanel12.TabIndex = 1;
            // 
            // ewtextbox4
            // 
            this.ewtextbox4._CanChangeStyle = false;
            this.ewtextbox4._ErrorValidation = false;
            this.ewtextbox4._NoMostrarTecladoTactil = false;
            this.ewtextbox4._PasswordChar = '\0';
            this.ewtextbox4._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox4._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox4._SoloNumeros = false;
            this.ewtextbox4._Tactil_Teclat_Numeric = false;
            this.ewtextbox4._Tooltip = "";
            this.ewtextbox4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox4.Location = new System.Drawing.Point(156, 13);
            this.ewtextbox4.Name = "ewtextbox4";
            this.ewtextbox4.Size = new System.Drawing.Size(60, 24);
            this.ewtextbox4.TabIndex = 7;
            // 
            // ewtextbox3
            // 
            this.ewtextbox3._CanChangeStyle = false;
            this.ewtextbox3._ErrorValidation = false;
            this.ewtextbox3._NoMostrarTecladoTactil = false;
            this.ewtextbox3._PasswordChar = '\0';
            this.ewtextbox3._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextbox3._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextbox3._SoloNumeros = false;
            this.ewtextbox3._Tactil_Teclat_Numeric = false;
            this.ewtextbox3._Tooltip = "";
            this.ewtextbox3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox3.Location = new System.Drawing.Point(350, 13);
            this.ewtextbox3.Name = "ewtextbox3";
            this.ewtextbox3.Size = new System.Drawing.Size(336, 24);
            this.ewtextbox3.TabIndex = 6;
            // 
            // ewlabel7
            // 
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(281, 17);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(60, 17);
            this.ewlabel7.TabIndex = 3;
            this.ewlabel7.Text = "Nombre:";
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(28, 17);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(54, 17);
            this.ewlabel5.TabIndex = 2;
            this.ewlabel5.Text = "Código:";
            // 
            // ewPanelTipoOperacionISP
            // 
            this.ewPanelTipoOperacionISP.Controls.Add(this.ewcombobox3);
            this.ewPanelTipoOperacionISP.Controls.Add(this.ewlabel6);
            this.ewPanelTipoOperacionISP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTipoOperacionISP.Location = new System.Drawing.Point(0, 50);
            this.ewPanelTipoOperacionISP.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTipoOperacionISP.Name = "ewPanelTipoOperacionISP";
            this.ewPanelTipoOperacionISP.Size = new System.Drawing.Size(740, 50);
            this.ewPanelTipoOperacionISP.TabIndex = 1;
            // 
            // ewcombobox3
            // 
            this.ewcombobox3._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox3._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox3.BackColor = System.Drawing.SystemColors.Window;
            this.ewcombobox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcombobox3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcombobox3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcombobox3.FormattingEnabled = true;
            this.ewcombobox3.Location = new System.Drawing.Point(154, 14);
            this.ewcombobox3.Name = "ewcombobox3";
            this.ewcombobox3.Size = new System.Drawing.Size(363, 24);
            this.ewcombobox3.TabIndex = 5;
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(28, 17);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(100, 17);
            this.ewlabel6.TabIndex = 2;
            this.ewlabel6.Text = "Tipo operación:";
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(740, 379);
            this.ewpanel2.TabIndex = 2;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel3);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel4);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTipoOperacion);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel6);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel7);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel8);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel9);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel10);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel11);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 10);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(740, 369);
            this.ewFlowLayoutPanel1.TabIndex = 0;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewNombre);
            this.ewpanel3.Controls.Add(this.ewCodigo);
            this.ewpanel3.Controls.Add(this.ewlabel8);
            this.ewpanel3.Controls.Add(this.ewlabel1);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(740, 50);
            this.ewpanel3.TabIndex = 0;
            // 
            // ewNombre
            // 
            this.ewNombre._CanChangeStyle = false;
            this.ewNombre._ErrorValidation = false;
            this.ewNombre._NoMostrarTecladoTactil = false;
            this.ewNombre._PasswordChar = '\0';
            this.ewNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewNombre._SoloNumeros = false;
            this.ewNombre._Tactil_Teclat_Numeric = false;
            this.ewNombre._Tooltip = "";
            this.ewNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewNombre.Location = new System.Drawing.Point(350, 13);
            this.ewNombre.Name = "ewNombre";
            this.ewNombre.Size = new System.Drawing.Size(336, 24);
            this.ewNombre.TabIndex = 6;
            // 
            // ewCodigo
            // 
            this.ewCodigo._CanChangeStyle = false;
            this.ewCodigo._ErrorValidation = false;
            this.ewCodigo._NoMostrarTecladoTactil = false;
            this.ewCodigo._PasswordChar = '\0';
            this.ewCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCodigo._SoloNumeros = false;
            this.ewCodigo._Tactil_Teclat_Numeric = false;
            this.ewCodigo._Tooltip = "";
            this.ewCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCodigo.Location = new System.Drawing.Point(156, 13);
            this.ewCodigo.Name = "ewCodigo";
            this.ewCodigo.Size = new System.Drawing.Size(60, 24);
            this.ewCodigo.TabIndex = 5;
            this.ewCodigo.Validated += new System.EventHandler(this.ewCodigo_Validated);
            // 
            // ewlabel8
            // 
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(281, 17);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(60, 17);
            this.ewlabel8.TabIndex = 4;
            this.ewlabel8.Text = "Nombre:";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(28, 17);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(54, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Código:";
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewLabelRecargo);
            this.ewpanel4.Controls.Add(this.ewRecargo);
            this.ewpanel4.Controls.Add(this.ewPorcentaje);
            this.ewpanel4.Controls.Add(this.ewlabel2);
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 50);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(740, 50);
            this.ewpanel4.TabIndex = 0;
            // 
            // ewLabelRecargo
            // 
            this.ewLabelRecargo.AutoSize = true;
            this.ewLabelRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelRecargo.Location = new System.Drawing.Point(281, 17);
            this.ewLabelRecargo.Name = "ewLabelRecargo";
            this.ewLabelRecargo.Size = new System.Drawing.Size(60, 17);
            this.ewLabelRecargo.TabIndex = 6;
            this.ewLabelRecargo.Text = "Recargo:";
            // 
            // ewRecargo
            // 
            this.ewRecargo._ErrorValidation = false;
            this.ewRecargo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewRecargo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRecargo._ReadOnly = false;
            this.ewRecargo._SelectOnEntry = false;
            this.ewRecargo._Tooltip = "";
            this.ewRecargo.DecimalPlaces = 2;
            this.ewRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecargo.Location = new System.Drawing.Point(350, 13);
            this.ewRecargo.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.ewRecargo.Name = "ewRecargo";
            this.ewRecargo.Size = new System.Drawing.Size(60, 24);
            this.ewRecargo.TabIndex = 5;
            this.ewRecargo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewRecargo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewRecargo.ValueChanged += new System.EventHandler(this.ewRecargo_ValueChanged);
            // 
            // ewPorcentaje
            // 
            this.ewPorcentaje._ErrorValidation = false;
            this.ewPorcentaje._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewPorcentaje._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewPorcentaje._ReadOnly = false;
            this.ewPorcentaje._SelectOnEntry = false;
            this.ewPorcentaje._Tooltip = "";
            this.ewPorcentaje.DecimalPlaces = 2;
            this.ewPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPorcentaje.Location = new System.Drawing.Point(156, 13);
            this.ewPorcentaje.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.ewPorcentaje.Name = "ewPorcentaje";
            this.ewPorcentaje.Size = new System.Drawing.Size(60, 24);
            this.ewPorcentaje.TabIndex = 4;
            this.ewPorcentaje.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewPorcentaje.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewPorcentaje.ValueChanged += new System.EventHandler(this.ewPorcentaje_ValueChanged);
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(28, 17);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(72, 17);
            this.ewlabel2.TabIndex = 2;
            this.ewlabel2.Text = "Porcentaje:";
            // 
            // ewPanelTipoOperacion
            // 
            this.ewPanelTipoOperacion.Controls.Add(this.ewcombobox1);
            this.ewPanelTipoOperacion.Controls.Add(this.ewlabel3);
            this.ewPanelTipoOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTipoOperacion.Location = new System.Drawing.Point(0, 100);
            this.ewPanelTipoOperacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTipoOperacion.Name = "ewPanelTipoOperacion";
            this.ewPanelTipoOperacion.Size = new System.Drawing.Size(740, 50);
            this.ewPanelTipoOperacion.TabIndex = 1;
            // 
            // ewcombobox1
            // 
            this.ewcombobox1._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox1._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox1.BackColor = System.Drawing.SystemColors.Window;
            this.ewcombobox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcombobox1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcombobox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcombobox1.FormattingEnabled = true;
            this.ewcombobox1.Location = new System.Drawing.Point(156, 14);
            this.ewcombobox1.Name = "ewcombobox1";
            this.ewcombobox1.Size = new System.Drawing.Size(363, 24);
            this.ewcombobox1.TabIndex = 4;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(28, 17);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(100, 17);
            this.ewlabel3.TabIndex = 2;
            this.ewlabel3.Text = "Tipo operación:";
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.ewLabelTipo);
            this.ewpanel6.Controls.Add(this.ewCkIGICImplicito);
            this.ewpanel6.Controls.Add(this.ewComboTipo);
            this.ewpanel6.Controls.Add(this.ewlabel4);
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 150);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(740, 69);
            this.ewpanel6.TabIndex = 1;
            // 
            // ewLabelTipo
            // 
            this.ewLabelTipo.AutoSize = true;
            this.ewLabelTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTipo.Location = new System.Drawing.Point(154, 41);
            this.ewLabelTipo.Name = "ewLabelTipo";
            this.ewLabelTipo.Size = new System.Drawing.Size(34, 17);
            this.ewLabelTipo.TabIndex = 6;
            this.ewLabelTipo.Text = "Tipo";
            // 
            // ewCkIGICImplicito
            // 
            this.ewCkIGICImplicito._GuardarEnSettings = false;
            this.ewCkIGICImplicito._OpcionConfiguracion = "";
            this.ewCkIGICImplicito._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkIGICImplicito._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkIGICImplicito.AutoSize = true;
            this.ewCkIGICImplicito.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkIGICImplicito.Location = new System.Drawing.Point(357, 16);
            this.ewCkIGICImplicito.Name = "ewCkIGICImplicito";
            this.ewCkIGICImplicito.Size = new System.Drawing.Size(103, 21);
            this.ewCkIGICImplicito.TabIndex = 5;
            this.ewCkIGICImplicito.Text = "IGIC implícito";
            this.ewCkIGICImplicito.UseVisualStyleBackColor = true;
            this.ewCkIGICImplicito.CheckedChanged += new System.EventHandler(this.ewCkIGICImplicito_Click);
            // 
            // ewComboTipo
            // 
            this.ewComboTipo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipo.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboTipo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboTipo.FormattingEnabled = true;
            this.ewComboTipo.Location = new System.Drawing.Point(156, 13);
            this.ewComboTipo.Name = "ewComboTipo";
            this.ewComboTipo.Size = new System.Drawing.Size(177, 24);
            this.ewComboTipo.TabIndex = 4;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(28, 17);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(95, 17);
            this.ewlabel4.TabIndex = 2;
            this.ewlabel4.Text = "Tipo impuesto:";
            // 
            // ewpanel7
            // 
            this.ewpanel7.Controls.Add(this.ewCkTipoDeducible);
            this.ewpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(0, 219);
            this.ewpanel7.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Size = new System.Drawing.Size(740, 30);
            this.ewpanel7.TabIndex = 1;
            // 
            // ewCkTipoDeducible
            // 
            this.ewCkTipoDeducible._GuardarEnSettings = false;
            this.ewCkTipoDeducible._OpcionConfiguracion = "";
            this.ewCkTipoDeducible._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkTipoDeducible._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkTipoDeducible.AutoSize = true;
            this.ewCkTipoDeducible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkTipoDeducible.Location = new System.Drawing.Point(156, 4);
            this.ewCkTipoDeducible.Name = "ewCkTipoDeducible";
            this.ewCkTipoDeducible.Size = new System.Drawing.Size(152, 21);
            this.ewCkTipoDeducible.TabIndex = 0;
            this.ewCkTipoDeducible.Text = "Tipo de {0} deducible";
            this.ewCkTipoDeducible.UseVisualStyleBackColor = true;
            // 
            // ewpanel8
            // 
            this.ewpanel8.Controls.Add(this.ewCkTipoServicios);
            this.ewpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(0, 249);
            this.ewpanel8.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(740, 30);
            this.ewpanel8.TabIndex = 1;
            // 
            // ewCkTipoServicios
            // 
            this.ewCkTipoServicios._GuardarEnSettings = false;
            this.ewCkTipoServicios._OpcionConfiguracion = "";
            this.ewCkTipoServicios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkTipoServicios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkTipoServicios.AutoSize = true;
            this.ewCkTipoServicios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkTipoServicios.Location = new System.Drawing.Point(156, 4);
            this.ewCkTipoServicios.Name = "ewCkTipoServicios";
            this.ewCkTipoServicios.Size = new System.Drawing.Size(164, 21);
            this.ewCkTipoServicios.TabIndex = 1;
            this.ewCkTipoServicios.Text = "Tipo de {0} de servicios";
            this.ewCkTipoServicios.UseVisualStyleBackColor = true;
            // 
            // ewpanel9
            // 
            this.ewpanel9.Controls.Add(this.ewCkNoGenerar);
            this.ewpanel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel9.Location = new System.Drawing.Point(0, 279);
            this.ewpanel9.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel9.Name = "ewpanel9";
            this.ewpanel9.Size = new System.Drawing.Size(740, 30);
            this.ewpanel9.TabIndex = 1;
            // 
            // ewCkNoGenerar
            // 
            this.ewCkNoGenerar._GuardarEnSettings = false;
            this.ewCkNoGenerar._OpcionConfiguracion = "";
            this.ewCkNoGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkNoGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkNoGenerar.AutoSize = true;
            this.ewCkNoGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkNoGenerar.Location = new System.Drawing.Point(156, 4);
            this.ewCkNoGenerar.Name = "ewCkNoGenerar";
            this.ewCkNoGenerar.Size = new System.Drawing.Size(273, 21);
            this.ewCkNoGenerar.TabIndex = 2;
            this.ewCkNoGenerar.Text = "No generar registro de {0} (Op. no sujeta)";
            this.ewCkNoGenerar.UseVisualStyleBackColor = true;
            this.ewCkNoGenerar.CheckedChanged += new System.EventHandler(this.ewCkNoGenerar_Click);
            // 
            // ewpanel10
            // 
            this.ewpanel10.Controls.Add(this.ewCkIGIC0);
            this.ewpanel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel10.Location = new System.Drawing.Point(0, 309);
            this.ewpanel10.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel10.Name = "ewpanel10";
            this.ewpanel10.Size = new System.Drawing.Size(740, 30);
            this.ewpanel10.TabIndex = 1;
            // 
            // ewCkIGIC0
            // 
            this.ewCkIGIC0._GuardarEnSettings = false;
            this.ewCkIGIC0._OpcionConfiguracion = "";
            this.ewCkIGIC0._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkIGIC0._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkIGIC0.AutoSize = true;
            this.ewCkIGIC0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkIGIC0.Location = new System.Drawing.Point(156, 4);
            this.ewCkIGIC0.Name = "ewCkIGIC0";
            this.ewCkIGIC0.Size = new System.Drawing.Size(160, 21);
            this.ewCkIGIC0.TabIndex = 3;
            this.ewCkIGIC0.Text = "Tipo de {0} 0% sujeto";
            this.ewCkIGIC0.UseVisualStyleBackColor = true;
            this.ewCkIGIC0.Click += new System.EventHandler(this.ewCkIGIC0_Click);
            // 
            // ewpanel11
            // 
            this.ewpanel11.Controls.Add(this.ewCkIGICInversion);
            this.ewpanel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel11.Location = new System.Drawing.Point(0, 339);
            this.ewpanel11.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel11.Name = "ewpanel11";
            this.ewpanel11.Size = new System.Drawing.Size(740, 30);
            this.ewpanel11.TabIndex = 1;
            // 
            // ewCkIGICInversion
            // 
            this.ewCkIGICInversion._GuardarEnSettings = false;
            this.ewCkIGICInversion._OpcionConfiguracion = "";
            this.ewCkIGICInversion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkIGICInversion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkIGICInversion.AutoSize = true;
            this.ewCkIGICInversion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkIGICInversion.Location = new System.Drawing.Point(156, 4);
            this.ewCkIGICInversion.Name = "ewCkIGICInversion";
            this.ewCkIGICInversion.Size = new System.Drawing.Size(235, 21);
            this.ewCkIGICInversion.TabIndex = 4;
            this.ewCkIGICInversion.Text = "Tipo de IGIC de bienes de inversión";
            this.ewCkIGICInversion.UseVisualStyleBackColor = true;
            // 
            // TipoIvaAsistenteResumenDatos
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "TipoIvaAsistenteResumenDatos";
            this.Size = new System.Drawing.Size(769, 526);
            this.Load += new System.EventHandler(this.TipoIvaAsistenteResumenDatos_Load);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewPanelTituloISP.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewFlowLayoutPanelISP.ResumeLayout(false);
            this.ewpanel12.ResumeLayout(false);
            this.ewpanel12.PerformLayout();
            this.ewPanelTipoOperacionISP.ResumeLayout(false);
            this.ewPanelTipoOperacionISP.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewRecargo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewPorcentaje)).EndInit();
            this.ewPanelTipoOperacion.ResumeLayout(false);
            this.ewPanelTipoOperacion.PerformLayout();
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            this.ewpanel7.ResumeLayout(false);
            this.ewpanel7.PerformLayout();
            this.ewpanel8.ResumeLayout(false);
            this.ewpanel8.PerformLayout();
            this.ewpanel9.ResumeLayout(false);
            this.ewpanel9.PerformLayout();
            this.ewpanel10.ResumeLayout(false);
            this.ewpanel10.PerformLayout();
            this.ewpanel11.ResumeLayout(false);
            this.ewpanel11.PerformLayout();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloISP;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelISP;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewPanelTipoOperacion;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.objetos.ewpanel ewpanel7;
        private brinoria.objetos.ewpanel ewpanel8;
        private brinoria.objetos.ewpanel ewpanel9;
        private brinoria.objetos.ewpanel ewpanel10;
        private brinoria.objetos.ewpanel ewpanel11;
        private brinoria.objetos.ewpanel ewpanel12;
        private brinoria.objetos.ewpanel ewPanelTipoOperacionISP;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtextbox ewNombre;
        private brinoria.objetos.ewtextbox ewCodigo;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewtextbox ewtextbox4;
        private brinoria.objetos.ewtextbox ewtextbox3;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewLabelRecargo;
        /// <summary>
        /// Limited to 0–99 by the designer; Load replaces its decimal places with the mask setting.
        /// </summary>
        private brinoria.objetos.ewnumericupdown ewRecargo;
        /// <summary>
        /// Limited to 0–99 with two decimals, so the 0.7 scaling in ewCkIGICImplicito_Click keeps
        /// values that fit.
        /// </summary>
        private brinoria.objetos.ewnumericupdown ewPorcentaje;
        private brinoria.objetos.ewcombobox ewcombobox1;
        private brinoria.objetos.ewcheckbox ewCkIGICImplicito;
        private brinoria.objetos.ewcombobox ewComboTipo;
        private brinoria.objetos.ewcheckbox ewCkTipoDeducible;
        private brinoria.objetos.ewcheckbox ewCkTipoServicios;
        private brinoria.objetos.ewcheckbox ewCkNoGenerar;
        private brinoria.objetos.ewcheckbox ewCkIGICInversion;
        private brinoria.objetos.ewcombobox ewcombobox3;
        /// <summary>
        /// Shared checkbox whose binding and caption follow the tax type, as described in the
        /// _DatosIva setter.
        /// </summary>
        private brinoria.objetos.ewcheckbox ewCkIGIC0;
        private brinoria.objetos.ewlabel ewLabelTipo;
    }
}
