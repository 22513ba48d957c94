/*
 * Fills a wizard step with a company's name, tax number, address and contact details, taken from
 * the shared wizard rule object. On Load it pulls the captions and the RTF info and footer texts
 * from that object's text personalization. It then binds each text box to a property of the
 * object's company DTO and enables the boxes only when the object's editing flag allows. Links in
 * the first footer box open the terms address from the same personalized texts.
 */
using CallaBex.S50.WizardBase.UserControls;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls
{
    public partial class DataInfoStep : WizardBaseUserControl
    {
        /// <summary>
        /// Holds the shared Instance, so the bound DTO and the editing flag are the same objects
        /// any other code reaching Instance sees.
        /// </summary>
        ConnectedBridgeWizardBizRule _wizardBizRule = ConnectedBridgeWizardBizRule.Instance;

        public DataInfoStep()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Wired to Load by the designer. The captions set there are replaced here, so the
        /// designer's own text only shows at design time.
        /// </summary>
        private void WelcomeStep_Load(object sender, EventArgs e)
        {
            _Titulo = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.INFO_TITLE);

            // The Rtf setter expects valid RTF markup, so these two personalized texts must be RTF
            // rather than plain text.
            lblDataInfo.Rtf = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.INFO_TEXT_RTF);
            lblFeet1Rtf.Rtf = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.INFO_TEXT_FEET_1_RTF);
            lblFeet2.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.INFO_TEXT_FEET_2);
            lblAddressHeader.ForeColor = lblContactHeader.ForeColor = Color.FromArgb(1, 127, 100);

            lblName.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_NAME);
            lblTaxNumber.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_TAXNUMBER);
            lblLine.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_LINE);
            lblPostCode.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_POSTCODE);
            lblCity.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_CITY);
            lblCounty.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_COUNTY);
            lblCountry.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_COUNTRY);
            lblTelephone.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_TELEPHONE);
            lblMobile.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_MOBILE);
            lblEmail.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_EMAIL);
            lblWebsite.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_WEBSITE);
            lblAddressHeader.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_ADDRESS_HEADER);
            lblContactHeader.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.DATA_INFO_CONTACT_HEADER);

            // Bindings are added before the enable flag is applied, and disabled boxes still show
            // the bound values.
            BindData();

            // One chained assignment gives all eleven boxes the same state, taken from the rule
            // object's editing flag.
            txtName.Enabled = txtTaxNumber.Enabled = txtLine.Enabled = txtPostCode.Enabled = txtCity.Enabled = txtCounty.Enabled = txtCountry.Enabled =
                txtTelephone.Enabled = txtMobile.Enabled = txtEmail.Enabled = txtWebsite.Enabled = _wizardBizRule._allowEditingCompanyData;

            // Subscribed here rather than in the designer, so the handler is attached once for
            // each time Load runs.
            lblFeet1Rtf.LinkClicked += new LinkClickedEventHandler(lblFeet1Rtf_LinkClicked);
        }

        private void lblFeet1Rtf_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Every link in the box opens the same terms address, whatever link text was clicked.
            // Shell execution hands that address to the system's default handler.
            Process.Start(new ProcessStartInfo
            {
                FileName = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.URL_TERMS_AND_CONDITIONS),
                UseShellExecute = true
            });
        }


        /// <summary>
        /// Binds by property name strings, so a renamed DTO property fails only at run time. A
        /// second Text binding on the same box throws, so this must run once per instance, and Load
        /// already calls it. With default binding settings, edits flow back to the DTO when a box
        /// is validated.
        /// </summary>
        public void BindData()
        {
            txtName.DataBindings.Add(new Binding("Text", _wizardBizRule._companyInfoDTO, "Name"));
            txtTaxNumber.DataBindings.Add(new Binding("Text", _wizardBizRule._companyInfoDTO, "TaxNumber"));
            // One box holds both address lines, and the designer caps it at 610 characters.
            txtLine.DataBindings.Add(new Binding("Text", _wizardBizRule._companyInfoDTO, "Line1And2"));
            txtPostCode.DataBindings.Add(new Binding("Text", _wizardBizRule._companyInfoDTO, "PostCode"));
            txtCity.DataBindings.Add(new Binding("Text", _wizardBizRule._companyInfoDTO, "City"));
            txtCounty.DataBindings.Add(new Binding("Text", _wizardBizRule._companyInfoDTO, "County"));
            txtCountry.DataBindings.Add(new Binding("Text", _wizardBizRule._companyInfoDTO, "Country"));
            txtTelephone.DataBindings.Add(new Binding("Text", _wizardBizRule._companyInfoDTO, "Telephone"));
            txtMobile.DataBindings.Add(new Binding("Text", _wizardBizRule._companyInfoDTO, "Mobile"));
            txtEmail.DataBindings.Add(new Binding("Text", _wizardBizRule._companyInfoDTO, "Email"));
            txtWebsite.DataBindings.Add(new Binding("Text", _wizardBizRule._companyInfoDTO, "Website"));
        }
    }
}
