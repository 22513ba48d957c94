/*
 * Concrete label manager for the services add-on. It places the base and custom label folders
 * under the server's module directory and takes the database name from the services configuration.
 * Each label it builds is a ServiceLabel bound to a new Services document. Before printing, it
 * copies the printer, copy count and preview flag from the document's DocPrint onto the label's.
 */
using System;
using System.Windows.Forms;
using System.IO;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.db;
using gardenix.services.Negocio.Documentos;
using brinoria.interficies;
using brinoria.ewbase;
using static brinoria.formul.FormBase;

namespace gardenix.services.Negocio.Clases
{
    public class ManagerLabels : LabelsBase
    {
        // Labels
        private string _PathServer
        {
            // Prefers "<server>\modulos\<addon>\<addon>" and falls back to
            // "<server>\modulos\<addon>" when the nested folder doesn't exist. The fallback folder
            // is not checked.
            get
            {
                var lcPathServer = Path.Combine((EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim(), "modulos", SERVICES._NombreAddOn, SERVICES._NombreAddOn);

                if (!Directory.Exists(lcPathServer))
                {
                    lcPathServer = Path.Combine((EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim(), "modulos", SERVICES._NombreAddOn);
                }

                return lcPathServer;
            }
        }

        protected override string _DataBase
        {
            get => SERVICES._ServicesConfig._DataBase;
        }

        protected override string _PathBase
        {
            get => $"{_PathServer}{base._PathBase}";
        }

        protected override string _PathPersonalizado
        {
            get
            {
                // The folder is created whenever it is missing, so any read of this property may
                // create it on disk.
                var lcPath = $"{_PathServer}{base._PathPersonalizado}";

                if (!Directory.Exists(lcPath))
                {
                    Directory.CreateDirectory(lcPath);
                }

                return lcPath;
            }
        }

        /// <summary>
        /// Each label gets its own new Services document, which _ConfigureLabel asks for filters
        /// and data. The type is set after the constructor, so it overrides any tipo read from the
        /// stored XML.
        /// </summary>
        protected override ILabel _CreateLabel(string tcEtiqueta, string tcXML)
        {
            var loLabel = new ServiceLabel(tcEtiqueta, tcXML);

            loLabel._TipoEtiqueta = _TypeLabel;
            loLabel._Document = new Services(); 

            return loLabel;
        }

        protected override ILabel _CreateLabel(string tcEtiqueta)
        {
            // An empty config gives FromXML nothing to parse, so the label keeps its defaults.
            return _CreateLabel(tcEtiqueta, "");
        }

        /// <summary>
        /// Expects the document's DocPrint to be a DocPrintService and the label's to be a
        /// DocPrintServiceLabel. It returns true whenever the copy completes.
        /// </summary>
        protected override bool _ConfigureDocPrint(ILabel loLabel, IDocumentoImprimible toDocument)
        {
            var loDocPrint = toDocument._DocPrint as DocPrintService;
            var loDocPrintLabel = loLabel._DocPrint as DocPrintServiceLabel;
            loDocPrintLabel._Printer = loDocPrint._Printer;
            loDocPrintLabel._Numero_Copias = loDocPrint._Numero_Copias;
            loDocPrintLabel._Vista_Preliminar = loDocPrint._Vista_Preliminar;
            return true;
        }
    }
}
