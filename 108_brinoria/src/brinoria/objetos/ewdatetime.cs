/*
 * Date-and-time picker for FormBase forms that shows two-digit day, month and year followed by
 * 24-hour time with seconds. It records the value on enter, opens the calendar at once on touch
 * forms, and on losing focus writes a changed value to its first data binding.
 * _lIgnoreValuechanged stays true while the calendar is open; close-up clears it and raises
 * OnValueChanged once. Enter moves focus with a Tab. When styles are applied, the calendar takes
 * its colours from the text-box style.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Data;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using sage;
using brinoria;
using System.Runtime.InteropServices;
namespace brinoria.objetos
{
    public partial class ewdatetime : ewdatetimebase
    {
        /// <summary>
        /// Value at the last OnEnter, which OnLostFocus uses to decide whether to write the
        /// binding. It is hidden from designer serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public DateTime _OldValue = default(DateTime);
        
        private const int McmFirst = 0x1000;
        private const int McmGetminreqrect = (McmFirst + 9);
        private const int McsWeeknumbers = 4;
        [System.Runtime.InteropServices.DllImport("User32.dll")][DefaultDllImportSearchPaths(DllImportSearchPath.System32)] private static extern int GetWindowLong(IntPtr handleToWindow, int offsetToValueToGet);
        [System.Runtime.InteropServices.DllImport("User32.dll")][DefaultDllImportSearchPaths(DllImportSearchPath.System32)] private static extern int SetWindowLong(IntPtr h, int index, int value);
        private const int DtmFirst = 0x1000;
        private const int DtmGetmonthcal = 4104;
        [System.Runtime.InteropServices.DllImport("User32.dll")][DefaultDllImportSearchPaths(DllImportSearchPath.System32)] static extern System.IntPtr SendMessage(System.IntPtr h, int msg, int param, int data);
        [System.Runtime.InteropServices.DllImport("User32.dll")][DefaultDllImportSearchPaths(DllImportSearchPath.System32)] static extern System.IntPtr GetParent(System.IntPtr h);
        [System.Runtime.InteropServices.DllImport("User32.dll")][DefaultDllImportSearchPaths(DllImportSearchPath.System32)] static extern int SendMessage(System.IntPtr h, int msg, int param, ref System.Drawing.Rectangle data);
        [System.Runtime.InteropServices.DllImport("User32.dll")][DefaultDllImportSearchPaths(DllImportSearchPath.System32)] static extern int MoveWindow(System.IntPtr h, int x, int y, int width, int height, bool repaint);
        [System.Runtime.InteropServices.DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        extern static int SetWindowTheme(IntPtr hWnd, String appname, String idlist);

        private bool _bCanChangeStyle = false;
        [System.ComponentModel.Bindable(false)]
        [DefaultValue(false)]
        [Description("Permitir cambiar los estilos dentro de un form satelite.")]
        [Category("Varios")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _CanChangeStyle
        {
            get
            {
                return _bCanChangeStyle;
            }
            set
            {
                _bCanChangeStyle = value;
            }
        }
        protected override void OnEnter(System.EventArgs e)
        {
            if (this.DesignMode == false)
            {
                FormBase oFormPadre = (FormBase)this.FindForm();
                // With no parent form the calendar does not open automatically, but the value is
                // still recorded.
                if (oFormPadre != null)
                {
                    if (oFormPadre._TipoFormulario == _TiposFormulario.Tactil)
                    {
                        this.Select();
                        // Alt+Down is the DateTimePicker drop-down key, so the calendar opens on
                        // entry.
                        SendKeys.Send("%{DOWN}");
                    }
                }
                // Recorded on every entry in run mode; at design time _OldValue keeps its default.
                _OldValue = this.Value;
            }
            base.OnEnter(e);
        }
        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            // Only the first binding is written, and only when the value has changed since entry.
            if (_OldValue != this.Value && this.DataBindings.Count > 0)
            {
                this.DataBindings[0].WriteValue();
            }
        }

        protected override void OnDropDown(System.EventArgs e)
        {
            base.OnDropDown(e);
            bool bTactilCalendar = ((FormBase)this.FindForm())._TipoFormulario == _TiposFormulario.Tactil;
            // On touch forms, or with styles applied, the month calendar's theme is removed and
            // the font is set to Arial 24 on touch forms. The calendar's parent window is then
            // resized to the size MCM_GETMINREQRECT reports.
            if (bTactilCalendar || this._PropiedadesDeEstilos._AplicarEstilos == true)
            {
                System.IntPtr h = default(System.IntPtr);
                h = SendMessage(this.Handle, DtmGetmonthcal, 0, 0);
                SetWindowTheme(h, "", "");
                if (bTactilCalendar)
                {
                    this.CalendarFont = new System.Drawing.Font("Arial", 24);
                }
                Rectangle r = new Rectangle();
                SendMessage(h, McmGetminreqrect, 0, ref r);
                MoveWindow(GetParent(h), 0, 0, r.Right, r.Bottom, true);
            }
            // Stays true until OnCloseUp, so the flag covers the whole time the calendar is open.
            _lIgnoreValuechanged = true;
        }
        protected override void OnCloseUp(System.EventArgs eventargs)
        {
            base.OnCloseUp(eventargs);
            _lIgnoreValuechanged = false;
            // Raised after the flag is cleared, so a date picked in the calendar is reported once,
            // on close.
            this.OnValueChanged(System.EventArgs.Empty);
        }
        
        
        public ewdatetime() : base()
        {
            if (this.DesignMode == false)
            {
                // The custom format takes effect only because Format is Custom. It gives two-digit
                // day, month and year, then hours from 00 to 23, minutes and seconds.
                this.Format = DateTimePickerFormat.Custom;
                this.CustomFormat = "dd/MM/yy HH:mm:ss";
                if (this._PropiedadesDeEstilos._AplicarEstilos)
                {
                    // A temporary ewtextbox is created only to read its style colours and is
                    // disposed when the using block ends. The calendar takes the text-box font and
                    // background colours only when both this picker and the text box apply styles.
                    using (ewtextbox oTextBox = new ewtextbox())
                    {
                        if (oTextBox._PropiedadesDeEstilos._AplicarEstilos)
                        {
                            this.CalendarForeColor = oTextBox._PropiedadesDeEstilos._ColorFuente;
                            this.CalendarMonthBackground = oTextBox._PropiedadesDeEstilos._ColorFondo;
                        }
                    }
                }
            }
        }
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter is marked handled and turned into a Tab, so focus moves on; this class has
                // no touch-form branch.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            base.OnKeyPress(e);
        }
    }
}
