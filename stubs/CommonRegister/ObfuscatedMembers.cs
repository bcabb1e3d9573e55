// Stand-in for the obfuscator-generated halves of two partial converters (compiled into CommonRegister):
// the members their Convert methods call do nothing.
namespace CommonRegister.Converters
{
    internal partial class UserEmailWidthConverter
    {
        private static void B3KqXiocf6fpc2CM0Xa(object converter) { }
    }

    internal partial class PermissionInfoConverter
    {
        private static void fMuPAOo1IJbMdI2t1We(object converter) { }
    }
}
