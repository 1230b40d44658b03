using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;
using Gupta.TD.Runtime.Flat;

namespace obvevio
{
	// The members of the application object (IcBaseApp) that the helper classes c_FuncDb and
	// c_FuncSql use through b.App.
	public partial class cBaseApiWS {
		// Schema of the application tables; empty means the default owner.
		public string sCURRENT_SCHEMA = "";
		// Catalogue of tables with a NAME column, set by GetTablasSistema.
		public string sSYSTABLES = "";
		public string sAplicacion = "obvevio";
		// Kind of database: 4 and 28 take the Oracle branches, 0 (PostgreSQL) the plain ones.
		public SalDecimal nBaseDatos = 0;
		public string sUsuario { get { return sErp_UsuarioBBDD; } }
		public virtual SalDecimal GetTablasSistema() {
			sSYSTABLES = "(SELECT UPPER(TABLE_NAME) AS NAME FROM INFORMATION_SCHEMA.TABLES) SYSTABLES";
			return 1;
		}
		public virtual SalDecimal DesconectaHandle(ref SqlHandle hSqlTmp) {
			return Sql.Disconnect(hSqlTmp) ? 1 : 0;
		}
	}
}
