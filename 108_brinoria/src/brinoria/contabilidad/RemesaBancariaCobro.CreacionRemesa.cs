using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Diagnostics;
using System.Linq;
using brinoria.cliente;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.formul;
using brinoria.formul.Classes;
using System.Windows.Forms;
using System.Security;
using System.Xml.Serialization;
using brinoria.formul.Classes;
using System.Resources;
using brinoria.contabilidad.Form;
using System.Data.Common;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.SqlClient;
using brinoria.cliente.Forms;
using brinoria.enumerations;
using brinoria.interficies;
using System.Runtime.CompilerServices;
using CallaBex.ERP.SignXAdES;
using log4net;
using log4net.Repository.Hierarchy;
using log4net.Appender;
using log4net.Layout;

namespace brinoria.contabilidad
{
    public partial class RemesaBancariaCobro : RemesaBancaria
    {
        #region Metodos Sobreescritos

        /// <summary>
        /// Impresión de recibos de círculo 50
        /// </summary>
        public override void _PrintRecibos(List<IRemesaBancariaLinea> toList = default)
        {
            ProcessBar loProcess = null;
            string lcTipoDocumentos;
            string lcTipo;
            // With no list, every detail item is printed; the copy keeps the print run apart from
            // later edits to the detail collection.
            if (toList == null) toList = new List<IRemesaBancariaLinea>(this.detalleDocumento._Items);
            MultiDocPrint<PrevisionCobro> loDocMultiPrint = new MultiDocPrint<PrevisionCobro>();
            DocPrintRecibo.TipoRecibo loTipoRecibo = DocPrintRecibo.TipoRecibo.Normal;
            DocPrintPrevisionCobro loDocPrint = (DocPrintPrevisionCobro)loDocMultiPrint._DocPrint;

            // Any non-empty list switches to multiple-document printing, so even a single line
            // goes through the multiple path.
            if (toList.Count > 0) loDocMultiPrint._ImpresionNormalMultiple = ImpresionNormalMultiple.Multiple;
            // A false result means the print dialog was dismissed; nothing is printed or exported
            // then.
            if (loDocMultiPrint._Show_Print(1))
            {
                // The receipt type picked in the dialog sets both the report title and the name
                // used for the output, and is passed on to _ExecutePrint.
                switch (loDocPrint._TipoRecibo)
                {
                    case DocPrintRecibo.TipoRecibo.Cuota:
                        loTipoRecibo = DocPrintRecibo.TipoRecibo.Cuota;
                        loDocMultiPrint._ReportTitlePreview = "Cuotas";
                        loDocMultiPrint._Nombre = "Cuotas";
                        break;
                    case DocPrintRecibo.TipoRecibo.LetraCanvio:
                        loTipoRecibo = DocPrintRecibo.TipoRecibo.LetraCanvio;
                        loDocMultiPrint._ReportTitlePreview = "Letras de cambio";
                        loDocMultiPrint._Nombre = "Letras de cambio";
                        break;
                    case DocPrintRecibo.TipoRecibo.Normal:
                    // Any receipt type not listed here is printed as a normal receipt.
                    default:
                        loTipoRecibo = DocPrintRecibo.TipoRecibo.Normal;
                        loDocMultiPrint._ReportTitlePreview = "Recibos";
                        loDocMultiPrint._Nombre = "Recibos";
                        break;
                }

                //Execute Print that launch in task or not depending on EditMode....
                if (!loDocPrint._EditMode)
                {
                    // The lowercased title is reused in the progress text, e.g. "Generando
                    // recibos".
                    lcTipoDocumentos = loDocMultiPrint._ReportTitlePreview.ToLower();
                    // Multiple mode always reads "Generando", even when exporting; otherwise
                    // export reads "Exportando" and printing reads "Imprimiendo".
                    lcTipo = loDocPrint._ImpresionNormalMultiple == ImpresionNormalMultiple.Multiple ? "Generando" : loDocMultiPrint._Exportar ? "Exportando" : "Imprimiendo";

                    // Without preview the work runs through a ProcessBar started with true, while
                    // preview uses one started with false and runs _ExecutePrint directly on this
                    // thread.
                    if (loDocPrint._Vista_Preliminar == false)
                    {
                        loProcess = new ProcessBar(true, string.Format("{0} {1}", lcTipo, lcTipoDocumentos));
                        // The lambda captures loProcess so _ExecutePrint can report progress and
                        // leave its result in loProcess._Result.
                        loProcess._Delegar_Work += () => _ExecutePrint(loProcess, loDocPrint, loDocMultiPrint, loTipoRecibo, lcTipo, lcTipoDocumentos, toList);
                        // The generated file is offered for opening only for a single exported
                        // document or a multiple run; other exports and plain printing leave no
                        // file to open.
                        if ((loDocPrint._Exportar == true && toList.Count == 1) || loDocPrint._ImpresionNormalMultiple == ImpresionNormalMultiple.Multiple)
                        {
                            // Runs after the work completes, so _Result already holds what
                            // _ExecutePrint returned.
                            loProcess._Delegar_OnCompleteWork += () => _OpenFile(loDocPrint, loProcess._Result);
                        }
                        loProcess._Start();
                    }
                    else
                    {
                        // Preview inverts the modes: the document printer goes multiple and the
                        // multi-printer goes normal, so all receipts are shown in one preview.
                        loDocPrint._ImpresionNormalMultiple = ImpresionNormalMultiple.Multiple;
                        loDocMultiPrint._ImpresionNormalMultiple = ImpresionNormalMultiple.Normal;
                        loDocMultiPrint._Vista_Preliminar = true;
                        loProcess = new ProcessBar(false, string.Format("{0} {1}", lcTipo, lcTipoDocumentos));
                        _ExecutePrint(loProcess, loDocPrint, loDocMultiPrint, loTipoRecibo, lcTipo, lcTipoDocumentos, toList);
                    }
                }
                else
                {
                    loDocPrint._Print();
                }
            }
        }

        /// <summary>
        /// Offers to open an exported file; a result that is not a string, or an empty one, does
        /// nothing.
        /// </summary>
        private void _OpenFile(DocPrintPrevisionCobro toDocPrint, object toResult)
        {
            if (toDocPrint._Exportar == true && toResult is string)
            {
                string lcFileToOpen = toResult.ToString();
                if (!string.IsNullOrEmpty(lcFileToOpen))
                {
                    // The extension is adjusted before the existence check, so the path checked
                    // and opened carries the export format's extension.
                    lcFileToOpen = toDocPrint._ValidaExtension(lcFileToOpen);

                    // The value 30 is passed through to the existence check unchanged.
                    if (!FUNCTIONS._Existe_Fichero(lcFileToOpen, 30))
                    {
                        FUNCTIONS._MessageBox("No se ha encontrado el documento " + lcFileToOpen, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                    else if (FUNCTIONS._MessageBox("¿ Desea ver el documento " + lcFileToOpen + " generado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // Opens the file with the program associated with its extension.
                        Process.Start(lcFileToOpen);
                    }
                }
            }
        }

        /// <summary>
        /// Verifica si se puede generar el fichero Sepa. 
        /// </summary>
        /// <returns></returns>
        public override bool _Comprobaciones_GenerarSepa()
        {
            // Cleared first so a message left by an earlier call is never mistaken for this
            // check's result.
            _Error_Message = "";

            // Base checks run first; when they fail their message in _Error_Message is kept.
            if (!base._Comprobaciones_GenerarSepa())
            {
                return false;
            }

            // Promissory-note collection remittances never produce a SEPA file, whatever the
            // scheme.
            if(_TipoDocumentoRemesa == TipoDocumentoRemesa.Pagares)
            {
                _Error_Message = "No se puede generar fichero SEPA de una remesa de cobro y tipo documento 'Pagarés'.";
                return false;
            }


            // A scheme must be chosen; Ninguno blocks generation.
            if (_EsquemaSepa == TipoEsquemaRemesaSepa.Ninguno)
            {
                _Error_Message = "No ha seleccionado el tipo de esquema a SEPA para la generación del fichero.";
                return false;
            }

            return true;
        }

        #endregion Metodos Sobreescritos

        #region Metodos

        /// <summary>
        /// Añade previsiones de cobro existentes (no añade ninguna nueva) a la remesa actual si existe.
        /// </summary>
        /// <param name="toLstPreviCl">Lista de previsiones de cobro que añadir.</param>
        /// <param name="tolstPreviClNoAnadidas">Devuelve la lista de previsiones que no se han podido añadir</param>
        /// <param name="tlSave">Si es true al final guarda en las previsiones de cobro ciertos campos por las asentadas y la cuenta de banco por la que se ha remesado y la propia remesa. Si false, no guarda nada.</param>
        /// <returns>Devuelve si se han podido añadir correctamente o no.</returns>
        public Boolean _AddPrevisiones(List<PrevisionCobro> toLstPreviCl, out List<PrevisionCobro> tolstPreviClNoAnadidas, Boolean tlSave = false)
        {
            // Starts true so that, with tlSave false, a successful add returns true without
            // saving.
            Boolean lbReturn = true;
            _Error_Message = "";
            // Assigned before any check so callers always get a list, empty on an early exit.
            tolstPreviClNoAnadidas = new List<PrevisionCobro>();

            try
            {
                // An empty number means no remittance is loaded, so there is nothing to add to.
                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    _Error_Message = "No está cargada ninguna remesa a la cual añadir previsiones.";
                    return false;
                }

                // Only forecast-type remittances accept forecasts.
                if (this._TipoDocumentoRemesa != TipoDocumentoRemesa.Previsiones)
                {
                    _Error_Message = "No se permite añadir previsiones a una remesa de tipo documento pagarés.";
                    return false;
                }

                //Inluir previsiones a la remesa.
                lbReturn = addPrevisiones(toLstPreviCl, out tolstPreviClNoAnadidas);
                // On an add failure the remittance is not saved and the out list holds what
                // addPrevisiones returned.
                if (!lbReturn) return false;

                //Guardar la remesa
                if (tlSave)
                {
                    lbReturn = this._Save();
                    if (!lbReturn)
                    {
                        // The save error takes precedence over any message already set; the
                        // generic text is used only when neither gives one.
                        if (!string.IsNullOrWhiteSpace(this._Error_Save))
                        {
                            this._Error_Message = this._Error_Save;
                        }

                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                        {
                            this._Error_Message = "No se han podido añadir las previsiones a la remesa correctamente.";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged, turned into _Error_Message and returned as false, so
                // callers never see it thrown.
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbReturn = false;
            }

            return lbReturn;
        }

        /// <summary>
        /// Añade previsiones de cobro existentes (no añade ninguna nueva) a la remesa actual si existe.
        /// Recibe un array con las filas de previsiones
        /// </summary>
        /// <param name="taDataRowsPreviCl">Lista de previsiones de cobro que añadir.</param>
        /// <param name="toDataRowsPreviClNoAnadidas">Devuelve la lista de previsiones que no se han podido añadir</param>
        /// <param name="tlSave">Si es true al final guarda en las previsiones de cobro ciertos campos por las asentadas y la cuenta de banco por la que se ha remesado y la propia remesa. Si false, no guarda nada.</param>
        /// <returns>Devuelve si se han podido añadir correctamente o no.</returns>
        public Boolean _AddPrevisiones(DataRow[] taDataRowsPreviCl, out DataRow[] toDataRowsPreviClNoAnadidas, Boolean tlSave = false)
        {
            Boolean lbReturn = true;
            _Error_Message = "";
            // An empty array, not null, is returned on early exits.
            toDataRowsPreviClNoAnadidas = new DataRow[0];

            try
            {
                // Same rules as the list overload: a loaded remittance of forecast type is
                // required.
                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    _Error_Message = "No está cargada ninguna remesa a la cual añadir previsiones.";
                    return false;
                }

                if (this._TipoDocumentoRemesa != TipoDocumentoRemesa.Previsiones)
                {
                    _Error_Message = "No se permite añadir previsiones a una remesa de tipo documento pagarés.";
                    return false;
                }

                //Inluir previsiones a la remesa.
                lbReturn = addPrevisiones(taDataRowsPreviCl, out toDataRowsPreviClNoAnadidas);
                if (!lbReturn) return false;

                //Guardar la remesa
                if (tlSave)
                {
                    lbReturn = this._Save();
                    if (!lbReturn)
                    {
                        // Save error first, then the generic message when nothing else was set.
                        if (!string.IsNullOrWhiteSpace(this._Error_Save))
                        {
                            this._Error_Message = this._Error_Save;
                        }

                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                        {
                            this._Error_Message = "No se han podido añadir las previsiones a la remesa correctamente.";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbReturn = false;
            }

            return lbReturn;
        }

        /// <summary>
        /// Destinado al circuito de Pagarés que añade pagarés de cobro existentes (no añade ninguno nuevo) a la remesa actual si existe.
        /// </summary>
        /// <param name="toLstPagares">Lista de pagarés de cobro que se quieren añadir a la remesa.</param>
        /// <param name="tolstPagaresNoAnadidos">Lista de pagarés que no han sido añadidos a la remesa correctamente.</param>
        /// <param name="tlSave">Si es true al final guarda en la remesa.Si false, no guarda nada.</param>
        /// <returns>Devuelve si se han podido añadir correctamente o no.</returns>
        public Boolean _AddPagares(List<PagareCobro> toLstPagares, out List<PagareCobro> tolstPagaresNoAnadidos, Boolean tlSave = false)
        {
            Boolean lbReturn = true;
            _Error_Message = "";
            // Assigned up front so callers always get a list, empty on an early exit.
            tolstPagaresNoAnadidos = new List<PagareCobro>();

            try
            {
                // A loaded remittance is required before promissory notes can be added.
                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    _Error_Message = "No está cargada ninguna remesa a la cual añadir pagarés.";
                    return false;
                }

                // Only promissory-note remittances accept promissory notes.
                if (this._TipoDocumentoRemesa != TipoDocumentoRemesa.Pagares)
                {
                    _Error_Message = "No se permite añadir pagarés a una remesa de tipo documento previsiones.";
                    return false;
                }

                //Incluir pagarés a la remesa.
                lbReturn = addPagares(toLstPagares, out tolstPagaresNoAnadidos);
                // On an add failure nothing is saved.
                if (!lbReturn) return false;

                //Guardar la remesa
                if (tlSave)
                {
                    lbReturn = this._Save();
                    if (!lbReturn)
                    {
                        // Save error first, then the generic message when nothing else was set.
                        if (!string.IsNullOrWhiteSpace(this._Error_Save))
                        {
                            this._Error_Message = this._Error_Save;
                        }

                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                        {
                            this._Error_Message = "No se han podido añadir los pagarés a la remesa correctamente.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbReturn = false;
            }

            return lbReturn;
        }

        /// <summary>
        /// Destinado al circuito de Pagarés que añade pagarés de cobro existentes (no añade ninguno nuevo) a la remesa actual si existe.
        /// Recibe una fila con los pagarés de cobro.
        /// </summary>
        /// <param name="taDataRowsPagares">Lista de pagarés de cobro que se quieren añadir a la remesa.</param>
        /// <param name="toDataRowsPagaresNoAnadidos">Lista de pagarés que no han sido añadidos a la remesa correctamente.</param>
        /// <param name="tlSave">Si es true al final guarda en la remesa.Si false, no guarda nada.</param>
        /// <returns>Devuelve si se han podido añadir correctamente o no.</returns>
        public Boolean _AddPagares(DataRow[] taDataRowsPagares, out DataRow[] toDataRowsPagaresNoAnadidos, Boolean tlSave = false)
        {
            Boolean lbReturn = true;
            _Error_Message = "";
            // An empty array, not null, is returned on early exits.
            toDataRowsPagaresNoAnadidos = new DataRow[0];

            try
            {
                // Same rules as the list overload: a loaded remittance of promissory-note type is
                // required.
                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    _Error_Message = "No está cargada ninguna remesa a la cual añadir pagarés.";
                    return false;
                }

                if (this._TipoDocumentoRemesa != TipoDocumentoRemesa.Pagares)
                {
                    _Error_Message = "No se permite añadir pagarés a una remesa de tipo documento previsiones.";
                    return false;
                }

                //Incluir pagarés a la remesa.
                lbReturn = addPagares(taDataRowsPagares, out toDataRowsPagaresNoAnadidos);
                if (!lbReturn) return false;

                //Guardar la remesa
                if (tlSave)
                {
                    lbReturn = this._Save();
                    if (!lbReturn)
                    {
                        // Save error first, then the generic message when nothing else was set.
                        if (!string.IsNullOrWhiteSpace(this._Error_Save))
                        {
                            this._Error_Message = this._Error_Save;
                        }

                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                        {
                            this._Error_Message = "No se han podido añadir los pagarés a la remesa correctamente.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbReturn = false;
            }

            return lbReturn;
        }

        /// <summary>
        /// Crea una remesa de cobro con el tipo de documento 'Previsiones' e incluye en ella previsiones existentes si hay alguna ya seleccionada.
        /// La cabecera de la remesa se crea con los datos recibos en la clase de configuración de parámetros de creación de la remesa ParamCreacionRemesaCobro.
        /// </summary>
        /// <param name="loParamCreaCnf">Clase con la configuración de clase creación de la remesa.</param>
        /// <param name="taDataRowsPreviCl">Lista de previsiones de cobro que añadir.</param>
        /// <param name="toDataRowsPreviClNoAnadidas">Devuelve la lista de previsiones que no se han podido añadir</param>
        /// <param name="tlSave">Si es true al final guarda la remesa. Si false, no guarda nada.</param>
        /// <returns>True guardado correctamente false error.</returns>
        public Boolean _CrearRemesaPrevisiones(ParamCreacionRemesaCobro loParamCreaCnf, DataRow[] taDataRowsPreviCl, out DataRow[] toDataRowsPreviClNoAnadidas, Boolean tlSave = true)
        {
            Boolean lbReturn = true;
            _Error_Message = "";
            // An empty array, not null, is returned on early exits.
            toDataRowsPreviClNoAnadidas = new DataRow[0];

            try
            {
                if (lbReturn)
                {
                    // The header must exist before items are added; its failure message comes from
                    // crearCabeceraRemesa.
                    lbReturn = crearCabeceraRemesa(loParamCreaCnf);
                    if (!lbReturn) return false;
                }

                // Rows are added to the header just created; an empty array leaves a remittance
                // with no lines.
                lbReturn = addPrevisiones(taDataRowsPreviCl, out toDataRowsPreviClNoAnadidas);
                if (!lbReturn) return false;

                // Defaults to true here, unlike the add methods, so creating normally saves at
                // once.
                if (tlSave)
                {
                    lbReturn = this._Save();
                    if (!lbReturn)
                    {
                        // Save error first, then the generic message when nothing else was set.
                        if (!string.IsNullOrWhiteSpace(this._Error_Save))
                        {
                            this._Error_Message = this._Error_Save;
                        }

                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                        {
                            this._Error_Message = "No se han podido crear la remesa de cobro correctamente.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbReturn = false;
            }
            return lbReturn;
        }

        /// <summary>
        /// Crea una remesa de cobro con el tipo de documento 'Previsiones' e incluye en ella previsiones existentes si hay alguna ya seleccionada.
        /// </summary>
        /// <param name="loParamCreaCnf">Clase con la configuración de clase creación de la remesa.</param>
        /// <param name="toLstPreviCl">Lista de previsiones de cobro que añadir.</param>
        /// <param name="tolstPreviClNoAnadidas">Devuelve la lsita de previsiones que no se han podido añadir</param>
        /// <param name="tlSave">Si es true al final guarda la remesa. Si false, no guarda nada.</param>
        /// <returns>True guardado correctamente false error.</returns>
        public Boolean _CrearRemesaPrevisiones(ParamCreacionRemesaCobro loParamCreaCnf, List<PrevisionCobro> toLstPreviCl, out List<PrevisionCobro> tolstPreviClNoAnadidas, Boolean tlSave = true)
        {
            Boolean lbReturn = true;
            _Error_Message = "";
            // Assigned up front so callers always get a list.
            tolstPreviClNoAnadidas = new List<PrevisionCobro>();

            try
            {
                if (loParamCreaCnf._TipoDocumentoRemesa != TipoDocumentoRemesa.Previsiones)
                {
                    lbReturn = false;
                    _Error_Message = "El tipo de documento remesa declarado en la configuración no es 'Previsiones'. Llamada a función incorrecta.";
                    return false;
                }

                //Creamos la cabecera de la remesa pasandole el parámetro de configuración.
                if (lbReturn)
                {
                    // The header is built from the configuration; on failure its own message is
                    // kept.
                    lbReturn = crearCabeceraRemesa(loParamCreaCnf);
                    if (!lbReturn) return false;
                }

                //añadimos las previsiones (si es que hay) a la remesa.
                lbReturn = addPrevisiones(toLstPreviCl, out tolstPreviClNoAnadidas);
                if (!lbReturn) return false;

                //Guardamos la remesa.
                if (tlSave)
                {
                    // Saves header and added forecasts together.
                    lbReturn = this._Save();
                    if (!lbReturn)
                    {
                        if (!string.IsNullOrWhiteSpace(this._Error_Save))
                        {
                            this._Error_Message = this._Error_Save;
                        }

                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                        {
                            this._Error_Message = "No se han podido crear la remesa de cobro correctamente.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbReturn = false;
            }
            return lbReturn;
        }

        /// <summary>
        /// Crea una remesa de cobro con el tipo de documento 'Pagares' e incluye en ella pagarés existentes si hay alguna ya seleccionada.
        /// La cabecera de la remesa se crea con los datos recibos en la clase de configuración de parámetros de creación de la remesa ParamCreacionRemesaCobro.
        /// Para añadirle previsiones una vez creada la cabecera se usa la función _AddPagares(...).
        /// </summary>
        /// <param name="loParamCreaCnf">Clase con la configuración de clase creación de la remesa.</param>
        /// <param name="toLstPagares">Lista de pagarés de cobro que añadir.</param>
        /// <param name="tolstPagaresNoAnadidos">Devuelve la lista de pagarés que no se han podido añadir</param>
        /// <param name="tlSave">Si es true al final guarda la remesa. Si false, no guarda nada.</param>
        /// <returns>True guardado correctamente false error.</returns>
        public Boolean _CrearRemesaPagares(ParamCreacionRemesaCobro loParamCreaCnf, List<PagareCobro> toLstPagares, out List<PagareCobro> tolstPagaresNoAnadidos, Boolean tlSave = true)
        {

            Boolean lbReturn = true;
            _Error_Message = "";
            // Assigned up front so callers always get a list.
            tolstPagaresNoAnadidos = new List<PagareCobro>();

            try
            {
                if (loParamCreaCnf._TipoDocumentoRemesa != TipoDocumentoRemesa.Pagares)
                {
                    lbReturn = false;
                    _Error_Message = "El tipo de documento remesa declarado en la configuración recibida es 'Previsiones'. Llamada a función incorrecta.";
                    return false;
                }

                //Creamos la cabecera de la remesa pasandole el parámetro de configuración.
                if (lbReturn)
                {
                    // The header is built from the configuration; on failure its own message is
                    // kept.
                    lbReturn = crearCabeceraRemesa(loParamCreaCnf);
                    if (!lbReturn) return false;
                }

                //añadimos los pagarés (si es que hay) a la remesa.
                lbReturn = addPagares(toLstPagares, out tolstPagaresNoAnadidos);
                if (!lbReturn) return false;

                //Guardamos la remesa.
                if (tlSave)
                {
                    // Saves header and added promissory notes together.
                    lbReturn = this._Save();
                    if (!lbReturn)
                    {
                        if (!string.IsNullOrWhiteSpace(this._Error_Save))
                        {
                            this._Error_Message = this._Error_Save;
                        }

                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                        {
                            this._Error_Message = "No se han podido crear la remesa de cobro correctamente.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbReturn = false;
            }

            return lbReturn;
        }

        /// <summary>
        /// Crea una remesa de cobro con el tipo de documento 'Pagares' e incluye en ella pagarés existentes si hay alguna ya seleccionada.
        /// La cabecera de la remesa se crea con los datos recibos en la clase de configuración de parámetros de creación de la remesa ParamCreacionRemesaCobro.
        /// Para añadirle previsiones una vez creada la cabecera se usa la función _AddPagares(...).
        /// </summary>
        /// <param name="loParamCreaCnf">Clase con la configuración de clase creación de la remesa.</param>
        /// <param name="taDataRowsPagares">Fila con los pagarés de cobro que añadir.</param>
        /// <param name="toDataRowsPagaresNoAnadidos">Fila con devuelve los pagarés que no se han podido añadir</param>
        /// <param name="tlSave">Si es true al final guarda la remesa. Si false, no guarda nada.</param>
        /// <returns>True guardado correctamente false error.</returns>
        public Boolean _CrearRemesaPagares(ParamCreacionRemesaCobro loParamCreaCnf, DataRow[] taDataRowsPagares, out DataRow[] toDataRowsPagaresNoAnadidos, Boolean tlSave = true)
        {
            Boolean lbReturn = true;
            _Error_Message = "";
            // An empty array, not null, is returned on early exits.
            toDataRowsPagaresNoAnadidos = new DataRow[0];

            try
            {
                if (lbReturn)
                {
                    // The header must exist before rows are added.
                    lbReturn = crearCabeceraRemesa(loParamCreaCnf);
                    if (!lbReturn) return false;
                }

                lbReturn = addPagares(taDataRowsPagares, out toDataRowsPagaresNoAnadidos);
                if (!lbReturn) return false;

                if (tlSave)
                {
                    // Saves header and added rows together.
                    lbReturn = this._Save();
                    if (!lbReturn)
                    {
                        if (!string.IsNullOrWhiteSpace(this._Error_Save))
                        {
                            this._Error_Message = this._Error_Save;
                        }

                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                        {
                            this._Error_Message = "No se han podido crear la remesa de cobro correctamente.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbReturn = false;
            }
            return lbReturn;
        }

        /// <summary>
        /// Iguala la pantalla de detalle de la remsea de cobros de previsiones a la recibida a excepción del mantegrid que contendrá la propiedad
        /// Mantegrid en objeto remesaBancariaDetallePreviCl.
        /// </summary>
        /// <param name="mantegrid"></param>
        public void _Set_GridDetalleRemesaPrevisiones(Mantegrid mantegrid)
        {
            // The received grid replaces the detail's own; the visual adjustments are applied to
            // its inner ewgrid.
            this.remesaBancariaDetallePreviCl._Grid = mantegrid;
            ewgrid ewgrid = ((Mantegrid)remesaBancariaDetallePreviCl._Grid)._Grid;
            ajustesVisualesGrid(ewgrid);
        }

        /// <summary>
        /// Iguala la pantalla de detalle de la remsea de cobros de pagarés a la recibida a excepción del mantegrid que contendrá la propiedad
        /// Mantegrid en objeto remesaBancariaDetallePagares.
        /// </summary>
        /// <param name="mantegrid"></param>
        public void _Set_GridDetalleRemesaPagares(Mantegrid mantegrid)
        {
            // The received grid replaces the detail's own; the visual adjustments are applied to
            // its inner ewgrid.
            this.remesaBancariaDetallePagares._Grid = mantegrid;
            ewgrid ewgrid = ((Mantegrid)remesaBancariaDetallePagares._Grid)._Grid;
            ajustesVisualesGrid(ewgrid);
        }

        /// <summary>
        /// Lanza la pantalla de mantenimiento de la remesa de cobro.
        /// </summary>
        public void _ShowDialog()
        {
            // A new form is built on every call, bound to this remittance.
            _FormMante = new frmRemesaBancariaCobro(this);

            //Si esta cargada una remesa recuperamos en el mante los datos y lo cargamos.
            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                if (_FormMante != null)
                {
                    // Only a remittance with a code is loaded into the form; otherwise it opens
                    // empty.
                    _FormMante._CargarDocumento();
                }
            }

            ((FormBaseDocumento)_FormMante).ShowDialog();
        }

        #endregion Metodos

        #region Metodos privados

        /// <summary>
        /// Marks one forecast as posted and collected through the given bank account and entry.
        /// </summary>
        private Boolean actualizarCamposCobroEnPreviCl(string tcEmpresa, int tnPeriodo, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente,
            string tcAsi, DateTime tdFechaAsiento, string tcCuentaContableBanco, DateTime? tdFechaDescuento = null)
        {
            Boolean lbReturn = true;

            try
            {
                PrevisionCobro previsionComp = new PrevisionCobro();
                // The key joins the parts with "|", e.g. empresa "01", period 5, invoice "F1",
                // order 1, unpaid 0, pending 0 give "01|5|F1|1|0|0".
                previsionComp._Codigo = tcEmpresa + "|" + tnPeriodo.ToString().Trim() + "|" + tcFactura + "|" + tnOrden.ToString().Trim() + "|" + tnImpagado.ToString().Trim() + "|" + tnPendiente.ToString().Trim();
                previsionComp._Load();

                // Only a forecast that loaded is updated; when none matches, nothing is saved and
                // true is returned.
                if (previsionComp._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    previsionComp._Asiento = true;
                    previsionComp._Banco = tcCuentaContableBanco;

                    // The collection date is the posting date of the entry.
                    previsionComp._Fecha_Cobro = tdFechaAsiento;

                    previsionComp._Asi = tcAsi;

                    // An existing discount date is kept when none is passed.
                    if (tdFechaDescuento.HasValue)
                    {
                        previsionComp._Fecha_Descuento = tdFechaDescuento;
                    }

                    lbReturn = previsionComp._Save();
                    if (!lbReturn)
                    {
                        // Message names the invoice and order so the failing forecast can be
                        // found.
                        _Error_Message = "No se pudieron actualizar los campos de cobro en la previsión de cobro Factura " + tcFactura.Trim() + " Orden " + tnOrden.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lbReturn = false;
            }

            return lbReturn;
        }

        /// <summary>
        /// Realiza este tipo de contabilidad pagares: Asiento unico
        /// Paso 1: (Debe) banco importe total de pagarés
        /// Paso 2: (Haber) cuentas de pagarés con importe total de pagarés
        /// </summary>
        /// <returns></returns>
        private Boolean contabRemPagaresAsientoUnico(DateTime tdFechaAsiento, string tcCuentaContableBanco)
        {
            // Builds one entry for the whole remittance, saves it and then marks the remittance
            // and its promissory notes as posted.
            Boolean lbReturn = true;
            decimal lnImporteTotalPagares = 0;
            Asientos laAsiento;
            //Para la cuenta de efecto que correspondería al pagaré y se la podrá asignar.
            string lcCuentaEfecto = "";

            try
            {
                // The total is needed before the loop because the bank debit line comes first;
                // only full rows count, the same ones that get credit lines below.
                lnImporteTotalPagares = remesaBancariaDetallePagares._Items.Where(x => x.Fila_Plena()).Sum(x => x._Importe); //Necesario para el paso 1

                laAsiento = asientoNuevo(tdFechaAsiento);

                //Paso 1: (Debe) banco importe total de pagarés
                //--------------------------------------
                asientoNuevaLinea(laAsiento, tcCuentaContableBanco, "COBRO DE PAGARÉS",
                    1, "D", lnImporteTotalPagares);

                //Paso 2: (Haber)cuentas de pagarés con imorte total pagarés
                //-------------------------------------------------
                foreach (RemesaBancariaDetallePagares.Linea loLinPagares in remesaBancariaDetallePagares)
                {
                    // Rows that are not full are skipped here too, matching the total.
                    if (!loLinPagares.Fila_Plena()) continue;

                    lcCuentaEfecto = "";
                    // The effects account is used only when that setting is on and the note
                    // already has an entry through effects; otherwise the note's own account is
                    // credited.
                    if (_lAsentarPagaresCtaEfectos && existeAsientoPagareConEfectos(loLinPagares._Cuenta, loLinPagares._Pagare))
                    {
                        lcCuentaEfecto = cuentaEfecto(loLinPagares._Cuenta);
                    }
                    else
                    {
                        lcCuentaEfecto = loLinPagares._Cuenta;
                    }

                    // The description carries note and remittance numbers, uppercased and trimmed.
                    asientoNuevaLinea(laAsiento, lcCuentaEfecto, "COBRADO PAGARÉ Nº " + loLinPagares._Pagare.ToUpper().Trim() + " REMESA Nº " + this._Numero.Trim(),
                   1, "H", loLinPagares._Importe);

                    lnImporteTotalPagares += loLinPagares._Importe;
                }

                //------------------------------------------
                //Como hay que guardar el asiento
                //------------------------------------------
                lbReturn = laAsiento._Save();
                // On a failed entry save the remittance is not marked posted and the entry's own
                // error is returned.
                if (!lbReturn)
                {
                    _Error_Message = laAsiento._Mensaje_Error;
                    return false;
                }
                else
                {
                    // The first line's entry number identifies the whole entry on the remittance
                    // and the notes.
                    string asientoCreado = laAsiento._Asi_Primera_Linea();

                    //Guardamos datos de asentado en la remesa
                    this._Asi = asientoCreado;
                    this._Asentada = true;

                    //En este tipo de remesas hay que actualizar cobros en los pagares asentados.
                    lbReturn = actualizarCamposCobroEnPagares(asientoCreado, tdFechaAsiento, tcCuentaContableBanco);

                    if (lbReturn)
                    {
                        //guardamos la remesa
                        lbReturn = this._Save();
                        if (!lbReturn)
                        {
                            // Reached only after the entry and notes were saved.
                            this._Error_Message = "No se pudieron actualizar los datos en la remesa.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                this._Error_Message = ex.Message;
                lbReturn = false;
            }

            return lbReturn;
        }


        #endregion Metodos privados
    }
}
