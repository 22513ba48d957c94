/*
 * Edits and checks the breakdown of exempt or non-subject tax bases for an invoice, document or
 * accounting entry, held as a BindingList of IExencionesSII lines bound to a Mantegrid. Setting
 * the causes table or the data list runs ConfigurarControl, which loads the document's VAT types,
 * rebuilds the grid columns and re-subscribes the grid events. Flags such as _MostrarTipoIva and
 * _ModoNoSujeta, and the document or invoice, must therefore be set before those. Adding a row
 * proposes a cause and the base still left to cover from _ImporteBasesDocumento. _Valid then
 * checks bases, duplicates, totals and which causes each operation type allows, and leaves the
 * reason in _Mensaje_Error.
 */
using brinoria.articulo;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.S50.Modelos.Clases;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static brinoria.functions.FUNCTIONS;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    public class MantegridDesgloseExenciones : UserControl
    {
        /// <summary>
        /// The first VAT line of the bound entry, picked by the _AsientoBind setter. It keeps its
        /// earlier value when a newly bound entry has no qualifying line or when null is bound.
        /// </summary>
        protected IAsientosLinea _oAsientoLineaBind = null; // bind a la propiedad
        /// <summary>
        /// VAT types offered in the _TipoIva combo, filled by ObtenerIvasDocumento. It is null when
        /// the VAT column is hidden, apart from the brief load done inside asignarCausaDefecto.
        /// </summary>
        private DataTable _dtTiposIva = null;
        /// <summary>
        /// Shared by _CausasExenciones and _CausasNoSujetas. A null or empty table disables the
        /// grid and clears the data list.
        /// </summary>
        private DataTable _dtCausas = null;
        /// <summary>
        /// Declared dynamic, so _Pie, _Entrega and similar members are resolved at run time on
        /// whatever object is assigned; a missing member fails only when the code reaches it.
        /// </summary>
        private dynamic _oDocumento = null;
        private obveVanFRA _oFactura = null;
        private IAsientos _oAsientoBind = null;
        /// <summary>
        /// Shared by _DatosExenta and _DatosNoSujeta, so the control edits one list at a time. It
        /// is also the grid's data source and the list that rows are added to and removed from.
        /// </summary>
        private BindingList<brinoria.interficies.IExencionesSII> _oDatos = null;
        /// <summary>
        /// Amount mask for totals. It supplies the base column's format, decimals and range, and
        /// the decimals used when rounding a proposed base.
        /// </summary>
        private ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        private bool _lMostrarTipoIva = false;
        private bool _lModoNoSujeta = false;
        private bool _lModoModificar = false;
        private eOperacionesAsientos _eTipoOperacionAsientos = eOperacionesAsientos.AbonoRegimenViajeros;
        /// <summary>
        /// Passed to the invoice footer when the exempt base of an obveVanFRA document is computed.
        /// </summary>
        public eOperacionesAsientos _TipoOperacionAsientos
        {
            get { return _eTipoOperacionAsientos; }
            set { _eTipoOperacionAsientos = value; }
        }

        #region Propiedades
        /// <summary>
        /// Read-only view of the filtered VAT table; null when _MostrarTipoIva is false.
        /// </summary>
        public DataTable _TiposIva
        {
            get { return _dtTiposIva; }
        }

        /// <summary>
        /// Both cause properties write the same table and reconfigure the whole control on every
        /// set, even with null, which then disables the grid and empties the data list.
        /// </summary>
        public DataTable _CausasExenciones
        {
            get { return _dtCausas; }
            set
            {
                _dtCausas = value;
                ConfigurarControl();
            }
        }

        /// <summary>
        /// Same field and same effect as _CausasExenciones.
        /// </summary>
        public DataTable _CausasNoSujetas
        {
            get { return _dtCausas; }
            set
            {
                _dtCausas = value;
                ConfigurarControl();
            }
        }

        /// <summary>
        /// Recomputed on every read. The bound entry with VAT lines wins, then an Entrega
        /// document's delivered amount, then the document footer; 0 when none applies. obveVanFRA
        /// footers take the operation type, other footers use the overload without it.
        /// </summary>
        public decimal _ImporteBasesDocumento
        {
            get
            {
                decimal lImporte = 0;

                if (_oAsientoBind != null && _oAsientoBind._LineasIVA != null)
                {
                    // The cast requires the bound IAsientos to be an Asientos, because
                    // _ObtenerBaseIvaExento is reached through that class.
                    lImporte = ((Asientos)_oAsientoBind)._ObtenerBaseIvaExento(false);
                }
                else
                {
                    if (_oDocumento != null && _oDocumento is brinoria.ewbase.EntregasFactura.Entrega)
                    {
                        lImporte = _oDocumento._Entrega;
                    }
                    else if (_oDocumento != null && _oDocumento._Pie != null)
                    {
                        if (_oDocumento is obveVanFRA)
                        {
                            lImporte = _oDocumento._Pie._ObtenerBaseIvaExento(_TipoOperacionAsientos);
                        }
                        else
                        {
                            lImporte = _oDocumento._Pie._ObtenerBaseIvaExento();
                        }
                    }
                }

                return lImporte;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
            }
        }

        /// <summary>
        /// _Factura takes priority over _Documento when ObtenerIvasDocumento reads the footer VAT
        /// types, but _ImporteBasesDocumento reads only _Documento.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public obveVanFRA _Factura
        {
            get { return _oFactura; }
            set
            {
                _oFactura = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _AsientoBind
        {
            get { return _oAsientoBind; }
            set
            {
                _oAsientoBind = value;
                if (_oAsientoBind != null)
                {
                    // A qualifying line is marked as VAT, has VAT data, uses the default account
                    // type and has a non-blank VAT type. The bound entry also takes priority in
                    // _ImporteBasesDocumento and EsTipoIvaOperacionesAsimiladas.
                    IEnumerable<IAsientosLinea> loLineas = _oAsientoBind._Lineas.Where(iva => iva._EsIva && iva._DatosIva != null && iva._TipoLinea == eTipoCuenta.Defecto && !string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva));
                    // loLineas is a lazy query, so Count() and First() each enumerate _Lineas
                    // again.
                    if(loLineas != null && loLineas.Count() > 0)
                    {
                        _oAsientoLineaBind = loLineas.First();
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<brinoria.interficies.IExencionesSII> _DatosExenta
        {
            get { return _oDatos; }
            set
            {
                // Assigning null stores null without reconfiguring, so the grid keeps its previous
                // binding.
                _oDatos = value;
                if (_oDatos != null)
                {
                    ConfigurarControl();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<brinoria.interficies.IExencionesSII> _DatosNoSujeta
        {
            get { return _oDatos; }
            set
            {
                _oDatos = value;
                if (_oDatos != null)
                {
                    ConfigurarControl();
                }
            }
        }

        /// <summary>
        /// Filled by Valid with the text of the first failing rule; empty after a successful check.
        /// </summary>
        private string _cMensaje_Error = string.Empty;
        public string _Mensaje_Error
        {
            get { return _cMensaje_Error; }
            set { _cMensaje_Error = value; }
        }

        /// <summary>
        /// Read when the control is configured and when a row is added. Changing it later has no
        /// effect on the columns until causes or data are assigned again.
        /// </summary>
        public bool _MostrarTipoIva
        {
            get { return _lMostrarTipoIva; }
            set { _lMostrarTipoIva = value; }
        }

        public bool _ModoNoSujeta
        {
            get { return _lModoNoSujeta; }
            set { _lModoNoSujeta = value; }
        }

        /// <summary>
        /// Cause proposed for new rows. asignarCausaDefecto may replace it with 3 for a single row.
        /// </summary>
        private int _nCausaDefecto = 7;
        public int _CausaDefecto
        {
            get { return _nCausaDefecto; }
            set { _nCausaDefecto = value; }
        }

        public bool _ModoModificar
        {
            get { return _lModoModificar; }
            set
            {
                _lModoModificar = value;
                // Only the true case changes the grid: editing is enabled, the add and delete
                // buttons hide, the cause stays editable and the base becomes read-only. Setting
                // false afterwards leaves that state as it is. Columns are looked up by name, so
                // this must come after the setters that build them.
                if (_lModoModificar)
                {
                    mtgExenciones.Enabled = _lModoModificar;
                    mtgExenciones._Anadir_Visible = !_lModoModificar;
                    mtgExenciones._Borrar_Visible = !_lModoModificar;
                    mtgExenciones._Grid.Columns["_Causa"].ReadOnly = !_lModoModificar;
                    mtgExenciones._Grid.Columns["_Base"].ReadOnly = _lModoModificar;
                }
            }
        }
        #endregion

        #region Constructores
        /// <summary>
        /// Builds only the layout. Grid columns and events appear once causes or data are assigned.
        /// </summary>
        public MantegridDesgloseExenciones()
        {
            InitializeComponent();
        }
        #endregion

        #region Métodos privados
        private void ConfigurarControl()
        {
            // Order matters. The VAT table is loaded first because the grid's VAT combo binds to
            // it, and events are re-subscribed last.
            _dtTiposIva = ObtenerIvasDocumento();

            ConfigurarGridExenciones();
            SubscripcionEventos();
        }

        [ExcludeFromCodeCoverage]
        private DataTable ObtenerIvasDocumento()
        {
            // Returns null without touching the field, and ConfigurarControl then stores that
            // null. asignarCausaDefecto forces the flag temporarily to reach the loading below.
            if (!_lMostrarTipoIva)
            {
                return null;
            }

            // The invoice wins over the generic document. When neither is set, the previous
            // content of _dtTiposIva is processed again.
            if (_oFactura != null)
            {
                _dtTiposIva = _oFactura._Pie._Iva;
            }
            else if (_oDocumento != null)
            {
                _dtTiposIva = _oDocumento._Pie._Iva;
            }

            if (_dtTiposIva != null)
            {
                // The display column is added on first use so the combo can show code and name
                // together.
                if (!_dtTiposIva.Columns.Contains("nombre"))
                {
                    _dtTiposIva.Columns.Add("nombre", typeof(string));
                }

                foreach (DataRow loEle in _dtTiposIva.Rows)
                {
                    TipoIVA loTipoIva = new TipoIVA();
                    loTipoIva._Codigo = Convert.ToString(loEle["codigo"]);
                    // In exemption mode a type qualifies when it has a zero rate and no exempt
                    // flag; in non-subject mode it qualifies when it carries the exempt flag.
                    // Example: with footer rows X (rate 0, not exempt) and Y (rate 21), exemption
                    // mode labels X as "X - name" and blanks Y.
                    if ((!_lModoNoSujeta && !loTipoIva._IVA_Exento && loTipoIva._IVA == 0) ||
                        (_lModoNoSujeta && loTipoIva._IVA_Exento))
                    {
                        loEle["nombre"] = loTipoIva._Codigo + " - " + loTipoIva._Nombre;
                    }
                    else
                    {
                        loEle["nombre"] = "";
                    }
                }

                // Rows with a blank label are dropped by copying the rest into a new table.
                // CopyToDataTable throws on an empty row set, so when nothing qualifies an empty
                // clone with the same columns is returned instead.
                _dtTiposIva = _dtTiposIva.Select("nombre <> ''").Length > 0 ? _dtTiposIva.Select("nombre <> ''").CopyToDataTable() : _dtTiposIva.Clone();
            }

            return _dtTiposIva;
        }

        private void SubscripcionEventos()
        {
            // ConfigurarControl runs on every causes or data assignment, and removing first keeps
            // each handler attached once. Removal works with a new delegate because delegates for
            // the same method and target compare equal.
            CancelarSubscripcionEventos();
            mtgExenciones._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(mtgExenciones__DataSource_Row_New_Event);
            mtgExenciones._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(mtgExenciones__DataSource_Row_Delete_Event);
            mtgExenciones._Grid.DataError += new DataGridViewDataErrorEventHandler(_Grid_DataError);
        }

        private void CancelarSubscripcionEventos()
        {
            mtgExenciones._DataSource_Row_New_Event -= new Mantegrid._DataSource_Row_New_Event_Handler(mtgExenciones__DataSource_Row_New_Event);
            mtgExenciones._DataSource_Row_Delete_Event -= new Mantegrid._DataSource_Row_Delete_Event_Handler(mtgExenciones__DataSource_Row_Delete_Event);
            mtgExenciones._Grid.DataError -= new DataGridViewDataErrorEventHandler(_Grid_DataError);
        }

        private void ConfigurarGridExenciones()
        {
            // Enabled is reset to true and turned off again below when there are no causes, so
            // each reconfiguration follows the current causes.
            mtgExenciones.Enabled = true;


            mtgExenciones._Grid.AutoGenerateColumns = false;
            mtgExenciones._RecuadroVisible = false;
            int grdAncho = mtgExenciones._Grid.Width - 4;


            if ((_dtCausas == null) || ((_dtCausas != null) && (_dtCausas.Rows.Count < 1)))
            {
                mtgExenciones.Enabled = false;
                if (_oDatos != null)
                {
                    _oDatos.Clear();
                }
            }

            // Columns are rebuilt on every call. With AutoGenerateColumns off, only the columns
            // added here appear.
            mtgExenciones._Grid.Columns.Clear();

            // The VAT combo exists only when _MostrarTipoIva is set and binds to the filtered
            // table built by ObtenerIvasDocumento.
            if (_lMostrarTipoIva)
            {
                using (Mantegrid.ewDataGridViewComboBoxColumn cbcColumna = new Mantegrid.ewDataGridViewComboBoxColumn())
                {
                    cbcColumna.Name = "_TipoIva";
                    cbcColumna.DataPropertyName = "_TipoIva";
                    cbcColumna.HeaderText = "Tipo IVA";
                    cbcColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    cbcColumna.Visible = true;
                    cbcColumna._NoParar = true;
                    cbcColumna.ReadOnly = false;
                    cbcColumna.DisplayMember = "nombre"; // Propiedad visibe del combo
                    cbcColumna.ValueMember = "codigo"; // Propiedad valor del combo
                    cbcColumna.FlatStyle = FlatStyle.Flat;
                    cbcColumna.DataSource = _dtTiposIva;

                    mtgExenciones._Grid.Columns.Add(cbcColumna);
                }
            }

            // The cause combo binds to _dtCausas, so that table needs "codigo" and "nombre"
            // columns.
            using (Mantegrid.ewDataGridViewComboBoxColumn cbcColumna = new Mantegrid.ewDataGridViewComboBoxColumn())
            {
                cbcColumna.Name = "_Causa";
                cbcColumna.DataPropertyName = "_Causa";
                cbcColumna.HeaderText = "Causa";
                cbcColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cbcColumna.Visible = true;
                cbcColumna._NoParar = true;
                cbcColumna.ReadOnly = false;
                cbcColumna.DisplayMember = "nombre"; // Propiedad visibe del combo
                cbcColumna.ValueMember = "codigo"; // Propiedad valor del combo
                cbcColumna.FlatStyle = FlatStyle.Flat;
                cbcColumna.DataSource = _dtCausas;

                mtgExenciones._Grid.Columns.Add(cbcColumna);
            }

            // The base column's decimals, minimum, maximum and .NET format all come from the
            // amount mask.
            using (Mantegrid.DataGridViewNumericUpDownColumn nudColumna = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                nudColumna.Name = "_Base";
                nudColumna.DataPropertyName = "_Base";
                nudColumna.HeaderText = "Base imponible";
                nudColumna.ValueType = typeof(decimal);
                nudColumna.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
                nudColumna.Width = 120; nudColumna.Visible = true; nudColumna._NoParar = false; nudColumna.ToolTipText = "Coste";
                grdAncho -= nudColumna.Width;
                nudColumna.DecimalPlaces = _oMascaraImporte._Num_Decimales;
                nudColumna.Maximum = _oMascaraImporte._Rango_Max;
                nudColumna.Minimum = _oMascaraImporte._Rango_Min;
                nudColumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                nudColumna.Increment = 1M;
                nudColumna.ThousandsSeparator = false;

                mtgExenciones._Grid.Columns.Add(nudColumna);
            }

            // With no data list the columns exist, but the grid keeps whatever source it had
            // before.
            if(_oDatos != null)
            {
                mtgExenciones._Grid.DataSource = _oDatos;
            }
        }

        [ExcludeFromCodeCoverage]
        private void mtgExenciones__DataSource_Row_New_Event(int tnInsertLinea)
        {
            // At 7 lines the user is warned and nothing is added; the count is compared exactly
            // with 7.
            if (_oDatos.Count == 7) //Comprobando causas (máx 7 permitidas)
            {
                FUNCTIONS._MessageBox("Sólo se permiten 7 causas como máximo.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return;
            }

            // Sum of the bases already entered. It is also the fallback base when neither branch
            // below applies.
            decimal lnSaldo = _oDatos.Sum(loEle => loEle._Base);
            ExencionesSII loExenta = new ExencionesSII();
            loExenta._Causa = asignarCausaDefecto();
            loExenta._Base = lnSaldo;
            if (_lMostrarTipoIva && _dtTiposIva != null && _dtTiposIva.Rows.Count > 0)
            {
                // The first row of the filtered VAT type table, when there is one, becomes the
                // proposed type.
                loExenta._TipoIva = Convert.ToString(_dtTiposIva.AsEnumerable().First()["codigo"]);
            }

            // Examples: a document exempt base of 1000 with lines totalling 600 proposes 400,
            // while lines totalling 1200 leave the base at 1200. A document base of -500 with no
            // lines gives 0 - (-500) = 500. Results are rounded to the mask's decimals.
            if (_ImporteBasesDocumento > 0)
            {
                if (_ImporteBasesDocumento - lnSaldo >= 0)
                {
                    loExenta._Base = FUNCTIONS._Round(_ImporteBasesDocumento - lnSaldo, _oMascaraImporte._Num_Decimales);
                }
            }
            else
            {
                if (lnSaldo - _ImporteBasesDocumento >= 0)
                {
                    loExenta._Base = FUNCTIONS._Round(lnSaldo - _ImporteBasesDocumento, _oMascaraImporte._Num_Decimales);
                }
            }

            // Adding to the bound list is what makes the new row appear in the grid.
            _oDatos.Add(loExenta);
        }

        [ExcludeFromCodeCoverage]
        private int asignarCausaDefecto()
        {
            // Starts from _CausaDefecto and switches to 3 when the first filtered VAT type is
            // configured as "DEV_OP" in the tax models.
            int lnCausaAux = _nCausaDefecto;
            bool liCalcularIvaDocumento = _dtTiposIva == null;
            // When the VAT column is hidden there is no table, so the flag is forced on just long
            // enough to load one. The table is discarded afterwards so the grid's state is
            // unchanged.
            if (liCalcularIvaDocumento)
            {
                bool lbAux = _lMostrarTipoIva;
                _lMostrarTipoIva = true;
                _dtTiposIva = ObtenerIvasDocumento();
                _lMostrarTipoIva = lbAux;
            }
            // Only row 0 is checked, the same row whose code a new line receives when the VAT
            // column is shown.
            if (_dtTiposIva != null && _dtTiposIva.Rows.Count > 0 && EsTipoIvaOperacionesAsimiladas(_dtTiposIva.Rows[0]["codigo"].ToString()))
            {
                lnCausaAux = 3;
            }
            if (liCalcularIvaDocumento)
            {
                _dtTiposIva = null;
            }

            return lnCausaAux;
        }

        [ExcludeFromCodeCoverage]
        private bool EsTipoIvaOperacionesAsimiladas(string tcTipoIva)
        {
            // A blank code is never treated as "DEV_OP".
            if(string.IsNullOrWhiteSpace(tcTipoIva))
            {
                return false;
            }
            // With a bound entry the check is delegated to Asientos for that entry's company and
            // limited to model 303.
            if (_oAsientoBind != null)
            {
                return ((Asientos)_oAsientoBind)._EsIvaConfiguradoModelos(_oAsientoBind._Empresa, tcTipoIva, "DEV_OP", new List<string>() { "303" });
            }
            // Without an entry, the company comes from the global "wc_empresa" variable. Model 303
            // types are searched first, and model 417 types are loaded only when 303 has no match;
            // a failed _Load counts as no match.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            TiposModelo303 loModelo303 = new TiposModelo303(lcEmpresa);
            if(loModelo303._Load() && loModelo303._TiposModelo.Any(t => t._Tipo_Iva == tcTipoIva && t._Tipo == "DEV_OP"))
            {
                return true;
            }
            TiposModelo417 loModelo417 = new TiposModelo417(lcEmpresa);
            if (loModelo417._Load() && loModelo417._TiposModelo.Any(t => t._Tipo_Iva == tcTipoIva && t._Tipo == "DEV_OP"))
            {
                return true;
            }

            return false;
        }

        private void mtgExenciones__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (trRowDelete == null) { return; }
            // Removal by grid row index relies on the grid being bound to _oDatos, so row
            // positions match list positions.
            _oDatos.RemoveAt(trRowDelete.Index);
        }

        private void _Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError stops the DataGridView from showing its default error dialog, for
            // instance when a stored cause or VAT code is missing from the combo's list.
            e.Cancel = true;
        }

        private bool Valid(BindingList<brinoria.interficies.IExencionesSII> tlstDesglose, eOperacionesAsientos toOperAsiento,
            eTipoOperacionEmitidasSII toOperSII, Cliente.TipoCliente toTipoCli, bool tlIGIC, bool tlNSECDD)
        {
            // Rules run in order, and each runs only while no earlier one has failed, so
            // _Mensaje_Error holds the first failure.
            _cMensaje_Error = string.Empty;

            if (string.IsNullOrWhiteSpace(_cMensaje_Error))
            {
                // Any line with a zero base fails.
                if (tlstDesglose.Where(loEle => loEle._Base == 0).Count() > 0)
                {
                    _cMensaje_Error = "Existe alguna línea sin base.";
                }
            }

            if (string.IsNullOrWhiteSpace(_cMensaje_Error))
            {
                // Two lines with the same cause fail, whatever their bases.
                if (tlstDesglose.GroupBy(loEle => loEle._Causa).Where(g => g.Count() > 1).ToList().Count > 0)
                {
                    _cMensaje_Error = "Existen causas de exención duplicadas.";
                }
            }

            if (string.IsNullOrWhiteSpace(_cMensaje_Error))
            {
                // A total of zero skips this rule, so an empty list passes it. Otherwise the total
                // must equal _ImporteBasesDocumento exactly: 400 + 600 against 1000 passes, and
                // 400 + 500 fails.
                decimal lnBasesDesglose = tlstDesglose.Sum(loEle => loEle._Base);
                if (lnBasesDesglose != 0 && lnBasesDesglose != _ImporteBasesDocumento)
                {
                    _cMensaje_Error += "El total de bases exentas de la factura no coincide con la suma de bases indicadas en las causas de exención.";
                }
            }

            if (string.IsNullOrWhiteSpace(_cMensaje_Error))
            {
                // IGIC and the other tax use different allowed cause sets. An empty list passes
                // both, because no line falls outside any set.
                if (tlIGIC)
                {
                    _cMensaje_Error = ValidCausasCanarias(tlstDesglose, toOperAsiento, toOperSII);
                }
                else
                {
                    _cMensaje_Error = ValidCausasTC(tlstDesglose, toOperAsiento, toOperSII, toTipoCli, tlNSECDD);
                }
            }

            return string.IsNullOrWhiteSpace(_cMensaje_Error);
        }

        private string ValidCausasCanarias(BindingList<brinoria.interficies.IExencionesSII> tlstDesglose, eOperacionesAsientos toOperAsiento,
            eTipoOperacionEmitidasSII toOperSII)
        {
            // Each branch fails when at least one line has a cause outside that branch's allowed
            // values, and the message lists the allowed causes with the codes shown to the user.
            // SII types other than national exempt and extra-community exempt get no cause
            // restriction.
            string lcMensaje = "";

            if (toOperSII == eTipoOperacionEmitidasSII.NacionalSujetaExenta)
            {
                // For national exempt operations, the entry's operation type picks the allowed
                // set, and the default case covers every other operation.
                switch (toOperAsiento)
                {
                    case eOperacionesAsientos.RDDA:
                        if (tlstDesglose.Where(lin => lin._Causa != 4
                            && lin._Causa != 7).Count() > 0)
                        {
                            lcMensaje = "Exenciones permitidas en operaciones de tipo 'Emitida Nacional – RDDA':" +
                                Environment.NewLine + Environment.NewLine +
                                "- E4-Art.13. Exenciones relativas a las zonas francas, depósitos francos y regímenes arancelarios no sujetos'" + Environment.NewLine +
                                "- E8-Exenciones por otros";
                        }
                        break;
                    case eOperacionesAsientos.ExentaZEC:
                        if(tlstDesglose.Where(lin => lin._Causa != 6
                            && lin._Causa != 7).Count() > 0)
                        {
                            lcMensaje = "Exenciones permitidas en operaciones exentas en zona especial canaria:" +
                                Environment.NewLine + Environment.NewLine +
                                "- E6-Art.47. Exenciones en el IGIC (Entidades Zona Especial Canaria – ZEC)" + Environment.NewLine +
                                "- E8-Exenciones por otros";
                        }
                        break;
                    case eOperacionesAsientos.ExentaArt25:
                        if (tlstDesglose.Where(lin => lin._Causa != 5
                            && lin._Causa != 7).Count() > 0)
                        {
                            lcMensaje = "Exenciones permitidas en operaciones interiores exentas por aplicación del art.25:" +
                                Environment.NewLine + Environment.NewLine +
                                "- E5-Art.25. Exenciones por incentivos a la inversión" + Environment.NewLine +
                                "- E8-Exenciones por otros";
                        }
                        break;
                    default:
                        if (tlstDesglose.Where(lin => lin._Causa != 1
                            && lin._Causa != 4
                            && lin._Causa != 5
                            && lin._Causa != 7).Count() > 0)
                        {
                            lcMensaje = "Exenciones permitidas en operaciones nacionales:" +
                                Environment.NewLine + Environment.NewLine +
                                "- E1-Art.50. Exenciones en operaciones interiores" + Environment.NewLine +
                                "- E4-Art.13. Exenciones relativas a las zonas francas, depósitos francos y regímenes arancelarios no sujetos'" + Environment.NewLine +
                                "- E5-Art.25. Exenciones por incentivos a la inversión" + Environment.NewLine +
                                "- E8-Exenciones por otros";
                        }
                        break;
                }
            }
            else if (toOperSII == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta)
            {
                if (tlstDesglose.Where(lin => lin._Causa != 2
                    && lin._Causa != 3
                    && lin._Causa != 7).Count() > 0)
                {
                    lcMensaje = "Exenciones permitidas en operaciones extracomunitarias:" +
                        Environment.NewLine + Environment.NewLine +
                        "- E2-Art.11. Exenciones en las exportaciones de bienes" + Environment.NewLine +
                        "- E3-Art.12. Exenciones en las operaciones asimiladas a las exportaciones" + Environment.NewLine +
                        "- E8-Exenciones por otros";

                }
            }

            return lcMensaje;
        }

        private string ValidCausasTC(BindingList<brinoria.interficies.IExencionesSII> tlstDesglose, eOperacionesAsientos toOperAsiento,
            eTipoOperacionEmitidasSII toOperSII, Cliente.TipoCliente toTipoCli, bool tlNSECDD)
        {
            string lcMensaje = "";

            // These two operation types are checked before the SII type and take precedence over
            // it; both allow the same two cause values.
            if (toOperAsiento == eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales)
            {
                if (tlstDesglose.Where(lin => lin._Causa != 1
                    && lin._Causa != 7).Count() > 0)
                {
                    lcMensaje = "Exenciones permitidas en operaciones de tipo 'Entregas de operaciones financieras no habituales':" +
                        Environment.NewLine + Environment.NewLine +
                        "- E1-Art.20. Exenciones en operaciones interioress'" + Environment.NewLine +
                        "- E6-Exenciones por otros";
                }
            }
            else if (toOperAsiento == eOperacionesAsientos.EntregasNoHabitualesOroInversion)
            {
                if (tlstDesglose.Where(lin => lin._Causa != 1
                    && lin._Causa != 7).Count() > 0)
                {
                    lcMensaje = "Exenciones permitidas en operaciones de tipo 'Entregas no habituales de oro de inversión':" +
                        Environment.NewLine + Environment.NewLine +
                        "- E1-Art.20. Exenciones en operaciones interioress'" + Environment.NewLine +
                        "- E6-Exenciones por otros";
                }
            }
            else
            {
                // SII types not listed fall through the switch and return an empty message.
                switch (toOperSII)
                {
                    case eTipoOperacionEmitidasSII.NacionalSujetaExenta:
                        // RDDA is tested first, so the national-customer rule below does not apply
                        // to it.
                        if (toOperAsiento == eOperacionesAsientos.RDDA)
                        {
                            if (tlstDesglose.Where(lin => lin._Causa != 4
                                && lin._Causa != 7).Count() > 0)
                            {
                                lcMensaje = "Exenciones permitidas en operaciones de tipo 'Emitida Nacional – RDDA':" +
                                    Environment.NewLine + Environment.NewLine +
                                    "- E4-Art.23. Exenciones relativas a las zonas francas, depósitos francos y otros'" + Environment.NewLine +
                                    "- E6-Exenciones por otros";
                            }
                        }
                        else if (toTipoCli == Cliente.TipoCliente.Nacional & tlNSECDD)
                        {
                            // Applies when the customer is national and tlNSECDD is set, and then
                            // only one cause value is allowed. The & evaluates both operands, with
                            // the same result as &&.
                            if (tlstDesglose.Where(lin => lin._Causa != 7).Count() > 0)
                            {
                                lcMensaje = "En operaciones nacionales sujetas exentas con derecho a deducción sólo es posible indicar 'E6-Exenciones por otros'";
                            }
                        }
                        else if (tlstDesglose.Where(lin => lin._Causa != 1
                            && lin._Causa != 2
                            && lin._Causa != 3
                            && lin._Causa != 7).Count() > 0)
                        {
                            lcMensaje = "Exenciones permitidas en operaciones nacionales:" +
                                Environment.NewLine + Environment.NewLine +
                                "- E1-Art.20. Exenciones en operaciones interiores" + Environment.NewLine +
                                "- E2-Art.21. Exenciones en las exportaciones de bienes" + Environment.NewLine +
                                "- E3-Art.22. Exenciones en las operaciones asimiladas a las exportaciones" + Environment.NewLine +
                                "- E6-Exenciones por otros";
                        }
                        break;
                    case eTipoOperacionEmitidasSII.ComunitariaSujetaExenta:
                        // Leases accept cause 1 on top of the causes allowed for other community
                        // operations.
                        if (toOperAsiento == eOperacionesAsientos.Arrendamientos)
                        {
                            if (tlstDesglose.Where(lin => lin._Causa != 1
                                && lin._Causa != 6
                                && lin._Causa != 7).Count() > 0)
                            {
                                lcMensaje = "Exenciones permitidas en operaciones comunitarias de arrendamientos:" +
                                    Environment.NewLine + Environment.NewLine +
                                    "- E1-Art.20. Exenciones en operaciones interiores" + Environment.NewLine +
                                    "- E5-Art.25. Exenciones en las entregas de bienes a otro estado miembro" + Environment.NewLine +
                                    "- E6-Exenciones por otros";
                            }
                        }
                        else if (tlstDesglose.Where(lin => lin._Causa != 6
                            && lin._Causa != 7).Count() > 0)
                        {
                            lcMensaje = "Exenciones permitidas en operaciones comunitarias:" +
                                Environment.NewLine + Environment.NewLine +
                                "- E5-Art.25. Exenciones en las entregas de bienes a otro estado miembro" + Environment.NewLine +
                                "- E6-Exenciones por otros";
                        }
                        break;
                    case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:
                        // Extra-community leases likewise accept cause 1 on top of the set allowed
                        // for other extra-community operations.
                        if (toOperAsiento == eOperacionesAsientos.Arrendamientos)
                        {
                            if (tlstDesglose.Where(lin => lin._Causa != 1
                                && lin._Causa != 2
                                && lin._Causa != 3
                                && lin._Causa != 4
                                && lin._Causa != 5
                                && lin._Causa != 7).Count() > 0)
                            {
                                lcMensaje = "Exenciones permitidas en operaciones extracomunitarias de arrendamientos:" +
                                    Environment.NewLine + Environment.NewLine +
                                    "- E1-Art.20. Exenciones en operaciones interiores" + Environment.NewLine +
                                    "- E2-Art.21. Exenciones en las exportaciones de bienes" + Environment.NewLine +
                                    "- E3-Art.22. Exenciones en las operaciones asimiladas a las exportaciones" + Environment.NewLine +
                                    "- E4-Art.23. Exenciones relativas a las zonas francas, depósitos francos y otros" + Environment.NewLine +
                                    "- E4-Art.24. Exenciones relativas a regímenes aduaneros y fiscales" + Environment.NewLine +
                                    "- E6-Exenciones por otros";
                            }
                        }
                        else if (tlstDesglose.Where(lin => lin._Causa != 2
                            && lin._Causa != 3
                            && lin._Causa != 4
                            && lin._Causa != 5
                            && lin._Causa != 7).Count() > 0)
                        {
                            lcMensaje = "Exenciones permitidas en operaciones extracomunitarias:" +
                                    Environment.NewLine + Environment.NewLine +
                                    "- E2-Art.21. Exenciones en las exportaciones de bienes" + Environment.NewLine +
                                    "- E3-Art.22. Exenciones en las operaciones asimiladas a las exportaciones" + Environment.NewLine +
                                    "- E4-Art.23. Exenciones relativas a las zonas francas, depósitos francos y otros" + Environment.NewLine +
                                    "- E4-Art.24. Exenciones relativas a regímenes aduaneros y fiscales" + Environment.NewLine +
                                    "- E6-Exenciones por otros";

                        }
                        break;
                }
            }

            return lcMensaje;
        }
        #endregion

        #region Métodos públicos
        public virtual bool _Valid(eOperacionesAsientos toOperAsiento, eTipoOperacionEmitidasSII toOperSII, Cliente.TipoCliente toTipoCli, bool tlIGIC, bool tlNSECDD)
        {
            // The control's own data is checked first, then the bound entry's exemption breakdown.
            // With neither, an empty list is checked, and it passes every rule. The method is
            // virtual, so a derived control can replace the check.
            BindingList<brinoria.interficies.IExencionesSII> loExenta = new BindingList<brinoria.interficies.IExencionesSII>();
            if (_oDatos != null)
            {
                loExenta = _oDatos;
            }
            else if(_oAsientoBind != null)
            {
                // Reached through the entry's additional invoice data, so _DatosAdicionalesFactura
                // and _DatosExenta must be present on the entry.
                loExenta = _oAsientoBind._DatosAdicionalesFactura._DatosExenta._SIIDesgloseExenciones;
            }
 
            return Valid(loExenta, toOperAsiento, toOperSII, toTipoCli, tlIGIC, tlNSECDD);
        }
        #endregion

        #region Diseñador
        private System.ComponentModel.IContainer components = null;
        public Mantegrid mtgExenciones;

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only the base disposal does work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills the control. Its columns are not created here but in
        /// ConfigurarGridExenciones.
        /// </summary>
        private void InitializeComponent()
        {
            this.mtgExenciones = new Mantegrid();
            this.SuspendLayout();
            // 
            // mtgExenciones
            // 
            this.mtgExenciones._Anadir_Location = new Point(0, 0);
            this.mtgExenciones._Anadir_Text = "Añadir";
            this.mtgExenciones._Anadir_Tooltip = "";
            this.mtgExenciones._Borrar_Location = new Point(82, 221);
            this.mtgExenciones._Borrar_Text = "Borrar";
            this.mtgExenciones._Borrar_Tooltip = "";
            this.mtgExenciones._CurrentCel = null;
            this.mtgExenciones._Insertar_Text = "Insertar";
            this.mtgExenciones._Insertar_Tooltip = "";
            this.mtgExenciones._InsertarConIntro = true;
            this.mtgExenciones._ManteTRel = null;
            this.mtgExenciones._MostrarBrowMante = false;
            this.mtgExenciones._ReadOnly = false;
            this.mtgExenciones._RecuadroVisible = true;
            this.mtgExenciones._Tactil = false;
            this.mtgExenciones._Texto_Borrar_Registro = "";
            this.mtgExenciones.Dock = DockStyle.Fill;
            this.mtgExenciones.Location = new Point(0, 0);
            this.mtgExenciones.Name = "mtgExenciones";
            this.mtgExenciones.Size = new Size(424, 200);
            this.mtgExenciones.TabIndex = 7;
            // 
            // MantegridDesgloseExenciones
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mtgExenciones);
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "MantegridDesgloseExenciones";
            this.Size = new Size(424, 200);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
