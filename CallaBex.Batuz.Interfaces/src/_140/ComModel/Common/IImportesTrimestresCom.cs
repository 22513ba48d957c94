using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of ImportesTrimestresCom (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces140.Entities.ComModel.Common
{
    [ComVisible(true)]
    public interface IImportesTrimestresCom
    {
        string ImporteTrimestre1 { get; set; }
        string ImporteTrimestre2 { get; set; }
        string ImporteTrimestre3 { get; set; }
        string ImporteTrimestre4 { get; set; }
    }
}
