// Stand-in for the Boo runtime's RuntimeServices (Boo.Lang is not served): the two operators the
// scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's + with a string on one side: the two joined as text.</summary>
		public static string op_Addition(object lhs, object rhs) => string.Concat(lhs, rhs);

		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
	}
}
