/*
 * Range filter whose from and to fields are txtParteCosteFab boxes. It stops both from creating a
 * maintenance record for an unknown code and styles the list button and the check box. Its value
 * is published under the variable ParteCoste.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtParteCosteFabDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtParteCosteFabDesdeHasta()
        {
            _Init();
        }

        public txtParteCosteFabDesdeHasta(bool editando = false) : base(editando)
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
            _oFiltroDesde = new txtParteCosteFab();
            _oFiltroHasta = new txtParteCosteFab();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads both filter fields, so they must already exist when _Init calls this.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            _oFiltroDesde._CrearManteSiCodigoNoExiste = false;
            _oFiltroHasta._CrearManteSiCodigoNoExiste = false;
            btBrowserLista._PropiedadesDeEstilos._AplicarEstilos = false;
            btBrowserLista._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btBrowserLista._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btBrowserLista.BackColor = Color.FromArgb(240, 240, 240);
            btBrowserLista.FlatAppearance.BorderSize = 0;
            ewRecuadro1.Text = "ParteCosteFab";
            ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewchkboxTodos.ForeColor = SystemColors.ControlText;
            _DescripcionFiltroReport = "ParteCosteFab";
            _TituloFiltro = "ParteCosteFab";
            _VariableFiltro = "ParteCoste";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "txtParteCosteFabDesdeHasta";
            this.ResumeLayout(false);
        }
    }
}
