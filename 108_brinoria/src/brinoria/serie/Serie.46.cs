using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.comprasabonos;
using brinoria.comunes;
using brinoria.compras.albaran;
using brinoria.compras.parametros;
using brinoria.db;
using brinoria.declaraciones.utilidades;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.scripts;
using brinoria.serie.Forms;
using brinoria.serie.Ubi3;
using brinoria.functions;
using brinoria.cotizaciones;
using brinoria.comunes.utilidades;
using pro_comunes;
using brinoria.comunes.comObjetos;
using brinoria.venver;
using brinoria.presentacionventa;
using brinoria.presentacionventaAbstract;
using pro_comunesAbstract;
using brinoria.comunes.cuentascliente;
using brinoria.architecture.cross.pro_comunes;
using brinoria.comunes.registosActualizacion;
using brinoria.ficheros.ficlotes;
using static brinoria.declaraciones.utilidades.Dependencias_modelo;
using brinoria.comunes.comObjetosAbstract;
using brinoria.pedidoscompra;
using brinoria.services.proxy.v3;
using sage.v50.controller.serielote.model;
using brinoria.comprasabonosAbstract;

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
    }
}
