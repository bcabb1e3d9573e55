// Stand-in for the maker's licence hook called by IxdeNia's link controls: it grants nothing and returns.
public static class TSPurChase
{
    public static void GetTsLicense() { }
}
