/*
 * Maintenance form for one voucher record of type Vales, held by the base form in _ewMante.
 * _Binding ties each control to a record property, and _BloquearControles locks fields based on
 * the maintenance state and on the record's arqueo and export flags. When the record has no code,
 * the key fields get defaults taken from global variables. Deletion is refused once the voucher
 * has an arqueo. The context menu gains a print item that saves the record before printing it.
 */
using System;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System.Windows.Forms;
using _global = brinoria.global.EW_GLOBAL;

namespace brinoria.tpv.Forms
{
    public partial class frmValesGestion : FormMante
    {
        /// <summary>
        /// These initializers read the global variables once, when the form is constructed.
        /// _lFactSer decides whether the serie is shown, and _nEjercicio and _cSerie become the
        /// default key values.
        /// </summary>
        private bool _lFactSer = Convert.ToBoolean(_global._GetVariable("wl_Factser"));
        private int _nEjercicio = Convert.ToInt32(_global._GetVariable("wc_any"));
        private string _cSerie = Convert.ToString(_global._GetVariable("wc_letra"));
        /// <summary>
        /// The .NET format taken from this mask is used for the large amount label in both
        /// txtImporte_ValueChanged and _Refresh.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara("999,999,999.99");

        public frmValesGestion()
        {
            InitializeComponent();
            _Pantalla = "GESVALES";
        }

        public frmValesGestion(Vales toVales)
        {
            InitializeComponent();
            _Pantalla = "GESVALES";
            // The record passed in replaces _ewMante only after InitializeComponent has run.
            _ewMante = toVales;
        }

        private void frmValesGestion_Load(object sender, EventArgs e)
        {
            // When the global flag is false, the serie label and picker are hidden while their
            // bindings still exist.
            lbSerie.Visible = _lFactSer;
            txtSerie.Visible = _lFactSer;
        }

        private void txtTicket_Validated(object sender, EventArgs e)
        {
            // Left-pads with spaces to the field's MaxLength of 10, so "123" becomes seven spaces
            // followed by "123".
            txtTicket.Text = txtTicket.Text.Trim().PadLeft(10);
        }
        
        private void txtDefVales__Codigo_Cambiado()
        {
            // The description is filled only while it is blank, so text the user typed is never
            // overwritten. The control and the record's _Concepto are both set.
            if (string.IsNullOrWhiteSpace(txtDescripcion.Text))
            {
                txtDescripcion.Text = txtDefVales._DescripcionCodigo;
                ((Vales)_ewMante)._Concepto = txtDefVales._DescripcionCodigo;
            }
        }

        private void txtImporte_ValueChanged(object sender, EventArgs e)
        {
            lblImporte.Text = txtImporte.Value.ToString(_oMascaraImport._Mascara_Net).Trim() + " €";
        }

        /// <summary>
        /// Each key value is written to the record and to the control, then the binding re-reads
        /// it. The bindings must already exist, because DataBindings[...] returns null otherwise.
        /// Both callers, _Binding and a successful _Eliminar, run after the bindings are added.
        /// </summary>
        private void _Valores_Defecto_Clave()
        {
            ((Vales)_ewMante)._Ejercicio = _nEjercicio.ToString();
            nudEjercicio.Value = _nEjercicio;
            nudEjercicio.DataBindings["Text"].ReadValue();

            ((Vales)_ewMante)._Letra = _cSerie;
            txtSerie._Codigo = _cSerie;
            txtSerie.DataBindings["_Codigo"].ReadValue();

            ((Vales)_ewMante)._Orden = 0;
            nudOrden.Value = 0;
            nudOrden.DataBindings["Text"].ReadValue();
        }

        private void ltsiImprimir_Click(object sender, EventArgs e)
        {
            var v = (Vales)_ewMante;
            // Saving first means the printout reflects what is stored.
            v._Save();
            v._Print();
        }

        protected override bool _Eliminar_Before()
        {
            // A positive _Arqueo blocks deletion with a message; otherwise the base checks decide.
            if (((Vales)_ewMante)._Arqueo > 0)
            {
                FUNCTIONS._MessageBox("El vale ya ha sido arqueado. No se puede eliminar", "Vale arqueado",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return base._Eliminar_Before();
        }

        protected override void _BloquearControles()
        {
            bool bEditMode = false;
            bool bEditModeCode = false;

            // The record is loaded here so that the arqueo and export flags read below come from
            // stored data.
            if (!((Vales)_ewMante)._IsLoad)
            {
                ((Vales)_ewMante)._Load();   // para asegurarse de que está cargado
            }

            bool bArqueado = ((Vales)_ewMante)._Arqueo > 0;
            bool bExportado = ((Vales)_ewMante)._ExportadoMurano;
            // Editing is allowed unless the record is exported. Deletion also requires that it has
            // not been arqueado. Menu and toolbar get the same values.
            _Permitir_edicion_Menu = !bExportado;
            _Permitir_borrado_Menu = !bArqueado && !bExportado;
            btToolStripMantenimientos._Permitir_edicion = !bExportado;
            btToolStripMantenimientos._Permitir_borrado = !bArqueado && !bExportado;
            
            base._BloquearControles();

            // In new or edit mode the key fields are locked and the data fields open. While
            // waiting for a code it is the reverse. When showing a record, both groups are locked.
            // Any other state leaves both flags false, so everything is editable.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    bEditMode = true;
                    bEditModeCode = false;
                    break;

                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    bEditMode = false;
                    bEditModeCode = true;
                    break;

                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    bEditMode = true;
                    bEditModeCode = true;
                    break;
            }
            nudEjercicio.ReadOnly = bEditMode;
            txtSerie._ReadOnly = bEditMode;
            // The ticket uses Enabled rather than ReadOnly, hence the inverted value.
            txtTicket.Enabled = !bEditMode ;
            nudOrden.ReadOnly = bEditMode;

            // An arqueado voucher keeps its dates and description editable, but amount, operario
            // and definition are locked. Export locks all data fields.
            txtFecha.Enabled = (!bEditModeCode && !bExportado);
            txtCaducidad.Enabled = (!bEditModeCode && !bExportado);
            txtImporte.ReadOnly = bEditModeCode || bArqueado || bExportado;
            txtOperario._ReadOnly = bEditModeCode || bArqueado || bExportado;
            txtDefVales._ReadOnly = bEditModeCode || bArqueado || bExportado;
            txtDescripcion.Enabled = (!bEditModeCode && !bExportado);
        }

        /// <summary>
        /// Each control either re-reads its existing binding or gets one added with formatting
        /// enabled. This lets _Binding run once per record without stacking duplicate bindings.
        /// DataBindings[0] assumes one binding per control.
        /// </summary>
        protected override void _Binding()
        {
            //Se enlaza con variables del mante

            //Ejercicio
            if (nudEjercicio.DataBindings["Text"] != null)
            {
                nudEjercicio.DataBindings[0].ReadValue();
            }
            else
            {
                nudEjercicio.DataBindings.Add("Text", _ewMante, "_Ejercicio", true);
            }
            //Letra
            if (txtSerie.DataBindings["_Codigo"] != null)
            {
                txtSerie.DataBindings[0].ReadValue();
            }
            else
            {
                txtSerie.DataBindings.Add("_Codigo", _ewMante, "_Letra", true);
            }
            //Ticket
            if (txtTicket.DataBindings["Text"] != null)
            {
                txtTicket.DataBindings[0].ReadValue();
            }
            else
            {
                txtTicket.DataBindings.Add("Text", _ewMante, "_Ticket", true);
            }
            //Orden (Serie)
            if (nudOrden.DataBindings["Text"] != null)
            {
                nudOrden.DataBindings[0].ReadValue();
            }
            else
            {
                nudOrden.DataBindings.Add("Text", _ewMante, "_Orden", true);
            }
            //Fecha
            if (txtFecha.DataBindings["Value"] != null)
            {
                txtFecha.DataBindings[0].ReadValue();
            }
            else
            {
                txtFecha.DataBindings.Add("Value", _ewMante, "_Fecha", true);
            }
            // A default DateTime means no date, so the picker shows an empty format instead of the
            // year-one value.
            if (((Vales)_ewMante)._Fecha != null
             && ((Vales)_ewMante)._Fecha != new DateTime())
            {
                txtFecha.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
            }
            else
            {
                txtFecha.SetCustomFormatEmpty();
            }
            //Operario
            if (txtOperario.DataBindings["_Codigo"] != null)
            {
                txtOperario.DataBindings[0].ReadValue();
            }
            else
            {
                txtOperario.DataBindings.Add("_Codigo", _ewMante, "_Operario", true);
            }
            //Caducidad
            if (txtCaducidad.DataBindings["Value"] != null)
            {
                txtCaducidad.DataBindings[0].ReadValue();
            }
            else
            {
                txtCaducidad.DataBindings.Add("Value", _ewMante, "_Caducidad", true);
            }
            DateTime cad = ((Vales)_ewMante)._Caducidad;
            // A caducidad of MinValue is treated as having no expiry and is displayed empty.
            if (((Vales)_ewMante)._Caducidad != DateTime.MinValue)
            {
                txtCaducidad.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
            }
            else
            {
                txtCaducidad.SetCustomFormatEmpty();
            }
            //Importe
            if (txtImporte.DataBindings["Text"] != null)
            {
                txtImporte.DataBindings[0].ReadValue();
            }
            else
            {
                txtImporte.DataBindings.Add("Text", _ewMante, "_Importe", true);
            }
            // Clears the definition picker on each rebinding so a previous record's code does not
            // linger.
            txtDefVales._Codigo = "";
            //Descripcion
            if (txtDescripcion.DataBindings["Text"] != null)
            {
                txtDescripcion.DataBindings[0].ReadValue();
            }
            else
            {
                txtDescripcion.DataBindings.Add("Text", _ewMante, "_Concepto", true);
            }

            // A record without a code is new, so it gets the default ejercicio, serie and orden 0.
            if (string.IsNullOrEmpty(((Vales)_ewMante)._Codigo))
            {
                _Valores_Defecto_Clave();
            }
        }

        protected override void _Nuevo()
        {
            base._Nuevo();
            nudEjercicio.Focus();
        }

        protected override void _Cancelar()
        {
            base._Cancelar();
            nudEjercicio.Focus();
        }

        protected override bool _Eliminar()
        {
            // After a successful delete, the key fields are reset and focus moves to the ticket,
            // ready to enter the next voucher.
            bool bEliminado = base._Eliminar();
            if (bEliminado)
            {
                _Valores_Defecto_Clave();
                txtTicket.Focus();
            }
            return bEliminado;
        }

        public override void _Refresh()
        {
            base._Refresh();
            Vales v = (Vales)_ewMante;
            lblImporte.Text = v._Importe.ToString(_oMascaraImport._Mascara_Net).Trim() + " €";
            // Arqueado shows when _Arqueo is positive. Canjeado shows when _Ticket2 holds
            // non-blank text.
            lblArqueado.Visible = v._Arqueo > 0;
            lblCanjeado.Visible = !string.IsNullOrWhiteSpace(v._Ticket2);
            txtCaducidad.Focus();
        }

        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            // Con opciones de menú propias del formulario
            toMenuStrip.Items.Add("Imprimir vale");
            // The item just added is the last one, so its index is Count - 1.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "imprimir";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += ltsiImprimir_Click;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F4 pressed while a record is shown and the serie textbox has focus sets _AnularF4
            // before the base form processes the key.
            if (keyData == Keys.F4)
            {
                // F4 nuevo vale
                if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro
                 && txtSerie._GetTextBox().Focused)
                {
                    _AnularF4 = true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtCaducidad_ValueChanged(object sender, EventArgs e)
        {
        }

        private void txtCaducidad_Enter(object sender, EventArgs e)
        {
        }

        private void txtCaducidad_Leave(object sender, EventArgs e)
        {
            // With a TwoDigitYearMax of 2049, dMax is 31/12/2049.
            DateTime dMax = new DateTime(System.Globalization.CultureInfo.CurrentCulture.Calendar.TwoDigitYearMax, 12,31);
            DateTime d = txtCaducidad.Value;
            // The limit is compared against Tag, not Value. A null Tag converts to
            // DateTime.MinValue and does not trigger the empty format.
            if (txtCaducidad.Value == DateTime.MinValue
             || Convert.ToDateTime(txtCaducidad.Tag) >= dMax)
            {
                txtCaducidad.SetCustomFormatEmpty();
            }
        }

        private void txtCaducidad_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter parses the displayed text with the current culture. Text that is not a
                // date makes Convert.ToDateTime throw a FormatException.
                txtCaducidad.Value = Convert.ToDateTime(txtCaducidad.Text);
            }
        }
    }
}
