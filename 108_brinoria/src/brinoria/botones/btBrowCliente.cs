/*
 * Configures the customer lookup browser on GESTION, choosing its columns from the wl_torbetro
 * flag and joining each customer to its default contact row. The flag is read twice: once to pick
 * the column set and again at the end to override it.
 */
using System;
using brinoria.@global;
using brinoria.db;

namespace brinoria.botones
{
    public partial class btBrowCliente : btBrowser
    {
        /// <summary>
        /// In Torbetro mode the visible code is clienteerp, and the internal code column is hidden.
        /// </summary>
        protected internal override void _PopulateBrowser()
        {
            base._PopulateBrowser();

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                 _Titulos_Campos = "Código, Nombre, Razón comercial, CIF, Dirección, C.Postal, Población, Provincia, Teléfono, Email";
                 // Phone comes only from the contact table, while email falls back to the
                 // customer's own email when the contact has none.
                 _Campos = "c.clienteerp, c.nombre, c.nombre2, c.cif, c.direccion, c.codpost, c.poblacion, c.provincia, " + DB.SQLNvl("t.telefono", "''") + " as telefono, " + DB.SQLNvl("t.email", "c.email") + " as email ";
                 _Campos_No_Visibles = "CODIGO";
            }
            else
            {
                _Titulos_Campos = "Código, Nombre, Razón comercial, NIF, Email, Teléfono, Dirección, C.Postal, Población, Provincia, Contacto, Mensaje ventas, Bloqueado ventas, Observaciones";
                _Campos = "c.codigo, c.nombre, c.nombre2, c.cif, " + DB.SQLNvl("t.email", "c.email") + " as email, " + DB.SQLNvl("t.telefono", "''") + " as telefono, c.direccion, c.codpost, c.poblacion, c.provincia, t.persona, ";
                _Campos += "Cast(c.mensaje as char(50)) as mensaje, c.bloq_ven, Cast(c.observacio as char(50)) as observacio";
            }
            
            // Only contacts flagged as default are joined, and because this is a left join, a
            // customer with no default contact still shows, with an empty phone.
            _Tabla = "clientes c left join " + DB.SQLDatabase("gestion", "contlf_cli") + " t on c.codigo=t.cliente and t.predet=" + DB.SQLTrue();
            _Campo_Predet = "nombre";
            _Clave = "codigo";
            // Customers with an empty name are never listed.
            _Condicion = "c.nombre <> '' ";
            _DataBase = "GESTION";
            _Titulo = "Listado de clientes";
            NombreMantenimiento = "CLIENTES";

            // This replaces the Torbetro columns set earlier with four plain fields and switches the
            // key to CLIENTEERP; anything needing the earlier list must come before it.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                _Clave = "CLIENTEERP";
                _Campos = "clienteerp,nombre,nombre2,cif";
                 _Titulos_Campos = "Código,Nombre,Razón Comercial,CIF";
            }

            _Codigo = "";
        }

    }
}
