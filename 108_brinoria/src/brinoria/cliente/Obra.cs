/*
 * Wraps one row of the OBRA table in the COMUNES database as an editable ewMante record, with one
 * property per column read through _Campo and written through _SetValueToCampo. Setters write only
 * when the value differs and then raise PropertyChanged, and a few add side effects: a postcode
 * fills town and province, a route change clears a zone that does not belong to it, and a zone is
 * rejected unless the current route lists it. An image collection keyed as "OBR-" plus the code is
 * created lazily and reloaded, saved and deleted along with the record. Deletion is refused while
 * any of thirteen GESTION tables still references the code.
 */
using brinoria.ewbase;
using System;
using System.ComponentModel;
using System.Linq;

namespace brinoria.cliente
{
    public class Obra : ewMante, INotifyPropertyChanged, brinoria.interficies.IObra, brinoria.interficies.IMante, brinoria.interficies.IGestionTipoIVA
    {
        /// <summary>
        /// Declared with new, so it hides the base event. Subscribers that attach through an
        /// ewMante-typed reference get the base event, not the notifications raised here.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Second event, separate from PropertyChanged, that asks a view to re-read a property. It
        /// is raised when a value was replaced behind the user's back, such as a rejected or
        /// cleared zone.
        /// </summary>
        public delegate void Delegar_Refresh_Bindinding(object sender, string tcNombrePropiedad);
        public event Delegar_Refresh_Bindinding _Refresco_Binding_Requerido;
        private void ForceRefreshProperty(string tcPropiedad)
        {
            Delegar_Refresh_Bindinding loEvento = this._Refresco_Binding_Requerido;
            if (loEvento != null)
            {
                loEvento(this, tcPropiedad);
            }
        }

        /// <summary>
        /// Left-pads non-blank codes with zeros to the column's maximum length, unless either
        /// global flag wl_no0obra or wl_obra_taller is true.
        /// </summary>
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                bool lNo0Obra  = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_no0obra"));
                bool lTaller = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_obra_taller"));
                // Null and whitespace-only codes skip padding and reach the base setter unchanged.
                if (lNo0Obra == false && lTaller == false && value != null && string.IsNullOrWhiteSpace(value) == false)
                {
                    // Example: if _GetMaxLength reports 6 and the value is "42", the trimmed
                    // length 2 differs, so the code becomes "000042".
                    int nLongitud = _GetMaxLength("_Codigo");
                    if (value.Trim().Length != nLongitud)
                    {
                        // PadLeft never truncates, so a trimmed value longer than the limit is
                        // kept as is. A value whose trimmed length already equals the limit is
                        // passed on untrimmed.
                        value = value.Trim().PadLeft(nLongitud, '0');
                    }
                }
                base._Codigo = value;
            }
        }
        /// <summary>
        /// Every column property below follows the same pattern: compare with the stored value,
        /// write and notify only on a change, so assigning the same value again raises no event.
        /// </summary>
        public decimal _Descuento
        {
            // Convert.ToDecimal, ToString, ToBoolean and ToInt32 on a null object give 0, "",
            // false and 0, so an unset field reads as a neutral value.
            get { return Convert.ToDecimal(_Campo("DESCUENTO")); }
            set
            {
                if (value != _Descuento)
                {
                    _SetValueToCampo(value, "DESCUENTO");
                    NotifyPropertyChanged("_Descuento");
                }
            }
        }

        public string _Cliente
        {
            get { return Convert.ToString(_Campo("CLIENTE")); }
            set
            {
                if (value != _Cliente)
                {
                    _SetValueToCampo(value, "CLIENTE");
                    NotifyPropertyChanged("_Cliente");
                }
            }
        }

        public string _Observacio
        {
            get { return Convert.ToString(_Campo("OBSERVACIO")); }
            set
            {
                if (value != _Observacio)
                {
                    _SetValueToCampo(value, "OBSERVACIO");
                    NotifyPropertyChanged("_Observacio");
                }
            }
        }

        public string _Cif
        {
            get { return Convert.ToString(_Campo("CIF")); }
            set
            {
                if (value != _Cif)
                {
                    _SetValueToCampo(value, "CIF");
                    NotifyPropertyChanged("_Cif");
                }
            }
        }

        public string _Direccion
        {
            get { return Convert.ToString(_Campo("DIRECCION")); }
            set
            {
                if (value != _Direccion)
                {
                    _SetValueToCampo(value, "DIRECCION");
                    NotifyPropertyChanged("_Direccion");
                }
            }
        }

        public string _Encargado
        {
            get { return Convert.ToString(_Campo("ENCARGADO")); }
            set
            {
                if (value != _Encargado)
                {
                    _SetValueToCampo(value, "ENCARGADO");
                    NotifyPropertyChanged("_Encargado");
                }
            }
        }

        public string _Fax
        {
            get { return Convert.ToString(_Campo("FAX")); }
            set
            {
                if (value != _Fax)
                {
                    _SetValueToCampo(value, "FAX");
                    NotifyPropertyChanged("_Fax");
                }
            }
        }

        public string _Fpag
        {
            get { return Convert.ToString(_Campo("FPAG")); }
            set
            {
                if (value != _Fpag)
                {
                    _SetValueToCampo(value, "FPAG");
                    NotifyPropertyChanged("_Fpag");
                }
            }
        }

        public string _Movil
        {
            get { return Convert.ToString(_Campo("MOVIL")); }
            set
            {
                if (value != _Movil)
                {
                    _SetValueToCampo(value, "MOVIL");
                    NotifyPropertyChanged("_Movil");
                }
            }
        }

        public string _Codpost
        {
            get { return Convert.ToString(_Campo("CODPOST")); }
            set
            {
                if (value != _Codpost)
                {
                    _SetValueToCampo(value, "CODPOST");
                    // Auto-fill runs after CODPOST is stored and before _Codpost is notified. The
                    // town and province writes it makes do not raise their own PropertyChanged
                    // events.
                    actualizarCamposRelacionadosCodPos(value);
                    NotifyPropertyChanged("_Codpost");
                }
            }
        }

        public string _Poblacion
        {
            get { return Convert.ToString(_Campo("POBLACION")); }
            set
            {
                if (value != _Poblacion)
                {
                    _SetValueToCampo(value, "POBLACION");
                    NotifyPropertyChanged("_Poblacion");
                }
            }
        }

        public string _Provincia
        {
            get { return Convert.ToString(_Campo("PROVINCIA")); }
            set
            {
                if (value != _Provincia)
                {
                    _SetValueToCampo(value, "PROVINCIA");
                    NotifyPropertyChanged("_Provincia");
                }
            }
        }

        /// <summary>
        /// Writes both columns directly, with no change check and no notification for _Poblacion or
        /// _Provincia.
        /// </summary>
        public void _UpdatePoblacionProvincia(string tcPoblacion, string tcProvincia)
        {
            _SetValueToCampo(tcPoblacion, "POBLACION");
            _SetValueToCampo(tcProvincia, "PROVINCIA");
        }

        /// <summary>
        /// Looks the new postcode up through CPostal and copies its town and province into this
        /// record. Only a lookup whose state ends as MostrandoRegistro is used, so an unknown code
        /// leaves both fields untouched.
        /// </summary>
        private void actualizarCamposRelacionadosCodPos(string tcCodPosNewVal)
        {
            // Guard so the lookup happens only while the user edits or creates a record, not when
            // fields change in other states.
            if (mantenimientoNoEditable()) return;
            using (var loCodPos = new CPostal(tcCodPosNewVal, "00000"))
            {
                if (loCodPos._Estado == _EstadosMantenimiento.MostrandoRegistro)
                {
                    this._UpdatePoblacionProvincia(loCodPos._Poblacion, loCodPos._Provincia);
                }
            }
        }

        /// <summary>
        /// True in every state except EditandoRegistro and EntrandoNuevo. Both the postcode
        /// auto-fill and the route-zone check depend on it.
        /// </summary>
        private bool mantenimientoNoEditable()
        {
            return this._Estado != _EstadosMantenimiento.EditandoRegistro && this._Estado != _EstadosMantenimiento.EntrandoNuevo;
        }

        public int _Posicion
        {
            get { return Convert.ToInt32(_Campo("POSICION")); }
            set
            {
                if (value != _Posicion)
                {
                    _SetValueToCampo(value, "POSICION");
                    NotifyPropertyChanged("_Posicion");
                }
            }
        }

        public decimal _Pp
        {
            get { return Convert.ToDecimal(_Campo("PP")); }
            set
            {
                if (value != _Pp)
                {
                    _SetValueToCampo(value, "PP");
                    NotifyPropertyChanged("_Pp");
                }
            }
        }

        public string _Telefono
        {
            get { return Convert.ToString(_Campo("TELEFONO")); }
            set
            {
                if (value != _Telefono)
                {
                    _SetValueToCampo(value, "TELEFONO");
                    NotifyPropertyChanged("_Telefono");
                }
            }
        }

        public string _Vendedor
        {
            get { return Convert.ToString(_Campo("VENDEDOR")); }
            set
            {
                if (value != _Vendedor)
                {
                    _SetValueToCampo(value, "VENDEDOR");
                    NotifyPropertyChanged("_Vendedor");
                }
            }
        }

        public string _Ruta
        {
            get { return Convert.ToString(_Campo("RUTA")); }
            set
            {
                if (value != _Ruta)
                {
                    _SetValueToCampo(value, "RUTA");
                    // Runs after RUTA is stored. Any zone clearing therefore raises its _Zona
                    // events before _Ruta's own PropertyChanged.
                    validarZonaPerteneceRuta(value);
                    NotifyPropertyChanged("_Ruta");
                }
            }
        }

        public string _Zona
        {
            get { return Convert.ToString(_Campo("ZONA")); }
            set
            {
                if (value != _Zona)
                {
                    // Only non-blank zones are validated, so clearing the zone is always allowed,
                    // including the clears made by validarZonaPerteneceRuta.
                    if(value != null && string.IsNullOrWhiteSpace(value) == false)
                    {
                        string tcMensajeError = "";
                        // Example: with _Ruta blank, setting "Z1" fails with "Debe especificar la
                        // ruta primero.", and "" is stored instead.
                        if (this._ValidarZonaCandidata(value, ref tcMensajeError) == false)
                        {
                            // The change check ran against the original value. A rejected zone is
                            // therefore still written as "" and notified even if the zone was
                            // already empty.
                            value = "";
                            this._Error_Message = tcMensajeError;
                            // Asks the view to redisplay the zone, since the text the user typed
                            // was discarded.
                            ForceRefreshProperty("_Zona");
                        }
                    }                    
                    // Validation here does not depend on the edit state, so an invalid zone is
                    // replaced in any state of the maintenance.
                    _SetValueToCampo(value, "ZONA");
                    NotifyPropertyChanged("_Zona");
                }
            }
        }

        /// <summary>
        /// Keeps ZONA consistent with a new route. Nothing happens outside edit or new mode or when
        /// no zone is set; otherwise the zone is cleared if the route is blank or does not list it.
        /// </summary>
        private void validarZonaPerteneceRuta(string tcRuta)
        {
            if (this.mantenimientoNoEditable() || string.IsNullOrWhiteSpace(this._Zona)) return;
            if (string.IsNullOrWhiteSpace(tcRuta))
            {
                // Goes through the _Zona setter, which stores "" without validation and raises
                // PropertyChanged. The extra ForceRefreshProperty then asks the view to re-read
                // it.
                this._Zona = "";
                ForceRefreshProperty("_Zona");
            }
            else
            {   // Si se cambia o se pone la ruta, y hay zona, verificamos si pertenece a esa Ruta.
                if (zonaPerteneceRuta(tcRuta, _Zona) == false)
                {
                    this._Zona = "";
                    ForceRefreshProperty("_Zona");
                }
            }
        }

        /// <summary>
        /// Loads the route by code into a temporary Ruta, disposed by using, and reports whether
        /// any entry of its _ZonasRuta has exactly this zone code.
        /// </summary>
        private bool zonaPerteneceRuta(string tcRuta, string tcZona)
        {
            bool lResu = true;
            using (var loRuta = new Ruta())
            {
                loRuta._Codigo = tcRuta;
                loRuta._Load();
                // The comparison is plain string equality, so differences in case or padding
                // spaces make a zone count as not belonging.
                if (loRuta._ZonasRuta._Items.Any(loEle => loEle._Zona == tcZona) == false)
                {   // Buscamos si la candidata de zona está entre la lista de zonas de zonasRuta.
                    lResu = false;
                }
            }
            return lResu;
        }

        /// <summary>
        /// Valida si la zona candidata pertenece a la ruta indicada en la propiedad _Ruta. 
        /// Funciona a nivel de código por si se intenta manipular la propiedad _Zona.
        /// </summary>
        /// <param name="tcZonaCandidata">Código de Zona candidato.</param>
        /// <returns>true si la Zona pertenece a la ruta actual, false si no.</returns>
        private bool _ValidarZonaCandidata(string tcZonaCandidata, ref string tcMensajeError)
        {
            bool lResu = true;
            // A zone can only be accepted once a route exists, because membership is checked
            // against the route's zone list.
            if (string.IsNullOrWhiteSpace(_Ruta))
            {   // El sistema siempre debe tener una ruta especificada antes de indicar la zona.
                lResu = false;
                tcMensajeError = "Debe especificar la ruta primero.";
            }
            else
            {
                // tcMensajeError is only written on failure; on success the caller's string keeps
                // its previous content.
                if (zonaPerteneceRuta(_Ruta, tcZonaCandidata) == false)
                {
                    lResu = false;
                    tcMensajeError = "La Zona no pertenece a la ruta especificada.";
                }
            }
            return lResu;
        }

        public string _Tarifa
        {
            get { return Convert.ToString(_Campo("TARIFA")); }
            set
            {
                if (value != _Tarifa)
                {
                    _SetValueToCampo(value, "TARIFA");
                    NotifyPropertyChanged("_Tarifa");
                }
            }
        }

        public bool _Terminada
        {
            get { return Convert.ToBoolean(_Campo("TERMINADA")); }
            set
            {
                if (value != _Terminada)
                {
                    _SetValueToCampo(value, "TERMINADA");
                    NotifyPropertyChanged("_Terminada");
                }
            }
        }

        public string _MarVehic
        {
            get { return Convert.ToString(_Campo("MARVEHIC")); }
            set
            {
                if (value != _MarVehic)
                {
                    _SetValueToCampo(value, "MARVEHIC");
                    NotifyPropertyChanged("_MarVehic");
                }
            }
        }

        public string _ModVehic
        {
            get { return Convert.ToString(_Campo("MODVEHIC")); }
            set
            {
                if (value != _ModVehic)
                {
                    _SetValueToCampo(value, "MODVEHIC");
                    NotifyPropertyChanged("_ModVehic");
                }
            }
        }

        public string _Usuario
        {
            get { return Convert.ToString(_Campo("USUARIO")); }
            set
            {
                if (value != _Usuario)
                {
                    _SetValueToCampo(value, "USUARIO");
                    NotifyPropertyChanged("_Usuario");
                }
            }
        }

        public string _Password
        {
            get { return Convert.ToString(_Campo("PASSWORD")); }
            set
            {
                if (value != _Password)
                {
                    _SetValueToCampo(value, "PASSWORD");
                    NotifyPropertyChanged("_Password");
                }
            }
        }

        public string _Libre_1
        {
            get { return Convert.ToString(_Campo("LIBRE_1")); }
            set
            {
                if (value != _Libre_1)
                {
                    _SetValueToCampo(value, "LIBRE_1");
                    NotifyPropertyChanged("_Libre_1");
                }
            }
        }

        public string _Libre_2
        {
            get { return Convert.ToString(_Campo("LIBRE_2")); }
            set
            {
                if (value != _Libre_2)
                {
                    _SetValueToCampo(value, "LIBRE_2");
                    NotifyPropertyChanged("_Libre_2");
                }
            }
        }

        public string _Libre_3
        {
            get { return Convert.ToString(_Campo("LIBRE_3")); }
            set
            {
                if (value != _Libre_3)
                {
                    _SetValueToCampo(value, "LIBRE_3");
                    NotifyPropertyChanged("_Libre_3");
                }
            }
        }


        public bool _Isp
        {
            get { return Convert.ToBoolean(_Campo("ISP")); }
            set
            {
                if (value != _Isp)
                {
                    _SetValueToCampo(value, "ISP");
                    NotifyPropertyChanged("_Isp");
                }
            }
        }

        public string _TipoIva
        {
            get { return Convert.ToString(_Campo("TIPO_IVA")); }
            set
            {
                if (value != _TipoIva)
                {
                    _SetValueToCampo(value, "TIPO_IVA");
                    NotifyPropertyChanged("_TipoIva");
                }
            }
        }

        /// <summary>
        /// Second name, differing only in case, for the same TIPO_IVA column. Reads and writes go
        /// through _TipoIva, so its change check and notification apply.
        /// </summary>
        public string _TipoIVA
        {
            get { return _TipoIva; }
            set
            {
                _TipoIva = value;
            }
        }

        /// <summary>
        /// Backing field for the lazily created image collection. It stays null until _TRelImagenes
        /// is first read, and _Load and _Save test it to act only on an existing collection.
        /// </summary>
        private ewbase.Clases.Imagenes _oImagenes;
        public ewbase.Clases.Imagenes _TRelImagenes
        {
            get
            {
                // The collection is built on first access and then cached; later reads return the
                // same instance until _Load drops it.
                if (_oImagenes == null)
                {
                    string lcLinkCod = "";
                    // Example: code "000042" gives the link code "OBR-000042". A code with
                    // surrounding spaces is trimmed before joining.
                    lcLinkCod = "OBR-" + this._Codigo.Trim();
                    _oImagenes = new ewbase.Clases.Imagenes(lcLinkCod);
                    // Links the collection back to this record before loading it.
                    _oImagenes._ewMantePrincipal = this;
                    _oImagenes._Load();
                }
                return this._oImagenes;
            }
        }

        /// <summary>
        /// After the base load, keeps an already created image collection pointed at the newly
        /// loaded code.
        /// </summary>
        public override void _Load()
        {
            base._Load();
            if (_oImagenes != null)
            {
                // A collection with a grid is re-keyed in place and reloaded. Without a grid it is
                // dropped, and the next _TRelImagenes read rebuilds it from the current code.
                if (_oImagenes._Grid != null)
                {
                    _oImagenes._Claves._Articulo._Valor = "OBR-" + this._Codigo.Trim();
                    _oImagenes._Load();
                }
                else
                {
                    _oImagenes = null;
                }
            }
        }

        /// <summary>
        /// Images are saved only after the base save succeeds, and only if the collection was
        /// created. Reading the field rather than the property avoids loading images just to save
        /// them.
        /// </summary>
        public override bool _Save()
        {
            bool lResu = base._Save();
            if (lResu)
            {
                if (_oImagenes != null) _oImagenes._Save();
            }
            return lResu;
        }

        /// <summary>
        /// Refuses deletion while a document table in the GESTION database still has rows whose
        /// OBRA column equals this code. The first table that matches appends one line to
        /// _Error_Message and returns false, so only that table is reported.
        /// </summary>
        public override bool _Delete()
        {
            bool lResu = true;
            if (_Existen_Registros("C_ALBCOM", "OBRA", this._Codigo, "GESTION"))
            {
                // The message is appended to any existing _Error_Message, so earlier errors stay
                // in front of it.
                _Error_Message = _Error_Message + "Existen registros en albaranes de compra" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("C_ALBVEN", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en albaranes de venta" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("C_PRESUV", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en presupuestos de venta" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("C_PRECOM", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en presupuestos de compra" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("C_ALBDEP", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en depósitos de venta" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("C_DEPCOM", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en depósitos de compra" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("C_PEDIVE", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en pedidos de venta" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("C_PEDICO", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en pedidos de compra" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("C_ALBATR", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en albaranes de traspaso" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("C_PROD", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en albaranes de producción" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("C_TRANS", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en albaranes de transformación" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("C_CERTIF", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en certificaciones" + System.Environment.NewLine;
                return false;
            }
            if (_Existen_Registros("DESCUEN", "OBRA", this._Codigo, "GESTION"))
            {
                _Error_Message = _Error_Message + "Existen registros en descuentos" + System.Environment.NewLine;
                return false;
            }
            // Every blocking check returns early, so lResu is still true here and the base delete
            // always runs at this point.
            if (lResu)
            {
                lResu = base._Delete();
                if (lResu)
                {
                    // Uses the property, not the field. If the collection was never created it is
                    // created and loaded here so the obra's images are deleted too, but only after
                    // the row itself was deleted.
                    if (_TRelImagenes != null) _TRelImagenes._Delete();
                }
            }
            return lResu;
        }

        /// <summary>
        /// Sets the table, key, titles, edit form and browser query for the maintenance. Both
        /// constructors call it first, so every instance is configured before any code is assigned.
        /// </summary>
        private void _CargaPropiedades()
        {
            this._lTodos = true;
            this._Clave = "CODIGO";
            this._DataBase = "COMUNES";
            this._Tabla = "OBRA";
            // The displayed name for an obra comes from the global wc_desobra; a null value
            // converts to "" and gives the title "Mantenimiento de ".
            string lcObraName = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_desobra"));
            lcObraName = lcObraName.TrimEnd();
            this._TituloMantenimiento = "Mantenimiento de " + lcObraName;
            this._TituloCabecera = lcObraName;
            this._TituloMenu = lcObraName;

            this._FormManteBaseType = typeof(brinoria.cliente.Forms.frmObras);
            this._Pantalla = "OBRA";
            this._Browser_Titulo = lcObraName;
            // The nine columns match, in order, the nine captions of _Browser_Titulos_Campos.
            // COALESCE shows '' when a joined name is missing.
            this._Browser_Campos = "a.CODIGO, a.NOMBRE, a.FPAG, COALESCE(b.NOMBRE, '') as NOMBREFPAG, a.VENDEDOR, COALESCE(c.NOMBRE, '') as NOMBREVENDEDOR, a.CLIENTE, COALESCE(d.NOMBRE, '') as NOMBRECLIENTE, a.TERMINADA";
            this._Browser_Titulos_Campos = "Código, Nombre, Forma de pago, Nombre forma de pago, Vendedor, Nombre vendedor, Cliente, Nombre cliente, Terminada";
            this._Browser_Campo_Predet = "CODIGO";
            this._Browser_Clave = "CODIGO";
            this._Browser_Tabla = "OBRA as A";
            // LEFT JOINs keep obras whose payment method, salesperson or client is empty or
            // unmatched in the browser list. The joined names are taken from the gestion tables
            // through db.DB.SQLDatabase.
            this._Browser_Tabla += " LEFT JOIN " + db.DB.SQLDatabase("gestion", "fpag") + " as b on a.FPAG=b.CODIGO";
            this._Browser_Tabla += " LEFT JOIN " + db.DB.SQLDatabase("gestion", "vendedor") + " as c on a.VENDEDOR=c.CODIGO";
            this._Browser_Tabla += " LEFT JOIN " + db.DB.SQLDatabase("gestion", "clientes") + " as d on a.CLIENTE=d.CODIGO";
        }

        public Obra()
        {
            this._CargaPropiedades();
        }

        public Obra(string tcCodigo)
        {
            this._CargaPropiedades();
            // Assigning through the overridden _Codigo applies the zero-padding rule to the code
            // passed in.
            this._Codigo = tcCodigo;
        }
    }
}
