/*
 * Manages the labels of one _TypeLabel. It loads them into _Labels, creates, checks by text,
 * saves, deletes, shows, designs and prints them.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.interficies
{
    public interface ILabelsManager
    {
        string _TypeLabel { get; set; }
        List<ILabel> _Labels { get; }
        ILabel _NewLabel(string text);
        bool _Save(ILabel toLabel);
        bool _Delete(ILabel toLabel);
        bool ExistsLabel(string text);
        void _Load();
        DialogResult _Show(ILabel toLabel);
        void _Design(ILabel toLabel);
        bool _Print(ILabel toLabel);
    }
}
