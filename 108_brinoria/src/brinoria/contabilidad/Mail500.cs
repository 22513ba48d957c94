/*
 * Maintenance entity for the MAIL500 table in the GESTION database, holding letter formats keyed
 * by CODIGO with ASUNTO as the display name. The typed properties read and write field values in
 * _lisCampos, so they only work once the base class has loaded those fields. The letter type and
 * the resolved file path together decide whether a format prints directly or is a FoxPro report
 * file. A print helper is created on first use and bound to this instance.
 */
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using System;
using System.ComponentModel;
using System.IO;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public class Mail500: ewMante, IPrintableFile
    {
        /// <summary>
        /// Backing field for _DocPrint, which builds it on first read unless one was assigned.
        /// </summary>
        private IDocPrintFile _oDocPrint;

        /// <summary>
        /// The numeric value is what gets stored in TIPO_CARTA.
        /// </summary>
        public enum TipoCarta
        {
            [Description("FICHERO")]
            Fichero = 0,
            [Description("REPORT")]
            SageReports = 1
        }

        public Mail500()
        {
            _CargaPropiedades();
        }

        public Mail500(string tcCodigo)
        {
            _CargaPropiedades();
            // The table setup runs before the code is assigned, as in the parameterless
            // constructor.
            _Codigo = tcCodigo;
        }

        public TipoCarta _TipoCarta
        {
            get
            {
                TipoCarta TipoCarta = TipoCarta.Fichero;

                // A missing field or unparseable text falls back to Fichero; a stored 1 becomes
                // "1" and parses to SageReports, while a null value becomes "" and gives Fichero.
                return _lisCampos.ContainsKey("TIPO_CARTA") && Enum.TryParse(Convert.ToString(_lisCampos["TIPO_CARTA"]._NewVal), out TipoCarta) ? TipoCarta : TipoCarta.Fichero;
            }
            set
            {
                // When the field is absent the assignment is silently dropped.
                if (_lisCampos.ContainsKey("TIPO_CARTA")) _lisCampos["TIPO_CARTA"]._NewVal = (int)value;
            }
        }

        public string _Report
        {
            get
            {
                // An absent field reads as an empty string, not null.
                return !_lisCampos.ContainsKey("REPORT") ? string.Empty : Convert.ToString(_lisCampos["REPORT"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("REPORT")) _lisCampos["REPORT"]._NewVal = value;
            }
        }

        public string _Fichero
        {
            get
            {
                return !_lisCampos.ContainsKey("FICHERO") ? string.Empty : Convert.ToString(_lisCampos["FICHERO"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("FICHERO")) _lisCampos["FICHERO"]._NewVal = value;
            }
        }

        public string _PathFile
        {
            get
            {
                // An empty result means no file was found.
                string strRutaCarta = "";

                if (!String.IsNullOrEmpty(this._Fichero))
                {
                    // Primero intentamos encontrar el fichero tal cual; si no, lo buscamos en la ruta de cartas
                    if (File.Exists(_Fichero))
                        strRutaCarta = _Fichero;
                    else
                    {
                        // If _Fichero is "carta.doc" and no such file is found as given, it is
                        // looked up again under the company letters folder, with that folder's
                        // value trimmed.
                        if (File.Exists(Path.Combine(brinoria.global.EW_GLOBAL._Empresa._ContabilidadRutaCartas.Trim(), _Fichero)))
                            strRutaCarta = Path.Combine(brinoria.global.EW_GLOBAL._Empresa._ContabilidadRutaCartas.Trim(), _Fichero);
                    }
                }

                return strRutaCarta;
            }
        }

        public IDocPrintFile _DocPrint
        {
            get
            {
                // Lazy creation so the helper is only built when printing is needed.
                if (_oDocPrint == null)
                {
                    _oDocPrint = new DocPrintFile(this);
                }
                return _oDocPrint;
            }
            set
            {
                _oDocPrint = value;
            }
        }
        private void _CargaPropiedades()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _Campo_Nombre = "ASUNTO";
            _DataBase = "GESTION";
            _Tabla = "MAIL500";
            _TituloMantenimiento = "Mantenimiento de formatos";
            _TituloCabecera = "Formatos";
            _TituloMenu = "Formato";
            _Browser_Campos = "CODIGO, ASUNTO";
            _Browser_Titulos_Campos = "Código, Asunto";
            _Browser_Clave = "CODIGO";
            _Browser_Campo_Predet = "ASUNTO";
            _FormManteBaseType = typeof(brinoria.contabilidad.Forms.frmMail500);
            _Pantalla = "MAIL500";
        }
        public override void _New(string tcCodigo = "")
        {
            // The type is set after the base call, since the setter does nothing until the fields
            // exist.
            base._New(tcCodigo);

            //Todos los formatos que se realizaban eran Sage Reports
            _TipoCarta = TipoCarta.SageReports;
        }

        public bool IsValidToDirectPrint()
        {
            if (!String.IsNullOrEmpty(this._PathFile) && System.IO.File.Exists(this._PathFile))
            {
                FileInfo pFile = new FileInfo(this._PathFile);
                
                // Only non-report formats whose file is not .FRX print directly; the extension
                // check ignores case.
                return _TipoCarta != TipoCarta.SageReports && pFile.Extension.ToUpper() != ".FRX";

            }
            return false;
        }

        public bool IsFOXFile()
        {
            if (!String.IsNullOrEmpty(this._PathFile) && System.IO.File.Exists(this._PathFile))
            {
                FileInfo pFile = new FileInfo(this._PathFile);
                // Needs the Fichero type and a .FRX extension, so this and IsValidToDirectPrint
                // are never both true.
                return IsFile() && pFile.Extension.ToUpper() == ".FRX"; 
            }
            return false;
        }

        public bool IsFile()
        {
            return _TipoCarta == TipoCarta.Fichero;
        }
    }
}
