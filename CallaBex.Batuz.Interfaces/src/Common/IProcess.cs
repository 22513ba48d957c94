using CallaBex.Batuz.Interfaces.Entities;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

// What COM callers and the mappers use of Process (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces.Entities
{
    [ComVisible(true)]
    public interface IProcess
    {
        IConfig Config { get; set; }
        string MsgError { get; }
        string OutputFileName { get; set; }
        object BatuzXSDGenerated { get; set; }
        object TypeBook { set; }
        ModeloEnum Model { get; set; }
        bool GenerateCom();
        void Dispose();
        bool Send();
    }
}
