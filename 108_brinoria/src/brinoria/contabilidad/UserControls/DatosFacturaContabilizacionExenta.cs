// Written from its caller (DatosFacturaContabilizacion, tab "Causa op. exenta"): the breakdown of
// an exempt operation by cause. It holds the invoice's exempt data (IDatosAdicionalesFacturaExenta)
// and shows its _SIIDesgloseExenciones in mtgDesgloseExenciones (handed at assignment and again
// when shown), which does the editing and the checks; the other members are handed to that grid.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.docsven;

namespace brinoria.contabilidad.UserControls
{
    public class DatosFacturaContabilizacionExenta : UserControl
    {
        private ewPanelTitulo ewPanelTitulo;
        public MantegridDesgloseExenciones mtgDesgloseExenciones;
        private bool _lReadOnly;
        private IDatosAdicionalesFacturaExenta _oDatosExenta;

        public DatosFacturaContabilizacionExenta()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDatosAdicionalesFacturaExenta _DatosExenta
        {
            get { return _oDatosExenta; }
            set
            {
                _oDatosExenta = value;
                mtgDesgloseExenciones._DatosExenta = _oDatosExenta?._SIIDesgloseExenciones;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // The caller may fill the data after assigning it (a new copy, then _Clonar, which
            // replaces its list): the grid takes the list the data holds when it is shown.
            if (Visible && _oDatosExenta != null && mtgDesgloseExenciones._DatosExenta != _oDatosExenta._SIIDesgloseExenciones)
                mtgDesgloseExenciones._DatosExenta = _oDatosExenta._SIIDesgloseExenciones;
            base.OnVisibleChanged(e);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable _CausasExenciones
        {
            get { return mtgDesgloseExenciones._CausasExenciones; }
            set { mtgDesgloseExenciones._CausasExenciones = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public eOperacionesAsientos _TipoOperacionAsientos
        {
            get { return mtgDesgloseExenciones._TipoOperacionAsientos; }
            set { mtgDesgloseExenciones._TipoOperacionAsientos = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object _Documento
        {
            get { return mtgDesgloseExenciones._Documento; }
            set { mtgDesgloseExenciones._Documento = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public obveVanFRA _Factura
        {
            get { return mtgDesgloseExenciones._Factura; }
            set { mtgDesgloseExenciones._Factura = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _AsientoBind
        {
            get { return mtgDesgloseExenciones._AsientoBind; }
            set { mtgDesgloseExenciones._AsientoBind = value; }
        }

        public string _Mensaje_Error
        {
            get { return mtgDesgloseExenciones._Mensaje_Error; }
            set { mtgDesgloseExenciones._Mensaje_Error = value; }
        }

        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                mtgDesgloseExenciones.mtgExenciones._ReadOnly = _lReadOnly;
            }
        }

        public bool _Valid(eOperacionesAsientos toOperAsiento, eTipoOperacionEmitidasSII toOperSII, Cliente.TipoCliente toTipoCli, bool tlIGIC, bool tlNSECDD)
        {
            return mtgDesgloseExenciones._Valid(toOperAsiento, toOperSII, toTipoCli, tlIGIC, tlNSECDD);
        }

        private void InitializeComponent()
        {
            this.ewPanelTitulo = new ewPanelTitulo();
            this.mtgDesgloseExenciones = new MantegridDesgloseExenciones();
            this.SuspendLayout();
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Titulo = "Causa de la operación exenta";
            this.ewPanelTitulo.Dock = DockStyle.Top;
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(507, 26);
            this.ewPanelTitulo.TabIndex = 0;
            this.ewPanelTitulo.TabStop = false;
            // 
            // mtgDesgloseExenciones
            // 
            this.mtgDesgloseExenciones.Dock = DockStyle.Fill;
            this.mtgDesgloseExenciones.Name = "mtgDesgloseExenciones";
            this.mtgDesgloseExenciones.TabIndex = 1;
            // 
            // DatosFacturaContabilizacionExenta
            // 
            this.Controls.Add(this.mtgDesgloseExenciones);
            this.Controls.Add(this.ewPanelTitulo);
            this.Name = "DatosFacturaContabilizacionExenta";
            this.Size = new System.Drawing.Size(507, 382);
            this.ResumeLayout(false);
        }
    }
}
