/*
 * Shows a single multiline observations text box on a maintenance tab page, tied to the
 * _Observaciones value of the entity passed in. _BloquearControles turns the box on or off from
 * the entity's state, and _Binding links its Text to the entity. Both read _ewMante, which only
 * the entity constructor sets, and only outside design mode.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public partial class ComunicadosPaginaObservaciones : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        public ComunicadosPaginaObservaciones()
        {
            InitializeComponent();
        }

        public ComunicadosPaginaObservaciones(brinoria.ewbase.ewMante toEntidad, FormBase toForm = null)
        {
            InitializeComponent();

            // In the designer, events stay unwired and _ewMante stays unset.
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toEntidad;
                _oForm = toForm;
            }
        }

        ~ComunicadosPaginaObservaciones()
        {
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // States not listed here leave Enabled as it was.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    txtObservaciones.Enabled = true;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    txtObservaciones.Enabled = true;
                    break;
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    txtObservaciones.Enabled = false;
                    break;
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    txtObservaciones.Enabled = false;
                    break;
            }
        }

        public override void _Binding()
        {
            // Clearing first lets _Binding run again without adding a second Text binding, which
            // would throw.
            txtObservaciones.DataBindings.Clear();
            txtObservaciones.DataBindings.Add("Text", _ewMante, "_Observaciones", true);
        }
    }
}
