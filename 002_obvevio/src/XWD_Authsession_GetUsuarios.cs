/*
 * Flat record of one user: ids, login, full name, salutation, first and last names, identity
 * document type and number, birth date, country, province, town, address, postcode, email, mobile,
 * contact method with its label, state with its description, and a linked operator's code, id and
 * name. Every value is a string that starts empty, so any date or number must be set as text by
 * whoever fills the record.
 */
using System.Web.Services;
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cWD_Authsession_GetUsuarios
    /// </summary>
    public class cWD_Authsession_GetUsuarios: cWD_Master, IcWD_Authsession_GetUsuarios
    {
        public string idusuario = string.Empty;
        public string idapiusuarios = string.Empty;
        public string usuario = string.Empty;
        public string nombrecompleto = string.Empty;
        public string tratamiento = string.Empty;
        public string nombre = string.Empty;
        public string apellidos = string.Empty;
        public string tipodoc = string.Empty;
        public string ndocumento = string.Empty;
        public string fnacimiento = string.Empty;
        public string pais = string.Empty;
        public string provincia = string.Empty;
        public string localidad = string.Empty;
        public string domicilio = string.Empty;
        public string cp = string.Empty;
        public string email = string.Empty;
        public string movil = string.Empty;
        public string metodocom = string.Empty;
        public string metodocomlit = string.Empty;
        public string estado = string.Empty;
        public string estadodesc = string.Empty;
        public string codigo_operario = string.Empty;
        public string id_operario = string.Empty;
        public string nombre_operario = string.Empty;
        private IcWD_Authsession_GetUsuarios root;

        #region Construction
        public cWD_Authsession_GetUsuarios()
        {
            root = this;
        }

        public cWD_Authsession_GetUsuarios(IcWD_Authsession_GetUsuarios alternateRoot): base((IcWD_Master) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
