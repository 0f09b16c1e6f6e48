/*
 * Tests call an application's start handlers through reflection and check what they leave behind.
 * Routing checks resolve paths against the shared RouteTable.Routes through a small fake context
 * that supplies only a request path. The session check builds a real HttpContext with a user and
 * an in-process session, then installs it as HttpContext.Current before the call.
 */
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Web;
using System.Web.Routing;
using System.Web.SessionState;
using Vortal.CommonLibrary.MvcLib.STS;
using Xunit;

namespace AlneDex.EvaluationManagement.Web.Tests
{
    public class GlobalTests
    {
        /// <summary>
        /// Only the members that route matching reads are overridden; any other HttpRequestBase
        /// member throws NotImplementedException.
        /// </summary>
        private class FakeRequest : HttpRequestBase
        {
            private readonly string m_path;

            public FakeRequest(string p_path)
            {
                m_path = p_path;
            }

            public override string AppRelativeCurrentExecutionFilePath
            {
                get
                {
                    return m_path;
                }
            }

            public override string PathInfo
            {
                get
                {
                    // Route matching appends PathInfo to the app-relative path, so an empty value
                    // keeps the path exactly as given.
                    return "";
                }
            }
        }

        private class FakeContext : HttpContextBase
        {
            private readonly HttpRequestBase m_request;

            public FakeContext(string p_path)
            {
                m_request = new FakeRequest(p_path);
            }

            public override HttpRequestBase Request
            {
                get
                {
                    return m_request;
                }
            }
        }

        private static void CallByName(Global p_global, string p_name)
        {
            // NonPublic with Instance also finds protected methods declared on a base class, so
            // handlers that Global inherits are found.
            typeof(Global).GetMethod(p_name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p_global, null);
        }

        private static RouteData Resolve(string p_path)
        {
            // GetRouteData returns null when no route matches, which the final routing assertion
            // relies on.
            return RouteTable.Routes.GetRouteData(new FakeContext(p_path));
        }

        [Fact]
        public void ApplicationStartRegistersTheRoutesAndTheMarketplaceFlag()
        {
            Global global = new Global();
            // Routes go into the static RouteTable.Routes, so they stay in place for the rest of
            // the test process.
            CallByName(global, "Application_Start");

            Assert.Equal(true, global.Application["IsMarketplaceApplication"]);

            RouteData root = Resolve("~/");
            Assert.Equal("Common", root.DataTokens["area"]);
            Assert.Equal("Home", root.Values["controller"]);
            Assert.Equal("Index", root.Values["action"]);

            RouteData edit = Resolve("~/Evaluation/EvaluationModelManagement/Edit/42");
            Assert.Equal("Evaluation", edit.DataTokens["area"]);
            Assert.Equal("Edit", edit.Values["action"]);
            Assert.Equal("42", edit.Values["objectid"]);
            Assert.Contains("AlneDex.EvaluationManagement.Mvc.Evaluation.Controllers", (string[])edit.DataTokens["Namespaces"]);

            RouteData teams = Resolve("~/Teams");
            Assert.Equal("EvaluationTeamManagement", teams.Values["controller"]);
            Assert.Equal("Index", teams.Values["action"]);

            Assert.Equal(new[] { "Vortal.CommonLibrary.MvcBase.Logging.Controllers" }, Resolve("~/Logging/Home").DataTokens["Namespaces"]);
            // The .axd path should get StopRoutingHandler, which leaves the request to its own
            // handler rather than routing it.
            Assert.IsType<StopRoutingHandler>(Resolve("~/WebResource.axd").RouteHandler);
            Assert.Null(Resolve("~/Unknown/a/b/c/d"));
        }

        [Fact]
        public void SessionStartKeepsTheUserContextInTheSession()
        {
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            context.User = new GenericPrincipal(new GenericIdentity("alice"), new string[0]);
            // Attaching the session container makes context.Session usable. It is a new session
            // with a 20-minute timeout.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("1", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // Session_Start reads the user name through HttpContext.Current, so the UserContext is
            // created for "alice".
            HttpContext.Current = context;

            CallByName(new Global(), "Session_Start");

            Assert.Equal("alice", ((UserContext)context.Session["UserContext"]).UserName);
        }
    }
}
