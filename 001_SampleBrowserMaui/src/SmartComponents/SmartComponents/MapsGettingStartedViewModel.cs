using System.Collections.ObjectModel;
using System.Globalization;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using Syncfusion.Maui.Maps;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents.Model
{
    /// <summary>
    /// The details of a place that the search found.
    /// </summary>
    public class PlaceDetails
    {
        /// <summary>Gets or sets the place's name.</summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>Gets or sets the place's address.</summary>
        public string Address { get; set; } = string.Empty;

        /// <summary>Gets or sets the place's phone number, if known.</summary>
        public string? PhoneNo { get; set; }

        /// <summary>Gets or sets the place's email address, if known.</summary>
        public string? EmailId { get; set; }
    }

    /// <summary>
    /// A marker of a place that the search found.
    /// </summary>
    public class CustomMarker : MapMarker
    {
        /// <summary>Gets or sets the place's details.</summary>
        public PlaceDetails? Colleges { get; set; }

        /// <summary>Gets or sets a value indicating whether the place has contact details.</summary>
        public bool HasData { get; set; }
    }

    /// <summary>
    /// The view model of the maps sample: the markers of the places that the search finds. The
    /// search asks the AI chat service for the places; without the service's credentials it shows
    /// the sample's offline places.
    /// </summary>
    public class MapsGettingStartedViewModel
    {
        /// <summary>
        /// The places shown when the AI chat service cannot be asked: hospitals in New York.
        /// </summary>
        private static readonly (string Name, string Address, double Latitude, double Longitude)[] OfflinePlaces =
        {
            ("NewYork-Presbyterian Hospital", "525 East 68th Street, New York, NY 10065", 40.7644, -73.9545),
            ("Mount Sinai Hospital", "1468 Madison Avenue, New York, NY 10029", 40.7900, -73.9526),
            ("NYU Langone Health", "550 First Avenue, New York, NY 10016", 40.7421, -73.9740),
            ("Bellevue Hospital", "462 First Avenue, New York, NY 10016", 40.7392, -73.9754),
            ("Lenox Hill Hospital", "100 East 77th Street, New York, NY 10075", 40.7737, -73.9606),
        };

        private readonly AzureAIService service = new AzureAIService();

        /// <summary>
        /// Gets the markers of the places found.
        /// </summary>
        public ObservableCollection<MapMarker> Markers { get; } = new ObservableCollection<MapMarker>();

        /// <summary>
        /// Gets a value indicating whether the last search showed the offline places.
        /// </summary>
        public bool IsOffline { get; private set; }

        /// <summary>
        /// Finds the places of a query and shows a marker for each.
        /// </summary>
        /// <param name="query">The query, such as "Hospitals in New York".</param>
        /// <returns>The search.</returns>
        public async Task SearchAsync(string query)
        {
            this.IsOffline = !this.service.IsCredentialValid;
            var places = this.IsOffline ? OfflinePlaces.Select(place => new CustomMarker
            {
                Latitude = place.Latitude,
                Longitude = place.Longitude,
                Colleges = new PlaceDetails { Name = place.Name, Address = place.Address },
            }).ToList() : ParsePlaces(await this.service.GetAnswerAsync(
                $"List places for \"{query}\" as a JSON array of objects with the fields Name, Address, PhoneNo, EmailId, Latitude and Longitude, and nothing else."));

            this.Markers.Clear();
            foreach (var place in places)
            {
                this.Markers.Add(place);
            }
        }

        private static List<CustomMarker> ParsePlaces(string answer)
        {
            var json = answer.Substring(Math.Max(0, answer.IndexOf('[')));
            using var document = JsonDocument.Parse(json.Substring(0, json.LastIndexOf(']') + 1));
            return document.RootElement.EnumerateArray().Select(place =>
            {
                string? Text(string name) => place.TryGetProperty(name, out var value) ? value.ToString() : null;
                var details = new PlaceDetails { Name = Text("Name") ?? string.Empty, Address = Text("Address") ?? string.Empty, PhoneNo = Text("PhoneNo"), EmailId = Text("EmailId") };
                return new CustomMarker
                {
                    Latitude = double.Parse(Text("Latitude") ?? "0", CultureInfo.InvariantCulture),
                    Longitude = double.Parse(Text("Longitude") ?? "0", CultureInfo.InvariantCulture),
                    Colleges = details,
                    HasData = !string.IsNullOrEmpty(details.PhoneNo) || !string.IsNullOrEmpty(details.EmailId),
                };
            }).ToList();
        }
    }

    /// <summary>
    /// The client of the AI chat service that answers the search. The sample ships without the
    /// service's endpoint, deployment and key, so it cannot ask the service.
    /// </summary>
    internal sealed class AzureAIService
    {
        private const string Endpoint = "";
        private const string DeploymentName = "";
        private const string Key = "";

        /// <summary>
        /// Gets a value indicating whether the service's endpoint, deployment and key are set.
        /// </summary>
        internal bool IsCredentialValid => Endpoint.Length > 0 && DeploymentName.Length > 0 && Key.Length > 0;

        /// <summary>
        /// Asks the chat service a question.
        /// </summary>
        /// <param name="prompt">The question.</param>
        /// <returns>The service's answer.</returns>
        internal async Task<string> GetAnswerAsync(string prompt)
        {
            using var client = new HttpClient();
            client.DefaultRequestHeaders.Add("api-key", Key);
            var body = JsonSerializer.Serialize(new { messages = new[] { new { role = "user", content = prompt } } });
            var response = await client.PostAsync($"{Endpoint}/openai/deployments/{DeploymentName}/chat/completions?api-version=2024-02-01", new StringContent(body, Encoding.UTF8, "application/json"));
            using var answer = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
            return answer.RootElement.GetProperty("choices")[0].GetProperty("message").GetProperty("content").GetString() ?? string.Empty;
        }
    }
}
