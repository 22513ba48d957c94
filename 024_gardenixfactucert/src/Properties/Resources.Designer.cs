namespace gardenix.factucert.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("gardenix.factucert.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string InfoActivar
        {
            get { return ResourceManager.GetString("InfoActivar", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_AnuladaEnv
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_AnuladaEnv", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_AnuladaEnvPruebas
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_AnuladaEnvPruebas", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_AnuladaIncidEnv
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_AnuladaIncidEnv", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_AnuladaNoEnv
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_AnuladaNoEnv", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_AnuladaRechaz
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_AnuladaRechaz", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_Certificada
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_Certificada", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_CertificadaEnviadaConAvisos
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_CertificadaEnviadaConAvisos", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_CertificadaTercerosEnviada
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_CertificadaTercerosEnviada", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_CertificadaTercerosIncidenciaEnvio
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_CertificadaTercerosIncidenciaEnvio", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_CertificadaTercerosNoEnviada
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_CertificadaTercerosNoEnviada", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_CertificadaTercerosRechazada
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_CertificadaTercerosRechazada", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_Certificado
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_Certificado", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_FactCertifEnv
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_FactCertifEnv", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_FactCertifEnvPruebas
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_FactCertifEnvPruebas", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_FactCertifIncidEnv
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_FactCertifIncidEnv", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_FactCertifNoEnv
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_FactCertifNoEnv", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_FactCertifRechaz
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_FactCertifRechaz", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_TickCertifEnv
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_TickCertifEnv", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_TickCertifEnvPruebas
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_TickCertifEnvPruebas", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_TickCertificadoTercerosEnviado
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_TickCertificadoTercerosEnviado", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_TickCertificadoTercerosIncidenciaEnvio
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_TickCertificadoTercerosIncidenciaEnvio", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_TickCertificadoTercerosNoEnviado
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_TickCertificadoTercerosNoEnviado", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_TickCertificadoTercerosRechazado
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_TickCertificadoTercerosRechazado", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_TickCertifIncidEnv
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_TickCertifIncidEnv", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_TickCertifNoEnv
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_TickCertifNoEnv", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_TickCertifRechaz
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_TickCertifRechaz", resourceCulture); }
        }

        internal static System.Drawing.Bitmap stamp_certified
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stamp_certified", resourceCulture); }
        }

        // Written from their callers (EnviosBaja, frmEnviosFactuCert, FactuCerUserControlConfig): the
        // warning icon, the sent stamp and the large warning image.
        internal static System.Drawing.Bitmap icon_aviso
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_aviso", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sello_Enviado
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sello_Enviado", resourceCulture); }
        }

        internal static System.Drawing.Bitmap warning32x32
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("warning32x32", resourceCulture); }
        }
    }
}
