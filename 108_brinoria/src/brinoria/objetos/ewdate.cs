/*
 * Short-date picker for FormBase forms that adapts to touch forms and can check the date against a
 * range. On enter it stores the current value in _OldValue and, on touch forms, opens the calendar
 * at once. On leave, if the range check is on and the value changed to a date outside
 * _FechaIniIntervalo to _FechaFinIntervalo, it asks the user to confirm, and a No answer restores
 * _OldValue. On losing focus it writes a changed value to the first data binding.
 * _lIgnoreValuechanged stays true while the calendar is open; close-up clears it and raises one
 * value-changed notification.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using sage;
using brinoria;
using System.Runtime.InteropServices;
using brinoria.formul.Forms;
namespace brinoria.objetos
{
    public partial class ewdate : ewdatetimebase
    {
        public bool _Tactil = false;
        protected bool _oIntervaloEjercicio = false;
        /// <summary>
        /// Value captured in OnEnter, which OnLeave and OnLostFocus compare against. While it still
        /// holds its default, DateTime.MinValue, OnLeave skips the range check. It is hidden from
        /// designer serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public DateTime _OldValue = default(DateTime);
        protected DateTime _oFechaInioIntervalo = default(DateTime);
        protected DateTime _oFechaFinIntervalo = default(DateTime);
        /// <summary>
        /// When true, OnLeave compares the value against _FechaIniIntervalo and _FechaFinIntervalo.
        /// </summary>
        public bool _Intervalo_Ejercicio
        {
            get
            {
                return _oIntervaloEjercicio;
            }
            set
            {
                _oIntervaloEjercicio = value;
            }
        }
        public DateTime _FechaIniIntervalo
        {
            get
            {
                return _oFechaInioIntervalo;
            }
            set
            {
                _oFechaInioIntervalo = value;
            }
        }
        public DateTime _FechaFinIntervalo
        {
            get
            {
                return _oFechaFinIntervalo;
            }
            set
            {
                _oFechaFinIntervalo = value;
            }
        }
        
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
        /// <summary>
        /// Runs on touch forms, or when styles are applied. It gets the month-calendar window with
        /// DTM_GETMONTHCAL and turns off that window's visual theme by passing empty strings to
        /// SetWindowTheme. On touch forms it enlarges the calendar font to Arial 24. It then asks
        /// MCM_GETMINREQRECT for the calendar's minimum size and resizes the calendar's parent
        /// window to that size, passing Right and Bottom as width and height.
        /// </summary>
        protected override void OnDropDown(System.EventArgs e)
        {
            base.OnDropDown(e);
            FormBase oFormParent = (FormBase)this.FindForm();
            bool bTactilCalendar = false;
            // With no parent form the calendar is treated as non-touch.
            if (oFormParent != null)
            {
                bTactilCalendar = oFormParent._TipoFormulario == _TiposFormulario.Tactil;
            }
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
            // Set once the calendar has opened and cleared in OnCloseUp, so it stays true for as
            // long as the drop-down is shown.
            _lIgnoreValuechanged = true;
        }
        /// <summary>
        /// Clears the flag set in OnDropDown and only then raises OnValueChanged, so a date picked
        /// in the calendar is reported once, on close, with the flag already false.
        /// </summary>
        protected override void OnCloseUp(System.EventArgs eventargs)
        {
            base.OnCloseUp(eventargs);
            _lIgnoreValuechanged = false;
            this.OnValueChanged(System.EventArgs.Empty);
        }
        
        
        /// <summary>
        /// Outside design mode the picker shows the date only, with no time part.
        /// </summary>
        public ewdate() : base()
        {
            if (this.DesignMode == false)
            {
                this.Format = DateTimePickerFormat.Short;
            }
        }
        protected override void OnLeave(System.EventArgs e)
        {
            // The check runs only when it is enabled, when OnEnter has stored a value, and when
            // the value differs from that stored value, so leaving an untouched field never
            // prompts.
            if (_Intervalo_Ejercicio && _OldValue != DateTime.MinValue && _OldValue != this.Value)
            {
                // Both bounds are compared by .Date and are inclusive, so a value later in the day
                // of the end bound still passes.
                if (this.Value.Date < _FechaIniIntervalo.Date || this.Value.Date > _FechaFinIntervalo.Date)
                {
                    string sPantalla = ((FormBase)this.FindForm())._Pantalla;
                    string sIdMensaje = "ECB44963-F32F-41CE-B865-35CA9F340051";
                    // A value before the start bound gives the words "anterior" and "inicio"; one
                    // past the end bound gives "posterior" and "final".
                    string sMensaje = string.Format("Esta fecha es {0} al {1} del ejercicio. ¿Desea utilizar esta fecha de todas formas ?", (this.Value < _FechaIniIntervalo ? "anterior" : "posterior"), (this.Value < _FechaIniIntervalo ? "inicio" : "final"));
                    // The screen name and the GUID go to FUNCTIONS._MessageBoxAutomatico, whose
                    // result is the dialog's first argument. A No answer puts _OldValue back; any
                    // other answer keeps the new date.
                    if (FUNCTIONS._MessageBox(FUNCTIONS._MessageBoxAutomatico(sPantalla, sIdMensaje), sMensaje, "Atención ...", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, (FormBase)this.FindForm()) == DialogResult.No)
                    {
                        this.Value = _OldValue;
                    }
                }
            }
            // The base handler runs after any restore, so it sees the final value.
            base.OnLeave(e);
        }
        
        /// <summary>
        /// Runs the base handler first. It then writes only the first binding, and only when the
        /// value differs from the one stored on enter.
        /// </summary>
        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            if (_OldValue != this.Value && this.DataBindings.Count > 0)
            {
                this.DataBindings[0].WriteValue();
            }
        }
        protected override void OnEnter(System.EventArgs e)
        {
            // On touch forms the calendar opens as soon as the field gets focus: Select activates
            // the picker, and Alt+Down is sent as keystrokes, which a DateTimePicker treats as its
            // drop-down key.
            if (this.DesignMode == false)
            {
                FormBase oFormPadre = (FormBase)this.FindForm();
                if (oFormPadre != null)
                {
                    if (oFormPadre._TipoFormulario == _TiposFormulario.Tactil)
                    {
                        this.Select();
                        SendKeys.Send("%{DOWN}");
                    }
                }
                // Stored on every entry in run mode, on non-touch forms as well, so the
                // comparisons in OnLeave and OnLostFocus apply to this visit only.
                _OldValue = this.Value;
            }
            base.OnEnter(e);
        }
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter is marked handled in both branches, so the picker never processes it itself.
            if (e.KeyChar == '\r')
            {
                if (((FormBase)this.FindForm())._TipoFormulario == _TiposFormulario.Tactil)
                {
                    e.Handled = true;
                    // On touch forms, Enter shows the Tactil_NumericIntro dialog modally and does
                    // not move focus.
                    new Tactil_NumericIntro()._ShowDialog();
                }
                else
                {
                    e.Handled = true;
                    // Other forms queue Right, Left and then Tab; the two arrow keys reach the
                    // picker before Tab moves focus to the next control.
                    SendKeys.Send("{RIGHT}");
                    SendKeys.Send("{LEFT}");
                    SendKeys.Send("{TAB}");
                }
            }
            base.OnKeyPress(e);
        }
        /// <summary>
        /// Builds a new picker, whose constructor sets the short format. It then copies each
        /// writable public instance property by reflection, except WindowTarget and
        /// _PropiedadesDeEstilos, which keep the clone's own values. Fields such as _OldValue and
        /// _Tactil are not properties, so they are not copied. A property that throws on get or set
        /// is logged through DB.Registrar_Error and skipped.
        /// </summary>
        public ewdate _Clonar()
        {
            ewdate oClon;
            oClon = new ewdate();
            PropertyInfo[] propiedades = typeof(ewdate).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo propiedad in propiedades)
            {
                if (propiedad.CanWrite)
                {
                    switch (propiedad.Name)
                    {
                        case "WindowTarget":
                        case "_PropiedadesDeEstilos":
                            break;
                        default:
                            try
                            {
                                propiedad.SetValue(oClon, propiedad.GetValue(this, null), null);
                            }
                            catch (Exception ex)
                            {
                                DB.Registrar_Error(ex);
                            }
                            break;
                    }
                }
            }
            return oClon;
        }
    }
}
