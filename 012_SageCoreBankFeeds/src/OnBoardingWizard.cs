/*
 * Runs a modal onboarding dialog that registers an organisation for bank feeds, and separately
 * drives the migration of an existing banking service organisation to the auth service. The dialog
 * checks an administrator email, its confirmation and terms acceptance, and Next then runs a chain
 * of HTTP calls in order: a first token from the token service, a second token after a browser
 * captcha step, organisation creation and polling, an access token signed with the organisation
 * key, and optionally company creation. Each network step writes its failure text into the shared
 * _errorMessage field, and CreateOrganisationAsync turns that text into the returned result when
 * no organisation was created. Open and Open2 read _organisationResult and _onboardingResult after
 * the flow ends, so those fields carry the outcome back to the caller. The migration methods POST
 * a migrate request and then poll its status, with every request signed by Sign.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.BankingCloud.Common.BusinessLogic;
using Sage.Core.BankFeeds.Models;

namespace Sage.Core.BankFeeds
{
    /// <summary>
    /// Class to boarding application to bank feeds
    /// </summary>
    internal partial class OnBoardingWizard : Form
    {
        /// <summary>
        /// Class to boarding application to bank feeds
        /// </summary>
        /// <param name="Auth">Authentication keys</param>
        /// <param name="ApplicationInfo">Application informantion</param>
        /// <param name="CompanyInformation">company information</param>
        /// <param name="Log4net">Log</param>
        public OnBoardingWizard(DefaultBankCloudDetails Auth, ApplicationInfo ApplicationInfo, CompanyInfo CompanyInformation, ILog Log4net)
        {
            // Dependencies are stored first because the LocalizationManager built below reads
            // _appInfo.Language.
            _log = Log4net;
            _appInfo = ApplicationInfo;
            _auth = Auth;
            _companyInformation = CompanyInformation;

            InitializeComponent();

            // ApplyLocalization must run after InitializeComponent, because it reads and replaces
            // the texts of the controls created there.
            _localizationManager = new LocalizationManager(_appInfo.Language);
            ApplyLocalization();
        }

        /// <summary>
        /// The email sent by PostOrganisations; Open seeds it, and btNext_Click and
        /// btNext_ClickSimulate overwrite it with the email box text before the network chain
        /// starts.
        /// </summary>
        private string _adminEmail = "";
        private ApplicationInfo _appInfo = null;
        private DefaultBankCloudDetails _auth = null;
        private CompanyInfo _companyInformation = null;
        /// <summary>
        /// Shared failure text. Each failing network step overwrites it and nothing resets it, so
        /// it holds the message of the most recent failing step, which may come from an earlier run
        /// on this instance.
        /// </summary>
        private string _errorMessage = "";
        /// <summary>
        /// Set only in CreateOrganisationAsync once an access token has been obtained, and returned
        /// by Open and Open2; it stays null when the flow stops earlier or the dialog is cancelled.
        /// </summary>
        private OnboardingResult _onboardingResult = null;
        /// <summary>
        /// Outcome of the last organisation creation attempt; Open and Open2 check its created flag
        /// after the flow to decide whether to add its message as an error.
        /// </summary>
        private PollOrganisation _organisationResult = null;

        /// <summary>
        /// Static, so all instances share one logger and every constructor call replaces it.
        /// </summary>
        private static ILog _log;
        private LocalizationManager _localizationManager;



        /// <summary>
        /// Open a form to onboarding a new registration to bankfeeds
        /// </summary>
        /// <param name="AdminEmail"></param>
        /// <param name="ProductName"></param>
        /// <returns></returns>
        public OnboardingResult Open(string AdminEmail, string ProductName)
        {
            _adminEmail = AdminEmail;

            // onBoardingText3 already holds its localized text from the constructor, so the
            // "<Sage>" token is replaced in whichever language was applied; text without that
            // token is left as it is.
            onBoardingText3.Text = onBoardingText3.Text.Replace("<Sage>", ProductName);

            // With an empty AdminEmail the box stays blank and both warnings stay visible, so the
            // user must type the address. Setting txtEmail.Text raises txtEmail_TextChanged, which
            // recomputes the email warning; hiding both warnings right after overrides that
            // result.
            if (AdminEmail != "")
            {
                txtEmail.Text = AdminEmail;
                onBoardingWarningConfirmEmail.Visible = false;
                onBoardingWarningEmail.Visible = false;
            }

            // Blocks until the form closes, either through Close in btNext_Click after a created
            // organisation, through Cancel, or by the user closing the window.
            ShowDialog();

            // A result that exists with created false means the chain failed. Cancelling leaves
            // _organisationResult null and skips this step, so the method then returns
            // _onboardingResult as it was, null unless an earlier run on this instance succeeded.
            if (_organisationResult != null && !_organisationResult.created)
            {
                if (_onboardingResult == null)
                {
                    // _onboardingResult is set only after a successful creation, so on this path
                    // it is null unless a previous run succeeded, and a fresh one is made to carry
                    // the message.
                    _onboardingResult = new OnboardingResult();
                }
                //we need to add the response error
                _onboardingResult.ErrorMessages.Add(_organisationResult.message);
            }

            return _onboardingResult;
        }

        /// <summary>
        /// Open a form to onboarding a new registration to bankfeeds
        /// </summary>
        /// <param name="AdminEmail"></param>
        /// <param name="ProductName"></param>
        /// <returns></returns>
        public async Task<OnboardingResult> Open2(string AdminEmail, string ProductName)
        {
            // Runs the same flow as Open without showing the form; the browser step inside
            // GetValidT2 still runs.
            _adminEmail = AdminEmail;

            onBoardingText3.Text = onBoardingText3.Text.Replace("<Sage>", ProductName);

            if (AdminEmail != "")
            {
                txtEmail.Text = AdminEmail;
                onBoardingWarningConfirmEmail.Visible = false;
                onBoardingWarningEmail.Visible = false;
            }

            // Unlike Open, both boxes are filled even when AdminEmail is empty, and the terms box
            // is ticked. These assignments raise the same change handlers as typing would, so the
            // warnings and the Next button are updated even though the form is never displayed.
            txtEmail.Text = AdminEmail;
            txtConfirmEmail.Text = AdminEmail;
            checkTerms.Checked = true;

            // The simulated click calls CreateOrganisationAsync with company creation and key
            // saving both off, so no company is created and the new signing key is only returned
            // in the result, not written to _auth.SigningKey.
            await btNext_ClickSimulate(null, EventArgs.Empty);

            // Same error handling as Open: a failed creation adds the failure text to the returned
            // result's ErrorMessages.
            if (_organisationResult != null && !_organisationResult.created)
            {
                if (_onboardingResult == null)
                {
                    _onboardingResult = new OnboardingResult();
                }
                //we need to add the response error
                _onboardingResult.ErrorMessages.Add(_organisationResult.message);
            }

            return _onboardingResult;
        }

        #region MigrateToAuthService

        /// <summary>
        /// MigrateToAuthService migrates all companies of a banking service organization to auth service.
        /// To be called by the product under integration only in situations where the convenio is stablished yet (AuthService is already created for the banking service organization).
        /// </summary>
        /// <param name="bankingServiceOrgId">Sage's Banking Service organizationId to migrate, Bank Feed organizationId to migrate</param>
        /// <param name="authServiceOrgId">Auth Service organizationId related with the convenio of the banking service organizationId and belongs to the product under integration</param>
        /// <returns></returns>
        public async Task<MigrateToAuthServResult> MigrateToAuthService(string bankingServiceOrgId, string authServiceOrgId, string authServiceOrgSigningKey, string bankingServiceCmpId)
        {
            MigrateToAuthServResult migrateToAuthService = null;

            // The wait cursor covers the POST and the whole polling loop below.
            Cursor.Current = Cursors.WaitCursor;

            // The POST step obtains an access token for authServiceOrgId and triggers the
            // migration; a blank bankingServiceCmpId migrates the whole organisation, otherwise
            // only that company.
            MigrateToAuthServResult postMigrateResult = await PostMigrate(bankingServiceOrgId, authServiceOrgId, authServiceOrgSigningKey, bankingServiceCmpId);
            if (postMigrateResult.isSuccessStatusCode)
            {
                // Once the POST is known to have succeeded its result is dropped, and the value
                // returned on this path always comes from PollMigrate.
                postMigrateResult.Clear(); postMigrateResult = null;

                Stopwatch stopwatch = Stopwatch.StartNew();

                // Seconds, compared with the stopwatch's TotalSeconds: 18000 seconds is 300
                // minutes, so polling can last five hours.
                int maximumWaitingTime = 18000; //300 minutes ahead

                double elapsedSeconds = 0;

                int repetitions = 0;

                // The loop ends on a terminal status or when more than maximumWaitingTime seconds
                // have elapsed after a poll. Because the check follows the poll, the last poll may
                // land just past the limit, and an in-progress status can only leave the loop that
                // way.
                do
                {
                    // The first poll runs at once; each later one waits one second first, so polls
                    // are about a second apart plus the request time.
                    if (repetitions > 0)
                    {
                        // Task.Delay waits without blocking the calling thread.
                        await Task.Delay(1000); // 1 second
                    }

                    // PollMigrate never returns null; on an HTTP or parsing failure its result has
                    // no status and carries an error message, so the loop keeps polling until the
                    // time limit.
                    migrateToAuthService = await PollMigrate(bankingServiceOrgId);

                    TimeSpan timeSpan = stopwatch.Elapsed; elapsedSeconds = timeSpan.TotalSeconds; repetitions++;

                    // Only "completed", "partialmigration" and "failed" stop the loop early. The
                    // comparison ignores case and surrounding spaces, so "Completed " also
                    // matches, while "InProgress" keeps polling.
                    if (migrateToAuthService != null && ((migrateToAuthService.migrationStatus ?? string.Empty).ToLower().Trim() == "completed" || (migrateToAuthService.migrationStatus ?? string.Empty).ToLower().Trim() == "partialmigration" || (migrateToAuthService.migrationStatus ?? string.Empty).ToLower().Trim() == "failed"))
                    {
                        break;
                    }
                } while (elapsedSeconds <= maximumWaitingTime); stopwatch.Stop(); stopwatch = null;

                // Rewrites errorMessage according to the final status. Any other status, including
                // none when the last poll failed, falls through and keeps the error text
                // PollMigrate wrote.
                switch ((migrateToAuthService.migrationStatus ?? string.Empty).Trim().ToLower())
                {
                    case "failed":
                        // Example: a failed status with server error text E gives "Migration
                        // failed at GET status stage. " followed by a blank line and E; without E
                        // only the first sentence remains.
                        migrateToAuthService.errorMessage = "Migration failed at GET status stage. " + (string.IsNullOrWhiteSpace(migrateToAuthService.errorMessage) ? "" : (Environment.NewLine + Environment.NewLine + migrateToAuthService.errorMessage));
                        break;
                    
                    case "inprogress":
                        // In-progress can only be reached after the time limit, so the message is
                        // "Migration still in progress.", a blank line, the timeout sentence
                        // naming 18000 seconds, and then any error text from the last poll.
                        string timeoutError = string.Empty; if (elapsedSeconds > maximumWaitingTime) { timeoutError = string.Format("Timeout, waiting time overcome the maximum allowed {0} seconds without being completed ", maximumWaitingTime) + "the migrations process."; }

                        migrateToAuthService.errorMessage = "Migration still in progress." + (string.IsNullOrWhiteSpace(timeoutError) ? "" : (Environment.NewLine + Environment.NewLine + timeoutError)) + (string.IsNullOrWhiteSpace(migrateToAuthService.errorMessage) ? "" : (Environment.NewLine + Environment.NewLine + migrateToAuthService.errorMessage));
                        break;
                    
                    case "completed":
                    case "partialmigration":
                        // A partial migration counts as success here: the error is cleared and the
                        // companyMappings copied by PollMigrate hold the banking service and auth
                        // service company id pairs.
                        migrateToAuthService.errorMessage = string.Empty; 
                        break;
                }

                return migrateToAuthService;
            }
            else
            {
                // On a POST failure the POST result itself is returned, with its detailed error
                // prefixed by "Migration failed at POST stage." and two line breaks.
                migrateToAuthService = postMigrateResult;migrateToAuthService.errorMessage = "Migration failed at POST stage. " + Environment.NewLine + Environment.NewLine + postMigrateResult.errorMessage;
            }

            return migrateToAuthService;
        }

        /// <summary>
        /// To be used by the product under integration called for the host machine in order to check if a Banking service organization has been migrated to Auth Service.
        /// </summary>
        /// <param name="bankingServiceOrganizationId">Organization identifier in sage banking services</param>
        /// <returns></returns>
        public async Task<MigrateToAuthServResult> CheckBankingServiceOrgMigratedToAuthServiceAsync(string bankingServiceOrganizationId)
        {
            // One signed GET with no retry or waiting, so the returned status may still be in
            // progress.
            Cursor.Current = Cursors.WaitCursor;

            MigrateToAuthServResult pollMigrateResult = await PollMigrate(bankingServiceOrganizationId);

            Cursor.Current = Cursors.Default;

            return pollMigrateResult;
        }

        #endregion MigrateToAuthService



        #region Events

        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            // The warning tracks only format validity. The Next button is re-evaluated on every
            // change.
            onBoardingWarningEmail.Visible = !IsValidEmail(txtEmail.Text);
            // ActivateButton compares both boxes itself, so the Next button follows a change here
            // even though the confirm warning is not refreshed by it.
            ActivateButton();
        }

        private void txtConfirmEmail_TextChanged(object sender, EventArgs e)
        {
            onBoardingWarningConfirmEmail.Visible = !IsValidEmail(txtConfirmEmail.Text);
            if (!onBoardingWarningConfirmEmail.Visible)
            {
                if (txtEmail.Text == txtConfirmEmail.Text)
                    ActivateButton();
                else
                    onBoardingWarningConfirmEmail.Visible = true;
            }
            // This final call covers every branch; on a match ActivateButton runs twice, which
            // only repeats the same evaluation.
            ActivateButton();
        }

        private void checkTerms_CheckedChanged(object sender, EventArgs e)
        {
            // The terms tick is one of the four conditions ActivateButton checks, so the button is
            // re-evaluated on every change.
            ActivateButton();
        }
        
        /// <summary>
        /// async void because it is a Click handler; after each await the code resumes on the UI
        /// thread, and exceptions from the chain are caught below instead of leaving the handler.
        /// </summary>
        private async void btNext_Click(object sender, EventArgs e)
        {
            // Acts only while the welcome page is shown; once the error page has replaced it,
            // further clicks do nothing.
            if (welcomePanel.Visible)
            {
                _adminEmail = txtEmail.Text;

                // Disabling and greying the button before the first await stops a second click
                // from starting another registration. No path below enables it again, so after a
                // failure only Cancel or closing the window remains.
                btNext.Enabled = false;
                EnabledButton(false);

                try
                {
                    _organisationResult = await IsOnboarding();

                    if (_organisationResult != null)
                    {
                        if (_organisationResult.created)
                        {
                            // Close ends ShowDialog in Open, which then returns _onboardingResult.
                            Close();
                        }
                        else
                        {
                            // A created flag of false only comes from the fallback in
                            // CreateOrganisationAsync, so the message is the _errorMessage of the
                            // step that failed. The captcha panel is shown and hidden again right
                            // away, leaving the error page visible.
                            capchaPanel.Visible = true;
                            welcomePanel.Visible = false;

                            capchaPanel.Visible = false;
                            ErrorPanel.Visible = true;
                            lblErrorMessage.Text = _organisationResult.message;
                        }
                    }
                    else
                    {
                        welcomePanel.Visible = false;
                        ErrorPanel.Visible = true;
                        lblErrorMessage.Text = "";
                        //chama a tela de erro, como essas situação não deverá ocorrer não definimos mensagem para o usuario
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions arrive here from calls that have no try of their own, such as the
                    // GET requests in PollOrganisation; the error page shows the exception
                    // message.
                    welcomePanel.Visible = false;
                    capchaPanel.Visible = false;
                    ErrorPanel.Visible = true;
                    lblErrorMessage.Text = ex.Message;
                }
                
            }
        }

        private async Task btNext_ClickSimulate(object sender, EventArgs e)
        {
            // Mirrors the welcome-page branch of btNext_Click without any panel changes, so it
            // works while the form is not displayed.
            _adminEmail = txtEmail.Text;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                _organisationResult = await CreateOrganisationAsync(_adminEmail, false, false);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // When the awaited call throws, the assignment above does not happen and
                // _organisationResult keeps its previous value; the exception message is stored
                // only if such a value exists.
                if (_organisationResult != null)
                {
                    _organisationResult.message = ex.Message;
                }
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves _organisationResult untouched, so Open skips its error step after the
            // dialog closes.
            Close();
        }

        private void linkTerms_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Path of the terms PDF under the 32-bit common program files folder; it is passed as
            // the second argument of GetString, the same way ApplyLocalization passes each
            // control's designer text.
            string vFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), @"Sage\2070\Core\Sage.Core.BankingCloud 1.0\Resources\Sage Bank Feeds Customer TCs (Portuguese Final).pdf");

            OpenBrowser(_localizationManager.GetString("AcceptTermsLink", vFileName));
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The privacy and learn-more links follow the same pattern: a localization key plus a
            // default address as the second argument.
            OpenBrowser(_localizationManager.GetString("PrivacyPolicyLink", "https://www.vendor.example/pt-pt/legal/privacidade-e-cookies/"));
        }

        private void linkLearnMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenBrowser(_localizationManager.GetString("LearnMoreLink", "https://www.vendor.example/pt-pt/"));
        }

        #endregion Events



        #region Methods

        private void ActivateButton()
        {
            btNext.Enabled = 
                checkTerms.Checked
                && IsValidEmail(txtEmail.Text)
                && IsValidEmail(txtConfirmEmail.Text)
                && txtEmail.Text == txtConfirmEmail.Text;
            // The colour is kept in step with Enabled here, because EnabledButton alone only
            // changes the colour.
            EnabledButton(btNext.Enabled);
        }

        private void EnabledButton(bool enabled)
        {
            // Only the background colour changes, blue when active and the inactive caption colour
            // otherwise; callers set Enabled themselves.
            btNext.BackColor = enabled ? Color.FromArgb(0x25, 0x5B, 0xC7) : SystemColors.InactiveCaption;
        }

        private bool IsValidEmail(string email)
        {
            // Null, empty or whitespace input is rejected before any regex runs.
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            try
            {   
                // Normalize the domain.
                email = Regex.Replace(email, @"(@)(.+)$", DomainMapper, RegexOptions.None, TimeSpan.FromMilliseconds(200));
            }
            catch
            {
                return false;
            }

            try
            {
                return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }

            // DomainMapper
            string DomainMapper(Match match)
            {
                // Local function used as the MatchEvaluator above; group 1 is the "@" and group 2
                // the rest of the string.
                IdnMapping idn = new IdnMapping();
                string domainName = idn.GetAscii(match.Groups[2].Value);

                return match.Groups[1].Value + domainName;
            }
        }

        private async Task<PollOrganisation> IsOnboarding(bool tlCreateCompany = true)
        {
            // Wraps CreateOrganisationAsync with a wait cursor; key saving is fixed to true and
            // company creation defaults to true.
            Cursor.Current = Cursors.WaitCursor;

            PollOrganisation organisationResult = await CreateOrganisationAsync(_adminEmail, tlCreateCompany, true);

            Cursor.Current = Cursors.Default;

            return organisationResult;
        }

        internal async Task<PollOrganisation> CreateOrganisationAsync(string adminEmail)
        {
            // Convenience overload that creates the company and saves the signing key.
            return await CreateOrganisationAsync(adminEmail, true, true);
        }

        internal async Task<PollOrganisation> CreateOrganisationAsync(string adminEmail, bool tlCreateCompany = true, bool tlSaveSigningKey = true)
        {
            // The steps below run strictly in order and each needs the previous one's output; the
            // first empty value or failure stops the chain, leaving its message in _errorMessage.
            PollOrganisation organisationResult = null;

            // T1 from the token service is carried into the captcha page and then into the T2
            // request.
            string T1 = await GetValidT1();

            if (!string.IsNullOrEmpty(T1))
            {
                string T2 = await GetValidT2(T1);

                if (!string.IsNullOrEmpty(T2))
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // The organisation request counts only when the service echoes the same T2 in
                    // its "t2" field; any other value, including null after a failure, ends the
                    // chain.
                    string response = await PostOrganisations(T2);

                    if (T2 == response)
                    {
                        // PollOrganisation returns either null or a result with created set to
                        // true, so the created test below only filters out null.
                        organisationResult = await PollOrganisation(T2);

                        if (organisationResult != null && organisationResult.created)
                        {
                            if (tlSaveSigningKey)
                            {
                                // With key saving on, the new key is written to _auth.SigningKey
                                // and GetAccessToken, given a null key, reads it back from there;
                                // with it off, the key is passed directly and storage is left
                                // untouched.
                                _auth.SigningKey.WriteKey(organisationResult.primarySigningKey);
                            }
                            
                            string accessToken = await GetAccessToken(organisationResult.organisationId, null, tlSaveSigningKey ? null : organisationResult.primarySigningKey);

                            if (!string.IsNullOrEmpty(accessToken))
                            {
                                // Built only once an access token exists, so an organisation that
                                // was created but could not get a token gives a created
                                // PollOrganisation and no OnboardingResult. AdminUserID and
                                // AdminEmail both take the email returned by the service.
                                _onboardingResult = new OnboardingResult()
                                {
                                    OrgID = organisationResult.organisationId
                                    , ExternalID = organisationResult.externalId
                                    , SigningKey = organisationResult.primarySigningKey
                                    , AdminUserID = organisationResult.adminEmail
                                    , AdminEmail = organisationResult.adminEmail
                                    , Created = true
                                };

                                if (tlCreateCompany)
                                {
                                    // Company creation runs only after GET /organisations with the
                                    // new token returns a non-empty body; CompanyCreated is false
                                    // when PostCompanies returns no companyId.
                                    if (await GetOrganisations(accessToken))
                                    {
                                        _onboardingResult.CompanyID = await PostCompanies(accessToken);
                                        _onboardingResult.CompanyCreated = (_onboardingResult.CompanyID != null);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The method never returns null: every failure before the organisation exists becomes
            // a result with created false and the current _errorMessage.
            if (organisationResult == null)
            {
                organisationResult = new PollOrganisation()
                {
                    message = _errorMessage
                    , created = false
                };
            }
            else
            {
                // The returned email is the adminEmail argument, while the request sent the
                // _adminEmail field; the two callers in this class pass that field, so they match
                // there.
                organisationResult.adminEmail = adminEmail;
            }

            return organisationResult;
        }

        private async Task<string> GetValidT1()
        {
            _log.Info("OnBoardingWizard ->GetValidT1 " + _auth.APITokenServiceEndpoint + "/requestToken" +
                                                        "    ->  serialNumber=" + _appInfo.LicenseSerialNumber + "      companyId=" + _appInfo.LicenseVAT +
                                                        "    x-provider=" + _auth.ProviderHeader + "    x-application=" + _auth.ProductID);

            _log.Info("OnBoardingWizard ->GetValidT1 InstallationId=" + _appInfo.InstallationId + "      ProductPropertyId=" + _appInfo.ProductPropertyId);

            string authenticationResult = null;
            
            Dictionary<string, string> var = new Dictionary<string, string>();
            // Only non-blank application fields are sent; the fixed "authentication" entry is
            // added only together with the serial number.
            if (!string.IsNullOrWhiteSpace(_appInfo.LicenseSerialNumber))
            {
                var.Add("serialNumber", _appInfo.LicenseSerialNumber);
                var.Add("authentication", "AUTHENTICATION_PLACEHOLDER"); //HardCoded, We dont care about the serial number, we are just validating client and vat.
            }
            if (!string.IsNullOrWhiteSpace(_appInfo.LicenseVAT))
            {
                var.Add("companyId", _appInfo.LicenseVAT);
            }
            if (!string.IsNullOrWhiteSpace(_appInfo.InstallationId))
            {
                var.Add("installationId", _appInfo.InstallationId);
            }
            if (!string.IsNullOrWhiteSpace(_appInfo.ProductPropertyId))
            {
                var.Add("productPropertyId", _appInfo.ProductPropertyId);
            }

            HttpClient httpCli = new HttpClient();
            var postUri = new Uri(_auth.APITokenServiceEndpoint + "/requestToken");
            // The body is {"request": {...}} holding the dictionary entries; the x-provider and
            // x-application headers are attached to the content, not to the client.
            StringContent stringContent = new StringContent(JToken.FromObject(new { request = var }).ToString());
            stringContent.Headers.Add("x-provider", _auth.ProviderHeader);
            stringContent.Headers.Add("x-application", _auth.ProductID);
            stringContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

            try
            {
                HttpResponseMessage response = await httpCli.PostAsync(postUri, stringContent);

                if (response.IsSuccessStatusCode)
                {
                    string getResponseText = await response.Content.ReadAsStringAsync();
                    JToken jToken = JToken.Parse(getResponseText);
                    // The "token" property becomes T1; a missing property gives null, which
                    // CreateOrganisationAsync treats as a failure.
                    authenticationResult = jToken.Value<string>("token");
                }
                else
                {
                    // On a non-success status the full response description, status included,
                    // becomes the error text shown on the error page.
                    _errorMessage = "/requestToken - " + response.ToString();
                    _log.Info("OnBoardingWizard ->GetValidT1 -> IsSuccessStatusCode=false");
                }
            }
            catch (Exception ex)
            {
                _errorMessage = "/requestToken - " + ex.Message;
                _log.Error("OnBoardingWizard ->GetValidT1", ex);
            }

            return authenticationResult;
        }

        private async Task<string> GetValidT2(string T1)
        {
            string t2 = "";

            _log.Info("OnBoardingWizard ->GetValidT2  " + _auth.APIAuthEndpoint + "/captcha? payload = { T1 }&captcha=true");
            if (string.IsNullOrEmpty(t2))
            {
                //outro formulario -> coloca o recaptcha
                var uri = _auth.APIAuthEndpoint + "/captcha?payload=" + T1 + "&captcha=true";
                // The captcha page is opened with T1 in its query string; the browser is disposed
                // when ValidateHumanity returns, and only then is T2 requested.
                using (SageBrowser secureBrowser = new SageBrowser(_appInfo.Language))
                {
                    secureBrowser.ValidateHumanity(uri);
                }
                
                //continua a chamada para continuar a execução do codigo resolvendo a situação da verificação 
                t2 = await GetT2(T1);
            }

            return t2;
        }

        private async Task<string> GetT2(string T1)
        {
            string authenticationResult = null;

            _log.Info("OnBoardingWizard ->GetT2");

            // Form-encoded POST carrying T1 as payload, a fresh GUID as data and a fixed
            // g-recaptcha-response value; the T2 is read from the reply's "t2" property.
            FormUrlEncodedContent stringContent = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "payload", T1 },
                { "data", Guid.NewGuid().ToString() },
                { "g-recaptcha-response", "something" }
            });
            
            stringContent.Headers.Add("x-application", _auth.ProductID);
            stringContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/x-www-form-urlencoded");

            var postUri = new Uri(_auth.APIAuthEndpoint + "/captcha");

            HttpClient httpCli = new HttpClient();
            try
            {
                HttpResponseMessage response = await httpCli.PostAsync(postUri, stringContent);

                if (response.IsSuccessStatusCode)
                {
                    string getResponseText = await response.Content.ReadAsStringAsync();
                    JToken jToken = JToken.Parse(getResponseText);
                    authenticationResult = jToken.Value<string>("t2");
                    _log.Info("OnBoardingWizard ->GetT2 T2 received");
                }
                else
                {
                    // Failures here return null, which GetValidT2 passes on and
                    // CreateOrganisationAsync treats as the end of the chain.
                    _errorMessage = "/recaptcha-response - " + response.ToString();
                    _log.Info("OnBoardingWizard ->GetT2 -> IsSuccessStatusCode=false");
                }
            }
            catch (Exception ex)
            {
                _errorMessage = "/recaptcha-response - " + ex.Message;
                _log.Error("OnBoardingWizard ->GetT2", ex);
            }

            return authenticationResult;
        }

        private async Task<string> PostOrganisations(string T2)
        {
            string postResult = null;

            _log.Info("OnBoardingWizard ->PostOrganisations - sageCRMId=" + _appInfo.AccountNumber + " adminEmail=" + _adminEmail);

            // language is "ES" only for exactly "es-ES"; any other value, such as "pt-PT" or
            // "es-MX", sends "PT". The email sent is the _adminEmail field.
            StringContent stringContent = new StringContent(JToken.FromObject(
                new
                {
                    externalId = _appInfo.AccountNumber,
                    country = _appInfo.Country,
                    adminEmail = _adminEmail,
                    language = _appInfo.Language == "es-ES" ? "ES" : "PT"
                }).ToString(), Encoding.UTF8, "application/json");

            stringContent.Headers.Add("x-application", _auth.ProductID);

            var postUri = new Uri(_auth.APIAuthEndpoint + "/organisations");

            HttpClient httpCli = new HttpClient();

            // The T2 goes into the authorization header as it is, with a new random GUID in
            // X-Nounce for each call.
            httpCli.DefaultRequestHeaders.Add("X-Nounce", Guid.NewGuid().ToString());
            httpCli.DefaultRequestHeaders.Add("authorization", T2);

            try
            {
                HttpResponseMessage response = await httpCli.PostAsync(postUri, stringContent);

                if (response.IsSuccessStatusCode)
                {
                    string getResponseText = await response.Content.ReadAsStringAsync();
                    JToken jToken = JToken.Parse(getResponseText);
                    // The reply's "t2" is returned for CreateOrganisationAsync to compare with the
                    // T2 it sent.
                    postResult = jToken.Value<string>("t2");
                }
                else
                {
                    _errorMessage = "/organisations - " + response.ToString();
                    _log.Info("OnBoardingWizard ->PostOrganisations -> IsSuccessStatusCode=false");
                }
            }
            catch (Exception ex)
            {
                _errorMessage = "/organisations - " + ex.Message;
                _log.Error("OnBoardingWizard ->PostOrganisations ", ex);
            }

            return postResult;
        }

        private async Task<PollOrganisation> PollOrganisation(string T2)
        {
            _log.Info("OnBoardingWizard ->PollOrganisation");

            PollOrganisation organisationResult = null;

            // The poll URL ends with T2, so the token that created the organisation also
            // identifies it here.
            var postUri = new Uri(_auth.APIAuthEndpoint + "/organisations/poll/" + T2);

            HttpClient httpCli = new HttpClient();

            httpCli.DefaultRequestHeaders.Add("x-application", _auth.ProductID);
            
            // Deadline of 60 seconds from just before the first request.
            DateTime timeout = DateTime.Now.AddSeconds(60);

            // These GETs sit outside the try below, so a network exception here reaches the caller
            // instead of setting _errorMessage.
            HttpResponseMessage response = await httpCli.GetAsync(postUri);
            
            // 202 Accepted means not ready yet: the service is asked again every 500 ms until
            // another status arrives or the deadline passes, about 120 extra requests at most.
            while (response.IsSuccessStatusCode && response.StatusCode == HttpStatusCode.Accepted && DateTime.Now < timeout)
            {
                await Task.Delay(500);
                response = await httpCli.GetAsync(postUri);
            }

            try
            {
                // Only 201 Created counts as done; a 202 still pending at the deadline, like any
                // other status, goes to the else branch with the response text as the error.
                if (response.IsSuccessStatusCode && response.StatusCode == HttpStatusCode.Created)
                {
                    string text = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(text))
                    {
                        JToken jToken = JToken.Parse(text);
                        organisationResult = jToken.ToObject<PollOrganisation>();
                        // created is set to true whatever the body holds, which is what lets
                        // callers treat any non-null result as a created organisation.
                        organisationResult.created = true;
                    }
                    else  //should never get here, if that happens the core demo needs to resolve the next step.
                    {
                        _errorMessage = "/organisations/poll - Timed out waiting for response";
                        _log.Info("OnBoardingWizard ->PollOrganisation -> IsNullOrEmpty(text)");
                    }
                }
                else
                {
                    _errorMessage = "/organisations/poll - " + response.ToString();
                    _log.Info("OnBoardingWizard ->PollOrganisation -> IsSuccessStatusCode=false");
                }
            }
            catch (Exception ex)
            {
                _errorMessage = "/organisations/poll - " + ex.Message;
                _log.Error("OnBoardingWizard ->PollOrganisation ", ex);
            }

            return organisationResult;
        }


        private async Task<string> GetAccessToken(string OrganisationId)
        {
            // Overload that signs with the key stored in _auth.SigningKey and sends no company
            // header.
            return await GetAccessToken(OrganisationId, null, null);
        }

        private async Task<string> GetAccessToken(string OrganisationId, string CompanyId, string signingkey)
        {
            // Signs a GET of /accesstoken with a fresh nonce and returns the "jwt" property, or
            // null on any failure.
            string accessToken = null;

            _log.Info("OnBoardingWizard ->GetAccessToken - OrganisationId= " + OrganisationId + "CompanyId= " + CompanyId);

            string Nonce = Guid.NewGuid().ToString();

            var postUri = new Uri(_auth.APIAuthEndpoint + "/accesstoken");

            HttpClient httpCli = new HttpClient();

            httpCli.DefaultRequestHeaders.Add("X-Organisation-Id", OrganisationId);
            if (!string.IsNullOrEmpty(CompanyId))
            {
                httpCli.DefaultRequestHeaders.Add("X-CompanyId-Id", CompanyId);
            }
            httpCli.DefaultRequestHeaders.Add("X-Nonce", Nonce);

            // An explicit key wins; a null or blank one falls back to the key stored in
            // _auth.SigningKey.
            string key = !string.IsNullOrWhiteSpace(signingkey) ? signingkey : _auth.SigningKey.ReadKey();

            // The nonce in the signing base is the same value sent in X-Nonce, and no body is
            // signed for this GET.
            var workspaceSignature = Sign(key, postUri.ToString(), "GET", Nonce, null);

            // Sign returns null when it throws, after writing "signature - ..." to _errorMessage;
            // then no request is sent and null is returned.
            if (!string.IsNullOrEmpty(workspaceSignature))
            {
                httpCli.DefaultRequestHeaders.Add("X-Signature", workspaceSignature);
                httpCli.DefaultRequestHeaders.Add("x-application", _auth.ProductID);
                httpCli.DefaultRequestHeaders.Add("X-Common-Component-Version", "2.2.0.0");

                try
                {
                    HttpResponseMessage response = await httpCli.GetAsync(postUri);

                    if (response.IsSuccessStatusCode)
                    {
                        string text = await response.Content.ReadAsStringAsync();
                        if (!string.IsNullOrEmpty(text))
                        {
                            JToken jToken = JToken.Parse(text);
                            accessToken = jToken.Value<string>("jwt");
                        }
                        else //should never get here, if that happens the core demo needs to resolve the next step.
                        {
                            _errorMessage = "/accesstoken - Timed out wainting for response";
                            _log.Info("OnBoardingWizard ->GetAccessToken -> IsNullOrEmpty(text)");
                        }
                    }
                    else
                    {
                        _errorMessage = "/accesstoken - " + response.ToString();
                        _log.Info("OnBoardingWizard ->GetAccessToken -> IsSuccessStatusCode=false");
                    }
                }
                catch (Exception ex)
                {
                    _errorMessage = "/accesstoken - " + ex.Message;
                    _log.Error("OnBoardingWizard ->GetAccessToken ", ex);
                }
            }

            return accessToken;
        }

        private async Task<bool> GetOrganisations(string accessToken)
        {
            _log.Info("OnBoardingWizard ->GetOrganisations");

            // Only checks that the token is accepted: a success status with any non-empty body
            // returns true, and the body is not parsed.
            bool processed = false;

            var postUri = new Uri(_auth.APIAuthEndpoint + "/organisations");

            HttpClient httpCli = new HttpClient();

            // The JWT goes into Authorization with no scheme prefix, as in PostCompanies.
            httpCli.DefaultRequestHeaders.Add("Authorization", accessToken);
            httpCli.DefaultRequestHeaders.Add("x-application", _auth.ProductID);

            try
            {
                HttpResponseMessage response = await httpCli.GetAsync(postUri);

                if (response.IsSuccessStatusCode)
                {
                    string text = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(text))
                    {
                        processed = true;
                    }
                    else //should never get here, if that happens the core demo needs to resolve the next step.
                    {
                        _errorMessage = "/organisations - Timed out wainting for response";
                        _log.Info("OnBoardingWizard ->GetOrganisations -> IsNullOrEmpty(text)");
                    }
                }
                else
                {
                    _errorMessage = "/organisations - " + response.ToString();
                    _log.Info("OnBoardingWizard ->GetOrganisations -> IsSuccessStatusCode=false");
                }
            }
            catch (Exception ex)
            {
                _errorMessage = "/organisations - " + ex.Message;
                _log.Error("OnBoardingWizard ->GetOrganisations ", ex);
            }

            return processed;
        }

        private async Task<string> PostCompanies(string accessToken)
        {
            _log.Info("OnBoardingWizard ->PostCompanies - externalId= " + _companyInformation.CompanyCode);

            string postResult = null;

            var postUri = new Uri(_auth.APIAuthEndpoint + "/companies");

            HttpClient httpCli = new HttpClient();
            httpCli.DefaultRequestHeaders.Add("Authorization", accessToken);
            httpCli.DefaultRequestHeaders.Add("x-application", _auth.ProductID);

            try
            {
                // Company details come from the CompanyInfo given to the constructor; null fields
                // are serialized as JSON null.
                StringContent stringContent = new StringContent(JToken.FromObject(
                new
                {
                    companyName = _companyInformation.CompanyName,
                    externalId = _companyInformation.CompanyCode,
                    registeredVat = _companyInformation.VatNumber,
                    sic = _companyInformation.StdIndustryCode,
                    phone = _companyInformation.ContactTelNo
                }).ToString(), Encoding.UTF8, "application/json");

                HttpResponseMessage response = await httpCli.PostAsync(postUri, stringContent);

                if (response.IsSuccessStatusCode)
                {
                    string text = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(text))
                    {
                        JToken jToken = JToken.Parse(text);
                        // The "companyId" becomes CompanyID; null marks the company as not created
                        // in CreateOrganisationAsync.
                        postResult = jToken.Value<string>("companyId");
                    }
                    else //should never get here, if that happens the core demo needs to resolve the next step.
                    {
                        _errorMessage = "/companies - Timed out wainting for response";
                        _log.Info("OnBoardingWizard ->PostCompanies -> IsNullOrEmpty(text)");
                    }
                }
                else
                {
                    _errorMessage = "/companies - " + response.ToString();
                    _log.Info("OnBoardingWizard ->PostCompanies -> IsSuccessStatusCode=false");
                }
            }
            catch (Exception ex)
            {
                _errorMessage = "/companies - " + ex.Message;
                _log.Error("OnBoardingWizard ->PostCompanies ", ex);
            }

            return postResult;
        }

        #region MigrateToAuthService

        /// <summary>
        /// PostMigrate migrates all the banking service companies of the banking service organization.
        /// </summary>
        /// <param name="bankingServiceOrgId">Banking Service organizationId to migrate</param>
        /// <param name="authServiceOrgId">Auth Service organizationId related with the convenio of the banking service organization</param>
        /// <returns></returns>
        private async Task<MigrateToAuthServResult> PostMigrate(string bankingServiceOrgId, string authServiceOrgId, string authServiceOrgSigningKey, string bankingServiceCmpId)
        {
            // Starts with an empty mapping array and empty error text; the response fields are
            // filled only once a response arrives.
            MigrateToAuthServResult postResult = new MigrateToAuthServResult() { bankingServiceOrgId = bankingServiceOrgId, companyMappings = new CompanyMapping[] { }, errorMessage = string.Empty, };

            string endPoint = string.Empty;

            using (HttpClient httpCli = new HttpClient())
            {
                try
                {
                    Uri postUri;

                    // A blank bankingServiceCmpId selects the whole-organisation /migrate route,
                    // otherwise /migratesingle followed by the company id. endPoint records the
                    // choice for the messages; if building the Uri throws, it is still empty and
                    // messages read "POST / ->".
                    if (string.IsNullOrWhiteSpace(bankingServiceCmpId))
                    {
                        postUri = new Uri(_auth.APIEndpoint + "/api/v1/organisations/" + bankingServiceOrgId + "/migrate");

                        endPoint = "migrate";

                        _log.Info("OnBoardingWizard -> POST /migrate -> Trying to trigger the migration process for all companies of a banking service organization, adminEmail: " + _adminEmail + ", banking service organizationId: " + bankingServiceOrgId + ", auth service organizationId: " + authServiceOrgId);
                    }
                    else
                    {
                        postUri = new Uri(_auth.APIEndpoint + "/api/v1/organisations/" + bankingServiceOrgId + "/migratesingle/" + bankingServiceCmpId);

                        endPoint = "migratesingle";

                        _log.Info("OnBoardingWizard -> POST /migratesingle -> Trying to trigger the migration process for a specific company of a banking service organization, adminEmail: " + _adminEmail + ", banking service organizationId: " + bankingServiceOrgId + ", , banking service companyId: " + bankingServiceCmpId + ", auth service organizationId: " + authServiceOrgId);
                    }
                    
                    // The access token is obtained for the auth service organisation with
                    // authServiceOrgSigningKey and travels in the request body as jwt.
                    string accessToken = await GetAccessToken(authServiceOrgId, null, authServiceOrgSigningKey);

                    if (!string.IsNullOrEmpty(accessToken))
                    {
                        string postRequestBody = string.Empty;

                        // Whole-organisation body: target organisationId, an empty companyMapping
                        // array and the jwt. Single-company body: organisationId, an empty
                        // companyId string and the jwt, with the company named in the URL.
                        if (string.IsNullOrWhiteSpace(bankingServiceCmpId))
                        {
                            postRequestBody = JToken.FromObject(new
                            {
                                organisationId = authServiceOrgId,
                                companyMapping = new CompanyMapping[] { },
                                jwt = accessToken
                            }).ToString();    
                        }
                        else
                        {
                            postRequestBody = JToken.FromObject(new
                            {
                                organisationId = authServiceOrgId,
                                companyId = string.Empty,
                                jwt = accessToken
                            }).ToString();
                        }

                        StringContent stringContent = new StringContent(postRequestBody, Encoding.UTF8, "application/json");
                        
                        string newGuid = Guid.NewGuid().ToString();

                        // The POST is signed with the key stored in _auth.SigningKey, not with
                        // authServiceOrgSigningKey. The body is part of the signature, so it must
                        // be the exact string sent below.
                        string signature = Sign(_auth.SigningKey.ReadKey(), postUri.ToString(), "POST", newGuid, postRequestBody);

                        // The headers carry the same GUID that was used in the signing base as the
                        // nonce.
                        httpCli.DefaultRequestHeaders.Add("x-nonce", newGuid);
                        httpCli.DefaultRequestHeaders.Add("x-signature", signature);
                        httpCli.DefaultRequestHeaders.Add("x-application", _auth.ProductID);

                        HttpResponseMessage response = await httpCli.PostAsync(postUri, stringContent);

                        // Response details are recorded on both outcomes so the caller can read
                        // status and body even when the POST failed.
                        postResult.response = response != null ? response.ToString() : "";
                        postResult.responseStatusCode = response != null ? (int)(response.StatusCode) : 0;
                        postResult.responseStatusCodeDescription = response != null ? response.StatusCode.ToString() : "";
                        postResult.isSuccessStatusCode = response != null ? response.IsSuccessStatusCode : false;

                        // The body is read before the status check so both the error text and the
                        // log line include it.
                        string responseBody = await response.Content.ReadAsStringAsync(); postResult.responseBody = responseBody;

                        if (!response.IsSuccessStatusCode)
                        {
                            postResult.errorMessage = "OnBoardingWizard -> POST /" + endPoint + " -> BankingService organizationId: " + bankingServiceOrgId + ", " + (!string.IsNullOrWhiteSpace(bankingServiceCmpId) ? ("BankingService companyId: " + bankingServiceCmpId + ", ") : "") + "AuthService organizationId: " + authServiceOrgId + ", SuccessStatusCode: false, StatusCode: " + Convert.ToString((int)(response.StatusCode)) + "-" + response.StatusCode.ToString() + ", Response body: " + responseBody + ", Migration not triggered.";

                            _log.Error(postResult.errorMessage);
                        }
                        else
                        {
                            _log.Info("OnBoardingWizard -> POST /" + endPoint + " -> BankingService organizationId: " + bankingServiceOrgId + ", " + (!string.IsNullOrWhiteSpace(bankingServiceCmpId) ? ("BankingService companyId: " + bankingServiceCmpId + ", ") : "") + "AuthService organizationId: " + authServiceOrgId + ", SuccessStatusCode: true, StatusCode: " + Convert.ToString((int)(response.StatusCode)) + "-" + response.StatusCode.ToString() + ", Response body: " + responseBody + ", Migration triggered.");
                        }
                    }
                    else
                    {
                        postResult.errorMessage = "OnBoardingWizard -> POST /" + endPoint + " -> BankingService organizationId: " + bankingServiceOrgId + ", " + (!string.IsNullOrWhiteSpace(bankingServiceCmpId) ? ("BankingService companyId: " + bankingServiceCmpId + ", ") : "") + "AuthService organizationId: " + authServiceOrgId + ", POST request not executed, not been able to get a JWT token from AuthService in the previous step, Migration not triggered.";

                        _log.Error(postResult.errorMessage);
                    }
                }
                catch (HttpRequestException ex)
                {
                    // The exception catches differ only in the wording of errorMessage; each
                    // leaves isSuccessStatusCode as it was before the request, and
                    // MigrateToAuthService then takes its POST-failure branch.
                    postResult.errorMessage = "OnBoardingWizard -> POST /" + endPoint + " -> BankingService organizationId: " + bankingServiceOrgId + ", " + (!string.IsNullOrWhiteSpace(bankingServiceCmpId) ? ("BankingService companyId: " + bankingServiceCmpId + ", ") : "") + "AuthService organizationId: " + authServiceOrgId + ", HTTP exception error, exception executing method PostMigrate(), error: " + ex.Message + ", Migration not triggered.";

                    _log.Error(postResult.errorMessage, ex);
                }
                catch (TaskCanceledException ex)
                {
                    postResult.errorMessage = "OnBoardingWizard -> PÒST /" + endPoint + " -> BankingService organizationId: " + bankingServiceOrgId + ", " + (!string.IsNullOrWhiteSpace(bankingServiceCmpId) ? ("BankingService companyId: " + bankingServiceCmpId + ", ") : "") + "AuthService organizationId: " + authServiceOrgId + ", TaskCanceled excepction timeout or request canceled error, exception executing method PostMigrate(), error: " + ex.Message + ", Migration not triggered.";

                    _log.Error(postResult.errorMessage, ex);
                }
                catch (JsonException ex)
                {
                    postResult.errorMessage = "OnBoardingWizard -> POST /" + endPoint + " -> BankingService organizationId: " + bankingServiceOrgId + ", " + (!string.IsNullOrWhiteSpace(bankingServiceCmpId) ? ("BankingService companyId: " + bankingServiceCmpId + ", ") : "") + "AuthService organizationId: " + authServiceOrgId + ", JsonException exception error, error deserializing JSON, exception executing method PostMigrate(), error: " + ex.Message + ", Migration not triggered.";

                    _log.Error(postResult.errorMessage, ex);
                }
                catch (UriFormatException ex)
                {
                    postResult.errorMessage = "OnBoardingWizard -> POST /" + endPoint + " -> BankingService organizationId: " + bankingServiceOrgId + ", " + (!string.IsNullOrWhiteSpace(bankingServiceCmpId) ? ("BankingService companyId: " + bankingServiceCmpId + ", ") : "") + "AuthService organizationId: " + authServiceOrgId + ", UriFormatException exception error, invalid URL, exception executing method PostMigrate(), error: " + ex.Message + ", Migration not triggered.";

                    _log.Error(postResult.errorMessage, ex);
                }
                catch (Exception ex)
                {
                    postResult.errorMessage = "OnBoardingWizard -> POST /" + endPoint + " -> BankingService organizationId: " + bankingServiceOrgId + ", " + (!string.IsNullOrWhiteSpace(bankingServiceCmpId) ? ("BankingService companyId: " + bankingServiceCmpId + ", ") : "") + "AuthService organizationId: " + authServiceOrgId + ", Unqualified exception error, exception executing method PostMigrate(), error: " + ex.Message + ", Migration not triggered.";

                    _log.Error(postResult.errorMessage, ex);
                }
            }

            return postResult;
        }

        private async Task<MigrateToAuthServResult> PollMigrate(string bsOrgId)
        {
            // migrationStatus is copied only after a successful parse, so every earlier failure
            // leaves no status and keeps MigrateToAuthService's loop polling.
            MigrateToAuthServResult pollMigrateResult = new MigrateToAuthServResult() { bankingServiceOrgId = bsOrgId, companyMappings = new CompanyMapping[] { }, errorMessage = string.Empty, };

            using (HttpClient httpCli = new HttpClient())
            {
                try
                {
                    _log.Info("OnBoardingWizard -> GET /migrate -> Checking if banking service organization has been migrated to auth service, adminEmail: " + _adminEmail + ", banking service organizationId: " + bsOrgId);

                    // Each poll replaces the form's LocalizationManager with a new one for the
                    // same language.
                    _localizationManager = new LocalizationManager(_appInfo.Language);

                    string newGuid = Guid.NewGuid().ToString();

                    // Same URL as the whole-organisation POST, queried with GET and signed with
                    // the stored key and no body.
                    Uri postUri = new Uri(_auth.APIEndpoint + "/api/v1/organisations/" + bsOrgId + "/migrate");

                    string signature = Sign(_auth.SigningKey.ReadKey(), postUri.ToString(), "GET", newGuid, null);

                    httpCli.DefaultRequestHeaders.Add("x-nonce", newGuid);
                    httpCli.DefaultRequestHeaders.Add("x-signature", signature);
                    httpCli.DefaultRequestHeaders.Add("x-application", _auth.ProductID);

                    HttpResponseMessage response = await httpCli.GetAsync(postUri);

                    pollMigrateResult.responseStatusCode = response != null ? (int)(response.StatusCode) : 0;
                    pollMigrateResult.responseStatusCodeDescription = response != null ? response.StatusCode.ToString() : "";
                    pollMigrateResult.isSuccessStatusCode = response != null ? response.IsSuccessStatusCode : false;

                    string stringReceivedByAuthService = await response.Content.ReadAsStringAsync(); pollMigrateResult.responseBody = stringReceivedByAuthService;
                    
                    pollMigrateResult.response = response != null ? response.ToString() : "";

                    if (response.IsSuccessStatusCode)
                    {
                        if (!string.IsNullOrWhiteSpace(stringReceivedByAuthService))
                        {
                            // The reply is deserialized into the same result type; a body of JSON
                            // null gives null and goes to the format error branch.
                            object responseObject = JsonConvert.DeserializeObject<MigrateToAuthServResult>(stringReceivedByAuthService.ToString());

                            if (responseObject != null && responseObject is MigrateToAuthServResult)
                            {
                                MigrateToAuthServResult resultReceivedByAuthService = responseObject as MigrateToAuthServResult;

                                pollMigrateResult.migrationStatus = resultReceivedByAuthService.migrationStatus;

                                // Mappings are copied into new objects holding only the two ids.
                                // If the reply has no companyMappings array this query throws, the
                                // generic catch records the error, and migrationStatus has already
                                // been copied by then.
                                pollMigrateResult.companyMappings = (from m in resultReceivedByAuthService.companyMappings select new CompanyMapping { bankingServiceCompanyId = m.bankingServiceCompanyId, authServiceCompanyId = m.authServiceCompanyId }).ToArray();

                                pollMigrateResult.errorMessage = string.Empty;
                                
                                _log.Info("OnBoardingWizard -> GET /migrate -> BankingService organizationId: " + bsOrgId + ", SuccessStatusCode: true, StatusCode: " + Convert.ToString((int)(response.StatusCode)) + "-" + response.StatusCode.ToString() + ", Response body: " + stringReceivedByAuthService + ", Migration Status: " + resultReceivedByAuthService.migrationStatus + ", Number of companies migrated: " + resultReceivedByAuthService.companyMappings.Length.ToString() + ", Companies migrated: " + JsonConvert.SerializeObject(resultReceivedByAuthService.companyMappings, Newtonsoft.Json.Formatting.Indented));
                            }
                            else
                            {
                                pollMigrateResult.errorMessage = "OnBoardingWizard -> GET /migrate -> BankingService organizationId: " + bsOrgId + ", SuccessStatusCode: true, StatusCode: " + Convert.ToString((int)(response.StatusCode)) + "-" + response.StatusCode.ToString() + ", Response body: " + stringReceivedByAuthService + ", Response body has not the expected format (PollMigrateToAuthService), Unable to check the migration status for the banking service organization.";

                                _log.Error(pollMigrateResult.errorMessage);
                            }
                        }
                        else
                        {
                            pollMigrateResult.errorMessage = "OnBoardingWizard -> GET /migrate -> BankingService organizationId: " + bsOrgId + ", SuccessStatusCode: true, StatusCode: " + Convert.ToString((int)(response.StatusCode)) + "-" + response.StatusCode.ToString() + ", Response body: " + stringReceivedByAuthService + ", Response body is empty, Unable to check the migration status for the banking service organization.";

                            _log.Error(pollMigrateResult.errorMessage);
                        }
                    }
                    else
                    {
                        pollMigrateResult.errorMessage = "OnBoardingWizard -> GET /migrate -> BankingService organizationId: " + bsOrgId + ", SuccessStatusCode: false, StatusCode: " + Convert.ToString((int)(response.StatusCode)) + "-" + response.StatusCode.ToString() + ", Response body: " + stringReceivedByAuthService + ", Unable to check the migration status for the banking service organization.";

                        _log.Error(pollMigrateResult.errorMessage);
                    }
                }
                catch (HttpRequestException ex)
                {
                    pollMigrateResult.errorMessage = "OnBoardingWizard -> GET /migrate -> BankingService organizationId: " + bsOrgId + ", HTTP exception error, exception executing method PollMigrate(), error: " + ex.Message + ", Unable to check the migration status for the banking service organization.";

                    _log.Error(pollMigrateResult.errorMessage, ex);
                }
                catch (TaskCanceledException ex)
                {
                    pollMigrateResult.errorMessage = "OnBoardingWizard -> GET /migrate -> BankingService organizationId: " + bsOrgId + ", TaskCanceled excepction timeout or request canceled error, exception executing method PollMigrate(), error: " + ex.Message + ", Unable to check the migration status for the banking service organization.";

                    _log.Error(pollMigrateResult.errorMessage, ex);
                }
                catch (JsonException ex)
                {
                    pollMigrateResult.errorMessage = "OnBoardingWizard -> GET /migrate -> BankingService organizationId: " + bsOrgId + ", JsonException exception error, error deserializing JSON, exception executing method PollMigrate(), error: " + ex.Message + ", Unable to check the migration status for the banking service organization.";

                    _log.Error(pollMigrateResult.errorMessage, ex);
                }
                catch (UriFormatException ex)
                {
                    pollMigrateResult.errorMessage = "OnBoardingWizard -> GET /migrate -> BankingService organizationId: " + bsOrgId + ", UriFormatException exception error, invalid URL, exception executing method PollMigrate(), error: " + ex.Message + ", Unable to check the migration status for the banking service organization.";

                    _log.Error(pollMigrateResult.errorMessage, ex);
                }
                catch (Exception ex)
                {
                    pollMigrateResult.errorMessage = "OnBoardingWizard -> GET /migrate -> BankingService organizationId: " + bsOrgId + ", Unqualified exception error, exception executing method PollMigrate(), error: " + ex.Message + ", Unable to check the migration status for the banking service organization.";

                    _log.Error(pollMigrateResult.errorMessage, ex);
                }
            }

            return pollMigrateResult;
        }

        private string Sign(string signingKey, string route, string method, string nonce, string body)
        {
            // Builds the signing base from the upper-case method, the lower-cased route without
            // query, the sorted parameter string and the nonce, each percent-escaped and joined by
            // "&", then returns its HMAC-SHA1 as Base64, or null if anything throws.
            string workspaceSignature = null;

            Dictionary<string, string> paramsDict = new Dictionary<string, string>();

            try
            {
                if (!string.IsNullOrEmpty(body))
                {
                    Console.WriteLine(body);

                    // The body is Base64-encoded, then escaped and stored under "body"; the whole
                    // parameter string is escaped again in the signing base, so the body ends up
                    // escaped twice.
                    string base64body = Convert.ToBase64String(Encoding.UTF8.GetBytes(body));

                    Console.WriteLine(base64body);

                    paramsDict.Add("body", Uri.EscapeDataString(base64body));
                }

                // Query parameters with non-empty values join paramsDict; the routes signed in
                // this class are built without a query, so only "body" can appear there.
                string query = null;
                int index = route.IndexOf('?');
                if (index >= 0)
                {
                    query = route.Substring(index);
                }
                if (!string.IsNullOrEmpty(query))
                {
                    var parsedqs = query.Split('&').Select(item => item.Split('=')).Where(item => item.Length == 2).ToDictionary(item => item[0], item => item[1]);

                    foreach (var param in parsedqs)
                    {
                        if (!string.IsNullOrEmpty(param.Value))
                        {
                            string key = Uri.EscapeDataString(param.Key);
                            string value = Uri.EscapeDataString(param.Value);
                            paramsDict[key] = value;
                        }
                    }
                }

                List<string> keys = paramsDict.Keys.ToList();
                // Keys are sorted so the parameter order does not depend on insertion; with only a
                // body the string is "body=" plus the escaped Base64, and with none it is empty.
                keys.Sort();

                string paramString = string.Join("&", keys.Select(k => k + "=" + paramsDict[k]));

                string[] splitroute = route.Split('?');
                route = splitroute[0].ToLower();
                // Example: method "get", a route ending "/Api/X", nonce "n1" and no body give
                // "GET&" plus the escaped route ending "%2Fapi%2Fx", then "&&n1", because the
                // empty parameter string leaves two "&" side by side.
                string signingBase = method.ToUpper() + "&" + Uri.EscapeDataString(route) + "&" + Uri.EscapeDataString(paramString) + "&" + Uri.EscapeDataString(nonce);

                // The HMAC key is the signing key followed by the literal "&null", UTF-8 encoded.
                using (HMACSHA1 hmacsha1 = new HMACSHA1(Encoding.UTF8.GetBytes(signingKey + "&null")))
                {
                    workspaceSignature = Convert.ToBase64String(hmacsha1.ComputeHash(Encoding.UTF8.GetBytes(signingBase)));
                }
            }
            catch (Exception ex)
            {
                _errorMessage = "signature - " + ex.Message;
            }

            return workspaceSignature;
        }

        #endregion MigrateToAuthService

        private void OpenBrowser(string Url)
        {
            // Each link click creates a new SageBrowser for the form's language and opens the URL
            // in it.
            SageBrowser Browser = new SageBrowser(_appInfo.Language);
            Browser.OpenUrl(Url);
        }

        #endregion Methods



        #region LocalizationManager

        private void ApplyLocalization()
        {
            // Every call passes a key and the control's current designer text; the keys match the
            // control names except the window title, which uses "OnBoardingWizard".
            Text = _localizationManager.GetString("OnBoardingWizard", Text);

            onBoardingTitle.Text = _localizationManager.GetString("onBoardingTitle", onBoardingTitle.Text);
            onBoardingSubTitle.Text = _localizationManager.GetString("onBoardingSubTitle", onBoardingSubTitle.Text);

            onBoardingText1.Text = _localizationManager.GetString("onBoardingText1", onBoardingText1.Text);
            onBoardingText2.Text = _localizationManager.GetString("onBoardingText2", onBoardingText2.Text);
            // Localized here in the constructor; Open later replaces "<Sage>" in this text, so the
            // localized string needs that token for the product name to appear.
            onBoardingText3.Text = _localizationManager.GetString("onBoardingText3", onBoardingText3.Text);
            onBoardingText4.Text = _localizationManager.GetString("onBoardingText4", onBoardingText4.Text);
            onBoardingText5.Text = _localizationManager.GetString("onBoardingText5", onBoardingText5.Text);
            onBoardingText6.Text = _localizationManager.GetString("onBoardingText6", onBoardingText6.Text);

            onBoardingText7.Text = _localizationManager.GetString("onBoardingText7", onBoardingText7.Text);
            onBoardingText8.Text = _localizationManager.GetString("onBoardingText8", onBoardingText8.Text);

            onBoardingWarningEmail.Text = _localizationManager.GetString("onBoardingWarningEmail", onBoardingWarningEmail.Text);
            onBoardingWarningConfirmEmail.Text = _localizationManager.GetString("onBoardingWarningConfirmEmail", onBoardingWarningConfirmEmail.Text);

            onBoardingText9.Text = _localizationManager.GetString("onBoardingText9", onBoardingText9.Text);

            onBoardingText10.Text = _localizationManager.GetString("onBoardingText10", onBoardingText10.Text);

            // A link that continues a sentence is moved to the right edge of the label before it,
            // because localized text can change that label's width; linkTerms is placed after
            // onBoardingText10 has received its new text.
            linkTerms.Left = onBoardingText10.Left + onBoardingText10.Width;
            linkTerms.Text = _localizationManager.GetString("linkTerms", linkTerms.Text);
            onBoardingText11.Text = _localizationManager.GetString("onBoardingText11", onBoardingText11.Text);

            // linkPolicy follows onBoardingText11 the same way, after that label has been
            // localized.
            linkPolicy.Left = onBoardingText11.Left + onBoardingText11.Width;
            linkPolicy.Text = _localizationManager.GetString("linkPolicy", linkPolicy.Text);

            onBoardingText12.Text = _localizationManager.GetString("onBoardingText12", onBoardingText12.Text);
            onBoardingText13.Text = _localizationManager.GetString("onBoardingText13", onBoardingText13.Text);
            onBoardingText14.Text = _localizationManager.GetString("onBoardingText14", onBoardingText14.Text);

            linkLearnMore.Text = _localizationManager.GetString("linkLearnMore", linkLearnMore.Text);
            // linkLearnMore is placed after onBoardingText12, which was localized a few lines
            // above.
            linkLearnMore.Left = onBoardingText12.Left + onBoardingText12.Width;
            
            btNext.Text = _localizationManager.GetString("btNext", btNext.Text);
            btCancel.Text = _localizationManager.GetString("btCancel", btCancel.Text);
        }

        #endregion LocalizationManager
    }
}
