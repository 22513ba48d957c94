/*
 * Plain data shapes with no logic beyond constructors. VisorJson groups connection settings, two
 * VisorServer entries and two lists of VisorId entries. VisorTabla holds one row of name, date and
 * version data, built either from values or from a DataRow. VisorProgres carries the text,
 * visibility and counters of a progress display.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.empresa
{
    [ExcludeFromCodeCoverage]
    public class VisorJson
    {
        public string _Url { get; set; }
        public string _TenantId { get; set; }
        public string _ClientId { get; set; }
        public string _ClientSecret { get; set; }
        public string _ContainerName { get; set; }
        public string _InitialPath { get; set; }
        public string _Folder { get; set; }
        /// <summary>
        /// These four members are fields with no initializer, so they stay null until assigned;
        /// unlike the properties above them, the lists are not created empty.
        /// </summary>
        public VisorServer UrlPre;
        public VisorServer UrlPro;
        public System.Collections.Generic.List<VisorId> Visores;
        public System.Collections.Generic.List<VisorId> VisoresPre;
    }

    public class VisorServer
    {
        /// <summary>
        /// Defaults of "" mean an entry that is never filled reads as an empty string rather than
        /// null.
        /// </summary>
        public string _User { get; set; } = "";
        public string _Password { get; set; } = "";
        public string _Server = "";
    }

    public class VisorId
    {
        public VisorId() 
        { }

        public bool CopiarLibrerias;
        /// <summary>
        /// Id and FicheroExe are public fields, not properties, yet default to "" like the
        /// properties around them.
        /// </summary>
        public string Id = "";
        public string RutaFile { get; set; } = "";
        public string Nombre { get; set; } = "";
        public string Destino { get; set; } = "";
        public string Install { get; set; } = "";
        public string CarpetaFtp { get; set; } = "";
        public string FicheroFtp { get; set; } = "";
        public string Version { get; set; } = "";
        public string FicheroExe = "";
    }

    public class VisorTabla
    {
        public string _nombre { get; set; } = "";
        public System.DateTime? _fechaUlt { get; set; }
        public string _version { get; set; } = "";
        public string _versionActua { get; set; } = "";
        public bool _sel { get; set; }
        public bool _actualizado { get; set; }
        public string _id = "";

        /// <summary>
        /// Builds a row from explicit values; both constructors delegate to ConstructorPrivado so
        /// the field setup lives in one place.
        /// </summary>
        public VisorTabla(string tcId, string tcNombre, System.DateTime? tdFechaUlt, string tcVersion, string tcVersionActua, bool tlSel)
        {
            ConstructorPrivado(tcId, tcNombre, tdFechaUlt, tcVersion, tcVersionActua, tlSel);
        }

        [ExcludeFromCodeCoverage]
        public VisorTabla(System.Data.DataRow dtRow)
        {
            // A DBNull in fechault becomes a null date, because Convert.ToDateTime would throw on
            // it; _versionActua starts as "" and _sel as false for rows loaded this way.
            ConstructorPrivado(Convert.ToString(dtRow["id"]), Convert.ToString(dtRow["nombre"]), Convert.IsDBNull(dtRow["fechault"]) ? null : Convert.ToDateTime(dtRow["fechault"]), Convert.ToString(dtRow["version"]), "", false);
        }

        private void ConstructorPrivado(string tcId, string tcNombre, System.DateTime? tdFechaUlt, string tcVersion, string tcVersionActua, bool tlSel)
        {
            this._id = tcId;
            this._nombre = tcNombre;
            this._fechaUlt = tdFechaUlt;
            this._version = tcVersion;
            this._versionActua = tcVersionActua;
            this._sel = tlSel;
            // _actualizado always starts false whichever constructor is used.
            this._actualizado = false;
        }
    }

    [ExcludeFromCodeCoverage]
    public class VisorProgres
    {
        public string Texto { get; set; } = "";
        public bool Visible { get; set; }
        public int Valor { get; set; }
        public int Maximo { get; set; }
        /// <summary>
        /// Values are stored as given, so Valor is not clamped to Maximo.
        /// </summary>
        public VisorProgres(bool tlVisible, int tnValor, int tnMax, string tcTexto)
        {
            this.Visible = tlVisible;
            this.Valor = tnValor;
            this.Maximo = tnMax;
            this.Texto = tcTexto;
        }
    }
}
