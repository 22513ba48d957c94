/*
 * Range filter whose from and to fields are both txtOperacionFab boxes. It stops both from
 * creating a maintenance record for an unknown code, and it styles the list button and the
 * select-all check box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtOperacionFabDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtOperacionFabDesdeHasta()
        {
            InitializeComponent();
        }

        public txtOperacionFabDesdeHasta(bool editando = false) : base(editando)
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
            _oFiltroDesde = new txtOperacionFab();
            _oFiltroHasta = new txtOperacionFab();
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
        /// Reads _oFiltroDesde and _oFiltroHasta, so both fields must already exist when this runs.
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
            ewRecuadro1.Text = "OperacionFab";
            ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewchkboxTodos.ForeColor = SystemColors.ControlText;
            _DescripcionFiltroReport = "OperacionFab";
            _TituloFiltro = "OperacionFab";
            _VariableFiltro = "OperacionFab";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "txtOperacionFabDesdeHasta";
            this.ResumeLayout(false);
        }
    }
}
