/*
 * Lists the product's users in a grid where they can be selected and given an email, then writes
 * those choices back into the business rule's user DTOs. Load rebuilds the three columns and adds
 * one row for each entry of _userManagementInfoDTO.userManagementUserInfo. The public
 * PushGridDataIntoDTO copies each row onto the DTO with the same user name and validates it. Both
 * directions address the cells by the names colSel, colUserName and colUserSageID, so renaming a
 * column means changing every use of that name.
 */
using CallaBex.S50.WizardBase.UserControls;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Windows.Forms;
using System.Linq;

namespace Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls
{
    public partial class UserManagementStep : WizardBaseUserControl
    {
        private ConnectedBridgeWizardBizRule _wizardBizRule = ConnectedBridgeWizardBizRule.Instance;

        public UserManagementStep()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the columns on every Load after clearing any existing ones; LoadUsersInGrid
        /// relies on these column names.
        /// </summary>
        private void UserManagementStep_Load(object sender, EventArgs e)
        {
            // Set control text
            _Titulo = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.USER_MANAGEMENT_TITLE);
            lblUserManagementIntroText.Rtf = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.USER_MANAGEMENT_INTRO_TEXT_RTF);
            lblUserManagementExplanationText.Rtf = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.USER_MANAGEMENT_EXPLANATION_TEXT_RTF);
            
            // Initilize grid
            gridUserManagement.Columns.Clear();

            DataGridViewCheckBoxColumn chkSelColumn = new DataGridViewCheckBoxColumn();
            chkSelColumn.Name = "colSel";
            chkSelColumn.HeaderText = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.USER_MANAGEMENT_GRID_SEL_COLUMN_HEADER);
            chkSelColumn.Width = 50;
            chkSelColumn.ReadOnly = false;
            gridUserManagement.Columns.Add(chkSelColumn);

            DataGridViewTextBoxColumn txtUserNameColumn = new DataGridViewTextBoxColumn();
            txtUserNameColumn.Name = "colUserName";
            txtUserNameColumn.HeaderText = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.USER_MANAGEMENT_GRID_USERNAME_COLUMN_HEADER);
            txtUserNameColumn.Width = 300;
            // Read-only because PushGridDataIntoDTO finds each row's DTO by this text; an edited
            // name would match nothing and that row's changes would be dropped.
            txtUserNameColumn.ReadOnly = true;
            gridUserManagement.Columns.Add(txtUserNameColumn);

            DataGridViewTextBoxColumn txtUserSageIDColumn = new DataGridViewTextBoxColumn();
            txtUserSageIDColumn.Name = "colUserSageID";
            txtUserSageIDColumn.HeaderText = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.USER_MANAGEMENT_GRID_SAGEID_COLUMN_HEADER);
            txtUserSageIDColumn.Width = 300;
            txtUserSageIDColumn.ReadOnly = false;
            // With Fill, the column stretches over the grid's leftover width, so the Width of 300
            // does not fix its final size.
            txtUserSageIDColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gridUserManagement.Columns.Add(txtUserSageIDColumn);

            // Load users on the grid
            LoadUsersInGrid();

        }

        /// <summary>
        /// Returns true only when every selected row has a non-empty email accepted by IsValidEmail
        /// and, unless _allowEmptyUserManagement is set, at least one row is selected. Each failure
        /// shows a message box and returns false.
        /// </summary>
        public Boolean PushGridDataIntoDTO()
        {
            Boolean userSelected = false;

            foreach (DataGridViewRow row in gridUserManagement.Rows)
            {
                // Convert.ToString turns a null cell into an empty string. A row whose name
                // matches no DTO is skipped. If two rows carry the same name, both write into the
                // first matching DTO and the later row wins.
                UserManagementUserInfoDTO lUserDTO = _wizardBizRule._userManagementInfoDTO.userManagementUserInfo.Where(
                    u => u.ProductUserName == Convert.ToString(row.Cells["colUserName"].Value)).FirstOrDefault();
                if (lUserDTO != null)
                {
                    // Convert.ToBoolean gives false for a null cell, so an untouched checkbox
                    // counts as unselected.
                    lUserDTO.ProductUserSelected = Convert.ToBoolean(row.Cells["colSel"].Value);
                    lUserDTO.ProductUserEmail = Convert.ToString(row.Cells["colUserSageID"].Value);

                    // Only selected users are validated; an unselected row's email is stored even
                    // if it is empty or invalid.
                    if (lUserDTO.ProductUserSelected)
                    {
                        userSelected = true;
                        String alertMessage = "";
                        if (String.IsNullOrEmpty(lUserDTO.ProductUserEmail))
                        {
                            alertMessage = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.USER_MANAGEMENT_MANDATORY_FIELDS_ALERT_TEXT);
                        }
                        else
                        {
                            if (!ConnectedBridgeWizardBizRule.Instance.IsValidEmail(lUserDTO.ProductUserEmail))
                            {
                                alertMessage = String.Format(_wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.USER_MANAGEMENT_WRONG_EMAIL_TEXT),
                                                Convert.ToString(row.Cells["colUserName"].Value));
                            }
                        }
                        if (!String.IsNullOrWhiteSpace(alertMessage))
                        {
                            MessageBox.Show(alertMessage, _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                                       MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            // Stops at the first invalid selected row. DTOs of earlier rows are
                            // already updated, while later rows are not copied until the next
                            // call.
                            return false;
                        }
                    }
                }
            }
            if ((!Connector.OnPremise.BizRules.ConnectedBridgeWizardBizRule.Instance._allowEmptyUserManagement) && (!userSelected))
            {
                MessageBox.Show(_wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.USER_MANAGEMENT_NO_USERS_SELECTED_ALERT_TEXT),
                                _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Load the users on the grid
        /// </summary>
        private void LoadUsersInGrid()
        {
            // Error checking
            if (_wizardBizRule._userManagementInfoDTO == null)
            {
                // A null DTO leaves the grid's rows as they are.
                return;
            }

            // Clears the rows so that a repeated load does not duplicate users.
            gridUserManagement.Rows.Clear();

            foreach (UserManagementUserInfoDTO currUser in _wizardBizRule._userManagementInfoDTO.userManagementUserInfo)
            {
                // Rows.Add() returns the new row's index, and its cells are then filled by column
                // name in list order.
                int idRow = gridUserManagement.Rows.Add();
                DataGridViewRow lItem = gridUserManagement.Rows[idRow];

                lItem.Cells["colSel"].Value = currUser.ProductUserSelected; ;
                lItem.Cells["colUserName"].Value = currUser.ProductUserName;
                lItem.Cells["colUserSageID"].Value = currUser.ProductUserEmail;
            }
        }

    }
}
