// Stand-in for the Boo runtime's operators (Boo.Lang.Runtime), which no registry serves.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(string left, string right) => left + right;
	}
}
