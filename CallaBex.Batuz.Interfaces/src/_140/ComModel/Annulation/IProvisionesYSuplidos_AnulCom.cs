using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of ProvisionesYSuplidos_AnulCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation
{
    [ComVisible(true)]
    public interface IProvisionesYSuplidos_AnulCom
    {
        ICabeceraCom Cabecera { get; set; }
        IAnulacionProvisionFondoSuplido[] FondosSuplidos { get; set; }
        void AddProvisionFondoSuplido(IAnulacionProvisionFondoSuplido FondosSuplidosCom);
        void Dispose();
    }
}
