/*
 * Builds a narrow side bar with a column of buttons and a vertical caption, and can swap that
 * content for a wider control. Each assignment of the button list appends controls to the button
 * column without removing earlier ones. _Expand and _Collapse resize the hosting form together
 * with this control and raise events for listeners. Expanding replaces the collapsed panel with
 * the given control, and collapsing clears all children and puts that panel back, so the two calls
 * alternate.
 */
using brinoria.formul.ButtonsPanelSage;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    public partial class InfoSideBar : UserControl
    {
        private int USerControlWidthExpanded { get; set; } = 252;
        /// <summary>
        /// The width _Collapse restores, equal to the designer width of the control (40).
        /// </summary>
        private int _USerControlWidthCollapsed { get; set; }  = 40;

        private List<IButtonBarraHerram> _oButtonsSagePanel;
        private Form _oForm;

        public Form _Form { set => _oForm = value; }
        /// <summary>
        /// The prefix is added only when missing, so setting "Panel - X" again does not double it.
        /// A null value throws on StartsWith.
        /// </summary>
        public string _TextVertical { get => ewVerticalLabel1.Text; set => ewVerticalLabel1.Text = (value.StartsWith("Panel - ") ? value : "Panel - " + value); }


        public event OnExpandHandler _OnExpand;
        public event OnCollapseHandler _OnCollapse;


        public InfoSideBar()
        {
            this.InitializeComponent();
        }
        public List<IButtonBarraHerram> _ButtonsSagePanel
        {
            set
            {
                if (value != null)
                {
                    ToolTip loToolTip = new ToolTip();
                    Control loNewControl, loLastControl = null;

                    foreach (var loButton in value)
                    {
                        // BaseButtonSagePanel entries are added as controls themselves. Any other
                        // entry is wrapped in a 26x26 image whose click passes that image to the
                        // entry's _Click.
                        if (loButton is BaseButtonSagePanel)
                        {
                            ((BaseButtonSagePanel)loButton)._Parent = this;
                            loNewControl = (BaseButtonSagePanel)loButton;
                        }
                        else
                        {
                            ewImagen loImage = new ewImagen();
                            loImage.Size = new System.Drawing.Size(26, 26);
                            loImage.BackgroundImage = loButton._Icon;
                            loImage.BackgroundImageLayout = ImageLayout.Center;
                            loImage.Click += (s, e) => {
                                loButton._Click(loImage);
                            };

                            loToolTip.SetToolTip(loImage, loButton._Tooltip);

                            loNewControl = loImage;
                        }
                        
                        loNewControl.MinimumSize = new System.Drawing.Size(26, 26);
                        // Controls stack downward: the first sits at y=5 and each next one 10
                        // below the previous bottom. For example, a 26-high first control ends at
                        // 31, so the second starts at 41.
                        loNewControl.Location = new System.Drawing.Point(5, (loLastControl != null ? (loLastControl.Location.Y + loLastControl.Height)+10 : 5));

                        ewPanelContainerButtons.Controls.Add(loNewControl);

                        loLastControl = loNewControl;
                    }
                }
                // Stored even when null, in which case no controls were added.
                _oButtonsSagePanel = value;
            }
        }

        public void _Expand(Control toControl, int tnWidth)
        {
            Form loForm = FindForm();
            if (loForm != null)
            {
                // Fill docking lets the new content take the full width set below.
                toControl.Dock = DockStyle.Fill;

                // The form and this control get the same width, so the side bar fills the form.
                loForm.Width = this.Width = tnWidth;

                this.Controls.Remove(this.ewpanel1);
                this.Controls.Add(toControl);
            }

            // Raised even when no form was found and nothing was swapped.
            _OnExpand?.Invoke(this);
        }

        public void _Collapse()
        {
            Form loForm = FindForm();
            if (loForm != null)
            {
                ewpanel1.Dock = DockStyle.Fill;
                loForm.Width = this.Width = _USerControlWidthCollapsed;

                // Clear also removes whatever control _Expand added, leaving only ewpanel1.
                this.Controls.Clear();

                this.Controls.Add(ewpanel1);

                // Unlike _Expand, this event fires only when a hosting form exists.
                _OnCollapse?.Invoke(this);
            }
        }

        public delegate void OnExpandHandler(InfoSideBar sender);
        public delegate void OnCollapseHandler(InfoSideBar sender);
    }
}
