// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to range filter on the references of the fixed-asset items (AMORTIZA.PARTINVE), which
    /// its callers filter (PI_SECUN and PARTINVE.REFERENCIA).
    /// </summary>
    public class txtReferenciaDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtReferenciaDesdeHasta() : base()
        {
            _Init();
        }

        public txtReferenciaDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            _oFiltroDesde = NuevaReferencia();
            _oFiltroHasta = NuevaReferencia();
        }

        /// <summary>
        /// An end of the range: a reference of AMORTIZA.PARTINVE, 10 characters padded with '0' as
        /// Partidas stores it.
        /// </summary>
        private static ewtxtcodlabel NuevaReferencia()
        {
            ewtxtcodlabel loReferencia = new ewtxtcodlabel();
            loReferencia._Valor_Vacio = true;
            loReferencia._Relleno = '0';
            loReferencia._Clave = "REFERENCIA";
            loReferencia._Len = 10;
            loReferencia._Expandir = false;
            loReferencia._Database = "AMORTIZA";
            loReferencia._Tabla = "PARTINVE";
            loReferencia._Nombre = "CONCEPTO";
            loReferencia._Concepto = "CONCEPTO";
            loReferencia._Mostrar_Mante = false;
            loReferencia._Mensaje_No_Existe = "La referencia no existe";
            loReferencia._Browser_Clave = "REFERENCIA";
            loReferencia._Browser_Database = "AMORTIZA";
            loReferencia._Browser_Campo_Predet = "REFERENCIA";
            loReferencia._Browser_Campos = "REFERENCIA,CUENTA,Cast(CONCEPTO as char(100)) AS CONCEPTO";
            loReferencia._Browser_Tabla = "PARTINVE";
            loReferencia._Browser_Titulos_Campos = "Referencia,Cuenta,Observaciones";
            loReferencia._Browser_Titulo = "Listado de partidas de inventario";
            return loReferencia;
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
            _TituloFiltro = "Referencia";
            _VariableFiltro = "Referencia";
            this.Name = "txtReferenciaDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
