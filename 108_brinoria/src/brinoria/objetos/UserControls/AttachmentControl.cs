/*
 * Keeps a strip of attached files, with one AttachmentElement child per path. Each path is also
 * stored in _listAttachments and used as the child's Name. Files come in through _AttachElement,
 * either directly or from the multi-select dialog that opens on a double-click. They leave through
 * _DettachElement, which an element's delete button calls. Every add, remove or resize re-runs
 * _Reordenar, which wraps the children into rows, sets the height and raises _ResizeControl for
 * the host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    public class AttachmentControl : UserControl
    {
        //- ---------------------------------
        public delegate void _ReordenarEventHandler();
        //- ---------------------------------
        public event _ReordenarEventHandler _ResizeControl;
        //- ---------------------------------


        private System.Windows.Forms.OpenFileDialog _OpenFileDialog = new OpenFileDialog();
        public List<string> _listAttachments = new List<string>();

        public AttachmentControl()
            : base()
        {
            InitializeComponent();
        }

        //- ---------------------------------
        /// <summary>
        /// Abre el dialogo de selección de archivo y lo adjunta 
        /// </summary>
        //- ---------------------------------
        public void _SelectAttachment()
        {
            _OpenFileDialog.Multiselect = true;
            _OpenFileDialog.CheckFileExists = true;
            _OpenFileDialog.CheckPathExists = true;
            _OpenFileDialog.ShowHelp = false;
            _OpenFileDialog.Title = "Seleccionar fichero adjunto";

            if (_OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string fileName in _OpenFileDialog.FileNames)
                {
                    _AttachElement(fileName);
                }
            }
        }

        //- ---------------------------------
        /// <summary> 
        /// Adjunta un elemento en el formulario
        /// </summary> 
        /// <param name="tcFileName"></param> 
        /// <returns></returns> 
        //- ---------------------------------
        public bool _AttachElement(string tcFileName)
        {
            bool lcReturn = true;

            // A path already in the list, or already naming a child, counts as a duplicate, so
            // nothing is added and false is returned.
            if (_listAttachments.Contains(tcFileName)) return false;
            if (this.Controls.ContainsKey(tcFileName)) return false;

            AttachmentElement oElem = new AttachmentElement(tcFileName);
            oElem.Name = tcFileName;
            oElem.Font = new Font("Microsoft Sans Serif", 8.25f);
            oElem.Size = new Size(170, 40);
            // The element empties its own _FileName when the file does not exist, so a missing
            // file is turned away here before it is added.
            if (string.IsNullOrWhiteSpace(oElem._FileName)) return false;
            this.Controls.Add(oElem);

            _listAttachments.Add(tcFileName);

            _Reordenar();

            return lcReturn;
        }

        //- ---------------------------------
        public bool _DettachElement(AttachmentElement _oElement)
        {
            bool lcReturn = true;

            // Each element's Name is its path, set in _AttachElement, so this removes the matching
            // list entry.
            _listAttachments.Remove(_oElement.Name);

            this.Controls.Remove(_oElement);

            _Reordenar();

            return lcReturn;
        }

        //- ---------------------------------
        private void _Reordenar()
        {
            int top = 0;
            int left = 0;
            int maxheight = 0;
            bool dos_filas = false;

            // Children go left to right with 3-pixel gaps, and a new row starts 3 pixels lower
            // when one more child of the same width plus 20 would pass the right edge. At width
            // 403 with 170×40 children, the first goes to (0,0) and the second to (173,0); left is
            // then 346, and 346+20+170 > 403, so the third goes to (0,43).
            foreach (AttachmentElement _oElem in this.Controls)
            {
                _oElem.Top = top;
                _oElem.Left = left;
                dos_filas = top > 0;
                left += (3 + _oElem.Width);
                if (left + 20 + _oElem.Width > this.Width)
                {
                    left = 0;
                    maxheight = _oElem.Height;
                    top += 3 + maxheight;
                }
            }
            // dos_filas only tells whether the last child sits below the first row; if it does,
            // the height fits two rows (86 for 40-pixel children), otherwise it is a fixed 46.
            if (dos_filas) this.Height = maxheight * 2 + 6; else this.Height = 46;
            if (_ResizeControl != null) _ResizeControl();
        }


        //- ---------------------------------
        private void AttachmentControl_Resize(object sender, EventArgs e)
        {
            _Reordenar();
        }

        private void AttachmentControl_DoubleClick(object sender, EventArgs e)
        {
            _SelectAttachment();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AttachmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "AttachmentControl";
            this.Size = new System.Drawing.Size(403, 74);
            this.DoubleClick += new System.EventHandler(this.AttachmentControl_DoubleClick);
            this.Resize += new System.EventHandler(this.AttachmentControl_Resize);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
    }
}
