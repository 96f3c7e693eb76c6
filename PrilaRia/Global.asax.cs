using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Http;
using BelroVan.App_Start;

namespace PrilaRia
{
    /// <summary>
    /// This wires Web API into the ASP.NET pipeline. Only Application_Start does any work.
    /// </summary>
    public class Global : HttpApplication
    {
        /// <summary>
        /// Routes and formatters must be registered here, before the first request. Otherwise no
        /// api URL resolves.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            // Code that runs on application startup
            WebApiConfig.Register(GlobalConfiguration.Configuration);
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // Code that runs when a new session is started
        }

        /// <summary>
        /// Runs on every request and is empty, so any code added here affects all calls, including
        /// the API.
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Errors inside the two attendance actions are caught there and never reach this handler.
        /// </summary>
        protected void Application_Error(object sender, EventArgs e)
        {
            // Code that runs when an unhandled error occurs

        }

        protected void Session_End(object sender, EventArgs e)
        {
            // Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.
        }

        protected void Application_End(object sender, EventArgs e)
        {
            // Code that runs on application shutdown

        }
    }
}
