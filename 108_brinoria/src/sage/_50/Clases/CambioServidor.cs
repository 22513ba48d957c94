// Written from its callers (the admin console): one change of server recorded for the licence,
// as the licence service returns it in JSON and the console's grid shows it (date, server and
// server path).
using System;

namespace sage._50.Clases
{
    public class CambioServidor
    {
        public DateTime? Fecha { get; set; }
        public string Server { get; set; }
        public string Sage50serv { get; set; }
    }
}
