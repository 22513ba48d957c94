// Written from its callers (the mass printing and purchase order reports): no file of the first
// commit held this control.
using System;
using System.ComponentModel;
using brinoria.docsven;
using brinoria.db;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to document number filter whose ends look the number up in the header table of the
    /// document type the report picks (_TipoDocumento), the tables the mass printing reports read:
    /// invoices by their FACTURA number in the delivery note headers, tickets among the delivery
    /// notes (GESTION.C_ALBVEN keeps their date and customer). Only the current company's documents
    /// are offered.
    /// </summary>
    public class txtNumeroDocDesdeHasta : txtFiltroBase
    {
        private IContainer components;
        private eTipoDocumento _eTipoDocumento = eTipoDocumento.AlbaranVenta;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public eTipoDocumento _TipoDocumento
        {
            get { return _eTipoDocumento; }
            set
            {
                _eTipoDocumento = value;
                ConfigurarNumero(_oFiltroDesde);
                ConfigurarNumero(_oFiltroHasta);
            }
        }

        public txtNumeroDocDesdeHasta() : base()
        {
            _Init();
        }

        public txtNumeroDocDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new ewtxtcodlabel();
            _oFiltroHasta = new ewtxtcodlabel();
            ConfigurarNumero(_oFiltroDesde);
            ConfigurarNumero(_oFiltroHasta);
        }

        private void ConfigurarNumero(ewtxtcodlabel toNumero)
        {
            if (toNumero == null)
                return;

            string lcDatabase = "GESTION";
            string lcTabla;
            string lcClave = "NUMERO";
            bool llCompra = false;
            switch (_eTipoDocumento)
            {
                case eTipoDocumento.PresupuestoVenta: lcTabla = "C_PRESUV"; break;
                case eTipoDocumento.PedidoVenta: lcTabla = "C_PEDIVE"; break;
                case eTipoDocumento.DepositoVenta: lcTabla = "C_ALBDEP"; break;
                case eTipoDocumento.FacturaVenta: lcTabla = "C_ALBVEN"; lcClave = "FACTURA"; break;
                case eTipoDocumento.Ticket: lcTabla = "C_ALBVEN"; break;
                case eTipoDocumento.PropuestaCompra: lcTabla = "C_PRECOM"; llCompra = true; break;
                case eTipoDocumento.PedidoCompra: lcTabla = "C_PEDICO"; llCompra = true; break;
                case eTipoDocumento.DepositoCompra: lcTabla = "C_DEPCOM"; llCompra = true; break;
                case eTipoDocumento.AlbaranCompra: lcTabla = "C_ALBCOM"; llCompra = true; break;
                case eTipoDocumento.FacturaCompra: lcTabla = "C_ALBCOM"; lcClave = "FACTURA"; llCompra = true; break;
                default: lcTabla = "C_ALBVEN"; break;
            }
            string lcTercero = llCompra ? "PROVEEDOR" : "CLIENTE";

            toNumero._Valor_Vacio = true;
            toNumero._Relleno = ' ';
            toNumero._Len = 10;
            toNumero._Expandir = false;
            toNumero._Clave = lcClave;
            toNumero._Database = lcDatabase;
            toNumero._Tabla = lcTabla;
            toNumero._Nombre = lcTercero;
            toNumero._Concepto = lcTercero;
            toNumero._Mensaje_No_Existe = "El número de documento no existe";
            toNumero._Browser_Clave = lcClave;
            toNumero._Browser_Database = lcDatabase;
            toNumero._Browser_Tabla = lcTabla;
            toNumero._Browser_Campo_Predet = lcClave;
            toNumero._Browser_Campos = lcClave + ",FECHA," + lcTercero;
            toNumero._Browser_Titulos_Campos = "Número,Fecha," + (llCompra ? "Proveedor" : "Cliente");
            toNumero._Browser_Titulo = "Listado de documentos";
            toNumero._Browser_Distinct = " DISTINCT ";
            toNumero._Browser_Condicion = "EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa", "")));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            _TituloFiltro = "Número";
            _VariableFiltro = "Numero";
            this.Name = "txtNumeroDocDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
