/*
 * A base control for browsers of extended properties. It holds a key, the current DataRow, a
 * dynamic document, a dictionary of return values and a list of required column names. Grid
 * cell-change handlers go through _ValidateCurrentCellChanged, which calls the overridable
 * _CurrentCellChanged only when the check on required columns passes. _DoMethod forwards requests
 * to whoever subscribes to BrowserPropiedadesExtendidas_DoMethod. The public Dispose goes through
 * _Dispose, which reaches the control's own Dispose(bool).
 */
namespace brinoria.formul.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using brinoria.interficies;

    public class BrowserPropiedadesExtendidas : UserControl, IBrowserPropiedadesExtendidas, IDisposable
    {
        private string clave;
        private DataRow currentrow;
        private object documento;
        private bool disposed;
        private IContainer components = null;

        [Browsable(false)]
        public string _Clave
        {
            get
            {
                return this.clave;
            }
            set
            {
                this.clave = value;
            }
        }

        [Browsable(false)]
        public DataRow _CurrentRow
        {
            get
            {
                return this.currentrow;
            }
            set
            {
                this.currentrow = value;
            }
        }

        [Browsable(false)]
        public dynamic _Documento
        {
            get
            {
                return this.documento;
            }
            set
            {
                this.documento = value;
            }
        }
        private Dictionary<string, object> returnValuesList = new Dictionary<string, object>();
        [Browsable(false)]
        public Dictionary<string, object> _ReturnValuesList
        {
            get
            {
                return returnValuesList;
            }
            set
            {
                returnValuesList = value;
            }
        }
        public List<string> _RequiredFields { get; set; } = new List<string>();

        /// <summary>
        /// Returns true when _RequiredFields is empty, and stops at the first name that has no
        /// matching column. For example, required {"A","B"} with columns A and C returns false when
        /// it reaches B.
        /// </summary>
        public virtual bool _ValidateRequiredFields(DataGridViewColumnCollection gridcolumns)
        {
            bool _valitadoRequired = true;
            foreach (string requiredField in this._RequiredFields)
            {
                if (!gridcolumns.Contains(requiredField))
                {
                    _valitadoRequired = false;
                    break;
                }
            }

            return _valitadoRequired;
        }
        public void _ValidateCurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewColumnCollection columns = null;
            // If sender is not a DataGridView, the cast throws and the exception is swallowed.
            // columns then stays null, the check is skipped, and _CurrentCellChanged still runs.
            try
            {
                columns = ((DataGridView)sender).Columns;
            }
            catch (Exception)
            {
            }
            if (columns != null && !this._ValidateRequiredFields(columns))
            {
                return;
            }
            this._CurrentCellChanged(sender, e);
        }

        /// <summary>
        /// An empty hook; derived browsers override it to react to cell changes.
        /// </summary>
        public virtual void _CurrentCellChanged(object sender, EventArgs e)
        {
        }

        public event Delegate_DoMethod BrowserPropiedadesExtendidas_DoMethod;

        public void _DoMethod(object sender, string method, TipoExecute tipoexecute, EventArgs e)
        {
            // Reads the event once into a local and invokes it only if it is non-null. Without
            // subscribers the call does nothing.
            var d = this.BrowserPropiedadesExtendidas_DoMethod;
            d?.Invoke(sender, method, tipoexecute, e);
        }

        public BrowserPropiedadesExtendidas()
        {
            this.InitializeComponent();
        }

        public void Dispose()
        {
            this._Dispose(true);
        }

        /// <summary>
        /// Sets disposed the first time it runs. On every call, whatever the value of disposing, it
        /// runs Dispose(true) and then forces a garbage collection.
        /// </summary>
        public virtual void _Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
            Dispose(true);
            System.GC.Collect();
        }
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container first, then lets UserControl dispose the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Scales with the font (7x17 base) and scrolls when its content is larger than the
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "BrowserPropiedadesExtendidas";
            this.Size = new System.Drawing.Size(679, 133);
            base.ResumeLayout(false);
        }
    }
}
