using System.Web;
using System.Web.Routing;
using Vortal.CommonLibrary.MvcLib.STS;

namespace Vortal.CommonLibrary.MvcBase
{
    /// <summary>
    /// The host calls Application_Start and Session_Start by their names; they hand on to the members an application overrides.
    /// </summary>
    public abstract class AlneDexApplicationBase : HttpApplication
    {
        protected abstract bool IsMarketplaceApplication { get; }

        /// <summary>
        /// The base's own routes, mapped before the application's. There are none yet.
        /// </summary>
        protected virtual void RegisterRoutes(RouteCollection routes)
        {
        }

        /// <summary>
        /// Keeps the user's context in the session, where the handlers of its requests find it.
        /// </summary>
        protected virtual void OnApplicationSessionStart(UserContext p_userContext)
        {
            HttpContext.Current.Session["UserContext"] = p_userContext;
        }

        protected void Application_Start()
        {
            Application["IsMarketplaceApplication"] = IsMarketplaceApplication;
            RegisterRoutes(RouteTable.Routes);
        }

        protected void Session_Start()
        {
            OnApplicationSessionStart(new UserContext(HttpContext.Current.User.Identity.Name));
        }
    }
}
