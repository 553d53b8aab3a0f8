// Stand-in for the GPS address web service's proxy (web reference GeoLocation), used by the push-data service: it finds no address.
namespace GeoLocation
{
    public class WebService
    {
        public string GetGPSLocation(string latitude, string longitude)
        {
            return "";
        }
    }
}
