// Written from its caller (ExportadorFactuCertXML.Territorios): the index of the remote setting
// that holds the territory and system settings as JSON, the one 108 reads for the same settings
// (Translate._ObtenerConfiguracionesTerritorio, setting "7").
namespace gardenix.factucert.Negocio.Enums
{
    public enum FTPConfigIndex
    {
        FactuCertTerritorioJson = 7
    }
}
