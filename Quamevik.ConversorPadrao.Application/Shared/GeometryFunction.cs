/*
 * Turns an address into latitude and longitude with the Google Maps Geocoding API, taking the
 * first result, and returns null instead of throwing on any failure.
 */
using Quamevik.ConversorPadrao.Domain.Models;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace Quamevik.ConversorPadrao.Application.Shared
{
    public class GeometryFunction
    {
        private string vEnder;

        public GeometryFunction(string vEnder)
        {
            this.vEnder = vEnder;
        }

        public Geometry execute()
        {
            var vGeometricoRetorno = new Geometry();

            try
            {
                var vClient = new RestClient("https://maps.googleapis.com/maps/api/geocode");
                // The address fills the {vEnder} URL segment of the request path.
                var vRequest = new RestRequest("json?address={vEnder}&sensor=true&key={key}")
                    .AddParameter("vEnder", vEnder, ParameterType.UrlSegment)
                    .AddParameter("key", "YOUR_GOOGLE_MAPS_API_KEY", ParameterType.UrlSegment);

                dynamic jsonContent = JObject.Parse(vClient.Get(vRequest).Content);
                // An empty results array makes this indexing throw, and the catch turns that into
                // null.
                vGeometricoRetorno.latitude = jsonContent.results[0].geometry.location.lat;
                vGeometricoRetorno.longitude = jsonContent.results[0].geometry.location.lng;

                return vGeometricoRetorno;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
