using System.Web;

namespace ASP
{
    /// <summary>
    /// The application class that web/Global.asax names; pages reach it as ApplicationInstance.
    /// </summary>
    public class global_asax : HttpApplication
    {
    }
}
