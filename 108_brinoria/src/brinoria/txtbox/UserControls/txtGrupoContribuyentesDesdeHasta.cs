/*
 * Range filter for taxpayer groups. On top of txtFiltroBase it uses two txtGrupoContribuyentes
 * lookups as the from and to ends, titled "Grupo de Contribuyentes" and published as
 * GrupoContribuyente. The parameterless constructor runs _Init, while the bool constructor does
 * not in its own body.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtGrupoContribuyentesDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtGrupoContribuyentesDesdeHasta() : base()
        {
            _Init();
        }
        public txtGrupoContribuyentesDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {

        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            // Runs after InitializeComponent, so the title and variable are already set.
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            this._oFiltroDesde = new txtGrupoContribuyentes();
            this._oFiltroHasta = new txtGrupoContribuyentes();
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// This class's InitializeComponent never assigns components, so it stays null here and
        /// only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // NOTA: el Diseñador de Windows Forms necesita el siguiente procedimiento
        // Puede modificarse utilizando el Diseñador de Windows Forms.  
        // No lo modifique con el editor de código.
        private void InitializeComponent()
        {
            ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            this._TituloFiltro = "Grupo de Contribuyentes";
            this._VariableFiltro = "GrupoContribuyente";

            this.Name = "txtGrupoContribuyentesDesdeHasta";
            ewRecuadro1.ResumeLayout(false);
            ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
