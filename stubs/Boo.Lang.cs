// Stand-in for the Boo runtime's namespace: Boss1.cs imports it and uses nothing in it. A namespace
// reaches another assembly only with a type in it, so it holds one empty internal class.
namespace Boo.Lang
{
	internal class Builtins { }
}
