#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	// Contracts of the customer, supplier and accounting data classes. Their classes hold only
	// fields, so the contracts have no members.
	public interface IcWD_Cliente : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_Proveedor : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_ConCuenta : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_ConApunte : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWSI_Cliente : IcWSI_Master { }
	public interface IcWSI_ClienteLis : IcWSI_Master { }
	public interface IcWSI_Proveedor : IcWSI_Master { }
	public interface IcWSI_ProveedorLis : IcWSI_Master { }
	public interface IcWSI_ConCuenta : IcWSI_Master { }
	public interface IcWSI_ConCuentaLis : IcWSI_Master { }
	public interface IcWSI_Apunte : IcWSI_Master { }
	public interface IcWSI_ConApunteLis : IcWSI_Master { }
}
#pragma warning restore 108
#pragma warning restore 114
