using System.Windows.Forms;
using Instalador.Clases;

namespace Instalador.UserControls
{
    public partial class ActuaDTSInformacion : InstaladorBase
    {

        /// <summary>
        /// Fixed information page; all its content comes from the designer file.
        /// </summary>
        public ActuaDTSInformacion()
        {
            InitializeComponent();
        }
    }
}
