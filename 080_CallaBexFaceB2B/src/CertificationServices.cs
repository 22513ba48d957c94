/*
 * Locates the client certificate, either by thumbprint across the Windows certificate stores or by
 * loading a password-protected file, and turns every failure into a SecurityException. The
 * parameterless constructor builds the fixed list of store containers once. The thumbprint search
 * then walks that list in order, opening each store read-only and closing it before moving on. The
 * OnlyValid flag is shared state read at search time, so it must be set before FindCertification
 * is called; Services sets it from configuration before every lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.Cryptography.X509Certificates;

namespace CallaBex.FaceB2B
{
    /// <summary>
    /// Funciones para el acceso a certificados.
    /// </summary>
    public class CertificationServices
    {
        /// <summary>
        /// Contenedores de certificados.
        /// </summary>
        private readonly List<StoreConfig> _allContainers;

        /// <summary>
        /// Ubicaciones de los certificados
        /// </summary>
        private readonly List<StoreLocation> _allStoreLocation = new List<StoreLocation>
                                                                     {
                                                                         StoreLocation.CurrentUser,
                                                                         StoreLocation.LocalMachine
                                                                     };

        /// <summary>
        /// Nombres de los ficheros donde se almacenan los certificados.
        /// </summary>
        private readonly List<StoreName> _allStoreName = new List<StoreName>
                                                             {
                                                                 StoreName.My,
                                                                 StoreName.Root,
                                                                 StoreName.AuthRoot,
                                                                 StoreName.TrustedPublisher,
                                                                 StoreName.AddressBook,
                                                                 StoreName.TrustedPeople,
                                                                 StoreName.CertificateAuthority
                                                             };

        /// <summary>
        /// Indica si busca sólo certificados válidos o todos si caracdidar de válidos o no.
        /// </summary>
        private bool _onlyValid;


        /// <summary>
        /// Constructor por defecto de la clase.
        /// </summary>
        /// <param name="onlyValid">Indica si busca sólo certificados válidos o todos si caracdidar de válidos o no</param>
        public CertificationServices(bool onlyValid)
            : this()
        {
            // Runs after the parameterless constructor through the this() chain, so the containers
            // already exist. The other constructor leaves the flag false, which means certificates
            // are not filtered by validity.
            _onlyValid = onlyValid;
        }

        /// <summary>
        /// Constructor por defecto de la clase.
        /// </summary>
        public CertificationServices()
        {
            //Inicializar contenedores.
            _allContainers = new List<StoreConfig>();
            // Names form the outer loop, so the search order is My for the current user, then My
            // for the machine, then Root for the user, and so on. Seven names times two locations
            // give 14 containers, and the first one with a unique match wins.
            foreach (StoreName name in _allStoreName)
            {
                foreach (StoreLocation location in _allStoreLocation)
                {
                    _allContainers.Add(new StoreConfig(name, location));
                }
            }
        }

        ///<summary>
        /// Indica si a la hora de buscar los certificados sólo busca entre los certificados válidos.
        ///</summary>
        public bool OnlyValid
        {
            get
            {
                return _onlyValid;
            }
            set
            {
                _onlyValid = value;
            }
        }

        /// <summary>
        /// Busca un certificado entre todos los contenedores de certificados (equipo y usuario).
        /// </summary>
        private X509Certificate2 FindCertification(string certificationKey, X509FindType find)
        {
            // Stays null when no store yields a match, and the public overload turns that into an
            // exception.
            X509Certificate2 certificate = null;
            foreach (StoreConfig config in _allContainers)
            {
                var store = new X509Store(config.Name, config.Location);
                // Read-only is enough because the store is only searched. Each store is closed on
                // both the break path and the fall-through path.
                store.Open(OpenFlags.ReadOnly);

                // A store counts only when exactly one certificate matches, filtered by validity
                // when _onlyValid is set. Zero or several matches in the same store skip it, and
                // the loop tries the next container.
                if (store.Certificates.Find(find, certificationKey, _onlyValid).Count == 1)
                {
                    // The certificate handed back comes from a second search of the same store
                    // without the validity filter.
                    certificate = store.Certificates.Find(find, certificationKey, false)[0];
                    if (certificate != null)
                    {
                        store.Close();
                        break;
                    }
                }
                store.Close();
            }
            return certificate;
        }

        /// <summary>
        /// Busca un certificado entre todos los contenedores de certificados (equipo y usuario).
        /// </summary>
        public X509Certificate2 FindCertification(string certificationKey)
        {
            // A null or empty thumbprint is rejected before any store is opened.
            if (string.IsNullOrEmpty(certificationKey))
            {
                throw new SecurityException("El acceso al servicio requiere un certificado válido. Debe indicarlo al inicializar el servicio.");
            }
            X509Certificate2 certificate = null;

            if (!string.IsNullOrEmpty(certificationKey))
                certificate = FindCertification(certificationKey, X509FindType.FindByThumbprint);

            // Covers both a thumbprint absent from all 14 containers and one that never matched
            // uniquely in a single store; the message quotes the thumbprint as given.
            if (certificate == null)
                throw new SecurityException(string.Format("El certificado '{0}' indicado no se encuentra o esta caducado.", certificationKey));

            return certificate;
        }

        /// <summary>
        /// Carga un certificado desde un fichero.
        /// </summary>
        public X509Certificate2 GetCertificationFile(string certificationFile, string certificationPassword)
        {
            // A null or empty path and a path that does not exist both raise the same
            // SecurityException text, so the caller cannot tell them apart by message.
            if (string.IsNullOrEmpty(certificationFile))
            {
                throw new SecurityException("El acceso al servicio requiere un certificado válido. Debe indicarlo al inicializar el servicio.");
            }
            if (!File.Exists(certificationFile))
            {
                throw new SecurityException("El acceso al servicio requiere un certificado válido. Debe indicarlo al inicializar el servicio.");
            }

            X509Certificate2 certificate = null;
            if (!string.IsNullOrEmpty(certificationFile))
            {
                try
                {
                    // DefaultKeySet loads the private key into the default key set. A wrong
                    // password or an unreadable file surfaces as an exception from this
                    // constructor.
                    certificate = new X509Certificate2(certificationFile, certificationPassword,
                        X509KeyStorageFlags.DefaultKeySet);
                }
                catch (Exception ex)
                {
                    // The loading error is flattened into a SecurityException that carries only
                    // its message text.
                    throw new SecurityException(string.Format("El certificado '{0}' no se ha importado correctamente. {1}", certificationFile, ex.Message));
                }
            }

            if (certificate == null)
                throw new SecurityException(string.Format("El certificado '{0}' indicado no se encuentra o esta caducado.", certificationFile));

            return certificate;
        }

        /// <summary>
        /// Clase interna que representa la combinación de un almacen de certificados
        /// a partir del propietario y la ubicación del mismo.
        /// </summary>
        private class StoreConfig
        {
            /// <summary>
            /// Pairs one store name with one location; both stay fixed after construction because
            /// the setters are private.
            /// </summary>
            public StoreConfig(StoreName name, StoreLocation location)
            {
                Name = name;
                Location = location;
            }

            /// <summary>
            /// Propietario del almacen.
            /// </summary>
            public StoreName Name { get; private set; }

            /// <summary>
            /// Ubicación del almacen. Equipo o usuario.
            /// </summary>
            public StoreLocation Location { get; private set; }
        }
    }
}
