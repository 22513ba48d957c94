// Written from their callers (ExtensionBaseFactura, ExtensionBaseAlbaran, ExtensionAsientos.Ampliacion):
// the stamps of the other certification states, each like its siblings in SelloFactCertif.cs with
// its own image of Properties.Resources (no test-company variant exists for these images).
using brinoria.objetos.UserControls;

namespace gardenix.factucert.Visual.UserControls
{
    /// <summary>
    /// Stamp shown on certified invoices of system 3 (no sending); hidden until the caller shows it.
    /// </summary>
    public class SelloFactCertificada : SelloBaseVerifactu
    {
        public SelloFactCertificada()
        {
            ConstructorPrivado();
        }

        public SelloFactCertificada(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloFactCertificada";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_Certificada;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on certified invoices the agency rejected; hidden until the caller shows it.
    /// </summary>
    public class SelloFactCertifRechaz : SelloBaseVerifactu
    {
        public SelloFactCertifRechaz()
        {
            ConstructorPrivado();
        }

        public SelloFactCertifRechaz(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloFactCertifRechaz";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_FactCertifRechaz;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on certified invoices not sent yet; hidden until the caller shows it.
    /// </summary>
    public class SelloFactCertifNoEnv : SelloBaseVerifactu
    {
        public SelloFactCertifNoEnv()
        {
            ConstructorPrivado();
        }

        public SelloFactCertifNoEnv(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloFactCertifNoEnv";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_FactCertifNoEnv;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on certified invoices whose sending had an incident; hidden until the caller shows it.
    /// </summary>
    public class SelloFactCertifIncidEnv : SelloBaseVerifactu
    {
        public SelloFactCertifIncidEnv()
        {
            ConstructorPrivado();
        }

        public SelloFactCertifIncidEnv(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloFactCertifIncidEnv";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_FactCertifIncidEnv;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on certified invoices accepted with warnings; hidden until the caller shows it.
    /// </summary>
    public class SelloCertificadaEnviadaConAvisos : SelloBaseVerifactu
    {
        public SelloCertificadaEnviadaConAvisos()
        {
            ConstructorPrivado();
        }

        public SelloCertificadaEnviadaConAvisos(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloCertificadaEnviadaConAvisos";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_CertificadaEnviadaConAvisos;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on certified tickets of system 3 (no sending); hidden until the caller shows it.
    /// </summary>
    public class SelloTickCertificado : SelloBaseVerifactu
    {
        public SelloTickCertificado()
        {
            ConstructorPrivado();
        }

        public SelloTickCertificado(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloTickCertificado";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_Certificado;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on certified tickets the agency rejected; hidden until the caller shows it.
    /// </summary>
    public class SelloTickCertifRechaz : SelloBaseVerifactu
    {
        public SelloTickCertifRechaz()
        {
            ConstructorPrivado();
        }

        public SelloTickCertifRechaz(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloTickCertifRechaz";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_TickCertifRechaz;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on certified tickets not sent yet; hidden until the caller shows it.
    /// </summary>
    public class SelloTickCertifNoEnv : SelloBaseVerifactu
    {
        public SelloTickCertifNoEnv()
        {
            ConstructorPrivado();
        }

        public SelloTickCertifNoEnv(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloTickCertifNoEnv";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_TickCertifNoEnv;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on certified tickets whose sending had an incident; hidden until the caller shows it.
    /// </summary>
    public class SelloTickCertifIncidEnv : SelloBaseVerifactu
    {
        public SelloTickCertifIncidEnv()
        {
            ConstructorPrivado();
        }

        public SelloTickCertifIncidEnv(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloTickCertifIncidEnv";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_TickCertifIncidEnv;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on cancelled invoices whose cancellation was rejected; hidden until the caller shows it.
    /// </summary>
    public class SelloAnuladaRechaz : SelloBaseVerifactu
    {
        public SelloAnuladaRechaz()
        {
            ConstructorPrivado();
        }

        public SelloAnuladaRechaz(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloAnuladaRechaz";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_AnuladaRechaz;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on cancelled invoices whose cancellation is not sent yet; hidden until the caller shows it.
    /// </summary>
    public class SelloAnuladaNoEnv : SelloBaseVerifactu
    {
        public SelloAnuladaNoEnv()
        {
            ConstructorPrivado();
        }

        public SelloAnuladaNoEnv(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloAnuladaNoEnv";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_AnuladaNoEnv;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on cancelled invoices whose cancellation had a sending incident; hidden until the caller shows it.
    /// </summary>
    public class SelloAnuladaIncidEnv : SelloBaseVerifactu
    {
        public SelloAnuladaIncidEnv()
        {
            ConstructorPrivado();
        }

        public SelloAnuladaIncidEnv(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloAnuladaIncidEnv";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_AnuladaIncidEnv;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on invoices certified by third parties, sent; hidden until the caller shows it.
    /// </summary>
    public class SelloCertificadaTercerosEnviada : SelloBaseVerifactu
    {
        public SelloCertificadaTercerosEnviada()
        {
            ConstructorPrivado();
        }

        public SelloCertificadaTercerosEnviada(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloCertificadaTercerosEnviada";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_CertificadaTercerosEnviada;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on invoices certified by third parties, not sent; hidden until the caller shows it.
    /// </summary>
    public class SelloCertificadaTercerosNoEnviada : SelloBaseVerifactu
    {
        public SelloCertificadaTercerosNoEnviada()
        {
            ConstructorPrivado();
        }

        public SelloCertificadaTercerosNoEnviada(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloCertificadaTercerosNoEnviada";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_CertificadaTercerosNoEnviada;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on invoices certified by third parties, rejected; hidden until the caller shows it.
    /// </summary>
    public class SelloCertificadaTercerosRechazada : SelloBaseVerifactu
    {
        public SelloCertificadaTercerosRechazada()
        {
            ConstructorPrivado();
        }

        public SelloCertificadaTercerosRechazada(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloCertificadaTercerosRechazada";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_CertificadaTercerosRechazada;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on invoices certified by third parties, sending incident; hidden until the caller shows it.
    /// </summary>
    public class SelloCertificadaTercerosIncidenciaEnvio : SelloBaseVerifactu
    {
        public SelloCertificadaTercerosIncidenciaEnvio()
        {
            ConstructorPrivado();
        }

        public SelloCertificadaTercerosIncidenciaEnvio(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloCertificadaTercerosIncidenciaEnvio";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_CertificadaTercerosIncidenciaEnvio;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on tickets certified by third parties, sent; hidden until the caller shows it.
    /// </summary>
    public class SelloTickCertificadoTercerosEnviado : SelloBaseVerifactu
    {
        public SelloTickCertificadoTercerosEnviado()
        {
            ConstructorPrivado();
        }

        public SelloTickCertificadoTercerosEnviado(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloTickCertificadoTercerosEnviado";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_TickCertificadoTercerosEnviado;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on tickets certified by third parties, not sent; hidden until the caller shows it.
    /// </summary>
    public class SelloTickCertificadoTercerosNoEnviado : SelloBaseVerifactu
    {
        public SelloTickCertificadoTercerosNoEnviado()
        {
            ConstructorPrivado();
        }

        public SelloTickCertificadoTercerosNoEnviado(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloTickCertificadoTercerosNoEnviado";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_TickCertificadoTercerosNoEnviado;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on tickets certified by third parties, rejected; hidden until the caller shows it.
    /// </summary>
    public class SelloTickCertificadoTercerosRechazado : SelloBaseVerifactu
    {
        public SelloTickCertificadoTercerosRechazado()
        {
            ConstructorPrivado();
        }

        public SelloTickCertificadoTercerosRechazado(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloTickCertificadoTercerosRechazado";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_TickCertificadoTercerosRechazado;
            Visible = false;
        }
    }

    /// <summary>
    /// Stamp shown on tickets certified by third parties, sending incident; hidden until the caller shows it.
    /// </summary>
    public class SelloTickCertificadoTercerosIncidenciaEnvio : SelloBaseVerifactu
    {
        public SelloTickCertificadoTercerosIncidenciaEnvio()
        {
            ConstructorPrivado();
        }

        public SelloTickCertificadoTercerosIncidenciaEnvio(object toDocumento)
        {
            ConstructorPrivado();
            base._Documento = toDocumento;
        }

        private void ConstructorPrivado()
        {
            Name = "SelloTickCertificadoTercerosIncidenciaEnvio";
            this.Size = new System.Drawing.Size(200, 200);
            base._TipoSello = enumTipoSellos.Imagen;
            base._Imagen = Properties.Resources.sello_TickCertificadoTercerosIncidenciaEnvio;
            Visible = false;
        }
    }
}
