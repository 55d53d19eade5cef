/*
 * Code-behind for an ASP.NET Web Forms page; its load handler runs no server-side logic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class SoftExpired : System.Web.UI.Page
{
    /// <summary>
    /// ASP.NET calls this on each request during the page's load stage; it does nothing here.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
