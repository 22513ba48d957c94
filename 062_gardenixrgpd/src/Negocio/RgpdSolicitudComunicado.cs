/*
 * Data object describing one communication request: template code, origin name, the maintenance
 * objects it concerns, their type and any file paths to attach. Strings start empty and both
 * collections start as empty lists. A request built with the parameterless constructor therefore
 * has only `_TypeMante` unset. The other constructor seeds the maintenance list and type from one
 * entity instance.
 */
using System;
using System.Collections.Generic;
using brinoria.interficies;
using gardenix.rgpd.Negocio.Mantes;

namespace gardenix.rgpd.Negocio
{
    
    public class RgpdSolicitudComunicado : ISolicitudComunicado
    {
        #region DECLARACIONES 
        public  string                          _CodigoPlantilla { get { return _cCodigoPlantilla; } set {_cCodigoPlantilla = value; } }
        public  string                          _NombreOrigen { get { return _cNombreOrigen; } set {_cNombreOrigen = value; } }
        public  Type                            _TypeMante { get { return _oTypeMante; } set { _oTypeMante = value; } }
        public  IEnumerable<IMante>             _Mantenimientos { get { return _aMantenimientos; } set { _aMantenimientos = value; } }
        /// <summary>
        /// Defaults to an empty list. Single sends replace it with a one-element list when a file
        /// path is given.
        /// </summary>
        public  IEnumerable<string>             _RutasFicheros { get { return _lisRutasFicheros; } set { _lisRutasFicheros = value; } }
        private string                          _cCodigoPlantilla = @"";
        private string                          _cNombreOrigen = @"";
        private IEnumerable<IMante>             _aMantenimientos = new List<IMante>();
        private Type                            _oTypeMante;
        private IEnumerable <string>            _lisRutasFicheros = new List<string>();
        #endregion DECLARACIONES
        #region CONTRUCTORS 
        public RgpdSolicitudComunicado() { }
        /// <summary>
        /// Reads `toInstanciaEntidadOrigen._Mante` twice, so a null argument throws. The stored
        /// type is the runtime type of that maintenance object.
        /// </summary>
        public RgpdSolicitudComunicado(ManteExtEntidades toInstanciaEntidadOrigen)
        {
            _Mantenimientos = new List<IMante> { toInstanciaEntidadOrigen._Mante };
            _TypeMante = toInstanciaEntidadOrigen._Mante.GetType();
        }
        #endregion CONTRUCTORS
    }
}
