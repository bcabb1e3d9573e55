// Stand-in for the ip2region lookup library (not served by a registry here): IxdeNia only declares a property of
// this type and never calls it.
namespace ip2region
{
    public class DbSearcher { }
}
