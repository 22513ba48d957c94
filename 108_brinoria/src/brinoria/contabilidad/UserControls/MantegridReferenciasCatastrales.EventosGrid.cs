/*
 * Keeps a grid of cadastral reference lines editable and consistent with the VAT or IGIC rate
 * `_PorcenIva`. `ConfigurarGridReferencias` builds the columns and binds the list returned by
 * `LineasReferenciasCatastrales`. The grid's new-row and delete events change the bound list
 * (`_oDatosReferenciaCatastral` first, otherwise `_oAsientoBind._DatosReferenciaCatastral`) and
 * then rebind it. Cell edits on the amount columns convert between base, tax and total with
 * `ImporteSegun_BaseYIva` and `_BaseYIvaSegunImporte`, each rounded to `_nDecimales`, and then
 * call `_Reload`. `CancelarSubscripcionEventos` detaches the handlers.
 */
using Microsoft.VisualBasic;
using brinoria.botones;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;


namespace brinoria.contabilidad.UserControls
{
    public partial class MantegridReferenciasCatastrales : UserControl
    {
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The column name is read through dynamic from the sender, so any grid whose `Columns`
            // collection is indexable by `e.ColumnIndex` works here.
            string _columnName = (sender as dynamic).Columns[e.ColumnIndex].Name;
            IAsientosDatosReferenciaCatastral _linea = ObtenerLineaReferencia();

            // The flag is set before any recalculation, so value changes raised while it is set,
            // including those from `_Reload` below, return here without recalculating.
            if (_lEditandoCelda == true) { return; }
            _lEditandoCelda = true;
            if (_columnName == "_BImpo" || _columnName == "_Iva" || _columnName == "_Importe")
            {
                // Tolerance for comparing a stored total with a recomputed one: differences up to
                // 0.10 are treated as rounding and leave the line untouched.
                decimal valorTolerado = Convert.ToDecimal(0.10);

                // Base edited: the total is recomputed from the new base. With base 100, rate 21
                // and 2 decimals, IVA is 21.00 and the total 121.00. A stored total of 120.95
                // differs by 0.05 and is kept.
                if (_columnName == "_BImpo")
                {
                    decimal _importe = _linea._BImpo; ;
                    decimal _Importe = _linea._Importe;
                    decimal _Iva = FUNCTIONS._Round(Convert.ToDecimal(0), _nDecimales);
                    decimal _Importe_ = FUNCTIONS._Round(Convert.ToDecimal(0), _nDecimales);
                    _Iva = FUNCTIONS._Round(_importe * (_PorcenIva / 100), _nDecimales);
                    ImporteSegun_BaseYIva(_importe, ref _Importe_);
                    decimal valorAbsoluto = Math.Abs(_Importe_ - _Importe);

                    // Because && binds tighter than ||, a zero stored total is recalculated
                    // without asking. A larger difference recalculates only after the user
                    // confirms, and the prompt defaults to No.
                    if (_Importe == 0
                        || valorAbsoluto > valorTolerado
                        && FUNCTIONS._MessageBox("Se recalculará base, " + _textoIVAIGIC + " e importe," + Environment.NewLine + "¿desea recalcular los datos de la línea?",
                                               MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                    {
                        // Only tax and total are overwritten; the edited base stays as typed.
                        _linea._Iva = _Iva;
                        _linea._Importe = _Importe_;
                        _Reload();
                        return;

                    }
                }
                else if (_columnName == "_Importe")
                {
                    // Total edited: the total implied by the current base is compared with the
                    // typed total. When they differ beyond the tolerance, base and tax are derived
                    // back from the typed total.
                    decimal _Importe = _linea._Importe;
                    decimal _importe = _linea._BImpo;
                    decimal _Iva = FUNCTIONS._Round(Convert.ToDecimal(0), _nDecimales);
                    decimal _Importe_ = FUNCTIONS._Round(Convert.ToDecimal(0), _nDecimales);
                    decimal _baseCalculada = FUNCTIONS._Round(Convert.ToDecimal(0), _nDecimales);
                    ImporteSegun_BaseYIva(_importe, ref _Importe_);
                    decimal valorAbsoluto = Math.Abs(_Importe_ - _Importe);

                    // A zero base is recomputed from the typed total without a prompt, which fills
                    // in the base and tax of a line started from its total.
                    if (_importe == 0
                        || valorAbsoluto > valorTolerado
                        && FUNCTIONS._MessageBox("Se recalculará base, " + _textoIVAIGIC + " e importe," + Environment.NewLine + "¿desea recalcular los datos de la línea?",
                                               MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                    {
                        _BaseYIvaSegunImporte(_Importe, ref _baseCalculada, ref _Iva);
                        _linea._BImpo = _baseCalculada;
                        _linea._Iva = _Iva;
                        _Reload();
                    }
                }
            }
        }

        private void _BaseYIvaSegunImporte(decimal importePorRegistro, ref decimal _BImpo, ref decimal _Iva)
        {
            // The base is total divided by (1 + rate/100), and the tax is the same quotient times
            // rate/100. For 121 at 21%: 100.00 and 21.00. Each value is rounded on its own, so
            // base plus tax can differ from the total by a unit in the last decimal.
            _BImpo = FUNCTIONS._Round(importePorRegistro / (1 + (_PorcenIva / 100)), _nDecimales);
            _Iva = FUNCTIONS._Round(importePorRegistro / (1+(_PorcenIva / 100)) * (_PorcenIva / 100), _nDecimales);
        }

        private void ImporteSegun_BaseYIva(decimal _BImpo, ref decimal importePorRegistro)
        {
            // The total is base plus base times rate/100, rounded once. For 100 at 21%: 121.00.
            importePorRegistro = FUNCTIONS._Round(_BImpo + (_BImpo * (_PorcenIva / 100)), _nDecimales);
        }

        private void CancelarSubscripcionEventos()
        {
            // Detaches the grid's new-row, delete, F4 and row-confirm handlers and the
            // distribution button's click handler, so later events no longer reach this control.
            mtgReferencias._DataSource_Row_New_Event -= this.mtgReferencias__DataSource_Row_New_Event;
            mtgReferencias._DataSource_Row_Delete_Event -= this.mtgReferencias__DataSource_Row_Delete_Event;
            mtgReferencias._F4_AfterClick -= this.mtgReferencias__F4_AfterClick;
            mtgReferencias._Row_Ok -= this.mtgReferencias__Row_Ok;
            btRepartirImpFactura.Click -= this.BtRepartirImpFactura_Click;
        }

        private void ConfigurarGridReferencias()
        {
            // Turning off auto-generation keeps the grid to the five columns defined below,
            // whatever properties the bound line type exposes.
            mtgReferencias._Grid.AutoGenerateColumns = false;
            mtgReferencias._RecuadroVisible = false;
            mtgReferencias._MostrarBrowMante = true;

            // Columns are cleared only when there are two or more. A single existing column is
            // kept, and the new columns are appended after it.
            if (mtgReferencias._Grid.Columns.Count > 1) mtgReferencias._Grid.Columns.Clear();
            int nAnchoTotal = mtgReferencias._Grid.Width - 4;

            // `_Codigo` is the only editable text column. F4 opens the browse object and F5 the
            // maintenance object on this column.
            using (var col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = "_Codigo";
                col.DataPropertyName = "_Codigo";
                col.HeaderText = "Código";
                col.Width = 170;
                col.Visible = true;
                col._NoParar = false;
                col.ReadOnly = false;
                mtgReferencias._Grid.Columns.Add(col);

                mtgReferencias._TeclaF4("_Codigo", _obtBrowRefCat);
                mtgReferencias._TeclaF5("_Codigo", _obtManteRefCat);
            }

            // The reference is display-only: it is read-only, skipped in navigation (`_NoParar`)
            // and shaded light grey.
            using (var col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = "_Referencia";
                col.DataPropertyName = "_Referencia";
                col.HeaderText = "Referencia";
                col.Width = 170;
                col.Visible = true;
                col._NoParar = true;
                col.ReadOnly = true;
                col.ToolTipText = "Referencia";
                col.DefaultCellStyle.BackColor = Color.FromArgb(245, 245, 245);
                mtgReferencias._Grid.Columns.Add(col);
            }

            // The three amount columns share the amount mask for format, decimal places and
            // allowed range. Their headers carry `_textoIVAIGIC`, so they read VAT or IGIC to
            // match the tax in use.
            using (var col = new DataGridViewNumericUpDownColumn())
            {
                col.Name = "_BImpo";
                col.DataPropertyName = "_BImpo";
                col.HeaderText = "Base " + _textoIVAIGIC;
                col.ValueType = typeof(decimal);
                col.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.Width = 100;
                col.Visible = true;
                col._NoParar = false;
                col.ToolTipText = "Base " + _textoIVAIGIC;
                nAnchoTotal -= col.Width;
                col.DecimalPlaces = _oMascaraImporte._Num_Decimales;
                col.Maximum = _oMascaraImporte._Rango_Max;
                col.Minimum = _oMascaraImporte._Rango_Min;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                col.Increment = 1;
                col.ThousandsSeparator = false;
                mtgReferencias._Grid.Columns.Add(col);
            }

            using (var col = new DataGridViewNumericUpDownColumn())
            {
                col.Name = "_Iva";
                col.DataPropertyName = "_Iva";
                col.HeaderText = "Importe " + _textoIVAIGIC;
                col.ValueType = typeof(decimal);
                col.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.Width = 100;
                col.Visible = true;
                col._NoParar = false;
                col.ToolTipText = "Importe " + _textoIVAIGIC;
                nAnchoTotal -= col.Width;
                col.DecimalPlaces = _oMascaraImporte._Num_Decimales;
                col.Maximum = _oMascaraImporte._Rango_Max;
                col.Minimum = _oMascaraImporte._Rango_Min;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                col.Increment = 1;
                col.ThousandsSeparator = false;
                mtgReferencias._Grid.Columns.Add(col);
            }

            using (var col = new DataGridViewNumericUpDownColumn())
            {
                col.Name = "_Importe";
                col.DataPropertyName = "_Importe";
                col.HeaderText = "Importe";
                col.ValueType = typeof(decimal);
                col.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.Width = 100;
                col.Visible = true;
                col._NoParar = false;
                col.ToolTipText = "Importe";
                nAnchoTotal -= col.Width;
                col.DecimalPlaces = _oMascaraImporte._Num_Decimales;
                col.Maximum = _oMascaraImporte._Rango_Max;
                col.Minimum = _oMascaraImporte._Rango_Min;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                col.Increment = 1;
                col.ThousandsSeparator = false;
                mtgReferencias._Grid.Columns.Add(col);
            }

            // The grid is bound only when a line list exists in either source; otherwise it keeps
            // its columns with no data.
            if ((_oAsientoBind != null && _oAsientoBind._DatosReferenciaCatastral != null) || _oDatosReferenciaCatastral != null)
                mtgReferencias._Grid.DataSource = LineasReferenciasCatastrales();
        }

        /// <summary>
        /// The document's own list takes priority over the journal entry's list. Rebinding
        /// afterwards makes the new line show in the grid.
        /// </summary>
        private void mtgReferencias__DataSource_Row_New_Event(int tnInsertLinea)
        {          
            if (_oDatosReferenciaCatastral != null)
                NewRowReferencia(_oDatosReferenciaCatastral);
            else if (_oAsientoBind != null)
                NewRowReferencia(_oAsientoBind._DatosReferenciaCatastral);
            mtgReferencias._Grid.DataSource = LineasReferenciasCatastrales();
        }

        /// <summary>
        /// The line constructor and its defaults depend on the context. A TPV or invoice document,
        /// or `_oFactura`, supplies the customer account, type "R" and the customer's tax
        /// retention. A journal entry supplies account data from the grid or its lines. Otherwise
        /// the line is empty.
        /// </summary>
        void NewRowReferencia(BindingList<IAsientosDatosReferenciaCatastral> toDatosReferenciaCatastral)
        {
            AsientosDatosReferenciaCatastral _linea = null;

            if (_oDocumento != null && (_oDocumento is obveVanTPV || _oDocumento is obveVanFRA))
            {
                _linea = new AsientosDatosReferenciaCatastral(_oDocumento as dynamic);
                _linea._Cuenta = (_oDocumento as dynamic)._Cabecera._Cliente;
                _linea._Tipo = "R";
                _linea._Retencion = (_oDocumento as dynamic)._Cabecera._oCliente._RetencionFiscal;
            }
            else if (_oFactura != null)
            {
                _linea = new AsientosDatosReferenciaCatastral(_oFactura as dynamic);
                _linea._Cuenta = _oFactura._Cabecera._Cliente;
                _linea._Tipo = "R";
                _linea._Retencion = _oFactura._Cabecera._oCliente._RetencionFiscal;
            }
            else if (_oAsientoBind != null)
            {
                _linea = new AsientosDatosReferenciaCatastral(_oAsientoBind);

                // A further line on a journal entry copies its account and `_AsiRet` from the
                // first grid row. The first line instead takes its account from the entry's lines.
                if (mtgReferencias._Grid.Rows.Count > 0)
                {
                    _linea._Cuenta = ((IAsientosDatosReferenciaCatastral)mtgReferencias._Grid.Rows[0].DataBoundItem)._Cuenta;
                    _linea._AsiRet = ((IAsientosDatosReferenciaCatastral)mtgReferencias._Grid.Rows[0].DataBoundItem)._AsiRet;
                }
                else if (_oAsientoBind._Lineas.Count > 0)
                {
                    _linea._Cuenta = cBuscarCuentaTercero();
                }
                // Type "R" is set for journal entries only when they are sales invoice entries.
                if (((Asientos)_oAsientoBind)._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                {
                    _linea._Tipo = "R";
                }
            }
            else
            {
                _linea = new AsientosDatosReferenciaCatastral();
            }

            // The line is added before numbering, so the check below always passes. Max and Sum
            // also include the new line with the values its constructor gave it.
            toDatosReferenciaCatastral.Add(_linea);

            if (toDatosReferenciaCatastral.Count > 0)
            {
                int nUltLinea = toDatosReferenciaCatastral.Max(loEle => loEle._Linea);
                _linea._Linea = nUltLinea + 1;
                // Lines flagged `_DeleteRef` are left out, so soft-deleted lines do not use up the
                // document's amount.
                decimal Import_All_Line = toDatosReferenciaCatastral.Where(loEle => loEle._DeleteRef == false).Sum(loEle => loEle._Importe);
                // Starts at zero and is overwritten with the document base converted to a total
                // including tax.
                decimal BaseImpDocument = new decimal(0, 0, 0, false, 1);
                ImporteSegun_BaseYIva(_BaseImponibleDocumento, ref BaseImpDocument);

                // The new line takes whatever amount remains. Base 1000 at 21% gives 1210; with
                // lines summing 800, the new line gets 410. If the lines already exceed 1210, the
                // amount is left as constructed. For a document total of 0 with lines summing 30,
                // the second branch gives 30.
                if (BaseImpDocument > 0)
                {
                    if (BaseImpDocument - Import_All_Line >= 0)
                    {
                        _linea._Importe = BaseImpDocument - Import_All_Line;
                    }
                }
                else
                {
                    if (Import_All_Line - BaseImpDocument >= 0)
                    {
                        _linea._Importe = Import_All_Line - BaseImpDocument;
                    }
                }

                // The total just assigned is split into base and tax, so all three columns agree
                // when the row appears.
                decimal _importe = _linea._Importe;
                decimal _BImpo = _linea._BImpo;
                decimal _Iva = _linea._Iva;
                _BaseYIvaSegunImporte(_importe, ref _BImpo, ref _Iva);
                _linea._BImpo = _BImpo;
                _linea._Iva = _Iva;
            }
        }

        private string cBuscarCuentaTercero()
        {
            // The check tests the account kept so far, not the current line's. The result is the
            // first line account that is a customer or supplier account, otherwise the last line's
            // account, or empty when there are no lines.
            string _Cuenta = "";
            // Recorremos las líneas
            foreach (var loAsientosLinea in _AsientoBind._Lineas)
            {
                //Buscamos una linea sea de cliente o proveedor
                if (!CONTABILIDAD._EsProveedor(_Cuenta) && !CONTABILIDAD._EsCliente(_Cuenta))
                    _Cuenta = loAsientosLinea._Cuenta;
            }
            return _Cuenta;
        }

        private void mtgReferencias__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // A delete needs both a row and a current cell, and the confirmation defaults to No.
            if (trRowDelete == null) return;
            if (mtgReferencias._Grid.CurrentCell != null && FUNCTIONS._MessageBox("¿Seguro que desea borrar la línea seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                IAsientosDatosReferenciaCatastral _linea = ObtenerLineaReferencia();

                if (_linea != null)
                {
                    // Deletion is a flag: the line stays in its list with `_DeleteRef` set, and
                    // the grid is rebound from the rebuilt list.
                    _linea._DeleteRef = true;

                    mtgReferencias._Grid.DataSource = LineasReferenciasCatastrales();
                }
                // Reload runs after any confirmed delete, even when no bound line was found.
                _Reload();
            }            
        }
    }
}
