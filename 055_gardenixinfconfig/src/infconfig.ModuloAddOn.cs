/*
 * Hooks a ConfiguracionInformes object into the host application through three host callbacks.
 * _Extension supplies the company maintenance extension. _BindForm adds a tab showing the
 * configuration to the company form. _Menu adds configurable report entries to the Herramientas
 * menu when its strip starts with Contabilidad, Ventas or Compras. The tab relies on
 * _Extension("empresa") having run before _BindForm("frmempresa"), because it wires the
 * configuration to that extension's maintenance object.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using System.Data;
using brinoria.interficies;
using brinoria.objetos;
using gardenix.infconfig.Negocio.Clases;


namespace gardenix.infconfig
{
    public class infconfig : brinoria.nortatro.Modulo
    {
        public infconfig()
        {
            _Error_Message = "";
        }

        /// <summary>
        /// Set only by _Extension for the "empresa" key; _BindForm reads its _Mante, so it stays
        /// null until that extension has been requested.
        /// </summary>
        private _ExtensionMante _oExtensionManteEmpresa;
        private gardenix.infconfig.Negocio.Clases.ConfiguracionInformes _oConfiguracion;

        #region ----- Properties -----

        /// <summary>
        /// Builds and loads the configuration on first read; a failed _Load copies its error into
        /// _Error_Message, but the object is still cached and returned, so later reads never retry
        /// loading.
        /// </summary>
        public gardenix.infconfig.Negocio.Clases.ConfiguracionInformes _Configuracion
        {
            get
            {
                if (_oConfiguracion == null)
                {
                    _oConfiguracion = new gardenix.infconfig.Negocio.Clases.ConfiguracionInformes();
                    if (!(_oConfiguracion._Load()))
                    {
                        _Error_Message = _oConfiguracion._Error_Message;
                    }
                }

                return _oConfiguracion;
            }
        }

        #endregion


        #region ----- Modulo Functions  -----

        public override bool _Load()
        {
            return base._Load();
        }

        public override bool _Unload()
        {
            return base._Unload();
        }

        public override bool _Update()
        {
            return base._Update();
        }

        #endregion

        #region ----- Zona de Eventos del Modulo -----

        public override void _SQLEXEC_Before(ref string tcSQL, ref bool tlOk)
        {
            base._SQLEXEC_Before(ref tcSQL, ref tlOk);
        }

        public override void _SQLEXEC_After(ref System.Data.DataTable tdtResult)
        {
            base._SQLEXEC_After(ref tdtResult);
        }

        public bool _BajaSuscripcion = false;


        #endregion

        #region ----- Zona de Extensiones Mante -----

        public override object _Extension(string tcKey)
        {
            object oObject = null;
            // Normalizing lets " Empresa " and "EMPRESA" both match; any other key returns null,
            // and every "empresa" call builds a new extension that replaces the stored one.
            tcKey = tcKey.ToLower().Trim();
            switch (tcKey)
            {
                case "empresa":
                    oObject = new gardenix.infconfig.Negocio.Clases.ManteExtEmpresa_InfConfig();
                    _oExtensionManteEmpresa = (_ExtensionMante)oObject;
                    break;
            }
            return oObject;
        }

        #endregion

        #region ----- Zona de Bind del Forms -----

        public override void _BindForm(string tcNombreForm, IFormBase toForm)
        {
            // Same normalization as _Extension; forms other than frmempresa are left untouched.
            tcNombreForm = tcNombreForm.ToLower().Trim();
            switch (tcNombreForm)
            {
                case "frmempresa":

                    try
                    {
                        ewtabcontrol oTabcontrolModulos = (ewtabcontrol)toForm._FindControl("ewtabcontrolModulos");

                        // When the lookup yields null, no tab is added and nothing is logged.
                        if (oTabcontrolModulos != null)
                        {
                            ewTabPage oTabPageOpt = new ewTabPage();
                            oTabPageOpt.Text = _Nombre2.Trim();

                            // Without an earlier _Extension("empresa") this throws on the null
                            // field; that exception, like a failed cast, is caught below and the
                            // form gets no tab.
                            _Configuracion._ewMante = (ewMante)_oExtensionManteEmpresa._Mante;
                            _Configuracion._Visible = true;

                            oTabPageOpt.Font = new System.Drawing.Font("Arial", 8);
                            oTabPageOpt.Controls.Add(_Configuracion._Visual);
                            oTabPageOpt.AutoScroll = true;
                            oTabcontrolModulos.TabPages.Add(oTabPageOpt);
                        }


                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the tab setup are logged and not rethrown.
                        DB.Registrar_Error(ex);                        
                    }

                    break;
                    
            }
        }
        #endregion

        #region ----- Modificaciones sobre indicadores de la aplicación -----    

        public override void _Menu(ToolStripMenuItem tcMenuItem)
        {
            // Exact, case-sensitive match on the item name, ampersand included.
            if (tcMenuItem.Name == "&Herramientas")
            {
               
                //Compruebo que el menú seleccionado pertenece a Contabilidad, Ventas o Compras
                if (tcMenuItem.GetCurrentParent() != null)
                {
                    // Guards the Items[0] access below against an empty parent strip.
                    if (tcMenuItem.GetCurrentParent().Items.Count > 0)
                    {
                        // Text is trimmed but compared case-sensitively, so only these three exact
                        // labels pass.
                        if (tcMenuItem.GetCurrentParent().Items[0].Text.Trim() == "Contabilidad" ||
                                    tcMenuItem.GetCurrentParent().Items[0].Text.Trim() == "Ventas" ||
                                        tcMenuItem.GetCurrentParent().Items[0].Text.Trim() == "Compras")
                        {
                            MenuInformes oMenuInformes1 = new MenuInformes(tcMenuItem);
                            oMenuInformes1.CargarMenuInformesConfigurables();
                        }
                    }
                }
            }
        }

        #endregion

    }
}
