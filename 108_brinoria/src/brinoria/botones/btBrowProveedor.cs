/*
 * Configures a supplier browser over proveed, left-joined to the contact table contlf_pro on
 * supplier code. Only the contact row with predet true is joined. Suppliers without such a contact
 * still appear, with the t columns empty.
 */
using System;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowProveedor : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        // Email and phone are built through DB.SQLNvl from the contact and supplier columns.
        // mensaje and observacio are cast to char(50), so the grid shows at most fifty characters.
        _Campos = $"p.codigo, p.nombre, p.nombre2, p.cif, {DB.SQLNvl("t.email", "p.email")} as email, {DB.SQLNvl("t.telefono", "''")} as telefono, p.direccion, p.codpost, p.poblacion, p.provincia, t.persona, Cast(p.mensaje as char(50)) as mensaje, Cast(p.observacio as char(50)) as observacio";
        _Clave = "CODIGO";
        // Suppliers with a blank name are left out.
        _Condicion = " p.nombre <> '' ";
        _DataBase = "GESTION";
        _Tabla = $"proveed p left join {DB.SQLDatabase("gestion", "contlf_pro")} t on p.codigo=t.proveedor and t.predet={DB.SQLTrue()}";
        _Titulo = "Listado de proveedores";
        // The two heading lists differ only in the fourth title, CIF or NIF, chosen by
        // wl_torbetro. Keep both in step with the thirteen fields.
        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
        {
            _Titulos_Campos = "Código, Nombre, Razón comercial, CIF, Email, Teléfono, Dirección, C.Postal, Población, Provincia, Contacto, Mensaje compras, Observaciones";
        }
        else
        {
            _Titulos_Campos = "Código, Nombre, Razón comercial, NIF, Email, Teléfono, Dirección, C.Postal, Población, Provincia, Contacto, Mensaje compras, Observaciones";
        }
        NombreMantenimiento = "PROVEED";
        _Codigo = "";
    }
}
