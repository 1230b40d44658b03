#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	// Contracts of the data classes and of cBaseApiService. Their classes hold only fields, so
	// the contracts have no members.
	public interface IcBaseApiService : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface Ix__array_info : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWSI__MetaDetails : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_Master : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	/// <summary>
	/// IcWD_Users and the six IcWD_Authsession contracts that follow extend IcWD_Master, so code
	/// typed against IcWD_Master accepts any of them.
	/// </summary>
	public interface IcWD_Users : IcWD_Master { }
	public interface IcWD_Authsession : IcWD_Master { }
	public interface IcWD_Authsession_GetAuthSession : IcWD_Master { }
	public interface IcWD_Authsession_GetUsuarios : IcWD_Master { }
	public interface IcWD_Authsession_TokenData : IcWD_Master { }
	public interface IcWD_Authsession_TokenPayload : IcWD_Master { }
	public interface IcWD_Authsession_TokenPayload_cs : IcWD_Master { }
	/// <summary>
	/// These IcWSI_ Authsession contracts take IVarLookupFunClass directly, unlike IcWSI_DocSeg,
	/// IcWSI_DocSegLis and the two Melretro IcWSI_ contracts, which extend IcWSI_Master.
	/// </summary>
	public interface IcWSI_Authsession_TokenPayload : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWSI_Authsession_TokenPayload_cs : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWSI_Authsession_Usuario : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_TarMelretroAmp : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_DocSeg_Id : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	/// <summary>
	/// IcWD_DocSeg extends IcWD_DocSeg_Id, so an IcWD_DocSeg can be used wherever IcWD_DocSeg_Id is
	/// expected.
	/// </summary>
	public interface IcWD_DocSeg : IcWD_DocSeg_Id { }
	public interface IcWSI_DocSeg : IcWSI_Master { }
	public interface IcWSI_DocSegLis : IcWSI_Master { }
	public interface IcWD_Asegurado : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_CliCCC : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_MelretroRiesgoAutonomo : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_MelretroTarProdAutonomoBase : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	/// <summary>
	/// Only this contract extends IcWD_MelretroTarProdAutonomoBase; the Cot, Flex, Gar and PPago
	/// contracts stand on their own.
	/// </summary>
	public interface IcWD_MelretroTarProdAutonomo : IcWD_MelretroTarProdAutonomoBase { }
	public interface IcWD_MelretroTarProdAutonomoCot : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_MelretroTarProdAutonomoFlex : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_MelretroTarProdAutonomoGar : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWD_MelretroTarProdAutonomoPPago : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass { }
	public interface IcWSI_MelretroRiesgoAutonomo : IcWSI_Master { }
	public interface IcWSI_MelretroTarProdAutonomo : IcWSI_Master { }
}
#pragma warning restore 108
#pragma warning restore 114
