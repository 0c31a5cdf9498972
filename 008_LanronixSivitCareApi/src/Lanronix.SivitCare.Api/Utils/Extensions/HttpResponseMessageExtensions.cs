/*
 * Streams an HTTP response body into a JSON deserializer instead of reading it into a string
 * first.
 */
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Utils.Extensions
{
    public static class HttpResponseMessageExtensions
    {
        /// <summary>
        /// Yanıt gövdesindeki JSON değeri T olarak okur (karmedapi yanıtları).
        /// </summary>
        public static async Task<T> GetResultAsync<T>(this HttpResponseMessage response)
        {
            await using var stream = await response.Content.ReadAsStreamAsync();
            // Web defaults make property names case-insensitive and camelCase.
            return await JsonSerializer.DeserializeAsync<T>(stream, new JsonSerializerOptions(JsonSerializerDefaults.Web));
        }
    }
}
