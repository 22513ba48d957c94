/*
 * Lets the user split a document's exempt taxable bases across exemption causes, one grid line per
 * VAT rate and cause, as a page of the ticket payment process. Assigning _Documento hands the
 * document to the exemptions grid and shows its total base; Binding then loads the cause table
 * and, if the ticket has no breakdown yet, seeds it from the grid's rate table before giving the
 * list to the grid. Validate checks the lines against that same rate table, and Save reloads the
 * ticket from the document and persists it. The touch keypad is retargeted to whichever decimal
 * cell of the grid is current.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.@global;
using brinoria.articulo;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class DatosTicketExento : UserControl, IUserControlCobroTicket
    {
        #region Properties

        public DatosTicket _DatosTicket
        {
            get { return this._oDatosTicket; }
            set { this._oDatosTicket = value; }
        }

        /// <summary>
        /// The grid receives the document only while its own _Documento is still null, so a later
        /// assignment changes only this control's reference and neither rebinds the grid nor
        /// refreshes the total. A DatosTicket is created on demand so Binding and Save have one to
        /// work with.
        /// </summary>
        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }

            set
            {
                this._oDocumento = value;

                if (this._oDatosTicket == null)
                {
                    this._oDatosTicket = new DatosTicket();
                }

                if (this.mtgDesgloseExenciones._Documento == null)
                {
                    this.mtgDesgloseExenciones._Documento = _oDocumento;
                    this.AsignarImporte();
                }
            }
        }

        public string TabText
        {
            get { return _cTituloPagina; }
            set { _cTituloPagina = value; }
        }

        public string TabName
        {
            get { return _cNombrePagina; }
            set { _cNombrePagina = value; }
        }

        public string ErrorMessage
        {
            get { return _cErrorMessage; }
            set { this._cErrorMessage = value; }
        }

        public int Position
        {
            get { return 2; }
        }

        public bool StopOnError
        {
            get { return true; }
        }

        #endregion

        #region Fields

        private DatosTicket _oDatosTicket;
        private dynamic _oDocumento;

        /// <summary>
        /// Read once per instance from the global "wc_iva" variable and trimmed; it is used only as
        /// the tax name inside validation messages.
        /// </summary>
        private String _cDefIva = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
        private String _cTituloPagina = "";
        private String _cNombrePagina = "";
        private String _cErrorMessage = "";

        #endregion

        #region Constructors

        public DatosTicketExento()
        {
            InitializeComponent();
            ConfiguracionInicial();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Does nothing when no ticket is set. The cause table is fetched only on the first call,
        /// and seeding happens only for an empty breakdown, so lines already entered survive
        /// repeated calls.
        /// </summary>
        public void Binding()
        {
            if (this._DatosTicket != null)
            {
                if (this.mtgDesgloseExenciones._CausasExenciones == null)
                {
                    this.mtgDesgloseExenciones._CausasExenciones = this._DatosTicket._DatosExenta._CausasExencion();
                }

                #region relleno las lineas del desglose de las exenciones con las bases exentas y los tipos de IVA

                if (_DatosTicket._DatosExenta._DesgloseExenciones.Count() == 0)
                {
                    foreach (DataRow dataRow in this.mtgDesgloseExenciones._TiposIva.Rows)
                    {
                        var loTipoIVA = new TipoIVA()
                        {
                            _Codigo = System.Convert.ToString(dataRow["codigo"])
                        };

                        // For each IVA-type rate, rewrites the names of causes 7 and 1 in the
                        // grid's cause table; First() throws if either code is absent from that
                        // table.
                        if (loTipoIVA._Tipo == TipoIVA.TipoImpuesto.IVA)
                        {
                            //La primera de las dos tiene que ser igual a E8-Exenciones por otros
                            this.mtgDesgloseExenciones._CausasExenciones.AsEnumerable().Cast<DataRow>().Where(r => r.Field<int>("codigo") == 7).First()["nombre"] = "E8-Exenciones por otros";

                            //La segunda de las dos tiene que ser igual E1-Art.50. Exenciones en operaciones interiores
                            this.mtgDesgloseExenciones._CausasExenciones.AsEnumerable().Cast<DataRow>().Where(r => r.Field<int>("codigo") == 1).First()["nombre"] = "E1-Art.50. Exenciones en operaciones interiores";
                        }

                        // Rates whose _IVA_Exento is false get one line with cause 1 and the
                        // rate's "baseiva". For example, rows for rate "21" with base 100 and an
                        // exempt-flagged rate give a single line: "21", cause 1, base 100.
                        if (!loTipoIVA._IVA_Exento)
                        {
                            IExencionesSII loLineaExencion = new ExencionesSII()
                            {
                                _TipoIva = System.Convert.ToString(dataRow["codigo"]),
                                _Causa = 1,
                                _Base = System.Convert.ToDecimal(dataRow["baseiva"])
                            };

                            this._DatosTicket._DatosExenta._DesgloseExenciones.Add(loLineaExencion);
                        }
                    }
                }
                #endregion

                this.mtgDesgloseExenciones._DatosExenta = this._DatosTicket._DatosExenta._DesgloseExenciones;
            }
        }

        public void LockControls(bool toEnabled)
        {
            this.mtgDesgloseExenciones.Enabled = toEnabled;
        }

        /// <summary>
        /// Returns true when there is no ticket. The clone case is either a different document
        /// number on a Borrador ticket or the same number on a Certificada ticket in state 5 or 6.
        /// In that case the exemption data is copied before _Load and copied back afterwards, so
        /// the breakdown held before the reload is what _Save writes.
        /// </summary>
        public bool Save()
        {
            bool loSave = true;

            if (this._Documento != null && this._DatosTicket != null && !string.IsNullOrWhiteSpace(this._Documento._Numero))
            {
                DatosExenta oDatosExenta = null;
                bool loClonado = (this._Documento._Numero != this._DatosTicket._Numero && this._DatosTicket._TipoCert == TipoDocCrearFactura.Borrador) ||
                                 (this._Documento._Numero == this._DatosTicket._Numero && this._DatosTicket._TipoCert == TipoDocCrearFactura.Certificada && (this._DatosTicket._Estado == 5 || this._DatosTicket._Estado == 6));

                if (loClonado)
                {
                    oDatosExenta = new DatosExenta();
                    oDatosExenta._Clonar(this._DatosTicket._DatosExenta);
                }

                this._DatosTicket._Load(this._Documento);

                if (loClonado)
                {
                    this._DatosTicket._DatosExenta._Clonar(oDatosExenta);
                }
            }

            if (this._DatosTicket != null)
            {
                loSave = this._DatosTicket._Save();
            }

            return loSave;
        }

        #region IAddOnsUserControl

        /// <summary>
        /// Checks run in order, and each later one runs only while no message has been set. The
        /// last one appends a line per offending rate. An empty breakdown always passes. Duplicates
        /// are detected on the rate text concatenated with the cause number, so two lines for "21"
        /// with cause 1 both give the key "211" and fail.
        /// </summary>
        bool IAddOnsUserControl.Validate()
        {
            this._cErrorMessage = string.Empty;

            BindingList<IExencionesSII> laTransportesFacturas = this._DatosTicket._DatosExenta._DesgloseExenciones;

            if (laTransportesFacturas.Count() <= 0) return true;

            //Validacion de base comprobando si se ha informado base=0
            if (laTransportesFacturas.Where(loEle => loEle._Base == 0).Count() > 0) this._cErrorMessage = "Existe alguna línea sin base indicada.";

            if (string.IsNullOrWhiteSpace(this._cErrorMessage))
            {
                //Validación causas de exenciones duplicadas comprobando tipo IVA y la causa
                if (laTransportesFacturas.GroupBy(loEle => loEle._TipoIva + loEle._Causa.ToString()).Where(g => g.Count() > 1).ToList().Count > 0) this._cErrorMessage = "Existen causas de exención duplicadas para un mismo tipo de " + this._cDefIva + ".";
            }

            if (string.IsNullOrWhiteSpace(this._cErrorMessage))
            {
                // Compares the sum of all lines with the sum of "baseiva" over the grid's rate
                // table. For example, lines of 60 and 50 against document bases totalling 100 give
                // 110 > 100 and fail.
                decimal ldbase = laTransportesFacturas.Sum(loEle => loEle._Base);
                decimal ldbasedocumento = this.mtgDesgloseExenciones._TiposIva.AsEnumerable().Sum(b => System.Convert.ToDecimal(b["baseiva"]));

                if (ldbase != 0 && ldbase > ldbasedocumento)
                {
                    this._cErrorMessage = "La suma de bases indicadas en las causas de exención supera el importe total de bases imponibles exentas del documento.";
                }
            }

            if (string.IsNullOrWhiteSpace(this._cErrorMessage))
            {
                DataTable dt = this.mtgDesgloseExenciones._TiposIva;

                // Sums the lines per rate and compares each sum with that rate's own base. For
                // example, two "21" lines of 40 and 70 against a "21" base of 100 give 110 and add
                // a message even when the overall total passes.
                var agrupadosPorTipoIva = laTransportesFacturas.AsEnumerable().GroupBy(linea => new { tipoiva = linea._TipoIva }).Select(grup => new { tipoiva = grup.Key.tipoiva, baseimp = grup.Sum(camp => camp._Base) });

                foreach (var item in agrupadosPorTipoIva)
                {
                    // Select returns an empty array rather than null when no row matches; a rate
                    // missing from the grid's rate table is not compared.
                    DataRow[] filasTipo = dt.Select("codigo = " + DB.SQLString(item.tipoiva));

                    if (filasTipo != null && filasTipo.Length > 0 && item.baseimp > System.Convert.ToDecimal(filasTipo.First()["baseiva"]))
                    {
                        this._cErrorMessage += "La suma de bases indicadas para el tipo de " + this._cDefIva + " '" + item.tipoiva + "' supera el importe total de sus bases en el documento." + System.Environment.NewLine;
                    }
                }
            }

            return string.IsNullOrWhiteSpace(this._cErrorMessage);
        }

        /// <summary>
        /// Reloads the ticket from the current document when a ticket exists, then refreshes the
        /// total shown either way. It returns true when there is no ticket.
        /// </summary>
        bool IAddOnsUserControl.Load()
        {
            bool loLoad = true;

            if (_DatosTicket != null)
            {
                loLoad = _DatosTicket._Load(_oDocumento);
            }

            this.AsignarImporte();

            return loLoad;
        }

        #endregion

        /// <summary>
        /// Sets the default cause to 1, replacing the 7 set at design time. It also wires the
        /// grid's current-cell event that drives the keypad.
        /// </summary>
        private void ConfiguracionInicial()
        {
            this.Dock = DockStyle.Fill;

            this._cTituloPagina = "Datos ticket exento";
            this._cNombrePagina = "tabDatosTicketExento";

            this.btNumerosTactilesExento.Visible = true;
            this.btNumerosTactilesExento.Enabled = true;

            this.mtgDesgloseExenciones._MostrarTipoIva = true;
            this.mtgDesgloseExenciones._CausaDefecto = 1;

            ((DataGridView)(this.mtgDesgloseExenciones.mtgExenciones._Grid)).CurrentCellChanged += new EventHandler(this._Grid_CurrentCellChanged);
        }

        private void AsignarImporte()
        {
            // Formats the grid's document base total with the "wc_total" mask; the box is
            // read-only and only changes through this method.
            this.txtTotal.Text = this.mtgDesgloseExenciones._ImporteBasesDocumento.ToString(new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total)._Mascara_Net);
        }

        #region object events

        /// <summary>
        /// The keypad target is cleared on every cell change and set again only for decimal cells,
        /// so it never writes into a text or cause cell. The cast assumes every decimal cell
        /// belongs to a DataGridViewNumericUpDownColumn, whose DecimalPlaces (for example 2)
        /// becomes the keypad's precision.
        /// </summary>
        private void _Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewCell oCelda = ((DataGridView)sender).CurrentCell;

            this.btNumerosTactilesExento._otxtBox = null;

            if (oCelda != null && oCelda.ValueType == typeof(decimal))
            {
                var col = (DataGridViewNumericUpDownColumn)oCelda.OwningColumn;
                this.btNumerosTactilesExento._Decimals = col.DecimalPlaces;
                this.btNumerosTactilesExento._otxtBox = oCelda;
            }
        }

        #endregion

        #endregion
    }
}
