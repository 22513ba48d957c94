/*
 * Takes transaction documents from a JSON payload, writes each as one row of the COMUNES transac
 * table in the S50 database, and maps that row's status columns back to a VerbState. For a post,
 * ApplyVerbWithS50cESBizRule looks up the payload id in GUID_ID. A new id gets an INSERT built by
 * BuildInsertClause and run under a static lock, and then GenerarAsientosContablesDeTransacciones
 * in an external library is invoked by reflection with the company code. A known id only has its
 * status read. GetPendingTransactionStatus turns the row's NOTIFICA and RECEP values into a
 * VerbState, and QueryTransactionStatusS50 offers that lookup for later polling. OnValidateVerb
 * sets length limits for each document type, and like BuildInsertClause it rejects any type it
 * does not list.
 */
namespace Sage.Data.Exchange.TordeTix
{
    using System;
    using System.Collections.Generic;
    using Sage.Data.Exchange.Model;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Threading;

    /// <summary>
    /// Verbo PostTransaction
    /// </summary>
    public class PostTransactionVerb : VerbBase
    {
        // Linked DLL and Class names in TordeTix
        #region "CAPTURE DLL Name, Class name and Method Names"

        protected const string fileNameLibreriaCapture = @"librerias\brinoria.contabilidad.dll";

        /// <summary>
        /// Static, so one lock object is shared by every instance in the process. It guards the
        /// window between reading MAX(ID) in GetNextContadorTransacS50 and inserting the row that
        /// uses MAX(ID)+1. It only orders callers inside this process.
        /// </summary>
        private static readonly object _bloqueoContadorTransac = new object();

        #endregion

        // Aquí es donde se crea una transacción o se consulta el estado de una ya existente.
        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando en ApplyVerbWithS50cESBizRule Post Transaction.");
            try
            {
                // The payload id is matched against GUID_ID to tell a first post from a repeat of
                // the same verb. Single quotes in the id are doubled so the value stays inside its
                // SQL literal.
                string selectVerbId = @"SELECT [GUID_ID] FROM " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "transac") + @" WHERE [GUID_ID] = '" + EscapeSqlValue(data["id"].Value<string>()) + "'";
                TordeTixDebugWritter.WriteDebugLine("Lanzando query " + selectVerbId);
                var transactionID = GetDBQueryValue(S50AppPath, selectVerbId);
                // No row for this GUID, so the verb is new and gets inserted. A row that already
                // exists is never inserted again; it goes to the status branch instead.
                if (string.IsNullOrEmpty(transactionID)) // Entonces es verbo nuevo
                {
                    TordeTixDebugWritter.WriteDebugLine("Procesando nuevo verbo");
                    // The next ID is read and its row inserted under one lock, so two posts running
                    // at the same time do not take the same ID and image file name.
                    lock (_bloqueoContadorTransac)
                    {
                        // The statement is built inside the lock, not before it, because building
                        // it reads the next ID. If it were built outside, two concurrent posts
                        // could both read the same MAX(ID) and then insert the same ID and the
                        // same image file name.
                        string insertClause = BuildInsertClause(S50AppPath, data);
                        ExecuteDBCommand(S50AppPath, insertClause);
                    }
                    
                    // Runs after the lock is released, so the import call into the external
                    // library does not hold up other posts. It is reached only after
                    // ExecuteDBCommand returns, so the new row is already in the table when the
                    // import starts.
                    ExecuteS50BizRuleImport(S50AppPath);
                }
                else // Si ya existe en la tabla de transacciones consultamos el estado en que se ha procesado en dicha tabla (1 = procesado correcto, 2 = pendiente, 3 = cancelado, 4 = error)
                {
                    TordeTixDebugWritter.WriteDebugLine("GetPendingTransactionStatus anterior verbo");
                    // The PendingVerbResult returned here is not kept. On this path, the only
                    // effects are those of UpdateVerbState inside GetPendingTransactionStatus.
                    GetPendingTransactionStatus(S50AppPath, data["id"].Value<string>());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged before any rethrow, so wrapped and unwrapped failures
                // both leave a log entry.
                this.LogarExcepcion("Transaction", ex);
                // A VerbExecutionException keeps its own message, such as the unknown-type or
                // import-failure ones. Any other exception is wrapped in a generic message with
                // the original as inner exception, so callers only ever see VerbExecutionException
                // from this method.
                if (ex is VerbExecutionException)
                    throw;
                else
                    throw new VerbExecutionException(new NotificationMessage("Fallo generico al procesar el verbo en Sage50.", ""), false, ex);
            }
        }

        /// <summary>
        /// Consulta el estado del verbo pendiente.
        /// </summary>
        /// <returns></returns>
        public PendingVerbResult QueryTransactionStatusS50(VerbDataContext context)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando en QueryTransactionStatusS50.");
            // The context is set before ConnectToPrivolia, and it supplies both the dataset that
            // holds S50AppPath and the VerbId used below.
            SetVerbDataContext(context);
            ConnectToPrivolia();

            // Set Spanish culture while querying
            var PreviusCulture = System.Threading.Thread.CurrentThread.CurrentCulture; //Save current
            var PreviusUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture; //Save current
            // Both culture and UI culture are switched to es-ES for the status query and switched
            // back before returning, so the caller's thread culture ends up as it was on a normal
            // return.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-ES");


            TordeTixDebugWritter.WriteDebugLine("Llamando a GetPendingTransactionStatus.");
            // The lookup runs on a thread-pool task and this thread blocks on Result until it
            // finishes. The VerbId is turned into a string and trimmed so it matches the GUID_ID
            // text written at insert time. The dataset cast uses as, so the context must hold a
            // TordeTixDataset.
            var Result = Task.Run(() => GetPendingTransactionStatus((context.Dataset as TordeTixDataset).S50AppPath, context.VerbId.ToString().Trim())).Result;
            // The null check only guards the log text; the result, null or not, is returned
            // unchanged.
            TordeTixDebugWritter.WriteDebugLine("Resultado de GetPendingTransactionStatus: " + (Result == null ? "NULO" : Result.State.ToString()));

            // The cultures saved above are put back only after Result has returned, so the status
            // lookup ran while es-ES was set.
            System.Threading.Thread.CurrentThread.CurrentCulture = PreviusCulture; //restore previous
            System.Threading.Thread.CurrentThread.CurrentUICulture = PreviusUICulture; //restore previous

            return Result;
        }

        /// <summary>
        /// Consulta el estado de la transacción
        /// </summary>
        /// <param name="transactionID"></param>
        /// <returns></returns>
        protected PendingVerbResult GetPendingTransactionStatus(string S50AppPath, string transactionID)
        {
            // The CASE folds two columns into one value. When NOTIFICA is 1 the query returns
            // RECEP; for any other NOTIFICA it returns -1. For example, NOTIFICA 0 with RECEP 4
            // still yields -1, so the error state is not reported.
            string selectStatus = @"SELECT CASE WHEN [NOTIFICA] = 1 THEN [RECEP] ELSE -1 END FROM " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "transac") + @" WHERE [GUID_ID] = '" + EscapeSqlValue(transactionID) + "'";
            TordeTixDebugWritter.WriteDebugLine("GetPendingTransactionStatus. Lanzando query: " + selectStatus);
            PendingVerbResult Return = null;
            // The value comes back as text, so the switch below compares it against string
            // literals.
            var Result = GetDBQueryValue(S50AppPath, selectStatus, true);
            TordeTixDebugWritter.WriteDebugLine("GetPendingTransactionStatus. Resultado de ejecucion de la query: " + Result);

            // A GUID with no row in the table yields no value, so it reaches the default branch
            // and the verb is marked Failed.
            switch (Result)
            {
                case "1": // Tratada correctamente en diario
                    // RECEP 1 with notification on counts as success, without writing back to the
                    // source.
                    Return = UpdateVerbState(VerbState.SuccessNoWriteBack);
                    break;
                case "2": // Comprobando, suponemos que pendiente de actualizar todavía
                    // RECEP 2 leaves the verb Pending, so it can be polled again later through
                    // QueryTransactionStatusS50.
                    Return = UpdateVerbState(VerbState.Pending);
                    break;
                case "3": // Cancelada
                    // RECEP 3 fails the verb with a fixed cancellation message.
                    Return = UpdateVerbState(VerbState.Failed, "Transacción cancelada desde Sage50");
                    break;
                case "4": // Con error
                    // RECEP 4 needs a second query, reading the MENSAJE column of the same row so
                    // that the stored error text becomes the failure message.
                    selectStatus = @"SELECT [MENSAJE] FROM " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "transac") + @" WHERE [GUID_ID] = '" + EscapeSqlValue(transactionID) + "'";
                    Return = UpdateVerbState(VerbState.Failed, GetDBQueryValue(S50AppPath, selectStatus));
                    break;
                case "-1":  // Sin notificación, se da por tratada
                    // With notification off, the row's RECEP value is never looked at, and the
                    // verb is treated as done.
                    Return = UpdateVerbState(VerbState.SuccessNoWriteBack);
                    break;
                default: // Con error fatal. Dejamos verbo en error para traza y revisión y sacamos error a capture.
                    // Any other text, including an empty or missing result, fails the verb with a
                    // fixed message so it stays visible for review.
                    Return = UpdateVerbState(VerbState.Failed, "La transacción no se importó correctamente en Sage50");
                    break;
            }

            return Return;
        }

        /// <summary>
        /// Construye la sentencia SQL de inserción del verbo
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string BuildInsertClause(string S50AppPath, JObject data)
        {
            /**************
             *  JSON VALUES
             **************
            'linkId': company identifier
            'type': Indicates the type of the transaction document
            'date': date when the transaction was executed (yyyy-MM-ddThh:mm:ssZ)
            'reference': Document reference
            'description': Description of the subject or the purpose of the document
            'accountId': Internal reference to a bank or cash account
            'originatorId': Identifier of the originating transaction
            'chequeNo': Number of the cheque
            'netAmount': Total amount of the document in the specified currency
            'currency': Currency of the current document as ISO 4217 code (https://en.wikipedia.org/wiki/ISO_4217)
            'taxAmounts':A collection of tax related information.
            */
            // Insert Data
            //
            var insertClause = @"INSERT INTO " + 
                GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "transac") +
                @" ([EMPRESA],[ID],[TIPO_MOV],[CLIENTE],[PROVEED],[CUENTA],[FECHA_RE],[FECHA_MO],[FECHA_EN],[LETRA],[FACTURA],[REF],[CONCEPTO],[DIVISA],[IMPORTE],[IMPORTEDIV],[CAMBIO],[TIPO_IVA], " +
                @" [FORMA_CP],[CHEQUE],[TOTAL],[TOTALDIV],[PENDIENTE],[PEND_DIV],[RECEP],[ENVÍO],[ASI],[FILE_CAP],[FILE_S50],[EJERCICI],[NOTIFICA],[MENSAJE],[GUID_ID],[MODIFIED],[CREATED]," +
                @" [PAYLOAD], [USUARIO]) VALUES ";

            // IVA starts empty, and GetTipoIvaS50 receives that empty string when the payload
            // carries no usable tax id. Only the SalesInvoice and PurchaseInvoice branches use
            // IVA.
            var IVA = "";
            // The tax id is accepted in two shapes: as a nested array, taxAmounts[0].taxId, or as
            // a flat property whose name is literally "taxAmounts[0].taxId". Only the first array
            // entry is read; any further tax lines are ignored.
            if (data["taxAmounts"] != null)
            {
                // When "taxAmounts" is present but is an empty array, IVA stays empty.
                if (data["taxAmounts"].HasValues && data["taxAmounts"][0]["taxId"] != null && data["taxAmounts"][0]["taxId"].Type != JTokenType.Null)
                    IVA = data["taxAmounts"][0]["taxId"].Value<string>();
            }
            else if (data["taxAmounts[0].taxId"] != null && data["taxAmounts[0].taxId"].Type != JTokenType.Null)
            {
                // Checked only when no taxAmounts property exists at all, so a present but empty
                // taxAmounts array does not fall through to the flat key.
                IVA = data["taxAmounts[0].taxId"].Value<string>();
            }

            // The image path is resolved once, before the counter is read, and the same value goes
            // into FILE_CAP whatever the document type.
            var rutaImagenCaptureConver = GetRutaImagenCapture(data, S50AppPath);

            // The next ID is MAX(ID)+1, read before the insert; the caller holds a lock until the
            // row is inserted. The same counter is passed to DescargaImagenCaptureSiProcede, so the
            // stored file name and the row ID must stay the same value.
            var ContadorTransacS50 = GetNextContadorTransacS50(S50AppPath);

            // The type chooses TIPO_MOV and decides which columns come from the payload. Each
            // branch must list its values in the same order as the 37 columns named above. The
            // concatenation runs left to right, so lookups such as the customer code happen in
            // column order, and if any of them throws, no statement is returned and nothing is
            // inserted.
            switch (data["type"].Value<string>())
            {
                // TIPO_MOV 1. CLIENTE comes from linkId and CUENTA from accountId. LETRA takes the
                // group's default series and FACTURA the reference, which OnValidateVerb limits to
                // 8 characters. In all branches netAmount goes into both IMPORTE and IMPORTEDIV.
                // Its ToString uses the thread culture, and the comma replace makes it a SQL
                // decimal: under es-ES, 1234.5 prints as "1234,5" and is written as 1234.5. TOTAL
                // and the pending columns are always 0, and RECEP is 1 on insert.
                case "SalesInvoice":
                    /*
                    TIPO_MOV			tinyint	1
                    CLIENTE			char(15)	IMPORTANTE
                    */
                    insertClause = insertClause +
                        @" ('" +
                        GetCurrentCodigoEmpresaS50(S50AppPath) + @"'," + //EMPRESA 
                        ContadorTransacS50.ToString() + @", " + //ID
                        "1, " + //TIPO_MOV 
                        "'" + GetCodigoClienteS50(S50AppPath, data["linkId"].Value<string>()) + @"'," + //CLIENTE
                        "'', " + //PROVEED
                        "'" + GetCodigoCuentaS50(S50AppPath, data["accountId"].Value<string>()) + @"'," + //CUENTA
                        GetSQLServerCompatibleDatetime(S50AppPath, DateTime.Now, false) + @", " + // FECHA_RE 
                        GetSQLServerCompatibleDatetime(S50AppPath, data["date"].Value<DateTime>(), false) + @", " + // FECHA_MO 
                        "NULL, " + // FECHA_EN 
                        "'" + GetSerieDefectoGrupoS50(S50AppPath) + @"', " + // LETRA
                        "'" + EscapeSqlValue(data["reference"].Value<string>()) + @"', " + // FACTURA
                        "'', " + // REF
                        "'" + EscapeSqlValue(data["description"].Value<string>()) + @"', " + //CONCEPTO
                        "'" + GetCodigoDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"'," + //DIVISA 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTE 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTEDIV  
                        GetCambioDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"," + //CAMBIO
                        "'" + GetTipoIvaS50(S50AppPath, IVA) + "'," + //TIPO_IVA
                        "'', " + //FORMA_CP
                        "'', " + // CHEQUE
                        "0, " + //TOTAL  
                        "0, " + //TOTALDIV 
                        "0, " + //PENDIENTE 
                        "0, " + //PEND_DIV 
                        "1, " + // RECEP
                        "0, " + // ENVÍO
                        "'', " + // ASI
                        "'" + rutaImagenCaptureConver + @"'," + // FILE_CAP   
                        "'" + DescargaImagenCaptureSiProcede(S50AppPath, data, ContadorTransacS50) + @"'," + // FILE_S50 
                        "'" + GetCurrentEjercicioS50() + @"', " + // EJERCICI 
                        GetNotificaDefectoGrupoS50(S50AppPath) + ", " + // NOTIFICA
                        "'', " + // MENSAJE
                        "'" + EscapeSqlValue(data["id"].Value<string>()) + @"', " + // GUID_ID
                        GetSQLServerCompatibleDatetime(S50AppPath, data["lastModified"].Value<DateTime>(), false) + @", " +
                        GetSQLServerCompatibleDatetime(S50AppPath, data["created"].Value<DateTime>(), false) + @", " +
                        "'" + GetVerbPayload(data) + @"', " +
                        "'" + GetUsuarioVerbo() + @"')";
                    // Each branch ends with the closing parenthesis of the single VALUES tuple, so
                    // exactly one row is inserted per verb.
                    break;
                // TIPO_MOV 3. FACTURA is not taken from this payload; it is read from the FACTURA
                // column of the transac row whose GUID_ID equals originatorId, which links the
                // receipt to an invoice posted earlier. If no such row exists, FACTURA gets
                // whatever that lookup returns. The reference goes into REF, accountId is resolved
                // as a payment method into FORMA_CP, and CHEQUE is left empty when chequeNo is
                // missing or null.
                case "SalesReceipt":
                    /*
                    TIPO_MOV			tinyint	3
                    CLIENTE			char(15)	IMPORTANTE
                    */
                    insertClause = insertClause +
                        @" ('" +
                        GetCurrentCodigoEmpresaS50(S50AppPath) + @"'," + //EMPRESA 
                        ContadorTransacS50.ToString() + @", " + //ID
                        "3, " + //TIPO_MOV 
                        "'" + GetCodigoClienteS50(S50AppPath, data["linkId"].Value<string>()) + @"'," + //CLIENTE
                        "'', " + //PROVEED
                        "'', " + //CUENTA  SE USA PARA COBROS/PAGOS ON ACCOUNT, EN ESTE VERBO NO FACTURADO NO SE NECESITA
                        GetSQLServerCompatibleDatetime(S50AppPath, DateTime.Now, false) + @", " + // FECHA_RE 
                        GetSQLServerCompatibleDatetime(S50AppPath, data["date"].Value<DateTime>(), false) + @", " + // FECHA_MO 
                        "NULL, " + // FECHA_EN 
                        "'" + GetSerieDefectoGrupoS50(S50AppPath) + @"', " + // LETRA
                        "'" + EscapeSqlValue(GetCampoTransacPorGUID(S50AppPath, data["originatorId"].Value<string>(), "FACTURA")) + @"', " + // FACTURA
                        "'" + EscapeSqlValue(data["reference"].Value<string>()) + @"', " + // REF
                        "'" + EscapeSqlValue(data["description"].Value<string>()) + @"', " + //CONCEPTO
                        "'" + GetCodigoDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"'," + //DIVISA 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTE 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTEDIV  
                        GetCambioDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"," + //CAMBIO
                        "'', " + //TIPO_IVA 
                        "'" + GetCodigoFCobroS50(S50AppPath, data["accountId"].Value<string>()) + @"'," + //FORMA_CP
                        (data["chequeNo"] == null || data["chequeNo"].Type == JTokenType.Null ? "'', " : "'" + EscapeSqlValue(data["chequeNo"].Value<string>()) + "', ") + // CHEQUE
                        "0, " + //TOTAL  
                        "0, " + //TOTALDIV 
                        "0, " + //PENDIENTE 
                        "0, " + //PEND_DIV 
                        "1, " + // RECEP
                        "0, " + // ENVÍO
                        "'', " + // ASI
                        "'" + rutaImagenCaptureConver + @"'," + // FILE_CAP   
                        "'" + DescargaImagenCaptureSiProcede(S50AppPath, data, ContadorTransacS50) + @"'," + // FILE_S50 
                        "'" + GetCurrentEjercicioS50() + @"', " + // EJERCICI 
                        GetNotificaDefectoGrupoS50(S50AppPath) + ", " + // NOTIFICA
                        "'', " + // MENSAJE
                        "'" + EscapeSqlValue(data["id"].Value<string>()) + @"', " + // GUID_ID
                        GetSQLServerCompatibleDatetime(S50AppPath, data["lastModified"].Value<DateTime>(), false) + @", " +
                        GetSQLServerCompatibleDatetime(S50AppPath, data["created"].Value<DateTime>(), false) + @", " +
                        "'" + GetVerbPayload(data) + @"', " +
                        "'" + GetUsuarioVerbo() + @"')";
                    break;
                // TIPO_MOV 3, like SalesReceipt, but the series and invoice number are split out
                // of the reference itself instead of being taken from an originating row. Taking
                // the reference 190521-2, LETRA becomes "190521" and FACTURA becomes "2". A
                // reference with no dash gives an empty LETRA and puts the whole reference into
                // FACTURA. REF stays empty.
                case "SalesReceiptOnAccount":
                    /* Ejemplo reference = 190521-2
                    TIPO_MOV			tinyint	3
                    CLIENTE			char(15)	IMPORTANTE
                    */
                    insertClause = insertClause +
                        @" ('" +
                        GetCurrentCodigoEmpresaS50(S50AppPath) + @"'," + //EMPRESA 
                        ContadorTransacS50.ToString() + @", " + //ID
                        "3, " + //TIPO_MOV 
                        "'" + GetCodigoClienteS50(S50AppPath, data["linkId"].Value<string>()) + @"'," + //CLIENTE
                        "'', " + //PROVEED
                        "'', " + //CUENTA  SE USA PARA COBROS/PAGOS ON ACCOUNT, EN ESTE VERBO NO FACTURADO NO SE NECESITA
                        GetSQLServerCompatibleDatetime(S50AppPath, DateTime.Now, false) + @", " + // FECHA_RE 
                        GetSQLServerCompatibleDatetime(S50AppPath, data["date"].Value<DateTime>(), false) + @", " + // FECHA_MO 
                        "NULL, " + // FECHA_EN 
                        "'" + EscapeSqlValue(GetSerieCampoReference(data["reference"].Value<string>())) + @"', " + // LETRA
                        "'" + EscapeSqlValue(GetNumFacturaCampoReference(data["reference"].Value<string>())) + @"', " + // FACTURA
                        "'', " + // REF
                        "'" + EscapeSqlValue(data["description"].Value<string>()) + @"', " + //CONCEPTO
                        "'" + GetCodigoDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"'," + //DIVISA 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTE 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTEDIV  
                        GetCambioDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"," + //CAMBIO
                        "'', " + //TIPO_IVA 
                        "'" + GetCodigoFCobroS50(S50AppPath, data["accountId"].Value<string>()) + @"'," + //FORMA_CP
                        (data["chequeNo"] == null || data["chequeNo"].Type == JTokenType.Null ? "'', " : "'" + EscapeSqlValue(data["chequeNo"].Value<string>()) + "', ") + // CHEQUE
                        "0, " + //TOTAL  
                        "0, " + //TOTALDIV 
                        "0, " + //PENDIENTE 
                        "0, " + //PEND_DIV 
                        "1, " + // RECEP
                        "0, " + // ENVÍO
                        "'', " + // ASI
                        "'" + rutaImagenCaptureConver + @"'," + // FILE_CAP   
                        "'" + DescargaImagenCaptureSiProcede(S50AppPath, data, ContadorTransacS50) + @"'," + // FILE_S50 
                        "'" + GetCurrentEjercicioS50() + @"', " + // EJERCICI 
                        GetNotificaDefectoGrupoS50(S50AppPath) + ", " + // NOTIFICA
                        "'', " + // MENSAJE
                        "'" + EscapeSqlValue(data["id"].Value<string>()) + @"', " + // GUID_ID
                        GetSQLServerCompatibleDatetime(S50AppPath, data["lastModified"].Value<DateTime>(), false) + @", " +
                        GetSQLServerCompatibleDatetime(S50AppPath, data["created"].Value<DateTime>(), false) + @", " +
                        "'" + GetVerbPayload(data) + @"', " +
                        "'" + GetUsuarioVerbo() + @"')";
                    break;
                // TIPO_MOV 2. The counterpart is a supplier, so PROVEED comes from linkId while
                // CLIENTE stays empty. LETRA is always empty here; it does not take the default
                // series the sales invoice uses. The tax type comes from the IVA value extracted
                // above.
                case "PurchaseInvoice":
                    /*
                    TIPO_MOV			tinyint	2
                    PROVEED			char(15) IMPORTANTE
                    */
                    insertClause = insertClause +
                        @" ('" +
                        GetCurrentCodigoEmpresaS50(S50AppPath) + @"'," + //EMPRESA 
                        ContadorTransacS50.ToString() + @", " + //ID
                        "2, " + //TIPO_MOV 
                        "'', " + // CLIENTE
                        "'" + GetCodigoProveedorS50(S50AppPath, data["linkId"].Value<string>()) + @"'," + //PROVEED
                        "'" + GetCodigoCuentaS50(S50AppPath, data["accountId"].Value<string>()) + @"'," + //CUENTA
                        GetSQLServerCompatibleDatetime(S50AppPath, DateTime.Now, false) + @", " + // FECHA_RE 
                        GetSQLServerCompatibleDatetime(S50AppPath, data["date"].Value<DateTime>(), false) + @", " + // FECHA_MO 
                        "NULL, " + // FECHA_EN 
                        "'', " + // LETRA
                        "'" + EscapeSqlValue(data["reference"].Value<string>()) + @"', " + // FACTURA
                        "'', " + // REF
                        "'" + EscapeSqlValue(data["description"].Value<string>()) + @"', " + //CONCEPTO
                        "'" + GetCodigoDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"'," + //DIVISA 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTE 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTEDIV  
                        GetCambioDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"," + //CAMBIO
                        "'" + GetTipoIvaS50(S50AppPath, IVA) + "'," + //TIPO_IVA
                        "'', " + //FORMA_CP
                        "'', " + // CHEQUE
                        "0, " + //TOTAL  
                        "0, " + //TOTALDIV 
                        "0, " + //PENDIENTE 
                        "0, " + //PEND_DIV 
                        "1, " + // RECEP
                        "0, " + // ENVÍO
                        "'', " + // ASI
                        "'" + rutaImagenCaptureConver + @"'," + // FILE_CAP   
                        "'" + DescargaImagenCaptureSiProcede(S50AppPath, data, ContadorTransacS50) + @"'," + // FILE_S50 
                        "'" + GetCurrentEjercicioS50() + @"', " + // EJERCICI 
                        GetNotificaDefectoGrupoS50(S50AppPath) + ", " + // NOTIFICA
                        "'', " + // MENSAJE
                        "'" + EscapeSqlValue(data["id"].Value<string>()) + @"', " + // GUID_ID
                        GetSQLServerCompatibleDatetime(S50AppPath, data["lastModified"].Value<DateTime>(), false) + @", " +
                        GetSQLServerCompatibleDatetime(S50AppPath, data["created"].Value<DateTime>(), false) + @", " +
                        "'" + GetVerbPayload(data) + @"', " +
                        "'" + GetUsuarioVerbo() + @"')";
                    break;
                // TIPO_MOV 4, the supplier mirror of SalesReceipt. FACTURA is copied from the
                // transac row whose GUID_ID equals originatorId, and the payload reference goes
                // into REF.
                case "PurchasePayment":
                    /*
                    TIPO_MOV			tinyint	4
                    PROVEED			char(15) IMPORTANTE
                    */
                    insertClause = insertClause +
                        @" ('" +
                        GetCurrentCodigoEmpresaS50(S50AppPath) + @"'," + //EMPRESA 
                        ContadorTransacS50.ToString() + @", " + //ID
                        "4, " + //TIPO_MOV 
                        "'', " + // CLIENTE
                        "'" + GetCodigoProveedorS50(S50AppPath, data["linkId"].Value<string>()) + @"'," + //PROVEED
                        "'', " + //CUENTA   SE USA PARA COBROS/PAGOS ON ACCOUNT, EN ESTE VERBO NO FACTURADO NO SE NECESITA
                        GetSQLServerCompatibleDatetime(S50AppPath, DateTime.Now, false) + @", " + // FECHA_RE 
                        GetSQLServerCompatibleDatetime(S50AppPath, data["date"].Value<DateTime>(), false) + @", " + // FECHA_MO 
                        "NULL, " + // FECHA_EN 
                        "'', " + // LETRA
                        "'" + EscapeSqlValue(GetCampoTransacPorGUID(S50AppPath, data["originatorId"].Value<string>(), "FACTURA")) + @"', " + // FACTURA
                        "'" + EscapeSqlValue(data["reference"].Value<string>()) + @"', " + // REF
                        "'" + EscapeSqlValue(data["description"].Value<string>()) + @"', " + //CONCEPTO
                        "'" + GetCodigoDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"'," + //DIVISA 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTE 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTEDIV  
                        GetCambioDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"," + //CAMBIO
                        "'', " + //TIPO_IVA 
                        "'" + GetCodigoFCobroS50(S50AppPath, data["accountId"].Value<string>()) + @"'," + //FORMA_CP
                        (data["chequeNo"] == null || data["chequeNo"].Type == JTokenType.Null ? "'', " : "'" + EscapeSqlValue(data["chequeNo"].Value<string>()) + "', ") + // CHEQUE
                        "0, " + //TOTAL  
                        "0, " + //TOTALDIV 
                        "0, " + //PENDIENTE 
                        "0, " + //PEND_DIV 
                        "1, " + // RECEP
                        "0, " + // ENVÍO
                        "'', " + // ASI
                        "'" + rutaImagenCaptureConver + @"'," + // FILE_CAP   
                        "'" + DescargaImagenCaptureSiProcede(S50AppPath, data, ContadorTransacS50) + @"'," + // FILE_S50 
                        "'" + GetCurrentEjercicioS50() + @"', " + // EJERCICI 
                        GetNotificaDefectoGrupoS50(S50AppPath) + ", " + // NOTIFICA
                        "'', " + // MENSAJE
                        "'" + EscapeSqlValue(data["id"].Value<string>()) + @"', " + // GUID_ID
                        GetSQLServerCompatibleDatetime(S50AppPath, data["lastModified"].Value<DateTime>(), false) + @", " +
                        GetSQLServerCompatibleDatetime(S50AppPath, data["created"].Value<DateTime>(), false) + @", " +
                        "'" + GetVerbPayload(data) + @"', " +
                        "'" + GetUsuarioVerbo() + @"')";
                    break;
                // TIPO_MOV 4 with no originating document. The reference goes straight into
                // FACTURA and is not split into series and number, unlike SalesReceiptOnAccount,
                // so LETRA and REF stay empty.
                case "PurchasePaymentOnAccount":
                    /*
                    TIPO_MOV			tinyint	4
                    PROVEED			char(15) IMPORTANTE
                    */
                    insertClause = insertClause +
                        @" ('" +
                        GetCurrentCodigoEmpresaS50(S50AppPath) + @"'," + //EMPRESA 
                        ContadorTransacS50.ToString() + @", " + //ID
                        "4, " + //TIPO_MOV 
                        "'', " + // CLIENTE
                        "'" + GetCodigoProveedorS50(S50AppPath, data["linkId"].Value<string>()) + @"'," + //PROVEED
                        "'', " + //CUENTA   SE USA PARA COBROS/PAGOS ON ACCOUNT, EN ESTE VERBO NO FACTURADO NO SE NECESITA
                        GetSQLServerCompatibleDatetime(S50AppPath, DateTime.Now, false) + @", " + // FECHA_RE 
                        GetSQLServerCompatibleDatetime(S50AppPath, data["date"].Value<DateTime>(), false) + @", " + // FECHA_MO 
                        "NULL, " + // FECHA_EN 
                        "'', " + // LETRA
                        "'" + EscapeSqlValue(data["reference"].Value<string>()) + @"', " + // FACTURA
                        "'', " + // REF
                        "'" + EscapeSqlValue(data["description"].Value<string>()) + @"', " + //CONCEPTO
                        "'" + GetCodigoDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"'," + //DIVISA 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTE 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTEDIV  
                        GetCambioDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"," + //CAMBIO
                        "'', " + //TIPO_IVA 
                        "'" + GetCodigoFCobroS50(S50AppPath, data["accountId"].Value<string>()) + @"'," + //FORMA_CP
                        (data["chequeNo"] == null || data["chequeNo"].Type == JTokenType.Null ? "'', " : "'" + EscapeSqlValue(data["chequeNo"].Value<string>()) + "', ") + // CHEQUE
                        "0, " + //TOTAL  
                        "0, " + //TOTALDIV 
                        "0, " + //PENDIENTE 
                        "0, " + //PEND_DIV 
                        "1, " + // RECEP
                        "0, " + // ENVÍO
                        "'', " + // ASI
                        "'" + rutaImagenCaptureConver + @"'," + // FILE_CAP   
                        "'" + DescargaImagenCaptureSiProcede(S50AppPath, data, ContadorTransacS50) + @"'," + // FILE_S50 
                        "'" + GetCurrentEjercicioS50() + @"', " + // EJERCICI 
                        GetNotificaDefectoGrupoS50(S50AppPath) + ", " + // NOTIFICA
                        "'', " + // MENSAJE
                        "'" + EscapeSqlValue(data["id"].Value<string>()) + @"', " + // GUID_ID
                        GetSQLServerCompatibleDatetime(S50AppPath, data["lastModified"].Value<DateTime>(), false) + @", " +
                        GetSQLServerCompatibleDatetime(S50AppPath, data["created"].Value<DateTime>(), false) + @", " +
                        "'" + GetVerbPayload(data) + @"', " +
                        "'" + GetUsuarioVerbo() + @"')";
                    break;
                // These three payment types share TIPO_MOV 5 and one statement. There is no
                // customer or supplier: accountId feeds CUENTA and linkId feeds FORMA_CP, the
                // reverse of the receipt and payment branches above. FACTURA, LETRA and CHEQUE are
                // empty, and the reference goes into REF.
                case "CashPayment":
                case "BankPayment":
                case "CreditCardPayment":
                    /*
                    TIPO_MOV			tinyint	5
                    */
                    insertClause = insertClause +
                        @" ('" +
                        GetCurrentCodigoEmpresaS50(S50AppPath) + @"'," + //EMPRESA 
                        ContadorTransacS50.ToString() + @", " + //ID
                        "5, " + //TIPO_MOV 
                        "'', " + // CLIENTE
                        "'', " + //PROVEED
                        "'" + GetCodigoCuentaS50(S50AppPath, data["accountId"].Value<string>()) + @"'," + //CUENTA
                        GetSQLServerCompatibleDatetime(S50AppPath, DateTime.Now, false) + @", " + // FECHA_RE 
                        GetSQLServerCompatibleDatetime(S50AppPath, data["date"].Value<DateTime>(), false) + @", " + // FECHA_MO 
                        "NULL, " + // FECHA_EN 
                        "'', " + // LETRA
                        "'', " + // FACTURA
                        "'" + EscapeSqlValue(data["reference"].Value<string>()) + @"', " + // REF 
                        "'" + EscapeSqlValue(data["description"].Value<string>()) + @"', " + //CONCEPTO
                        "'" + GetCodigoDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"'," + //DIVISA 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTE 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTEDIV  
                        GetCambioDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"," + //CAMBIO
                        "''," + //TIPO_IVA  
                        "'" + GetCodigoFCobroS50(S50AppPath, data["linkId"].Value<string>()) + @"'," + //FORMA_CP
                        "'', " + // CHEQUE
                        "0, " + //TOTAL  
                        "0, " + //TOTALDIV 
                        "0, " + //PENDIENTE 
                        "0, " + //PEND_DIV 
                        "1, " + // RECEP
                        "0, " + // ENVÍO
                        "'', " + // ASI
                        "'" + rutaImagenCaptureConver + @"'," + // FILE_CAP   
                        "'" + DescargaImagenCaptureSiProcede(S50AppPath, data, ContadorTransacS50) + @"'," + // FILE_S50 
                        "'" + GetCurrentEjercicioS50() + @"', " + // EJERCICI 
                        GetNotificaDefectoGrupoS50(S50AppPath) + ", " + // NOTIFICA
                        "'', " + // MENSAJE
                        "'" + EscapeSqlValue(data["id"].Value<string>()) + @"', " + // GUID_ID
                        GetSQLServerCompatibleDatetime(S50AppPath, data["lastModified"].Value<DateTime>(), false) + @", " +
                        GetSQLServerCompatibleDatetime(S50AppPath, data["created"].Value<DateTime>(), false) + @", " +
                        "'" + GetVerbPayload(data) + @"', " +
                        "'" + GetUsuarioVerbo() + @"')";
                    break;
                // Same layout as the payment group above but with TIPO_MOV 6. CUENTA comes from
                // accountId, FORMA_CP comes from linkId, and the reference goes into REF.
                case "CashReceipt":
                case "BankReceipt":
                case "CreditCardReceipt":
                    /*
                    TIPO_MOV			tinyint	6
                    */
                    insertClause = insertClause +
                        @" ('" +
                        GetCurrentCodigoEmpresaS50(S50AppPath) + @"'," + //EMPRESA 
                        ContadorTransacS50.ToString() + @", " + //ID
                        "6, " + //TIPO_MOV 
                        "'', " + // CLIENTE
                        "'', " + //PROVEED
                        "'" + GetCodigoCuentaS50(S50AppPath, data["accountId"].Value<string>()) + @"'," + //CUENTA
                        GetSQLServerCompatibleDatetime(S50AppPath, DateTime.Now, false) + @", " + // FECHA_RE 
                        GetSQLServerCompatibleDatetime(S50AppPath, data["date"].Value<DateTime>(), false) + @", " + // FECHA_MO 
                        "NULL, " + // FECHA_EN 
                        "'', " + // LETRA
                        "'', " + // FACTURA
                        "'" + EscapeSqlValue(data["reference"].Value<string>()) + @"', " + // REF 
                        "'" + EscapeSqlValue(data["description"].Value<string>()) + @"', " + //CONCEPTO
                        "'" + GetCodigoDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"'," + //DIVISA 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTE 
                        data["netAmount"].Value<double>().ToString().Replace(',', '.') + @", " + //IMPORTEDIV  
                        GetCambioDivisaS50(S50AppPath, data["currency"].Value<string>(), true) + @"," + //CAMBIO
                        "''," + //TIPO_IVA  
                        "'" + GetCodigoFCobroS50(S50AppPath, data["linkId"].Value<string>()) + @"'," + //FORMA_CP
                        "'', " + // CHEQUE
                        "0, " + //TOTAL  
                        "0, " + //TOTALDIV 
                        "0, " + //PENDIENTE 
                        "0, " + //PEND_DIV 
                        "1, " + // RECEP
                        "0, " + // ENVÍO
                        "'', " + // ASI
                        "'" + rutaImagenCaptureConver + @"'," + // FILE_CAP   
                        "'" + DescargaImagenCaptureSiProcede(S50AppPath, data, ContadorTransacS50) + @"'," + // FILE_S50 
                        "'" + GetCurrentEjercicioS50() + @"', " + // EJERCICI 
                        GetNotificaDefectoGrupoS50(S50AppPath) + ", " + // NOTIFICA
                        "'', " + // MENSAJE
                        "'" + EscapeSqlValue(data["id"].Value<string>()) + @"', " + // GUID_ID
                        GetSQLServerCompatibleDatetime(S50AppPath, data["lastModified"].Value<DateTime>(), false) + @", " + 
                        GetSQLServerCompatibleDatetime(S50AppPath, data["created"].Value<DateTime>(), false) + @", " + 
                        "'" + GetVerbPayload(data) + @"', " +
                        "'" + GetUsuarioVerbo() + @"')";
                    break;
                // Reached only for a type not listed above. The exception carries false as its
                // second argument, the same as every other VerbExecutionException in this class.
                default:
                    throw new VerbExecutionException(
                        new NotificationMessage(
                            string.Format(
                                "Imposible procesar transacción número {0} procedente de Sage Capture. Tipo {1} no reconocido.",
                                data["id"].Value<string>(),
                                data["type"].Value<string>()),
                            ""),
                        false);
            }

            // The logged text is the full statement, including the payload text stored in PAYLOAD.
            TordeTixDebugWritter.WriteDebugLine("Generada insert " + insertClause);
            return insertClause;
        }

        /// <summary>
        /// Derives the next ID from the table rather than from a stored sequence. It gives a unique
        /// ID only while the caller holds _bloqueoContadorTransac until its own insert is done.
        /// </summary>
        protected int GetNextContadorTransacS50(string S50AppPath)
        {
            // MAX covers the whole table, not one company or fiscal year, so IDs rise across all
            // rows.
            string queryHighestId = "SELECT MAX([ID]) FROM " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "transac");
            var highestId = GetDBQueryValue(S50AppPath, queryHighestId);
            // When the query gives null or empty text, the first ID handed out is 1.
            if (string.IsNullOrEmpty(highestId))
                return 1;

            // For example, a highest ID of 41 gives 42. Convert.ToInt32 throws if the returned
            // text is not an integer in range.
            return Convert.ToInt32(highestId) + 1;
        }

        /// <summary>
        /// Reads one column of the transac row identified by its GUID; the callers here only ask
        /// for FACTURA. The column name goes between brackets exactly as passed, so it must be a
        /// real column of the table.
        /// </summary>
        protected string GetCampoTransacPorGUID(string S50AppPath, string GUID, string CampoABuscar)
        {
            // Only the GUID is escaped; the column name is inserted as passed.
            string queryFactura = @"SELECT [" + CampoABuscar + "] FROM " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "transac") + @" WHERE [GUID_ID] = '" + EscapeSqlValue(GUID) + "'";
            var Factura = GetDBQueryValue(S50AppPath, queryFactura);

            // Whatever GetDBQueryValue yields when no row matches is returned unchanged, and the
            // caller then writes it into the new row's FACTURA.
            return Factura;
        }

        /// <summary>
        /// Se asume que el campo reference tiene la forma serie-número. Se coge el texto anterior al guion, sin incluirlo, para poner en Serie y el posterior en número de factura.
        /// </summary>
        /// <param name="reference"></param>
        /// <returns></returns>
        protected string GetSerieCampoReference(string reference)
        {
            // Given 190521-2, the array is ["190521", "2"] and the series is "190521".
            string[] reference_array = reference.Split('-');
            // With no dash, Split returns the single whole string, the length test fails, and the
            // series is empty.
            if (reference_array.Length > 1)
                return reference_array[0];

            return ("");
        }
        /// <summary>
        /// Companion to GetSerieCampoReference, using the same split. For 190521-2 it returns "2";
        /// for a reference without a dash it returns the whole reference, so the number is never
        /// empty when the series is.
        /// </summary>
        protected string GetNumFacturaCampoReference(string reference)
        {
            string[] reference_array = reference.Split('-');
            // Only the second piece is returned, so the series and the number come from the same
            // split position.
            if (reference_array.Length > 1)
                return reference_array[1];

            // Without a dash the full reference is the invoice number, which matches the empty
            // series given by GetSerieCampoReference.
            return (reference);
        }

        /// <summary>
        /// Duplica las comillas simples de un valor que se incluye como literal en una sentencia SQL.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // A null input stays null. Concatenated between two quotes, a null string becomes an
            // empty literal, so a missing value is written as ''.
            if (value == null)
                return null;

            // Each single quote is doubled, so O'Neil becomes O''Neil and the value cannot close
            // its SQL literal early.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Corresponde a la tabla de validaciones de negocio.
        /// </summary>
        /// <param name="errorList"></param>
        /// <param name="schema"></param>
        /// <param name="data"></param>
        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            // Required validator plus core resource validations from base class
            base.OnValidateVerb(errorList, schema, data);

            // The limits follow the document type and the column each value lands in: the
            // reference goes to FACTURA for the invoice and on-account types, and to REF for the
            // receipt, payment and cash/bank/card types. A failure throws at once; nothing is
            // added to errorList.
            switch (data["type"].Value<string>())
            {
                case "SalesInvoice":
                    // Sales invoice references go into FACTURA with the default series; anything
                    // over 8 characters is rejected.
                    if (data["reference"].Value<string>().Length > 8)
                        throw new VerbExecutionException(
                            new NotificationMessage(
                                "En el campo Nº Factura no se puede informar un valor superior a 8 posiciones.",
                                ""),
                            false);
                    break;
                case "SalesReceipt":
                    // Here the reference goes into REF, so up to 20 characters are allowed.
                    if (data["reference"].Value<string>().Length > 20)
                        throw new VerbExecutionException(
                            new NotificationMessage(
                                "En el campo Referencia no se puede informar un valor superior a 20 posiciones.",
                                ""),
                            false);
                    // The cheque number is checked only when present and not JSON null, so a
                    // missing chequeNo passes, the same rule BuildInsertClause uses when writing
                    // CHEQUE.
                    if (data["chequeNo"] != null && data["chequeNo"].Type != JTokenType.Null && data["chequeNo"].Value<string>().Length > 10)
                        throw new VerbExecutionException(
                            new NotificationMessage(
                                "En el campo Nº Cheque no se puede informar un valor superior a 10 posiciones.",
                                ""),
                            false);
                    break;
                case "SalesReceiptOnAccount":
                    // Up to 11 characters are allowed because the value holds both series and
                    // number. For example, 190521-2 is 8 characters and passes.
                    if (data["reference"].Value<string>().Length > 11)
                        throw new VerbExecutionException(
                            new NotificationMessage(
                                "En el campo Nº Factura no se puede informar un valor superior a 11 posiciones incluyendo la serie.",
                                ""),
                            false);
                    if (data["chequeNo"] != null && data["chequeNo"].Type != JTokenType.Null && data["chequeNo"].Value<string>().Length > 10)
                        throw new VerbExecutionException(
                            new NotificationMessage(
                                "En el campo Nº Cheque no se puede informar un valor superior a 10 posiciones.",
                                ""),
                            false);
                    break;
                case "PurchaseInvoice":
                    // Purchase invoice references go into FACTURA without any series, so up to 20
                    // characters are allowed.
                    if (data["reference"].Value<string>().Length > 20)
                        throw new VerbExecutionException(
                            new NotificationMessage(
                                "En el campo Nº Factura no se puede informar un valor superior a 20 posiciones.",
                                ""),
                            false);
                    break;
                case "PurchasePayment":
                    // As for SalesReceipt: the reference goes into REF, and the cheque number
                    // follows the same rule.
                    if (data["reference"].Value<string>().Length > 20)
                        throw new VerbExecutionException(
                            new NotificationMessage(
                                "En el campo Referencia no se puede informar un valor superior a 20 posiciones.",
                                ""),
                            false);
                    if (data["chequeNo"] != null && data["chequeNo"].Type != JTokenType.Null && data["chequeNo"].Value<string>().Length > 10)
                        throw new VerbExecutionException(
                            new NotificationMessage(
                                "En el campo Nº Cheque no se puede informar un valor superior a 10 posiciones.",
                                ""),
                            false);
                    break;
                case "PurchasePaymentOnAccount":
                    // The reference is written unsplit into FACTURA, and the limit is 20
                    // characters.
                    if (data["reference"].Value<string>().Length > 20)
                        throw new VerbExecutionException(
                            new NotificationMessage(
                                "En el campo Nº Factura no se puede informar un valor superior a 20 posiciones.",
                                ""),
                            false);
                    if (data["chequeNo"] != null && data["chequeNo"].Type != JTokenType.Null && data["chequeNo"].Value<string>().Length > 10)
                        throw new VerbExecutionException(
                            new NotificationMessage(
                                "En el campo Nº Cheque no se puede informar un valor superior a 10 posiciones.",
                                ""),
                            false);
                    break;
                // These six types share one rule. Their reference goes into REF, and they never
                // write a cheque number, so only the reference length is checked.
                case "CashPayment":
                case "CashReceipt":
                case "BankPayment":
                case "BankReceipt":
                case "CreditCardPayment":
                case "CreditCardReceipt":
                    if (data["reference"].Value<string>().Length > 20)
                        throw new VerbExecutionException(
                            new NotificationMessage(
                                "En el campo Referencia no se puede informar un valor superior a 20 posiciones.",
                                ""),
                            false);
                    break;
                default:
                    // An unknown type is rejected here with the same message as in
                    // BuildInsertClause.
                    throw new VerbExecutionException(
                        new NotificationMessage(
                            string.Format(
                                "Imposible procesar transacción número {0} procedente de Sage Capture. Tipo {1} no reconocido.",
                                data["id"].Value<string>(),
                                data["type"].Value<string>()),
                            ""),
                        false);
            }
        }

        /// <summary>
        /// Triggers the external library's own processing of the transac table for the current
        /// company once a new row has been inserted. It returns nothing, so the result shows only
        /// through later status reads.
        /// </summary>
        protected void ExecuteS50BizRuleImport(string S50AppPath)
        {
            // The library path is resolved against the S50 install folder given by S50AppPath.
            // Loading and type lookup happen outside the try below, so their failures reach the
            // caller's generic handler instead of the import message.
            Assembly captureAssembly = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaCapture));
            // The type is found by its full name in the loaded assembly. If it is not there, the
            // null type makes CreateInstance throw inside the try.
            Type sageClassType = captureAssembly.GetType(@"brinoria.contabilidad.SageCapture");
            // Creates an instance of SageCapture
            try
            {
                // Passing null as the argument array selects the parameterless constructor.
                var captureAssemblyInstance = Activator.CreateInstance(sageClassType, null);

                // The company code is read again here, not passed in from the insert.
                string S50empresa = GetCurrentCodigoEmpresaS50(S50AppPath);

                TordeTixDebugWritter.WriteDebugLine("Llamando a GenerarAsientosContablesDeTransacciones. Empresa: " + S50empresa);
                // The one-string overload is picked by its parameter types. An exception inside
                // the invoked method arrives wrapped in TargetInvocationException, and a missing
                // method leaves GetMethod null so Invoke throws; both land in the catch below.
                sageClassType.GetMethod("GenerarAsientosContablesDeTransacciones", new[] { typeof(string) }).Invoke(captureAssemblyInstance, new object[] { S50empresa });
            }
            catch (Exception ex)
            {
                // Every failure in the try is reported with one fixed message, and the original
                // exception is kept as the inner one for logging.
                throw new VerbExecutionException(new NotificationMessage(
                                    "Fallo en la llamada para ejecutar la importación automática de transacciones con Sage50.", ""), false, ex);
            }
        }

    }
}
