/*
 * A WinForms user control that shows the cadastral reference grid for an invoice being posted,
 * with a read-only invoice total above it. Setting the entry, invoice or document passes that
 * object to the grid and refreshes the total from the grid's document amount. Setting the
 * reference data hands its reference list to the grid. _Valid delegates to the grid and, on
 * success, copies the grid's references back into the reference data object; on failure it takes
 * the grid's error message.
 */
using brinoria.@global;
using brinoria.interficies;
using brinoria.docsven;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using objetos;

    public class DatosFacturaContabilizacionReferCat : UserControl
    {
        private bool _lReadOnly;
        private string _cMensaje_Error = string.Empty;

        private IAsientos _oAsientoBind;
        private IDatosReferenciasCatastrales _oDatosReferenciaCatastral;
        private obveVanFRA _oFactura;
        private object _oDocumento;

        public string _Mensaje_Error
        {
            get { return _cMensaje_Error; }
            set { _cMensaje_Error = value; }
        }

        public virtual bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                // Changing the flag immediately enables or disables both the total box and the
                // grid, with no separate refresh needed.
                this.EstadoControles();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _AsientoBind
        {
            get { return _oAsientoBind; }
            set
            {
                _oAsientoBind = value;
                // A null value is stored but not forwarded, so the grid keeps its previous entry
                // and the total is not recalculated.
                if (_oAsientoBind != null)
                {
                    mtgReferenciasCatastrales._AsientoBind = _oAsientoBind;
                    AsignarImporte();
                }
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDatosReferenciasCatastrales _DatosReferenciaCatastral
        {
            get { return _oDatosReferenciaCatastral; }
            set
            {
                _oDatosReferenciaCatastral = value;
                // Binding skips null, so assigning null leaves the grid's previous reference list
                // in place.
                this.Binding();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public obveVanFRA _Factura
        {
            get { return _oFactura; }
            set
            {
                _oFactura = value;
                if (_oFactura != null)
                {
                    mtgReferenciasCatastrales._Factura = _oFactura;
                    AsignarImporte();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                if (_oDocumento != null)
                {
                    mtgReferenciasCatastrales._Documento = _oDocumento;
                    AsignarImporte();
                }
            }
        }


        public DatosFacturaContabilizacionReferCat()
        {
            this.InitializeComponent();
        }

        private void Binding()
        {
            if (_oDatosReferenciaCatastral != null)
            {
                mtgReferenciasCatastrales._DatosReferenciaCatastral = _oDatosReferenciaCatastral._Referencias;
            }
        }

        private void AsignarImporte()
        {
            // The total is the grid's _ImporteDocumento, formatted with the wc_total mask. It
            // reflects whatever the grid last received through _AsientoBind, _Factura or
            // _Documento.
            txtTotalFactura.Text = mtgReferenciasCatastrales._ImporteDocumento.ToString(new ewbase.ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total)._Mascara_Net);
        }

        private void EstadoControles()
        {
            this.txtTotalFactura.Enabled = !_ReadOnly;
            this.mtgReferenciasCatastrales.Enabled = !_ReadOnly;
        }

        /// <summary>
        /// tnOperacion defaults to -1 and is passed unchanged to the grid's own validation.
        /// </summary>
        public bool _Valid(int tnOperacion = -1)
        {
            // Cleared first so a message from an earlier failed call does not survive a successful
            // one.
            _cMensaje_Error = string.Empty;
            bool lRetorno = mtgReferenciasCatastrales._Valid(tnOperacion);
            if (lRetorno)
            {
                // The write-back runs only when the grid validates, and it needs
                // _DatosReferenciaCatastral to have been set, since it is dereferenced here.
                _DatosReferenciaCatastral._Referencias = mtgReferenciasCatastrales._DatosReferenciaCatastral;
                return lRetorno;
            }

            _cMensaje_Error = mtgReferenciasCatastrales._Mensaje_Error;
            return lRetorno;
        }

        public void _DescargarDatos()
        {
            // Needs _DatosReferenciaCatastral set. After it reloads, Binding pushes the refreshed
            // reference list into the grid.
            _oDatosReferenciaCatastral._DescargarDatos();
            this.Binding();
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
        /// Builds a one-column table with three rows: a 29-pixel title row, the total panel, and
        /// the grid panel filling the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtablelayoutpanelDetalleReferencias = new ewtablelayoutpanel();
            this.ewPanelTituloReferencia = new objetos.UserControls.ewPanelTitulo();
            this.ewpanelTotalFactura = new ewpanel();
            this.txtTotalFactura = new ewtextbox();
            this.ewlbTotalFactura = new ewlabel();
            this.ewpanelDetalleReferencias = new ewpanel();
            this.mtgReferenciasCatastrales = new MantegridReferenciasCatastrales();
            this.ewtablelayoutpanelDetalleReferencias.SuspendLayout();
            this.ewPanelTituloReferencia.SuspendLayout();
            this.ewpanelTotalFactura.SuspendLayout();
            this.ewpanelDetalleReferencias.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanelDetalleReferencias
            // 
            this.ewtablelayoutpanelDetalleReferencias.ColumnCount = 1;
            this.ewtablelayoutpanelDetalleReferencias.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanelDetalleReferencias.Controls.Add(this.ewPanelTituloReferencia, 0, 0);
            this.ewtablelayoutpanelDetalleReferencias.Controls.Add(this.ewpanelTotalFactura, 0, 1);
            this.ewtablelayoutpanelDetalleReferencias.Controls.Add(this.ewpanelDetalleReferencias, 0, 2);
            this.ewtablelayoutpanelDetalleReferencias.Dock = DockStyle.Fill;
            this.ewtablelayoutpanelDetalleReferencias.Font = new Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelDetalleReferencias.Location = new Point(0, 0);
            this.ewtablelayoutpanelDetalleReferencias.Margin = new Padding(0);
            this.ewtablelayoutpanelDetalleReferencias.Name = "ewtablelayoutpanelDetalleReferencias";
            this.ewtablelayoutpanelDetalleReferencias.RowCount = 3;
            this.ewtablelayoutpanelDetalleReferencias.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.ewtablelayoutpanelDetalleReferencias.RowStyles.Add(new RowStyle(SizeType.Absolute));
            this.ewtablelayoutpanelDetalleReferencias.RowStyles.Add(new RowStyle());
            this.ewtablelayoutpanelDetalleReferencias.Size = new Size(516, 275);
            this.ewtablelayoutpanelDetalleReferencias.TabIndex = 13;
            // 
            // ewPanelTituloReferencia
			this.ewPanelTituloReferencia._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloReferencia._Panel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.ewPanelTituloReferencia._Panel.Name = "_Panel";
			this.ewPanelTituloReferencia._Panel.Size = new System.Drawing.Size(411, 16);
			this.ewPanelTituloReferencia._Panel.TabIndex = 1;
			this.ewPanelTituloReferencia._Titulo = "Detalle de referencias catastrales de los inmuebles";
            this.ewPanelTituloReferencia.AllowDrop = true;
            this.ewPanelTituloReferencia.Anchor = ((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right);
            this.ewPanelTituloReferencia.BackColor = SystemColors.Control;
            this.ewPanelTituloReferencia.Font = new Font("Segoe UI", 8.25F);
            this.ewPanelTituloReferencia.Location = new Point(0, 0);
            this.ewPanelTituloReferencia.Margin = new Padding(0);
            this.ewPanelTituloReferencia.Name = "ewPanelTituloReferencia";
            this.ewPanelTituloReferencia.Size = new Size(516, 29);
            this.ewPanelTituloReferencia.TabIndex = 14;
            this.ewPanelTituloReferencia.TabStop = false;
            // 
            // ewpanelTotalFactura
            // 
            this.ewpanelTotalFactura.Controls.Add(this.txtTotalFactura);
            this.ewpanelTotalFactura.Controls.Add(this.ewlbTotalFactura);
            this.ewpanelTotalFactura.Dock = DockStyle.Fill;
            this.ewpanelTotalFactura.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelTotalFactura.Location = new Point(0, 29);
            this.ewpanelTotalFactura.Margin = new Padding(0);
            this.ewpanelTotalFactura.Name = "ewpanelTotalFactura";
            this.ewpanelTotalFactura.Size = new Size(516, 1);
            this.ewpanelTotalFactura.TabIndex = 13;
            // 
            // txtTotalFactura
            // 
            this.txtTotalFactura._CanChangeStyle = false;
            this.txtTotalFactura._DescripcionError = "";
            this.txtTotalFactura._DescripcionOpcional = null;
            this.txtTotalFactura._EditMode = false;
            this.txtTotalFactura._ErrorValidation = false;
            this.txtTotalFactura._EsOpcionalConfigUser = false;
            this.txtTotalFactura._NoMostrarTecladoTactil = false;
            this.txtTotalFactura._PasswordChar = '\0';
            this.txtTotalFactura._PermitirConfigUser = true;
            this.txtTotalFactura._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtTotalFactura._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTotalFactura._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTotalFactura._SoloNumeros = false;
            this.txtTotalFactura._Tactil_Teclat_Numeric = false;
            this.txtTotalFactura._Tooltip = "";
            this.txtTotalFactura._UsuarioPermiteConfigUser = false;
            this.txtTotalFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtTotalFactura.Location = new System.Drawing.Point(132, 5);
            this.txtTotalFactura.Name = "txtTotalFactura";
            this.txtTotalFactura.ReadOnly = true;
            this.txtTotalFactura.Size = new System.Drawing.Size(120, 25);
            this.txtTotalFactura.TabIndex = 33;
            this.txtTotalFactura.TabStop = false;
            this.txtTotalFactura.TextAlign = HorizontalAlignment.Right;
            // 
            // ewlbTotalFactura
            // 
            this.ewlbTotalFactura._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlbTotalFactura.AutoSize = true;
            this.ewlbTotalFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbTotalFactura.Location = new System.Drawing.Point(6, 9);
            this.ewlbTotalFactura.Name = "ewlbTotalFactura";
            this.ewlbTotalFactura.Size = new System.Drawing.Size(80, 17);
            this.ewlbTotalFactura.TabIndex = 32;
            this.ewlbTotalFactura.Text = "Total factura";
            // 
            // ewpanelDetalleReferencias
            // 
            this.ewpanelDetalleReferencias.Controls.Add(this.mtgReferenciasCatastrales);
            this.ewpanelDetalleReferencias.Dock = DockStyle.Fill;
            this.ewpanelDetalleReferencias.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelDetalleReferencias.Location = new Point(0, 29);
            this.ewpanelDetalleReferencias.Margin = new Padding(0);
            this.ewpanelDetalleReferencias.Name = "ewpanelDetalleReferencias";
            this.ewpanelDetalleReferencias.Size = new Size(516, 246);
            this.ewpanelDetalleReferencias.TabIndex = 15;
            // 
            // mtgReferenciasCatastrales
            // 
            this.mtgReferenciasCatastrales._Mensaje_Error = "";
            this.mtgReferenciasCatastrales.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.mtgReferenciasCatastrales.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mtgReferenciasCatastrales.Location = new Point(0, 0);
            this.mtgReferenciasCatastrales.Margin = new Padding(0);
            this.mtgReferenciasCatastrales.Name = "mtgReferenciasCatastrales";
            this.mtgReferenciasCatastrales.Size = new Size(516, 246);
            this.mtgReferenciasCatastrales.TabIndex = 12;
            // 
            // DatosFacturaContabilizacionReferCat
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanelDetalleReferencias);
            this.Font = new Font("Segoe UI", 8.25F);
            this.Margin = new Padding(0);
            this.Name = "DatosFacturaContabilizacionReferCat";
            this.Padding = new Padding(0, 0, 0, 1);
            this.Size = new Size(516, 276);
            this.ewtablelayoutpanelDetalleReferencias.ResumeLayout(false);
            this.ewPanelTituloReferencia.ResumeLayout(false);
            this.ewpanelTotalFactura.ResumeLayout(false);
            this.ewpanelTotalFactura.PerformLayout();
            this.ewpanelDetalleReferencias.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IContainer components;

        private ewtablelayoutpanel ewtablelayoutpanelDetalleReferencias;
        private ewpanel ewpanelTotalFactura;
        private ewtextbox txtTotalFactura;
        private ewlabel ewlbTotalFactura;
        private ewpanel ewpanelDetalleReferencias;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloReferencia;
        /// <summary>
        /// Public so callers can reach the grid directly. It receives the entry, invoice, document
        /// and reference list forwarded by this control's setters.
        /// </summary>
        public MantegridReferenciasCatastrales mtgReferenciasCatastrales;
    }
}
