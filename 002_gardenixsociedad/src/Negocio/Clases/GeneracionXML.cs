/*
 * Builds an XML document from the amounts loaded into a Sociedad object, writes it to the path
 * given to the constructor, records in the IS_XML table that the file was produced for the current
 * company and year, and then sends a usage notice. GenerarXML drives the whole sequence. It loads
 * the data, then nests Balance, CuentaPyG and CambiosPN sections under a Normal element, each
 * split into page elements. Every tag inside a page comes from GenerarTagCasilla, which reads one
 * box amount by reflection from the shared _oSociedad and writes a tag only for nonzero,
 * non-excluded values, so the output order follows the call order in the page methods.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using brinoria.db;
using brinoria.functions;
using brinoria.global;

namespace gardenix.sociedad.Negocio.Clases
{
    public class GeneracionXML
    {
        /// <summary>
        /// Both the document and the Sociedad are created in GenerarXML and read by every page
        /// method, so the page methods only work when reached through GenerarXML.
        /// </summary>
        private XmlDocument _oDocumentoXML;
        private Sociedad _oSociedad;
        /// <summary>
        /// Read once when the object is built and used untrimmed in the root element name, while
        /// MarcarFicheroGuardado reads the same variable again and trims it.
        /// </summary>
        private string _Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Stays empty unless the path constructor is used; GenerarXML saves the document to this
        /// path.
        /// </summary>
        private string _FicheroXML = string.Empty;

        public GeneracionXML()
        {

        }


        public GeneracionXML(string tcFicheroXml)
        {
            _FicheroXML = tcFicheroXml;
        }


        public void GenerarXML()
        {
            // A fresh Sociedad is loaded on each call, so values from an earlier run are not
            // reused; both loads must come before any page method because GenerarTagCasilla reads
            // its properties.
            _oSociedad = new Sociedad();
            _oSociedad.LoadFromIS_REPAR();
            _oSociedad.LoadECPN();

            this._oDocumentoXML = new XmlDocument();
            // Save uses the encoding named in this declaration when it writes the file.
            var declaration = this._oDocumentoXML.CreateXmlDeclaration("1.0", "ISO-8859-1", null);
            // DocumentElement is still null here, so InsertBefore with a null reference node
            // appends the declaration as the first node, and the root element added next follows
            // it.
            var root = this._oDocumentoXML.DocumentElement;
            this._oDocumentoXML.InsertBefore(declaration, root);

            // The root name is MOD200 followed by the year text exactly as read into _Ejercicio.
            var elementoXML = this._oDocumentoXML.CreateElement(string.Empty, $"MOD200{_Ejercicio}", string.Empty);
            this._oDocumentoXML.AppendChild(elementoXML);

            var elementoNormal = this._oDocumentoXML.CreateElement(string.Empty, "Normal", string.Empty);
            elementoXML.AppendChild(elementoNormal);

            // The order of these three calls fixes the order of the sections in the file.
            GenerarBalance(elementoNormal);
            GenerarPyG(elementoNormal);
            GenerarPN(elementoNormal);

            // The file is written before the IS_XML mark, so if Save throws, neither the mark nor
            // the usage notice happens.
            this._oDocumentoXML.Save(_FicheroXML);

            MarcarFicheroGuardado();

            EnviarDatosUsoImpuestoSociedades();
        }


        /// <summary>
        /// Called at the end of GenerarXML, once the file is saved and marked.
        /// </summary>
        public void EnviarDatosUsoImpuestoSociedades()
        {
            FUNCTIONS._EnviarDatosUsoPantalla("SOCIEDADES", "Anual", "");
        }


        /// <summary>
        /// Upserts the IS_XML row for the current company and trimmed year: a SELECT decides
        /// between UPDATE and INSERT, so a repeated run updates the existing row instead of
        /// inserting another.
        /// </summary>
        public void MarcarFicheroGuardado()
        {
            var lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
            DataTable loTable = new DataTable();
            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DB.SQLExec($"SELECT xml FROM {DB.SQLDatabase("SOCIEDAD", "IS_XML")} WHERE empresa = {DB.SQLString(lcEmpresa)} AND ejercicio = {DB.SQLString(lcEjercicio)}", ref loTable);

            // A null or empty result means no row exists yet for this company and year.
            if (loTable != null && loTable.Rows.Count > 0)
            {
                // Existing rows get xml = 1 and modified set to today; the INSERT branch below
                // sets only empresa, ejercicio and xml and does not touch modified.
                DB.SQLExec($"UPDATE {DB.SQLDatabase("SOCIEDAD", "IS_XML")} SET xml = 1, modified = {DB.SQLString(DateTime.Today)} WHERE empresa = {DB.SQLString(lcEmpresa)} AND ejercicio = {DB.SQLString(lcEjercicio)}");
            }
            else
            {
                DB.SQLExec($"INSERT INTO {DB.SQLDatabase("SOCIEDAD", "IS_XML")}(empresa, ejercicio, xml) VALUES ({DB.SQLString(lcEmpresa)}, {DB.SQLString(lcEjercicio)}, 1)");
            }
        }


        /// <summary>
        /// Looks up a public instance property by exact name on the runtime type. A missing name
        /// returns 0, and Convert.ToDecimal also turns a null value into 0, so GenerarTagCasilla's
        /// zero check suppresses both cases. A value that cannot convert to decimal throws.
        /// </summary>
        private decimal GetPropValue(object src, string propName)
        {
            PropertyInfo pi = src.GetType().GetProperty(propName);
            if (pi != null)
            {
                return Convert.ToDecimal(pi.GetValue(src, null));
            }

            return 0.0m;
        }


        /// <summary>
        /// Builds one box tag. With T00, i = 103 reads _Imp_00103, checks exclusion key 00103 and
        /// writes tag T00103. With T0100, i = 1 reads _Imp_01001 (i padded to three digits), checks
        /// key 01001 and writes T01001. Any other prefix leaves the amount at 0, so nothing is
        /// written.
        /// </summary>
        private void GenerarTagCasilla(XmlElement elementoPadre, int i, string tcPrefijo = "T00")
        {
            decimal lnCasilla = 0.0m;
            var lcCampo = string.Empty;

            if (tcPrefijo == "T00")
            {
                lnCasilla = this.GetPropValue(_oSociedad, "_Imp_00" + i);
                lcCampo = string.Concat("00", i);
            }
            else if (tcPrefijo == "T0100")
            {
                lnCasilla = this.GetPropValue(_oSociedad, "_Imp_01" + i.ToString("000"));
                lcCampo = string.Concat("01", i.ToString("000"));
            }

            // Zero amounts and codes listed in excluidosXML produce no element at all, so a page
            // element can be left empty.
            if (lnCasilla != 0.0m && _oSociedad.excluidosXML.Contains(lcCampo) == false)
            {
                XmlElement lTag = _oDocumentoXML.CreateElement(null, tcPrefijo + i, null);
                // Invariant culture always writes a dot as the decimal separator, whatever the
                // machine's locale, e.g. 1234.5 becomes "1234.5" rather than "1234,5".
                lTag.InnerText = Convert.ToString(lnCasilla, CultureInfo.InvariantCulture);
                elementoPadre.AppendChild(lTag);
            }
        }


        /// <summary>
        /// Balance holds pages 03 to 06 in that order.
        /// </summary>
        private void GenerarBalance(XmlElement elementoNormal)
        {
            XmlElement elementoBalance = _oDocumentoXML.CreateElement(null, "Balance", null);
            elementoNormal.AppendChild(elementoBalance);

            GenerarPagina03(elementoBalance);
            GenerarPagina04(elementoBalance);
            GenerarPagina05(elementoBalance);
            GenerarPagina06(elementoBalance);
        }


        /// <summary>
        /// CuentaPyG holds pages 07 and 08.
        /// </summary>
        private void GenerarPyG(XmlElement elementoNormal)
        {
            XmlElement elementoPyG = _oDocumentoXML.CreateElement(null, "CuentaPyG", null);
            elementoNormal.AppendChild(elementoPyG);

            GenerarPagina07(elementoPyG);
            GenerarPagina08(elementoPyG);
        }


        /// <summary>
        /// CambiosPN holds pages 09 to 11.
        /// </summary>
        private void GenerarPN(XmlElement elementoNormal)
        {
            XmlElement elementoPatrimonioNeto = _oDocumentoXML.CreateElement(null, "CambiosPN", null);
            elementoNormal.AppendChild(elementoPatrimonioNeto);

            GenerarPagina09(elementoPatrimonioNeto);
            GenerarPagina10(elementoPatrimonioNeto);
            GenerarPagina11(elementoPatrimonioNeto);
        }


        /// <summary>
        /// Box 700 sits after 108 and box 701 comes last; element order is exactly the call order,
        /// so moving a call reorders the output.
        /// </summary>
        private void GenerarPagina03(XmlElement elementoBalance)
        {
            XmlElement elementoPagina = _oDocumentoXML.CreateElement(null, "Pagina03", null);
            elementoBalance.AppendChild(elementoPagina);

            for (int i = 103; i <= 108; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            GenerarTagCasilla(elementoPagina, 700);

            for (int i = 109; i <= 148; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            GenerarTagCasilla(elementoPagina, 701);
        }


        /// <summary>
        /// Writes boxes 151 through 179 in ascending order.
        /// </summary>
        private void GenerarPagina04(XmlElement elementoBalance)
        {
            XmlElement elementoPagina = _oDocumentoXML.CreateElement(null, "Pagina04", null);
            elementoBalance.AppendChild(elementoPagina);

            for (int i = 151; i <= 179; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }
        }


        private void GenerarPagina05(XmlElement elementoBalance)
        {
            XmlElement elementoPagina = _oDocumentoXML.CreateElement(null, "Pagina05", null);
            elementoBalance.AppendChild(elementoPagina);

            for (int i = 188; i <= 193; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            GenerarTagCasilla(elementoPagina, 702);
            // These two calls are the only uses of the T0100 prefix, and they place its boxes
            // between 702 and 194.
            GenerarTagCasilla(elementoPagina, 1, "T0100");
            GenerarTagCasilla(elementoPagina, 2, "T0100");

            for (int i = 194; i <= 227; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }
        }


        /// <summary>
        /// Boxes 703 and 704 are written between 230 and 232.
        /// </summary>
        private void GenerarPagina06(XmlElement elementoBalance)
        {
            XmlElement elementoPagina = _oDocumentoXML.CreateElement(null, "Pagina06", null);
            elementoBalance.AppendChild(elementoPagina);

            for (int i = 229; i <= 230; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 703; i <= 704; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 232; i <= 251; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }
        }


        /// <summary>
        /// Interleaves the 7xx boxes with the 2xx runs, and 253 and 254 come after 278 rather than
        /// before 255, so this sequence must be kept when boxes are added.
        /// </summary>
        private void GenerarPagina07(XmlElement elementoPyG)
        {
            XmlElement elementoPagina = _oDocumentoXML.CreateElement(null, "Pagina07", null);
            elementoPyG.AppendChild(elementoPagina);

            for (int i = 255; i <= 257; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            GenerarTagCasilla(elementoPagina, 711);

            for (int i = 705; i <= 708; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 258; i <= 261; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 760; i <= 761; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            GenerarTagCasilla(elementoPagina, 262);

            for (int i = 762; i <= 763; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 263; i <= 278; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 253; i <= 254; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 279; i <= 283; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            GenerarTagCasilla(elementoPagina, 709);

            for (int i = 284; i <= 293; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            GenerarTagCasilla(elementoPagina, 710);

            for (int i = 294; i <= 295; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }
        }


        /// <summary>
        /// Writes boxes 299 through 332 in ascending order.
        /// </summary>
        private void GenerarPagina08(XmlElement elementoPyG)
        {
            XmlElement elementoPagina = _oDocumentoXML.CreateElement(null, "Pagina08", null);
            elementoPyG.AppendChild(elementoPagina);

            for (int i = 299; i <= 332; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }
        }


        /// <summary>
        /// Writes boxes 336 through 353 in ascending order.
        /// </summary>
        private void GenerarPagina09(XmlElement elementoPN)
        {
            XmlElement elementoPagina = _oDocumentoXML.CreateElement(null, "Pagina09", null);
            elementoPN.AppendChild(elementoPagina);

            for (int i = 336; i <= 353; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }
        }


        /// <summary>
        /// Writes runs of seven boxes (380 to 386, 394 to 400, 408 to 414, then from 436 on). The
        /// six boxes after each run go to Pagina11, e.g. 387 to 392, and numbers such as 393 or 407
        /// are written by neither page.
        /// </summary>
        private void GenerarPagina10(XmlElement elementoPN)
        {
            XmlElement elementoPagina = _oDocumentoXML.CreateElement(null, "Pagina10", null);
            elementoPN.AppendChild(elementoPagina);

            for (int i = 380; i <= 386; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 394; i <= 400; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 408; i <= 414; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 436; i <= 442; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 450; i <= 456; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 478; i <= 484; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 492; i <= 498; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 520; i <= 526; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 534; i <= 540; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 548; i <= 554; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 562; i <= 568; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 576; i <= 582; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 590; i <= 596; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 604; i <= 610; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 618; i <= 624; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 715; i <= 721; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 729; i <= 735; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }
        }


        /// <summary>
        /// Each six-box run starts one past the end of a Pagina10 run, e.g. 387 follows 386 and 736
        /// follows 735.
        /// </summary>
        private void GenerarPagina11(XmlElement elementoPN)
        {
            XmlElement elementoPagina = _oDocumentoXML.CreateElement(null, "Pagina11", null);
            elementoPN.AppendChild(elementoPagina);

            for (int i = 387; i <= 392; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 401; i <= 406; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 415; i <= 420; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 443; i <= 448; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 457; i <= 462; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 485; i <= 490; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 499; i <= 504; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 527; i <= 532; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 541; i <= 546; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 555; i <= 560; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 569; i <= 574; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 583; i <= 588; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 597; i <= 602; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 611; i <= 616; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 625; i <= 630; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 722; i <= 727; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }

            for (int i = 736; i <= 741; i++)
            {
                GenerarTagCasilla(elementoPagina, i);
            }
        }
    }
}
