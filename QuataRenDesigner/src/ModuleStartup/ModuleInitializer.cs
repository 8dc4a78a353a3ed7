/*
 * Calling Initialize does nothing except run the static constructor first, which is also empty;
 * NoInlining on each member stops the JIT from inlining these calls.
 */
namespace ModuleStartup
{
	internal class ModuleInitializer
	{
		private static bool initialized;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ModuleInitializer()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static ModuleInitializer()
		{
		}
	}
}
