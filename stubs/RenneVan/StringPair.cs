// Stand-in for the maker's pair type (RenneVan library, not available here): two values sent
// together as one JSON object.
namespace RenneVan
{
    public class StringPair<T1, T2>
    {
        public T1 First { get; set; }
        public T2 Second { get; set; }

        public StringPair(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }
    }
}
