/*
 * Binds delegate fields by resolving metadata tokens against the manifest module of the assembly
 * that declares this class. The static constructor runs the bootstrap and then caches that module
 * in LoadedModule. BindDelegateFields turns a TypeDef row number into a type. For each of that
 * type's public fields, it derives a method token from the field's own token, builds a delegate of
 * that type over the resolved method, and stores it in the field. The small static helpers take
 * object parameters and cast them back to their reflection types.
 */
namespace DelegateBinding
{
    using System;

    internal partial class ModuleMemberResolver
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ModuleMemberResolver()
        {
            // The bootstrap runs before LoadedModule is assigned, so it is done before any member
            // of this class can use the module.
            EnsureInitialized();
            // Every token that BindDelegateFields resolves goes through this module, so those
            // tokens must come from this same assembly.
            LoadedModule = GetManifestModule(GetTypeFromHandle(typeof(ModuleMemberResolver).TypeHandle).Assembly);
        }

        internal delegate void ObjectCallback(object o);

        internal static object LoadedModule;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BindDelegateFields(int typeRow)
        {
            // 0x02000000 is the TypeDef table in ECMA-335 metadata tokens, so typeRow is a row
            // number. For example, 5 becomes token 0x02000005.
            Type type = ResolveType(LoadedModule, 0x02000000 + typeRow);
            System.Reflection.FieldInfo[] fields = type.GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                System.Reflection.FieldInfo field = fields[i];
                // A field token lies in table 0x04, so adding 0x06000000 moves it to table 0x0A,
                // the MemberRef table, keeping the same row. For example, field token 0x04000003
                // resolves the method at MemberRef row 3. The cast throws if that member is a
                // constructor rather than a method.
                System.Reflection.MethodInfo method = (System.Reflection.MethodInfo)ResolveMethod(LoadedModule, GetMetadataToken(field) + 0x06000000);
                // The resolved type itself is passed as the delegate type, so it must derive from
                // Delegate and match each method's signature. The null target suits only static
                // fields.
                SetFieldValue(field, null, CreateDelegate(type, method));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModuleMemberResolver()
        {
            EnsureInitialized();
            axFnM2vsjipH8xqCqjV(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Type ResolveType(object e, int o)
        {
            return ((System.Reflection.Module)e).ResolveType(o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMetadataToken(object e)
        {
            return ((System.Reflection.MemberInfo)e).MetadataToken;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ResolveMethod(object e, int o)
        {
            return ((System.Reflection.Module)e).ResolveMethod(o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            k6R8dn4UL5QSdexS49.RuntimeBootstrap.KX9UAhPzD0rRy();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateDelegate(Type e, object o)
        {
            return Delegate.CreateDelegate(e, (System.Reflection.MethodInfo)o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetManifestModule(object e)
        {
            return ((System.Reflection.Assembly)e).ManifestModule;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFieldValue(object e, object o, object t)
        {
            ((System.Reflection.FieldInfo)e).SetValue(o, t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDisabled()
        {
            // Always returns false.
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
        {
            return Type.GetTypeFromHandle(e);
        }
    }
}
