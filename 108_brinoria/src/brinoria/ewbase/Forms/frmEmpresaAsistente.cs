/*
 * Runs a step-by-step wizard that edits the current company or creates a new company, either in
 * the current group or in a newly created group. The constructor registers seven pages in display
 * order, and the base wizard calls _LoadWizardPage, _LoadWizardPageAfter and _SaveWizardPage with
 * a page name, which this class routes to one Load or Save method per page. Those methods share
 * _oEmpresa (the record being edited), _oEmpresaCopia (a snapshot used to restore on cancel), and
 * _cGrupoCreado and _cEmpresaCreada, which record what this run created so it can be removed when
 * the user goes back or cancels. _FinishWizard checks consolidation and default values, saves,
 * installs the selected add-ons and switches back to the starting company. The public flags
 * _PresentarEmpresa, _ActuaMenu and _Reiniciar report results to whoever opened the form.
 */
#region Referencias

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management;
using System.ComponentModel;
using System.Windows.Forms;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Forms;
using brinoria.ewbase.Clases;
using brinoria.ewbase.UserControls;
using brinoria.objetos;
using brinoria.db;
using brinoria.empresa;
using brinoria.empresa.UserControls;
using brinoria.@global;

#endregion

namespace brinoria.ewbase.Forms
{
    public partial class frmEmpresaAsistente : FormWizard
    {
        #region Declaraciones

        /// <summary>
        /// _SaveWizardPage sets _oPagina and _oWorker before it dispatches, and the Save methods
        /// read them from here instead of taking parameters. They therefore only describe the page
        /// being saved while a save call is running.
        /// </summary>
        private PaginaPasoWizard _oPagina;
        private BackgroundWorker _oWorker;
        /// <summary>
        /// True when the solution is 1 or the advisor variable is positive. When it is true,
        /// SavePaginaValoresDefecto skips the checks on sales series, price list and warehouse.
        /// </summary>
        private Boolean _lSoloContabilidad;
        /// <summary>
        /// Refreshed from the data page after its consolidated data is saved. _FinishWizard reads
        /// it when the company type is "Consolidada".
        /// </summary>
        private Boolean _lConsolidacionDefinida;
        /// <summary>
        /// Company record shared by the data, default values and options pages. A null value means
        /// nothing is loaded yet, and LoadPaginaDatos then either builds a new company or reuses
        /// the created code.
        /// </summary>
        private Empresa _oEmpresa;
        /// <summary>
        /// Loaded copy of the company with its wizard options marked as modified. _CancelWizard
        /// saves it back to undo edits when no group or company was created in this run.
        /// </summary>
        private Empresa _oEmpresaCopia;
        private GrupoEmpresa _oGrupoEmpresa;
        /// <summary>
        /// Captured when the add-ons page is saved. If that page was never saved, InstalacionAddons
        /// reads it from the page control at finish.
        /// </summary>
        private sage._50.SetupAddons _oSetupAddons;
        /// <summary>
        /// Video window, reused while it is still open and playing.
        /// </summary>
        private FormOnBoarding _oForm;
        private String _cNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        /// <summary>
        /// Code of the group created in this run, empty when none exists. SavePaginaGrupo,
        /// _CancelWizard and the closing handler use it to decide what must be undone.
        /// </summary>
        private String _cGrupoCreado = "";
        /// <summary>
        /// Four characters taken from position 4 of DB.DbComunes when the form is built. This is
        /// the group the wizard returns to, and the initializer throws if that name is shorter than
        /// eight characters.
        /// </summary>
        private String _cGrupoInicial = DB.DbComunes.Substring(4, 4);
        /// <summary>
        /// Code of the company created in this run, empty when none exists. For a new group it is
        /// set right after the group is created; otherwise LoadPaginaDatos sets it.
        /// </summary>
        private String _cEmpresaCreada = "";
        /// <summary>
        /// Active company code, trimmed and captured at construction. Rollbacks and _FinishWizard
        /// switch back to this code.
        /// </summary>
        private String _cEmpresaInicial = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        /// <summary>
        /// Written by _ewMante_OnErrorValidation. SavePaginaDatos shows it when a save fails
        /// without an error message of its own.
        /// </summary>
        private String _cErroresCapturados = "";

        /// <summary>
        /// Set by _FinishWizard when the last page asks for advanced configuration.
        /// </summary>
        public Boolean _PresentarEmpresa;
        /// <summary>
        /// _ActuaMenu and _Reiniciar are copied from the add-on setup after an installation has
        /// run.
        /// </summary>
        public Boolean _ActuaMenu;
        public Boolean _Reiniciar;

        #endregion

        #region Constructores

        /// <summary>
        /// A call with no arguments resolves to this constructor rather than to the
        /// optional-parameter overload. It leaves _oEmpresa null, so the first page gets no
        /// preselected mode and the data page creates a company.
        /// </summary>
        public frmEmpresaAsistente()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// Given a company, the form loads its own fresh instance by code, falling back to the
        /// global company when the code is blank. The snapshot is only taken when the caller's code
        /// is not blank, so with a blank code _oEmpresaCopia stays null and cancel has nothing to
        /// restore.
        /// </summary>
        public frmEmpresaAsistente(Empresa toEmpresa = null)
        {
            InitializeComponent();

            if (toEmpresa != null)
            {
                String lcCodigo = toEmpresa._Codigo;

                if (String.IsNullOrWhiteSpace(lcCodigo))
                {
                    lcCodigo = EW_GLOBAL._Empresa._Codigo;
                }

                var loEmpresa = new Empresa();
                loEmpresa._Codigo = lcCodigo;
                loEmpresa._Load();

                _oEmpresa = loEmpresa;

                if (!String.IsNullOrWhiteSpace(toEmpresa._Codigo))
                {
                    _oEmpresaCopia = CrearCopiaEmpresa(toEmpresa._Codigo);
                }
            }

            ConstructorPrivado();
        }

        /// <summary>
        /// Sets the title, hides the shortcut options, works out _lSoloContabilidad and appends
        /// seven pages in display order. Each _NombrePagina must match the names in the dispatch
        /// switches, and _ClasePagina holds the full type name of the page control.
        /// </summary>
        private void ConstructorPrivado()
        {
            _Titulo = "Asistente para creación / modificación de empresas";

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;

            // Convert.ToInt32 turns a null variable into 0, so a missing variable counts as no
            // advisor solution.
            Int32 lnSolucionAsesor = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            _lSoloContabilidad = (EW_GLOBAL._Solucion == 1) || (lnSolucionAsesor > 0);

            PaginaPasoWizard loPagina;

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgGrupo";
            loPagina._DescripcionPaso = "Crear / Modificar empresa";
            loPagina._DescripcionLargaPaso = "" +
                    "En este apartado puedes modificar la configuración de la empresa en la que trabajas o crear una nueva empresa dentro del " +
                    "grupo actual o en un grupo nuevo.";
            loPagina._ClasePagina = typeof(EmpresaAsistenteCrearEmpresa).ToString();
            loPagina._Video = "300";
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgDatosEmpresa";
            loPagina._DescripcionPaso = "Datos empresa";
            loPagina._DescripcionLargaPaso = "" +
                    "En este apartado puedes introducir los datos de la empresa." + Environment.NewLine +
                    "El tipo de empresa permite crear empresas consolidadas, pudiendo indicar cuáles quieres agrupar para mostrar la información consolidada.";
            loPagina._ClasePagina = typeof(EmpresaAsistenteDatosEmpresa).ToString();
            // For example, with lnSolucionAsesor = 2 this page gets an empty video, while the
            // group and group-data pages keep theirs whatever the value.
            loPagina._Video = (lnSolucionAsesor > 0) ? "" : "298";
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgAddons";
            loPagina._DescripcionPaso = "Selección de add-ons";
            loPagina._DescripcionLargaPaso = "" +
                    "En este apartado puedes seleccionar diferentes add-ons para añadir más funcionalidad a la aplicación, según precises.";
            loPagina._ClasePagina = typeof(EmpresaAsistenteAddons).ToString();
            loPagina._Video = (lnSolucionAsesor > 0) ? "" : "299";
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgValoresDefecto";
            loPagina._DescripcionPaso = "Valores por defecto";
            loPagina._DescripcionLargaPaso = "" +
                    "En este apartado puedes configurar los valores por defecto de la aplicación a nivel general, de gestión comercial y de contabilidad.";
            loPagina._ClasePagina = typeof(EmpresaAsistenteValoresDefecto).ToString();
            loPagina._Video = (lnSolucionAsesor > 0) ? "" : "301";
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgOpcionesConfiguracion";
            loPagina._DescripcionPaso = "Opciones de configuración";
            loPagina._DescripcionLargaPaso = "" +
                    "En este apartado puedes activar las principales opciones de configuración de la aplicación según precises.";
            loPagina._ClasePagina = typeof(EmpresaPaginaOpciones).ToString();
            loPagina._Video = (lnSolucionAsesor > 0) ? "" : "302";
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgDatosGrupo";
            loPagina._DescripcionPaso = "Datos grupo";
            loPagina._DescripcionLargaPaso = "" +
                    "En este apartado puedes configurar la cuenta de Microsoft 365, copias de seguridad y calendario compartido.";
            loPagina._ClasePagina = typeof(EmpresaAsistenteOpcionesGrupo).ToString();
            loPagina._Video = "303";
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgFinalizar";
            loPagina._DescripcionPaso = "Te puede interesar...";
            loPagina._DescripcionLargaPaso = "" +
                    "En este apartado puedes consultar más opciones interesantes que te ofrece " + _cNameProd + "." + Environment.NewLine +
                    "Recuerda que, una vez finalices el asistente, podrás volver acceder a él, desde la opción de menú “Herramientas / configuración”.";
            loPagina._ClasePagina = typeof(EmpresaAsistenteFinalizar).ToString();
            loPagina._Video = (lnSolucionAsesor > 0) ? "" : "304";
            _ListaPaginas.Add(loPagina);
            
            _Pantalla = "ASIS_EMP";
        }

        #endregion

        #region Load y save

        /// <summary>
        /// Only acts when the constructor preloaded a company. A blank code sets the page to create
        /// in the current group; otherwise it sets the page to edit the current company, shown by
        /// name. It always returns true.
        /// </summary>
        private Boolean LoadPaginaGrupo(Object toControl)
        {
            if (_oEmpresa != null)
            {
                var loControl = (EmpresaAsistenteCrearEmpresa)toControl;

                if (String.IsNullOrWhiteSpace(_oEmpresa._Codigo))
                {
                    loControl._CrearEmpresaGrupoActual();
                }
                else
                {
                    loControl._EditarEmpresaActual(_oEmpresa._Nombre);
                }
            }

            return true;
        }

        /// <summary>
        /// Reconciles the choice made on the first page with whatever earlier passes created.
        /// Editing undoes any created group or company and makes sure _oEmpresa and its snapshot
        /// exist. Sharing files only undoes a created group. An existing created group is kept as
        /// it is. Otherwise it deletes a stray company, creates a group and switches into it. It
        /// returns false only when group creation gives back no code.
        /// </summary>
        private Boolean SavePaginaGrupo()
        {
            Boolean lDelete = false;

            EmpresaAsistenteCrearEmpresa loControlGrupo;

            loControlGrupo = (EmpresaAsistenteCrearEmpresa)_oPagina._ControlPagina;

            // Switching from edit to create, with no company created yet, drops the preloaded
            // record so the data page builds a new one.
            if (loControlGrupo._EditarEmpresa == false && _oEmpresa != null && String.IsNullOrWhiteSpace(_cEmpresaCreada))
            {
                _oEmpresa = null;

                // Forzar a que se vuelva a cargar.
                _ListaPaginas[_PaginaActiva + 1]._Cargada = false;
                _ListaPaginas[_PaginaActiva + 1]._ControlPagina = null;
            }

            // Reached when the user comes back to the first page after a group was created and now
            // picks edit or share files. The group made earlier is removed.
            if (loControlGrupo._EditarEmpresa || loControlGrupo._CompartirFicheros)
            {
                if (!String.IsNullOrWhiteSpace(_cGrupoCreado))
                {
                    //First, switch back to initial group
                    var loGrupoEmpresaSel = new brinoria.usuario.GrupoEmpresaSel();
                    loGrupoEmpresaSel._CambiarGrupo(_cGrupoInicial, _cEmpresaInicial, false);

                    //Next, delete created group
                    var loControlDatosGrupo = new EmpresaAsistenteCrearEmpresa();

                    loControlDatosGrupo._BorrarGrupoEmpresa(_cGrupoCreado, _oWorker);
                    // Both codes are cleared because the created company lived inside the deleted
                    // group.
                    _cGrupoCreado = _cEmpresaCreada = "";
                    _oEmpresa = null;

                    // Forzar a que se vuelva a cargar.
                    _ListaPaginas[_PaginaActiva + 1]._Cargada = false;
                    _ListaPaginas[_PaginaActiva + 1]._ControlPagina = null;
                }
            }

            if (loControlGrupo._EditarEmpresa)
            {
                // A company created earlier in the current group is deleted, and the user is moved
                // back to the starting company before editing resumes.
                if (!String.IsNullOrWhiteSpace(_cEmpresaCreada))
                {
                    EliminarEmpresa(_cEmpresaCreada, _oWorker);
                    _cEmpresaCreada = "";
                    _oEmpresa = null;

                    brinoria.usuario.Usuario._This._Cambiar_Empresa(_cEmpresaInicial);
                }

                if (_oEmpresa == null)
                {
                    // Reloads the global company as the record to edit, plus a separate instance
                    // from the same code to serve as the restore snapshot for cancel.
                    _oEmpresa = CrearCopiaEmpresa(EW_GLOBAL._Empresa._Codigo);
                    _oEmpresaCopia = CrearCopiaEmpresa(_oEmpresa._Codigo);
                }

                // Forzar a que se vuelva a cargar.
                _ListaPaginas[_PaginaActiva + 1]._Cargada = false;
                _ListaPaginas[_PaginaActiva + 1]._ControlPagina = null;

                return true;
            }

            // Sharing files needs no new group, and any group from an earlier pass was already
            // removed above.
            if (loControlGrupo._CompartirFicheros)
            {
                return true;
            }

            if (!String.IsNullOrWhiteSpace(_cGrupoCreado))
            {
                // Ya se ha creado el grupo y es requerido que se cree la empresa
                return true;
            }

            // A company created in the current group on an earlier pass is deleted before a new
            // group replaces it. lDelete records this so the data page is rebuilt.
            if (!String.IsNullOrWhiteSpace(_cEmpresaCreada))
            {
                lDelete = EliminarEmpresa(_cEmpresaCreada, _oWorker);
                _oEmpresa = null;
            }

            // The returned code is empty on failure, in which case the method returns false and no
            // switch happens.
            _cGrupoCreado = loControlGrupo._CrearGrupoEmpresa(_oWorker);

            if (String.IsNullOrWhiteSpace(_cGrupoCreado))
            {
                return false;
            }

            if (lDelete)
            {
                // Forzar a que se vuelva a cargar.
                _ListaPaginas[_PaginaActiva + 1]._Cargada = false;
                _ListaPaginas[_PaginaActiva + 1]._ControlPagina = null;
            }

            // The company inside the new group takes GrupoempTools._EmpresaGrNuevo when it is set,
            // and "01" otherwise.
            _cEmpresaCreada = !String.IsNullOrWhiteSpace(GrupoempTools._EmpresaGrNuevo) ? GrupoempTools._EmpresaGrNuevo : "01";

            var loGrupoEmpresaSelEmp = new brinoria.usuario.GrupoEmpresaSel();
            // Cambiar al grupo y empresa recién creados
            loGrupoEmpresaSelEmp._CambiarGrupo(_cGrupoCreado, _cEmpresaCreada, false, true);

            return true;
        }

        /// <summary>
        /// Returns true for a missing control and false when the data sub-control is missing. It
        /// also returns true, without rebinding, when the sub-control is already bound, so
        /// returning to the page keeps the user's edits. Otherwise it picks the record: a brand-new
        /// company in the current group, the created code in a new group, or the existing company.
        /// It then binds the general, logo and consolidation sub-controls to that same record.
        /// </summary>
        private Boolean LoadPaginaDatos(Object toControl)
        {
            if (toControl == null)
            {
                return true;
            }

            var loControlPaginaGeneral = ((EmpresaAsistenteDatosEmpresa)toControl);

            if (loControlPaginaGeneral._DatosEmpresa == null)
            {
                return false;
            }

            EmpresaPaginaGeneralDatosGenerales loControlDatos = loControlPaginaGeneral._DatosEmpresa;

            if (loControlDatos._ewMante != null)
            {
                return true;
            }

            // Multiple postal-code selection is switched off while binding and switched back on
            // afterwards.
            loControlDatos._SeleccionMultiplesCP = false;

            if (_oEmpresa == null)
            {
                _oEmpresa = new Empresa();

                if (String.IsNullOrWhiteSpace(_cGrupoCreado))
                {
                    // An empty code stops the page with a warning, and no company is created.
                    _cEmpresaCreada = _oEmpresa._ObtenerNuevoCodigo();

                    if (String.IsNullOrWhiteSpace(_cEmpresaCreada))
                    {
                        _MessageBox(
                                "No ha sido posible obtener código para la nueva empresa.",
                                "Asistente empresa",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);

                        return false;
                    }

                    _oEmpresa = Empresa._NewEmpresa(_cEmpresaCreada);

                    // Asignar la configuración por defecto que depende de la versión y las opciones. En realidad ya estaban aquí en los valores
                    // por defecto, pero así aseguramos que están al igual que cuando se crea una nueva empresa por el mantenimiento normal.
                    _oEmpresa._Load_Codigo_Config();

                    // Asignar algunos valores por defecto.
                    _oEmpresa._Nombre = "Empresa " + _cEmpresaCreada;
                    // The stock company points at the company itself. Periods and currency come
                    // from global variables; a null period becomes DateTime.MinValue through
                    // Convert.ToDateTime.
                    _oEmpresa._EmpStock = _cEmpresaCreada;
                    _oEmpresa._PeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                    _oEmpresa._PeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                    _oEmpresa._Moneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                    _oEmpresa._Pais = "034";

                    // Forzar a que no esté entrando nueva, porque sino solo guarda las opciones por defecto y el resto no.
                    _oEmpresa._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
                    _oEmpresa._Save();

                    // Restaurar estado.
                    _oEmpresa._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;
                    _oEmpresa._Load_Mante();
                }
                else
                {
                    // In a new group, only the code and an empty photo are set here. The record is
                    // written when SavePaginaDatos saves the bound record on leaving the page.
                    _oEmpresa._Codigo = _cEmpresaCreada;
                    _oEmpresa._Foto = "";
                }

                // The snapshot is taken by code after the company exists, so a cancel restores its
                // state as of this point.
                _oEmpresaCopia = CrearCopiaEmpresa(_cEmpresaCreada);
            }
            else
            {
                // An existing company is first shown as a record. LoadPaginaDatosAfter then moves
                // it into edit mode.
                _oEmpresa._Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;
            }

            loControlDatos._EstoyEnAsistente = true;
            loControlDatos._ewMante = _oEmpresa;
            loControlDatos._Binding();
            loControlDatos._SeleccionMultiplesCP = true;
            // Assistant mode is on whenever this run created a company code, whether in the
            // current group or in a new one.
            loControlDatos._Asistente = !String.IsNullOrEmpty(_cEmpresaCreada);
            loControlPaginaGeneral._RevisarNombre();

            EmpresaPaginaGeneralLogo loControlLogo = loControlPaginaGeneral._LogoEmpresa;
            loControlLogo._ewMante = _oEmpresa;
            loControlLogo._Binding();

            EmpresaPaginaGeneralConsolidada loControlConsolida = loControlPaginaGeneral._ConsolidaEmpresa;
            loControlConsolida._ewMante = _oEmpresa;
            loControlConsolida._Binding();

            // Only the in-group path switches here; the new-group path already switched in
            // SavePaginaGrupo.
            if (String.IsNullOrWhiteSpace(_cGrupoCreado) && !String.IsNullOrWhiteSpace(_cEmpresaCreada))
            {
                // Cambiar a la empresa recién creada.
                brinoria.usuario.Usuario._This._Cambiar_Empresa(_cEmpresaCreada);
            }

            return true;
        }

        /// <summary>
        /// Runs after the page has loaded. Unless the record is already editing or new, it is
        /// forced into editing, and the controls are unlocked. For example, MostrandoRegistro from
        /// LoadPaginaDatos becomes EditandoRegistro.
        /// </summary>
        private Boolean LoadPaginaDatosAfter(Object toControl)
        {
            if (toControl == null)
            {
                return true;
            }

            var loControlPaginaGeneral = ((EmpresaAsistenteDatosEmpresa)toControl);

            if (loControlPaginaGeneral._DatosEmpresa == null)
            {
                return false;
            }

            EmpresaPaginaGeneralDatosGenerales loControlDatos = loControlPaginaGeneral._DatosEmpresa;

            if (loControlDatos._ewMante == null)
            {
                return true;
            }

            if (loControlDatos._ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro &&
                loControlDatos._ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                loControlDatos._ewMante._Estado = ewMante._EstadosMantenimiento.EditandoRegistro;
            }

            loControlDatos._BloquearControles(false);

            return true;
        }

        /// <summary>
        /// Saves the record bound to the data page. On failure the message comes first from the
        /// record's own error, then from the captured validation text, then from a fixed text. Both
        /// sources are cleared after the warning. On success it saves the consolidated selection
        /// and records whether one is defined.
        /// </summary>
        private Boolean SavePaginaDatos()
        {
            var loControlPaginaGeneral = ((EmpresaAsistenteDatosEmpresa)_oPagina._ControlPagina);

            if (loControlPaginaGeneral._DatosEmpresa == null)
            {
                return false;
            }

            EmpresaPaginaGeneralDatosGenerales loControlDatos = loControlPaginaGeneral._DatosEmpresa;

            if (loControlDatos._ewMante == null)
            {
                return false;
            }

            // The handler is attached on each save call. It only overwrites _cErroresCapturados,
            // so running it more than once gives the same text.
            loControlDatos._ewMante.OnErrorValidation += _ewMante_OnErrorValidation;

            if (!loControlDatos._ewMante._Save())
            {
                String lcMensaje = String.IsNullOrWhiteSpace(loControlDatos._ewMante._Error_Message)
                        ? _cErroresCapturados : loControlDatos._ewMante._Error_Message;

                if (String.IsNullOrWhiteSpace(lcMensaje))
                {
                    lcMensaje = "No ha sido posible guardar los cambios, revise la información introducida.";
                }

                _MessageBox(
                        lcMensaje,
                        "Asistente empresa",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);

                loControlDatos._ewMante._Error_Message = _cErroresCapturados = "";

                return false;
            }

            loControlPaginaGeneral._GuardarDatosConsolidadas(false);
            _lConsolidacionDefinida = loControlPaginaGeneral._ConsolidacionDefinida;

            return true;
        }

        /// <summary>
        /// Keeps only the first validation message plus a newline. A null or empty list leaves the
        /// previous text unchanged.
        /// </summary>
        private void _ewMante_OnErrorValidation(object sender, EventValidation e)
        {
            if (e.Validations != null && e.Validations.Count > 0)
            {
                _cErroresCapturados = e.Validations[0].ErrorMessage + Environment.NewLine;
            }
        }

        /// <summary>
        /// Stores the add-on selection so _FinishWizard can install it later.
        /// </summary>
        private Boolean SavePaginaAddons()
        {
            var loControl = (EmpresaAsistenteAddons)_oPagina._ControlPagina;
            _oSetupAddons = loControl._ObtenerSetupAddons();
            return true;
        }

        /// <summary>
        /// Hands the shared company to the default values page; a null control is treated as
        /// success.
        /// </summary>
        private Boolean LoadPaginaValoresDefecto(Object toControl)
        {
            if (toControl == null)
            {
                return true;
            }

            EmpresaAsistenteValoresDefecto loControlValores = (EmpresaAsistenteValoresDefecto)toControl;

            if (loControlValores == null)
            {
                return false;
            }

            loControlValores._Load(_oEmpresa);

            return true;
        }

        /// <summary>
        /// tnIndex is the sub-page shown by the multi-page control. When sales settings apply and
        /// the index is 1, series, direct-invoice series, price list and warehouse are checked in
        /// that order, and only the first missing one is reported. For example, index 0 or an
        /// accounting-only setup goes straight to the save.
        /// </summary>
        private Boolean SavePaginaValoresDefecto(Int32 tnIndex)
        {
            if (!_lSoloContabilidad && tnIndex == 1)
            {
                if (String.IsNullOrWhiteSpace(_oEmpresa._LetraPorDefecto))
                {
                    _MessageBox(
                            "Debe especificar la serie por defecto.",
                            "Atención",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                    return false;
                }
                else if (String.IsNullOrWhiteSpace(_oEmpresa._LetraFacturaDirecta))
                {
                    _MessageBox(
                            "Debe especificar la serie para albaranes automáticos.",
                            "Atención",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                    return false;
                }
                else if (String.IsNullOrWhiteSpace(_oEmpresa._TarifaPret))
                {
                    _MessageBox(
                            "Debe especificar la tarifa por defecto.",
                            "Atención",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                    return false;
                }
                else if (String.IsNullOrWhiteSpace(_oEmpresa._AlmacenPorDefecto))
                {
                    _MessageBox(
                            "Debe especificar el almacén por defecto.",
                            "Atención",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            return _oEmpresa._Save();
        }

        /// <summary>
        /// Binds the options page to the shared company in assistant mode, with 22 pixels of top
        /// padding.
        /// </summary>
        private Boolean LoadPaginaOpcionesConfiguracion(Object toControl)
        {
            if (toControl == null)
            {
                return true;
            }

            EmpresaPaginaOpciones loControlOpciones = (EmpresaPaginaOpciones)toControl;

            if (loControlOpciones == null)
            {
                return false;
            }

            loControlOpciones.Padding = new Padding(0, 22, 0, 0);
            loControlOpciones._Asistente = true;
            loControlOpciones._ewMante = _oEmpresa;
            loControlOpciones._Binding();

            return true;
        }

        /// <summary>
        /// Saves the shared company, which the options page edited through its binding.
        /// </summary>
        private Boolean SavePaginaOpcionesConfiguracion()
        {
            return _oEmpresa._Save();
        }

        /// <summary>
        /// Fails only when the add-on load has finished with an error. A load that is still running
        /// counts as success.
        /// </summary>
        private Boolean LoadPaginaAddons(Object toControl)
        {
            if (toControl == null)
            {
                return true;
            }

            var loControl = (EmpresaAsistenteAddons)toControl;

            if (loControl == null)
            {
                return true;
            }

            var loSetupAddons = loControl._ObtenerSetupAddons();

            if (loSetupAddons._lCargaFinalizada && loSetupAddons._lCargaError)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a new group object on each load, for the created group or for the starting group
        /// when none was created.
        /// </summary>
        private Boolean LoadPaginaDatosGrupo(Object toControl)
        {
            if (toControl == null)
            {
                return true;
            }

            String lcGrupoEmpresa = String.IsNullOrWhiteSpace(_cGrupoCreado) ? _cGrupoInicial : _cGrupoCreado;
            _oGrupoEmpresa = new GrupoEmpresa(lcGrupoEmpresa);
            ((EmpresaAsistenteOpcionesGrupo)toControl)._GrupoEmpresa = _oGrupoEmpresa;

            return true;
        }

        /// <summary>
        /// Saves the group only when its page was loaded; otherwise there is nothing to write and
        /// it returns true.
        /// </summary>
        private Boolean SavePaginaDatosGrupo()
        {
            if (_oGrupoEmpresa != null)
            {
                return _oGrupoEmpresa._Save();
            }

            return true;
        }

        #endregion

        #region Controles

        /// <summary>
        /// Deletes a company while reporting progress through the worker. For example, with 4
        /// cached modules the total is 116 + 4 = 120 steps. The progress fields are reset
        /// afterwards. A blank code returns false without deleting.
        /// </summary>
        private Boolean EliminarEmpresa(String tcEmpresa, BackgroundWorker toWorker)
        {
            Boolean lEliminada = false;

            if (!String.IsNullOrWhiteSpace(tcEmpresa))
            {
                var loEmpresa = new Empresa(tcEmpresa);
                loEmpresa._Worker = toWorker;
                loEmpresa._TotalPasosProgreso = 116 + DB._dicCacheModulos.Count;
                loEmpresa._PasoProgreso = 0;
                lEliminada = loEmpresa._Delete();

                loEmpresa._Worker = null;
                loEmpresa._TotalPasosProgreso = 0;
                loEmpresa._PasoProgreso = 0;
            }

            return lEliminada;
        }

        #endregion

        #region Propiedades públicas

        /// <summary>
        /// The company edited or created by the wizard; null if none was loaded.
        /// </summary>
        public Empresa _Empresa
        {
            get { return _oEmpresa; }
        }

        #endregion

        #region Eventos de controles

        /// <summary>
        /// Reloads the desktop only when a created group or company code is still set and differs
        /// from the starting one. For example, an empty _cGrupoCreado and a _cEmpresaCreada equal
        /// to _cEmpresaInicial trigger no reload.
        /// </summary>
        private void frmEmpresaAsistente_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((!String.IsNullOrWhiteSpace(_cGrupoCreado) && _cGrupoCreado != _cGrupoInicial) ||
                (!String.IsNullOrWhiteSpace(_cEmpresaCreada) && _cEmpresaCreada != _cEmpresaInicial))
            {
                // Si se ha cancelado el asistente y se ha creado una nueva empresa, asegurar que el rótulo de la empresa actual esté
                // actualizado. Esto se hace así, porque desde el asistente no cargamos el nuevo grupo/empresa de forma inmediata.
                var loControlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

                if (loControlador != null)
                {
                    loControlador._LoadDesktop(0);
                }
            }
        }

        #endregion

        #region Funciones privadas

        /// <summary>
        /// Falls back to the page control when the add-ons page was never saved. It installs only
        /// when something is selected, using the number of selections as the progress total, and
        /// then copies the menu and restart flags. Any setup message is shown even when nothing was
        /// installed.
        /// </summary>
        private void InstalacionAddons(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            if (_oSetupAddons == null && toPagina._ControlPagina is EmpresaAsistenteAddons)
            {
                var loControlAddons = (EmpresaAsistenteAddons)toPagina._ControlPagina;
                _oSetupAddons = loControlAddons._ObtenerSetupAddons();
            }

            if (_oSetupAddons != null && _oSetupAddons._DicAddonsSeleccionados != null && _oSetupAddons._DicAddonsSeleccionados.Count > 0)
            {
                _oSetupAddons._Worker = toWorker;
                _oSetupAddons._TotalPasosProgreso = _oSetupAddons._DicAddonsSeleccionados.Count;
                _oSetupAddons._PasoProgreso = 0;
                _oSetupAddons._InstalarAddonsAsistente();
                _oSetupAddons._Worker = null;
                _oSetupAddons._TotalPasosProgreso = 0;
                _oSetupAddons._PasoProgreso = 0;

                _ActuaMenu = _oSetupAddons._ActuaMenu;
                _Reiniciar = _oSetupAddons._Reiniciar;
            }

            if (_oSetupAddons != null && !String.IsNullOrWhiteSpace(_oSetupAddons._Mensaje))
            {
                _MessageBox(
                        _oSetupAddons._Mensaje,
                        "Asistente empresa",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Looks for widgets whose exact type is BarraInferior (GetType equality skips subclasses)
        /// and refreshes only the first one because of the break. Invoke moves the refresh to the
        /// control's thread when the caller is on a background thread.
        /// </summary>
        private void ActualizarBarraInferior()
        {
            var loControlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            if (loControlador != null)
            {
                List<Control> loListado = loControlador._GetWidgets().AsEnumerable()
                        .Where(c => c.GetType() == typeof(BarraInferior)).ToList();

                if (loListado.Count > 0)
                {
                    foreach (BarraInferior loControl in loListado)
                    {
                        MethodInvoker lMetodo = new MethodInvoker(() =>
                        {
                            loControl._OnRefresh();
                        });

                        if (loControl.InvokeRequired)
                        {
                            loControl.Invoke(lMetodo);
                        }
                        else
                        {
                            lMetodo();
                        }

                        break;
                    }
                }
            }
        }
        
        #endregion
        

        #region Funciones protegidas

        /// <summary>
        /// Loads a separate instance of the company by code and marks every general option row with
        /// asistente=true as modified. A later _Save of this copy then writes those options back,
        /// which is how cancel restores them.
        /// </summary>
        protected internal Empresa CrearCopiaEmpresa(String tcCodigo)
        {
            Empresa loEmpresaCopia = new Empresa()
            {
                _Codigo = tcCodigo
            };

            loEmpresaCopia._Load();

            // Marcar todas las opciones generales de empresa como modificadas por si en algún momento hay que resetearlas.
            loEmpresaCopia._OpcionesGenerales.Select(("asistente=true")).ToList().ForEach(row => row["modificado"] = true);

            return loEmpresaCopia;
        }

        #endregion

        #region Funciones heredadas

        /// <summary>
        /// Routes to the page's Load method. Names with no case, such as pgFinalizar, return true.
        /// </summary>
        protected internal override Boolean _LoadWizardPage(String tcNombrePagina, Object toControl)
        {
            Boolean lRetorno = true;

            switch (tcNombrePagina)
            {
                case "pgGrupo":
                    lRetorno = LoadPaginaGrupo(toControl);
                    break;
                case "pgDatosEmpresa":
                    lRetorno = LoadPaginaDatos(toControl);
                    break;
                case "pgDatosGrupo":
                    lRetorno = LoadPaginaDatosGrupo(toControl);
                    break;
                case "pgAddons":
                    lRetorno = LoadPaginaAddons(toControl);
                    break;
                case "pgValoresDefecto":
                    lRetorno = LoadPaginaValoresDefecto(toControl);
                    break;
                case "pgOpcionesConfiguracion":
                    lRetorno = LoadPaginaOpcionesConfiguracion(toControl);
                    break;
            }

            return lRetorno;
        }

        /// <summary>
        /// Only the company data page has a post-load step.
        /// </summary>
        protected internal override Boolean _LoadWizardPageAfter(String tcNombrePagina, Object toControl)
        {
            Boolean lRetorno = true;

            if (tcNombrePagina == "pgDatosEmpresa")
            {
                lRetorno = LoadPaginaDatosAfter(toControl);
            }

            return lRetorno;
        }

        /// <summary>
        /// Pages without a control return true and leave _oPagina and _oWorker untouched. The
        /// sub-page index is read only from MultiPagesWizard controls and is 0 otherwise.
        /// pgFinalizar has no case and returns true.
        /// </summary>
        protected internal override Boolean _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            Boolean lRetorno = true;
            Int32 lnIndex = 0;

            if (toPagina._ControlPagina == null)
            {
                return true;
            }

            _oPagina = toPagina;
            _oWorker = toWorker;

            if (_oPagina._ControlPagina is MultiPagesWizard)
            {
                lnIndex = ((MultiPagesWizard)_oPagina._ControlPagina)._Index;
            }

            switch (toPagina._NombrePagina)
            {
                case "pgGrupo":
                    lRetorno = SavePaginaGrupo();
                    break;
                case "pgDatosEmpresa":
                    lRetorno = SavePaginaDatos();
                    break;
                case "pgAddons":
                    lRetorno = SavePaginaAddons();
                    break;
                case "pgDatosGrupo":
                    lRetorno = SavePaginaDatosGrupo();
                    break;
                case "pgOpcionesConfiguracion":
                    lRetorno = SavePaginaOpcionesConfiguracion();
                    break;
                case "pgValoresDefecto":
                    lRetorno = SavePaginaValoresDefecto(lnIndex);
                    break;
            }

            return lRetorno;
        }

        /// <summary>
        /// Undoes in priority order. A created group is left by switching back and then deleted
        /// along with its company. Otherwise a company created in the current group is deleted and
        /// the user is switched back. Otherwise the snapshot is saved to restore an edited company.
        /// It always returns true.
        /// </summary>
        protected internal override Boolean _CancelWizard(BackgroundWorker toWorker)
        {
            if (!String.IsNullOrWhiteSpace(_cGrupoCreado))
            {
                //If a group was created, switch to previous group before deleting group.
                var loGrupoEmpresaSel = new brinoria.usuario.GrupoEmpresaSel();
                loGrupoEmpresaSel._CambiarGrupo(_cGrupoInicial, _cEmpresaInicial, false);

                var loControlDatosGrupo = new EmpresaAsistenteCrearEmpresa();
                loControlDatosGrupo._BorrarGrupoEmpresa(_cGrupoCreado, toWorker);

                _cGrupoCreado = _cEmpresaCreada = "";
            }
            else if (!String.IsNullOrWhiteSpace(_cEmpresaCreada))
            {
                EliminarEmpresa(_cEmpresaCreada, toWorker);
                brinoria.usuario.Usuario._This._Cambiar_Empresa(_cEmpresaInicial);
                _cEmpresaCreada = "";
            }
            else if (_oEmpresaCopia != null)
            {
                _oEmpresaCopia._Save();
            }

            return true;
        }

        /// <summary>
        /// A key that is empty or not an integer does nothing. Otherwise the video is looked up for
        /// the current user; an empty result shows a connection warning. It always returns true.
        /// </summary>
        protected internal override Boolean _ShowVideo(String tcNombrePagina, String tcKeyLink)
        {
            Int32 lnKeyLink;

            if (!String.IsNullOrEmpty(tcKeyLink) && Int32.TryParse(tcKeyLink, out lnKeyLink))
            {
                OnBoardingControllerSage50 loOnBoardingController = new OnBoardingControllerSage50();
                String lcVideo;
                String lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

                loOnBoardingController._InicializarPropiedades(lcUsuario);
                lcVideo = loOnBoardingController._ObtenerVideo(lnKeyLink);

                if (!String.IsNullOrEmpty(lcVideo.Trim()))
                {
                    // A window that is still playing is brought forward and reused; in every other
                    // case a new one is created for this video.
                    if (_oForm != null && !_oForm.IsDisposed && _oForm._PlayingVideo)
                    {
                        _oForm.BringToFront();
                        _oForm.Focus();
                    }
                    else
                    {
                        _oForm = new FormOnBoarding(lcVideo);
                    }

                    _oForm.Owner = this;
                    _oForm.Show();
                }
                else
                {
                    _MessageBox("Se ha producido un error, por favor revise su conexión de internet.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            return true;
        }

        /// <summary>
        /// Does nothing and returns true when no company is loaded. Otherwise it checks the
        /// consolidation choice and the default values when finishing on those pages, saves,
        /// installs add-ons and records the follow-up flag. It also switches the user back to the
        /// starting company when a company was configured inside the current group.
        /// </summary>
        protected internal override Boolean _FinishWizard(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            if (_oEmpresa != null)
            {
                if (toPagina._ControlPagina != null && toPagina._ControlPagina is EmpresaAsistenteDatosEmpresa)
                {
                    var loControlPagina = ((EmpresaAsistenteDatosEmpresa)toPagina._ControlPagina);

                    if (loControlPagina != null)
                    {
                        // Finishing on the data page saves its consolidated selection first, so
                        // the check below sees the current choice.
                        loControlPagina._GuardarDatosConsolidadas(false);
                        _lConsolidacionDefinida = loControlPagina._ConsolidacionDefinida;
                    }
                }

                // A consolidated company with no companies chosen blocks finishing.
                if (_oEmpresa._Tipo == "Consolidada" && !_lConsolidacionDefinida)
                {
                    _MessageBox(
                            "Es necesario que elija las empresas a consolidar en el paso 'Datos de empresa' apartado 'Consolidada'.",
                            "Asistente empresa",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);

                    return false;
                }

                if (toPagina._ControlPagina != null && toPagina._ControlPagina is EmpresaAsistenteValoresDefecto)
                {
                    var loControlPagina = ((EmpresaAsistenteValoresDefecto)toPagina._ControlPagina);

                    // Finishing on the default values page runs that page's checks and save for
                    // its current sub-page.
                    if (loControlPagina != null && !SavePaginaValoresDefecto(loControlPagina._Index))
                    {
                        return false;
                    }
                }

                if (_oEmpresa != null)
                {
                    // Saved again whatever page the user finished on, so edits from the last page
                    // visited are written.
                    _oEmpresa._Save();
                }

                // Add-ons are installed after the company save, using the worker passed in for
                // progress.
                InstalacionAddons(toPagina, toWorker);

                // Si el usuario en el paso anterior marcó que quería hacer más configuraciones, entonces presentar el mantenimiento de la empresa a continuación.
                if (toPagina._ControlPagina != null && toPagina._ControlPagina is EmpresaAsistenteFinalizar)
                {
                    var loControlPagina = ((EmpresaAsistenteFinalizar)toPagina._ControlPagina);

                    if (loControlPagina != null && loControlPagina._ConfiguracionAvanzada)
                    {
                        _PresentarEmpresa = true;
                    }
                }

                // Asegurar que no vuelve a salir el asistente la próxima vez que se entra al AICG.
                EW_GLOBAL._SaveDbVariable("ASIS_EMPRESA", false, "C", "");

                // Si es una configuración de empresa en el mismo grupo, asegurarnos que la barra inferior está actualizada después de eso.
                if (String.IsNullOrWhiteSpace(_cGrupoCreado) && _cEmpresaInicial != Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim())
                {
                    // For example, starting in company "01" and creating "02" in the same group
                    // leaves "02" active. Here the user is switched back to "01" and the bottom
                    // bar is refreshed.
                    brinoria.usuario.Usuario._This._Cambiar_Empresa(_cEmpresaInicial);
                    ActualizarBarraInferior();
                }
            }

            return true;
        }

        #endregion


    }
}
