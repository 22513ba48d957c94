/*
 * Internal kinds of list change, from Cleared at 0 to RangeRemoved at 5.
 */
namespace brinoria.formul.ButtonTittle.Utils
{
    enum ListModification { Cleared, ItemAdded, ItemModified, ItemRemoved, RangeAdded, RangeRemoved }
}
