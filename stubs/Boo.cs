// Stand-in for the Boo and UnityScript runtimes that the converted scripts name: only the string join of op_Addition.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object op_Addition(object left, object right) => string.Concat(left, right);
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
	}
}
