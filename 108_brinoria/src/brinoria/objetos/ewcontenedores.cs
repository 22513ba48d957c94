/*
 * Container controls whose _Clonar builds a new instance of the same type. Each child is cloned by
 * calling that child's own public _Clonar through reflection, and the copies are parented to the
 * new container. Writable public properties are then copied across. A child without _Clonar makes
 * the whole clone throw. The split container puts children back into the matching panel. The table
 * layout also copies row and column styles and each child's cell and spans. These two log
 * per-property copy failures instead of letting them escape.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class ewLine : ewLinebase
    {
    }

    public class ewRecuadro : ewRecuadrobase
    {
    }

    public class ewprogressbar : ewprogressbarbase
    {
    }

    public class ewpanel : ewpanelbase
    {
        /// <summary>
        /// Children are cloned first, then properties. Controls has no setter, so the property pass
        /// cannot replace the cloned children.
        /// </summary>
        public ewpanel _Clonar()
        {
            ewpanel loClon = new ewpanel();

            if (this.HasChildren)
            {
                foreach (object loControl in this.Controls)
                {
                    Type loTipo = loControl.GetType();
                    // The lookup is by name only, so the child type must expose a single public
                    // _Clonar. Its result must be a Control or the cast throws.
                    MethodInfo loMetodo = loTipo.GetMethod("_Clonar");
                    Activator.CreateInstance(loTipo);
                    if (loMetodo != null)
                    {
                        ((Control)loMetodo.Invoke(loControl, new object[0])).Parent = loClon;
                    }
                    else
                    {
                        throw new Exception("Hi, Developer... no hay método clonar para un control de tipo: " + loControl.ToString());
                    }
                }
            }

            // Copies every writable public property of ewpanel except WindowTarget and
            // _PropiedadesDeEstilos. A getter or setter that throws here escapes the clone, since
            // this loop has no catch.
            foreach (PropertyInfo loPropiedad in typeof(ewpanel).GetProperties())
            {
                if (loPropiedad.CanWrite && loPropiedad.Name != "WindowTarget" && loPropiedad.Name != "_PropiedadesDeEstilos")
                {
                    loPropiedad.SetValue(loClon, loPropiedad.GetValue(this, null), null);
                }
            }

            return loClon;
        }
    }

    [Serializable]
    public class ewsplitcontainer : ewsplitcontainerbase
    {
        /// <summary>
        /// The panels themselves are not recreated: the new container already has its own Panel1
        /// and Panel2, so only their contents are cloned into them.
        /// </summary>
        public ewsplitcontainer _Clonar()
        {
            ewsplitcontainer loClon = new ewsplitcontainer();

            if (this.HasChildren)
            {
                foreach (object loControl in Controls)
                {
                    if (loControl is SplitterPanel)
                    {
                        // Any SplitterPanel that is not this container's Panel1 has its children
                        // placed in the clone's Panel2.
                        Control loDestino = loControl == this.Panel1 ? loClon.Panel1 : loClon.Panel2;
                        foreach (object loHijo in ((Control)loControl).Controls)
                        {
                            MethodInfo loMetodoHijo = loHijo.GetType().GetMethod("_Clonar");
                            if (loMetodoHijo == null)
                            {
                                throw new Exception("Hi, Developer... no hay método clonar para un control de tipo: " + loHijo.ToString());
                            }
                            ((Control)loMetodoHijo.Invoke(loHijo, new object[0])).Parent = loDestino;
                        }
                        // Skips the generic branch, so a SplitterPanel is never cloned as a
                        // separate child.
                        continue;
                    }
                    Type loTipo = loControl.GetType();
                    MethodInfo loMetodo = loTipo.GetMethod("_Clonar");
                    Activator.CreateInstance(loTipo);
                    if (loMetodo != null)
                    {
                        ((Control)loMetodo.Invoke(loControl, new object[0])).Parent = loClon;
                    }
                    else
                    {
                        throw new Exception("Hi, Developer... no hay método clonar para un control de tipo: " + loControl.ToString());
                    }
                }
            }

            // Only public instance properties are copied, skipping LayoutSettings, WindowTarget
            // and _PropiedadesDeEstilos. A property whose get or set throws is logged through
            // Registrar_Error, and the copy moves on to the next one.
            foreach (PropertyInfo loPropiedad in typeof(ewsplitcontainer).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (loPropiedad.CanWrite)
                {
                    string lcNombre = loPropiedad.Name;
                    if (lcNombre != "LayoutSettings" && lcNombre != "WindowTarget" && lcNombre != "_PropiedadesDeEstilos")
                    {
                        try
                        {
                            loPropiedad.SetValue(loClon, loPropiedad.GetValue(this, null), null);
                        }
                        catch (Exception loEx)
                        {
                            brinoria.db.DB.Registrar_Error(loEx);
                        }
                    }
                }
            }

            return loClon;
        }

        public object Clone()
        {
            return _Clonar();
        }
    }

    [Serializable]
    public class ewFlowLayoutPanel : FlowLayoutPanel
    {
        public ewFlowLayoutPanel _Clonar()
        {
            ewFlowLayoutPanel loClon = new ewFlowLayoutPanel();

            if (this.HasChildren)
            {
                foreach (object loControl in this.Controls)
                {
                    Type loTipo = loControl.GetType();
                    // The empty type array limits the lookup to a parameterless _Clonar, so
                    // overloads with parameters are ignored.
                    MethodInfo loMetodo = loTipo.GetMethod("_Clonar", new Type[0]);
                    Activator.CreateInstance(loTipo);
                    if (loMetodo != null)
                    {
                        ((Control)loMetodo.Invoke(loControl, new object[0])).Parent = loClon;
                    }
                    else
                    {
                        throw new Exception("Hi, Developer... no hay método clonar para un control de tipo: " + loControl.ToString());
                    }
                }
            }

            foreach (PropertyInfo loPropiedad in typeof(ewFlowLayoutPanel).GetProperties())
            {
                if (loPropiedad.CanWrite && loPropiedad.Name != "WindowTarget" && loPropiedad.Name != "_PropiedadesDeEstilos")
                {
                    loPropiedad.SetValue(loClon, loPropiedad.GetValue(this, null), null);
                }
            }

            return loClon;
        }
    }

    [Serializable]
    public class ewtablelayoutpanel : ewtablelayoutpanelbase, ICloneable
    {
        /// <summary>
        /// Backing store for _ReadOnly; here it is only stored and returned.
        /// </summary>
        private bool _bReadOnly;

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(false)]
        [Description("Bloquea el control. (Todavía no hace nada)")]
        [Localizable(false)]
        [Browsable(true)]
        public virtual bool _ReadOnly
        {
            get
            {
                return _bReadOnly;
            }
            set
            {
                _bReadOnly = value;
            }
        }

        public ewtablelayoutpanel _Clonar()
        {
            ewtablelayoutpanel loClon = new ewtablelayoutpanel();

            // A new panel's default styles are cleared so the clone ends with exactly the source's
            // styles, in order. Each style is rebuilt rather than shared, so editing one panel's
            // styles later does not change the other's.
            loClon.RowStyles.Clear();
            foreach (RowStyle loEstiloFila in this.RowStyles)
            {
                loClon.RowStyles.Add(new RowStyle(loEstiloFila.SizeType, loEstiloFila.Height));
            }
            loClon.ColumnStyles.Clear();
            foreach (ColumnStyle loEstiloColumna in this.ColumnStyles)
            {
                loClon.ColumnStyles.Add(new ColumnStyle(loEstiloColumna.SizeType, loEstiloColumna.Width));
            }

            if (this.HasChildren)
            {
                foreach (object loControl in Controls)
                {
                    Type loTipo = loControl.GetType();
                    MethodInfo loMetodo = loTipo.GetMethod("_Clonar");
                    Activator.CreateInstance(loTipo);
                    if (loMetodo != null)
                    {
                        Control loHijoClon = (Control)loMetodo.Invoke(loControl, new object[0]);
                        loHijoClon.Parent = loClon;
                        // Cell position and column and row spans are read from the source child
                        // and applied to its copy. A child at column 1, row 2 spanning 2 columns
                        // lands in the same cell with the same span.
                        loClon.SetCellPosition(loHijoClon, this.GetCellPosition((Control)loControl));
                        loClon.SetColumnSpan(loHijoClon, this.GetColumnSpan((Control)loControl));
                        loClon.SetRowSpan(loHijoClon, this.GetRowSpan((Control)loControl));
                    }
                    else
                    {
                        throw new Exception("Hi, Developer... no hay método clonar para un control de tipo: " + loControl.ToString());
                    }
                }
            }

            // Uses the same filtered, error-logging property copy as the split container, run
            // after the styles and children are in place.
            foreach (PropertyInfo loPropiedad in typeof(ewtablelayoutpanel).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (loPropiedad.CanWrite)
                {
                    string lcNombre = loPropiedad.Name;
                    if (lcNombre != "LayoutSettings" && lcNombre != "WindowTarget" && lcNombre != "_PropiedadesDeEstilos")
                    {
                        try
                        {
                            loPropiedad.SetValue(loClon, loPropiedad.GetValue(this, null), null);
                        }
                        catch (Exception loEx)
                        {
                            brinoria.db.DB.Registrar_Error(loEx);
                        }
                    }
                }
            }

            return loClon;
        }

        /// <summary>
        /// Implements ICloneable by returning what _Clonar returns.
        /// </summary>
        public object Clone()
        {
            return _Clonar();
        }
    }

    public class ewtablelayoutpanelPages : ewtablelayoutpanel
    {
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The line is drawn after the base background so the background does not paint over
            // it.
            base.OnPaintBackground(pevent);
            DrawLine(pevent);
        }

        /// <summary>
        /// Draws a 2-pixel line in a fixed HTML colour across the full client width, 3 pixels above
        /// the bottom. With a client height of 40, the line runs along y = 37.
        /// </summary>
        private void DrawLine(PaintEventArgs pevent)
        {
            Rectangle loRect = this.ClientRectangle;
            using (Pen loPen = new Pen(ColorTranslator.FromHtml("#E6EBED")))
            {
                loPen.Width = 2f;
                pevent.Graphics.DrawLine(loPen, loRect.Left, loRect.Bottom - 3, loRect.Right, loRect.Bottom - 3);
            }
        }
    }
}
