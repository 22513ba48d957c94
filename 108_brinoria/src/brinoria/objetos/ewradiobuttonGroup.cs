using brinoria.functions;
using brinoria.interficies;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Radio-button group whose user-configurable value is the index of the checked button. That
    /// index is read back from the last character of each button's Name.
    /// </summary>
    public class ewradiobuttonGroup : ewradiobuttonGroupbase, IConfigUserOption
    {

        private bool _lPermitirConfigUser = true;
        private string _cDescripcionError = "";
        private const int WM_NCPAINT = 0x85;
        private ToolTip toolTipGroup = new ToolTip();
        private string _cTooltipRdbtGroup = "";
        bool _lEditMode = false;

        public bool _PermitirConfigUser { get => _lPermitirConfigUser; set => _lPermitirConfigUser = value; }
        public string _DescripcionError { get => _cDescripcionError; set => _cDescripcionError = value; }
        public bool _EditMode { get => _lEditMode; set => _lEditMode = value; }
        public event EventHandler OnConfigUserValueChanged;

        /// <summary>
        /// Returns -1 when no button in the group is checked.
        /// </summary>
        public object _GetValueUserOption()
        {
            return _SelectedItemIndex;
        }

        public void _SetValueUserOption(object toValor)
        {
            // Only boxed Int32 values are applied. Any other type, including other numeric types,
            // is ignored without error.
            if (toValor is Int32)
            {
                _SelectedItemIndex = Convert.ToInt32(toValor);
                // Pushes the new index to the data binding as well, so the bound source matches
                // the checked button.
                ExtensionesFUNCTIONS.__SetBindingPropertyValue(this, _SelectedItemIndex);
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // Drawn after base.WndProc has painted the non-client area, so the bottom line is not
            // painted over. Only in edit mode.
            if (m.Msg == WM_NCPAINT && _EditMode)
            {
                this.__DrawBottomLine(true, 5, 0, 0);

            }
        }

        /// <summary>
        /// Devuelve o establece si la opción es opcional para el usuario o no, es decir, si puede ser eliminada por el propio usuario
        /// </summary>
        public bool _EsOpcionalConfigUser { get; set; }
        /// <summary>
        /// Indica si el usuario permite modificar la configuración de la opción actual
        /// </summary>
        public bool _UsuarioPermiteConfigUser { get; set; }
        /// <summary>
        /// Devuelve o Establece la descripción de la opción que se mostrará en el panel de edición del usuario
        /// </summary>
        public string _DescripcionOpcional { get; set; }
        /// <summary>
        /// Only the last non-blank character of a button's Name is parsed, so indexes are single
        /// digits 0–9. A Name not ending in a digit makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        public int _SelectedItemIndex
        {
            get
            {
                int iSelectedIndex = -1;
                foreach (ewradiobutton item in Controls.OfType<ewradiobutton>())
                {
                    if (item.Checked)
                    {
                        iSelectedIndex = Convert.ToInt32(item.Name[item.Name.TrimEnd().Length - 1].ToString());
                        return iSelectedIndex;
                    }
                }

                return iSelectedIndex;
            }
            set
            {
                // A value that matches no button leaves the current selection untouched. Passing
                // -1 does not uncheck anything.
                foreach (ewradiobutton ewRdbBtnToset in Controls.OfType<ewradiobutton>())
                {
                    if (Convert.ToInt32(ewRdbBtnToset.Name[ewRdbBtnToset.Name.TrimEnd().Length - 1].ToString()) == value)
                    {
                        ewRdbBtnToset.Checked = true;
                        return;
                    }
                }
            }
        }

        public string _Tooltip
        {
            get { return _cTooltipRdbtGroup; }
            set
            {
                _cTooltipRdbtGroup = value;
                // Only child controls present at this moment get the tooltip. Buttons added later
                // must have it set again.
                foreach (Control ctrl in this.Controls)
                {
                    toolTipGroup.SetToolTip(ctrl, value);
                }
            }
        }

        public ewradiobuttonGroup()
        {
            // Even without buttons the group keeps child visibility in step with its own.
            this.VisibleChanged += ewradiobuttonGroup_VisibleChanged;
        }
        /// <summary>
        /// Constructor que asigna por parametro un array de ewradiobuton, les da un nombre para poder ser identificados, y zonificacion que da a todos el mismo ancho, aparte el ancho total no supera las 250, si el grupo supera ese ancho crea una nueva fila y aumenta el alto del grupo, no puede superar 250px de ancho
        /// </summary>
        /// <param name="toEwRdbutons">array de rdbutton a meter en el grupo</param>
        public ewradiobuttonGroup(ewradiobutton[] toEwRdbutons)
        {
            // Rows are at most 250 px wide, starting at x 5, y 2. With 100×20 buttons: the first
            // goes at x 5, the second at x 105 (right edge 205). The third would reach 305, so it
            // wraps to (5, 22). The group ends up 205×42.
            int Zonificacion = 250;
            int width = 0;
            int height = 0;


            // Temporary size only. It is replaced by the measured extent at the end, so an empty
            // array leaves a 0×0 group.
            this.Width = 6;
            this.Height = 6;
            int x = 5;
            int y = 2;
            int ZonificationCounter = 0;
            int counter = 0;

            /*NomÃ©s Ã©s possible establir la propietat ForeColor al Grup si el Group es troba en execuciÃ³*/
            if (brinoria.@global.EW_GLOBAL._EsEjecutable)
            {
                // A new ewlabel is created just to read the shared label style. The font colour is
                // copied only when styles are enabled.
                var estilo_letra = new ewlabel();
                if (estilo_letra._PropiedadesDeEstilos._AplicarEstilos)
                {
                    ForeColor = estilo_letra._PropiedadesDeEstilos._ColorFuente;
                }
            }

            foreach (ewradiobutton rdInt in toEwRdbutons)
            {
                rdInt.BackColor = Color.Transparent;
                // The wrap test uses the position before this button is placed. Reaching a new row
                // adds this button's height to the running offset.
                if (x + rdInt.Width > Zonificacion)
                {
                    ZonificationCounter += rdInt.Height;
                    x = 5;
                    y = 2 + ZonificationCounter;
                }
                this.Height = ZonificationCounter + rdInt.Height;
                rdInt.Location = new Point(x, y);
                x = x + rdInt.Width;

                // The trailing counter digit is what _SelectedItemIndex parses, so button order
                // here fixes each button's index.
                rdInt.Name = this.Name + "_ewrbt" + counter.ToString();
                this.Controls.Add(rdInt);
                counter++;

                if (width < rdInt.Width + rdInt.Location.X)
                {
                    width = rdInt.Width + rdInt.Location.X;
                }

                if (height < rdInt.Height + rdInt.Location.Y)
                {
                    height = rdInt.Height + rdInt.Location.Y;
                }

            }

            this.Width = width;
            this.Height = height;

            this.VisibleChanged += ewradiobuttonGroup_VisibleChanged;
        }

        /// <summary>
        /// Método encargado de ajustar la visibilidad de los radioButtons del grupo cuando se ejecuta el evento VisibleChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewradiobuttonGroup_VisibleChanged(object sender, EventArgs e)
        {
            // Igualamos la propiedad Visible de los radiobuttons con la de su grupo
            foreach (var item in Controls)
            {
                (item as Control).Visible = this.Visible;
            }
        }

        /// <summary>
        /// Builds a copy by cloning each button and laying them out with the array constructor. It
        /// then copies every writable public property of this group onto the copy.
        /// </summary>
        public ewradiobuttonGroup _Clonar()
        {
            ewradiobuttonGroup res = null;

            //Copio radiobuttons del grupo
            ewradiobutton[] copyRdButtons = new ewradiobutton[Controls.OfType<ewradiobutton>().Count()];
            int iCount = 0;
            foreach (var item in Controls.OfType<ewradiobutton>())
            {
                copyRdButtons[iCount] = item._Clonar();
                iCount++;
            }

            //Lo añado al GroupBox
            res = new ewradiobuttonGroup(copyRdButtons);

            // Properties are copied after layout. Size, Location and _SelectedItemIndex therefore
            // come from this group, not from the computed layout. Event handlers are not copied.
            foreach (PropertyInfo p in typeof(ewradiobuttonGroup).GetProperties())
            {
                if (p.CanWrite)
                {
                    // These two are left out so the copy keeps its own message target and its own
                    // style object.
                    if (p.Name != "WindowTarget" && p.Name != "_PropiedadesDeEstilos")
                    {
                        p.SetValue(res, p.GetValue(this, null), null);
                    }
                }
            }

            return res;
        }
    }
}
