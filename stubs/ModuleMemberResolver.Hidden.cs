// Stand-in for the protector's hidden call in ModuleMemberResolver's instance constructor. A
// plain build has nothing for it to do, so it does nothing.
namespace DelegateBinding
{
    internal partial class ModuleMemberResolver
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void axFnM2vsjipH8xqCqjV(object o)
        {
        }
    }
}
