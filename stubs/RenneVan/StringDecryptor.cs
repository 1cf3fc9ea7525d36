// Stand-in for the maker's string protection (RenneVan library, not available here).
// It decodes nothing: the hidden text is handed back exactly as it is given.
namespace RenneVan
{
    public static class StringDecryptor
    {
        public static string __ds(string s)
        {
            return s;
        }
    }
}
