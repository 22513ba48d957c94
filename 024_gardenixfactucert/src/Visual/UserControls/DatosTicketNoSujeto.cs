/*
 * Keeps a DatosTicket business object and a document in step with a grid of non-subject causes per
 * VAT type, and shows the document's total of bases read-only. Setting _Documento hands the
 * document to the grid once and shows the total; Binding fills the grid from the ticket, seeding
 * exempt VAT types when the list is empty; Validate checks that list against the grid's _TiposIva
 * rows; Save reloads the ticket from the document and then saves it. Validate reads _DatosTicket
 * without a null check, so it expects _DatosTicket to be set, either directly or by assigning
 * _Documento first.
 */
using brinoria.botones.UserControls;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class DatosTicketNoSujeto : UserControl, IUserControlCobroTicket
    {
        private DatosTicket _oDatosTicket = null;
        private object _oDocumento = null;
        /// <summary>
        /// Read once per instance from the global "wc_iva" variable and trimmed; it is used only as
        /// the tax name inside validation messages.
        /// </summary>
        private string _cDefIva = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iva")).Trim();
        private string _cTituloPagina = "";
        private string _cNombrePagina = "";
        private string _cErrorMessage = "";

        public DatosTicket _DatosTicket
        {
            get { return _oDatosTicket; }
            set { _oDatosTicket = value; }
        }

        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;

                // The setter creates an empty ticket on demand, so later Binding and Save calls
                // have an object to work on.
                if (_oDatosTicket == null)
                {
                    _oDatosTicket = new DatosTicket();
                }

                // Only the first document reaches the grid and refreshes the total; later
                // assignments change _oDocumento but leave the grid and txtTotal as they were.
                if (mtgDesgloseNoSujeto._Documento == null)
                {
                    mtgDesgloseNoSujeto._Documento = _oDocumento;
                    AsignarImporte();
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
            set { _cErrorMessage = value; }
        }

        public int Position
        {
            get { return 3; }
        }

        public bool StopOnError
        {
            get { return true; }
        }

        public DatosTicketNoSujeto()
        {
            InitializeComponent();
            // Must follow InitializeComponent because it touches designer-created controls; it
            // also replaces the designer's default cause of 7 with 1.
            ConfiguracionInicial();
        }

        /// <summary>
        /// Metodo que carga del objeto del negocio al Usercontrol
        /// </summary>
        public void Binding()
        {
            if (_DatosTicket != null)
            {
                // The cause catalogue is fetched only once; later Binding calls keep the list
                // already on the grid.
                if (mtgDesgloseNoSujeto._CausasNoSujetas == null)
                {
                    mtgDesgloseNoSujeto._CausasNoSujetas = _DatosTicket._DatosNoSujeta._CausasNoSujecion();
                }

                // Seeding runs only on an empty list: each _TiposIva row whose code is exempt
                // becomes one entry with cause 1 and that row's baseiva. For example, with rows A
                // (exempt, 100) and B (not exempt), the list gets a single entry A/1/100.
                if (_DatosTicket._DatosNoSujeta._DesgloseNoSujetas.Count() == 0)
                {
                    foreach (DataRow item in mtgDesgloseNoSujeto._TiposIva.Rows)
                    {
                        brinoria.articulo.TipoIVA loTipoIva = new brinoria.articulo.TipoIVA();
                        loTipoIva._Codigo = Convert.ToString(item["codigo"]);

                        if (loTipoIva._IVA_Exento)
                        {
                            IExencionesSII oExencion = new ExencionesSII();
                            oExencion._TipoIva = Convert.ToString(item["codigo"]);
                            oExencion._Causa = 1;
                            oExencion._Base = Convert.ToDecimal(item["baseiva"]);

                            _DatosTicket._DatosNoSujeta._DesgloseNoSujetas.Add(oExencion);
                        }
                    }
                }

                mtgDesgloseNoSujeto._DatosNoSujeta = _DatosTicket._DatosNoSujeta._DesgloseNoSujetas;
            }
        }

        /// <summary>
        /// Metodo que bloquea el formulario
        /// </summary>
        /// <param name="toEnabled">Si bloqueamos o no</param>
        public void LockControls(bool toEnabled)
        {
            mtgDesgloseNoSujeto.Enabled = toEnabled;
        }

        /// <summary>
        /// Metodo que se encarga de guardar los datos del objeto del negocio
        /// </summary>
        /// <returns>Si se ha guardado correctamente o no</returns>
        public bool Save()
        {
            bool lbok = true;

            // Reloading only happens when the document has a non-blank _Numero; _Numero is
            // resolved at runtime through dynamic.
            if (_Documento != null && _DatosTicket != null && !string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
            {
                DatosNoSujeta oCloneDatosNoSujeta = null;

                // The current breakdown is cloned when the document number differs and the ticket
                // is Borrador, or when the number matches and the ticket is Certificada in state 5
                // or 6.
                if ((((dynamic)_Documento)._Numero != _DatosTicket._Numero && _DatosTicket._TipoCert == TipoDocCrearFactura.Borrador) || (((dynamic)_Documento)._Numero == _DatosTicket._Numero && _DatosTicket._TipoCert == TipoDocCrearFactura.Certificada && (_DatosTicket._Estado == 5 || _DatosTicket._Estado == 6)))
                {
                    oCloneDatosNoSujeta = new DatosNoSujeta();
                    oCloneDatosNoSujeta._Clonar(_DatosTicket._DatosNoSujeta);
                }
                // _Load overwrites the ticket from the document, which is why the clone is copied
                // back afterwards to keep the breakdown entered by the user.
                _DatosTicket._Load((dynamic)_Documento);

                if (oCloneDatosNoSujeta != null)
                {
                    _DatosTicket._DatosNoSujeta._Clonar(oCloneDatosNoSujeta);
                }
            }

            // Saving runs even when the reload above was skipped; with no ticket at all the result
            // stays true.
            if (_DatosTicket != null)
            {
                lbok = _DatosTicket._Save();
            }

            return lbok;
        }

        /// <summary>
        /// Metodo que valida que los datos del usercontrol sean correctos
        /// </summary>
        /// <returns>Si ha avido algun error o no</returns>
        bool IAddOnsUserControl.Validate()
        {
            // An empty breakdown returns true without any check. Each later check runs only while
            // no message is set, so only the first failing rule is reported, except the last rule,
            // which can report several VAT types.
            bool lbResult = true;
            _cErrorMessage = string.Empty;

            BindingList<IExencionesSII> oCausas = _DatosTicket._DatosNoSujeta._DesgloseNoSujetas;
            if (oCausas.Count() > 0)
            {
                if (oCausas.Where(loEle => loEle._Base == 0).Count() > 0)
                {
                    _cErrorMessage = "Existe alguna línea sin base indicada.";
                }

                if (string.IsNullOrWhiteSpace(_cErrorMessage))
                {
                    // The key is the VAT code concatenated with the cause, so code "G" with cause
                    // 1 gives "G1"; two lines with the same key are reported.
                    var oDuplicados = oCausas.GroupBy(loEle => loEle._TipoIva + loEle._Causa.ToString())
                                    .Where(g => g.Count() > 1)
                                    .ToList();
                    if (oDuplicados.Count > 0)
                    {
                        _cErrorMessage = "Existen causas de no sujeción duplicadas para un mismo tipo de " + _cDefIva + ".";
                    }
                }

                if (string.IsNullOrWhiteSpace(_cErrorMessage))
                {
                    decimal liSumaCausas = oCausas.Sum(loEle => loEle._Base);
                    decimal liSumaComprobante = mtgDesgloseNoSujeto._TiposIva.AsEnumerable().Sum(b => Convert.ToDecimal(b["baseiva"]));
                    // Compares the grand total of the lines with the sum of baseiva over every
                    // grid row. For example, lines of 60 and 50 give 110, against rows totalling
                    // 100, which is an error; a zero total passes.
                    if (liSumaCausas != 0 && liSumaCausas > liSumaComprobante)
                    {
                        _cErrorMessage = "La suma de bases indicadas en las causas de no sujeción supera el importe total de bases imponibles no sujetas del documento.";
                    }
                }

                if (string.IsNullOrWhiteSpace(_cErrorMessage))
                {
                    DataTable oTiposIva = mtgDesgloseNoSujeto._TiposIva;

                    // Sums the line bases per VAT code, so each code is compared once with its own
                    // document base.
                    var oSumasPorTipoIva = oCausas.AsEnumerable()
                        .GroupBy(linea => new { tipoiva = linea._TipoIva })
                        .Select(grup => new
                        {
                            tipoiva = grup.Key.tipoiva,
                            baseimp = grup.Sum(camp => camp._Base)
                        });

                    foreach (var resumenTipoIva in oSumasPorTipoIva)
                    {
                        DataRow[] oFilasCoincidentes = oTiposIva.Select("codigo = " + DB.SQLString(resumenTipoIva.tipoiva));
                        // Codes with no matching row are not checked; only the first matching
                        // row's baseiva is used.
                        if (oFilasCoincidentes != null && oFilasCoincidentes.Length > 0 && resumenTipoIva.baseimp > Convert.ToDecimal(oFilasCoincidentes.First()["baseiva"]))
                        {
                            // Messages are appended with a newline, one per VAT code that goes
                            // over its base.
                            _cErrorMessage += "La suma de bases indicadas para el tipo de " + _cDefIva + " '" + resumenTipoIva.tipoiva + "' supera el importe total de sus bases en el documento." + Environment.NewLine;
                        }
                    }
                }

                // Valid only when no message was produced by any rule.
                lbResult = (string.IsNullOrWhiteSpace(_cErrorMessage));
            }

            return lbResult;
        }

        /// <summary>
        /// Metodo que carga los datos y los muestra por pantalla
        /// </summary>
        /// <returns>Si ha avido un error o no al cargar</returns>
        bool IAddOnsUserControl.Load()
        {
            bool lbResult = true;
            if (_DatosTicket != null)
            {
                // Without a ticket nothing is loaded and the result stays true, but the total is
                // still refreshed.
                lbResult = _DatosTicket._Load((dynamic)_oDocumento);
            }

            AsignarImporte();

            return lbResult;
        }

        /// <summary>
        /// metodo que se encarga de hacer la configuracion inicial del control
        /// </summary>
        private void ConfiguracionInicial()
        {
            this.Dock = System.Windows.Forms.DockStyle.Fill;

            _cTituloPagina = "Datos ticket no sujeto";
            _cNombrePagina = "tabDatosTicketNoSujeto";

            btNumerosTactilesNoSujeto.Visible = true;
            btNumerosTactilesNoSujeto.Enabled = true;

            //NO SUJETAS
            mtgDesgloseNoSujeto._ModoNoSujeta = true;
            mtgDesgloseNoSujeto._MostrarTipoIva = true;
            mtgDesgloseNoSujeto._CausaDefecto = 1;
            // Links the keypad to the grid's current cell, so touch input goes to whichever cell
            // is selected.
            mtgDesgloseNoSujeto.mtgExenciones._Grid.CurrentCellChanged += _Grid_CurrentCellChanged;
        }

        private void AsignarImporte()
        {
            // Formats the grid's document total with the format string of the wc_total mask.
            this.txtTotal.Text = mtgDesgloseNoSujeto._ImporteBasesDocumento.ToString(new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total)._Mascara_Net);
        }

        private void _Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewCell oCell = ((DataGridView)sender).CurrentCell;
            // The keypad is detached first, so it is only ever bound to a decimal cell.
            btNumerosTactilesNoSujeto._otxtBox = null;
            if (oCell != null)
            {
                if (oCell.ValueType == typeof(Decimal))
                {
                    // Expects every decimal cell to belong to a DataGridViewNumericUpDownColumn;
                    // the keypad takes its number of decimals from that column.
                    DataGridViewNumericUpDownColumn GridDecimal = (DataGridViewNumericUpDownColumn)oCell.OwningColumn;
                    btNumerosTactilesNoSujeto._Decimals = GridDecimal.DecimalPlaces;
                    btNumerosTactilesNoSujeto._otxtBox = oCell;
                }
            }
        }
    }
}
