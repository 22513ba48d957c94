using brinoria.interficies;
using System.Xml.Schema;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.objetos.UserControls;

#if CS_50
using System.CodeDom.Compiler;
#endif
namespace gardenix.factucert.Negocio.Clases
{
    public static partial class FunctionsFactuCert
    {
        private static void SelloFacturaAnulada(dynamic toDocumento, Control toControlReferencia, ewSello toSelloAnuladaEnv, ewSello toSelloAnuladaNoEnv, ewSello toSelloAnuladaIncidEnv, ewSello toSelloAnuladaRechaz, ewSello toSelloCertificada, ewSello toSelloRef, int tnIncLeft, int? tnSistemaCertif = null)
        {
            if (toDocumento == null || toControlReferencia == null || toSelloAnuladaEnv == null || toSelloAnuladaNoEnv == null || toSelloAnuladaIncidEnv == null || toSelloAnuladaRechaz == null) return;

            if (string.IsNullOrWhiteSpace(toSelloAnuladaEnv.Name) || string.IsNullOrWhiteSpace(toSelloAnuladaNoEnv.Name) || string.IsNullOrWhiteSpace(toSelloAnuladaIncidEnv.Name) || string.IsNullOrWhiteSpace(toSelloAnuladaRechaz.Name)) return;
            if (toDocumento._Anulado == 0 || toDocumento._TipoCertificacion != 2) return;

            Form loFormulario = toControlReferencia.FindForm();
            ewSello loselloFactEnvie = null;
            if (tnSistemaCertif.HasValue && tnSistemaCertif == 3)
            {
                loselloFactEnvie = toSelloCertificada;
            }
            else if (toDocumento._Anulado == 1 && toDocumento._Estado == 1)
            {
                loselloFactEnvie = toSelloAnuladaNoEnv;
            }
            else if (toDocumento._Anulado == 2 && (toDocumento._Estado == 2 || toDocumento._Estado == 3 || toDocumento._Estado == 4))
            {
                loselloFactEnvie = toSelloAnuladaEnv;
            }
            else if (toDocumento._Anulado == 2 && toDocumento._Estado == 5)
            {
                loselloFactEnvie = toSelloAnuladaRechaz;
            }
            else if (toDocumento._Anulado == 2 && toDocumento._Estado > 1)
            {                
                loselloFactEnvie = toSelloAnuladaIncidEnv;
            }

            if (loselloFactEnvie == null)
            {
                return;
            }

            if (((FormBase)loFormulario)._FindControl(loselloFactEnvie.Name) == null)
            {
                loFormulario.Controls.Add(loselloFactEnvie);
                _PosicionarSelloDocumento(loFormulario, toControlReferencia, loselloFactEnvie, toSelloRef, tnIncLeft);
            }

            if (loselloFactEnvie.Visible == false)
            {
                loselloFactEnvie.Visible = true;
            }

            loselloFactEnvie.BringToFront();

            if (loselloFactEnvie is IObjetoDocumento)
            {
                ((IObjetoDocumento)loselloFactEnvie)._Documento = toDocumento;
            }

            if (loselloFactEnvie != toSelloAnuladaNoEnv)
            {
                toSelloAnuladaNoEnv.Visible = false;
            }
            if (loselloFactEnvie != toSelloAnuladaEnv)
            {
                toSelloAnuladaEnv.Visible = false;
            }
            if (toSelloAnuladaIncidEnv != null && loselloFactEnvie != toSelloAnuladaIncidEnv)
            {
                toSelloAnuladaIncidEnv.Visible = false;
            }
            if (toSelloAnuladaRechaz != null && loselloFactEnvie != toSelloAnuladaRechaz)
            {
                toSelloAnuladaRechaz.Visible = false;
            }
            if (toSelloCertificada != null && loselloFactEnvie != toSelloCertificada)
            {
                toSelloCertificada.Visible = false;
            }
        }
    }
}
