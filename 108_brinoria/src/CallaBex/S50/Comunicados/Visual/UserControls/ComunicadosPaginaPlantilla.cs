// Written from its callers: the template part of the communication's general page
// (ComunicadosPaginaGeneral's designer: ewComunicadosPaginaPlantilla). It holds the template
// editor (ConfiguracionPlantillaComunicado, found by its name "ewConfiguracionPlantillaComunicado"),
// passes it the communication (_Mante), its lock and its expression-generator event, gives the
// body text (_HtmlTexto), and tells its observers (frmComunicados subscribes the recipients page)
// when the bound communication's template changes (CambioPlantilla), as the general page does
// for the sending type (CambioTipoEnvio).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul.UserControls;
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.Forms;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public class ComunicadosPaginaPlantilla : PaginaManteBase, IObservable<CambioPlantilla>
    {
        private ConfiguracionPlantillaComunicado ewConfiguracionPlantillaComunicado;
        private readonly List<IObserver<CambioPlantilla>> _lisObservadoresCambioPlantilla = new List<IObserver<CambioPlantilla>>();
        private IConfiguracionComunicadosListados _oMante;
        private string _cPlantillaAnterior = null;
        private TipoDestinatarios _eTipoDestinatariosAnterior = TipoDestinatarios.NoDefinido;

        public event ConfiguracionPlantillaComunicado.OnGeneradorExpresionesBeforeOpenHandler _OnGeneradorExpresionesBeforeOpen
        {
            add { ewConfiguracionPlantillaComunicado._OnGeneradorExpresionesBeforeOpen += value; }
            remove { ewConfiguracionPlantillaComunicado._OnGeneradorExpresionesBeforeOpen -= value; }
        }

        public ComunicadosPaginaPlantilla()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IConfiguracionComunicadosListados _Mante
        {
            get { return _oMante; }
            set
            {
                _oMante = value;
                ewConfiguracionPlantillaComunicado._Mante = value;
            }
        }

        [DefaultValue(false)]
        public bool _ReadOnly
        {
            get { return ewConfiguracionPlantillaComunicado._ReadOnly; }
            set { ewConfiguracionPlantillaComunicado._ReadOnly = value; }
        }

        /// <summary>
        /// The body as the template editor holds it.
        /// </summary>
        [Browsable(false)]
        public string _HtmlTexto
        {
            get { return ewConfiguracionPlantillaComunicado._CkEditor._HtmlTexto; }
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            base._BloquearControles(llReadOnlyPaginas);
            _ReadOnly = llReadOnlyPaginas;
        }

        /// <summary>
        /// Shows the bound communication in the editor; when its template differs from the one
        /// bound before, the observers are told, and whether the recipients' type changed with it.
        /// </summary>
        public override void _Binding()
        {
            base._Binding();
            ewConfiguracionPlantillaComunicado._Refresh();

            Negocio.Clases.Comunicados loComunicado = _oMante as Negocio.Clases.Comunicados;
            if (loComunicado == null)
            {
                return;
            }

            if (_cPlantillaAnterior != null && _cPlantillaAnterior != loComunicado._Plantilla)
            {
                CambioPlantilla loCambio = new CambioPlantilla(this, loComunicado._Plantilla, loComunicado._GrupoDest, _eTipoDestinatariosAnterior != loComunicado._TipoDestinatarios);
                foreach (IObserver<CambioPlantilla> loObservador in _lisObservadoresCambioPlantilla.ToArray())
                {
                    loObservador.OnNext(loCambio);
                }
            }

            _cPlantillaAnterior = loComunicado._Plantilla;
            _eTipoDestinatariosAnterior = loComunicado._TipoDestinatarios;
        }

        public IDisposable Subscribe(IObserver<CambioPlantilla> toObservador)
        {
            // An observer is added only once.
            if (!_lisObservadoresCambioPlantilla.Contains(toObservador))
            {
                _lisObservadoresCambioPlantilla.Add(toObservador);
            }

            return null;
        }

        private void InitializeComponent()
        {
            this.ewConfiguracionPlantillaComunicado = new ConfiguracionPlantillaComunicado();
            this.SuspendLayout();
            // 
            // ewConfiguracionPlantillaComunicado
            // 
            this.ewConfiguracionPlantillaComunicado.Dock = DockStyle.Fill;
            this.ewConfiguracionPlantillaComunicado.Name = "ewConfiguracionPlantillaComunicado";
            this.ewConfiguracionPlantillaComunicado.TabIndex = 0;
            // 
            // ComunicadosPaginaPlantilla
            // 
            this.Controls.Add(this.ewConfiguracionPlantillaComunicado);
            this.Name = "ComunicadosPaginaPlantilla";
            this.Size = new System.Drawing.Size(955, 270);
            this.ResumeLayout(false);
        }
    }
}
