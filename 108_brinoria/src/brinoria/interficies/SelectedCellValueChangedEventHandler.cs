/*
 * Event delegate signature taking a sender and SelectedCellValueChangedEventArgs.
 */
namespace brinoria.interficies
{
    public delegate void SelectedCellValueChangedEventHandler(object sender, SelectedCellValueChangedEventArgs e);
}
