using System.Windows.Forms;
using brinoria.articulo.Clases;
using brinoria.articulo.UserControls;
using brinoria.interficies;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;
using System.ComponentModel;

namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Representa el asistente para crear tipos de impuestos
    /// </summary>
    public class frmAsistenteTiposIvas : FormWizard, IAsistenteCodigoCreado
    {
        #region Propiedades privadas

        /// <summary>
        /// Puntero a las propiedades y datos de la clase
        /// </summary>
        DatosIva _oDatos = new DatosIva();

        /// <summary>
        /// Indica si se muestra el check de abrir el tipo creado
        /// </summary>
        bool _bMostrarCheckAbrirTipo = true;

        /// <summary>
        /// Propiedad de referencia a las clases con las propiedades y datos
        /// </summary>
        private TipoIvaAsistenteTipoImpuesto _oTipoIvaAsistenteTipoImpuesto;

        /// <summary>
        /// Propiedad de referencia al control de Resumen 
        /// </summary>
        private TipoIvaAsistenteResumen _oTipoIvaAsistenteResumen;

        /// <summary>
        /// Propiedad de referencia al control de Finalizar
        /// </summary>
        private TipoIvaAsistenteFinalizar _oTipoIvaAsistenteFinalizar;

        /// <summary>
        /// Finalizado OK
        /// </summary>
        private bool _bFinalizadoOK;

        /// <summary>
        /// This holds designer components, and Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        #endregion

        #region Propiedades públicas

        /// <summary>
        /// Obtiene o establece el valor para mostrar/ocultar el check Abrir TipoIva.
        /// </summary>
        public bool _MostrarCheckAbrirTipo
        {
            get { return _bMostrarCheckAbrirTipo; }

            set { _bMostrarCheckAbrirTipo = value; }
        }

        /// <summary>
        /// Devuelve el código creado
        /// </summary>
        public string _CodigoCreado
        {
            get
            {
                // An empty string is returned until _Finalizar(true) has been called. This keeps
                // callers from seeing a code the user typed for a tax type that was never actually
                // created.
                if (!_bFinalizadoOK) return string.Empty;
                else return _oDatos._Codigo;
            }
        }


        #endregion


        #region Constructores

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tbMostrarCheckAbrirTipo">Indica si se muestra el check de abrir el tipo creado</param>
        public frmAsistenteTiposIvas(bool tbMostrarCheckAbrirTipo = true)
        {
            InitializeComponent();
            // This must be set before ConfigurarFormulario runs, because that method copies the
            // value into the finish control. Changing the property afterwards does not reach that
            // control.
            _MostrarCheckAbrirTipo = tbMostrarCheckAbrirTipo;

            ConfigurarFormulario();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public frmAsistenteTiposIvas(string tcCodigo, TipoIVA.TipoImpuesto toTipoImpuesto, bool tbMostrarCheckAbrirTipo = true)
        {
            InitializeComponent();
            // The type and code must be assigned before ConfigurarFormulario, since the title and
            // finish step text are built from _oDatos._Tipo at that moment.
            _oDatos._Tipo = toTipoImpuesto;
            // A null or empty code leaves the default code in _oDatos untouched, so only a real
            // code overrides it.
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _oDatos._Codigo = tcCodigo;
            }
            _MostrarCheckAbrirTipo = tbMostrarCheckAbrirTipo;

            ConfigurarFormulario();

        }
        #endregion

        #region Métodos privados

        /// <summary>
        /// Configura el formulario que hace las funciones de asistente
        /// </summary>
        private void ConfigurarFormulario()
        {
            //Asignamos las varibales
            _Titulo = string.Format("Asistente para creación de tipos de {0}", _oDatos._Tipo);

            _Pantalla = "ASIS_IVA";
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;

            //Creamos la lista con las páginas de pasos
            PaginaPasoWizard lPaginaPaso = new PaginaPasoWizard();
            // The pages are added in the order they are shown, and the finish step is always last.
            // _BeforeFinalizar jumps to PgFinalizar by name, so the names must match the strings
            // used elsewhere.
            lPaginaPaso._NombrePagina = "PagInicio";
            lPaginaPaso._DescripcionPaso = "Inicio";
            lPaginaPaso._FinalizarEnabled = false; //El paso de inicio nunca tiene que habilitar el botón Finalizar

            //Llamamos el control de usuario
            lPaginaPaso._ControlPagina = new UserControls.TipoIvaAsistenteInicio();
            _ListaPaginas.Add(lPaginaPaso);

            //Instanciamos el control de caracteristicas y lo añadimos a la lista de páginas
            _oTipoIvaAsistenteTipoImpuesto = new TipoIvaAsistenteTipoImpuesto();

            lPaginaPaso = new PaginaPasoWizard();
            lPaginaPaso._NombrePagina = "PgCaracteristicas";
            lPaginaPaso._DescripcionPaso = "Tipo de impuesto";
            lPaginaPaso._FinalizarEnabled = false;
            lPaginaPaso._ControlPagina = _oTipoIvaAsistenteTipoImpuesto;
            _ListaPaginas.Add(lPaginaPaso);


            //Instanciamos los datos que nos interesan incluir en la página del resumen
            _oTipoIvaAsistenteResumen = new TipoIvaAsistenteResumen(_oDatos._CriterioCaja, _oDatos._Prorrata);

            lPaginaPaso = new PaginaPasoWizard();
            lPaginaPaso._NombrePagina = "PgResumen";
            lPaginaPaso._DescripcionPaso = "Resumen";
            lPaginaPaso._ControlPagina = _oTipoIvaAsistenteResumen;
            _ListaPaginas.Add(lPaginaPaso);

            //Control de finalizar
            _oTipoIvaAsistenteFinalizar = new TipoIvaAsistenteFinalizar();
            // The finish control needs this form so it can call _Finalizar after the tax type is
            // created.
            _oTipoIvaAsistenteFinalizar._Parent = this;
            _oTipoIvaAsistenteFinalizar._MostrarCheckAbrirTipo = _MostrarCheckAbrirTipo;

            lPaginaPaso = new PaginaPasoWizard();
            lPaginaPaso._NombrePagina = "PgFinalizar";
            lPaginaPaso._DescripcionPaso = string.Format("Creación de tipo de {0}", _oDatos._Tipo);
            lPaginaPaso._ControlPagina = _oTipoIvaAsistenteFinalizar;
            _ListaPaginas.Add(lPaginaPaso);

            //No deseamos poder ir de un paso a otro sin seguir el flujo
            _PermitirNavegacionPasos = false;
        }

        /// <summary>
        /// Permite acabar e cargar el formulario.
        /// </summary>
        /// <param name="tOk"></param>
        public void _Finalizar(bool tOk)
        {
            // The Cancel button is hidden and Exit is shown whatever the result. Only a tOk of
            // true makes _CodigoCreado return the code.
            _bFinalizadoOK = tOk;
            _RevisarEstadoControl(eControlesRevisar.BotonCancelar, eControlesRevisarPropiedades.Visible, false);
            _RevisarEstadoControl(eControlesRevisar.BotonSalir, eControlesRevisarPropiedades.Visible, true);
        }
        #endregion

        #region Métodos protegidos

        /// <summary>
        /// Método que usamos para inicializar los datos y para establecer en los <see cref="UserControl"/> los datos necesarios.
        /// </summary>
        protected internal override bool _LoadWizardPageAfter(string tcNombrePagina, object toControl)
        {
            bool lOk = true;
            // Every page that implements IDatosAsiententeIva gets the shared _oDatos when it
            // loads. Pages that do not implement it receive nothing.
            _EstableceDatos(toControl);
            return lOk;
        }

        private void _EstableceDatos(object toControl)
        {
            if (toControl is IDatosAsiententeIva)
            {
                ((IDatosAsiententeIva)toControl)._DatosIva = _oDatos;
            }
        }

        /// <summary>
        /// Guardamos el control actual, establecemos el control anterior, añadimos manejadores de eventos, etc.
        /// </summary>
        /// <param name="teOrigen"></param>
        /// <param name="toPagina"></param>
        protected internal override void _RevisarControles(FormWizard.eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            // When the user goes back toward the start, the page's bindings are removed. When the
            // user moves toward the end, the data is assigned again, so each page sees the latest
            // _oDatos.
            if (teOrigen == eOrigenRevisarControles.AnteriorInicio && toPagina._ControlPagina is IDatosAsiententeIva)
            {
                ((IDatosAsiententeIva)toPagina._ControlPagina)._RemoveBinding();
            }
            else
            {
                if ((teOrigen == eOrigenRevisarControles.AnteriorFin || teOrigen == eOrigenRevisarControles.SiguienteFinOk))
                {
                    _EstableceDatos(toPagina._ControlPagina);
                }
            }

            // On the finish page this button starts the creation, so its text changes from
            // "Finalizar" to "Empezar".
            _RevisarEstadoControl(FormWizard.eControlesRevisar.BotonFinalizar,
                                  FormWizard.eControlesRevisarPropiedades.Text,
                                  toPagina._NombrePagina == "PgFinalizar" ? "Empezar" : "Finalizar");
        }

        /// <summary>
        /// El usuario ha seleccionado el Botón de acción que indica que se quieren generar los datos
        /// </summary>
        protected override bool _BeforeFinalizar()
        {
            // The first press on any earlier page only moves to PgFinalizar. The second press,
            // made on PgFinalizar, locks navigation and starts the background creation.
            if (_ActivePage._NombrePagina == "PgFinalizar")
            {
                _RevisarEstadoControl(eControlesRevisar.BotonAnterior, eControlesRevisarPropiedades.Visible, false);
                _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Enabled, false);
                _RevisarEstadoControl(eControlesRevisar.BotonCancelar, eControlesRevisarPropiedades.Enabled, false);
                _oDatos._BackgroundWorker.RunWorkerAsync();
            }
            else
            {
                _EstablecePagina("PgFinalizar");
            }
            // This always returns false, so the base wizard's own finishing flow never runs. The
            // work is done only by the background worker.
            return false;
        }

        /// <summary>
        /// Cuando el usuario pase de página, se tienen que guardar los datos intermedios
        /// </summary>
        /// <param name="toPagina"></param>
        /// <returns></returns>
        protected internal override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            bool lOk = true;

            if (toPagina._ControlPagina is IDatosAsiententeIva)
            {
                IDatosAsiententeIva lAsistente = (IDatosAsiententeIva)toPagina._ControlPagina;
                // _oDatos is replaced by the page's data object only when validation passes. On
                // failure a warning is shown and returning false keeps the user on the same page.
                if (lAsistente._ValidaSiguiente())
                    _oDatos = lAsistente._DatosIva;
                else
                {
                    _MessageBox(lAsistente._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    lOk = false;
                }
            }

            return lOk;
        }

        /// <summary>
        /// Método para finalizar el proceso
        /// </summary>
        protected internal override bool _FinishWizard(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            // This does nothing and always returns true, because creation happens in the
            // background worker that _BeforeFinalizar starts.
            return true;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "frmAsistenteTiposIvas";
        }

        #endregion

    }
}
