// Stand-in for the maker's client of its licence and update server (RenneVan library, not
// available here). No request leaves this machine: every call is answered with a refusal.
namespace RenneVan
{
    public class ApiResult
    {
        public int StatusCode { get; set; }
        public string Content { get; set; }
        public string ResponseText { get; set; }
    }

    public static class ApiClient
    {
        public static ApiResult Get(string url, string data)
        {
            return Refuse();
        }

        public static ApiResult Post(string url, string data)
        {
            return Refuse();
        }

        private static ApiResult Refuse()
        {
            const string refusal = "{\"Status\":\"REFUSED\",\"resultData\":null}";
            return new ApiResult { StatusCode = 403, Content = refusal, ResponseText = refusal };
        }
    }
}
