/*
 * Footer panel of a document screen that stacks five label-and-value rows (portes, total,
 * discount, retention, financial) in a one-column table whose row heights are percentages. Once a
 * document is set, _Binding hands it to each value control and _Refresh redraws them, showing the
 * retention row only while its control reports _EsVisible. The document type decides which rows
 * are hidden, through ConfiguracionVisualTipoDocumento. Every hide or show goes through
 * HeightRowStyle, which shares _nRowsVisibles with VisibleRetencion and spreads 100 percent evenly
 * over the rows left visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.docsven.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.docsven
{
    public class InfDocsPaginaPie : InfDocsPaginaBase
    {
        #region Variables

        /// <summary>
        /// Divisor for the even percentage split, so it has to match the number of rows whose
        /// height is not 0; the constructor resets it from the row styles and HeightRowStyle moves
        /// it by one per switch.
        /// </summary>
        private int _nRowsVisibles = 5; //El nº de filas que son visibles.

        #endregion

        public InfDocsPaginaPie()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Read after InitializeComponent has added the five row styles, so it starts at 5
                // with every row shown.
                _nRowsVisibles = ewtablelayoutpanelInformacion.RowStyles.Count;
            }
        }

        private bool PortesOperativo(eTipoDocumento toTipoDocumento)
        {
            return true;
        }

        private bool TotalOperativo(eTipoDocumento toTipoDocumento)
        {
            return true;
        }

        private bool DtoOperativo(eTipoDocumento toTipoDocumento)
        {
            return true;
        }

        private bool RetencionOperativo()
        {
            return this.ewRetenDocPie._EsVisible;
        }

        private bool FinancieroOperativo(eTipoDocumento toTipoDocumento)
        {
            return true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Skipped in design mode, whether the control reports it or the global wl_designmode
            // setting does.
            if (!DesignMode && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                // With no document yet, the layout comes from the hosting form's _Tipodoc instead
                // of _TipoDocumento.
                if (this._Documento == null)
                {
                    Form oForm = FindForm();
                    if (oForm != null)
                    {
                        brinoria.perfiles.Forms.frmGestionPerfil lForm = (brinoria.perfiles.Forms.frmGestionPerfil)oForm;
                        bool lbCompra = !(lForm._Tipodoc == (int)eTipoDocumento.AlbaranCompra || lForm._Tipodoc == (int)eTipoDocumento.FacturaCompra || lForm._Tipodoc == (int)eTipoDocumento.PedidoCompra);
                        // _Tipodoc 1 or 3 gives 0; any value other than the three purchase types
                        // gives 4; a purchase type gives 9. Example: a _Tipodoc equal to
                        // PedidoCompra makes lbCompra false and passes 9.
                        ConfiguracionVisualTipoDocumento((eTipoDocumento)(lForm._Tipodoc == 1 || lForm._Tipodoc == 3 ? 0 : lbCompra ? 4 : 9));
                    }
                }
            }
            // Turns off _AplicarEstilos on the five value controls every time the handle is
            // created, design mode included.
            ewTxtPortes._AplicarEstilos = false;
            ewTotalBaseDoc._AplicarEstilos = false;
            ctDtoPP._AplicarEstilos = false;
            ewRetenDocPie._AplicarEstilos = false;
            ctRecFinan._AplicarEstilos = false;
        }

        public override void _Refresh()
        {
            if (this._Documento == null) return;

            // PortesOperativo, TotalOperativo, DtoOperativo and FinancieroOperativo return true
            // for any type, so these four controls are refreshed whenever a document is set.
            if (PortesOperativo(_TipoDocumento)) ewTxtPortes._Refresh();

            if (TotalOperativo(_TipoDocumento)) ewTotalBaseDoc._Refresh();

            if (DtoOperativo(_TipoDocumento)) ctDtoPP._Refresh();

            // The retention row follows ewRetenDocPie._EsVisible on each refresh;
            // VisibleRetencion(true) is skipped when the control is already visible.
            if (RetencionOperativo())
            {
                if (!this.ewRetenDocPie.Visible) VisibleRetencion(true);
                ewRetenDocPie._Refresh();
            }
            else
            {
                VisibleRetencion(false);
            }
            if (FinancieroOperativo(_TipoDocumento)) ctRecFinan._Refresh();
        }

        public override void _Binding()
        {
            if (this._Documento == null) return;

            if (PortesOperativo(_TipoDocumento)) ewTxtPortes._Documento = _Documento;

            if (TotalOperativo(_TipoDocumento)) ewTotalBaseDoc._Documento = _Documento;

            if (DtoOperativo(_TipoDocumento)) ctDtoPP._Documento = _Documento;

            // The retention control gets the document without any *Operativo check, unlike the
            // other four.
            ewRetenDocPie._Documento = _Documento;

            if (FinancieroOperativo(_TipoDocumento)) ctRecFinan._Documento = _Documento;
        }

        public override void _ConfiguracionVisualTipoDocumento()
        {
            // Hides retention first so its row starts at height 0; a later _Refresh shows it again
            // if _EsVisible is true.
            VisibleRetencion(false);
            ConfiguracionVisualTipoDocumento(_TipoDocumento);
        }

        private void ConfiguracionVisualTipoDocumento(eTipoDocumento toTipoDocumento)
        {
            // Only AlbaranVenta and FacturaVenta keep the financial row, and PropuestaCompra,
            // PedidoCompra and DepositoCompra also lose the portes row; this method only hides
            // rows.
            switch (toTipoDocumento)
            {
                case eTipoDocumento.AlbaranVenta:
                case eTipoDocumento.FacturaVenta:
                    break;
                default:
                    OcultarFinanciero();
                    break;
            }
            
            if (toTipoDocumento == eTipoDocumento.PropuestaCompra || toTipoDocumento == eTipoDocumento.PedidoCompra || toTipoDocumento == eTipoDocumento.DepositoCompra)
            {
                OcultarPortes();
            }
        }

        /// <summary>
        /// Each Ocultar method hides one row's label and value control and sets that row to 0
        /// through HeightRowStyle: row 0 portes, 1 total, 2 discount, 4 financial.
        /// </summary>
        private void OcultarPortes()
        {
            this.ewTxtPortes.Visible = false;
            this.ewlabelPortes.Visible = false;
            HeightRowStyle(0, 0);
        }

        private void OcultarTotal()
        {
            this.ewTotalBaseDoc.Visible = false;
            this.ewlabelTotal.Visible = false;
            HeightRowStyle(1, 0);
        }

        private void OcultarDto()
        {
            this.ctDtoPP.Visible = false;
            this.ewlabelDtoPP.Visible = false;
            HeightRowStyle(2, 0);
        }

        private void VisibleRetencion(Boolean tlMostrar = false)
        {
            this.ewlabelRetencion.Visible = tlMostrar;
            this.ewRetenDocPie.Visible = tlMostrar;
            if (!tlMostrar)
            {
                HeightRowStyle(3, 0);
            }
            else
            {
                // Computed before HeightRowStyle adds this row to the count, hence the +1: with 3
                // rows visible, 100 / 4 = 25, and the other visible rows are then reset to 25 as
                // well.
                int lnPorcentaje = 100 / (_nRowsVisibles + 1);
                HeightRowStyle(3, lnPorcentaje);
            }
        }

        private void OcultarFinanciero()
        {
            this.ctRecFinan.Visible = false;
            this.ewlabelFinanciero.Visible = false;
            HeightRowStyle(4, 0);
        }

        /// <summary>
        /// Sets one row's percent height. When the row really switches between hidden and shown, it
        /// updates the visible-row count and gives every other visible row an equal share. A height
        /// of 0 means the row is hidden.
        /// </summary>
        private void HeightRowStyle(int tnRow, int tnHeight)
        {
            // Only a switch between 0 and non-zero gets through; giving a visible row another
            // non-zero height, or hiding a row that is already hidden, leaves everything
            // untouched.
            if (ewtablelayoutpanelInformacion.RowStyles[tnRow].Height != tnHeight && (ewtablelayoutpanelInformacion.RowStyles[tnRow].Height == 0 || tnHeight == 0))
            {
                ewtablelayoutpanelInformacion.RowStyles[tnRow].Height = tnHeight;

                // Keeps the visible-row count in step with each change: hiding a row subtracts one
                // and showing a row adds one. Only rows that switch between hidden and shown
                // reach this point, so asking twice for the same change does not count
                // twice.
                _nRowsVisibles = tnHeight == 0 ? _nRowsVisibles - 1 : _nRowsVisibles + 1; //Porque se esconde o se hace visible

                int lnRowAc = ewtablelayoutpanelInformacion.RowStyles.Count;
                // Integer division: 5 visible rows get 20 each, 3 get 33 each, so the shares can
                // add up to slightly under 100.
                int lnPorcentaje = 100 / _nRowsVisibles;  //Porque han aumentado o disminuidos 

                for (int i = 0; i < lnRowAc; i++)
                {
                    // Skips the row just set and every row at height 0, so hidden rows stay
                    // hidden.
                    if (tnRow != i && ewtablelayoutpanelInformacion.RowStyles[i].Height != 0)
                    {
                        ewtablelayoutpanelInformacion.RowStyles[i].Height = lnPorcentaje;
                    }
                }
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the one-column table with five percent rows in the order portes, total, discount,
        /// retention, financial; these are the row indices HeightRowStyle is called with. The
        /// starting heights 18.5, 18.5, 21, 21 and 21 add up to 100 and last until the first switch
        /// replaces them with even shares.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtablelayoutpanelInformacion = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelFinanciero = new brinoria.objetos.ewpanel();
            this.ctRecFinan = new brinoria.docsven.UserControls.ctRecFinan();
            this.ewlabelFinanciero = new brinoria.objetos.ewlabel();
            this.ewpanelFinancieroTitulo = new brinoria.objetos.ewpanel();
            this.ewpanelRetencion = new brinoria.objetos.ewpanel();
            this.ewRetenDocPie = new brinoria.objetos.ewRetenDocPie();
            this.ewlabelRetencion = new brinoria.objetos.ewlabel();
            this.ewpanelRetencionTitulo = new brinoria.objetos.ewpanel();
            this.ewpanelDtoPP = new brinoria.objetos.ewpanel();
            this.ctDtoPP = new brinoria.objetos.ctDtoPP();
            this.ewlabelDtoPP = new brinoria.objetos.ewlabel();
            this.ewpanelDtoPPTitulo = new brinoria.objetos.ewpanel();
            this.ewpanelTotal = new brinoria.objetos.ewpanel();
            this.ewTotalBaseDoc = new brinoria.objetos.ewTotalBaseDoc();
            this.ewlabelTotal = new brinoria.objetos.ewlabel();
            this.ewpanelTotalTitulo = new brinoria.objetos.ewpanel();
            this.ewpanelPortes = new brinoria.objetos.ewpanel();
            this.ewTxtPortes = new brinoria.objetos.ewTxtPortes();
            this.ewlabelPortes = new brinoria.objetos.ewlabel();
            this.ewpanelPortesTitulo = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelInformacion.SuspendLayout();
            this.ewpanelFinanciero.SuspendLayout();
            this.ewpanelRetencion.SuspendLayout();
            this.ewpanelDtoPP.SuspendLayout();
            this.ewpanelTotal.SuspendLayout();
            this.ewpanelPortes.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanelInformacion
            // 
            this.ewtablelayoutpanelInformacion.ColumnCount = 1;
            this.ewtablelayoutpanelInformacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
            100F));
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelFinanciero, 0, 4);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelRetencion, 0, 3);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelDtoPP, 0, 2);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelTotal, 0, 1);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelPortes, 0, 0);
            this.ewtablelayoutpanelInformacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelInformacion.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelInformacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelInformacion.Name = "ewtablelayoutpanelInformacion";
            this.ewtablelayoutpanelInformacion.RowCount = 5;
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.5F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.5F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21F));
            this.ewtablelayoutpanelInformacion.Size = new System.Drawing.Size(334, 121);
            this.ewtablelayoutpanelInformacion.TabIndex = 1;
            // 
            // ewpanelFinanciero
            // 
            this.ewpanelFinanciero.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ewpanelFinanciero.Controls.Add(this.ctRecFinan);
            this.ewpanelFinanciero.Controls.Add(this.ewlabelFinanciero);
            this.ewpanelFinanciero.Controls.Add(this.ewpanelFinancieroTitulo);
            this.ewpanelFinanciero.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFinanciero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFinanciero.Location = new System.Drawing.Point(0, 94);
            this.ewpanelFinanciero.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFinanciero.Name = "ewpanelFinanciero";
            this.ewpanelFinanciero.Size = new System.Drawing.Size(334, 27);
            this.ewpanelFinanciero.TabIndex = 4;
            // 
            // ctRecFinan
            // 
            this.ctRecFinan._Documento = null;
            this.ctRecFinan._Font = new System.Drawing.Font("Arial", 9.5F);
            this.ctRecFinan._ReadOnly = false;
            this.ctRecFinan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ctRecFinan.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctRecFinan.Location = new System.Drawing.Point(132, 0);
            this.ctRecFinan.Margin = new System.Windows.Forms.Padding(4);
            this.ctRecFinan.Name = "ctRecFinan";
            this.ctRecFinan.Size = new System.Drawing.Size(160, 25);
            this.ctRecFinan.TabIndex = 5;
            // 
            // ewlabelFinanciero
            // 
            this.ewlabelFinanciero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelFinanciero._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabelFinanciero.AutoSize = true;
            this.ewlabelFinanciero.BackColor = System.Drawing.Color.White;
            this.ewlabelFinanciero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFinanciero.Location = new System.Drawing.Point(12, 1);
            this.ewlabelFinanciero.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelFinanciero.Name = "ewlabelFinanciero";
            this.ewlabelFinanciero.Size = new System.Drawing.Size(70, 17);
            this.ewlabelFinanciero.TabIndex = 4;
            this.ewlabelFinanciero.Text = "Financiero:";
            // 
            // ewpanelFinancieroTitulo
            // 
            this.ewpanelFinancieroTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanelFinancieroTitulo.BackColor = System.Drawing.Color.White;
            this.ewpanelFinancieroTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFinancieroTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelFinancieroTitulo.Name = "ewpanelFinancieroTitulo";
            this.ewpanelFinancieroTitulo.Size = new System.Drawing.Size(98, 27);
            this.ewpanelFinancieroTitulo.TabIndex = 10;
            // 
            // ewpanelRetencion
            // 
            this.ewpanelRetencion.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ewpanelRetencion.Controls.Add(this.ewRetenDocPie);
            this.ewpanelRetencion.Controls.Add(this.ewlabelRetencion);
            this.ewpanelRetencion.Controls.Add(this.ewpanelRetencionTitulo);
            this.ewpanelRetencion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelRetencion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRetencion.Location = new System.Drawing.Point(0, 69);
            this.ewpanelRetencion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRetencion.Name = "ewpanelRetencion";
            this.ewpanelRetencion.Size = new System.Drawing.Size(334, 25);
            this.ewpanelRetencion.TabIndex = 3;
            // 
            // ewRetenDocPie
            // 
            this.ewRetenDocPie._Documento = null;
            this.ewRetenDocPie._Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRetenDocPie._ReadOnly = false;
            this.ewRetenDocPie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ewRetenDocPie.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewRetenDocPie.Location = new System.Drawing.Point(132, 0);
            this.ewRetenDocPie.Name = "ewRetenDocPie";
            this.ewRetenDocPie.Size = new System.Drawing.Size(160, 25);
            this.ewRetenDocPie.TabIndex = 4;
            // 
            // ewlabelRetencion
            // 
            this.ewlabelRetencion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelRetencion._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabelRetencion.AutoSize = true;
            this.ewlabelRetencion.BackColor = System.Drawing.Color.White;
            this.ewlabelRetencion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelRetencion.Location = new System.Drawing.Point(12, 2);
            this.ewlabelRetencion.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelRetencion.Name = "ewlabelRetencion";
            this.ewlabelRetencion.Size = new System.Drawing.Size(64, 17);
            this.ewlabelRetencion.TabIndex = 3;
            this.ewlabelRetencion.Text = "Ret.Fiscal:";
            // 
            // ewpanelRetencionTitulo
            // 
            this.ewpanelRetencionTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanelRetencionTitulo.BackColor = System.Drawing.Color.White;
            this.ewpanelRetencionTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRetencionTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelRetencionTitulo.Name = "ewpanelRetencionTitulo";
            this.ewpanelRetencionTitulo.Size = new System.Drawing.Size(98, 25);
            this.ewpanelRetencionTitulo.TabIndex = 9;
            // 
            // ewpanelDtoPP
            // 
            this.ewpanelDtoPP.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ewpanelDtoPP.Controls.Add(this.ctDtoPP);
            this.ewpanelDtoPP.Controls.Add(this.ewlabelDtoPP);
            this.ewpanelDtoPP.Controls.Add(this.ewpanelDtoPPTitulo);
            this.ewpanelDtoPP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDtoPP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDtoPP.Location = new System.Drawing.Point(0, 44);
            this.ewpanelDtoPP.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDtoPP.Name = "ewpanelDtoPP";
            this.ewpanelDtoPP.Size = new System.Drawing.Size(334, 25);
            this.ewpanelDtoPP.TabIndex = 2;
            // 
            // ctDtoPP
            // 
            this.ctDtoPP._Documento = null;
            this.ctDtoPP._Font = new System.Drawing.Font("Arial", 9.5F);
            this.ctDtoPP._ReadOnly = false;
            this.ctDtoPP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ctDtoPP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctDtoPP.Location = new System.Drawing.Point(132, 0);
            this.ctDtoPP.Name = "ctDtoPP";
            this.ctDtoPP.Size = new System.Drawing.Size(160, 25);
            this.ctDtoPP.TabIndex = 4;
            // 
            // ewlabelDtoPP
            // 
            this.ewlabelDtoPP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelDtoPP._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabelDtoPP.AutoSize = true;
            this.ewlabelDtoPP.BackColor = System.Drawing.Color.White;
            this.ewlabelDtoPP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDtoPP.Location = new System.Drawing.Point(12, 2);
            this.ewlabelDtoPP.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelDtoPP.Name = "ewlabelDtoPP";
            this.ewlabelDtoPP.Size = new System.Drawing.Size(74, 17);
            this.ewlabelDtoPP.TabIndex = 3;
            this.ewlabelDtoPP.Text = "% Dto. P.P.:";
            // 
            // ewpanelDtoPPTitulo
            // 
            this.ewpanelDtoPPTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanelDtoPPTitulo.BackColor = System.Drawing.Color.White;
            this.ewpanelDtoPPTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDtoPPTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelDtoPPTitulo.Name = "ewpanelDtoPPTitulo";
            this.ewpanelDtoPPTitulo.Size = new System.Drawing.Size(98, 25);
            this.ewpanelDtoPPTitulo.TabIndex = 8;
            // 
            // ewpanelTotal
            // 
            this.ewpanelTotal.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ewpanelTotal.Controls.Add(this.ewTotalBaseDoc);
            this.ewpanelTotal.Controls.Add(this.ewlabelTotal);
            this.ewpanelTotal.Controls.Add(this.ewpanelTotalTitulo);
            this.ewpanelTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTotal.Location = new System.Drawing.Point(0, 22);
            this.ewpanelTotal.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTotal.Name = "ewpanelTotal";
            this.ewpanelTotal.Size = new System.Drawing.Size(334, 22);
            this.ewpanelTotal.TabIndex = 1;
            // 
            // ewTotalBaseDoc
            // 
            this.ewTotalBaseDoc._Documento = null;
            this.ewTotalBaseDoc._Font = null;
            this.ewTotalBaseDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ewTotalBaseDoc.Location = new System.Drawing.Point(149, -3);
            this.ewTotalBaseDoc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewTotalBaseDoc.Name = "ewTotalBaseDoc";
            this.ewTotalBaseDoc.Size = new System.Drawing.Size(142, 22);
            this.ewTotalBaseDoc.TabIndex = 6;
            // 
            // ewlabelTotal
            // 
            this.ewlabelTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelTotal._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabelTotal.AutoSize = true;
            this.ewlabelTotal.BackColor = System.Drawing.Color.White;
            this.ewlabelTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTotal.Location = new System.Drawing.Point(12, 1);
            this.ewlabelTotal.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelTotal.Name = "ewlabelTotal";
            this.ewlabelTotal.Size = new System.Drawing.Size(39, 17);
            this.ewlabelTotal.TabIndex = 5;
            this.ewlabelTotal.Text = "Total:";
            this.ewlabelTotal.TextAlign = ContentAlignment.BottomLeft;
            // 
            // ewpanelTotalTitulo
            // 
            this.ewpanelTotalTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanelTotalTitulo.BackColor = System.Drawing.Color.White;
            this.ewpanelTotalTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTotalTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTotalTitulo.Name = "ewpanelTotalTitulo";
            this.ewpanelTotalTitulo.Size = new System.Drawing.Size(98, 22);
            this.ewpanelTotalTitulo.TabIndex = 7;
            // 
            // ewpanelPortes
            // 
            this.ewpanelPortes.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ewpanelPortes.Controls.Add(this.ewTxtPortes);
            this.ewpanelPortes.Controls.Add(this.ewlabelPortes);
            this.ewpanelPortes.Controls.Add(this.ewpanelPortesTitulo);
            this.ewpanelPortes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelPortes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPortes.Location = new System.Drawing.Point(0, 0);
            this.ewpanelPortes.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelPortes.Name = "ewpanelPortes";
            this.ewpanelPortes.Size = new System.Drawing.Size(334, 22);
            this.ewpanelPortes.TabIndex = 0;
            // 
            // ewTxtPortes
            // 
            this.ewTxtPortes._Documento = null;
            this.ewTxtPortes._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtPortes._Portes = null;
            this.ewTxtPortes._ReadOnly = false;
            this.ewTxtPortes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ewTxtPortes.Location = new System.Drawing.Point(154, 0);
            this.ewTxtPortes.Margin = new System.Windows.Forms.Padding(4, 4, 4, 5);
            this.ewTxtPortes.Name = "ewTxtPortes";
            this.ewTxtPortes.Size = new System.Drawing.Size(173, 25);
            this.ewTxtPortes.TabIndex = 5;
            // 
            // ewlabelPortes
            // 
            this.ewlabelPortes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelPortes._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabelPortes.AutoSize = true;
            this.ewlabelPortes.BackColor = System.Drawing.Color.White;
            this.ewlabelPortes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPortes.Location = new System.Drawing.Point(12, 1);
            this.ewlabelPortes.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelPortes.Name = "ewlabelPortes";
            this.ewlabelPortes.Size = new System.Drawing.Size(48, 17);
            this.ewlabelPortes.TabIndex = 2;
            this.ewlabelPortes.Text = "Portes:";
            this.ewlabelPortes.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ewpanelPortesTitulo
            // 
            this.ewpanelPortesTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanelPortesTitulo.BackColor = System.Drawing.Color.White;
            this.ewpanelPortesTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPortesTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelPortesTitulo.Name = "ewpanelPortesTitulo";
            this.ewpanelPortesTitulo.Size = new System.Drawing.Size(98, 22);
            this.ewpanelPortesTitulo.TabIndex = 4;
            // 
            // InfDocsPaginaPie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanelInformacion);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InfDocsPaginaPie";
            this.Size = new System.Drawing.Size(334, 121);
            this.ewtablelayoutpanelInformacion.ResumeLayout(false);
            this.ewpanelFinanciero.ResumeLayout(false);
            this.ewpanelFinanciero.PerformLayout();
            this.ewpanelRetencion.ResumeLayout(false);
            this.ewpanelRetencion.PerformLayout();
            this.ewpanelDtoPP.ResumeLayout(false);
            this.ewpanelDtoPP.PerformLayout();
            this.ewpanelTotal.ResumeLayout(false);
            this.ewpanelTotal.PerformLayout();
            this.ewpanelPortes.ResumeLayout(false);
            this.ewpanelPortes.PerformLayout();
            this.ResumeLayout(false);

        }
        #region Declaraciones

        private System.ComponentModel.IContainer components;

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelInformacion;
        private brinoria.objetos.ewpanel ewpanelPortes;
        private brinoria.objetos.ewlabel ewlabelPortes;
        private brinoria.objetos.ewpanel ewpanelTotal;
        private brinoria.objetos.ewlabel ewlabelDtoPP;
        private brinoria.objetos.ewpanel ewpanelDtoPP;
        private brinoria.objetos.ewpanel ewpanelRetencion;
        private brinoria.objetos.ewlabel ewlabelRetencion;
        private brinoria.objetos.ewlabel ewlabelTotal;
        private brinoria.objetos.ewpanel ewpanelFinanciero;
        private brinoria.objetos.ewlabel ewlabelFinanciero;
        private ctDtoPP ctDtoPP;
        private ewTotalBaseDoc ewTotalBaseDoc;
        private ctRecFinan ctRecFinan;
        private brinoria.objetos.ewRetenDocPie ewRetenDocPie;
        private brinoria.objetos.ewpanel ewpanelTotalTitulo;
        private brinoria.objetos.ewpanel ewpanelPortesTitulo;
        private brinoria.objetos.ewpanel ewpanelFinancieroTitulo;
        private brinoria.objetos.ewpanel ewpanelRetencionTitulo;
        private brinoria.objetos.ewpanel ewpanelDtoPPTitulo;
        private ewTxtPortes ewTxtPortes;

        #endregion
    }
}
