/*
 * Two modes internal to this assembly: Hide is 0 and IncreaseSize 1.
 */
using brinoria.formul.ButtonTittle.Utils;

namespace brinoria.formul.ButtonTittle
{
    enum SpillOverMode { Hide, IncreaseSize };
}
