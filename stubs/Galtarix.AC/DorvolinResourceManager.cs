/*
 * Stand-in for the resource manager of the maker's common library Galtarix.AC: a module's
 * resource class passes the base name of its resources, which lie in the module's own assembly.
 */
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Galtarix.AC
{
	public class DorvolinResourceManager : ResourceManager
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DorvolinResourceManager(string strBaseName)
			: base(strBaseName, Assembly.GetCallingAssembly())
		{
		}
	}
}
