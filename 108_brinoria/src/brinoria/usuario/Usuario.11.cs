using Microsoft.VisualBasic;
using brinoria.articulo;
using brinoria.clase;
using brinoria.db;
using brinoria.drive;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.funciones;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ofertas.ofertas;
using brinoria.ofertas.Services;
using brinoria.services;
using brinoria.zoom;
using brinoria.zooms;
using System.Windows.Forms;

namespace brinoria.usuario
{
    public partial class Usuario : ewbase.ewMante, IManteEntidadComunicados, IUsuario
    {
    }
}
