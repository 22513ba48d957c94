// Written from its callers: frmFactCuotasPendientes (docsven) reads a fee concept by code for its
// name, article, account, VAT type and successive-tract flag, and the offline extension ManteExtConCuo (038) keys the concept
// maintenance (screen CONCEP, frmConceptoCuota) on it. Modelled on the sibling maintenances
// ConceptoMandato and Ruta.
using System;
using brinoria.ewbase;

namespace brinoria.cliente
{
    /// <summary>
    /// Maintenance for the fee concepts table CONCEP, keyed by Codigo in the Comunes database.
    /// </summary>
    public class ConceptoCuota : ewMante
    {
        public ConceptoCuota()
        {
            _Clave = "Codigo";
            _DataBase = "Comunes";
            _Tabla = "CONCEP";
            _TituloMantenimiento = "Mantenimiento de conceptos de cuotas";
            _Pantalla = "CONCEP";
            _FormManteBaseType = typeof(Forms.frmConceptoCuota);
        }

        /// <summary>
        /// Loads the concept with the given code; an unknown code leaves its name empty.
        /// </summary>
        public ConceptoCuota(string tcCodigo) : this()
        {
            _Codigo = tcCodigo;
        }

        /// <summary>Article invoiced for the concept.</summary>
        public string _Articulo
        {
            get { return Convert.ToString(_Campo("ARTICULO")); }
            set { _Campo("ARTICULO", value); }
        }

        /// <summary>Sales account of the concept.</summary>
        public string _Cuenta
        {
            get { return Convert.ToString(_Campo("CUENTA")); }
            set { _Campo("CUENTA", value); }
        }

        /// <summary>VAT type of the concept.</summary>
        public string _TipoIva
        {
            get { return Convert.ToString(_Campo("TIPO_IVA")); }
            set { _Campo("TIPO_IVA", value); }
        }

        /// <summary>Whether the fee is a successive-tract operation (TSUCESIVO).</summary>
        public bool _OperacionTractoSucesivo
        {
            get { return Convert.ToBoolean(_Campo("TSUCESIVO")); }
            set { _Campo("TSUCESIVO", value); }
        }
    }
}
