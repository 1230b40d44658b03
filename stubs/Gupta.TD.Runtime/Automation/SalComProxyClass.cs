// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// a plain stand-in for COM automation. There is no COM server here: objects are never created,
// Invoke fails (returns false), arguments pushed are dropped and the Pop* calls give empty values.
namespace Gupta.TD.Runtime.Automation
{
	using Gupta.TD.Runtime.SalSystem;

	// Invoke kinds: 1 method, 2 property get, 4 property put, 8 property put by reference.
	public enum InvokeFlags
	{
		INVOKE_FUNC = 1,
		INVOKE_PROPERTYGET = 2,
		INVOKE_PROPERTYPUT = 4,
		INVOKE_PROPERTYPUTREF = 8
	}

	public class SalVariant
	{
	}

	public class SalComProxyClass
	{
		public string ClassGUID { get; set; }

		public bool CoClassCreateObject() { return false; }
		public bool CoClassCreateObjectEx(string host) { return false; }
		public bool CoClassRelease() { return true; }
		public bool CoClassGetInterface(ref SalComProxyClass proxy, string iid) { return false; }

		public bool Invoke(string member, int flags) { return false; }
		public void FlushArgs() { }

		public bool PushString(string value) { return true; }
		public bool PushStringByRef(string value) { return true; }
		public bool PushNumber(SalDecimal value, int varType) { return true; }
		public bool PushBoolean(bool value) { return true; }
		public bool PushVariant(SalVariant value) { return true; }
		public bool PushObject(SalComProxyClass value) { return true; }
		public bool PushObjectByRef(SalComProxyClass value) { return true; }

		// index -1 is the return value, 0..n the n-th argument passed by reference.
		public bool PopString(int index, out string value) { value = ""; return false; }
		public bool PopNumber(int index, out SalDecimal value) { value = 0; return false; }
		public bool PopBoolean(int index, out bool value) { value = false; return false; }
		public bool PopVariant(int index, SalVariant target) { return false; }
		public bool PopObject(int index, SalComProxyClass target) { return false; }
	}
}
