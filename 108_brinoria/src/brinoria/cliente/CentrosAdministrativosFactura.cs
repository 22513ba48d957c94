using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.enumerations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using static brinoria.functions.FUNCTIONS;

namespace brinoria.cliente
{
    /// <summary>
    /// Centres stored against one sales invoice. If the invoice has none of its own, they are
    /// seeded from the customer's centres.
    /// </summary>
    public class CentrosAdministrativosFactura : CentrosAdministrativosBase<CentroAdministrativoLineaFactura, CentroAdministrativoClaveFactura>
    {
        /// <summary>
        /// Source of the invoice key. It also decides whether _Load seeds from the customer and
        /// whether saving can re-sign.
        /// </summary>
        protected internal obveVanFRA _oFactura;
        /// <summary>
        /// Count of full rows at the last load or save, or -1 after a failed save. _HayCambios
        /// treats any difference from _Items.Count as a change.
        /// </summary>
        private int _lnItems = 0;
        private bool _lExistenRegistros = false;

        public bool _ExistenRegistros
        {
            get { return _lExistenRegistros; }
        }

        public bool _CargarRegistrosCliente { get; set; } = true;

        public CentrosAdministrativosFactura()
        {

        }

        /// <summary>
        /// Key values are taken from the invoice header. The exercise is trimmed so it matches the
        /// lines built from the same invoice.
        /// </summary>
        public CentrosAdministrativosFactura(obveVanFRA toFactura)
        {
            _oFactura = toFactura;
            _Claves._Empresa._Valor = toFactura._Empresa;
            _Claves._Ejercicio._Valor = toFactura._Cabecera._Ejercicio.Trim();
            _Claves._Factura._Valor = toFactura._Cabecera._Factura;
            _Claves._Cliente._Valor = toFactura._Cabecera._Cliente;
        }

        protected override void _Inicializar()
        {
            // Base de datos                        
            _DataBase = "COMUNES";

            // Tabla
            _Tabla = "CCAAFAC";

            // Condicion
            _Condicion = "";

            // Titulo
            _Titulo_Browser = "Buscar centros administrativos";
        }

        protected override void _CrearEstructura()
        {
            base._CrearEstructura();

            // Campos a añadir
            _AddCampoTRel("_Ejercicio", "Ejercicio", false, true, false, "",
                gridColumnsTypes.Texto, null, 0, null);

            _AddCampoTRel("_Factura", "Factura", false, true, false, "",
                gridColumnsTypes.Texto, null, 0, null);

            _AddCampoTRel("_Xml", "Xml", false, true, false, "",
                gridColumnsTypes.Texto, null, 0, null);
        }

        /// <summary>
        /// After a load with no stored rows, if _CargarRegistrosCliente is set, one centre per role
        /// is taken from the customer (the first row of each role). These rows are only in memory
        /// until saved.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            if (_oFactura != null)
            {
                _lExistenRegistros = _Items.Count != 0;

                if (!_lExistenRegistros && _CargarRegistrosCliente)
                { 
                    _oFactura._Cabecera._oCliente._TRelCentrosAdmin._Load();
                    // GroupBy keeps one row per role. This matches the rule in ValidarRol that a
                    // role may appear only once on an invoice.
                    IEnumerable <CentroAdministrativoLineaCliente> loCentrosCliente = _oFactura._Cabecera._oCliente._TRelCentrosAdmin._Items.GroupBy(c => c._Rol).Select(c => c.FirstOrDefault());

                    if (loCentrosCliente != null && loCentrosCliente.Count() > 0)
                    { 
                        loCentrosCliente.ToList().ForEach(centro => _Items.Add(new CentroAdministrativoLineaFactura(this, centro)));
                    }
                    loCentrosCliente = null;
                }
            }

            // Número de items iniciales
            _lnItems = _Items.Where(c => c.Fila_Plena()).Count();
        }

        /// <summary>
        /// Writes only when _HayCambios reports a change. With tlFacturaElectronica set, a
        /// successful save may re-sign an invoice that already has an electronic version.
        /// </summary>
        public bool _Save(bool tlFacturaElectronica = false)
        {
            bool lbReturn = true;

            // Returns true without saving when nothing changed.
            if (_HayCambios())
            { 
                lbReturn = base._Save();

                if (lbReturn)
                {
                    if (tlFacturaElectronica)
                    {
                        FacturaElectronica();
                    }

                    // los registros han pasado a existir, actualizamos el numero de items para que no extrañe en sucesivos _Save()
                    _lnItems = _Items.Where(c => c.Fila_Plena()).Count();
                    _lExistenRegistros = _lnItems != 0;
                }
                else
                {
                    // El guardado ha fallado, el siguiente _Save() debe volver a escribir
                    _lnItems = -1;
                }
            }
            
            return lbReturn;
        }

        /// <summary>
        /// Duplica un objeto existente de CentrosAdministrativosFactura y del cual cogemos la cabeceay las lineas de centros administrativos
        /// </summary>
        /// <returns>Objeto CentrosAdministrativosFactura</returns>
        public CentrosAdministrativosFactura _Duplicar()
        {
            // The copy keeps the same invoice. Lines carry every key field from the source,
            // including _Xml and _EnvCli.
            CentrosAdministrativosFactura loDuplicar = new CentrosAdministrativosFactura(_oFactura);
            foreach (CentroAdministrativoLineaFactura loLinea in _Items)
            {
                CentroAdministrativoLineaFactura loNuevaLinea = new CentroAdministrativoLineaFactura();
                loNuevaLinea._Parent = loDuplicar;
                copiarCamposCentro(loLinea, loNuevaLinea);

                loDuplicar._Items.Add(loNuevaLinea);
            }

            return loDuplicar;
        }

        /// <summary>
        /// Copia los registros de CentrosAdministrativosFactura al objeto existente
        /// </summary>
        /// <param name="toCentrosAdminOrigen">Objeto CentrosAdministrativosFactura</param>
        public void _CopiarRegistrosDesde(CentrosAdministrativosFactura toCentrosAdminOrigen)
        {
            // Añadimos los centros del objeto origen al nuevo objeto
            foreach (CentroAdministrativoLineaFactura loLinea in toCentrosAdminOrigen._Items)
            {
                CentroAdministrativoLineaFactura loNuevaLinea = new CentroAdministrativoLineaFactura();
                loNuevaLinea._Parent = this;
                copiarCamposCentro(loLinea, loNuevaLinea);

                _Items.Add(loNuevaLinea);
            }
        }

        /// <summary>
        /// Any change in the number of lines counts as a change. With equal counts, each line
        /// compares itself with its last snapshot.
        /// </summary>
        private bool _HayCambios()
        {
            // Número de items de las lineas de los centros es distinto por tanto hay cambio
            bool lbSaveLineas = true;
            if (_lnItems == _Items.Count)
            {
                // Comprobamos si alguna linea de centros de administrativos ha cambiado
                foreach (CentroAdministrativoLineaFactura loLinea in _Items)
                {
                    // Calling a line's _HayCambios also moves its snapshot forward. Lines after
                    // the first changed one are not visited, so their snapshots are not updated.
                    lbSaveLineas = loLinea._HayCambios();

                    if (lbSaveLineas)
                    {
                        break;
                    }                    
                }
            }

            return lbSaveLineas;
        }

        /// <summary>
        /// Si ya existe factura electronica preguntar si se quiere sobreescribir
        /// </summary>
        private void FacturaElectronica()
        {
            // The default button and the default result are both No. Re-signing only happens after
            // an explicit Yes, and only when an electronic invoice already exists.
            if (_oFactura._ExisteFacturaElectronica() && _MessageBox("Se han realizado cambios en los centros asociados a la factura " + Environment.NewLine + Environment.NewLine + " ¿Desea generar de nuevo la factura electrónica?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                _oFactura._FirmarFacturaAutomatico();
            }
        }

        private void copiarCamposCentro(CentroAdministrativoLineaFactura toCentroOrigen, CentroAdministrativoLineaFactura toCentroDestino)
        {
            toCentroDestino._Empresa = toCentroOrigen._Empresa;
            toCentroDestino._Ejercicio = toCentroOrigen._Ejercicio;
            toCentroDestino._Factura = toCentroOrigen._Factura;
            toCentroDestino._Cliente = toCentroOrigen._Cliente;
            toCentroDestino._Rol = toCentroOrigen._Rol;
            toCentroDestino._Codcentro = toCentroOrigen._Codcentro;
            toCentroDestino._Apellido1 = toCentroOrigen._Apellido1;
            toCentroDestino._Apellido2 = toCentroOrigen._Apellido2;
            toCentroDestino._CodPost = toCentroOrigen._CodPost;
            toCentroDestino._Contacto = toCentroOrigen._Contacto;
            toCentroDestino._Descripcion = toCentroOrigen._Descripcion;
            toCentroDestino._Direccion = toCentroOrigen._Direccion;
            toCentroDestino._Email = toCentroOrigen._Email;
            toCentroDestino._Fax = toCentroOrigen._Fax;
            toCentroDestino._Pais = toCentroOrigen._Pais;
            toCentroDestino._Poblacion = toCentroOrigen._Poblacion;
            toCentroDestino._Provincia = toCentroOrigen._Provincia;
            toCentroDestino._Responsa = toCentroOrigen._Responsa;
            toCentroDestino._Telefono = toCentroOrigen._Telefono;
            toCentroDestino._Url = toCentroOrigen._Url;
            toCentroDestino._EnvCli = toCentroOrigen._EnvCli;
            toCentroDestino._Xml = toCentroOrigen._Xml;
        }

        /// <summary>
        /// Recorremos los centros de los clientes asociados al documento y consideramos que ha habido un cambio cuando:
        /// - El número de items es distinto
        /// - Algún rol de los centros del cliente no están recogido en los centros de la factura
        /// - Algún campo de los centros de la factura es distinto al de los centros del cliente
        /// </summary>
        public bool _HayCambios(List<CentroAdministrativoLineaFactura> loLinCentros)
        {
            try
            {
                if(_Items.Count == loLinCentros.Count)
                {
                    foreach(CentroAdministrativoLineaFactura loLinCentroDestino in loLinCentros)
                    {
                        // Rows are paired by role, so duplicate roles would compare only against
                        // the first match.
                        CentroAdministrativoLineaFactura loLinCentroOrigen = _Items.Where(f => f._Rol == loLinCentroDestino._Rol).FirstOrDefault();

                        if (loLinCentroOrigen != null)
                        { 
                            JavaScriptSerializer serializer = new JavaScriptSerializer();
                            if (serializer.Serialize(loLinCentroOrigen) != serializer.Serialize(loLinCentroDestino))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }

                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                // Any failure while serializing counts as a change.
                return true;
            }
        }
    }

    public class CentroAdministrativoClaveFactura : CentroAdministrativoClaveBase
    {
        /// <summary>
        /// Ejercicio
        /// </summary>
        public ewbase.ClaveTRel _Ejercicio { get; set; }


        /// <summary>
        /// Factura
        /// </summary>
        public ewbase.ClaveTRel _Factura { get; set; }


        /// <summary>
        /// Cliente
        /// </summary>
        public ewbase.ClaveTRel _Cliente { get; set; }

        public CentroAdministrativoClaveFactura()
        {
            _Ejercicio = new ClaveTRel()
            {
                _EsFiltro = true,
                _Valor = ""
            };

            _Factura = new ClaveTRel()
            {
                _EsFiltro = true,
                _Valor = ""
            };

            // Customer is kept on the row but is not a filter. The invoice is found by exercise
            // and invoice alone.
            _Cliente = new ClaveTRel()
            {
                _EsFiltro = false,
                _Valor = ""
            };
        }
    }

    public class CentroAdministrativoLineaFactura : CentroAdministrativoLineaBase
    {
        private string _cEjercicio = string.Empty;
        private string _cFactura = string.Empty;
        private string _cNombreRol = null;
        private string _cISOPais = null;
        private string _cXml = string.Empty;

        private Dictionary<string, object> _dicCopia = null;

        /// <summary>
        /// Ejercicio
        /// </summary>
        public string _Ejercicio
        {
            get
            {
                return _cEjercicio;
            }
            set
            {
                if (value != _cEjercicio)
                {
                    _cEjercicio = value;
                    if (_Parent != null)
                    {
                        ((CentrosAdministrativosFactura)_Parent)._Exportar_Null();
                    }
                }
            }
        }

        /// <summary>
        /// Factura
        /// </summary>
        public string _Factura
        {
            get
            {
                return _cFactura;
            }
            set
            {
                if (value != _cFactura)
                {
                    _cFactura = value;
                    if (_Parent != null)
                    {
                        ((CentrosAdministrativosFactura)_Parent)._Exportar_Null();
                    }
                }
            }
        }

        /// <summary>
        /// Rol
        /// </summary>
        public override string _Rol
        { 
            // A change to a role already on another line of the invoice is refused, and an error
            // is shown. No validation runs while the parent is loading. The getter is the base's:
            // the line's snapshot reads every property through reflection, which needs it here too.
            get => base._Rol;
            set
            {
                if (!ValidarRol(base._Rol != value, value))
                {
                    return;
                }

                base._Rol = value;
            }
        }
        
        /// <summary>
        /// Nombre del rol
        /// </summary>
        public string _NombreRol
        {
            get
            {
                // Looked up once and then cached. A later change of _Rol does not refresh it,
                // because it stays non-null.
                if (_cNombreRol == null && !string.IsNullOrWhiteSpace(_Rol))
                {
                    _cNombreRol = Convert.ToString(DB.SQLValor("ROLES", "CODIGO", _Rol, "NOMBRE2", "COMUNES"));
                }

                return _cNombreRol;
            }
        }

        /// <summary>
        /// Codigo ISO del país
        /// </summary>
        public string _ISOPais
        {
            get
            {
                // Cached on first read like _NombreRol, so a later change of _Pais is not picked
                // up.
                if (_cISOPais == null && !string.IsNullOrWhiteSpace(_Pais))
                {
                    _cISOPais = Convert.ToString(DB.SQLValor("PAISES", "CODIGO", _Pais, "ISO2", "COMUNES"));
                }

                return _cISOPais;
            }
        }

        /// <summary>
        /// Xml
        /// </summary>
        public string _Xml
        {
            get
            {
                return _cXml;
            }
            set
            {
                if (value != _cXml)
                {
                    _cXml = value;
                    if (_Parent != null)
                    {
                        ((CentrosAdministrativosFactura)_Parent)._Exportar_Null();
                    }
                }
            }
        }

        public CentroAdministrativoLineaFactura()
        {
        }

        /// <summary>
        /// Clones a customer centre, then replaces company, exercise, invoice and customer with the
        /// invoice's values when the parent has one.
        /// </summary>
        public CentroAdministrativoLineaFactura(CentrosAdministrativosFactura toCentro, CentroAdministrativoLineaBase toCentroLinea)
        {
            _Parent = toCentro;
            _Clonar(toCentroLinea);

            if (toCentro._oFactura != null)
            {
                _Empresa = toCentro._oFactura._Empresa;
                _Ejercicio = toCentro._oFactura._Cabecera._Ejercicio.Trim();
                _Factura = toCentro._oFactura._Cabecera._Factura;
                _Cliente = toCentro._oFactura._Cabecera._Cliente;
            }
        }

        public override void _Load(bool tlForzado = false)
        {
            base._Load(tlForzado);
            // Baseline snapshot that _HayCambios compares against.
            _dicCopia = DiccionarioLinea();
        }

        /// <summary>
        /// Validar rol
        /// </summary>
        /// <param name="tlModif">Boolean si se realiza la modificación</param>
        /// <param name="tcRol">Rol a comprobar</param>
        private bool ValidarRol(bool tlModif, string tcRol)
        {
            bool lbReturn = true;

            // Validaciones solo en puesta a día de pantalla principal y no puesta a día por programa
            if (_Parent != null && ((CentrosAdministrativosFactura)_Parent)._bIsLoading)
            { 
                return lbReturn;
            }

            // Count() is always zero or more, and Where never returns null. The real test is
            // whether any line already uses tcRol.
            if (tlModif && _Parent != null)
            {
                IEnumerable<CentroAdministrativoLineaFactura> loLinCentros = ((CentrosAdministrativosFactura)_Parent)._Items.Where(c => c._Rol == tcRol);

                if (loLinCentros != null)
                {
                    // Si se encuentra el Rol en la factura, salimos con error
                    if (loLinCentros.Count() > 0)
                    {
                        ((CentrosAdministrativosFactura)_Parent)._Show_Error_Message("El Rol ya está incluido en la factura.");
                        return false;
                    }
                }
            }

            return lbReturn;
        }

        /// <summary>
        /// Método para obtener un diccionario clave/valor de las propiedades de la clase
        /// </summary>
        /// <returns>Diccionario con clave el nombre de la propiedad y valor su valor</returns>
        private Dictionary<string, object> DiccionarioLinea()
        {
            // The snapshot covers public instance properties whose name starts with "_", except
            // the parent link and the role combo. This keeps both out of the comparison.
            List<string> lstName = new List<string> { "_Parent", "_ComboRol" };
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                          .Where(prop => !(string.IsNullOrWhiteSpace(prop.Name) || prop.Name.Substring(0,1) != "_" || lstName.Contains(prop.Name)))
                          .ToDictionary(prop => prop.Name, prop => prop.GetValue(this, null));
        }

        /// <summary>
        /// Método para comprobar si hay cambios en la entidad, método privado que usaremos en el _Save de la entidad.
        /// </summary>
        /// <returns>true - si ha habido modificaciones en el registro, false - si no ha habido ningún cambio en el registro</returns>
        internal protected bool _HayCambios()
        {
            // A line with no snapshot (never loaded) always counts as changed. After each call the
            // current state becomes the new baseline.
            bool lbReturn = true;

            Dictionary<string, object> dicLinea = DiccionarioLinea();

            if (_dicCopia != null)
            {
                // Keys are sorted so the order properties are listed in does not affect the
                // result. Values are compared with object Equals, which is by reference for
                // reference types.
                lbReturn = !_dicCopia.OrderBy(k => k.Key).SequenceEqual(dicLinea.OrderBy(k => k.Key));
            }

            _dicCopia = null;
            _dicCopia = dicLinea;

            return lbReturn;
        }
    }
}
