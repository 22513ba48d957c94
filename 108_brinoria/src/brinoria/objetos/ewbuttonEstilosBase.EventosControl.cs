/*
 * Keeps buttonState and the tenimFoco and clicked flags of the wrapped control in step with its
 * enabled state, focus, mouse and keyboard input, then asks it to repaint. A checked ewcheckbox or
 * ewradiobutton returns to the Checked state when the mouse leaves or enters, when focus is lost
 * and when a key is released. Every handler except the background-color one skips Invalidate while
 * _CargandoEstilo is set. Reloading the style also reloads the style of the attached label.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

namespace brinoria.objetos
{
    public partial class ewbuttonEstilosBase : EstilosBase
    {
        /// <summary>
        /// An enabled control maps to Inactive and a disabled one to Flat. Holding back the repaint
        /// while _CargandoEstilo is set lets a style load change the state without extra redraws.
        /// </summary>
        private void _Control_EnabledChanged(object sender, EventArgs e)
        {
             if(_Control.Enabled){
                buttonState = System.Windows.Forms.ButtonState.Inactive;
            }else{
                buttonState = System.Windows.Forms.ButtonState.Flat;
            }
            if (!_CargandoEstilo)
            {
                _Control.Invalidate();
            }
        }

        private void _Control_LostFocus(object sender, EventArgs e)
        {
            tenimFoco = false;
            // A checked ewcheckbox or ewradiobutton keeps the Checked state when focus leaves. Any
            // other control, or an unchecked one, falls back to Inactive.
            if ((_Control is ewcheckbox && ((ewcheckbox)_Control).Checked) || (_Control is ewradiobutton && ((ewradiobutton)_Control).Checked))
            {
                buttonState = System.Windows.Forms.ButtonState.Checked;
            }
            else
            {
                buttonState = System.Windows.Forms.ButtonState.Inactive;
            }

            if (!_CargandoEstilo)
            {
                _Control.Invalidate();
            }
        }

        private void _Control_GotFocus(object sender, EventArgs e)
        {
            // Only the focus flag changes here, and buttonState stays as it was.
            tenimFoco = true  ;
            if (!_CargandoEstilo)
            {
                _Control.Invalidate();
            }
        }

        private void _Control_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The state is worked out again from the release point before the click flag is
            // cleared.
            TenimMouse(e);
            clicked = false;
            if (!_CargandoEstilo)
            {
                _Control.Invalidate();
            }
        }

        private void TenimMouse(MouseEventArgs e)
        {
            // The release position never overwrites a Checked state. Otherwise a 1x1 rectangle at
            // the cursor is tested against the client area. Releasing at (10, 4) inside a 50x20
            // control gives Normal, and releasing at (-3, 4) gives Inactive.
            if (buttonState != System.Windows.Forms.ButtonState.Checked)
            {
                if (_Control.ClientRectangle.IntersectsWith(new Rectangle(e.Location.X, e.Y, 1, 1)))
                {
                    buttonState = System.Windows.Forms.ButtonState.Normal;
                }
                else
                {
                    buttonState = System.Windows.Forms.ButtonState.Inactive;
                }
            }
        }

        private void _Control_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Pressing sets Pushed even on a checked checkbox or radio button. Mouse up, leave or
            // key up later decide the next state.
            buttonState = System.Windows.Forms.ButtonState.Pushed;
            clicked = true;
            if (!_CargandoEstilo)
            {
                _Control.Invalidate();
            }
        }

        private void _Control_MouseLeave(object sender, EventArgs e)
        {
            if ((_Control is ewcheckbox && ((ewcheckbox)_Control).Checked) || (_Control is ewradiobutton && ((ewradiobutton)_Control).Checked))
            {
                buttonState = System.Windows.Forms.ButtonState.Checked;
            }
            else
            {
                buttonState = System.Windows.Forms.ButtonState.Inactive;
            }
            if (!_CargandoEstilo)
            {
                _Control.Invalidate();
            }
        }

        private void _Control_MouseEnter(object sender, EventArgs e)
        {
            if ((_Control is ewcheckbox && ((ewcheckbox)_Control).Checked) || (_Control is ewradiobutton && ((ewradiobutton)_Control).Checked))
            {
                buttonState = System.Windows.Forms.ButtonState.Checked;
            }
            else
            {
                buttonState = System.Windows.Forms.ButtonState.Normal;
            }
            if (!_CargandoEstilo)
            {
                _Control.Invalidate();
            }
        }

        private void _Control_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
             // Only Space and Enter end a keyboard press. Other keys leave both the state and
             // clicked untouched.
             if ((e.KeyValue == (int)Keys.Space) || (e.KeyValue == (int)Keys.Enter))
            {
                if ((_Control is ewcheckbox && ((ewcheckbox)_Control).Checked) || (_Control is ewradiobutton && ((ewradiobutton)_Control).Checked))
                {
                buttonState = System.Windows.Forms.ButtonState.Checked;
                    
                }
                else
                {
                    buttonState = System.Windows.Forms.ButtonState.Inactive;
                }                
                clicked = false;
                if (!_CargandoEstilo)
                {
                    _Control.Invalidate();
                }
            }
        }

        private void _Control_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(!_Control.Enabled){ return;} //Aquí que no se haga el resto por si el control no está accesible.
             // Space or Enter acts like a mouse press and sets Pushed and clicked.
             if (e.KeyValue == (int)Keys.Space || (e.KeyValue == (int)Keys.Enter))
            {
                buttonState = System.Windows.Forms.ButtonState.Pushed;
                clicked = true;
                if (!_CargandoEstilo)
                {
                    _Control.Invalidate();
                }
            }            
        }
        private void _Control_BackColorChanged(object sender, EventArgs e)
        {
            // A change made while _AplicandoEstilo is set is not stored as the default background.
            // Any other change becomes the new default. The repaint here ignores _CargandoEstilo.
            if (!_AplicandoEstilo)
            {
                _oDefaultColorFondo = _Control.BackColor;
            }
            _Control.Invalidate();
        }

        private void _Control_Paint(object sender, PaintEventArgs e)
        {

        }

        public override void _CargarEstilo(string tcClasseBase= "")
        {
            // The base style loads first. After that, the attached label, if there is one, reloads
            // its own style.
            base._CargarEstilo(tcClasseBase);
            if (_oewlabel != null) { _oewlabel._PropiedadesDeEstilos._CargarEstilo(); }
        }
    }
}
