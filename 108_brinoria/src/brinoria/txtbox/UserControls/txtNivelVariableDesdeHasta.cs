// Written from its callers: no file of the first commit held this control.
using System;
using System.ComponentModel;
using System.Data;
using brinoria.db;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to filter on the account level just above the accounts: the first (account digits - 1)
    /// digits of the accounts, the level the sums and balances report groups by. Each end lists the
    /// level's codes in _Browser_Datatable_Personalizado, and its _Len is the level's digits, which
    /// the balance reports read.
    /// </summary>
    public class txtNivelVariableDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtNivelVariableDesdeHasta() : base()
        {
            _Init();
        }

        public txtNivelVariableDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            int lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos)) - 1;
            DataTable ldtNiveles = Niveles(lnDigitos);
            _oFiltroDesde = NuevoNivel(lnDigitos, ldtNiveles);
            _oFiltroHasta = NuevoNivel(lnDigitos, ldtNiveles.Copy());
        }

        private static ewtxtcodlabel NuevoNivel(int tnDigitos, DataTable tdtNiveles)
        {
            ewtxtcodlabel loNivel = new ewtxtcodlabel();
            loNivel._Valor_Vacio = true;
            loNivel._Relleno = ' ';
            loNivel._Clave = "codigo";
            loNivel._Len = tnDigitos;
            loNivel._Expandir = false;
            loNivel._Database = "GESTION";
            loNivel._Tabla = "CUENTAS";
            loNivel._Nombre = "nombre";
            loNivel._Mostrar_Mante = false;
            loNivel._Mensaje_No_Existe = "El código de nivel no existe";
            loNivel._Browser_Clave = "codigo";
            loNivel._Browser_Database = "GESTION";
            loNivel._Browser_Campo_Predet = "codigo";
            loNivel._Browser_Campos = "codigo,nombre";
            loNivel._Browser_Tabla = "CUENTAS";
            loNivel._Browser_Titulos_Campos = "Código,Nombre";
            loNivel._Browser_Titulo = "Listado de niveles";
            loNivel._Browser_Datatable_Personalizado = tdtNiveles;
            return loNivel;
        }

        /// <summary>
        /// The level's codes, each with the name of the account of that code when there is one.
        /// </summary>
        private static DataTable Niveles(int tnDigitos)
        {
            DataTable ldtNiveles = new DataTable();
            if (tnDigitos > 0 && EW_GLOBAL._EsEjecutable)
            {
                DB.SQLExec(string.Format("SELECT n.codigo, COALESCE(MAX(c.nombre), '') AS nombre FROM (SELECT DISTINCT LEFT(codigo, {0}) AS codigo FROM {1}) n " +
                                         " LEFT JOIN {1} c ON c.codigo = n.codigo GROUP BY n.codigo ORDER BY n.codigo",
                                         tnDigitos, DB.SQLDatabase("GESTION", "CUENTAS")), ref ldtNiveles);
            }
            if (!ldtNiveles.Columns.Contains("codigo"))
            {
                ldtNiveles.Columns.Add("codigo", typeof(string));
                ldtNiveles.Columns.Add("nombre", typeof(string));
            }
            return ldtNiveles;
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
            _TituloFiltro = "Nivel";
            _VariableFiltro = "NivelVariable";
            this.Name = "txtNivelVariableDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
