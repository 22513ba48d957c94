using System.Data.OleDb;

using brinoria.datasetbase;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.globalvarius;

using CallaBex.SEPA;

namespace brinoria.contabilidad
{
    using brinoria.formul;
}
