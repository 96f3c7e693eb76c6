/*
 * Registers the DefaultApi route (api, then controller, action and an optional id) and adds
 * text/html to the JSON formatter's media types, so requests accepting text/html can be answered
 * with JSON.
 */
using System.Web.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;

namespace BelroVan.App_Start
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            //Web API routes
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

            config.Formatters.JsonFormatter.SupportedMediaTypes.Add(new MediaTypeHeaderValue("text/html"));
        }
    }
}
