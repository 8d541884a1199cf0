/*
 * Keeps a count of active sessions in application state. The count starts at zero, rises by one
 * when a session starts and falls by one when it ends, and each change happens under
 * Application.Lock. The second namespace holds a factory that builds the application object.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
 
  namespace ASP
{
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public  class global_asax : global::System.Web.HttpApplication {
    
        void Application_Start(Object sender, EventArgs e)
        {
            // 在应用程序启动时运行的代码
            Application["Online"] = 0;
        }

        void Session_Start(Object sender, EventArgs e)
        {
            // 在新会话启动时运行的代码
            Application.Lock();
            // The read and the write form one step that other requests could interleave with, so
            // the lock keeps two sessions that start together from losing an increment.
            Application["Online"] = Convert.ToInt32(Application["Online"]) + 1;
            Application.UnLock();
        }

        void Session_End(Object sender, EventArgs e)
        {
             
            // 在会话结束时运行的代码。 
            // 注意:  只有在 Web.config 文件中的 sessionstate 模式设置为
            // InProc 时，才会引发 Session_End。如果会话模式设置为 StateServer 
            // 或 SQLServer，则不会引发该事件。
            Application.Lock();
            // This mirrors the increment, under the same lock.
            Application["Online"] = Convert.ToInt32(Application["Online"]) - 1;
            Application.UnLock();
        }
       
    
    
        public global_asax() {
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // The cast assumes the context's profile is a DefaultProfile.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}
 namespace __ASP {
    
    
    internal class FastObjectFactory_app_global_asax {
        
        private FastObjectFactory_app_global_asax() {
        }
        
        /// <summary>
        /// Each call returns a new application instance.
        /// </summary>
        private static object Create_ASP_global_asax() {
            return new global::ASP.global_asax();
        }
    }
}
