/*
 * Pairs NIFRepresentanteDeclarado with an IEntidadSucedidaCom reference for COM clients. It has no
 * logic and no Dispose.
 */
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("B51DEE31-CE23-49E3-8CD9-3D99A04AE651"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IOtraInformacionTrascendenciaTributariaPJCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.OtraInformacionTrascendenciaTributariaPJCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class OtraInformacionTrascendenciaTributariaPJCom : IOtraInformacionTrascendenciaTributariaPJCom
    {
        /// <summary>
        /// Plain string with no NIF format check here.
        /// </summary>
        public string NIFRepresentanteDeclarado
        {
            get;
            set;
        }

        /// <summary>
        /// Null until assigned and never disposed by this class.
        /// </summary>
        public IEntidadSucedidaCom EntidadSucedida
        {
            get;
            set;
        }
    }
}
