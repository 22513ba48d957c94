/*
 * Validates recipients before bulk email sending and builds the print settings for each document
 * in a bulk print run. _ValidarMailClientesProveedores finds clients or suppliers in the detail
 * rows that have no email and asks the user what to do. It then either drops those rows or lets
 * the user fill in the emails. _ConfiguraDocPrint copies the shared configuration onto each
 * document's own settings, picks the language, template, copy count and output file, and finally
 * calls the overridable _ConfiguraDocPrintByDocument hook. _ExportFolder resolves the export
 * folder and creates it when missing.
 */
using brinoria.functions;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EW = brinoria;

using brinoria.cliente;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.enumerations;
using brinoria.interficies;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Clase base para la impresión masiva de documentos
    /// Se deben sobreescribir los métodos públicos
    /// </summary>
    public abstract partial class ImpresionMasivaDocumentos : Clases.Listados
    {
        /// <summary>
        /// Returns true when the run may go on. tdtDetalle is passed by ref because continuing
        /// replaces it with only the rows that have an email. The value "CLIENTE" in
        /// tcCampoClienteProveedor selects client wording and client records, and any other value
        /// is treated as a supplier column.
        /// </summary>
        private bool _ValidarMailClientesProveedores(EW.ewbase.DocPrint toDocPrint, string tcCampoClienteProveedor, ref DataRow[] tdtDetalle)
        {
            // The check runs only when email sending is on and the run is not a scheduled task.
            // Otherwise the method returns true without any dialog.
            if (toDocPrint._Email && !this._EjecucionTareaProgramada)
            {
                // Rows with a null, empty or whitespace email are reduced to code and name.
                // Grouping on that anonymous value removes repeats, so a client with three
                // documents is listed once.
                DataTable ldtSinMail = tdtDetalle.Where(sinemail => string.IsNullOrWhiteSpace(sinemail.Field<string>("email")))
                                        .Select(sinemail => new { Codigo = sinemail.Field<string>(tcCampoClienteProveedor), Nombre = sinemail.Field<string>("nombre") })
                                        .GroupBy(g => g).Select(g => new { g.Key.Codigo, g.Key.Nombre })
                                        .__CopyToDataTable();

                if(ldtSinMail.Rows.Count > 0)
                {
                    // For sales invoices the message mentions the billing email, which matches the
                    // email read back after editing a client.
                    DialogResult respuesta = FUNCTIONS._MessageBox($"Se ha activado la opción de envío por email pero hay {(tcCampoClienteProveedor == "CLIENTE" ? "clientes" : "proveedores")} que no tienen asignado email{(this._TipoDocumento.GetValueOrDefault() == eTipoDocumento.FacturaVenta ? " de facturación" : "")}. {Environment.NewLine}{Environment.NewLine}¿Desea continuar?",
                                                                    MessageBoxButtons.YesNo,
                                                                    MessageBoxIcon.Question,
                                                                    MessageBoxDefaultButton.Button1,
                                                                    DialogResult.Yes,
                                                                    true,
                                                                    "Envío de factura por email");
                    // Answering Yes goes to the else branch, which filters the rows. Answering No
                    // opens the list of missing entries.
                    if (respuesta == DialogResult.No)
                    {
                        formul.Forms.Seleccionar lSeleccionar = new formul.Forms.Seleccionar();
                        lSeleccionar._Titulo = $"{(tcCampoClienteProveedor == "CLIENTE" ? "Clientes" : "Proveedores")} sin email";
                        lSeleccionar._Boto_Aceptar = true;
                        lSeleccionar._Width = 580;
                        lSeleccionar._Height = 300;
                        lSeleccionar._Texto_Cancelar = "Salir";
                        lSeleccionar._Solo_lectura = true;
                        lSeleccionar._Redimensionable = false;
                        lSeleccionar._Texto_Aceptar = $"Ver {(tcCampoClienteProveedor == "CLIENTE" ? "cliente" : "Proveedor")}";
                        lSeleccionar._DataTable = ldtSinMail;
                        bool lbFinalizar = false;

                        // The list reopens after each record is edited. It stops when no entries
                        // are left, or when the user exits or confirms without a selected row.
                        do
                        {
                            string lcEmail = "";
                            if (lSeleccionar.ShowDialog() == DialogResult.OK && lSeleccionar._DataRowSelect != null)
                            {
                                if (tcCampoClienteProveedor == "CLIENTE")
                                {
                                    // The client form is forced to open as a dialog, so its email
                                    // is read only after the user closes it.
                                    Cliente lCliente = new Cliente(Convert.ToString(lSeleccionar._DataRowSelect["CODIGO"])) { _ForzarShowDialog = true};
                                    lCliente._Show();
                                    // Sales invoices use the billing email, and every other
                                    // document type uses the general email.
                                    lcEmail = this._TipoDocumento.GetValueOrDefault() == eTipoDocumento.FacturaVenta ? lCliente._EmailFacturacion : lCliente._Email;
                                }
                                else
                                {
                                    Proveedor lProveedor = new Proveedor(Convert.ToString(lSeleccionar._DataRowSelect["CODIGO"])) { _ForzarShowDialog = true };
                                    lProveedor._Show();
                                    lcEmail = lProveedor._Email;
                                }

                                if (!string.IsNullOrEmpty(lcEmail))
                                {
                                    foreach (DataRow drRow in tdtDetalle)
                                    {
                                        // Every detail row with the selected code gets the new
                                        // email, not only the first one.
                                        if (Equals(lSeleccionar._DataRowSelect["CODIGO"], drRow[tcCampoClienteProveedor]))
                                        {
                                            drRow["email"] = lcEmail;
                                        }
                                    }

                                    // An entry leaves the list only if an email was actually set.
                                    // If the form was closed without one, the entry is offered
                                    // again.
                                    ldtSinMail.Rows.Remove(lSeleccionar._DataRowSelect);
                                }
                                lbFinalizar = ldtSinMail.Rows.Count == 0;
                            }
                            else
                                lbFinalizar = true;
                        }
                        while (!lbFinalizar);

                        // The method returns false however many emails were filled in. The emails
                        // already written stay in the detail rows.
                        return false;
                    }
                    else
                    {
                        // Rows without an email are dropped, so those documents are left out of
                        // the run.
                        tdtDetalle = tdtDetalle.Where(loRow => !string.IsNullOrWhiteSpace(loRow.Field<string>("email"))).ToArray();
                    }
                }
            }
            return true;
        }

        protected string _ExportFolder(IDocPrint toDocPrintConfig)
        {
            EW.ewbase.DocPrint lDocPrintConfig = (EW.ewbase.DocPrint)toDocPrintConfig;
            // An empty _Ruta_Fichero falls back to the global export folder plus a subfolder named
            // after _Formato_exportacion.
            string lcRotaExport = string.IsNullOrEmpty(lDocPrintConfig._Ruta_Fichero.Trim()) ? 
                                  System.IO.Path.Combine(EW.@global.EW_GLOBAL._Ruta_Exportacion_Docs(),lDocPrintConfig._Formato_exportacion.ToString()) :
                                  lDocPrintConfig._Ruta_Fichero;

            // The folder is created when missing, so callers can write files into the returned
            // path straight away.
            if (!System.IO.Directory.Exists(lcRotaExport))
            {
                System.IO.Directory.CreateDirectory(lcRotaExport);
            }
            return lcRotaExport;
        }
        private IDocPrint _ConfiguraDocPrint(dynamic toDoc, EW.ewbase.DocPrint toDocPrintConfig, string tcCodigoIdiomaClienteProv, EW.enumerations.TiposReport toTipo)
        {
            // The document's own DocPrint is overwritten from the shared configuration by _Clonar,
            // and only the returned object is used afterwards.
            EW.ewbase.DocPrint lDocPrintReal = toDoc._DocPrint;
            lDocPrintReal = toDocPrintConfig._Clonar(lDocPrintReal);

            // Sales invoices get report type 3. They print the copy mark only when the
            // configuration is an ewDocPrintFraProcesos that enables it.
            if (toTipo == enumerations.TiposReport.Factuven)
            {
                ((DocPrintVenta)lDocPrintReal)._Tipo_Report = 3;
                ((DocPrintVenta)lDocPrintReal)._ImprimirMarcaCopia = toDocPrintConfig is ewDocPrintFraProcesos ? ((ewDocPrintFraProcesos)toDocPrintConfig)._ImprimirMarcaCopia : false;
            }

            // When the wl_sage50 variable is on and no language is configured, the client or
            // supplier language is used. The template then becomes the default one for that report
            // type and language, or the equivalent of the chosen template in that language. When
            // the variable is off, the template is copied unchanged.
            if (Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_sage50")))
            {
                if (string.IsNullOrWhiteSpace(toDocPrintConfig._Idioma))
                {
                    lDocPrintReal._Idioma = tcCodigoIdiomaClienteProv.Trim();

                    if (string.IsNullOrEmpty(toDocPrintConfig._Template))
                    {
                        lDocPrintReal._Template = EW.ewbase.ReportTemplates._GetTemplatePredet(Convert.ToInt32(toTipo), lDocPrintReal._Idioma);
                    }
                    else
                    {
                        lDocPrintReal._Template = EW.ewbase.ReportTemplates._GetEquivalTemplate(toDocPrintConfig._Template, lDocPrintReal._Idioma);
                    }
                }
                else
                {
                    // An explicit language is kept, together with the chosen template or, if none
                    // is chosen, the default template for that language.
                    lDocPrintReal._Idioma = toDocPrintConfig._Idioma;
                    lDocPrintReal._Template = string.IsNullOrEmpty(toDocPrintConfig._Template) ? EW.ewbase.ReportTemplates._GetTemplatePredet(Convert.ToInt32(toTipo), toDocPrintConfig._Idioma) : toDocPrintConfig._Template;
                }
            }
            else
            {
                lDocPrintReal._Idioma = string.IsNullOrWhiteSpace(toDocPrintConfig._Idioma) ? tcCodigoIdiomaClienteProv : toDocPrintConfig._Idioma;
                lDocPrintReal._Template = toDocPrintConfig._Template;
            }

            lDocPrintReal._Numero_Copias = toDocPrintConfig is ewDocPrintFraProcesos ? this._CopiasImprimir((ewDocPrintFraProcesos)toDocPrintConfig, toDoc) : toDocPrintConfig._Numero_Copias;
            lDocPrintReal._Vista_Preliminar = false;

			string lcFichero = "";
            string lcRutaFichero = lDocPrintReal._Ruta_Fichero;
            // The file name comes from the document's _Nombre with slashes replaced by
            // underscores. For example, A/12 becomes A_12 rather than a subfolder A. The name is
            // then joined to the folder held in the cloned settings.
            lcFichero = System.IO.Path.Combine(lcRutaFichero, lDocPrintReal._GetFileReportName(((IDocumentoImprimible)toDoc)._Nombre.Replace("/", "_")));
            lDocPrintReal._Ruta_Fichero = lcFichero;

            lDocPrintReal._Printer = toDocPrintConfig._Printer;
            // The hook runs last, so overrides see every value set above. Because it takes the
            // settings by ref, it can also replace the object.
            this._ConfiguraDocPrintByDocument(ref lDocPrintReal, toDoc, toDocPrintConfig, toTipo);

            return lDocPrintReal;

        }

        protected virtual void _ConfiguraDocPrintByDocument(ref EW.ewbase.DocPrint toDocPrintDoc, dynamic toDoc, EW.ewbase.DocPrint toDocPrintConfig, EW.enumerations.TiposReport toTipo)
        {
            //NO HACE NADA PERO LO IMPLEMENTAN LAS CLASES QUE HEREDAN
        }

        /// <summary>
        /// Mode 0 adds the company copies, the client's invoice copies and the current copies, so 1
        /// + 2 + 1 gives 4. Mode 1 uses only the company copies and mode 2 only the client copies.
        /// Any other value uses the current copies. The document must expose _Cabecera._oCliente,
        /// because it is read through dynamic.
        /// </summary>
        private int _CopiasImprimir(ewDocPrintFraProcesos toDocPrintFra, dynamic toDoc)
        {
            switch (toDocPrintFra._CopiasImprimir)
            {
                case 0:
                    return (toDocPrintFra._NumeroCopiasEmpresa + toDoc._Cabecera._oCliente._ImprimirCopiasFRA + toDocPrintFra._NumeroCopiasActual);
                case 1:
                    return toDocPrintFra._NumeroCopiasEmpresa;
                case 2:
                    return toDoc._Cabecera._oCliente._ImprimirCopiasFRA;
                default:
                    return toDocPrintFra._NumeroCopiasActual;
            }
        }
    }
}
