/*
 * Declares database members that take SQL text or object names and return a bool or a SalDecimal.
 * Two operations come in pairs: an underscore-prefixed form that takes an explicit SqlHandle and
 * an f-prefixed form without one, which leaves the choice of handle to the implementation.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;
using System.Windows;
using System.Security.Cryptography;

namespace obvevio {
    // ________________________________________________________ INTERFAZ ________________________________________________________
    public interface Ic_FuncDb : IVarLookupFunClass {

        /// <summary>
        /// The handle comes last, after the SQL text; fEjecutaComando below has the same signature
        /// without the handle.
        /// </summary>
        SalDecimal _pfEjecutaComando(   string psSql, SqlHandle phSql);
        SalDecimal _pfPermisosUsuarios(  string psObjeto, string psUsuario, SqlHandle phSql, bool pbLopd_PermisosPublic);
        bool ExisteTabla(   string sTabla);
        bool ExisteIndice(  string sIndex);
        SalDecimal ExisteSequence(  string psTabla, string psCampo);
        SalDecimal fPermisosUsuarios( string psObjeto, string psUsuario, bool pbLopd_PermisosPublic);
        SalDecimal ExisteSource(    string psNameSource, string psTypeSource);
        SalDecimal ExisteObject(    string psNameObject, string psType);
        SalDecimal ExisteTriger(    string psNombreTriger);
        SalDecimal ExisteView(  string psNombreView);
        SalDecimal fEjecutaComando( string psSql);
        /// <summary>
        /// The creation SQL and the index SQL arrive as separate strings, together with a comment,
        /// a user name and a bool flag, all by value.
        /// </summary>
        SalDecimal fCrearTabla( string psNombreTabla, string psComentarioTabla, string psUsuario, string psSqlCreate, string psSqlIndex, bool pbLopd_PermisosPublic);
        SalDecimal fBorrarTabla(    string psNombreTabla);

    }


}
