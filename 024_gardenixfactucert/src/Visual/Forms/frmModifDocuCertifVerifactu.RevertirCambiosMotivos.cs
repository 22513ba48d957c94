/*
 * Private nested enum of the form, with one value per failed step: XML creation, two record
 * creations and one record update.
 */
namespace gardenix.factucert.Visual.Forms
{  
    public partial class frmModifDocuCertifVerifactu
    {
        private enum RevertirCambiosMotivos
        {
            CreacionXmlFallida,
            CreacionRegistroModoCerFallida,
            CreacionRegistroEstVericerFallida,
            ActualizacionRegistroFcFactuvenFallida
        }
    }    
}
