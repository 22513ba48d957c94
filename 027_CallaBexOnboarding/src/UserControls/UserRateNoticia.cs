/*
 * A like/dislike rating widget for one INoticia, built from a thumbs-up picture with a "Si" label
 * and a thumbs-down picture with a "No" label in a five-column table. _Load stores the item, and
 * _Refresh copies the item's _Like and _Dislike flags into the icons and label colours. The last
 * drawn state is cached in _lLike and _lDislike so that images are replaced only when a flag
 * changes. A click on either picture or label toggles the flag on the item, refreshes, and raises
 * _Click_Rate once for each flag that changed. Archived items reject clicks with a message box,
 * and _Load must run before any refresh or click, since both dereference the stored item.
 */
using CallaBex.Onboarding.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Onboarding.UserControls
{
	public class UserRateNoticia : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ToolTip _oTooltip;
		private CallaBex.Onboarding.Interfaces.INoticia _oNoticia;
		/// <summary>
		/// _lLike and _lDislike hold the flags as last drawn by _Refresh. The click handlers read
		/// them as "the state before this click".
		/// </summary>
		private bool _lLike;
		private bool _lDislike;
		private bool _lPresentarDescripcion = true;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLike;
		private System.Windows.Forms.PictureBox pictureBoxDislike;
		private System.Windows.Forms.PictureBox pictureBoxLike;
		private System.Windows.Forms.Panel panelDislike;
		private System.Windows.Forms.Panel panelLike;
		private System.Windows.Forms.Label labelNo;
		private System.Windows.Forms.Label labelSi;
		/// <summary>
		/// Receives which flag changed and its new value. One click can raise it twice: first to
		/// clear the opposite flag, then for the clicked one.
		/// </summary>
		public delegate void _Click_Rate_Handler(CallaBex.Onboarding.Interfaces.AccionNoticia teAccionNoticia, bool tlRate);
		public event CallaBex.Onboarding.UserControls.UserRateNoticia._Click_Rate_Handler _Click_Rate;
		public CallaBex.Onboarding.Interfaces.INoticia _Noticia
		{
			get
			{
				return this._oNoticia;
			}
		}
		/// <summary>
		/// Turning this off hides both labels and narrows the table to the icons. Columns 1 and 4
		/// (29 wide) drop to 0 and the gap column 2 goes from 6 to 3, so the used width shrinks
		/// from 24+29+6+24+29 = 112 to 24+0+3+24+0 = 51. Assigning the current value returns early.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool _PresentarDescripcion
		{
			get
			{
				return this._lPresentarDescripcion;
			}
			set
			{
				if (this._lPresentarDescripcion == value)
				{
					return;
				}
				this._lPresentarDescripcion = value;
				if (this._lPresentarDescripcion)
				{
					return;
				}
				this.labelSi.Visible = false;
				this.labelNo.Visible = false;
				this.tableLayoutPanelLike.ColumnStyles[1].Width = 0f;
				this.tableLayoutPanelLike.ColumnStyles[2].Width = 3f;
				this.tableLayoutPanelLike.ColumnStyles[4].Width = 0f;
			}
		}
		/// <summary>
		/// LoadResources shows both icons in black, so an unrated item needs no image change on its
		/// first _Refresh. The design-mode check skips image loading and handler wiring.
		/// </summary>
		public UserRateNoticia()
		{
			this.InitializeComponent();
			if (this.DesignMode)
			{
				return;
			}
			this.LoadResources();
			this.SubscripcioEventos();
		}
		public bool _Load(CallaBex.Onboarding.Interfaces.INoticia toNoticia)
		{
			this._oNoticia = toNoticia;
			return this._Refresh();
		}
		/// <summary>
		/// Requires a non-null item from _Load and returns true on every path. Example: if the
		/// cached like is false and the item is liked, the green icon is set; if the cached like is
		/// true and the item is not liked, the black icon comes back; an unchanged flag leaves the
		/// image alone.
		/// </summary>
		public bool _Refresh()
		{
			if (this._oNoticia._Like)
			{
				if (!this._lLike)
				{
					this.pictureBoxLike.Image = global::CallaBex.Onboarding.Properties.Resources.icon_like_green_24x24;
				}
			}
			else if (this._lLike)
			{
				this.pictureBoxLike.Image = global::CallaBex.Onboarding.Properties.Resources.icon_like_black_24x24;
			}
			if (this._oNoticia._Dislike)
			{
				if (!this._lDislike)
				{
					this.pictureBoxDislike.Image = global::CallaBex.Onboarding.Properties.Resources.icon_dislike_red_24x24;
				}
			}
			else if (this._lDislike)
			{
				this.pictureBoxDislike.Image = global::CallaBex.Onboarding.Properties.Resources.icon_dislike_black_24x24;
			}
			// Label colours are managed only while descriptions are shown. Once either flag is
			// set, both labels turn black; with neither set, they go back to green for Si and red
			// for No, matching the designer defaults.
			if (this._lPresentarDescripcion)
			{
				if (this._oNoticia._Like || this._oNoticia._Dislike)
				{
					if (this.labelSi.ForeColor != Color.Black)
					{
						this.labelSi.ForeColor = Color.Black;
					}
					if (this.labelNo.ForeColor != Color.Black)
					{
						this.labelNo.ForeColor = Color.Black;
					}
				}
				else
				{
					if (this.labelSi.ForeColor != Color.Green)
					{
						this.labelSi.ForeColor = Color.Green;
					}
					if (this.labelNo.ForeColor != Color.Red)
					{
						this.labelNo.ForeColor = Color.Red;
					}
				}
			}
			// The cache is updated last, because the comparisons above need the previously drawn
			// state.
			this._lLike = this._oNoticia._Like;
			this._lDislike = this._oNoticia._Dislike;
			return true;
		}
		private void LoadResources()
		{
			this.pictureBoxLike.Image = global::CallaBex.Onboarding.Properties.Resources.icon_like_black_24x24;
			this.pictureBoxDislike.Image = global::CallaBex.Onboarding.Properties.Resources.icon_dislike_black_24x24;
		}
		/// <summary>
		/// Each side's picture and label share one click handler, so they act as a single button.
		/// All four controls share the hover and leave handlers for the hand cursor and tooltip.
		/// </summary>
		private void SubscripcioEventos()
		{
			this.pictureBoxLike.MouseHover += new System.EventHandler(this.Control_MouseHover);
			this.pictureBoxLike.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.pictureBoxLike.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlLike_MouseClick);
			this.labelSi.MouseHover += new System.EventHandler(this.Control_MouseHover);
			this.labelSi.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.labelSi.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlLike_MouseClick);
			this.pictureBoxDislike.MouseHover += new System.EventHandler(this.Control_MouseHover);
			this.pictureBoxDislike.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.pictureBoxDislike.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlDislike_MouseClick);
			this.labelNo.MouseHover += new System.EventHandler(this.Control_MouseHover);
			this.labelNo.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
			this.labelNo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlDislike_MouseClick);
		}
		/// <summary>
		/// Removes exactly the twelve handlers added by SubscripcioEventos; called from Dispose.
		/// </summary>
		private void CancelarSubscripcioEventos()
		{
			this.pictureBoxLike.MouseHover -= new System.EventHandler(this.Control_MouseHover);
			this.pictureBoxLike.MouseLeave -= new System.EventHandler(this.Control_MouseLeave);
			this.pictureBoxLike.MouseClick -= new System.Windows.Forms.MouseEventHandler(this.ControlLike_MouseClick);
			this.labelSi.MouseHover -= new System.EventHandler(this.Control_MouseHover);
			this.labelSi.MouseLeave -= new System.EventHandler(this.Control_MouseLeave);
			this.labelSi.MouseClick -= new System.Windows.Forms.MouseEventHandler(this.ControlLike_MouseClick);
			this.pictureBoxDislike.MouseHover -= new System.EventHandler(this.Control_MouseHover);
			this.pictureBoxDislike.MouseLeave -= new System.EventHandler(this.Control_MouseLeave);
			this.pictureBoxDislike.MouseClick -= new System.Windows.Forms.MouseEventHandler(this.ControlDislike_MouseClick);
			this.labelNo.MouseHover -= new System.EventHandler(this.Control_MouseHover);
			this.labelNo.MouseLeave -= new System.EventHandler(this.Control_MouseLeave);
			this.labelNo.MouseClick -= new System.Windows.Forms.MouseEventHandler(this.ControlDislike_MouseClick);
		}
		/// <summary>
		/// Example with the item disliked and not liked: the first branch clears _Dislike,
		/// refreshes and raises (Dislike, false). Then _Like becomes true, the refresh turns the
		/// like icon green and both labels black, and (Like, true) is raised. Clicking again while
		/// liked only sets _Like to false and raises (Like, false).
		/// </summary>
		private void ControlLike_MouseClick(object sender, MouseEventArgs e)
		{
			if (!this.ValidateClick())
			{
				return;
			}
			if (!this._lLike && this._lDislike)
			{
				this._oNoticia._Dislike = false;
				this._Refresh();
				if (this._Click_Rate != null)
				{
					this._Click_Rate(CallaBex.Onboarding.Interfaces.AccionNoticia.Dislike, false);
				}
			}
			// _lLike was not changed by the refresh above, so it still holds the like state shown
			// before this click, and this line toggles it.
			this._oNoticia._Like = !this._lLike;
			this._Refresh();
			if (this._Click_Rate != null)
			{
				this._Click_Rate(CallaBex.Onboarding.Interfaces.AccionNoticia.Like, this._oNoticia._Like);
			}
		}
		/// <summary>
		/// Same sequence as the like handler with the roles swapped: an existing like is cleared
		/// and reported first, then the dislike flag is toggled and reported.
		/// </summary>
		private void ControlDislike_MouseClick(object sender, MouseEventArgs e)
		{
			if (!this.ValidateClick())
			{
				return;
			}
			if (!this._lDislike && this._lLike)
			{
				this._oNoticia._Like = false;
				this._Refresh();
				if (this._Click_Rate != null)
				{
					this._Click_Rate(CallaBex.Onboarding.Interfaces.AccionNoticia.Like, false);
				}
			}
			this._oNoticia._Dislike = !this._lDislike;
			this._Refresh();
			if (this._Click_Rate != null)
			{
				this._Click_Rate(CallaBex.Onboarding.Interfaces.AccionNoticia.Dislike, this._oNoticia._Dislike);
			}
		}
		/// <summary>
		/// For an archived item the user gets an informational message, no flag changes and no
		/// event is raised.
		/// </summary>
		private bool ValidateClick()
		{
			if (this._oNoticia._Archivada)
			{
				MessageBox.Show("Esta noticia se ha archivado automáticamente por lo que no puede cambiarse el estado de la valoración.", "Notificaciones", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return false;
			}
			return true;
		}
		private void Control_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
		private void Control_MouseHover(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ControlRefrescarToolTip_MouseHover(sender, e);
		}
		/// <summary>
		/// Builds a single ToolTip on the first hover over any of the four controls and gives each
		/// pair its text. Later hovers return at once because the field is already set.
		/// </summary>
		private void ControlRefrescarToolTip_MouseHover(object sender, System.EventArgs e)
		{
			if (this._oTooltip != null)
			{
				return;
			}
			this._oTooltip = new System.Windows.Forms.ToolTip();
			this._oTooltip.SetToolTip(this.labelNo, "No me gusta la noticia");
			this._oTooltip.SetToolTip(this.pictureBoxDislike, "No me gusta la noticia");
			this._oTooltip.SetToolTip(this.labelSi, "Me gusta la noticia");
			this._oTooltip.SetToolTip(this.pictureBoxLike, "Me gusta la noticia");
		}
		/// <summary>
		/// Unhooks the mouse handlers, disposes the lazily created tooltip and drops the item
		/// reference before the base disposal runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.CancelarSubscripcioEventos();
				if (this._oTooltip != null)
				{
					this._oTooltip.Dispose();
					this._oTooltip = null;
				}
				this._oNoticia = null;
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The table has five absolute columns: like icon 24, Si label 29, gap 6, dislike icon 24,
		/// No label 29. Each picture is 20x20 at (2,4) inside a 24x28 panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanelLike = new System.Windows.Forms.TableLayoutPanel();
			this.panelLike = new System.Windows.Forms.Panel();
			this.pictureBoxLike = new System.Windows.Forms.PictureBox();
			this.labelSi = new System.Windows.Forms.Label();
			this.labelNo = new System.Windows.Forms.Label();
			this.panelDislike = new System.Windows.Forms.Panel();
			this.pictureBoxDislike = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanelLike.SuspendLayout();
			this.panelLike.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBoxLike).BeginInit();
			this.panelDislike.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBoxDislike).BeginInit();
			this.SuspendLayout();
			this.tableLayoutPanelLike.ColumnCount = 5;
			this.tableLayoutPanelLike.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24f));
			this.tableLayoutPanelLike.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29f));
			this.tableLayoutPanelLike.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6f));
			this.tableLayoutPanelLike.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24f));
			this.tableLayoutPanelLike.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29f));
			this.tableLayoutPanelLike.Controls.Add(this.panelLike, 0, 0);
			this.tableLayoutPanelLike.Controls.Add(this.labelSi, 1, 0);
			this.tableLayoutPanelLike.Controls.Add(this.labelNo, 4, 0);
			this.tableLayoutPanelLike.Controls.Add(this.panelDislike, 3, 0);
			this.tableLayoutPanelLike.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelLike.Font = new System.Drawing.Font("Segoe UI", 8.25f);
			this.tableLayoutPanelLike.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelLike.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelLike.Name = "tableLayoutPanelLike";
			this.tableLayoutPanelLike.RowCount = 1;
			this.tableLayoutPanelLike.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanelLike.Size = new System.Drawing.Size(127, 28);
			this.tableLayoutPanelLike.TabIndex = 8;
			this.panelLike.Controls.Add(this.pictureBoxLike);
			this.panelLike.Location = new System.Drawing.Point(0, 0);
			this.panelLike.Margin = new System.Windows.Forms.Padding(0);
			this.panelLike.Name = "panelLike";
			this.panelLike.Size = new System.Drawing.Size(24, 28);
			this.panelLike.TabIndex = 4;
			this.pictureBoxLike.Location = new System.Drawing.Point(2, 4);
			this.pictureBoxLike.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxLike.Name = "pictureBoxLike";
			this.pictureBoxLike.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxLike.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxLike.TabIndex = 1;
			this.pictureBoxLike.TabStop = false;
			this.labelSi.AutoSize = true;
			this.labelSi.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelSi.ForeColor = System.Drawing.Color.Green;
			this.labelSi.Location = new System.Drawing.Point(26, 0);
			this.labelSi.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
			this.labelSi.Name = "labelSi";
			this.labelSi.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.labelSi.Size = new System.Drawing.Size(23, 24);
			this.labelSi.TabIndex = 2;
			this.labelSi.Text = "Si";
			this.labelNo.AutoSize = true;
			this.labelNo.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelNo.ForeColor = System.Drawing.Color.Red;
			this.labelNo.Location = new System.Drawing.Point(85, 0);
			this.labelNo.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
			this.labelNo.Name = "labelNo";
			this.labelNo.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.labelNo.Size = new System.Drawing.Size(31, 24);
			this.labelNo.TabIndex = 3;
			this.labelNo.Text = "No";
			this.panelDislike.Controls.Add(this.pictureBoxDislike);
			this.panelDislike.Location = new System.Drawing.Point(59, 0);
			this.panelDislike.Margin = new System.Windows.Forms.Padding(0);
			this.panelDislike.Name = "panelDislike";
			this.panelDislike.Size = new System.Drawing.Size(24, 28);
			this.panelDislike.TabIndex = 3;
			this.pictureBoxDislike.Location = new System.Drawing.Point(2, 4);
			this.pictureBoxDislike.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxDislike.Name = "pictureBoxDislike";
			this.pictureBoxDislike.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxDislike.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxDislike.TabIndex = 2;
			this.pictureBoxDislike.TabStop = false;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.tableLayoutPanelLike);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25f);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "UserRateNoticia";
			this.Size = new System.Drawing.Size(127, 28);
			this.tableLayoutPanelLike.ResumeLayout(false);
			this.tableLayoutPanelLike.PerformLayout();
			this.panelLike.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pictureBoxLike).EndInit();
			this.panelDislike.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pictureBoxDislike).EndInit();
			this.ResumeLayout(false);
		}
	}
}
