using System;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using brinoria.db;
using ew = brinoria.functions.FUNCTIONS;
using brinoria.@global;
using brinoria.botones.Clases;
using System.Management;
using brinoria.interficies;
using System.Windows.Forms.DataVisualization.Charting;
using brinoria.formul.Forms;
using System.Web.UI;
using additionals = brinoria.@global.EW_GLOBAL;

namespace brinoria.ewbase
{
    /// <summary>
    /// Representa un mantenimiento de alguna entidad
    /// </summary>
    public partial class ewMante : ewEntidad, IMante, IDisposable, IGestionDocumental
	{

        #region PROPIEDADES

        #endregion

		#region FUNCIONES PUBLIC


		public void _InicializarFormMante()
		{
			// A form that has been closed and disposed cannot be shown again, so a new one is
			// built from _FormManteBaseType.
			if (_FormMante == null || ((Form)_FormMante).IsDisposed)
			{
				_FormMante = Activator.CreateInstance(_FormManteBaseType);
			}
			
			if (_FormMante != null)
			{
				// Subscribers get the form before _ewMante is assigned below, so they must not
				// depend on that link yet.
				if(_FormMante_Created != null) _FormMante_Created(_FormMante);
			}

			((dynamic)_FormMante)._ewMante = this;

        }

        private void InicializarEventos()
		{

            _Error_Message_After += ewMante__Error_Message_After;
            _Info_Message_After += ewMante__Info_Message_After;
        }

		private void CargarFormulario(Form toParent = null)
		{
            // Set before the form is created, so it is already true when the form reads it during
            // construction.
            _lTodos = true;

            _InicializarFormMante();

            // A zero access level means nothing is shown: no title is set, no close handler is
            // attached and the form stays hidden.
            if (((dynamic)_FormMante)._NivelAcceso != 0)
			{
				if (!string.IsNullOrWhiteSpace(_cTituloMantenimiento))
				{
					// The read-only check also asks the extensions, so any of them can add the
					// read-only suffix to the title.
					if (_Evaluar_ReadOnly())
						((dynamic)_FormMante).Text = _cTituloMantenimiento + " (Sólo lectura) ";
					else
						((dynamic)_FormMante).Text = _cTituloMantenimiento;
				}

				if(!string.IsNullOrWhiteSpace(_cTituloCabecera))
					((dynamic)_FormMante)._TituloCabecera = _cTituloCabecera;

                if (!string.IsNullOrWhiteSpace(_cTituloMenu))
                    ((dynamic)_FormMante)._TituloMenu = _cTituloMenu;

                ((FormMante)_FormMante).FormClosing += ewMante_FormClosing;
				// With wl_sage50 set, the form is shown through its own _Show or _ShowDialog, and
				// toParent is ignored. Otherwise it is always shown as a modal dialog over
				// toParent.
				if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
				{
					if (_ForzarShowDialog)
					{
						((dynamic)_FormMante)._ShowDialog();
					}
					else
					{
						((dynamic)_FormMante)._Show();
					}
				}
				else
				{
					((dynamic)_FormMante).ShowDialog(toParent);
				}
			}
		}

        protected void ewMante_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (OnFormClose != null)
                OnFormClose(sender, e);
        }

        /// <summary>
        /// Permite mostrar una gráfica relacionada con el mantenimiento
        /// </summary>
        public virtual void _Show_Grafica(string tcNombreGrafica = "")
        {
            // With no chart configured, the method does nothing, even if tcNombreGrafica is given.
            if (!string.IsNullOrWhiteSpace(_Grafica))
            {
            
                using (btGraficas btGraf = new btGraficas())
                {
                    if (string.IsNullOrWhiteSpace(tcNombreGrafica))
                    {
                        btGraf._NombreListado = _Grafica;
                    }
                    else
                    {
                        btGraf._NombreListado = tcNombreGrafica;
                    }
                    if (!string.IsNullOrWhiteSpace(_Graf_Fil))
					{
                        var lconfiguradorFiltroVisual = new brinoria.listados.Clases.ConfiguradorFiltroVisual();
                        lconfiguradorFiltroVisual._Unico = _Obtener_Codigo_Grafica();
                        Dictionary<String, object> valoresDefecto = new Dictionary<string, object>();
						// The filter is keyed by the _Graf_Fil name and restricted to the single
						// code from _Obtener_Codigo_Grafica. The units/amount option is preset to
						// 1 alongside it.
						valoresDefecto.Add(_Graf_Fil, lconfiguradorFiltroVisual);
                        valoresDefecto.Add("opgunidadesimporte", 1);
                        btGraf._DefaultValues = valoresDefecto;
                    }                
                    // Overriding _Evento_ShowGrafica_before lets a subclass change the listing
                    // form or cancel the chart before PerformClick opens it.
                    btGraf._Evento_ShowGrafica_before += _Evento_ShowGrafica_before;
					btGraf.PerformClick();
                }
            }

        }

        /// <summary>
        /// Permite sobrescribir el código a enviar a la gráfica, por defecto _codigo
        /// </summary>
        /// <returns></returns>
        public virtual string _Obtener_Codigo_Grafica()
        {
            return _Codigo;
        }

        /// <summary>
        /// Evento que se ejecuta antes de mostrar la gráfica propia del formulario previa a las gráficas de las plantillas de sistema
        /// </summary>
        /// <param name="sender">ewMante del que se ha llamado el evento</param>
        /// <param name="toForm">Representa el formulario del listado que se va a mostrar</param>
        /// <param name="tlOk">Permite evitar que se muestre el listado de la gráfica</param>
        public virtual void _Evento_ShowGrafica_before(object sender, ref FormListado toForm, ref bool tlOk)
        {
             
        }

        #endregion

        public new Dictionary<string, object> _GetPropiedades()
        {
            Dictionary<string, object> rdic = null;

            // These members are left out of the generic property dump. _Addons is instead added
            // below as one nested dictionary per extension.
            List<string> lnoControls = new List<string>()
            {
                "_Addons",
                "_CarregantDocGuardat",
                "_DescarregantDocument",
                "_KeyCopy",
            };


            rdic = brinoria.functions.FUNCTIONS._GetPropiedades(this, lnoControls);

            if (_Addons.Count > 0)
            {
                Dictionary<string, object> lAddons = new Dictionary<string, object>();

                _ExtensionMante lAddon = null;

                foreach (var item in _Addons)
                {
                    try
                    {
                        // The hard cast throws for entries that are not _ExtensionMante. The empty
                        // catch then simply leaves that extension out.
                        lAddon = (_ExtensionMante)item.Value;

                        if (lAddon != null)
                        {
                            lAddons.Add(item.Key, lAddon._GetPropiedades());
                        }
                    }
                    catch (Exception) { }                    
                }

                // The key is added only when at least one extension returned its properties. A
                // dump with an empty "_Addons" entry never happens.
                if (lAddons?.Count > 0)
                {
                    rdic.Add("_Addons", lAddons);
                }
            }


            return rdic;
        }

        #region IDISPOSABLE

        ~ewMante()
        {
            // No canviau aquest codi. Col·loqueu el codi de neteja en Dispose(disposing As Boolean).
            Dispose(false);
        }


            protected virtual void Dispose(bool disposing)
            {
                // Child records are released only on an explicit Dispose. The finalizer passes
                // false, so it never touches _ListewManteTRel, which may already have been
                // collected.
                if (disposing && !disposedValue)
                {
                    foreach (IManteTRel item in _ListewManteTRel)
                    {
                        item.Dispose();
                    }
                    // Set after the loop, so if a child's Dispose throws, the flag stays false and
                    // a later call walks the list again.
                    disposedValue = true;
                }
            }



        public void Dispose()
            {
            // No canviau aquest codi. Poseu el codi de neteja en el mètode Dispose(disposing As Boolean) de dalt.
            Dispose(true);
        }

        #endregion
        #region ADDONS


        /// <summary>
        /// Carregar objestos de tipus ExtensionBase si es que hi ha
        /// </summary>
        protected internal void _Addons_Cargar()
        {
            
            // In the Windows Forms designer no extensions are loaded, so a form can open there
            // without loading extension assemblies.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            // Buscar si hi ha Addons a la carpeta de l'espai de nom
            //segons carpeta/nomespai/nomformmante

            CallaBex.S50.Addons.AddonsController.Instance.Commands.CargarExtensiones(this);
        }




        /// <summary>
        /// Ejecutar el metode Duplicar de les extensions si n'hi han
        /// </summary>
        /// <param name="eBeforeAfter">Estat del Duplicar: Before (Abans), After (Després)</param>
        /// <returns></returns>
        protected internal bool _Addons_Duplicar(TipoExecute teBeforeAfter, IDuplicador duplicador)
        {
            bool lOk = true;

            //si no hi ha objectes
            if (_Addons.Count == 0)
                return lOk;


            foreach (var item in _Addons)
            {
                try
                {
                    _ExtensionMante lAddon = (_ExtensionMante)item.Value;

                    lAddon._eBeforeAfter = teBeforeAfter;
                    lAddon._IsNew = _bIsNew;

                         // A false result stops the loop at once and later extensions are not
                         // called. An exception is logged and shown instead, and the loop goes on,
                         // so lOk keeps the last value returned.
                         lOk = lAddon._Duplicar(duplicador);
                
                    //si al mètode Duplicar d'una extensió s'ha retornat el valor false, aturem tot el mètode per evitar que s'avanci
                        if(lOk==false)
                            return lOk;
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    this._Addons_Messagebox(item.Key, "Duplicar", ex.Message);
                }
            }

            return lOk;
        }



        /// <summary>
        /// Ejecutar el metode Duplicar separat a grupos de les extensions si n'hi han
        /// </summary>
        /// <param name="eBeforeAfter">Estat del Duplicar: Before (Abans), After (Després)</param>
        /// <returns></returns>
        protected internal bool _Addons_DuplicarEnGrupos(TipoExecute teBeforeAfter, IDuplicador duplicador)
        {
            bool lOk = true;

            //si no hi ha objectes
            if (_Addons.Count == 0)
                return lOk;


            foreach (var item in _Addons)
            {
                try
                {
                    _ExtensionMante lAddon = (_ExtensionMante)item.Value;

                    lAddon._eBeforeAfter = teBeforeAfter;
                    lAddon._IsNew = _bIsNew;

                        // Same contract as _Addons_Duplicar: a false return stops the remaining
                        // extensions, while an exception is only logged and reported.
                        lOk = lAddon._DuplicarEnGrupos(duplicador);

                    //si al mètode Duplicar d'una extensió s'ha retornat el valor false, aturem tot el mètode per evitar que s'avanci
                    if (lOk == false)
                        return lOk;

                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    this._Addons_Messagebox(item.Key, "Duplicar en grupos", ex.Message);
                }
            }

            return lOk;
        }


        /// <summary>
        /// Ejecutar el metode _Validar_Solo_Lectura de les extensions si n'hi han
        /// </summary>
        /// <returns></returns>
        protected internal bool _Addons_ReadOnly()
        {

            // Starts as false, so with no extensions, or none of the two recognised types, the
            // record is editable.
            bool lOk = false;

            foreach (var item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMante)
                    {
                        _ExtensionMante lAddon = (_ExtensionMante)item.Value;
                        lAddon._IsNew = _bIsNew;

                        // The first extension that reports read-only wins and the rest are not
                        // asked. If an extension throws, it counts as not read-only.
                        if (lAddon._Validar_Solo_Lectura())
                        {
                            //Es evalua una sola lectura, cal parar i retornar
                            return true;
                        }
                    }
                    else if (item.Value is _ExtensionDocStocks)
                    {
                        _ExtensionDocStocks lAddon = (_ExtensionDocStocks)item.Value;
                        lAddon._IsNew = _bIsNew;

                        if (lAddon._Validar_Solo_Lectura())
                        {
                            //Es evalua una sola lectura, cal parar i retornar
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    this._Addons_Messagebox(item.Key, "_Validar_Solo_Lectura", ex.Message);
                }
            }

            return lOk;
        }


        /// <summary>
        /// Ejecutar el metode Save de les extensions si n'hi han
        /// </summary>
        /// <param name="eBeforeAfter">Estat del Save: Before (Abans), After (Després)</param>
        /// <returns></returns>
        protected internal bool _Addons_Save(TipoExecute teBeforeAfter)
        { 
            bool lOk = true;
            _ExtensionMante lAddon = null;


            if (_Addons.Count == 0)
                return true;

            foreach (var item in _Addons)
            {
                try
                {
                    // Entries that are not _ExtensionMante are skipped here and do not veto the
                    // save, even though _Addons_ReadOnly also checks _ExtensionDocStocks.
                    if (item.Value is _ExtensionMante)
                    {
                        lAddon = (_ExtensionMante)item.Value;
                        lAddon._Error_Message = "";
                        lAddon._eBeforeAfter = teBeforeAfter;
                        lAddon._IsNew = _bIsNew;

                            lOk = lAddon._Save();


                        //Si al mètode save d'una extensió retorna false, aturem tot el mètode per evitar que s'aguradi i ens retornem la info errònia.
                        if (lOk == false)
                        {
                            // The extension's message is cleared before each call, so a non-blank
                            // text here always comes from this call. Without one, any earlier
                            // _Error_Message on this object is kept.
                            if (!string.IsNullOrWhiteSpace(lAddon._Error_Message))
                            {
                                this._Error_Message = lAddon._Error_Message;
                            }

                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    this._Addons_Messagebox(item.Key, "Save", ex.Message);
                }
            }


            return lOk;
        }



        /// <summary>
        /// Ejecutar el metode Delete de les extensions si n'hi han
        /// </summary>
        /// <param name="eBeforeAfter">Estat del Delete: Before (Abans), After (Després)</param>
        /// <returns></returns>
        protected internal bool _Addons_Delete(TipoExecute teBeforeAfter)
        {
            bool lOk = true;
            _ExtensionMante lAddon = null;

            if (_Addons.Count == 0)
                return true;

            foreach (var item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMante)
                    {
                        lAddon = (_ExtensionMante)item.Value;
                        lAddon._eBeforeAfter = teBeforeAfter;

                        // _IsNew is not set on the extension before Delete, unlike Save, Duplicar
                        // and the read-only check.
                        lOk = lAddon._Delete();

               
                        //Si al mètode Delete d'una extensió retorna false, aturem tot el mètode per evitar que s'esborri i ens retornem la info errònia.
                        if (lOk == false)
                        {
                            // Unlike Save, the extension's message is copied even when blank, so
                            // it can overwrite an existing error with an empty one.
                            this._Error_Message = lAddon._Error_Message;
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    this._Addons_Messagebox(item.Key, "Delete", ex.Message);
                }
            }

            return lOk;
        }

        #endregion
    }
}
