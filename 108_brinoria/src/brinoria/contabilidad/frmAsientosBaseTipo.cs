/*
 * Base dialog that edits one IAsientosLinea of an IAsientos while keeping a cloned baseline to
 * compare against. Setting _AsientoLinea stores the line, sets _Asiento (which clones the whole
 * IAsientos into _oAsientoBind), and picks the clone's line with the same _Linea as
 * _oAsientoLineaBind. Binding runs through _Binding, from OnCreateControl or later line changes.
 * Accept calls the virtual hooks _Validar, _AceptarBindings and _Save in that order. Closing with
 * Cancel or Abort (Abort is what _Delete sets) rolls back _Factura numbering through
 * _RestarContadores.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class frmAsientosBaseTipo : FormDialog
    {
        //Variables protegidas 
        
        protected IAsientos _oAsiento;
        protected IAsientos _oAsientoBind;
        protected IAsientosLinea _oAsientoLinea;
        protected IAsientosLinea _oAsientoLineaBind;
        protected eTipoAsiento _eTipoAsiento;
        protected bool _lFactucom;
        protected bool _lDelete;
        protected string _cFactura = string.Empty;
        /// <summary>
        /// Mask built from the wc_total dictionary key; _ConfigurarNumericUpdown copies its
        /// decimals and range into numeric editors.
        /// </summary>
        protected ewMascara _oMascaraImport = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
        /// <summary>
        /// Stays empty until _lAsientoMultidivisa returns true, which fills it as " (symbol)".
        /// </summary>
        protected string _cSimboloDivisaEmpresa = string.Empty;


        /// <summary>
        /// Event wiring and reading globals are kept out of design mode. Clearing AcceptButton
        /// means Enter does not click a default button.
        /// </summary>
        public frmAsientosBaseTipo()
        {

            InitializeComponent();
            if (!DesignMode)
            {
                _SubscripcionEventos();
                AcceptButton = null;
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
                _MostrarGestionAccesos = false;
                // Read once here; _RestarContadores uses it to decide whether AsientoFacturaCompra
                // numbers are rolled back.
                _lFactucom = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom"));
            }
        }

        protected bool _lAsientoMultidivisa
        {
            get
            {
                // False when no bound line was found, so a null _oAsientoLineaBind is tolerated
                // here.
                var lMultidivisa = _oAsientoLineaBind != null && ((AsientosLinea)_oAsientoLineaBind)._oAsiento._Multidivisa;
                if (lMultidivisa)
                {
                    // Getter with a side effect: reading the property refreshes the currency
                    // suffix used for labels.
                    _cSimboloDivisaEmpresa = $" ({EW_GLOBAL._Moneda._ObtenerSimboloDivisa()})";
                }
                return lMultidivisa;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _Asiento
        {
            get => _oAsiento;
            set
            {
                _oAsiento = value;
                _oAsientoBind = new Asientos();
                // Reads _AsientoLinea, so _oAsientoLinea must already be assigned; the
                // _AsientoLinea setter does this before calling here.
                var nLineaSeleccionada = ((AsientosLinea)_AsientoLinea)._oAsiento._Lineas.Count;
                var otexto = this.Text;
                ((Asientos)_oAsiento)._NewFrmProgreso($"Cargando {otexto}", nLineaSeleccionada, ((AsientosLinea)_AsientoLinea)._oAsiento._Tipo, nLineaSeleccionada);
                ((Asientos)_oAsiento)._ofrmProgreso?._PerformStep();
                (_oAsientoBind)._Clonar(_oAsiento);
                ((Asientos)_oAsiento)._CloseFrmProgreso();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientosLinea _AsientoLinea
        {
            get => _oAsientoLinea;
            set
            {
                _oAsientoLinea = value;
                // Assigning _Asiento also rebuilds the clone, so _oAsientoBind is fresh before the
                // lookup below.
                _Asiento = ((AsientosLinea)_oAsientoLinea)._oAsiento;
                if (_oAsientoBind != null)
                {
                    // Find returns null when no cloned line has the same _Linea, leaving
                    // _oAsientoLineaBind null.
                    _oAsientoLineaBind = _oAsientoBind._Lineas.ToList().Find(lin => lin._Linea == _oAsientoLinea._Linea);
                }
                // Before the form exists, OnCreateControl performs the binding instead, so it is
                // not run twice.
                if (Created)
                {
                    _Binding();
                }
            }
        }

        public IAsientosLinea _AsientoLineaBind { get => _oAsientoLineaBind; set => _oAsientoLineaBind = value; }

        private void frmAsientosBaseTipo_VisibleChanged(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            // Hiding returns early only when the form is not being disposed; during disposal
            // _VisibleChanged still runs.
            if (!IsDisposed && !Disposing)
            {
                if (!Visible) { return; }
            }
            // In read-only mode Esc maps to btSalir1.
            if (_ReadOnly)
            {
                CancelButton = btSalir1;

            }
            _VisibleChanged();
        }
        

        protected override void OnCreateControl()
        {
            _Binding();
            base.OnCreateControl();
        }

        private void btBorrar_Click(object sender, EventArgs e)
        {
            _Delete();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            _Cancelar();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Resetting DialogResult to None keeps the dialog open when the click had set a
            // result.
            if (!_Aceptar()) { DialogResult = DialogResult.None; return; }
            Close();
        }

        private void frmAsientosBaseTipo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK and other results close without rolling back. Cancel rolls back with tlDelete
            // false; Abort, set by _Delete, passes true.
            switch (DialogResult)
            {
                case DialogResult.Cancel:
                    _RestarContadores();
                    break;
                case DialogResult.Abort:
                    _RestarContadores(true);
                    break;
            }
        }

        //Métodos protegidos
        protected bool PresentarMensajeError()
        {
            // Returns true when an error was shown, unlike _PresentarMensajeError, which returns
            // false and clears the message.
            if (!string.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error))
            {
                _MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2, DialogResult.OK);
                return true;
            }
            return false;
        }
        
        //Métodos virtuales
        protected virtual void _Binding()
        {
            _Inicializar();
        }

        protected virtual void _SubscripcionEventos()
        {
            btDocAceptar1.Click += btDocAceptar1_Click;
            btDocCancelar1.Click += btDocCancelar1_Click;
            btBorrar.Click += btBorrar_Click;
            VisibleChanged += frmAsientosBaseTipo_VisibleChanged;
            FormClosing += frmAsientosBaseTipo_FormClosing;
        }
        protected virtual void _Inicializar()
        {
        }

        protected virtual bool _Aceptar()
        {
            // Read-only access and a pending delete both count as success without validating or
            // saving.
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                return true;
            }

            if (_lDelete)
            {
                return true;
            }

            if (!_Validar())
            {
                return false;
            }

            // Bindings, and by default counter updates, are applied before _Save; if _Save fails
            // the form stays open with those changes already applied.
            _AceptarBindings();
            if (!_Save())
            {
                return false;
            }
            return true;
        }
        protected virtual bool _Save() => true;

        protected virtual bool _Validar()
        {
            return true;
        }
        protected virtual void _AceptarBindings()
        {
            _ActualizarContadores();
        }
        protected virtual void _ActualizarContadores()
        {

        }
        
        
        protected virtual void _Cancelar()
        {
            Close();
        }

        protected virtual void _VisibleChanged()
        {
        }

        protected virtual void _Delete()
        {

            // Only sets the result; FormClosing then calls _RestarContadores(true).
            DialogResult = DialogResult.Abort;
        }
        
        protected virtual Control BuscarControl(string tcKey)
        {
            Control cControl = null;
            // Searches nested controls too and returns the first match, or null when nothing has
            // that name.
            var ocontrol = Controls.Find(tcKey, true);
            if (ocontrol != null && ocontrol.Count() > 0)
            {
                return ocontrol[0];
            }
            return cControl;
        }

        protected virtual void _RestarContadores(bool tlDelete = false)
        {
            // Purchase-invoice entries are skipped unless the wl_factucom global was true at
            // construction.
            if (_eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && !_lFactucom) return;

            _RestarContadorFactura(_eTipoAsiento, tlDelete);
        }

        protected virtual void _ActualizarContadorFactura(eTipoAsiento teTipoAsiento)
        {
            // Applies only to IVA lines of purchase or sale entries whose _Factura changed from
            // the baseline and is not blank; the live entry's number is then passed to
            // _RestarNumeroFactura with true.
            if (_oAsientoLinea._EsIva)
            {
                if (teTipoAsiento == eTipoAsiento.AsientoFacturaCompra ||
                            teTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                {
                    if (_oAsientoLineaBind._Factura != _oAsientoLinea._Factura && !string.IsNullOrWhiteSpace(_oAsientoLinea._Factura))
                    {
                        ((Asientos)_oAsiento)._RestarNumeroFactura(teTipoAsiento, _oAsientoLinea, true);
                    }
                }
            }
        }

        protected virtual void _RestarContadorFactura(eTipoAsiento teTipoAsiento, bool tlDelete)
        {
            if (teTipoAsiento == eTipoAsiento.AsientoFacturaCompra ||
                teTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                // A non-blank baseline _Factura that differs from the edited one is rolled back on
                // the clone. From FormClosing the third argument is false for Cancel and true for
                // Abort.
                if (!string.IsNullOrWhiteSpace(_oAsientoLineaBind._Factura) &&
                    _oAsientoLineaBind._Factura != _oAsientoLinea._Factura)
                {
                    ((Asientos)_oAsientoBind)._RestarNumeroFactura(teTipoAsiento, _oAsientoLineaBind, DialogResult != DialogResult.Cancel);

                }

                // The edited line's number is rolled back when the line is neither IVA nor
                // IVA-exento, or on delete. Example: Abort on an IVA line with _Factura "A1" gives
                // tlDelete true, so "A1" is passed with true.
                if (((!_oAsientoLinea._EsIva && !_oAsientoLinea._EsIvaExento) | tlDelete) && !string.IsNullOrWhiteSpace(_oAsientoLinea._Factura))
                {
                    ((Asientos)_oAsiento)._RestarNumeroFactura(teTipoAsiento, _oAsientoLinea, DialogResult != DialogResult.Cancel);
                }
            }
        }


        protected virtual void _ConfigurarNumericUpdown(NumericUpDown toNumericUpDown)
        {
            // Precision and limits come from the wc_total mask; stepping stays at 1 whatever the
            // decimals.
            toNumericUpDown.DecimalPlaces = _oMascaraImport._Num_Decimales;
            toNumericUpDown.Maximum = _oMascaraImport._Rango_Max;
            toNumericUpDown.Minimum = _oMascaraImport._Rango_Min;
            toNumericUpDown.Increment = 1;
            toNumericUpDown.ThousandsSeparator = false;
            toNumericUpDown.TextAlign = HorizontalAlignment.Right;
        }

        protected bool _PresentarMensajeError()
        {
            // Returns true when no message is pending; otherwise shows it as a warning, clears it
            // so it is not shown again, and returns false.
            if (!string.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error))
            {
                _MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.OK);
                _oAsiento._Mensaje_Error = string.Empty;
                return false;
            }
            return true;

        }
    }
}
