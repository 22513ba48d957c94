/*
 * Filter built on RegistroFiltroFacturasSii that adds a plain string IdentificacionBien and a
 * ClavePaginacion key of type IDFacturaBienInversion kept in an ObjectContainer. The key's flag
 * follows the same rule as the other contained members: reading sets it, and a set that leaves the
 * container null clears it.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using _Interface = CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using _Domain = CallaBex.SII.Domain.Entities.BienesInversion.Consulta;
using _Factura = CallaBex.SII.Domain.Entities.Factura;

namespace CallaBex.SII.Domain.Entities.BienesInversion.Consulta
{
    public class FiltroBienesInversion : RegistroFiltroFacturasSii, _Interface.IFiltroBienesInversion
    {
        /// <summary>
        /// Plain pass-through to a backing field; null is stored as given and has no companion
        /// flag.
        /// </summary>
        public string IdentificacionBien
        {
            get
            {
                return this._identificacionBienField;
            }
            set
            {
                this._identificacionBienField = value;
            }
        }

        public bool ClavePaginacionInstantiated { get; set; }

        public _Interface.IIDFacturaBienInversion ClavePaginacion
        {
            get { ClavePaginacionInstantiated = true; return _clavePaginacionField.Instance; }
            set { _clavePaginacionField.Instance = value; if (_clavePaginacionField.Instance == null) ClavePaginacionInstantiated = false; }
        }

        private readonly ObjectContainer<_Interface.IIDFacturaBienInversion, _Domain.IDFacturaBienInversion> _clavePaginacionField = new ObjectContainer<_Interface.IIDFacturaBienInversion, BienesInversion.Consulta.IDFacturaBienInversion>();
        private string _identificacionBienField;
    }
}
