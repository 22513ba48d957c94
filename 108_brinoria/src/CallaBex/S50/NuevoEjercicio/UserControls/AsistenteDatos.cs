/*
 * Runs a two-step wizard for the new year's data transfer: a Datos tab hosting an
 * AsistenteDatosTipo and a Detalle tab hosting an AsistenteDatosDetalle. LoadIni creates both
 * child controls, registers one wizard page per tab, and shows whichever page the base wizard
 * reports as active. Page names double as tab names, so LoadPage finds the tab by that string and
 * refreshes the matching child. Moving on from Datos adds or removes the detail page depending on
 * whether the first step found data. Moving on from the detail page is allowed only if its own
 * check passes.
 */
using System.Windows.Forms;
using System.Drawing;
using brinoria.ewbase.Clases;
namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    public partial class AsistenteDatos : brinoria.ewbase.UserControls.MultiPagesWizard
    {
        public AsistenteDatosTipo _Datos;
        public AsistenteDatosDetalle _Documentos;
        private PaginaPasoWizard _PagDatos, _PagDocumentos;

        public AsistenteDatos()
        {
            InitializeComponent();
            LoadIni();
        }

        private void LoadIni()
        { 

            _Datos = new AsistenteDatosTipo();
            // Each child takes this control's size at construction, 628x500 from the designer, as
            // its minimum, so a later shrinking of the wizard cannot make the child smaller.
            _Datos.MinimumSize = this.Size;
            _Datos.Size = this.Size;
            _Datos.BackColor = Color.White;
            _Datos.Dock = DockStyle.Fill;
            tabPageDatos.Controls.Add(_Datos);

            _Documentos = new AsistenteDatosDetalle();
            _Documentos.MinimumSize = this.Size;
            _Documentos.Size = this.Size;
            _Documentos.BackColor = Color.White;
            _Documentos.Dock = DockStyle.Fill;
            _Documentos.Padding = new Padding(5, 30, 0, 0);
            tabPageDocumentos.Controls.Add(_Documentos);

            tabPageDatos.BackColor = Color.White;
            tabPageDocumentos.BackColor = Color.White;


            _PagDatos = PaginaDatos();
            _AddPage(_PagDatos);

            _PagDocumentos = PaginaDocumentos();
            _AddPage(_PagDocumentos);

            LoadPage(_ActivePage._NombrePagina);

        }
        private void LoadPage(string tcPagina)
        {
            // tcPagina must equal a TabPage Name such as "tabPageDocumentos"; PaginaDatos and
            // PaginaDocumentos set _NombrePagina to exactly those names so this lookup finds a
            // tab.
            ewTabControlTipo.SelectedTab = ewTabControlTipo.TabPages[tcPagina];
            if ((tcPagina == "tabPageDocumentos") && (_Documentos != null))
            {
                _Documentos._Refrescar();
            }
            else
            {
                if ((tcPagina == "tabPageDatos") && (_Datos != null))
                {
                    _Datos._Refrescar();
                }
            }
        }
        private PaginaPasoWizard PaginaDatos()
        {
            PaginaPasoWizard Pag = new PaginaPasoWizard();
            Pag._NombrePagina = "tabPageDatos";
            Pag._DescripcionPaso = "Datos traspaso";
            Pag._FinalizarEnabled = false;
            return Pag;
        }
        private PaginaPasoWizard PaginaDocumentos()
        {
            PaginaPasoWizard Pag = new PaginaPasoWizard();
            Pag._NombrePagina = "tabPageDocumentos";
            Pag._DescripcionPaso = "Detalle de datos a traspasar";
            Pag._FinalizarEnabled = false;
            return Pag;
        }
        public override bool _BeforeNext()
        {
            if (_ActivePage._NombrePagina == "tabPageDatos")
            {
                // Without data the detail step is removed, so Next from Datos does not lead to
                // tabPageDocumentos; with data the step is registered again.
                if (!_Datos._ExistenDatos())
                {
                    _RemovePage(_PagDocumentos);
                } else
                {
                    _AddPage(_PagDocumentos);
                }
            }
            if (_ActivePage._NombrePagina == "tabPageDocumentos")
            {
                if (_Documentos != null)
                {
                    return _Documentos._ControlDoc();
                }
            }

            return true;
        }

        public void _SituarFoco()
        {
            if (_ActivePage._NombrePagina == "tabPageDatos")
            {
                _Datos._SituarFoco();
            }
        }
        public override void _AfterBefore(bool lOk)
        {
            // When the base wizard reports lOk as false, the still-active page is selected again
            // and its child control is refreshed.
            if (!lOk)
                LoadPage(_ActivePage._NombrePagina);
        }
        public override void _AfterNext(bool lOk)
        {
            if (!lOk)
                LoadPage(_ActivePage._NombrePagina);
        }
    }
}
