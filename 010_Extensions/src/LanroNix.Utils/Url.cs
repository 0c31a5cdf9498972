namespace LanroNix.Utils
{
    /// <summary>
    /// URL yardımcıları.
    /// </summary>
    public static class Url
    {
        /// <summary>
        /// İki parçayı tek bir "/" ile birleştirir: ("http://h/api/", "/auth") -> "http://h/api/auth".
        /// </summary>
        public static string Combine(string baseUrl, string relativeUrl)
        {
            if (string.IsNullOrWhiteSpace(baseUrl))
                return relativeUrl ?? string.Empty;
            if (string.IsNullOrWhiteSpace(relativeUrl))
                return baseUrl;
            return baseUrl.TrimEnd('/') + "/" + relativeUrl.TrimStart('/');
        }
    }
}
