/*
 * Opens a maintenance screen chosen at click time by looking up the button's screen name in the
 * mantes table. The click calls _LoadMante, which runs _CheckMante against COMUNES first. When
 * that finds no row, it asks the add-on controller, handing it _CheckMante and the data access
 * object. The row's class and library columns are resolved to a Type, which is instantiated by
 * reflection as an ewMante. That instance receives titles, screen, list mode, document and code
 * from the row and from this button's properties before _ShowMantenimiento displays it;
 * btListaPrevia overrides only that display step.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.Attributes;
using brinoria.empresa;
using brinoria.formul;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.functions;
using brinoria.usuario;
using System.Windows.Forms;
using CallaBex.S50.Addons;

namespace brinoria.botones.Clases
{
    public class btMantes : ewbutton, IObjetoDocumento
    {
        public delegate void _Click_After_Handler(bool tlOk);
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public delegate void _ewMante_Created_Handler(ewMante ewMante);
        /// <summary>
        /// Raised right after the instance is created and before the row values are applied, so
        /// handlers see the screen's defaults. Titles a handler sets survive because header and
        /// menu titles are filled from the row only when blank, while _Pantalla and _FormatoLista
        /// are overwritten afterwards.
        /// </summary>
        public event _ewMante_Created_Handler _ewMante_Created;

        string _cNombreMante = "";
        /// <summary>
        /// Nombre del mantenimiento configurable a mostrar con el botón
        /// </summary>
        [DefaultValue("")]
        public string _NombreMante
        {
            get
            {
                return _cNombreMante;
            }
            set
            {
                _cNombreMante = value;
            }
        }

        /// <summary>
        /// Código del cliente, proveedor,...
        /// </summary>
        private string codigo = "";
        /// <summary>
        /// Passed to the created screen when not blank. For an Empresa screen opened without a
        /// code, _LoadMante may fill it from wc_empresa, and that value stays on the button for
        /// later clicks.
        /// </summary>
        public string _Codigo
        {
            get
            {
                return codigo;
            }
            set
            {
                codigo = value;
            }
        }

        private bool _bCrearNuevoCodigo = false;
        /// <summary>
        /// One-shot flag, honoured only when _Codigo is non-empty. _LoadMante resets it to false
        /// after use, so a second click on the same button opens the screen with _Codigo as an
        /// ordinary code.
        /// </summary>
        public bool _CrearNuevoCodigo
        {
            get
            {
                return _bCrearNuevoCodigo;
            }

            set
            {
                _bCrearNuevoCodigo = value;
            }
        }

        /// <summary>
        /// Si indicamos Falso, no se hace autoload del registro por defecto
        /// </summary>
        public bool _Autoload = true;
        bool _lShowDialog = false;
        /// <summary>
        /// Si indicamos True, se lanza el mantenimiento con Show Dialog, si es false se muestra con Show
        /// </summary>
        [Browsable(false)]
        public bool _ShowDialog
        {
            get
            {
                return _lShowDialog;
            }
            set
            {
                _lShowDialog = value;
            }
        }

        #region IObjetoDocumento
        private Object _oDocumento = null;
        public Object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }
        #endregion

        private IBaseDA _dataAccess;

        /// <summary>
        /// this() runs first, finds the field still null and stores a new BaseDA, which this body
        /// then replaces with the supplied object.
        /// </summary>
        public btMantes(IBaseDA dataAccess) : this()
        {
            this._dataAccess = dataAccess;
        }
        /// <summary>
        /// Botón mantenimiento de Sage50 cuya principal misión es mostrar un mantenimiento de forma dinámica
        /// accediendo a datos de tablas y campos asignados en la tabla de configuración de mantenimientos
        /// </summary>
        public btMantes()
        {
            _dataAccess = _dataAccess != null ? _dataAccess : new BaseDA();
            Text = "Mantenimiento configurable";
            this.Click += new System.EventHandler(Evento_Mantenimientos_Click);
        }

        /// <summary>
        /// Returns the newest mantes row for _NombreMante in the given database alias, COMUNES by
        /// default; callers treat a null table or zero rows as not found.
        /// </summary>
        DataTable _CheckMante(string tcAliasDb = "COMUNES")
        {
            DataTable ldtMante = new DataTable();
            string lcWhereValue = string.Empty;
            string tcPantalla = _dataAccess.SQLString(_NombreMante, 0, ' ', false).ToUpper();
            // The subquery keeps only the highest id for the same screen, so duplicate entries
            // resolve to the latest one; for example, rows with ids 4 and 9 for one screen return
            // only row 9.
            lcWhereValue = "SELECT pantalla, clase, libreria, nombre, menu, lista FROM " +
                            _dataAccess.SQLDatabase(tcAliasDb, "mantes") +
                            " WHERE pantalla = " + tcPantalla +
                            " AND  id IN (SELECT MAX(id) AS id FROM " +
                            _dataAccess.SQLDatabase(tcAliasDb, "mantes") +
                            "        WHERE pantalla = " + tcPantalla + ")";
            _dataAccess.SQLExec(lcWhereValue, ref ldtMante);

            return ldtMante;
        }

        bool _LoadMante()
        {
            DataTable ldtMante = new DataTable();
            string lcClass = string.Empty;
            string lcLibreria = string.Empty;

            if (!string.IsNullOrWhiteSpace(_NombreMante))
            {
                //Cargamos primero los mantes que hay en comunes y si no buscamos en el EmpresaActual
                ldtMante = _CheckMante();
                bool llMante = ldtMante != null && ldtMante.Rows.Count > 0;
                Type objlocaltype = null;
                if (!llMante)
                {
                    ldtMante = AddonsController.Instance.Commands.CheckMante(_CheckMante, _dataAccess);
                    llMante = ldtMante != null && ldtMante.Rows.Count > 0;
                    if (llMante)
                    {
                        lcClass = Convert.ToString(ldtMante.Rows[0]["Clase"]).Trim();
                        // Libreria is compared with the simple names of assemblies already loaded
                        // in the AppDomain, so nothing is loaded here. Without a match,
                        // objlocaltype stays null and _LoadMante returns false.
                        var asmlocal = AppDomain.CurrentDomain.GetAssemblies().Where(loEle => loEle.GetName().Name == Convert.ToString(ldtMante.Rows[0]["Libreria"]).Trim()).ToArray();
                        if (asmlocal.Any())
                        {
                            objlocaltype = asmlocal[0].GetType(lcClass);
                        }
                        
                     }
                }

                else
                {
                    // COMUNES rows pass the library through FUNCTIONS.ResolveAssembly and build an
                    // assembly-qualified name for Type.GetType; for example, Clase X with resolved
                    // library L gives "X,L".
                    lcLibreria = FUNCTIONS.ResolveAssembly(Convert.ToString(ldtMante.Rows[0]["Libreria"]).Trim());
                    lcClass = Convert.ToString(ldtMante.Rows[0]["Clase"]).Trim() + "," + lcLibreria;
                    objlocaltype = Type.GetType(lcClass);
                }

                if (llMante && ldtMante != null && ldtMante.Rows.Count > 0 && objlocaltype != null)
                {
                    ewMante toEwMante = (ewMante)Activator.CreateInstance(objlocaltype);
                    if (_ewMante_Created != null)
                        _ewMante_Created(toEwMante);

                    if (string.IsNullOrWhiteSpace(toEwMante._TituloCabecera))
                        toEwMante._TituloCabecera = Convert.ToString(ldtMante.Rows[0]["Nombre"]).Trim();

                    if (string.IsNullOrWhiteSpace(toEwMante._TituloMenu))
                        toEwMante._TituloMenu = Convert.ToString(ldtMante.Rows[0]["Menu"]).Trim();

                    toEwMante._Pantalla = Convert.ToString(ldtMante.Rows[0]["Pantalla"]).Trim();
                    toEwMante._FormatoLista = Convert.ToBoolean(ldtMante.Rows[0]["Lista"]);

                    if (_Documento != null)
                        toEwMante._Documento = _Documento;

                    // New-code mode forces a modal window and hands over _Codigo as the code to
                    // create. The Empresa lookup, the ordinary code assignment and the _Autoload
                    // handling in the else branch are skipped.
                    if (_CrearNuevoCodigo && !string.IsNullOrEmpty(_Codigo))
                    {
                        toEwMante._ForzarShowDialog = true;
                        toEwMante._CrearNuevoCodigo = _Codigo;
                        _CrearNuevoCodigo = false;
                    }
                    else
                    {
                        if (toEwMante is Empresa && string.IsNullOrWhiteSpace(_Codigo))
                        {
                            Empresa actual = EW_GLOBAL._Empresa as Empresa;
                            // && binds tighter than ||, so wc_empresa is used when the current
                            // company exists with a non-blank password, or whenever
                            // FUNCTIONS._CheckListasPrevias returns false, whatever the company.
                            if (actual != null && !string.IsNullOrWhiteSpace(actual._Password) || !FUNCTIONS._CheckListasPrevias())
                                _Codigo = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                        }

                        if (!string.IsNullOrWhiteSpace(_Codigo))
                        {
                            // These types are cast so the subclass _Codigo member receives the
                            // code; Subfamilia only does this when wl_torbetro is on.
                            if (toEwMante is cliente.CPostal)
                                ((cliente.CPostal)toEwMante)._Codigo = this._Codigo;
                            else if (toEwMante is articulo.Subfamilia && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                                ((articulo.Subfamilia)toEwMante)._Codigo = this._Codigo;
                            else
                                toEwMante._Codigo = this._Codigo;
                        }

                        if (!_Autoload) toEwMante._AutoLoadFirst = _Autoload;
                    }
                    _ShowMantenimiento(toEwMante);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Virtual so subclasses can change the display step, as btListaPrevia does. Modal mode
        /// sets _ForzarShowDialog and calls _Show with this button's form. Otherwise, an
        /// IManteAsistente screen that asks for the list wizard and has no code opens the wizard,
        /// and any other screen gets a plain _Show.
        /// </summary>
        public virtual void _ShowMantenimiento(ewMante toEwMante)
        {
            var lfrmForm = this.FindForm();
            if (_lShowDialog)
            {
                toEwMante._ForzarShowDialog = true;
                toEwMante._Show(lfrmForm);
            }
            else
                if (toEwMante is IManteAsistente && ((IManteAsistente)toEwMante)._UtilizarAsistenteListasPrevias && string.IsNullOrWhiteSpace(toEwMante._Codigo))
                    ((IManteAsistente)toEwMante)._ShowAsistente();
                else
                    toEwMante._Show(lfrmForm);
        }

        /// <summary>
        /// Every false from _LoadMante shows the same error, whether the name is missing, no row
        /// was found or the class did not resolve; the extra line appears only for a missing name.
        /// </summary>
        public void Evento_Mantenimientos_Click(Object sender, EventArgs e)
        {
            if (!_LoadMante())
            {
                string lcMensaje = "Error creando la instancia del mantenimiento.";
                if (string.IsNullOrWhiteSpace(_NombreMante))
                    lcMensaje += Environment.NewLine + "No se ha definido el nombre del mantenimiento a mostrar";

                FUNCTIONS._MessageBox(lcMensaje
                    , Text
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error
                    , (FormBase)FindForm());
            }
        }
    }

    #region ListaPrevia
    /// <summary>
    /// With no code set, shows a browser over the built screen instead of the screen itself, gated
    /// by the current user's access to that screen. With a code, it falls back to btMantes.
    /// </summary>
    public class btListaPrevia : btMantes
    {
        public override void _ShowMantenimiento(ewMante toEwMante)
        {
            if (string.IsNullOrWhiteSpace(toEwMante._Codigo))
            {
                //Si el tipo de acceso a la pantalla no es <none> no abrimos el browser
                if (Usuario._This._Acceso(toEwMante._Pantalla.Trim().ToUpper(),false) != _TiposAccesosPantalla.Denegado)
                {
                    brinoria.formul.Clases.Browser loForm = new formul.Clases.Browser(toEwMante);
                    loForm._Show();
                }
                else
                {
                    String Acceso = Usuario._This._Descripcion_Pantalla(toEwMante._Pantalla.Trim().ToUpper());
                    // The account from ObtenerCuentaSage is appended after a dash only when
                    // non-blank; otherwise the message shows just the user name.
                    String cuentaUsuario=Usuario._This.ObtenerCuentaSage().Trim();
                    FUNCTIONS._MessageBox(string.Format("El usuario {0}  no tiene acceso a {1}. Consulte con su supervisor.",
                                            Usuario._This._Nombre + (!string.IsNullOrWhiteSpace(cuentaUsuario)?" - "+cuentaUsuario:""),
                                            Acceso),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error,
                                            err: "");
                }
            }
            else
                base._ShowMantenimiento(toEwMante);
        }
    }
    #endregion
}
