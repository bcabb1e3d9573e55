// Stand-in for the obfuscator runtime and tracer that the shipped assemblies call.
// The string table is not here: KX0HrYNeb returns a placeholder made from the id alone
// (its decimal digits left-padded with '0' to 16 characters), never the hidden text.
namespace cH8IXcwQY4Peh2qpAn
{
    public static class xrUtBVoaXtCT6B0w6a
    {
        public static void Q0omRSdzoydl2() { }
    }
}

namespace vJiGl01UUJfXfNWas3
{
    public static class DyyVDbaRvM1YfIq9il
    {
        public static string KX0HrYNeb(int id) => id.ToString().PadLeft(16, '0');
    }
}

namespace TELDEVIA.Utility
{
    public static class GeneralUtility
    {
        public static void LogCallStack() { }
    }
}
