// Stand-in for the protector's runtime start-up, which the protected build ran before its own
// code. A plain build has nothing to start, so the call does nothing.
namespace k6R8dn4UL5QSdexS49
{
    internal static class RuntimeBootstrap
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void KX9UAhPzD0rRy()
        {
        }
    }
}
