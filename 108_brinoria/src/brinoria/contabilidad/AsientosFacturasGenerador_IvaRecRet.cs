using System.Data.OleDb;

using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;


namespace brinoria.contabilidad
{
    using brinoria.formul;
}
