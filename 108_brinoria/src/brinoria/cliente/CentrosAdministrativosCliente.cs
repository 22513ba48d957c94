/*
 * Holds the administrative centres linked to one client, keyed by company, client and line number,
 * and stored in table CCAACLI of the COMUNES database. Lines without a number are numbered per
 * company, client and role just before saving. Centres can be copied to other clients, skipping
 * those already present there. They can also be duplicated into a new collection or copied in
 * memory onto a Cliente. While _NoActualizarBd is set, every save, delete and update override
 * returns true without calling the base, so nothing reaches the database.
 */
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.enumerations;
using System.Web.Script.Serialization;

namespace brinoria.cliente
{
    public class CentrosAdministrativosCliente : CentrosAdministrativosBase<CentroAdministrativoLineaCliente, CentroAdministrativoClaveCliente>
    {
        /// <summary>
        /// When true, each persisting override below reports success without calling the base, so
        /// the records stay in memory only.
        /// </summary>
        public bool _NoActualizarBd { get; set; }

        public CentrosAdministrativosCliente()
        {

        }

        /// <summary>
        /// The company key comes from the global wc_empresa variable, not from the client, so the
        /// collection is bound to the current company.
        /// </summary>
        public CentrosAdministrativosCliente(string tcCodigoCliente)
        {
            _Claves._Empresa._Valor = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            _Claves._Cliente._Valor = tcCodigoCliente;
        }

        private void CalcularLinea()
        {
            if (_Items == null || _Items.Count == 0)
            {
                return;
            }

            // Buscamos las lineas sin numero
            List<CentroAdministrativoLineaCliente> lstLineasSinNumero = _Items.ToList().Where(x => x._Linea < 1).ToList();

            foreach (CentroAdministrativoLineaCliente loCentro in lstLineasSinNumero)
            {
                int lnMaxLinea = _Items.ToList().Where(x => x._Empresa == loCentro._Empresa
                                                            && x._Cliente == loCentro._Cliente
                                                            && x._Rol == loCentro._Rol).OrderByDescending(x => x._Linea).Select(x => x).First()._Linea;

                loCentro._Linea = lnMaxLinea >= 1 ? (lnMaxLinea + 1) : 1;
            }
        }

        /// <summary>
        /// Copies to client tcCodigo the lines of this collection that have no counterpart there. A
        /// counterpart is a target line equal in company, centre code and every contact field,
        /// ignoring case and surrounding spaces; role and line number are not compared. Each copy
        /// keeps company, role and centre code and takes the target client's code and the next free
        /// line number. One _Save on the target's collection then writes all the copies.
        /// </summary>
        private void CopiarCentros(string tcCodigo)
        {
            Cliente loCliente = new Cliente(tcCodigo);

            // Buscamos los registros del cliente origen que son distintos al destino
            List<CentroAdministrativoLineaCliente> loCentrosCliente = _Items.AsEnumerable().Where(a => !loCliente._TRelCentrosAdmin._Items.AsEnumerable().Any(x => Comparar(x._Empresa, a._Empresa) &&
                                                                                                                                          Comparar(x._Codcentro, a._Codcentro) &&
                                                                                                                                          Comparar(x._Apellido1, a._Apellido1) &&
                                                                                                                                          Comparar(x._Apellido2, a._Apellido2) &&
                                                                                                                                          Comparar(x._CodPost, a._CodPost) &&
                                                                                                                                          Comparar(x._Contacto, a._Contacto) &&
                                                                                                                                          Comparar(x._Descripcion, a._Descripcion) &&
                                                                                                                                          Comparar(x._Direccion, a._Direccion) &&
                                                                                                                                          Comparar(x._Email, a._Email) &&
                                                                                                                                          Comparar(x._Fax, a._Fax) &&
                                                                                                                                          Comparar(x._Pais, a._Pais) &&
                                                                                                                                          Comparar(x._Poblacion, a._Poblacion) &&
                                                                                                                                          Comparar(x._Provincia, a._Provincia) &&
                                                                                                                                          Comparar(x._Responsa, a._Responsa) &&
                                                                                                                                          Comparar(x._Telefono, a._Telefono) &&
                                                                                                                                          Comparar(x._Url, a._Url)
                                                                                                                                   )).ToList();

            // When every line already exists on the target, the target is not saved.
            if (loCentrosCliente == null || loCentrosCliente.Count == 0)
            {
                return;
            }

            foreach (CentroAdministrativoLineaCliente loCentroOrigen in loCentrosCliente)
            {
                CentroAdministrativoLineaCliente loCentroDestino = new CentroAdministrativoLineaCliente();
                CopiarPropiedades(loCentroOrigen, loCentroDestino);
                loCentroDestino._Empresa = loCentroOrigen._Empresa;
                loCentroDestino._Rol = loCentroOrigen._Rol;
                loCentroDestino._Codcentro = loCentroOrigen._Codcentro;
                loCentroDestino._Cliente = loCliente._Codigo;
                // Computed after _Cliente is set, because MaxLinea filters the target's lines by
                // that client code. Copies already added in this loop count, so two copies in one
                // role get consecutive numbers.
                loCentroDestino._Linea = MaxLinea(loCliente, loCentroDestino);

                // Añadimos la linea al cliente destino
                loCliente._TRelCentrosAdmin._Items.Add(loCentroDestino);
            }

            // Guardamos en bbdd
            loCliente._TRelCentrosAdmin._Save();

            return;
        }

        private int MaxLinea(Cliente toCliente, CentroAdministrativoLineaCliente loCentro)
        {
            // Buscamos el registro con el máximo valor de linea
            CentroAdministrativoLineaCliente loMaxLinea = toCliente._TRelCentrosAdmin._Items.Where(x => x._Empresa == loCentro._Empresa
                                                                                                     && x._Cliente == loCentro._Cliente
                                                                                                     && x._Rol == loCentro._Rol)
                .OrderByDescending(x => x._Linea).FirstOrDefault();

            int lnMaxLinea = loMaxLinea != null ? loMaxLinea._Linea : 0;
            lnMaxLinea = lnMaxLinea >= 1 ? (lnMaxLinea + 1) : 1;

            return lnMaxLinea;
        }

        /// <summary>
        /// Copies only contact fields; company, role, centre code, client and line are set by each
        /// caller. _EnvCli is reset to 0 on the copy, not copied.
        /// </summary>
        private void CopiarPropiedades(CentroAdministrativoLineaCliente loCentroOrigen, CentroAdministrativoLineaCliente loCentroDestino)
        {
            loCentroDestino._Apellido1 = loCentroOrigen._Apellido1;
            loCentroDestino._Apellido2 = loCentroOrigen._Apellido2;
            loCentroDestino._CodPost = loCentroOrigen._CodPost;
            loCentroDestino._Contacto = loCentroOrigen._Contacto;
            loCentroDestino._Descripcion = loCentroOrigen._Descripcion;
            loCentroDestino._Direccion = loCentroOrigen._Direccion;
            loCentroDestino._Email = loCentroOrigen._Email;
            loCentroDestino._Fax = loCentroOrigen._Fax;
            loCentroDestino._Pais = loCentroOrigen._Pais;
            loCentroDestino._Poblacion = loCentroOrigen._Poblacion;
            loCentroDestino._Provincia = loCentroOrigen._Provincia;
            loCentroDestino._Responsa = loCentroOrigen._Responsa;
            loCentroDestino._Telefono = loCentroOrigen._Telefono;
            loCentroDestino._Url = loCentroOrigen._Url;
            loCentroDestino._EnvCli = 0;
        }

        /// <summary>
        /// Equality that ignores case and leading or trailing spaces: " Calle 1" matches "calle 1".
        /// </summary>
        private bool Comparar(string tcOrigen, string tcDestino)
        {
            return tcOrigen.Trim().ToLower() == tcDestino.Trim().ToLower();
        }

        public override bool _Save()
        {
            //8.75 - CONFLICTOS EN CENTROS ADMINISTRATIVOS DE CLIENTES
            //Se crea el una propiedad _NoActualizarBd para primero, sincronizar los registros y asi evitar que esten desincronizados, y segundo concatenar ambos procesos.
            //Se afectan aquellas clases que pueden sincronizar centros administrativos.
            if (_NoActualizarBd)
            {
                return true;
            }

            // Raised only around line numbering and the base save, and lowered once the base save
            // returns.
            guardandoRegistro = true;

            // comprobar numero de secuencia
            CalcularLinea();

            bool lbReturn = base._Save();

            guardandoRegistro = false;

            return lbReturn;
        }

        public override bool _Delete()
        {
            if (_NoActualizarBd)
            {
                return true;
            }

            return base._Delete();
        }

        protected override bool _BorrarRegistro(CentroAdministrativoLineaCliente loItem)
        {
            if (_NoActualizarBd)
            {
                return true;
            }

            return base._BorrarRegistro(loItem);
        }

        protected override bool _BorrarRegistro(DataRow dataroweliminar)
        {
            if (_NoActualizarBd)
            {
                return true;
            }

            return base._BorrarRegistro(dataroweliminar);
        }

        protected override bool _Actualizar_Registros_Tabla()
        {
            if (_NoActualizarBd)
            {
                return true;
            }

            return base._Actualizar_Registros_Tabla();
        }

        protected override bool _BorrarTodosRegistros()
        {
            if (_NoActualizarBd)
            {
                return true;
            }

            return base._BorrarTodosRegistros();
        }

        public override bool _SaveItem(CentroAdministrativoLineaCliente toItem)
        {
            if (_NoActualizarBd)
            {
                return true;
            }

            return base._SaveItem(toItem);
        }

        /// <summary>
        /// Copies this collection's centres to each listed client in turn, each target getting its
        /// own save. A null or empty list does nothing, and the method returns true whenever it
        /// finishes.
        /// </summary>
        public bool _CopiarCentrosClientes(List<string> lstClientes)
        {
            if (lstClientes == null || lstClientes.Count == 0)
            {
                return true;
            }

            foreach (string lstCliente in lstClientes)
            {
                CopiarCentros(lstCliente);
            }

            return true;
        }

        /// <summary>
        /// Duplica un objeto existente de CentrosAdministrativosCliente 
        /// </summary>
        /// <returns>Objeto CentrosAdministrativosCliente</returns>
        public CentrosAdministrativosCliente _Duplicar()
        {
            // The duplicate is keyed by the same client code; its constructor rereads the company
            // key from wc_empresa.
            CentrosAdministrativosCliente loDuplicar = new CentrosAdministrativosCliente(Convert.ToString(_Claves._Cliente._Valor));
            foreach (CentroAdministrativoLineaCliente loLinea in _Items)
            {
                CentroAdministrativoLineaCliente loNuevaLinea = new CentroAdministrativoLineaCliente();
                // Setting _Parent first means the _Linea setter below notifies the duplicate
                // through _Exportar_Null.
                loNuevaLinea._Parent = loDuplicar;
                CopiarPropiedades(loLinea, loNuevaLinea);
                loNuevaLinea._Empresa = loLinea._Empresa;
                loNuevaLinea._Rol = loLinea._Rol;
                loNuevaLinea._Codcentro = loLinea._Codcentro;
                loNuevaLinea._Cliente = Convert.ToString(_Claves._Cliente._Valor);
                loNuevaLinea._Linea = loLinea._Linea;

                loDuplicar._Items.Add(loNuevaLinea);
            }

            return loDuplicar;
        }

        /// <summary>
        /// Copia los registros de CentrosAdministrativosCliente a un Cliente
        /// </summary>
        /// <param name="toCliente">Objeto Cliente</param>
        public void _CopiarRegistrosACliente(Cliente toCliente)
        {
            // Vaciamos los registros del objeto destino
            toCliente._TRelCentrosAdmin._Items.Clear();

            // Copiamos los registros y los associamos al objeto destino
            foreach (CentroAdministrativoLineaCliente loLinea in _Items)
            {
                // Each copy keeps the source line number and takes toCliente's code. The target
                // ends up holding these lines in memory only, because nothing here saves them.
                CentroAdministrativoLineaCliente loNuevaLinea = new CentroAdministrativoLineaCliente();
                loNuevaLinea._Parent = toCliente._TRelCentrosAdmin;
                CopiarPropiedades(loLinea, loNuevaLinea);
                loNuevaLinea._Empresa = loLinea._Empresa;
                loNuevaLinea._Rol = loLinea._Rol;
                loNuevaLinea._Codcentro = loLinea._Codcentro;
                loNuevaLinea._Cliente = Convert.ToString(toCliente._Codigo);
                loNuevaLinea._Linea = loLinea._Linea;

                toCliente._TRelCentrosAdmin._Items.Add(loNuevaLinea);
            }
        }

        protected override void _Inicializar()
        {
            // Base de datos                        
            _DataBase = "COMUNES";

            // Tabla
            _Tabla = "CCAACLI";

            // Condicion
            _Condicion = "";

            // Titulo
            _Titulo_Browser = "Buscar centros administrativos";
        }


        /// <summary>
        /// The base structure is built first, then the Linea field that holds each line's number is
        /// added.
        /// </summary>
        protected override void _CrearEstructura()
        {
            base._CrearEstructura();
            // Campos a añadir
            _AddCampoTRel("_Linea", "Linea", false, true, false, "",
                gridColumnsTypes.Texto, null, 0, null);
        }
    }

    /// <summary>
    /// Client key: _Cliente is a filter starting empty, and _Linea is flagged as the line field
    /// with initial value 0.
    /// </summary>
    public class CentroAdministrativoClaveCliente : CentroAdministrativoClaveBase
    {
        /// <summary>
        /// Codigo cliente
        /// </summary>
        public ewbase.ClaveTRel _Cliente { get; set; }

        /// <summary>
        /// Linea
        /// </summary>
        public ewbase.ClaveTRel _Linea { get; set; }

        public CentroAdministrativoClaveCliente()
        {
            _Cliente = new ClaveTRel()
            {
                _EsFiltro = true,
                _Valor = ""
            };

            _Linea = new ClaveTRel
            {
                _EsCampoLinea = true,
                _Valor = 0
            };
        }

    }

    public class CentroAdministrativoLineaCliente : CentroAdministrativoLineaBase
    {
        private int _nLinea = 0;

        /// <summary>
        /// Linea
        /// </summary>
        public int _Linea
        {
            get
            {
                return _nLinea;
            }

            // Only a real change is stored, and only then is the owning collection, when there is
            // one, told through _Exportar_Null.
            set
            {
                if (value != _nLinea)
                {
                    _nLinea = value;

                    if (_Parent != null)
                    {
                        ((CentrosAdministrativosCliente)_Parent)._Exportar_Null();
                    }
                }
            }
        }
    }
}
