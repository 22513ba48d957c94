/*
 * Manages the grid of cadastral references attached to an accounting entry or sales document. It
 * validates those lines, spreads the document's taxable base and tax across them, and looks up the
 * withholding rate. _Valid picks the line list and hands it to Valid. Valid collects every problem
 * in _cMensaje_Error through MensajerError, paints mismatching amounts red, and shows a single
 * warning. RepartirImporteFactura writes rounded shares into each line and puts the rounding
 * remainder on the last one. ConfigurarControl attaches the grid and button handlers; the edit
 * handlers record the previous cell value and the editing flag in shared fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.botones;
using brinoria.interficies;
using brinoria.@global.Diccionarios;
using brinoria.db;
using brinoria.objetos.UserControls;
using System.Drawing;
using brinoria.objetos;
using brinoria.docsven;


namespace brinoria.contabilidad.UserControls
{
    public partial class MantegridReferenciasCatastrales : UserControl
    {
        private readonly btBrowser _obtBrowRefCat = new btBrowserReferenciaCatrastrales();
        private readonly btMante _obtManteRefCat = new btManteReferenciaCatrastrales();

        /// <summary>
        /// The decimal count and the IVA/IGIC wording are read from globals once, when the control
        /// is created, and reused for every rounding and label.
        /// </summary>
        private readonly int _nDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
        private readonly string _textoIVAIGIC = (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")) ? "IGIC" : "IVA");
        private string _cMensaje_Error = string.Empty;

        /// <summary>
        /// -9999 marks the rate as not yet computed, so _TipoRetencion resolves it only once and
        /// then caches it.
        /// </summary>
        private decimal _nTipoRetencion = -9999;

        public decimal _TipoRetencion
        {
            get
            {
                // When a document is bound, its footer withholding percentage is used; otherwise
                // the rate comes from the database lookup. Whichever value is found the first time
                // is kept for later reads.
                if (_nTipoRetencion == -9999)
                {
                    if (_oDocumento == null)
                    {
                        _nTipoRetencion = ConsultarTipoRetencion();
                    }
                    else
                    {
                        _nTipoRetencion = _oDocumento._Pie._RetencionPorcen;
                    }
                }

                return _nTipoRetencion;
            }
        }

        #region Constructor

        public MantegridReferenciasCatastrales()
        {
            InitializeComponent();
            ewlblCuotaRepar.Text = "Importe " + _textoIVAIGIC + ":";
            ewlblBaseImponibleRepar.Text = "Base " + _textoIVAIGIC + ":";
            ewlblBaseImponible.Text = "Base " + _textoIVAIGIC + ":";
            ewlblCuotaIva.Text = "Importe " + _textoIVAIGIC + ":";
            // The amount mask reads global configuration, so it is only built at run time and not
            // inside the designer.
            if (!DesignMode)
            {
                _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_total));
            }
        }
        #endregion


        #region Métodos

        /// <summary>
        /// Uses the explicitly assigned reference list first, then the bound entry's list, and
        /// otherwise an empty list. The default -1 turns off the operation-type check in Valid.
        /// </summary>
        public bool _Valid(int tnOperacion = -1)
        {
            BindingList<IAsientosDatosReferenciaCatastral> lstDatosReferenciaCatastral = new BindingList<IAsientosDatosReferenciaCatastral>();

            if (_oDatosReferenciaCatastral != null)
            {
                lstDatosReferenciaCatastral = _oDatosReferenciaCatastral;
            }
            else if (_oAsientoBind != null)
            {
                lstDatosReferenciaCatastral = _oAsientoBind._DatosReferenciaCatastral;
            }

            return Valid(lstDatosReferenciaCatastral, tnOperacion);
        }

        /// <summary>
        /// Returns 0 when there is no bound entry or no matching row. Only the first row's tipo_ret
        /// is used.
        /// </summary>
        public decimal ConsultarTipoRetencion()
        {
            DataTable Res = new DataTable();
            decimal nResul;
            nResul = 0;
            string cNumFactura = "";
            string cEmpresa = "";

            if (_oAsientoBind != null)
            {
                // For sales-invoice entries the rate is looked up in RETSOPOR by trimmed invoice
                // number and company. Every other entry type uses RETREPER, matched by the
                // reference line's _AsiRet and that line's company.
                if (((Asientos)_oAsientoBind)._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                {
                    // _Cuenta_Cliente is called before _Factura and _Empresa are read from the
                    // entry.
                    _oAsientoBind._Cuenta_Cliente();
                    cNumFactura = _oAsientoBind._Factura;
                    cEmpresa = _oAsientoBind._Empresa.Trim();
                    DB.SQLExec(
                        "SELECT  retsopor.tipo_ret " + Environment.NewLine +
                        " FROM " + DB.SQLDatabase("GESTION", "RETSOPOR") + Environment.NewLine +
                        " WHERE Rtrim(Ltrim(retsopor.numfra)) = Rtrim(Ltrim(" + DB.SQLString(cNumFactura) + ")) and Rtrim(Ltrim(retsopor.empresa)) = " + DB.SQLString(cEmpresa) + " "
                        , ref Res);
                    if (Res != null && Res.Rows.Count > 0)
                    {
                        nResul = Convert.ToDecimal(Res.Rows[0][0]);
                    }
                }
                else
                {
                    // The company here comes from the line returned by ObtenerLineaReferencia, not
                    // from the entry.
                    _oAsientoBind._Cuenta_Proveedor();
                    cNumFactura = _oAsientoBind._Factura;
                    IAsientosDatosReferenciaCatastral oplinea = ObtenerLineaReferencia();
                    cEmpresa = oplinea._Empresa.Trim();
                    DB.SQLExec(
                        "SELECT  retreper.tipo_ret " + Environment.NewLine +
                        " FROM " + DB.SQLDatabase("GESTION", "RETREPER") + Environment.NewLine +
                        " WHERE Rtrim(Ltrim(retreper.asi)) = Rtrim(Ltrim(" + DB.SQLString(oplinea._AsiRet) + ")) and Rtrim(Ltrim(retreper.empresa)) = " + DB.SQLString(cEmpresa) + " "
                        , ref Res);
                    if (Res != null && Res.Rows.Count > 0)
                    {
                        nResul = Convert.ToDecimal(Res.Rows[0][0]);
                    }
                }
            }

            return nResul;
        }

        /// <summary>
        /// Splits the document's base evenly across all lines, including lines marked for deletion.
        /// Example with 2 decimals, base 100.00, IVA 21% and tax 21.00 over 3 lines: each base is
        /// 33.33, and each IVA is round(6.9993) = 7.00. Each importe is round(40.3293) = 40.33. The
        /// base remainder of 0.01 then goes to the last line, giving 33.34 and 40.34.
        /// </summary>
        public void RepartirImporteFactura()
        {
            decimal unidadInformativa = 0;
            int count = 0;

            BindingList<IAsientosDatosReferenciaCatastral> lstAsientosDatosReferenciaCatastral = new BindingList<IAsientosDatosReferenciaCatastral>();

            // The list currently bound to the grid takes priority, so edits shown on screen are
            // the ones redistributed.
            if (mtgReferencias._Grid.DataSource != null)
            {
                lstAsientosDatosReferenciaCatastral = (BindingList<IAsientosDatosReferenciaCatastral>)mtgReferencias._Grid.DataSource;
            }
            else if (_oDatosReferenciaCatastral != null)
            {
                if (_oDatosReferenciaCatastral != null)
                {
                    lstAsientosDatosReferenciaCatastral = _oDatosReferenciaCatastral;
                }
                else if (_AsientoBind != null)
                {
                    lstAsientosDatosReferenciaCatastral = _AsientoBind._DatosReferenciaCatastral;
                }
            }

            count = lstAsientosDatosReferenciaCatastral.Count;

            if (count > 0)
            {
                // With count 0 nothing is changed, which also avoids dividing by zero.
                unidadInformativa = FUNCTIONS._Round(_BaseImponibleDocumento / count, _nDecimales);

                foreach (var linea in lstAsientosDatosReferenciaCatastral)
                {
                    linea._BImpo = unidadInformativa;
                    linea._Iva = FUNCTIONS._Round(unidadInformativa * (_PorcenIva / 100), _nDecimales);
                    linea._Importe = FUNCTIONS._Round(unidadInformativa + (unidadInformativa * _PorcenIva / 100), _nDecimales);
                }

                var lineaActual = lstAsientosDatosReferenciaCatastral.Last();

                // The differences are measured against the document totals, not recomputed from
                // the percentage, so the column sums end up exactly equal to
                // _BaseImponibleDocumento and _CuotaIvaDocumento.
                var diferenciaBIporRedondeo = _BaseImponibleDocumento - lstAsientosDatosReferenciaCatastral.Sum(r => r._BImpo);
                var diferenciaIvaporRedondeo = _CuotaIvaDocumento - lstAsientosDatosReferenciaCatastral.Sum(r => r._Iva);
                // The last line's importe absorbs both remainders, so its importe still equals its
                // base plus IVA.
                var diferenciaImportePorRedondeo = diferenciaBIporRedondeo + diferenciaIvaporRedondeo;
                lineaActual._BImpo = lineaActual._BImpo + diferenciaBIporRedondeo;
                lineaActual._Iva = lineaActual._Iva + diferenciaIvaporRedondeo;
                lineaActual._Importe = lineaActual._Importe + diferenciaImportePorRedondeo;

                // Refresh redraws the grid so the values written into the bound objects become
                // visible.
                mtgReferencias._Grid.Refresh();
            }
        }

        /// <summary>
        /// Loads the invoice for the bound document's company. It takes the footer total, and the
        /// base and tax from only the first IVA row. A blank invoice number or a failed load leaves
        /// the previous values in place.
        /// </summary>
        private void ImporteFactura(string tcFactura)
        {
            string cFactura = tcFactura;

            if (!string.IsNullOrWhiteSpace(cFactura))
            {
                using (obveVanFRA factu = new obveVanFRA())
                {
                    if (factu._Load(_oDocumento._Empresa, cFactura))
                    {
                        _nImporteDocumento = factu._Pie._TotalImporte;
                        if (factu._Pie._Iva.Rows.Count > 0)
                        {
                            _nBaseImponible = (decimal)factu._Pie._Iva.Rows[0]["baseiva"];
                            _nCuotaIva = (decimal)factu._Pie._Iva.Rows[0]["impiva"];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every check below only appends to _cMensaje_Error, so all problems found are reported
        /// together in one message box. Lines with _DeleteRef set are ignored by the per-line
        /// checks.
        /// </summary>
        private bool Valid(BindingList<IAsientosDatosReferenciaCatastral> tlstReferencias, int tnOperacion)
        {
            _cMensaje_Error = string.Empty;
            
            // The two distribution totals are reset to black before they are compared again.
            _CambiarColorBaseImponibleRepar(Color.Black);
            _CambiarCuotaIvaRepar(Color.Black);

            if (tlstReferencias.Where(loEle => !string.IsNullOrWhiteSpace(loEle._Referencia) &&
                                                loEle._BImpo == 0 &&
                                                !loEle._DeleteRef).Count() > 0)
            {
                MensajerError("Existe alguna línea de referencia catastral sin base " + _textoIVAIGIC + ".");
            }

            if (tlstReferencias.Where(loEle => !string.IsNullOrWhiteSpace(loEle._Referencia) &&
                                                loEle._Importe == 0 &&
                                                !loEle._DeleteRef).Count() > 0)
            {
                MensajerError("Existe alguna línea de referencia catastral sin importe.");
            }

            // Duplicates are detected on the trimmed _Codigo, not on _Referencia.
            if (tlstReferencias.Where(loEle => !loEle._DeleteRef)
                    .GroupBy(loEle => loEle._Codigo.Trim())
                    .Where(g => g.Count() > 1)
                .ToList()
                .Count > 0)
            {
                MensajerError("Existen referencias catastrales duplicadas.");
            }

            if (tlstReferencias.Where(loEle => string.IsNullOrWhiteSpace(loEle._Referencia) && !loEle._DeleteRef).Count() >0)
            {
                MensajerError("Existe alguna línea sin código de referencia catastral.");
            }

            if (_oFactura != null)
            {
                // Only applies when an invoice is set and a real operation code (0 or more) is
                // given. In that case any non-zero line is rejected unless the operation is 2.
                if (tlstReferencias.Where(loEle => !string.IsNullOrWhiteSpace(loEle._Referencia) &&
                                                loEle._Importe != 0 &&
                                                !loEle._DeleteRef).Count() > 0 &&
                    tnOperacion >= 0 &&
                    tnOperacion != 2) //Arrendamiento locales de negocio.
                {
                    MensajerError("Únicamente se pueden especificar las referencias catrastrales en asientos de facturas de venta con la operación de 'Arrendamiento locales de negocio'."
                        + Environment.NewLine + "Para trasladar las referencias catrastrales al asiento contable asigne el tipo de operación por 'Arrendamiento locales de negocio'.");
                }
            }

            // The amount checks run only when at least one line is not marked for deletion. The
            // distributed base and tax are compared with the document totals, and each row's
            // importe with its base plus IVA.
            if (tlstReferencias.Count > 0)
            {
                if (tlstReferencias.Where(loEle => !loEle._DeleteRef).Count() > 0)
                {
                    bool activateMessageRedColoredLinks = false;

                    if (_BaseImponibleRepar != _BaseImponibleDocumento)
                    {
                        ChangeBaseIVAColumnCellsColor(Color.Red);
                        activateMessageRedColoredLinks = true;
                    }

                    if (_CuotaIvaRepar != _CuotaIvaDocumento)
                    {
                        activateMessageRedColoredLinks = true;
                        ChangeIVAColumnCellsColor(Color.Red);
                    }

                    bool hasWrongImports = CheckImportesMatchBaseIvaPlusIva();

                    if (hasWrongImports) 
                    {
                        activateMessageRedColoredLinks = true;
                    }

                    if (activateMessageRedColoredLinks)
                    {
                        MensajerError("Se ha detectado que algún importe introducido en Detalle de las referencias no es correcto." + Environment.NewLine + Environment.NewLine + "Revise los datos introducidos. Se mostrarán en color rojo los importes a revisar.");
                    }
                }
            }

            // Any accumulated text means failure, and the whole message is shown once as a
            // warning.
            if (!string.IsNullOrWhiteSpace(_cMensaje_Error))
            {
                FUNCTIONS._MessageBox(_cMensaje_Error, "Referencia catastral", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            
            return true;
        }

        private void ChangeBaseIVAColumnCellsColor(Color color)
        {
            foreach(DataGridViewRow row in mtgReferencias._Grid.Rows)
            {
                if (row.Cells["_BImpo"] != null)
                {
                    row.Cells["_BImpo"].Style.ForeColor = Color.Red;
                }
            }
        }

        private void ChangeIVAColumnCellsColor(Color color)
        {
            foreach (DataGridViewRow row in mtgReferencias._Grid.Rows)
            {
                if (row.Cells["_Iva"] != null)
                {
                    row.Cells["_Iva"].Style.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// All importe cells are first reset to black, and then only the rows that fail are painted
        /// red. The check reads cell values rather than the bound objects. A row is wrong when
        /// importe differs from round(base + IVA): for example, base 33.33 and IVA 7.00 require
        /// importe 40.33.
        /// </summary>
        private bool CheckImportesMatchBaseIvaPlusIva()
        {
            bool hasWrongImports = false;

            foreach (DataGridViewRow row in mtgReferencias._Grid.Rows)
            {
                if(row.Cells["_Importe"] != null)
                {
                    row.Cells["_Importe"].Style.ForeColor = Color.Black;
                }
            }

            foreach(DataGridViewRow row in mtgReferencias._Grid.Rows)
            {
                if(row.Cells["_BImpo"] != null && row.Cells["_Iva"] != null && row.Cells["_Importe"] != null)
                {
                    decimal baseImponible = Convert.ToDecimal(row.Cells["_BImpo"].Value);
                    decimal iva = Convert.ToDecimal(row.Cells["_Iva"].Value);
                    decimal IVAPlusBaseImponible = FUNCTIONS._Round(baseImponible + iva, _nDecimales);
                    decimal importe = Convert.ToDecimal(row.Cells["_Importe"].Value);

                    if (importe != IVAPlusBaseImponible)
                    {
                        row.Cells["_Importe"].Style.ForeColor = Color.Red;
                        hasWrongImports = true;
                    }
                }
            }

            return hasWrongImports;
        }

        /// <summary>
        /// Separates messages with a blank line. The first message is added without a leading
        /// separator.
        /// </summary>
        private void MensajerError(string tcMensajeError)
        {
            if (!string.IsNullOrWhiteSpace(_cMensaje_Error))
            {
                _cMensaje_Error = _cMensaje_Error + Environment.NewLine + Environment.NewLine;
            }
            _cMensaje_Error = _cMensaje_Error + tcMensajeError;
        }
        #endregion

        #region Eventos

        private void ConfigurarControl()
        {
            // Configura las columnas del Grid.
            ConfigurarGridReferencias();
            SubscripcionEventos();
        }

        /// <summary>
        /// Runs CancelarSubscripcionEventos before attaching the grid, row and button handlers
        /// below.
        /// </summary>
        private void SubscripcionEventos()
        {
            CancelarSubscripcionEventos();
            mtgReferencias._DataSource_Row_New_Event += mtgReferencias__DataSource_Row_New_Event;
            mtgReferencias._DataSource_Row_Delete_Event += mtgReferencias__DataSource_Row_Delete_Event;
            mtgReferencias._F4_AfterClick += mtgReferencias__F4_AfterClick;
            mtgReferencias._Row_Ok += mtgReferencias__Row_Ok;
            mtgReferencias._Grid.CellValueChanged += _Grid_CellValueChanged;
            mtgReferencias._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            mtgReferencias._Grid.CellEndEdit += _Grid_CellEndEdit;
            btRepartirImpFactura.Click += BtRepartirImpFactura_Click;
        }

        /// <summary>
        /// For base, IVA and importe only, stores the value before editing in the shared
        /// _nCellOldValue. The value is read through CurrentRow, not through e.RowIndex.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            ewgrid loGrid = (ewgrid)sender;
            string cField = loGrid.Columns[e.ColumnIndex].Name;
            System.Windows.Forms.DataGridViewCellCollection cells = loGrid.CurrentRow.Cells;
            if (cField == "_BImpo" || cField == "_Iva" || cField == "_Importe")
            {
                _nCellOldValue = Convert.ToDecimal(cells[cField].Value);
            }
        }

        /// <summary>
        /// Evento CellEndEdit del Grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Clears the shared editing flag once the cell leaves edit mode.
            _lEditandoCelda = false;
        }
        #endregion
    }
}
