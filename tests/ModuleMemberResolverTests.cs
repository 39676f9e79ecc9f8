namespace Tests
{
    using System.Reflection;
    using DelegateBinding;
    using Xunit;

    public class ModuleMemberResolverTests
    {
        [Fact]
        public void ResolvesThisAssemblyAndBindsATypeWithoutPublicFields()
        {
            new ModuleMemberResolver();
            Module module = typeof(ModuleMemberResolver).Assembly.ManifestModule;
            Assert.Same(module, ModuleMemberResolver.LoadedModule);

            // A delegate type has no public fields, so its row resolves and nothing is bound.
            int row = typeof(ModuleMemberResolver.ObjectCallback).MetadataToken - 0x02000000;
            ModuleMemberResolver.BindDelegateFields(row);
        }
    }
}
