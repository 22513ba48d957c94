/*
 * Adds an offline articles tab and offline bookkeeping to the article maintenance.
 * FormManteExtArticulooffline builds the offlinePaginaArticulos control, wires its
 * mantegrid_articulos grid into the articulosOffline relation held by ManteExtArticulooffline,
 * loads it, and adds the tab only when the current company is active offline.
 * ManteExtArticulooffline hooks the maintenance's Load, Save and Delete, and each hook checks its
 * phase through _eBeforeAfter. Before-phase saves validate the tab and prepare initial records,
 * After-phase saves rebind the tab, and Before-phase deletes queue a net delete and clear the
 * CTRL_ART control row. GetWhereClause restricts queries to the current company.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Visual.UserControls;
using brinoria.articulo;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace gardenix.offline.Negocio.Mantes
{
    /// <summary>
    /// Form-side half of the extension. The constructor reuses the instance the base exposes as
    /// _ExtensionMante rather than creating one, so both halves share the same tab control and
    /// relation.
    /// </summary>
    public class FormManteExtArticulooffline : _ExtensionFormMante
    {
        /// <summary>
        /// Company code, read once per form from the global wc_empresa variable; the constructor
        /// uses it to decide whether the tab is shown.
        /// </summary>
        readonly string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        ManteExtArticulooffline extensionMante;

        /// <summary>
        /// Stays true when the constructor returns early because no extension is attached;
        /// otherwise it holds the result of the offline-company check.
        /// </summary>
        public bool _VisibleArticulooffline = true;

        OfflineConfig _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
        public FormManteExtArticulooffline(FormMante _formMante, IModulo toAddon) : base(_formMante, toAddon)
        {
            extensionMante = (ManteExtArticulooffline)_ExtensionMante;

            // Without the extension there is no relation or tab to wire, so construction stops
            // here and no tab is added.
            if (extensionMante is null)
            {
                return;
            }

            offlinePaginaArticulos usercontrolTabManteArticulos = new offlinePaginaArticulos(extensionMante);
            extensionMante.usercontrolTabManteBase = usercontrolTabManteArticulos;
            // The grid is looked up by name inside the new user control and assigned to the
            // relation before _Load is called.
            extensionMante.ManteTRelarticulos._Grid = extensionMante.usercontrolTabManteBase.Controls["mantegrid_articulos"];
            extensionMante._Load();

            _VisibleArticulooffline = _offlineConfig._ComprobarEsEmpresaActivaOffline(cEmpresa);// vemos si es empresa activa, si es asi, el pestanya la visualizamos.


            if (_VisibleArticulooffline) //Y HEMOS DE DETERMINAR SI LA EMPO EN CUESTION ES UNA EMPO OFFLINE
            {
                _AgregarTabAddon(usercontrolTabManteArticulos); //PARA QUE REALMENTE SE AÑADA EL CONTROL
            }
        }

    }
    /// <summary>
    /// Data-side half. It registers the articulosOffline relation on the main maintenance and keeps
    /// the offline control table CTRL_ART in step with article saves and deletes. Its own table is
    /// sucurart in the offline database, keyed by sucursal.
    /// </summary>
    public class ManteExtArticulooffline : ManteExtGenerico
    {
        public articulosOffline ManteTRelarticulos;
        public offlinePaginaArticulos usercontrolTabManteBase;

        /// <summary>
        /// The control table name and relation id 10 identify articles in the OfflineConfig calls
        /// made by _Load and _Delete.
        /// </summary>
        readonly string tablaExtendida = "CTRL_ART";
        readonly int idTabrel = 10;

        private Articulo oArticulo;
        private readonly ewMante mantePrincipal;
        private readonly FormMante formMante;
        private readonly Empresa _oEmpresa;
        ConfManteArticulos cnf;

        /// <summary>
        /// Used when attaching to a running maintenance. The new articulosOffline relation is both
        /// kept here and added to the main maintenance, so the form constructor can later give it
        /// its grid.
        /// </summary>
        public ManteExtArticulooffline(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
            articulosOffline articulosOffline = new articulosOffline();
            ManteTRelarticulos = articulosOffline;
            _Mante._AddManteTRel(articulosOffline);
        }

        public ManteExtArticulooffline(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            _oEmpresa = EW_GLOBAL._Empresa;
            _Tabla = "sucurart";
            _DataBase = "offline";
            _Clave = "sucursal";
        }



        /// <summary>
        /// Keeps the form and its ewMante; this overload does not set _Mante.
        /// </summary>
        public ManteExtArticulooffline(FormMante toForm, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            formMante = toForm;
            mantePrincipal = toForm._ewMante;
        }



        /// <summary>
        /// When the base load succeeds in the After phase, the record's exercise and code are
        /// quoted with SQLString and passed, together with id 10 and CTRL_ART, to
        /// SoloLecturaOffline. The base result is returned unchanged.
        /// </summary>
        public override bool _Load()
        {
            var lResult = base._Load();
            if (lResult && _eBeforeAfter == TipoExecute.After)
            {
                var dictionaryCondiciones = new Dictionary<string, string>
                {
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio) },
                    { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) }
                };
                var idTabrel_ = new List<string> { _manteExtGenericoDA.SQLString(idTabrel) };

                SoloLecturaOffline(idTabrel_, tablaExtendida, dictionaryCondiciones);
                
            }
            return lResult;
        }

        /// <summary>
        /// Returns the base save result, except when tab validation fails in the Before phase.
        /// </summary>
        public override bool _Save()
        {
            var lResult = base._Save();
            // The article and its ConfManteArticulos are built lazily from _Mante on the first
            // save and reused on later calls.
            if (oArticulo is null)
            {
                oArticulo = (Articulo)_Mante;
                cnf = new ConfManteArticulos(oArticulo);
            }

            // In the Before phase, a failed tab validation brings the offline tab to the front and
            // aborts the save with false. When there is no tab, validation is skipped and only
            // RegistrosIniciales runs.
            if (lResult && _eBeforeAfter == TipoExecute.Before)
            {
                if (usercontrolTabManteBase != null)
                {
                    if (!ManteTRelarticulos._Validate())
                    {
                        _ActivaPestana();
                        return false;
                    }
                }
                cnf.RegistrosIniciales();
            }

            // In the After phase, the tab is rebound to the saved data before the detail deletion
            // checks run.
            if (lResult && _eBeforeAfter == TipoExecute.After)
            {
                if (usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._Binding();
                }
                cnf.ComprobacionesEliminacionDetalles();              
            }           
            return lResult;
        }

        /// <summary>
        /// Rows for this article in sucurart are deleted first, before any state check, so they are
        /// removed even for a record still being entered. For such records, or when the code is
        /// empty, the method returns true whatever the earlier results were.
        /// </summary>
        public override bool _Delete()
        {
            var lResultDeleteData = ControlBorradosArticulosSucursal();
            var lResult = lResultDeleteData;

            if(((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo) 
            {
                if (oArticulo is null)
                {
                    oArticulo = (Articulo)_Mante;
                }
                lResult = base._Delete();
                if(!string.IsNullOrEmpty(oArticulo._Codigo))
                {
                    #region controlar borrado
                    // Runs only in the Before phase and only when id 10 passes
                    // CondicionControlMantenimiento. If CTRL_ART holds the article for this
                    // exercise, a net delete of the ARTICULO table is queued with a where clause
                    // on its code. The control row is removed either way.
                    if (lResult && _eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oArticulo._Codigo, cEjercicio))
                        {
                            _offlineConfig.InsertDeleteNet("ARTICULO", oArticulo._DataBase, oArticulo._Tabla, 1, cEjercicio,
                                                           " Where codigo = " + _manteExtGenericoDA.SQLString(oArticulo._Codigo));
                        }
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oArticulo._Codigo, "codigo", cEjercicio);
                    }
                    #endregion controlar borrado
                    return lResult;
                }
            }
            return true;
        }

        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            if (usercontrolTabManteBase != null)
            {
                usercontrolTabManteBase._BloquearControles(tlReadOnly);
            }
        }

        /// <summary>
        /// Appends the company filter to whatever the base clause produces, so a base clause X
        /// becomes X And EMPRESA = followed by the quoted company code.
        /// </summary>
        public override string GetWhereClause()
        {
            return base.GetWhereClause() + $" And EMPRESA = {_manteExtGenericoDA.SQLString(cEmpresa)}";
        }

        /// <summary>
        /// Switches the form first to the tpModulos page of ewtcPaginas and then to the add-on page
        /// named by OFFLINE._NombreAddOn, so a failed validation shows the offending tab. Any
        /// missing control stops the walk silently.
        /// </summary>
        private void _ActivaPestana()
        {
            FormBase toFormRaiz = (FormBase)usercontrolTabManteBase.ParentForm;
            if (toFormRaiz != null)
            {
                var lcTabControlPagina = (TabControl)toFormRaiz._FindControl("ewtcPaginas");
                if (lcTabControlPagina != null)
                {
                    lcTabControlPagina.SelectedTab = lcTabControlPagina.TabPages["tpModulos"];
                    var lcTabControlModulos = (TabControl)toFormRaiz._FindControl("ewtcModulos");
                    if (lcTabControlModulos != null)
                    {
                        lcTabControlModulos.SelectedTab = lcTabControlModulos.TabPages[OFFLINE._NombreAddOn];
                    }
                }
            }
        }


        /// <summary>
        /// Passes the current maintenance code to the data access layer and returns its result as
        /// the starting value of the delete.
        /// </summary>
        private bool ControlBorradosArticulosSucursal() 
        {
            return _manteExtGenericoDA.DeleteFromSucurArt(_Mante._Codigo);   
        }
    }

}
