// Stand-in for the protector's hidden-string store. It holds no strings and answers every key
// with an empty string, so patterns, culture names and separators asked for here are empty.
namespace RSFGt6BZaLp6rJTlkN
{
    using System;

    internal static class StringResources
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string mpWWLOJrkP(int key)
        {
            return String.Empty;
        }
    }
}
