/*
 * Sets up the MVC application at start: it registers areas, adds a global HandleErrorAttribute
 * filter, and registers the routes.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace MDT_MonitoringService_MVCDemo
{
    // Hinweis: Anweisungen zum Aktivieren des klassischen IIS6- oder IIS7.0-Modus
    // finden Sie unter "http://go.microsoft.com/?LinkId=9394801".

    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handlers skip routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // With these defaults, a request to / or to /MDTMonitorEvent runs PostEvent, and id
            // may be left out.
            routes.MapRoute("Default", "{controller}/{action}/{id}", new
            {
                controller = "MDTMonitorEvent",
                action = "PostEvent",
                id = UrlParameter.Optional
            });
        }

        public void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
