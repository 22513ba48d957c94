/*
 * Range filter for company groups, with two txtGrupoEmpresa lookups as the from and to ends,
 * titled "Grupo de Empresas" and published as GrupoEmpresas. Only the parameterless constructor
 * calls _Init in its own body.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.txtbox.UserControls
{
    public class txtGrupoEmpresaDesdeHasta : txtFiltroBase
    {

        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components;

        public txtGrupoEmpresaDesdeHasta() : base()
        {
            _Init();
        }
        public txtGrupoEmpresaDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {

        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            // Called after InitializeComponent, so the title and variable are already set.
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            // Each end is its own txtGrupoEmpresa. Outside design mode, each one loads its own
            // list of the groups that share the current group's principal group.
            this._oFiltroDesde = new txtGrupoEmpresa();
            this._oFiltroHasta = new txtGrupoEmpresa();
        }

        /// <summary>
        ///     Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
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


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this._TituloFiltro = "Grupo de Empresas";
            this._VariableFiltro = "GrupoEmpresas";
        }
        #endregion

    }
}
