// Written from its caller: S50UpdateRelease.RevisarCampoCERTEMP_FACTUCERT sets CertEmp in the
// certified-invoicing add-on's CFG_ADDON for rows of these two systems (CFG_ADDON.Sistema) that
// have no certificate chosen. They are the two systems for which the add-on's company page (024's
// frmEmpresaFactuCert) requires a certificate: VERI*FACTU (2) and NO VERI*FACTU (3). The caller
// only uses them together.
namespace CallaBex.S50UpdateRelease
{
    public enum SistemasAddons
    {
        Desde_2020 = 2,
        Desde_2016_2019 = 3
    }
}
