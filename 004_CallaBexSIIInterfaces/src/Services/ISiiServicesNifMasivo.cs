using CallaBex.SII.Interfaces.Entities.ValidarNif;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Services
{
    /// <summary>
    /// This contract is separate from ISiiServices, so bulk tax ID checks can be exposed to COM
    /// without the full invoice surface. It repeats the certificate properties and initializers,
    /// which means each implementation keeps its own certificate state.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISiiServicesNifMasivo
    {
        /// <summary>
        /// These follow the same certificate key or file and password model as ISiiServices, and
        /// the initializers below choose which pair is used.
        /// </summary>
        string CertificationKey { get; set; }
        string CertificationFile { get; set; }
        string CertificationPassword { get; set; }

        /// <summary>
        /// This interface hides EnumParser from COM, while ISiiServices exposes it. COM callers of
        /// this contract cannot reach the parser through it.
        /// </summary>
        [ComVisible(false)]
        IEnumParser EnumParser { get; }

        /// <summary>
        /// This is hidden from COM for the same reason as in ISiiServices, but it still occupies a
        /// slot in the dual interface.
        /// </summary>
        [ComVisible(false)]
        IPluginManager PluginManager { get; set; }

        /// <summary>
        /// Configura el servicio de SII enviandole la Key del certificado instalado 
        /// </summary>
        /// <param name="certificationKey">Key del certificado</param>
        void Initialize(String certificationKey);

        /// <summary>
        /// Configura el servicio de SII enviandole la ruta del certificado y la contraseña
        /// </summary>
        /// <param name="certificationFile">ruta del certificado digital</param>
        /// <param name="certificationPassword">contraseña del certificado digital</param>
        void InitializeCertificationFile(String certificationFile, string certificationPassword);

        /// <summary>
        /// Configura el servicio de SII enviandole la Key del certificado y la config
        /// </summary>
        /// <param name="certificationKey">Key del certificado</param>
        /// <param name="config">ISiiConfig</param>
        void InitializeConfig(string certificationKey, ISiiConfig config);

        /// <summary>
        /// Configura el servicio de SII enviandole la ruta del certificado y la contraseña y config
        /// </summary>
        /// <param name="certificationFile">ruta del certificado digital</param>
        /// <param name="certificationPassword">contraseña del certificado digital</param>
        /// <param name="config">ISiiConfig</param>
        void InitializeConfigCertificationFile(string certificationFile, string certificationPassword, ISiiConfig config);
        
        /// <summary>
        /// Configura el servicio de SII enviandole todos los datos
        /// </summary>
        /// <param name="certificationKey">Key del certificado</param>
        /// <param name="certificationFile">ruta del certificado digital</param>
        /// <param name="certificationPassword">contraseña del certificado digital</param>
        /// <param name="config">ISiiConfig</param>
        void InitializeConfig(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config);

        /// <summary>
        /// Consulta del estado del nif masivo
        /// </summary>
        /// <param name="checkNifs">INIF[]</param>
        /// <returns>INIFMasivoResult[]</returns>
        INIFMasivoResult[] ValidarNif(ref INIF[] checkNifs);


        /// <summary>
        /// Generates an empty object of ISiiConfig interface
        /// </summary>
        /// <returns>ISiiConfig</returns>
        ISiiConfig CreateConfig();

        /// <summary>
        /// Generates an empty object of INIF interface
        /// </summary>
        /// <returns>INIF</returns>
        INIF CreateNif();

        /// <summary>
        /// Consulta del estado del nif masivo
        /// </summary>
        /// <param name="checkNifs">INIFMasivoList</param>
        /// <returns>INIFMasivoResultList</returns>
        INIFMasivoResultList ValidarNifList(INIFMasivoList checkNifs);

        /// <summary>
        /// Generates an empty object of INIFMasivoList interface
        /// </summary>
        /// <returns>INIFMasivoList</returns>
        INIFMasivoList CreateNifMasivoList();
    }
}
