/*
 * Builds two field-by-field snapshots: one of an account (Cuenta) and one of a company (Empresa).
 * Each copies the object's contact, tax and registry data into plain properties. Each type
 * implements value equality over its copied fields. Two snapshots taken at different moments
 * therefore compare equal only when every compared value matches. Matching hash codes also let
 * them serve as dictionary or set keys.
 */
using brinoria.contabilidad;
using brinoria.empresa;
using System;

namespace CallaBex.S50.SageExpenses.Negocio
{
    /// <summary>
    /// Snapshot of an account. FechaBaja and EmailFacturacion stay null unless the account is built
    /// as a customer and has related entity data.
    /// </summary>
    public class DatosSincronizablesCuenta : IEquatable<DatosSincronizablesCuenta>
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
        /// A null cuenta is accepted and gives a snapshot whose properties are all null, which
        /// equals any other snapshot built from null.
        /// </summary>
        public DatosSincronizablesCuenta(Cuenta cuenta, bool esCliente)
        {
            if (cuenta != null)
            {
                Nombre = cuenta._Nombre;
                CIF = cuenta._CIF;
                Direccion = cuenta._Direccion;
                CodigoPostal = cuenta._CodPost;
                Poblacion = cuenta._Poblacion;
                Provincia = cuenta._Provincia;
                Pais = cuenta._Pais;
                Telefono = cuenta._Telefono;
                Email = cuenta._Email;
                // Both the related-data object and its entity must exist. If either is missing, or
                // esCliente is false, the two customer fields keep their null default.
                if (esCliente && cuenta._DatosRelacionados?._Entidad != null)
                {
                    FechaBaja = cuenta._DatosRelacionados._Entidad._FechaBaja;
                    EmailFacturacion = cuenta._DatosRelacionados._Entidad._EmailFacturacion;
                }
                Divisa = cuenta._Moneda;
            }
        }

        /// <summary>
        /// Strings compare by ordinal value, so a null and an empty string count as different. The
        /// nullable date is equal when both are null or both hold the same value.
        /// </summary>
        public bool Equals(DatosSincronizablesCuenta other)
        {
            if (other == null) return false;

            return Nombre == other.Nombre &&
                   CIF == other.CIF &&
                   Direccion == other.Direccion &&
                   CodigoPostal == other.CodigoPostal &&
                   Poblacion == other.Poblacion &&
                   Provincia == other.Provincia &&
                   Pais == other.Pais &&
                   Telefono == other.Telefono &&
                   Email == other.Email &&
                   FechaBaja == other.FechaBaja &&
                   EmailFacturacion == other.EmailFacturacion &&
                   Divisa == other.Divisa;
        }


        public override bool Equals(object obj)
        {
            // The exact-type check means an instance of a derived class is never equal to a base
            // instance, even when the field values match.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return Equals((DatosSincronizablesCuenta)obj);
        }

        public override int GetHashCode()
        {
            // Folds every field compared in Equals into the hash, with seed 17 and multiplier 23,
            // adding 0 for each null field. Equal snapshots therefore hash alike within one
            // process.
            return (((((((((((((17 * 23) + (Nombre?.GetHashCode() ?? 0)) * 23
                + (CIF?.GetHashCode() ?? 0)) * 23
                + (Direccion?.GetHashCode() ?? 0)) * 23
                + (CodigoPostal?.GetHashCode() ?? 0)) * 23
                + (Poblacion?.GetHashCode() ?? 0)) * 23
                + (Provincia?.GetHashCode() ?? 0)) * 23
                + (Pais?.GetHashCode() ?? 0)) * 23
                + (Telefono?.GetHashCode() ?? 0)) * 23
                + (Email?.GetHashCode() ?? 0)) * 23
                + (FechaBaja?.GetHashCode() ?? 0)) * 23
                + (EmailFacturacion?.GetHashCode() ?? 0)) * 23
                + (Divisa?.GetHashCode() ?? 0));
        }
    }

    /// <summary>
    /// Company snapshot. Unlike the account snapshot, its constructor has no null guard.
    /// </summary>
    public class DatosSincronizablesEmpresa : IEquatable<DatosSincronizablesEmpresa>
    {
        public string Nombre { get; set; }
        public string Nombre2 { get; set; }
        public string CIF { get; set; }
        public string Direccion { get; set; }
        public string CodigoPostal { get; set; }
        public string Poblacion { get; set; }
        public string Provincia { get; set; }
        public string Pais { get; set; }
        public string Telefono { get; set; }
        public string Movil { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Web { get; set; }
        public string CodigoAdministracion { get; set; }
        public string NumeroTomoRegistro { get; set; }
        public string NumeroLibroRegistro { get; set; }
        public string NumeroSeccionRegistro { get; set; }
        public string NumeroFolioRegistro { get; set; }
        public string NumeroHojaRegistro { get; set; }
        public string RegistroMercantil { get; set; }

        private DatosSincronizablesEmpresa() { }

        /// <summary>
        /// empresa is dereferenced at once, so a null argument throws NullReferenceException
        /// instead of producing an empty snapshot.
        /// </summary>
        public DatosSincronizablesEmpresa(Empresa empresa) : this()
        {
            Nombre = empresa._Nombre;
            Nombre2 = empresa._Nombre2;
            CIF = empresa._Cif;
            Direccion = empresa._Direccion;
            CodigoPostal = empresa._Codpos;
            Poblacion = empresa._Poblacion;
            Provincia = empresa._Provincia;
            Pais = empresa._Pais;
            Telefono = empresa._Telefono;
            Movil = empresa._Movil;
            Fax = empresa._Fax;
            Email = empresa._Email;
            Web = empresa._HTTP;
            CodigoAdministracion = empresa._CodigoAdministracion;
            NumeroTomoRegistro = empresa._NumeroTomoRegistro;
            NumeroLibroRegistro = empresa._NumeroLibroRegistro;
            NumeroSeccionRegistro = empresa._NumeroSeccionRegistro;
            NumeroFolioRegistro = empresa._NumeroFolioRegistro;
            NumeroHojaRegistro = empresa._NumeroHojaRegistro;
            RegistroMercantil = empresa._RegistroMercantil;
        }

        public bool Equals(DatosSincronizablesEmpresa other)
        {
            // Compares all twenty copied properties with ordinal string equality. A null other is
            // unequal.
            return (other != null) &&
                (Nombre == other.Nombre) &&
                (Nombre2 == other.Nombre2) &&
                (CIF == other.CIF) &&
                (Direccion == other.Direccion) &&
                (CodigoPostal == other.CodigoPostal) &&
                (Poblacion == other.Poblacion) &&
                (Provincia == other.Provincia) &&
                (Pais == other.Pais) &&
                (Telefono == other.Telefono) &&
                (Movil == other.Movil) &&
                (Fax == other.Fax) &&
                (Email == other.Email) &&
                (Web == other.Web) &&
                (CodigoAdministracion == other.CodigoAdministracion) &&
                (NumeroTomoRegistro == other.NumeroTomoRegistro) &&
                (NumeroLibroRegistro == other.NumeroLibroRegistro) &&
                (NumeroSeccionRegistro == other.NumeroSeccionRegistro) &&
                (NumeroFolioRegistro == other.NumeroFolioRegistro) &&
                (NumeroHojaRegistro == other.NumeroHojaRegistro) &&
                (RegistroMercantil == other.RegistroMercantil);
        }

        /// <summary>
        /// Checks in this order: null, same reference as a shortcut, exact runtime type, then the
        /// typed comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (ReferenceEquals(this, obj))
            {
                return true;
            }
            else if (obj.GetType() != GetType())
            {
                return false;
            }
            else
            {
                return Equals(obj as DatosSincronizablesEmpresa);
            }
        }

        public override int GetHashCode()
        {
            // Hashes only seven of the twenty fields that Equals checks. Equal objects still agree
            // on these seven, so hash codes stay consistent; snapshots that differ only in other
            // fields simply collide. HashCode.Combine is seeded per process, so these values must
            // not be stored or compared across runs.
            return HashCode.Combine(
                Nombre,
                Nombre2,
                CIF,
                Direccion,
                Poblacion,
                Telefono,
                Email);
        }
    }
}
