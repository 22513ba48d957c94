/*
 * Holds a copy of an account's Nombre, CIF, address, contact and Divisa values, plus FechaBaja and
 * EmailFacturacion when the account is a customer, all taken from a Cuenta. Two copies can then be
 * compared field by field with Equals, which tells a caller whether any of the twelve values
 * differs.
 */
using brinoria.contabilidad;
using System;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class DatosSincronizablesCuentaContable : IEquatable<DatosSincronizablesCuentaContable>
    {
        public string Nombre { get; set; }
        public string CIF { get; set; }
        public string Direccion { get; set; }
        public string CodigoPostal { get; set; }
        public string Poblacion { get; set; }
        public string Provincia { get; set; }
        public string Pais { get; set; }
        public string Telefono { get; set; }
        public string Email { get; set; }
        public DateTime? FechaBaja { get; set; }
        public string EmailFacturacion { get; set; }
        public string Divisa { get; set; }
        /// <summary>
        /// Copies each value straight from the matching Cuenta member, with no trimming and no
        /// substitution for null.
        /// </summary>
        public DatosSincronizablesCuentaContable(Cuenta cuentacontable, bool esCliente)
        {
            this.Nombre = cuentacontable._Nombre;
            this.CIF = cuentacontable._CIF;
            this.Direccion = cuentacontable._Direccion;
            this.CodigoPostal = cuentacontable._CodPost;
            this.Poblacion = cuentacontable._Poblacion;
            this.Provincia = cuentacontable._Provincia;
            this.Pais = cuentacontable._Pais;
            this.Telefono = cuentacontable._Telefono;
            this.Email = cuentacontable._Email;             
            // FechaBaja and EmailFacturacion are read through _DatosRelacionados._Entidad only
            // when esCliente is true. Otherwise both stay null, so two copies built with esCliente
            // false never differ on these two fields.
            if (esCliente)
            {
                this.FechaBaja = cuentacontable._DatosRelacionados._Entidad._FechaBaja;             
                this.EmailFacturacion = cuentacontable._DatosRelacionados._Entidad._EmailFacturacion;
            }
            this.Divisa = cuentacontable._Moneda;
        }

        /// <summary>
        /// Returns false when other is null; otherwise returns true only if all twelve values
        /// match.
        /// </summary>
        public bool Equals(DatosSincronizablesCuentaContable other)
        {
            if (other == null)
                return false;

            // String == compares the text ordinally, so a change in letter case or whitespace
            // counts as a difference, and null equals only null. For the nullable FechaBaja, two
            // nulls are equal and null never equals a date.
            bool res = this.Nombre == other.Nombre
                && this.CIF == other.CIF
                && this.Direccion == other.Direccion
                && this.CodigoPostal == other.CodigoPostal
                && this.Poblacion == other.Poblacion
                && this.Provincia == other.Provincia
                && this.Pais == other.Pais
                && this.Telefono == other.Telefono
                && this.Email == other.Email
                && this.FechaBaja == other.FechaBaja
                && this.EmailFacturacion == other.EmailFacturacion
                && this.Divisa == other.Divisa;
            return res;
        }
    }

}
