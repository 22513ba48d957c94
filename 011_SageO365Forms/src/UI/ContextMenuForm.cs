/*
 * Shows a context menu at a screen point by hosting it in a borderless form, and returns the entry
 * the user picks. The constructor checks the connection values and items and configures the O365
 * management object. OnLoad builds the menu, starts a background task that fetches account
 * details, and shows the menu. A click resolves the entry's Url: an empty one is filled from the
 * matching default app and, for OneDrive and SharePoint, from the drive root link. Closing the
 * menu closes the form, which ends ShowDialog for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Threading.Tasks;
using System.Windows.Forms;
using Sage.DriveManagement.Interfaces;
using CallaBex.Controls;
using Sage.O365Forms.Entities;
using Sage.O365Forms.Factories;
using Sage.O365Forms.Interfaces.Entities;
using Sage.O365Management;
using Sage.O365Management.Classes;

namespace Sage.O365Forms.UI
{
    public class ContextMenuForm: CallaBex.Controls.Form
    {
        #region variable
        /// <summary>
        /// Screen position where OnLoad shows the menu.
        /// </summary>
        private Point _point;
        private IContextMenuFormData _data;
        private IManagement _O365Management;
        private List<IContextMenuFormDataItem> _apps;
        #endregion
        #region ToolStripMenuItem
        /// <summary>
        /// Header item whose text the account lookup replaces; the account Id line is inserted
        /// right below it.
        /// </summary>
        private ToolStripMenuItem _menuItemAccountInfo;
        #endregion
        public ContextMenuForm(IContextMenuFormData data, int x, int y)
        {
            // Each check throws ArgumentNullException for an empty value, an empty Items list
            // included, before anything is configured.
            if (String.IsNullOrEmpty(data.RefreshToken))
            {
                throw new ArgumentNullException("refreshToken");
            }

            if (String.IsNullOrEmpty(data.ClientID))
            {
                throw new ArgumentNullException("clientID");
            }

            if (String.IsNullOrEmpty(data.ServiceResourceIDJson))
            {
                throw new ArgumentNullException("ServiceResourceIDJson");
            }

            if (data.Items.Count == 0)
            {
                throw new ArgumentNullException("Items");
            }

            // Reading O365Management creates the management object on first use, so these
            // assignments need no earlier setup.
            this.O365Management.RefreshToken = data.RefreshToken;
            this.O365Management.ClientId = data.ClientID;
            this.O365Management.ServiceResourceIdsJson = data.ServiceResourceIDJson;

            _data = data;
            _point = new Point(x, y);

            InitializeComponent();

            // These run after InitializeComponent, which sets its own Opacity of 0.1 and a
            // maximized state; placed earlier, they would be overwritten. A negative Opacity
            // minimizes the window, and any other value maximizes it.
            ShowInTaskbar = false;
            Opacity = _data.Opacity;
            WindowState = _data.Opacity < 0 ? FormWindowState.Minimized : FormWindowState.Maximized;
        }

        #region properties

        /// <summary>
        /// get the seleted value of the menu
        /// </summary>
        public IContextMenuFormDataItem SelectedItem { get; internal set; }

        /// <summary>
        /// get a reference to IManagement
        /// </summary>
        public IManagement O365Management
        {
            get
            {
                if (_O365Management == null)
                {
                    _O365Management = new O365Management.Classes.O365Management();
                }
                return _O365Management;
            }
        }

        /// <summary>
        /// get the apps for the menu
        /// </summary>
        public List<IContextMenuFormDataItem> Apps
        {
            get
            {
                if (_apps == null)
                {
                    var factory = new O365AppsFactory();
                    // Holds the factory's shared list, so lookups see the same default items that
                    // FormService hands out.
                    _apps = factory.GetDefaultApps();
                }
                return _apps;
            }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            #region set the context control

            var control = new CallaBex.Controls.ContextMenuStrip();
            control.Style = Style;
            this.ContextMenuStrip = control;

            // Starts disabled, as a placeholder until GetAccountInfo replaces its text.
            _menuItemAccountInfo = new ToolStripMenuItem("Información de la cuenta...");
            _menuItemAccountInfo.Enabled = false;

            control.Items.Add(_menuItemAccountInfo);
            control.Items.Add(new ToolStripSeparator());

            // The lookup runs on a thread-pool task so the menu shows at once; its results come
            // back through SetAccountInfo, which marshals to the UI thread.
            var task = new Task(GetAccountInfo);
            task.Start();

            _data.Items.ForEach(x =>
            {
                // Tag keeps the data item so a click can be mapped back to it; entries are added
                // in list order after the separator.
                var item = control.Items.Add(x.Text);
                item.Tag = x;
                item.Visible = x.Visible;
                item.Enabled = x.Enabled;
            });

            control.ItemClicked += Control_ItemClicked;
            // Closing the menu, whether by a click or by dismissing it, closes the form, which
            // ends ShowDialog.
            control.Closed += Control_Closed;
            control.Show(_point);

            #endregion

            base.OnLoad(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            base.OnKeyUp(e);
        }

        #region events

        private void Control_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            Close();
        }

        private void Control_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // A clicked entry whose Tag is not a data item gives null here, so the Url check
                // throws and the catch leaves SelectedItem null.
                SelectedItem = e.ClickedItem.Tag as IContextMenuFormDataItem;

                // Only entries without a Url are resolved; the default app is found by
                // case-insensitive Name, and entries that match none keep their empty Url.
                if (string.IsNullOrEmpty(SelectedItem.Url))
                {
                    // busca el elemento base para conocer el tipo
                    var item = Apps.Find(x => string.Compare(x.Name, SelectedItem.Name, true) == 0);

                    if (item != null)
                    {
                        var app = (Sage.O365Management.WebBrowserApp)O365Management.CreateWebBrowserApp(item.AppType);
                        // Setting Url changes the same object held in _data.Items, so a later
                        // showing of the menu skips this resolution for it.
                        SelectedItem.Url = app.uriNavigate.AbsoluteUri;

                        if (item.AppType == AppTypes.Onedrive || item.AppType == AppTypes.SharePointOnline)
                        {
                            var connector = new O365Connector();
                            connector.Credentials = _data.RefreshToken;
                            connector.ClientId = _data.ClientID;

                            // The drive is built from a fixed mapping so the folder can return the
                            // account's root link; MapDrive's constructor checks that
                            // DriveFromO365 implements IDrive.
                            IDrive drive = new DriveFromO365(new MapDrive("Office365", "office365", "sh:", "sh", typeof(DriveFromO365)));
                            IDriveFolder folder = new O365DriveFolder(connector, drive);
                            var uri = new Uri(folder.GetRootLink());

                            if (item.AppType == AppTypes.Onedrive)
                            {
                                SelectedItem.Url = uri.AbsoluteUri;
                            }
                            else
                            {
                                // SharePoint keeps the app's URL but swaps the my.sharepoint.com
                                // text in it for the root link's host.
                                SelectedItem.Url = app.uriNavigate.AbsoluteUri.Replace("my.sharepoint.com", uri.Host);
                            }
                        }

                    }

                }
            }
            catch
            {
                // Any failure during resolution, whether from the service or from a bad URI,
                // returns no selection.
                SelectedItem = null;
            }
        }

        #endregion

        #region methods

        private void GetAccountInfo()
        {
            try
            {
                // Cached details from the data object are used first. Otherwise they are fetched
                // and, when the data is a ContextMenuFormData, stored so later menus skip the
                // call.
                var info = _data.AccountInfo;
                if (info == null)
                {
                    info = (Sage.DriveManagement.Interfaces.AccountInfo)O365Management.GetAccountInfo();
                    if(_data is ContextMenuFormData)
                    {
                        (_data as ContextMenuFormData).AccountInfo = info;
                    }
                }

                SetAccountInfo(info);
            }
            catch
            {
                // On any failure the header shows a fixed not-detected message and no Id line is
                // added.
                SetAccountInfo("Información no detectada");
            }
        }

        private void SetAccountInfo(IAccountInfo accountInfo)
        {
            // Called from the background task, so it re-invokes itself on the UI thread before
            // touching the menu.
            if (InvokeRequired)
            {
                Invoke(new Action<IAccountInfo>(SetAccountInfo), accountInfo);
                return;
            }

            _menuItemAccountInfo.Text = "Autorizado como " + accountInfo.DisplayName;

            var contextMenuStrip = ContextMenuStrip;

            var index = contextMenuStrip.Items.IndexOf(_menuItemAccountInfo);

            var toolStripMenuItem = new ToolStripMenuItem(accountInfo.Id);

            toolStripMenuItem.Enabled = false;

            // The header sits at index 0 and the separator at 1, so the disabled Id line goes in
            // at 1, between them.
            contextMenuStrip.Items.Insert(index + 1, toolStripMenuItem);
            
        }

        private void SetAccountInfo(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(SetAccountInfo), message);
                return;
            }

            _menuItemAccountInfo.Text = message;
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ContextMenuForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ContextMenuForm";
            this.Opacity = 0.1D;
            this.Text = "Opciones";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }

}
