/*
 * Gives each added user control its own page in an ewtabcontrol. The inherited AddUserControl
 * calls _AddUserControl to append the page, then _OrderControls to move pages to each control's
 * Position. Validate and Save run the base pass, then _CheckErrors, which selects the tab of the
 * first failing control and shows one combined message. Save validates first and only saves when
 * no control failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.functions;

namespace brinoria.objetos
{
    /// <summary>
    /// Gestiona el control de UserControls agregados al ewTabControl.
    /// Permite añadir una forma dinamica añadir UserControls dentro de un TabIndex del TabControl.
    /// Cada TabControl retorna su ultimo TabIndex con el valor de _CustomTabPage
    /// </summary>
    public class TabControlAddOnsManager : AddOnsUserControlController
    {
        /// <summary>
        /// Restorna el control asignado
        /// </summary>
        public ewtabcontrol _Control { get { return _oControl as ewtabcontrol; } }

        public TabControlAddOnsManager(ewtabcontrol toControl) : base(toControl)
        {
        }

        /// <summary>
        /// The cast cannot fail here because the inherited AddUserControl has already rejected
        /// anything that is not a Control. The page is always appended at the end and the method
        /// always returns true.
        /// </summary>
        protected override bool _AddUserControl(Control toControl)
        {
            TabPage loTabPage;
            IAddOnsUserControl loUserControl = (IAddOnsUserControl)toControl;
            loTabPage = new TabPage(loUserControl.TabText);
            // A blank TabName leaves the page with its default name.
            if (!string.IsNullOrWhiteSpace(loUserControl.TabName)) { loTabPage.Name = loUserControl.TabName; }
            loTabPage.Location = new System.Drawing.Point(0, 0);
            loTabPage.Dock = DockStyle.Fill;
            loTabPage.TabIndex = _Control.TabPages.Count;
            //Añadimos el control
            loTabPage.Controls.Add(toControl);
            _Control.TabPages.Add(loTabPage);
            return true;
        }

        /// <summary>
        /// Pages whose TabIndex differs from their control's Position are moved, in Position order.
        /// Example: a page at index 2 with Position 1 is removed (count becomes 2); since 2 &gt; 1
        /// it is reinserted at index 1. If Position is past the remaining pages, the running
        /// counter lnTab is used instead.
        /// </summary>
        protected override void _OrderControls()
        {
            Int32 lnTab = 0;
            TabPage loTabPage;
            foreach (IAddOnsUserControl loUserControl in _CustomUserControls)
            {
                // Only controls whose parent is a TabPage inside this tab control are moved or
                // counted in lnTab.
                if (loUserControl is Control && _Control.Contains(((Control)loUserControl).Parent) && ((Control)loUserControl).Parent is TabPage)
                {
                    loTabPage = ((Control)loUserControl).Parent as TabPage;
                    if (loTabPage.TabIndex != loUserControl.Position)
                    {
                        _Control.TabPages.Remove(loTabPage);
                        loTabPage.TabIndex = _Control.TabPages.Count > loUserControl.Position ? loUserControl.Position : lnTab;
                        _Control.TabPages.Insert(loTabPage.TabIndex, loTabPage);
                    }
                    lnTab++;
                }
            }
            if (_Control.TabPages.Count > 1)
            {
                _Control.SelectedTab = _Control.TabPages[0];
            }
        }

        /// <summary>
        /// Valida que loscontroles añadidos no contienen errores
        /// </summary>
        public override List<IValidationResult> Validate(ActionType toType = ActionType.IgnoreErrors)
        {
            List<IValidationResult> loList = base.Validate(toType);
            _CheckErrors(loList);
            return loList;
        }
        /// <summary>
        /// Comprueba si hay errores retorna false si ha encontrado algun error y e coloca en el apartado correspondiente
        /// </summary>
        protected virtual bool _CheckErrors(List<IValidationResult> loList)
        {
            String lcMessage;
            // One failure shows its own message. Example: two failures give "Se han producido 2
            // errores:" followed by each message on its own line. The result is false even when
            // _ShowMessages suppresses the dialog.
            List<IValidationResult> loErrorList = loList.Where(e => e.Result == false).ToList();
            if (loErrorList.Count() > 0)
            {
                IValidationResult loValidationResult = loErrorList.First();
                if (loValidationResult.UserControl is Control && _Control.Contains(((Control)loValidationResult.UserControl).Parent) && ((Control)loValidationResult.UserControl).Parent is TabPage)
                {
                    _Control.SelectedTab = ((Control)loValidationResult.UserControl).Parent as TabPage;
                }
                lcMessage = loErrorList.Count() == 1 ? loValidationResult.ErrorMessage : String.Format("Se han producido {0} errores: {1}{2}", loErrorList.Count(), Environment.NewLine, String.Join(Environment.NewLine, loErrorList.Select(e => e.ErrorMessage)));
                _ShowMessage(lcMessage);
                return false;
            }
            return true;
        }

        public override List<IValidationResult> Save(ActionType toType = ActionType.IgnoreErrors)
        {
            // base.Validate is called rather than the override, so _CheckErrors runs only once. A
            // failed check returns the validation results instead of save results.
            List<IValidationResult> loList = base.Validate(toType);
            if (_CheckErrors(loList))
            {
                loList = base.Save(toType);
            }
            return loList;
        }
    }
}
