/*
 * Fetches a bank account's transactions from a REST API and flattens them into a
 * TransactionsResult. GetTransactions drives the flow: it reads debug settings from the registry,
 * then calls GetFirstTransactions. That method first gets a JWT from GetAccessToken, whose request
 * Sign signs with HMAC-SHA1, and then downloads one page into _transactions.
 * CreateTransactionsHeader copies the account details once, and CreateTransactions appends each
 * page's rows while the Next link is followed. Network and signing errors are caught and written
 * as status and description into the shared _transactionsResult, so a later write replaces an
 * earlier one. With registry flags set, raw responses are saved to numbered files, and the first
 * file can be replayed instead of calling the API.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using log4net;
using Sage.BankingCloud.Common.BusinessLogic;
using Sage.Core.BankFeeds.Models;
using Microsoft.Win32;

namespace Sage.Core.BankFeeds
{
    class TransactionsManager
    {
        /// <summary>
        /// The most recently deserialized page; each request overwrites it, so CreateTransactions
        /// must run after every successful page and before the next request.
        /// </summary>
        private Transactions       _transactions;
        /// <summary>
        /// One result object built up across all pages and returned; every method writes its status
        /// and description here, so the last writer wins.
        /// </summary>
        private TransactionsResult _transactionsResult = new TransactionsResult();
        /// <summary>
        /// Set by IsLogMode when the registry LOG value is "1"; it enables saving responses and is
        /// required for the STARTINDEX and READFILE overrides to take effect.
        /// </summary>
        private bool               _saveLog = false;
        private bool               _readFile = false;
        /// <summary>
        /// Counter for saved file names, incremented before each write so the first page goes to
        /// logbf1.json.
        /// </summary>
        private int                _numberOfFile = 0;
        /// <summary>
        /// -1 means no registry override; any other value replaces the caller's start index when
        /// logging is on.
        /// </summary>
        private int                _startIndex = -1;
        /// <summary>
        /// Set only when LOG is "1"; SaveLog and ReadFile both build their file paths from it.
        /// </summary>
        private string             _logPath = "";
        /// <summary>
        /// Static, so it is shared by all instances and replaced on each GetTransactions call.
        /// </summary>
        private static ILog        _log;
        private LocalizationManager _localizationManager;

        /// <summary>
        /// Runs the whole fetch synchronously by blocking on the async work with
        /// Task.Run(...).Wait(). It returns the shared result whether or not the fetch succeeded;
        /// callers check ResponseStatusCode, which is "OK" on success.
        /// </summary>
        public TransactionsResult GetTransactions(DefaultBankCloudDetails Auth, int StartIndex, int EndIndex, ILog Log4net, string language)
        {
            bool result = false;

            _log = Log4net;
            // For any language other than es-ES a positive start index is raised by one, e.g. 10
            // becomes 11; 0 and es-ES values are left as they are.
            if (language != "es-ES" && StartIndex > 0)
                StartIndex++;

            _log.Info("TransactionsManager - GetTransactions - StartIndex= " + StartIndex + " EndIndex=" + EndIndex);

            _localizationManager = new LocalizationManager(language);
            // Must run before the checks below, because it sets _saveLog, _startIndex, _readFile
            // and _logPath.
            IsLogMode();

            if (_saveLog)
            {
                // The registry start index is applied after the language shift, so it is used
                // exactly as stored.
                if (_startIndex != -1)
                    StartIndex = _startIndex;

                // Replay mode skips the API entirely and builds the result from the first saved
                // file.
                if (_readFile)
                    return ReadFile();
            }

            // A fresh list for this call; each page then appends to it.
            _transactionsResult.Transactions = new List<Interfaces.ITransaction>();
            // An empty Url makes GetFirstTransactions build the first-page URL from Auth and the
            // indexes.
            Task.Run(async () => { result  = await GetFirstTransactions (Auth, StartIndex, EndIndex, ""); }).Wait();
            if (result)
            {
                // This can be null after a successful call when the body deserializes to null,
                // e.g. a literal null.
                if (_transactions != null)
                {
                    _transactionsResult.ResponseStatusCode = HttpStatusCode.OK.ToString();

                    CreateTransactionsHeader();
                    CreateTransactions();

                    // Further pages are requested only when the reported total exceeds 100; with
                    // 100 or fewer, the Next link is never followed.
                    if (_transactions.BankTransactionList.Total > 100)
                    {
                        // Loops until Next is empty or a page request fails; on failure, the rows
                        // already appended stay in the result while ResponseStatusCode holds the
                        // failure.
                        for (;;)
                        {
                            if (String.IsNullOrEmpty(_transactions.BankTransactionList.Next))
                                break;

                            // Passing Next as the Url makes GetFirstTransactions use it unchanged,
                            // so StartIndex and EndIndex only shape the first request.
                            Task.Run(async () => { result = await GetFirstTransactions(Auth, StartIndex, EndIndex, _transactions.BankTransactionList.Next); }).Wait();
                            if (result)
                                CreateTransactions();
                            else
                                break;
                       }
                    }
                }
                else
                {
                    // Reached when the first request succeeded but produced no object; reports
                    // Gone with a localized message followed by the requested start date.
                    _transactionsResult.ResponseStatusCode = HttpStatusCode.Gone.ToString();
                    _transactionsResult.ResponseDescription = _localizationManager.GetString
                                                            ("Response1", "Não existem movimentos a partir da data ") + Auth.TransactionStartDate.ToString();
                }
            }

            return _transactionsResult;
        }

        /// <summary>
        /// Fetches one page: it gets a fresh token, sends an authenticated GET, and stores a
        /// non-empty body as the deserialized page. It returns true only when ResponseStatusCode
        /// ends as "OK", i.e. HTTP 200 with a body; a 201 with a body, or any empty body, returns
        /// false.
        /// </summary>
        async Task<bool> GetFirstTransactions(DefaultBankCloudDetails Auth, int StartIndex , int EndIndex, string Url)
        {
            // Builds the index query: StartIndex 0 and EndIndex 50 give "?endIndex=50"; 10 and 50
            // give "?startIndex=10&endIndex=50"; 10 and 5 give "?startIndex=10"; 0 and 0 give an
            // empty string.
            string querystring = (StartIndex == 0 ? "" : "?startIndex=" + StartIndex) + ((EndIndex > StartIndex) ? (StartIndex == 0 ? "?" : "&") + "endIndex=" + EndIndex : "");

            // Only the first page builds its URL here; later pages pass in the server's Next link.
            if (String.IsNullOrEmpty(Url))
            {
                Url = Auth.APIEndpoint + "/api/v1/organisations/" + Auth.OrgID + "/companies/"
                                     + Auth.CompanyID + "/bankaccounts/" + Auth.BankAccountID + "/transactions" + querystring;
            }
            
            _log.Info("TransactionsManager - GetFirstTransactions - " + Url);
            Uri postUri = new Uri(Url);
            HttpClient httpCli = new HttpClient();
            // This nonce is separate from the one GetAccessToken uses to sign the token request.
            string nonce = Guid.NewGuid().ToString();

            // A new token is requested for every page.
            string jwtAccessToken = await GetAccessToken(Auth);
            if (!String.IsNullOrEmpty(jwtAccessToken))
            {
                httpCli.DefaultRequestHeaders.Add("X-Nonce", nonce);
                httpCli.DefaultRequestHeaders.Add("Authorization", "Bearer " + jwtAccessToken);
                httpCli.DefaultRequestHeaders.Add("x-application", Auth.ProductID);

                try
                {
                    HttpResponseMessage response = await httpCli.GetAsync(postUri);
                    // The status name, e.g. "OK" or "NotFound", is recorded first; the branches
                    // below may replace it.
                    _transactionsResult.ResponseStatusCode = response.StatusCode.ToString();

                    if (response.IsSuccessStatusCode)
                    {
                        string result = await response.Content.ReadAsStringAsync();
                        if (!String.IsNullOrEmpty(result))
                        {
                            _transactions = JsonConvert.DeserializeObject<Transactions>(result.ToString());

                            // In log mode each page's raw body goes to the next numbered file;
                            // errors from the write are caught below like request errors.
                            if (_saveLog)
                                SaveLog(result.ToString());
                        }
                        else
                        {
                            // An empty successful body is reported as Gone, which makes this
                            // method return false.
                            _transactionsResult.ResponseStatusCode = HttpStatusCode.Gone.ToString();
                            _transactionsResult.ResponseDescription = _localizationManager.GetString
                                                        ("Response1", "Não existem movimentos a partir da data.") + Auth.TransactionStartDate.ToString();
                        }
                    }
                    else
                    {
                        // Maps common failure codes to localized messages; for 400, 403 and 404
                        // the response text is appended, but not for 401.
                        switch (response.StatusCode)
                        {
                            case HttpStatusCode.BadRequest:
                                _transactionsResult.ResponseDescription = _localizationManager.GetString
                                                    ("Response2", "Os dados são inválidos ou estão num formato errado.") + Environment.NewLine + response.ToString();
                                break;
                            case HttpStatusCode.Unauthorized:
                                _transactionsResult.ResponseDescription = _localizationManager.GetString
                                                    ("Response3", "Não tem acesso à conta. Tente mais tarde, caso não consiga, deve volta a efetuar a ligação.");
                                break;
                            case HttpStatusCode.Forbidden:
                                _transactionsResult.ResponseDescription = _localizationManager.GetString
                                                    ("Response4", "O utilizador tem não permissão de acesso.") + Environment.NewLine + response.ToString();
                                break;
                            case HttpStatusCode.NotFound:
                                _transactionsResult.ResponseDescription = _localizationManager.GetString
                                                    ("Response5", "Não foi encontrado o site, verifique se os identificadores estão corretos.") + Environment.NewLine + response.ToString();
                                break;
                            default:
                                // Any other code keeps its own status name, with the raw response
                                // text as the description.
                                _transactionsResult.ResponseDescription = response.ToString();
                                break;
                        }
                    }
                    _log.Info("TransactionsManager - GetFirstTransactions - ResponseStatusCode= " + _transactionsResult.ResponseStatusCode + " ResponseDescription=" + _transactionsResult.ResponseDescription);
                 }
                catch (Exception ex)
                {
                    // Exceptions from the request, from deserialization or from saving the log are
                    // all reported as BadRequest with the exception message.
                    _transactionsResult.ResponseStatusCode = HttpStatusCode.BadRequest.ToString();
                    _transactionsResult.ResponseDescription = ex.Message;
                    _log.Error("TransactionsManager - GetFirstTransactions - ", ex);
                }
            }
            else
            {
                // A missing token is reported as NotFound, replacing whatever status and
                // description GetAccessToken or Sign stored.
                _transactionsResult.ResponseStatusCode = HttpStatusCode.NotFound.ToString();
                _transactionsResult.ResponseDescription = _localizationManager.GetString("Response2", "Os dados são inválidos ou estão num formato errado.");
                _log.Error("TransactionsManager - IsNullOrEmpty(jwtAccessToken)");
            }
            return _transactionsResult.ResponseStatusCode == HttpStatusCode.OK.ToString();
        }


        /// <summary>
        /// Requests a JWT from the /accesstoken route of the auth endpoint and returns the jwt
        /// field of the JSON reply. On failure it records the error in _transactionsResult and
        /// returns null. If Sign returns null, no request is sent.
        /// </summary>
        async Task<string> GetAccessToken(DefaultBankCloudDetails Auth)
        {
            string accessToken = null;
            // The same nonce is sent in X-Nonce and fed into the signature base string, so both
            // must come from this one value.
            string nonce = Guid.NewGuid().ToString();

            Uri getUri = new Uri(Auth.APIAuthEndpoint + "/accesstoken");

            HttpClient httpCli = new HttpClient();
            httpCli.DefaultRequestHeaders.Add("X-Organisation-Id", Auth.OrgID);
            httpCli.DefaultRequestHeaders.Add("X-Nonce", nonce);

            // Signs the full URL with GET and no body; unless the auth endpoint itself carries a
            // query, the signed parameter list is empty.
            string signature = Sign(Auth.SigningKey.ReadKey(), getUri.ToString(), "GET", nonce, null);
            if (!String.IsNullOrEmpty(signature))
            {
                httpCli.DefaultRequestHeaders.Add("X-Signature", signature);
                httpCli.DefaultRequestHeaders.Add("x-application", Auth.ProductID);
                httpCli.DefaultRequestHeaders.Add("X-Common-Component-Version", "2.2.0.0");

                try
                {
                    HttpResponseMessage response = await httpCli.GetAsync(getUri);

                    if (response.IsSuccessStatusCode)
                    {
                        var result = await response.Content.ReadAsStringAsync();
                        if (!String.IsNullOrEmpty(result))
                        {
                            var jtoken = JToken.Parse(result);
                            // Value<string>("jwt") gives null when the field is absent, which the
                            // caller treats as having no token.
                            accessToken = jtoken.Value<string>("jwt");
                        }
                        else
                        {
                            // An empty successful reply is reported as BadRequest and leaves the
                            // token null.
                            _transactionsResult.ResponseStatusCode = HttpStatusCode.BadRequest.ToString();
                            _transactionsResult.ResponseDescription = "/accesstoken - Timed out wainting for response";
                        }
                    }
                    else
                    {
                        _transactionsResult.ResponseStatusCode = HttpStatusCode.BadRequest.ToString();
                        _transactionsResult.ResponseDescription = "/accesstoken - " + response.ToString();
                    }
                }
                catch (Exception ex)
                {
                    _transactionsResult.ResponseStatusCode = HttpStatusCode.BadRequest.ToString();
                    _transactionsResult.ResponseDescription = "/accesstoken - " + ex.Message;
                }
            }
            return accessToken;
        }

        /// <summary>
        /// Builds the base string METHOD&amp;escaped lowercased route&amp;escaped sorted
        /// parameters&amp;escaped nonce and returns its HMAC-SHA1 as Base64. It returns null if
        /// anything throws, after storing the error in _transactionsResult.
        /// </summary>
        private string Sign(string signingKey, string route, string method, string nonce, string body)
        {
            string signature = null;
            Dictionary<string, string> paramsDict = new Dictionary<string, string>();

            try
            {
                // A non-empty body becomes a parameter named body: UTF-8 bytes, then Base64, then
                // percent-escaped; the call in GetAccessToken passes null, so this is skipped
                // there.
                if (!String.IsNullOrEmpty(body))
                {
                    Console.WriteLine(body);
                    string base64Body = Convert.ToBase64String(Encoding.UTF8.GetBytes(body));
                    Console.WriteLine(base64Body);
                    paramsDict["body"] = Uri.EscapeDataString(base64Body);
                }

                string queryString = null;
                int    queryIndex = route.IndexOf('?');

                // Everything from the first '?' on, including the '?' itself, is treated as the
                // query.
                if (queryIndex >= 0)
                    queryString = route.Substring(queryIndex);

                // The 'route' may contain a query component that needs to be added
                // to the request parameters for the purpose of signature creation.
                if (!String.IsNullOrEmpty(queryString))
                {
                    // Pairs without exactly one '=' are dropped and pairs with empty values are
                    // skipped. ToDictionary throws on a repeated name, and the catch turns that
                    // into a null signature.
                    foreach (KeyValuePair<string, string> param in queryString.Split('&')
                      .Select(item => item.Split('='))
                      .Where(item => item.Length == 2)
                      .ToDictionary(item => item[0], item => item[1]))
                    {
                        if (!String.IsNullOrEmpty(param.Value))
                        {
                            string encodedKey = Uri.EscapeDataString(param.Key);
                            string encodedValue = Uri.EscapeDataString(param.Value);
                            paramsDict[encodedKey] = encodedValue;
                        }
                    }
                }
                
                List<string> paramsDictKeys = paramsDict.Keys.ToList();
                // Sorting the keys makes the parameter string independent of the order in which
                // parameters were added.
                paramsDictKeys.Sort();

                string normalizedRequestParameters = string.Join("&", paramsDictKeys.Select(k => k + "=" + paramsDict[k]));

                // The query is removed from the route because its parameters are already in the
                // normalized list.
                route = route.Split('?')[0];
                // For GET with no parameters this gives "GET&" + escaped lowercase URL + "&&" +
                // escaped nonce.
                string signatureBaseString = method.ToUpper() + "&" + Uri.EscapeDataString(route.ToLower()) + "&" +
                                    Uri.EscapeDataString(normalizedRequestParameters) + "&" + Uri.EscapeDataString(nonce);
                
                // The HMAC key is the signing key followed by the literal text "&null".
                using (HMACSHA1 hmacsha1 = new HMACSHA1(Encoding.UTF8.GetBytes(signingKey + "&null")))
                {
                    signature = Convert.ToBase64String(hmacsha1.ComputeHash(Encoding.UTF8.GetBytes(signatureBaseString)));
                }
            }
            catch (Exception ex)
            {
                _transactionsResult.ResponseStatusCode = HttpStatusCode.BadRequest.ToString();
                _transactionsResult.ResponseDescription = "signature - " + ex.Message;
            }

            return signature;
        }

        /// <summary>
        /// Copies the account-level fields from the current page's BankAccount into the result;
        /// GetTransactions calls it once, for the first page or the replayed file. BankAccount and
        /// its ProviderError must be non-null, or this throws a NullReferenceException that nothing
        /// here catches.
        /// </summary>
        private void CreateTransactionsHeader()
        {
            _transactionsResult.BankId = _transactions.BankAccount.BankId;
            _transactionsResult.BankIdentifier = _transactions.BankAccount.BankIdentifier;
            _transactionsResult.AccountIdentifier = _transactions.BankAccount.AccountIdentifier;
            _transactionsResult.AccountType = _transactions.BankAccount.AccountType;
            _transactionsResult.BranchIdentifier = _transactions.BankAccount.BranchIdentifier;
            _transactionsResult.AccountKey = _transactions.BankAccount.AccountKey;
            _transactionsResult.DefaultCurrency = _transactions.BankAccount.DefaultCurrency;
            _transactionsResult.AccountName = _transactions.BankAccount.AccountName;
            _transactionsResult.StatusReason = _transactions.BankAccount.StatusReason;
            _transactionsResult.StatusReasonModifiedDate = _transactions.BankAccount.StatusReasonModifiedDate;
            _transactionsResult.NetworkId = _transactions.BankAccount.NetworkId;
            _transactionsResult.DataProvider = _transactions.BankAccount.DataProvider;
            _transactionsResult.AuthAlwaysRequired = _transactions.BankAccount.AuthAlwaysRequired;
            _transactionsResult.AggregatorId = _transactions.BankAccount.AggregatorId;
            _transactionsResult.AggregatorName = _transactions.BankAccount.AggregatorName;
            _transactionsResult.RequestedStartDate = _transactions.BankAccount.RequestedStartDate;
            _transactionsResult.HeldTransactions = _transactions.BankAccount.HeldTransactions;
            _transactionsResult.ClientAuthorisationToken = _transactions.BankAccount.ClientAuthorisationToken;
            _transactionsResult.Status = _transactions.BankAccount.Status;
            _transactionsResult.StatusModifiedDate = _transactions.BankAccount.StatusModifiedDate;
            _transactionsResult.FeedSource = _transactions.BankAccount.FeedSource;
            _transactionsResult.LastTransactionId = _transactions.BankAccount.LastTransactionId;
            _transactionsResult.LastFetchTransactionId = _transactions.BankAccount.LastFetchTransactionId;
            _transactionsResult.LastHeldTransactionId = _transactions.BankAccount.LastHeldTransactionId;
            _transactionsResult.LedgerBalanceAmount = _transactions.BankAccount.LedgerBalanceAmount;
            _transactionsResult.LedgerBalanceDate = _transactions.BankAccount.LedgerBalanceDate;
            _transactionsResult.AvailableBalanceAmount = _transactions.BankAccount.AvailableBalanceAmount;
            _transactionsResult.AvailableBalanceDate = _transactions.BankAccount.AvailableBalanceDate;
            _transactionsResult.LastTransactionsReceived = _transactions.BankAccount.LastTransactionsReceived;
            _transactionsResult.LastUpdatedByProvider = _transactions.BankAccount.LastUpdatedByProvider;
            _transactionsResult.FirstTransactionDate = _transactions.BankAccount.FirstTransactionDate;
            _transactionsResult.LastTransactionDate = _transactions.BankAccount.LastTransactionDate;
            _transactionsResult.FirstTransactionsReceived = _transactions.BankAccount.FirstTransactionsReceived;
            _transactionsResult.BankAccountId = _transactions.BankAccount.BankAccountId;
            _transactionsResult.ProviderErrorCode = _transactions.BankAccount.ProviderError.Code;
            _transactionsResult.ProviderErrorMessage = _transactions.BankAccount.ProviderError.Message;
            _transactionsResult.ProviderErrorDate = _transactions.BankAccount.ProviderError.Date;
        }

        /// <summary>
        /// Appends one Models.Transaction per entry of the current page, so calling it for each
        /// page gathers every page in order. Null or empty strings become "", except
        /// DateFundsAvailable, which falls back to DatePosted as received.
        /// </summary>
        private void CreateTransactions()
        {
            foreach (TTransactions b in _transactions.BankTransactionList.Transactions)
            {
                Models.Transaction tb = new Models.Transaction();
                tb.TransactionType      = String.IsNullOrEmpty(b.TransactionType) ? "" : b.TransactionType;
                tb.TransactionStatus    = String.IsNullOrEmpty(b.TransactionStatus) ? "" : b.TransactionStatus;
                tb.DatePosted           = String.IsNullOrEmpty(b.DatePosted) ? "" : b.DatePosted;
                tb.DateUserInitiated    = String.IsNullOrEmpty(b.DateUserInitiated) ? "" : b.DateUserInitiated;
                // An entry with no dateFundsAvailable and a datePosted of X gets X in both fields.
                tb.DateFundsAvailable   = String.IsNullOrEmpty(b.DateFundsAvailable) ? b.DatePosted : b.DateFundsAvailable;
                tb.TransactionAmount    = b.TransactionAmount;
                tb.TransactionId        = b.TransactionId;
                tb.CheckNum             = String.IsNullOrEmpty(b.CheckNum) ? "" : b.CheckNum;
                tb.ReferenceNumber      = String.IsNullOrEmpty(b.ReferenceNumber) ? "" : b.ReferenceNumber;
                tb.Name                 = String.IsNullOrEmpty(b.Name) ? "" : b.Name;
                tb.ExtendedName         = String.IsNullOrEmpty(b.ExtendedName) ? "" : b.ExtendedName;
                tb.Narrative1           = String.IsNullOrEmpty(b.Narrative1) ? "" : b.Narrative1;
                tb.Narrative2           = String.IsNullOrEmpty(b.Narrative2) ? "" : b.Narrative2;
                tb.SubAccount           = String.IsNullOrEmpty(b.SubAccount) ? "" : b.SubAccount;
                tb.Currency             = String.IsNullOrEmpty(b.Currency) ? "" : b.Currency;
                tb.TransactionNarrative = String.IsNullOrEmpty(b.TransactionNarrative) ? "" : b.TransactionNarrative;
                
                _transactionsResult.Transactions.Add(tb);
            }
        }

        /// <summary>
        /// Writes one response to logbf1.json, logbf2.json and so on in _logPath, in request order;
        /// CreateText overwrites an existing file with that name.
        /// </summary>
        private void SaveLog(string Json)
        {
            _numberOfFile++;
            using (StreamWriter file = File.CreateText(_logPath + "\\logbf" + _numberOfFile + ".json"))
            {
                JsonSerializer ser = new JsonSerializer();
                ser.Serialize(file, Json);
            }
        }

        /// <summary>
        /// Reads debug settings from a registry key under the current user; if the key is missing,
        /// all fields keep their current values and no folder is touched. LOG "1" turns saving on,
        /// STARTINDEX sets an index override, and READFILE "1" selects replay.
        /// </summary>
        private void IsLogMode()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Sage\2070\Bank Feeds");
            if (key != null)
            {
                string logMode = key.GetValue("LOG", string.Empty).ToString();
                // The folder sits under the roaming application data folder; it becomes _logPath
                // only when LOG is "1".
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage\\2070\\Sage.Core.BankFeeds");
                if (!String.IsNullOrEmpty(logMode))
                {
                    if (logMode == "1")
                    {
                        _saveLog = true;
                        _logPath = folder;
                    }
                }

                logMode = key.GetValue("STARTINDEX", string.Empty).ToString();
                // A non-numeric STARTINDEX makes int.Parse throw, and nothing on the call path
                // catches it.
                if (!String.IsNullOrEmpty(logMode))
                    _startIndex = int.Parse(logMode);

                logMode = key.GetValue("READFILE", string.Empty).ToString();
                if (!String.IsNullOrEmpty(logMode))
                {
                    if (logMode == "1")
                        _readFile = true;
                }

                // The folder is created or cleared whenever the key exists, even when LOG is not
                // "1"; clearing is skipped in replay mode so the saved files survive to be read.
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                else
                {
                    if (!_readFile)
                    {
                        try
                        {
                            Directory.GetFiles(folder).ToList().ForEach(File.Delete);
                        }
                        catch (Exception ex)
                        {
                            // A failed delete is logged and does not stop the run.
                            _log.Error("TransactionsManager - delete all file " + folder, ex);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Replays only logbf1.json from _logPath through the same header and row copying used for
        /// live pages, then reports OK; later numbered files are not read. Errors reading or
        /// parsing the file are not caught here.
        /// </summary>
        private TransactionsResult ReadFile()
        {
            var jsonResutl = File.ReadAllText(_logPath + "\\logbf1.json");
            _transactions = JsonConvert.DeserializeObject<Transactions>(jsonResutl);

            _transactionsResult.Transactions = new List<Interfaces.ITransaction>();
            CreateTransactionsHeader();
            CreateTransactions();

            _transactionsResult.ResponseStatusCode = HttpStatusCode.OK.ToString();
            return _transactionsResult;
        }
    }
}
