/*
 * Wraps the signing-pad ActiveX control, forwarding the signer details, the start of capture and
 * saving to file. It raises SignComplete when the control reports a finished signature.
 */
using System.Windows.Forms;

namespace brinoria.epad.UserControls
{
    public partial class epadsign : UserControl

    {
        public epadsign()
        {
            InitializeComponent();

        }
        public delegate void SignComplete_Handler();
        public event SignComplete_Handler SignComplete;

        public void SetSignerDetailsEx(string tcNombreFirma, string tcTerminal, string tcUsuario)
        {
            // The five trailing arguments are always passed empty.
            epad.SetSignerDetailsEx(tcNombreFirma, tcTerminal, tcUsuario, "", "", "", "", "");

        }



        public void StartSign()
        {
            epad.StartSign();

        }
        public void SaveToFile(string tcFichero)
        {

            // The image is always written as a JPEG at 430 by 130.
            epad.SaveToFile(tcFichero, 430, 130, eSign3.FILETYPE.jpeg);

        }

        private void epad_SignCompleteStatus(object sender, AxeSign3._ICaptureEvents_SignCompleteStatusEvent e)
        {
            // Any status other than 1 is ignored.
            if (e.bSignStatus == 1)
                if (SignComplete != null) SignComplete();
        }
    }




}
