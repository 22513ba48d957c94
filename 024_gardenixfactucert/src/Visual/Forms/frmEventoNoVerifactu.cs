// Written from its callers (frmRegEventosNoVerifactu, AnomaliasDetectadasEventos,
// DatosEncadenaEventoNoVerifactu): the read-only view of one NO VERI*FACTU event, made of the
// module's event controls: its general data (DatosGenEventoNoVerifactu), its chaining to the
// events before and after it (DatosEncadenaEventoNoVerifactu, read through CertificationDA) and
// the detail control of its event kind.
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Visual.UserControls;

namespace gardenix.factucert.Visual.Forms
{
    public class frmEventoNoVerifactu : FormSalir
    {
        private readonly EventosDTO _oEvento;
        private TabControl tabEvento;

        public EventosDTO _Evento
        {
            get { return _oEvento; }
        }

        public frmEventoNoVerifactu(EventosDTO toEvento) : base()
        {
            _oEvento = toEvento;
            InitializeComponent();
            AddPagina("Datos generales", new DatosGenEventoNoVerifactu { _Evento = _oEvento, _ReadOnly = true });

            CertificationDA loDA = new CertificationDA();
            AddPagina("Encadenamiento", new DatosEncadenaEventoNoVerifactu
            {
                _ReadOnly = true,
                _EventoAnterior = loDA.ObtenerAnteriorRegistroEvento(_oEvento.Guid_Id, _oEvento.Fechareg, _oEvento.Terminal, _oEvento.Tipoenvio, _oEvento.Guid_emp),
                _EventoPosterior = loDA.ObtenerSiguienteRegistroEvento(_oEvento.Guid_Id, _oEvento.Fechareg, _oEvento.Terminal, _oEvento.Tipoenvio, _oEvento.Guid_emp)
            });

            Control loDetalle = DetalleEvento();
            if (loDetalle != null)
            {
                AddPagina("Detalle", loDetalle);
            }
        }

        /// <summary>
        /// The detail control of the event kind (03 and 05, 04, 06, 08, 09, 10); other kinds have none.
        /// </summary>
        private Control DetalleEvento()
        {
            switch ((_oEvento.Tipoevento ?? string.Empty).Trim())
            {
                case "03":
                case "05":
                    return new DetalleEventos03y05NoVerifactu { _Evento = _oEvento, _ReadOnly = true };
                case "04":
                    return new DetalleEvento04NoVerifactu { _Evento = _oEvento, _ReadOnly = true };
                case "06":
                    return new DetalleEvento06NoVerifactu { _Evento = _oEvento, _ReadOnly = true };
                case "08":
                    return new DetalleEvento08NoVerifactu { _Evento = _oEvento, _ReadOnly = true };
                case "09":
                    return new DetalleEvento09NoVerifactu { _Evento = _oEvento, _ReadOnly = true };
                case "10":
                    return new DetalleEvento10NoVerifactu { _Evento = _oEvento, _ReadOnly = true };
                default:
                    return null;
            }
        }

        private void AddPagina(string tcTitulo, Control toControl)
        {
            TabPage loPagina = new TabPage(tcTitulo);
            toControl.Dock = DockStyle.Fill;
            loPagina.Controls.Add(toControl);
            tabEvento.TabPages.Add(loPagina);
        }

        private void InitializeComponent()
        {
            this.tabEvento = new TabControl();
            this.SuspendLayout();
            //
            // tabEvento
            //
            this.tabEvento.Location = new Point(12, 12);
            this.tabEvento.Name = "tabEvento";
            this.tabEvento.Size = new Size(580, 660);
            this.tabEvento.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            //
            // frmEventoNoVerifactu
            //
            this.ClientSize = new Size(604, 720);
            this.Controls.Add(this.tabEvento);
            this.Name = "frmEventoNoVerifactu";
            this.Text = "Evento NO VERI*FACTU";
            this.ResumeLayout(false);
        }
    }
}
