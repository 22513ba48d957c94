/*
 * A modal dialog that collects the invoice data for a duplicated purchase accounting entry:
 * invoice, operation and registration dates, the supplier invoice number and whether to generate
 * payment forecasts. The caller must assign _AsientoDuplicar after construction and before the
 * form loads, because OnLoad reads the source entry through it. OnLoad inspects the source entry's
 * VAT and account lines to decide whether to show the self-charged invoice section and an editable
 * taxable base, then resizes the form to match. Accept validates the input and keeps the dialog
 * open on any error. Cancel hands the numbers taken during loading and entry back to the numbering
 * routines. After the dialog closes, the caller reads the results through the read-only
 * properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones.UserControls;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.contabilidad
{
    /// <summary>
    /// The dialog's layout and buttons come from FormDialog; this class adds the invoice fields and
    /// the rules that show or hide them.
    /// </summary>
    public class frmAsientosDuplicarCompra : FormDialog
    {
        /// <summary>
        /// Holds the source entry and receives the typed invoice number through data binding;
        /// OnLoad and both button handlers dereference it.
        /// </summary>
        private AsientosDuplicar _oAsientoDuplicar;
        /// <summary>
        /// Set during OnLoad when any VAT line of the source entry is intra-community; Accept and
        /// Cancel both branch on it.
        /// </summary>
        private bool _lAutoRepercutido = false;
        /// <summary>
        /// The self-charged number obtained at load time; Cancel passes this value, not the edited
        /// text, back to the FRACEE sequence.
        /// </summary>
        private int _iNumeroAutorepercutido = 0;
        /// <summary>
        /// Net Debe minus Haber over every purchase-account line of the source entry, built up in
        /// OnLoad.
        /// </summary>
        private decimal _nBaseImponibleOriginal;
        /// <summary>
        /// True only when the source entry has the simple shape checked in OnLoad, which is when
        /// the taxable base field is shown.
        /// </summary>
        bool _lMostrarBaseImponible = false;
        #region Propiedades

        public AsientosDuplicar _AsientoDuplicar
        {
            get
            {
                return _oAsientoDuplicar;
            }          
            set
            {
                _oAsientoDuplicar = value;
            }    
        }
        public DateTime _FechaFactura
        {
            get { return ewFechaFactura.Value; }
        }
        public DateTime _FechaOperacion
        {
            get { return ewFechaOperacion.Value; }
        }
        public DateTime _FechaRegistro
        {
            get { return ewFechaRegistro.Value; }
        }
        public bool _GenerarPrevisiones
        {
            get { return chkGenerarPrevisiones.Checked; }
        }
        public DateTime _FechaAutorepercutido
        {
            get { return ewFechaAutorepercutido.Value; }
        }
        public String _FacturaAutopercutido
        {
            // Trimmed and right-aligned to width 10 with leading spaces, so "42" becomes eight
            // spaces followed by "42".
            get { return ewtxtFacturaAutorepercutido.Text.Trim().PadLeft(10); }
        }
        public String _ConceptoAutopercutido
        {
            get { return ewtxtConceptoAutorepercutido.Text; }
        }
        public decimal _BaseImponible
        {
            // Parses the field text with Convert.ToDecimal, so non-numeric text throws. It is
            // meaningful only when the base field was shown.
            get { return Convert.ToDecimal(txtBaseImponible.Text); }
        }
        public decimal _BaseImponibleOriginal
        {
            get { return _nBaseImponibleOriginal; }
        }

        #endregion
        /// <summary>
        /// Defaults to today but the constructor always overwrites it; all four date pickers start
        /// from this value.
        /// </summary>
        private DateTime _dFecha = DateTime.Today;
        /// <summary>
        /// Display mask for totals, used in OnLoad to format the original taxable base in the base
        /// field.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        /// <summary>
        /// The given date seeds every date picker. The shortcut and favourites options are switched
        /// off only at run time, not in the designer.
        /// </summary>
        public frmAsientosDuplicarCompra(DateTime tdFecha)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
                _MostrarGestionAccesos = false;
            }
            _dFecha = tdFecha;
            _Inicializar_Form();
        }

        /// <summary>
        /// Payment forecasts start checked, so the caller receives true unless the user clears the
        /// box.
        /// </summary>
        private void _Inicializar_Form()
        {
            btInfoValoracion._TextoInformacion = BotonInformacion();
            ewFechaFactura.Value = _dFecha;
            ewFechaOperacion.Value = _dFecha;
            ewFechaRegistro.Value = _dFecha;
            ewFechaAutorepercutido.Value = _dFecha;
            chkGenerarPrevisiones.Checked = true;
        }
        /// <summary>
        /// Builds the help text for the info button: a title and paragraphs listing what the copy
        /// leaves out. One of the paragraphs is an HTML list.
        /// </summary>
        private TextoInformacion BotonInformacion()
        {
            TextoInformacion oTexto = new TextoInformacion() { _Titulo = "Duplicar asientos de factura de compra" };

            List<string> oParrafos = new List<string>()
            {
                "Se copiará toda la información del asiento origen al asiento destino excepto la información relativa a:",
                @"<ul>
                                <li>Datos factura rectificativa</li>
                                <li>Datos adicionales de factura/SII</li>
                                <li>Transitario - DUA</li>
                               </ul>",
                "",
                "Revise esta información si es necesaria, una vez copiado el asiento."
            };
            oTexto._TextoParrafos = oParrafos;
            return oTexto;
        }

        /// <summary>
        /// base.OnLoad runs first. Everything here reads _oAsientoDuplicar, so it fails if the
        /// caller did not assign it beforehand.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Clearing first avoids adding a second binding for _Factura if the form loads again.
            // Formatting is enabled, and the typed value flows back into the duplicate object.
            txtFactura.DataBindings.Clear();
            txtFactura.DataBindings.Add("_Factura", _oAsientoDuplicar, "_Factura", true);
            txtFactura._Proveedor = this._oAsientoDuplicar._oAsiento._Proveedor;

            bool lBase, lImporteA, lImporteC, Moneda;
            string sValorCuenta = string.Empty;

            // A single intra-community VAT line is enough to require the self-charged invoice
            // section.
            foreach (IAsientosDatosIva oIvaSop in this._oAsientoDuplicar._oAsiento._LineasIVA)
            {
                if (oIvaSop._Comunitari)
                    _lAutoRepercutido = true;
            }

            if (!_lAutoRepercutido)
            {
                ewPanelDatosAutorepercutida.Visible = false;
                ewlblFechaAutorepercutido.Visible = false;
                ewFechaAutorepercutido.Visible = false;
                ewlblFacturaAutorepercutido.Visible = false;
                ewtxtFacturaAutorepercutido.Visible = false;
                ewlblConceptoAutorepercutido.Visible = false;
                ewtxtConceptoAutorepercutido.Visible = false;
                // Both layout heights are fixed pixel values. 385 hides only the self-charged
                // section; 355 below also hides the base field.
                Height = 385;
            }
            else
            {
                // Takes the next self-charged order number for the company and shows it as the
                // default. Cancel gives this same number back.
                _iNumeroAutorepercutido = Convert.ToInt32(CONTABILIDAD._Suma_Numero_Orden_Soportado(this._oAsientoDuplicar._oAsiento._Empresa,
                    "00", true));
                this.ewtxtFacturaAutorepercutido.Text
                    = Convert.ToString(_iNumeroAutorepercutido).Trim().PadLeft(10);
            }

            // These flags record whether exactly one line of each kind exists. The second loop
            // resets a flag and stops at the first duplicate.
            lBase = false;
            lImporteA = false;
            lImporteC = false;
            Moneda = false;

            sValorCuenta = string.Empty;

            // The first pass accumulates the base. For example, purchase lines of Debe 100 and
            // Haber 20 give a base of 80.
            foreach (IAsientosLinea oLineas in this._oAsientoDuplicar._oAsiento._Lineas)
            {
                if (CONTABILIDAD._EsCompra(oLineas._Cuenta))
                    _nBaseImponibleOriginal += (oLineas._Debe - oLineas._Haber);

                // If several lines are input VAT, the counterpart of the last one wins.
                eTipoCuenta oCuenta = CONTABILIDAD._Tipo_Cuenta(oLineas._Cuenta);
                if (oCuenta == eTipoCuenta.IVASoportado)
                    sValorCuenta = oLineas._ContrapartidaAsiento;
            }

            // The second pass needs the finished base and counterpart from the first pass, so the
            // two loops cannot be merged.
            foreach (IAsientosLinea oLineas in this._oAsientoDuplicar._oAsiento._Lineas)
            {
                // True if any line, among those visited before a possible break, is in the company
                // currency held in the global wc_moneda variable.
                if (oLineas._Divisa == EW_GLOBAL._GetVariable("wc_moneda").ToString())
                    Moneda = true;

                // Matches supplier lines whose account equals the VAT counterpart. A second match
                // clears the flag and ends the scan, so the base field stays hidden.
                if (CONTABILIDAD._EsProveedor(oLineas._Cuenta) && oLineas._Cuenta == sValorCuenta)
                {
                    if (lImporteC)
                    {
                        lImporteC = false;
                        break;
                    }
                    else
                        lImporteC = true;
                }

                // A purchase line matches only if its net equals the whole base. With Debe 100 on
                // one line the base is 100 and it matches; split into 60 and 40, neither line
                // matches.
                if (CONTABILIDAD._EsCompra(oLineas._Cuenta) && oLineas._Debe - oLineas._Haber == _nBaseImponibleOriginal)
                {
                    if (lBase)
                    {
                        lBase = false;
                        break;
                    }
                    else
                        lBase = true;
                }

                // Exactly one input VAT line is allowed; a second one clears the flag and stops
                // the loop.
                eTipoCuenta oCuenta = CONTABILIDAD._Tipo_Cuenta(oLineas._Cuenta);
                if (oCuenta == eTipoCuenta.IVASoportado)
                {
                    if (lImporteA)
                    {
                        lImporteA = false;
                        break;
                    }
                    else
                        lImporteA = true;
                }
            }

            // Example: purchase 100 Debe, VAT 21 Debe and supplier 121 Haber in the company
            // currency set all four flags, so the base field shows 100 formatted with the mask.
            _lMostrarBaseImponible = (lImporteC && lImporteA && lBase && Moneda);

            if (!_lMostrarBaseImponible)
            {
                ewlblBaseImponible.Visible = false;
                txtBaseImponible.Visible = false;
                // The checkbox moves up into the hidden base row at 216 so no gap is left.
                this.chkGenerarPrevisiones.Top = 220;

                if (!_lAutoRepercutido)
                    Height = 355;
            }
            else
                txtBaseImponible.Text = _nBaseImponibleOriginal.ToString(_oMascaraImport._Mascara_Net);
        }

        /// <summary>
        /// Antes de cerrar la pantalla se hacen las comporbaciones pertinentes.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Any validation failure resets DialogResult to None, which overrides the result set
            // by the button so the dialog stays open for correction.
            if (String.IsNullOrWhiteSpace(txtFactura._Factura))
            {
                this._MessageBox("Es necesario indicar la factura", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // The self-charged number is checked only when its section is visible.
            if (_lAutoRepercutido)
            {
                int iIndice = 0;
                String sNumeroRec = this.ewtxtFacturaAutorepercutido.Text;
                if (String.IsNullOrWhiteSpace(sNumeroRec))
                {
                    this._MessageBox("Es necesario declarar el nº de factura autorepercutida.",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
                else
                {
                    // After the whitespace check, trimming leaves at least one character, so the
                    // digit loop and the Int64 parse have input to work on.
                    sNumeroRec = sNumeroRec.Trim();
                    bool lNumerico = true;

                    // Rejects any non-digit, including signs and inner spaces, before conversion.
                    for (iIndice = 0; iIndice < sNumeroRec.Length; iIndice++)
                    {
                        if (!Char.IsDigit(sNumeroRec[iIndice]))
                        {
                            lNumerico = false;
                            break;
                        }
                    }

                    if (!lNumerico)
                    {
                        this._MessageBox("El número de factura debe ser numérico.",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                        return;
                    }

                    // Ten digits at most fit in Int64, so the parse succeeds. Values above
                    // Int32.MaxValue are refused because the load-time number is handled as an
                    // int.
                    if (Convert.ToInt64(sNumeroRec) > 2147483647)
                    {
                        this._MessageBox("El nº de factura autorepercutida no puede ser mayor a " + Int32.MaxValue + "." + Environment.NewLine +
                                         Environment.NewLine + "Introduzca otro número.",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                        return;
                    }

                    DateTime dComparar = ewFechaFactura.Value;

                    // Uses the same company and the same true flag as the load-time call. An
                    // existing number blocks acceptance.
                    if (CONTABILIDAD._Existe_Numero_Orden_Soportado(this._oAsientoDuplicar._oAsiento._Empresa, sNumeroRec, true))
                    {
                        this._MessageBox("La factura introducida, ya existe.",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// While any input has focus, AcceptButton is cleared so the Enter key does not submit the
        /// dialog. Each Leave handler restores btDocAceptar1.
        /// </summary>
        private void txtFactura_Enter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void txtFactura_Leave(object sender, EventArgs e)
        {
            AcceptButton = btDocAceptar1;
        }

        private void ewtxtFacturaAutorepercutido_Enter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void ewtxtFacturaAutorepercutido_Leave(object sender, EventArgs e)
        {
            AcceptButton = btDocAceptar1;
        }

        /// <summary>
        /// En caso de haber capturado el número de factura, le quitamos de la anterior comprobación.
        /// Si hemos metido un numero de factura autorepercutida, le quitamos también 1 a la secuencia 
        /// FRACEE, para dejarla donde estaba, porque en este caso ya se la hemos sumado en la comprobación.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Nothing is returned when no invoice number was entered.
            if (!String.IsNullOrWhiteSpace(txtFactura._Factura))
                CONTABILIDAD._Resta_Numero_Factura_Compra(this._oAsientoDuplicar._oAsiento._Empresa, txtFactura._Factura);

            // Runs whenever the section was shown, whether or not the user changed the proposed
            // number.
            if (_lAutoRepercutido)
                FUNCTIONS._RestaNumero(_oAsientoDuplicar._oAsiento._Empresa, _iNumeroAutorepercutido, "FRACEE", "EMPRESA", "GESTION", "CODIGO");
        }

        private void ewFechaFactura_Enter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void ewFechaFactura_Leave(object sender, EventArgs e)
        {
            AcceptButton = btDocAceptar1;
        }

        private void ewFechaOperacion_Enter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void ewFechaOperacion_Leave(object sender, EventArgs e)
        {
            AcceptButton = btDocAceptar1;
        }

        private void ewFechaRegistro_Enter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void ewFechaRegistro_Leave(object sender, EventArgs e)
        {
            AcceptButton = btDocAceptar1;
        }

        private void ewFechaAutorepercutido_Enter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void ewFechaAutorepercutido_Leave(object sender, EventArgs e)
        {
            AcceptButton = btDocAceptar1;
        }

        private void ewtxtConceptoAutorepercutido_Enter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void ewtxtConceptoAutorepercutido_Leave(object sender, EventArgs e)
        {
            AcceptButton = btDocAceptar1;
        }

        /// <summary>
        /// components is never assigned in InitializeComponent, so the null check is what stops
        /// Dispose from failing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosDuplicarCompra));
            this.btInfoValoracion = new brinoria.botones.UserControls.btInfo();
            this.ewlblFactura = new brinoria.objetos.ewlabel();
            this.txtFactura = new txtNumfactCompraAsiento();
            this.chkGenerarPrevisiones = new brinoria.objetos.ewcheckbox();
            this.ewFechaOperacion = new brinoria.objetos.ewdate();
            this.ewlblFechaOperacion = new brinoria.objetos.ewlabel();
            this.ewFechaFactura = new brinoria.objetos.ewdate();
            this.ewlblDescripcion = new brinoria.objetos.ewlabel();
            this.ewlblFechaFactura = new brinoria.objetos.ewlabel();
            this.ewPanelDatosFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFechaRegistro = new brinoria.objetos.ewdate();
            this.ewlblFechaRegistro = new brinoria.objetos.ewlabel();
            this.ewPanelDatosAutorepercutida = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblFacturaAutorepercutido = new brinoria.objetos.ewlabel();
            this.ewtxtFacturaAutorepercutido = new brinoria.objetos.ewtextbox();
            this.ewlblConceptoAutorepercutido = new brinoria.objetos.ewlabel();
            this.ewtxtConceptoAutorepercutido = new brinoria.objetos.ewtextbox();
            this.ewlblFechaAutorepercutido = new brinoria.objetos.ewlabel();
            this.ewFechaAutorepercutido = new brinoria.objetos.ewdate();
            this.ewlblBaseImponible = new brinoria.objetos.ewlabel();
            this.txtBaseImponible = new brinoria.objetos.txtImporte();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelDatosFactura.SuspendLayout();
            this.ewPanelDatosAutorepercutida.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseImponible)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(436, 457);
            this.btDocCancelar1.TabIndex = 22;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-48, 283);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(311, 457);
            this.btDocAceptar1.TabIndex = 21;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btInfoValoracion
            // 
            this.btInfoValoracion._NavegadorExterno = false;
            this.btInfoValoracion._UrlMasInformacion = null;
            this.btInfoValoracion._UrlWeb = null;
            this.btInfoValoracion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btInfoValoracion.Location = new System.Drawing.Point(353, 13);
            this.btInfoValoracion.Margin = new System.Windows.Forms.Padding(0);
            this.btInfoValoracion.Name = "btInfoValoracion";
            this.btInfoValoracion.Size = new System.Drawing.Size(27, 27);
            this.btInfoValoracion.TabIndex = 1;
            // 
            // ewlblFactura
            // 
            this.ewlblFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFactura.AutoSize = true;
            this.ewlblFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFactura.ForeColor = System.Drawing.Color.Black;
            this.ewlblFactura.Location = new System.Drawing.Point(16, 190);
            this.ewlblFactura.Name = "ewlblFactura";
            this.ewlblFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlblFactura.TabIndex = 9;
            this.ewlblFactura.Text = "Factura:";
            // 
            // txtFactura
            // 
            this.txtFactura._Documento = null;
            this.txtFactura._Factura = "";
            this.txtFactura._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura._ReadOnly = false;
            this.txtFactura._txtNumero = null;
            this.txtFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura.Location = new System.Drawing.Point(166, 183);
            this.txtFactura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFactura.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFactura.Size = new System.Drawing.Size(160, 30);
            this.txtFactura.TabIndex = 10;
            this.txtFactura.Enter += new System.EventHandler(this.txtFactura_Enter);
            this.txtFactura.Leave += new System.EventHandler(this.txtFactura_Leave);
            // 
            // chkGenerarPrevisiones
            // 
            this.chkGenerarPrevisiones._DescripcionError = "";
            this.chkGenerarPrevisiones._DescripcionOpcional = null;
            this.chkGenerarPrevisiones._EditMode = false;
            this.chkGenerarPrevisiones._EsOpcionalConfigUser = false;
            this.chkGenerarPrevisiones._GuardarEnSettings = false;
            this.chkGenerarPrevisiones._OpcionConfiguracion = "";
            this.chkGenerarPrevisiones._PermitirConfigUser = true;
            this.chkGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkGenerarPrevisiones._UsuarioPermiteConfigUser = false;
            this.chkGenerarPrevisiones.AutoSize = true;
            this.chkGenerarPrevisiones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkGenerarPrevisiones.Location = new System.Drawing.Point(167, 247);
            this.chkGenerarPrevisiones.Name = "chkGenerarPrevisiones";
            this.chkGenerarPrevisiones.Size = new System.Drawing.Size(190, 20);
            this.chkGenerarPrevisiones.TabIndex = 13;
            this.chkGenerarPrevisiones.Text = "Generar previsiones de pago";
            this.chkGenerarPrevisiones.UseVisualStyleBackColor = true;
            // 
            // ewFechaOperacion
            // 
            this.ewFechaOperacion._ErrorValidation = false;
            this.ewFechaOperacion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaOperacion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaOperacion._Intervalo_Ejercicio = false;
            this.ewFechaOperacion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaOperacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaOperacion.Location = new System.Drawing.Point(167, 126);
            this.ewFechaOperacion.Name = "ewFechaOperacion";
            this.ewFechaOperacion.Size = new System.Drawing.Size(107, 24);
            this.ewFechaOperacion.TabIndex = 6;
            this.ewFechaOperacion.Enter += new System.EventHandler(this.ewFechaOperacion_Enter);
            this.ewFechaOperacion.Leave += new System.EventHandler(this.ewFechaOperacion_Leave);
            // 
            // ewlblFechaOperacion
            // 
            this.ewlblFechaOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaOperacion.AutoSize = true;
            this.ewlblFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaOperacion.ForeColor = System.Drawing.Color.Black;
            this.ewlblFechaOperacion.Location = new System.Drawing.Point(16, 128);
            this.ewlblFechaOperacion.Name = "ewlblFechaOperacion";
            this.ewlblFechaOperacion.Size = new System.Drawing.Size(107, 17);
            this.ewlblFechaOperacion.TabIndex = 5;
            this.ewlblFechaOperacion.Text = "Fecha operación:";
            // 
            // ewFechaFactura
            // 
            this.ewFechaFactura._ErrorValidation = false;
            this.ewFechaFactura._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFactura._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFactura._Intervalo_Ejercicio = false;
            this.ewFechaFactura.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaFactura.Location = new System.Drawing.Point(167, 96);
            this.ewFechaFactura.Name = "ewFechaFactura";
            this.ewFechaFactura.Size = new System.Drawing.Size(107, 24);
            this.ewFechaFactura.TabIndex = 4;
            this.ewFechaFactura.Enter += new System.EventHandler(this.ewFechaFactura_Enter);
            this.ewFechaFactura.Leave += new System.EventHandler(this.ewFechaFactura_Leave);
            // 
            // ewlblDescripcion
            // 
            this.ewlblDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDescripcion.AutoSize = true;
            this.ewlblDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblDescripcion.ForeColor = System.Drawing.Color.Black;
            this.ewlblDescripcion.Location = new System.Drawing.Point(16, 18);
            this.ewlblDescripcion.Name = "ewlblDescripcion";
            this.ewlblDescripcion.Size = new System.Drawing.Size(334, 17);
            this.ewlblDescripcion.TabIndex = 0;
            this.ewlblDescripcion.Text = "Información de datos de factura para el asiento destino";
            // 
            // ewlblFechaFactura
            // 
            this.ewlblFechaFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaFactura.AutoSize = true;
            this.ewlblFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaFactura.ForeColor = System.Drawing.Color.Black;
            this.ewlblFechaFactura.Location = new System.Drawing.Point(16, 98);
            this.ewlblFechaFactura.Name = "ewlblFechaFactura";
            this.ewlblFechaFactura.Size = new System.Drawing.Size(114, 17);
            this.ewlblFechaFactura.TabIndex = 3;
            this.ewlblFechaFactura.Text = "Fecha factura/exp:";
            // 
            // ewPanelDatosFactura
            // 
            // 
            // ewPanelDatosFactura._Panel
            // 
            this.ewPanelDatosFactura._Panel.AllowDrop = true;
            this.ewPanelDatosFactura._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelDatosFactura._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDatosFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDatosFactura._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelDatosFactura._Panel.Name = "_Panel";
            this.ewPanelDatosFactura._Panel.Size = new System.Drawing.Size(558, 30);
            this.ewPanelDatosFactura._Panel.TabIndex = 1;
            this.ewPanelDatosFactura._Titulo = "Datos de factura";
            this.ewPanelDatosFactura.AllowDrop = true;
            this.ewPanelDatosFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDatosFactura.Location = new System.Drawing.Point(6, 59);
            this.ewPanelDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDatosFactura.Name = "ewPanelDatosFactura";
            this.ewPanelDatosFactura.Size = new System.Drawing.Size(558, 30);
            this.ewPanelDatosFactura.TabIndex = 2;
            // 
            // ewFechaRegistro
            // 
            this.ewFechaRegistro._ErrorValidation = false;
            this.ewFechaRegistro._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaRegistro._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaRegistro._Intervalo_Ejercicio = false;
            this.ewFechaRegistro.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaRegistro.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaRegistro.Location = new System.Drawing.Point(167, 156);
            this.ewFechaRegistro.Name = "ewFechaRegistro";
            this.ewFechaRegistro.Size = new System.Drawing.Size(107, 24);
            this.ewFechaRegistro.TabIndex = 8;
            this.ewFechaRegistro.Enter += new System.EventHandler(this.ewFechaRegistro_Enter);
            this.ewFechaRegistro.Leave += new System.EventHandler(this.ewFechaRegistro_Leave);
            // 
            // ewlblFechaRegistro
            // 
            this.ewlblFechaRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaRegistro.AutoSize = true;
            this.ewlblFechaRegistro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaRegistro.ForeColor = System.Drawing.Color.Black;
            this.ewlblFechaRegistro.Location = new System.Drawing.Point(16, 158);
            this.ewlblFechaRegistro.Name = "ewlblFechaRegistro";
            this.ewlblFechaRegistro.Size = new System.Drawing.Size(94, 17);
            this.ewlblFechaRegistro.TabIndex = 7;
            this.ewlblFechaRegistro.Text = "Fecha registro:";
            // 
            // ewPanelDatosAutorepercutida
            // 
            // 
            // ewPanelDatosAutorepercutida._Panel
            // 
            this.ewPanelDatosAutorepercutida._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDatosAutorepercutida._Panel.Name = "_Panel";
            this.ewPanelDatosAutorepercutida._Panel.Size = new System.Drawing.Size(200, 196);
            this.ewPanelDatosAutorepercutida._Panel.TabIndex = 1;
            this.ewPanelDatosAutorepercutida._Titulo = "Datos factura autorepercutida";
            this.ewPanelDatosAutorepercutida.AllowDrop = true;
            this.ewPanelDatosAutorepercutida.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewPanelDatosAutorepercutida.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDatosAutorepercutida.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDatosAutorepercutida.Location = new System.Drawing.Point(6, 273);
            this.ewPanelDatosAutorepercutida.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDatosAutorepercutida.Name = "ewPanelDatosAutorepercutida";
            this.ewPanelDatosAutorepercutida.Size = new System.Drawing.Size(558, 30);
            this.ewPanelDatosAutorepercutida.TabIndex = 14;
            // 
            // ewlblFacturaAutorepercutido
            // 
            this.ewlblFacturaAutorepercutido._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFacturaAutorepercutido.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewlblFacturaAutorepercutido.AutoSize = true;
            this.ewlblFacturaAutorepercutido.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFacturaAutorepercutido.ForeColor = System.Drawing.Color.Black;
            this.ewlblFacturaAutorepercutido.Location = new System.Drawing.Point(11, 339);
            this.ewlblFacturaAutorepercutido.Name = "ewlblFacturaAutorepercutido";
            this.ewlblFacturaAutorepercutido.Size = new System.Drawing.Size(103, 17);
            this.ewlblFacturaAutorepercutido.TabIndex = 17;
            this.ewlblFacturaAutorepercutido.Text = "Número factura:";
            // 
            // ewtxtFacturaAutorepercutido
            // 
            this.ewtxtFacturaAutorepercutido._CanChangeStyle = false;
            this.ewtxtFacturaAutorepercutido._DescripcionError = "";
            this.ewtxtFacturaAutorepercutido._DescripcionOpcional = null;
            this.ewtxtFacturaAutorepercutido._EditMode = false;
            this.ewtxtFacturaAutorepercutido._ErrorValidation = false;
            this.ewtxtFacturaAutorepercutido._EsOpcionalConfigUser = false;
            this.ewtxtFacturaAutorepercutido._NoMostrarTecladoTactil = false;
            this.ewtxtFacturaAutorepercutido._PasswordChar = '\0';
            this.ewtxtFacturaAutorepercutido._PermitirConfigUser = true;
            this.ewtxtFacturaAutorepercutido._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFacturaAutorepercutido._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFacturaAutorepercutido._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFacturaAutorepercutido._SoloNumeros = false;
            this.ewtxtFacturaAutorepercutido._Tactil_Teclat_Numeric = false;
            this.ewtxtFacturaAutorepercutido._Tooltip = "";
            this.ewtxtFacturaAutorepercutido._UsuarioPermiteConfigUser = false;
            this.ewtxtFacturaAutorepercutido.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewtxtFacturaAutorepercutido.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFacturaAutorepercutido.Location = new System.Drawing.Point(166, 336);
            this.ewtxtFacturaAutorepercutido.MaxLength = 10;
            this.ewtxtFacturaAutorepercutido.Name = "ewtxtFacturaAutorepercutido";
            this.ewtxtFacturaAutorepercutido.Size = new System.Drawing.Size(107, 25);
            this.ewtxtFacturaAutorepercutido.TabIndex = 18;
            this.ewtxtFacturaAutorepercutido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtxtFacturaAutorepercutido.Enter += new System.EventHandler(this.ewtxtFacturaAutorepercutido_Enter);
            this.ewtxtFacturaAutorepercutido.Leave += new System.EventHandler(this.ewtxtFacturaAutorepercutido_Leave);
            // 
            // ewlblConceptoAutorepercutido
            // 
            this.ewlblConceptoAutorepercutido._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblConceptoAutorepercutido.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewlblConceptoAutorepercutido.AutoSize = true;
            this.ewlblConceptoAutorepercutido.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblConceptoAutorepercutido.Location = new System.Drawing.Point(11, 368);
            this.ewlblConceptoAutorepercutido.Name = "ewlblConceptoAutorepercutido";
            this.ewlblConceptoAutorepercutido.Size = new System.Drawing.Size(67, 17);
            this.ewlblConceptoAutorepercutido.TabIndex = 19;
            this.ewlblConceptoAutorepercutido.Text = "Concepto:";
            // 
            // ewtxtConceptoAutorepercutido
            // 
            this.ewtxtConceptoAutorepercutido._CanChangeStyle = false;
            this.ewtxtConceptoAutorepercutido._DescripcionError = "";
            this.ewtxtConceptoAutorepercutido._DescripcionOpcional = null;
            this.ewtxtConceptoAutorepercutido._EditMode = false;
            this.ewtxtConceptoAutorepercutido._ErrorValidation = false;
            this.ewtxtConceptoAutorepercutido._EsOpcionalConfigUser = false;
            this.ewtxtConceptoAutorepercutido._NoMostrarTecladoTactil = false;
            this.ewtxtConceptoAutorepercutido._PasswordChar = '\0';
            this.ewtxtConceptoAutorepercutido._PermitirConfigUser = true;
            this.ewtxtConceptoAutorepercutido._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtConceptoAutorepercutido._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtConceptoAutorepercutido._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtConceptoAutorepercutido._SoloNumeros = false;
            this.ewtxtConceptoAutorepercutido._Tactil_Teclat_Numeric = false;
            this.ewtxtConceptoAutorepercutido._Tooltip = "";
            this.ewtxtConceptoAutorepercutido._UsuarioPermiteConfigUser = false;
            this.ewtxtConceptoAutorepercutido.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewtxtConceptoAutorepercutido.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtConceptoAutorepercutido.Location = new System.Drawing.Point(166, 368);
            this.ewtxtConceptoAutorepercutido.Multiline = true;
            this.ewtxtConceptoAutorepercutido.Name = "ewtxtConceptoAutorepercutido";
            this.ewtxtConceptoAutorepercutido.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtConceptoAutorepercutido.Size = new System.Drawing.Size(390, 80);
            this.ewtxtConceptoAutorepercutido.TabIndex = 20;
            this.ewtxtConceptoAutorepercutido.Enter += new System.EventHandler(this.ewtxtConceptoAutorepercutido_Enter);
            this.ewtxtConceptoAutorepercutido.Leave += new System.EventHandler(this.ewtxtConceptoAutorepercutido_Leave);
            // 
            // ewlblFechaAutorepercutido
            // 
            this.ewlblFechaAutorepercutido._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaAutorepercutido.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewlblFechaAutorepercutido.AutoSize = true;
            this.ewlblFechaAutorepercutido.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaAutorepercutido.Location = new System.Drawing.Point(11, 310);
            this.ewlblFechaAutorepercutido.Name = "ewlblFechaAutorepercutido";
            this.ewlblFechaAutorepercutido.Size = new System.Drawing.Size(88, 17);
            this.ewlblFechaAutorepercutido.TabIndex = 15;
            this.ewlblFechaAutorepercutido.Text = "Fecha factura:";
            // 
            // ewFechaAutorepercutido
            // 
            this.ewFechaAutorepercutido._ErrorValidation = false;
            this.ewFechaAutorepercutido._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaAutorepercutido._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaAutorepercutido._Intervalo_Ejercicio = false;
            this.ewFechaAutorepercutido.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewFechaAutorepercutido.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaAutorepercutido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaAutorepercutido.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaAutorepercutido.Location = new System.Drawing.Point(166, 306);
            this.ewFechaAutorepercutido.Name = "ewFechaAutorepercutido";
            this.ewFechaAutorepercutido.Size = new System.Drawing.Size(107, 24);
            this.ewFechaAutorepercutido.TabIndex = 16;
            this.ewFechaAutorepercutido.Enter += new System.EventHandler(this.ewFechaAutorepercutido_Enter);
            this.ewFechaAutorepercutido.Leave += new System.EventHandler(this.ewFechaAutorepercutido_Leave);
            // 
            // ewlblBaseImponible
            // 
            this.ewlblBaseImponible._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBaseImponible.AutoSize = true;
            this.ewlblBaseImponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBaseImponible.Location = new System.Drawing.Point(16, 218);
            this.ewlblBaseImponible.Name = "ewlblBaseImponible";
            this.ewlblBaseImponible.Size = new System.Drawing.Size(100, 17);
            this.ewlblBaseImponible.TabIndex = 11;
            this.ewlblBaseImponible.Text = "Base imponible:";
            // 
            // txtBaseImponible
            // 
            this.txtBaseImponible._DescripcionError = "";
            this.txtBaseImponible._DescripcionOpcional = null;
            this.txtBaseImponible._Divisa = "";
            this.txtBaseImponible._EditMode = false;
            this.txtBaseImponible._ErrorValidation = false;
            this.txtBaseImponible._EsOpcionalConfigUser = false;
            this.txtBaseImponible._PermitirConfigUser = true;
            this.txtBaseImponible._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtBaseImponible._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtBaseImponible._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtBaseImponible._ReadOnly = false;
            this.txtBaseImponible._SelectOnEntry = false;
            this.txtBaseImponible._Tooltip = "";
            this.txtBaseImponible._UsuarioPermiteConfigUser = false;
            this.txtBaseImponible.BackColor = System.Drawing.SystemColors.Window;
            this.txtBaseImponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBaseImponible.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseImponible.Location = new System.Drawing.Point(167, 216);
            this.txtBaseImponible.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtBaseImponible.Name = "txtBaseImponible";
            this.txtBaseImponible.Size = new System.Drawing.Size(120, 24);
            this.txtBaseImponible.TabIndex = 12;
            this.txtBaseImponible.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBaseImponible.ThousandsSeparator = true;
            this.txtBaseImponible.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // frmAsientosDuplicarCompra
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(570, 513);
            this.Controls.Add(this.ewlblBaseImponible);
            this.Controls.Add(this.txtBaseImponible);
            this.Controls.Add(this.ewlblFacturaAutorepercutido);
            this.Controls.Add(this.ewtxtFacturaAutorepercutido);
            this.Controls.Add(this.ewlblConceptoAutorepercutido);
            this.Controls.Add(this.ewtxtConceptoAutorepercutido);
            this.Controls.Add(this.ewlblFechaAutorepercutido);
            this.Controls.Add(this.ewFechaAutorepercutido);
            this.Controls.Add(this.ewPanelDatosAutorepercutida);
            this.Controls.Add(this.ewFechaRegistro);
            this.Controls.Add(this.ewlblFechaRegistro);
            this.Controls.Add(this.btInfoValoracion);
            this.Controls.Add(this.ewlblFactura);
            this.Controls.Add(this.txtFactura);
            this.Controls.Add(this.chkGenerarPrevisiones);
            this.Controls.Add(this.ewFechaOperacion);
            this.Controls.Add(this.ewlblFechaOperacion);
            this.Controls.Add(this.ewFechaFactura);
            this.Controls.Add(this.ewlblDescripcion);
            this.Controls.Add(this.ewlblFechaFactura);
            this.Controls.Add(this.ewPanelDatosFactura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAsientosDuplicarCompra";
            this.Text = "Datos de factura de compra";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelDatosFactura, 0);
            this.Controls.SetChildIndex(this.ewlblFechaFactura, 0);
            this.Controls.SetChildIndex(this.ewlblDescripcion, 0);
            this.Controls.SetChildIndex(this.ewFechaFactura, 0);
            this.Controls.SetChildIndex(this.ewlblFechaOperacion, 0);
            this.Controls.SetChildIndex(this.ewFechaOperacion, 0);
            this.Controls.SetChildIndex(this.chkGenerarPrevisiones, 0);
            this.Controls.SetChildIndex(this.txtFactura, 0);
            this.Controls.SetChildIndex(this.ewlblFactura, 0);
            this.Controls.SetChildIndex(this.btInfoValoracion, 0);
            this.Controls.SetChildIndex(this.ewlblFechaRegistro, 0);
            this.Controls.SetChildIndex(this.ewFechaRegistro, 0);
            this.Controls.SetChildIndex(this.ewPanelDatosAutorepercutida, 0);
            this.Controls.SetChildIndex(this.ewFechaAutorepercutido, 0);
            this.Controls.SetChildIndex(this.ewlblFechaAutorepercutido, 0);
            this.Controls.SetChildIndex(this.ewtxtConceptoAutorepercutido, 0);
            this.Controls.SetChildIndex(this.ewlblConceptoAutorepercutido, 0);
            this.Controls.SetChildIndex(this.ewtxtFacturaAutorepercutido, 0);
            this.Controls.SetChildIndex(this.ewlblFacturaAutorepercutido, 0);
            this.Controls.SetChildIndex(this.txtBaseImponible, 0);
            this.Controls.SetChildIndex(this.ewlblBaseImponible, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelDatosFactura.ResumeLayout(false);
            this.ewPanelDatosAutorepercutida.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseImponible)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Stays null for this form; Dispose checks for that before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private brinoria.botones.UserControls.btInfo btInfoValoracion;
        private brinoria.objetos.ewlabel ewlblFactura;
        private txtNumfactCompraAsiento txtFactura;
        private brinoria.objetos.ewcheckbox chkGenerarPrevisiones;
        private brinoria.objetos.ewdate ewFechaOperacion;
        private brinoria.objetos.ewlabel ewlblFechaOperacion;
        private brinoria.objetos.ewdate ewFechaFactura;
        private brinoria.objetos.ewlabel ewlblDescripcion;
        private brinoria.objetos.ewlabel ewlblFechaFactura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelDatosFactura;
        private brinoria.objetos.ewdate ewFechaRegistro;
        private brinoria.objetos.ewlabel ewlblFechaRegistro;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelDatosAutorepercutida;
        private brinoria.objetos.ewlabel ewlblFacturaAutorepercutido;
        private brinoria.objetos.ewtextbox ewtxtFacturaAutorepercutido;
        private brinoria.objetos.ewlabel ewlblConceptoAutorepercutido;
        private brinoria.objetos.ewtextbox ewtxtConceptoAutorepercutido;
        private brinoria.objetos.ewlabel ewlblFechaAutorepercutido;
        private brinoria.objetos.ewdate ewFechaAutorepercutido;
        private brinoria.objetos.ewlabel ewlblBaseImponible;
        private brinoria.objetos.txtImporte txtBaseImponible;
    }
}
