/*
 * Backs a supplier page for payment conditions. The constructor wires the payment-method change
 * handler, stores the supplier record and form, then attaches the giros and vacaciones relation
 * tables to their grids and limits the bank browser. _Binding links the payment method, both
 * payment days, billing bank, SEPA flag and full-months checkbox to supplier properties. When the
 * payment method changes while a record is being edited or entered, the user may replace the
 * supplier's giros with those of the new method, and the percentages are copied or split evenly.
 * _BloquearControles switches every input between editable and read-only together.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

using brinoria;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.objetos;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.clientes.UserControls;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;



namespace brinoria.docscompra.UserControls
{
    public partial class ProveedorPaginaCondiPagoFormasPago : PaginaManteBase, brinoria.interficies.ITabMante
    {
        /// <summary>
        /// When true, _Binding attaches mtgVacaciones to the vacaciones table if that table has no
        /// grid yet. Defaults to false, so the caller must set it before _Binding runs.
        /// </summary>
        public bool _FromCuentasContables = false;

        //
        // ProveedorPaginaCondiPagoFormasPago
        //
        public Proveedor _oProveedor
        {
            // Casts the base maintenance record. Everything below that reads giros or vacaciones
            // needs _ewMante to be a Proveedor.
            get {return (Proveedor) _ewMante;}
        }

        public string _Proveedor
        {
            get { return _ewMante._Codigo; }
        }

        /// <summary>
        /// Starts true so that the first payment-method change notification after construction is
        /// swallowed. Only later changes can prompt to rebuild the giros.
        /// </summary>
        bool _llFlag = true;

        //
        // Usado para que el diseñador pueda cargar el control en los formularios.
        //
        public ProveedorPaginaCondiPagoFormasPago()
        {
            InitializeComponent();
        }

        // Constructor del control
        public ProveedorPaginaCondiPagoFormasPago(ewMante toProveedor, FormBase loForm = null)
        {
            InitializeComponent();

            // The handler is wired before _ewMante is set. constructorVarios must run after the
            // assignment, because _oProveedor reads _ewMante.
            if (!DesignMode)
            {
                eventosControles();

                this._ewMante = toProveedor;
                this._oForm   = loForm;

                constructorVarios();
            }
        }

        void constructorVarios()
        {
            // The SEPA checkbox is hidden whenever _lTorbetro is set.
            this.ewchSepa.Visible = !_lTorbetro;

            // Convert.ToString turns a null variable into an empty string, so the Trim and
            // Substring below do not fail.
            string codBanco = Convert.ToString(EW_GLOBAL._GetVariable("wc_banco")).Trim();
            // Keeps only the first character of the bank code and doubles any quote. "57" gives
            // "codigo like '5%'", while an empty value gives "codigo like '%'", which matches
            // every code.
            string Condicion = string.Format("codigo like '{0}%'", codBanco.Substring(0, Math.Min(1, codBanco.Length)).Replace("'", "''"));

            this.txtFactBanco._Browser_Condicion = Condicion;

            // The giros table is attached to this page's grid only when it has none, so an
            // existing grid link is kept.
            Proveedor.Giros oTabla = _oProveedor._TRelGiros;
            if (oTabla._Grid == null)
                oTabla._Grid = this.girosMante._ManteGrid;

            girosMante._ManteGrid._Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            mantegridAjustesColumnas(girosMante._ManteGrid);

            this.ewPanelTituloVacaciones.Visible = true;
            this.ewpanelVacaciones.Visible = true;

            // The vacaciones table follows the same attach-if-missing rule as the giros table.
            Proveedor.Vacaciones oTablaVac = _oProveedor._TRelVacaciones;
            if (oTablaVac._Grid == null)
                oTablaVac._Grid = this.mtgVacaciones;
            this.mtgVacaciones._Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        }

        //
        // Eventos de los componentes del Form.
        //
        protected override void eventosControles()
        {
            txtFormaPago._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtFormaPago__Codigo_Cambiado);
        }

        private void txtFormaPago__Codigo_Cambiado()
        {
            if (_llFlag)
            {
                _llFlag = false;
                return;
            }

            // Changes made while the field is disabled or hidden, or while the record is not being
            // edited or entered new, never touch the giros.
            if (!this.txtFormaPago.Enabled || !this.txtFormaPago.Visible)
                return;

            if (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
                return;

            FormaDePago FP = new FormaDePago(txtFormaPago._Codigo);
            // A payment method with no giros leaves the supplier's giros unchanged, and no
            // question is asked.
            if (FP._Giros.Count > 0)
            {
                if (FUNCTIONS._MessageBox("¿ Desea cambiar los días de giros del proveedor ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                {
                    Proveedor.Giros TRelGiros = _oProveedor._TRelGiros;
                    // Every existing giro is deleted before the list is rebuilt, so the result
                    // holds exactly one row per giro of the payment method.
                    TRelGiros._DeleteItemAll();

                    int liNumGiro = 0;
                    // True when at least one giro has a non-zero percentage; in that case the
                    // percentages are copied as they are. Otherwise 100 is split evenly.
                    bool isNullOrZero = FP._Giros.Any(x => x._Porcentaje != 0);
                    decimal porcentajeRedondeado = 0;
                    decimal porcentajeTotal = 0;

                    if (!isNullOrZero)
                    {
                        porcentajeRedondeado = FUNCTIONS._Round((100m / FP._Giros.Count), 2);
                    }
                    foreach (FormaDePago.FPagoGiro Giro in FP._Giros)
                    {
                        liNumGiro++;
                        Proveedor.Giros.Giro Tuple = TRelGiros._NewItem();

                        Tuple._NumGiro = liNumGiro;

                        if (isNullOrZero)
                        {
                            Tuple._Porcentaje = Giro._Porcentaje;
                        }
                        else
                        {
                            if (liNumGiro < FP._Giros.Count)
                            {
                                Tuple._Porcentaje = porcentajeRedondeado;
                                porcentajeTotal += porcentajeRedondeado;
                            }
                            else
                            {
                                // The last giro absorbs the rounding remainder. For three giros:
                                // 33.33 and 33.33, then 100 - 66.66 = 33.34, so the total is
                                // exactly 100.
                                Tuple._Porcentaje = FUNCTIONS._Round((100 - porcentajeTotal), 2);
                            }
                        }

                        Tuple._Giro = Giro._Giro;
                    }

                    _oProveedor._GirosMesesCompletos = FP._GirosMesesCompletos;

                    // Clears the browser code and sends TAB to move focus on, but only when the
                    // browser held a code.
                    if (!String.IsNullOrWhiteSpace(txtFormaPago._btBrowser._Codigo))
                    {
                        txtFormaPago._btBrowser._Codigo = "";
                        SendKeys.Send("{TAB}");
                    }
                }
            }
        }


        /// <summary>
        /// Bloquea los controles de la página si el form lo está.
        /// </summary>
        /// <param name="llReadOnlyPaginas"></param>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtFormaPago._ReadOnly = llReadOnlyPaginas;
            // Both numeric controls get _ReadOnly and Enabled together, while the SEPA checkbox is
            // toggled only through Enabled.
            ewnuDiapago1._ReadOnly = llReadOnlyPaginas;
            ewnuDiapago2._ReadOnly = llReadOnlyPaginas;
            ewnuDiapago1.Enabled = !llReadOnlyPaginas;
            ewnuDiapago2.Enabled = !llReadOnlyPaginas;
            ewchSepa.Enabled = !llReadOnlyPaginas;
            txtFactBanco._ReadOnly = llReadOnlyPaginas;
            girosMante._ReadOnly = llReadOnlyPaginas;
            mtgVacaciones._ReadOnly = llReadOnlyPaginas;
        }


        //
        // Bindeos con los controles del Mantenimiento
        //
        public override void _Binding()
        {
            // Each call pairs a control property with a supplier property, e.g.
            // txtFormaPago._Codigo with _FormaPago.
            bindearControlPropiedadMante(this.txtFormaPago, _ewMante, "_Codigo", "_FormaPago");
            bindearControlPropiedadMante(this.ewnuDiapago1, _ewMante, "Value", "_DiaPago1");
            bindearControlPropiedadMante(this.ewnuDiapago2, _ewMante, "Value", "_DiaPago2");
            bindearControlPropiedadMante(txtFactBanco, _ewMante, "_Codigo", "_FactBanco");
            bindearControlPropiedadMante(this.ewchSepa, _ewMante, "Checked", "_CSB_Sepa");

            Proveedor.Giros           oTablaGir = _oProveedor._TRelGiros;
            bindearControlPropiedadMante(this.girosMante._CheckMeses, _ewMante, "Checked", "_GirosMesesCompletos");

            Proveedor.Vacaciones oTablaVac = _oProveedor._TRelVacaciones;
            // The vacaciones grid is attached here only in the _FromCuentasContables case, and
            // again only if the table has no grid.
            if (_FromCuentasContables && oTablaVac._Grid == null)
                oTablaVac._Grid = this.mtgVacaciones;
        }
    }
}
