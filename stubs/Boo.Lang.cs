// Stand-in for the Boo.Lang runtime: a placeholder so that `using Boo.Lang;` resolves. The scripts
// use no type of it.
namespace Boo.Lang
{
	public static class Builtins { }
}
