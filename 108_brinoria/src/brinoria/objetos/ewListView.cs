/*
 * A list view control whose only code is a parameterless constructor that calls the base
 * constructor.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using sage;
using brinoria;
namespace brinoria.objetos
{
    public partial class ewListView : ewListViewbase
    {
        public ewListView() : base()
        {
        }
    }
}
