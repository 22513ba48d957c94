/*
 * Debug window that mirrors the control tree of a parent form. A tree view lists the controls, a
 * property grid edits the one picked, and a text box receives the writer set in EwTools._TextBox.
 * The public constructor adds a hidden green LED image to the parent form. OnLoad builds the tree
 * through AddRootNodes and AfergirNodes. Each node's handle is mapped to its control in
 * _oDicObjetos, so tree selection and clicks on leaf controls both look the control up there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.db;
using brinoria.ewbase;

namespace brinoria.formul.Forms
{
	public partial class frmDebug : FormSalir
	{
		#region Variables globales



		/// <summary>
		/// Filled by AfergirNodes: one entry per tree node. The key is the node's handle and the
		/// value is the control it shows.
		/// </summary>
		Dictionary<IntPtr, Object> _oDicObjetos = new Dictionary<IntPtr, Object>();
        public Form oFormParent = null;
		PictureBox _oImagen = new PictureBox();
		#endregion

		#region Constructores

		/// <summary>
		/// Leaves oFormParent null and never attaches the image, so AddRootNodes builds nothing
		/// unless a parent is passed to it.
		/// </summary>
		private frmDebug()
		{
			InitializeComponent();
            _oImagen.Name = "Activo";
            _oImagen.Image = brinoria.images.Properties.Resources.led_green_16;
            _oImagen.Location = new Point(1, 1);
            _oImagen.Size = new Size(20, 20);
            _oImagen.SizeMode = PictureBoxSizeMode.Zoom;
            _oImagen.Visible = false;
            _oImagen.BackColor = Color.Transparent;
		}
		public frmDebug(Form toForm)
		{
			InitializeComponent();

            _oImagen.Name = "Activo";
            _oImagen.Image = brinoria.images.Properties.Resources.led_green_16;
            _oImagen.Location = new Point(1, 1);
            _oImagen.Size = new Size(20, 20);
            _oImagen.SizeMode = PictureBoxSizeMode.Zoom;
            _oImagen.Visible = false;
            _oImagen.BackColor = Color.Transparent;

			this.oFormParent = toForm;
            // The indicator belongs to the parent form, not to this window, so it is drawn over
            // the inspected controls.
            this.oFormParent.Controls.Add(_oImagen);
			EwTools._TextBox = new ewTextBoxWriter(this._oTextBox);

		}
		#endregion

		#region Eventos

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.AddRootNodes();
		}
		#endregion
		/// <summary>
		/// A parent passed here replaces the current one. With no parent at all nothing is added.
		/// Each call adds a new root and subscribes the tree events again.
		/// </summary>
		public void AddRootNodes(Form toNewFormParent = null)
		{
            if (toNewFormParent != null)
            {
                this.oFormParent = toNewFormParent;
            }
		    if (oFormParent == null) return;

			// add controls        
			TreeNode oNodo = new TreeNode();
			oNodo.Text = "Lista de controles";
			this._oTreeView.Nodes.Add(oNodo);

			foreach (Control c in oFormParent.Controls)
			{
				AfergirNodes(c, oNodo);
			}


			this._oTreeView.AfterSelect += new TreeViewEventHandler(this.ControlTreeView_AfterSelect);
			this._oTreeView.AfterExpand += new TreeViewEventHandler(this.ControlTreeView_AfterExpand);
			this._oTreeView.BeforeCollapse += new TreeViewCancelEventHandler(this.oControlTreeView_BeforeCollapse);
		}
		/// <summary>
		/// The label is the control's Name. If that is blank, the type name is used, and a Label
		/// also gets its text: an unnamed Label showing "Total" becomes "Label - Total". Containers
		/// are recursed into, and only leaf controls get a click handler.
		/// </summary>
		private void AfergirNodes(Control toControl, TreeNode toNodoDestino)
		{
			string sTexto = string.Empty;
			if (string.IsNullOrWhiteSpace(toControl.Name))
			{
				if (toControl is Label)
				{
					sTexto = toControl.GetType().Name + " - " + toControl.Text;
				}
				else
				{
					sTexto = toControl.GetType().Name;
				}
			}
			else
			{
				sTexto = toControl.Name;
			}
			TreeNode oNodo = new TreeNode(sTexto);
			if (toControl.HasChildren)
			{

				toNodoDestino.Nodes.Add(oNodo);
				// Nodes[Count - 1] is oNodo, just added, so its handle becomes the key.
				_oDicObjetos.Add(toNodoDestino.Nodes[toNodoDestino.Nodes.Count - 1].Handle, toControl);
				foreach (Control c in toControl.Controls)
				{
					AfergirNodes(c, oNodo);
				}
			}
			else
			{
				toNodoDestino.Nodes.Add(oNodo);
				IntPtr oHandle = toNodoDestino.Nodes[toNodoDestino.Nodes.Count - 1].Handle;
				_oDicObjetos.Add(oHandle, toControl);
				// The lambda captures this node's handle, so a click on the control selects the
				// same entry. The handler stays on the control after this window closes, hence the
				// IsDisposed check.
				toControl.Click += (object sender, EventArgs e) => { toControl_Click(sender, e, oHandle); };
			}

		}



		// Eventos
		private void toControl_Click(object sender, EventArgs e, IntPtr toNodo)
		{
			if (this.IsDisposed) { return; }
			if (_oDicObjetos.ContainsKey(toNodo))
			{
				this._oPropertyGrid.SelectedObject = _oDicObjetos[toNodo];
				// Uses Location as is, which is relative to the control's own parent.
				_oImagen.Location = ((Control)_oDicObjetos[toNodo]).Location;
			}
		}

		private void oControlTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			this._oPropertyGrid.SelectedObject = null;
		}

		/// <summary>
		/// Shows the control of the selected node, which need not be the node being expanded.
		/// </summary>
		void ControlTreeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			if (_oDicObjetos.ContainsKey(_oTreeView.SelectedNode.Handle))
			{
				this._oPropertyGrid.SelectedObject = _oDicObjetos[_oTreeView.SelectedNode.Handle];
				_oImagen.Location = ((Control)_oDicObjetos[_oTreeView.SelectedNode.Handle]).Location;
			}
		}

		private void ControlTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (_oDicObjetos.ContainsKey(_oTreeView.SelectedNode.Handle))
			{
				this._oPropertyGrid.SelectedObject = _oDicObjetos[_oTreeView.SelectedNode.Handle];

				Control oControl = new Control();
				oControl = (Control)_oDicObjetos[_oTreeView.SelectedNode.Handle];

				_oImagen.Visible = true;
				
				// Location is in the parent's coordinates, so it goes to screen and back into form
				// coordinates. The image is then centred on the top-right corner: a control at
				// (100,50) with width 80 puts the 20x20 image at (170,40).
				var p = oControl.FindForm().PointToClient(oControl.Parent.PointToScreen(oControl.Location));
						_oImagen.Location = new Point(p.X + oControl.Width - _oImagen.Width / 2, p.Y - _oImagen.Height / 2);

				// Keeps the indicator above the other controls of the form.
				_oImagen.BringToFront();
			}
		}
	}
}
