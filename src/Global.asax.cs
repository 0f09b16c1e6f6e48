/*
 * Sets up URL routing for the web application on top of a shared application base class. The base
 * class registers its routes first. Requests for .axd handlers are then excluded, and the empty
 * root URL is mapped. Each area then gets one "Area/{controller}/{action}/{objectid}" pattern,
 * tagged with an "area" data token and given a fixed list of controller namespaces. Session start
 * is passed to the base class unchanged.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using Vortal.CommonLibrary.MvcBase;
using Vortal.CommonLibrary.MvcLib.STS;

namespace AlneDex.EvaluationManagement.Web
{
    public class Global : AlneDexApplicationBase
    {
        /// <summary>
        /// Always reports true to the base class.
        /// </summary>
        protected override bool IsMarketplaceApplication
        {
            get
            {
                return true;
            }
        }

        protected override void RegisterRoutes(RouteCollection routes)
        {
            // The base routes are added before the ones below, and MVC matches routes in the order
            // they were added, so any base route that fits a URL takes precedence over these.
            base.RegisterRoutes(routes);
            // Keeps resource-handler requests such as WebResource.axd away from the controller
            // routes below.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // When resolving a controller name for these routes, MVC searches these namespaces
            // first, so controllers with the same name in other namespaces do not compete.
            string[] nameSpaces = new[]{"AlneDex.Mvc.Marketplace.Globalsearch.Controllers", 

"Vortal.CommonLibrary.MvcBase.Archive.Controllers", "Vortal.CommonLibrary.MvcBase.Common.Controllers", "Vortal.CommonLibrary.MvcBase.Documents.Controllers", "AlneDex.CommonBusiness.Mvc.Categories.Controllers", "AlneDex.CommonBusiness.Mvc.Referencedata.Controllers", "Vortal.CommonLibrary.MvcBase.Signaturedetail.Controllers", "Vortal.CommonLibrary.MvcBase.Importexport.Controllers", "AlneDex.EvaluationManagement.Mvc.EvaluationScale.Controllers", "AlneDex.EvaluationManagement.Mvc.Evaluation.Controllers", "AlneDex.EvaluationManagement.Mvc.Teams.Controllers", "AlneDex.EvaluationManagement.Mvc.Common.Controllers", "AlneDex.Mvc.Marketplace.Globalsearch.Controllers"
};
            // The empty URL goes to Home/Index. Setting the "area" data token on the returned
            // route makes MVC resolve views for it under the Common area.
            routes.MapRoute("Home_Default", "", new { controller = "Home", action = "Index" }, nameSpaces).DataTokens["area"] = "Common";

// For example, "Common/Orders" resolves to controller Orders with action Index and no objectid.
// "Common/Orders/View/42" gives action View with objectid "42".
routes.MapRoute("Common1", "Common/{controller}/{action}/{objectid}", new { controller = "Home", action = "Index", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "Common";
            routes.MapRoute("EvaluationScale1", "EvaluationScale/{controller}/{action}/{objectid}", new { controller = "RelativeEvaluationScaleManagement", action = "Index", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "EvaluationScale";
            routes.MapRoute("Evaluation1", "Evaluation/{controller}/{action}/{objectid}", new { controller = "EvaluationModelManagement", action = "Index", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "Evaluation";
            // Unlike Common, this area and several below default to the action Default rather than
            // Index.
            routes.MapRoute("Tendering1", "Tendering/{controller}/{action}/{objectid}", new { controller = "Home", action = "Default", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "Tendering";
            routes.MapRoute("TenderingSupport1", "TenderingSupport/{controller}/{action}/{objectid}", new { controller = "Home", action = "Default", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "TenderingSupport";
            routes.MapRoute("Archive1", "Archive/{controller}/{action}/{objectid}", new { controller = "Home", action = "Default", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "Archive";
            routes.MapRoute("Documents1", "Documents/{controller}/{action}/{objectid}", new { controller = "Home", action = "Default", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "Documents";
            routes.MapRoute("Signaturedetail1", "Signaturedetail/{controller}/{action}/{objectid}", new { controller = "Home", action = "Default", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "Signaturedetail";
            routes.MapRoute("Categories1", "Categories/{controller}/{action}/{objectid}", new { controller = "Home", action = "Default", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "Categories";
            routes.MapRoute("Referencedata1", "Referencedata/{controller}/{action}/{objectid}", new { controller = "Home", action = "Default", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "Referencedata";
            routes.MapRoute("Teams1", "Teams/{controller}/{action}/{objectid}", new { controller = "EvaluationTeamManagement", action = "Index", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "Teams";
            routes.MapRoute("Globalsearch1", "Globalsearch/{controller}/{action}/{objectid}", new { controller = "GlobalSearch", action = "Index", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "Globalsearch";
            routes.MapRoute("PlatformAlerts1", "PlatformAlerts/{controller}/{action}/{objectid}", new { controller = "Home", action = "Default", objectid = UrlParameter.Optional }, nameSpaces).DataTokens["area"] = "PlatformAlerts";
            // Only this route restricts controller lookup to a single namespace of its own instead
            // of the shared list.
            routes.MapRoute("Logging1", "Logging/{controller}/{action}/{objectid}", new { controller = "Home", action = "Default", objectid = UrlParameter.Optional }, new[] { "Vortal.CommonLibrary.MvcBase.Logging.Controllers"
}).DataTokens["area"] = "Logging";
        }
        
        /// <summary>
        /// This override adds no behaviour of its own and only forwards the user context to the
        /// base class.
        /// </summary>
        protected override void OnApplicationSessionStart(UserContext p_userContext)
        {
            base.OnApplicationSessionStart(p_userContext);
        }
    }
}
