/*
 * Helpers for pages that write an alert script, a redirect, pager markup or a Word download to the
 * response of the given page or the current request. One of them also turns stored plain text into
 * HTML.
 */
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;

namespace ExamBible
{
    public class prg
    {
        public static void WriteMSG(Page page, string msg)
        {
            // The message is encoded as a JavaScript string, so quotes and line breaks cannot end
            // the alert's argument early.
            page.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "')</script>");
        }

        public static void User_CheckLogin(Page page)
        {
            if (page.Session["UserID"] == null)
            {
                // Redirect with one argument ends the response, so nothing after the call runs for
                // a signed-out visitor.
                page.Response.Redirect("Login.aspx");
            }
        }

        public static string Text2Html(string text)
        {
            if (text == null)
            {
                return null;
            }
            // Encoding comes first so the inserted <br> tags are not escaped, and CRLF is replaced
            // before a lone LF so each break yields one tag.
            return HttpUtility.HtmlEncode(text).Replace("\r\n", "<br>").Replace("\n", "<br>");
        }

        /// <summary>
        /// The pager: title, the total and the page, links to the first, previous, next and last page
        /// (baseUrl + "page=N", only where they lead to another page), footer. RowCount gets the
        /// number of rows on the current page.
        /// </summary>
        public static string MultiPage(int total, int pageSize, int nowPage, string baseUrl, string cnames, string title, string footer, out int RowCount)
        {
            // Ceiling division with at least one page: 25 rows of 20 a page gives (25 + 19) / 20 =
            // 2 pages, and 0 rows still gives 1 page.
            int pages = System.Math.Max(1, (total + pageSize - 1) / pageSize);
            // These are the rows left from this page's start, clamped to 0..pageSize. Page 2 of 25
            // rows gives min(20, 25 - 20) = 5, and a page past the end gives 0.
            RowCount = System.Math.Max(0, System.Math.Min(pageSize, total - pageSize * (nowPage - 1)));
            string css = cnames == "" ? "" : " class='" + cnames + "'";
            StringBuilder html = new StringBuilder(title);
            html.AppendFormat("共{0}条　第{1}/{2}页　", total, nowPage, pages);
            string[] names = { "首页", "上一页", "下一页", "尾页" };
            int[] targets = { 1, nowPage - 1, nowPage + 1, pages };
            for (int i = 0; i < names.Length; i++)
            {
                // A link is written only when the target lies in 1..pages and is not the current
                // page. On page 2 of 2, first and previous link to 1, while next (3) and last (2)
                // stay plain text.
                if (targets[i] >= 1 && targets[i] <= pages && targets[i] != nowPage)
                {
                    html.AppendFormat("<a href='{0}page={1}'{2}>{3}</a>　", baseUrl, targets[i], css, names[i]);
                }
                else
                {
                    html.Append(names[i] + "　");
                }
            }
            return html.Append(footer).ToString();
        }

        /// <summary>
        /// Sends the control's HTML as a Word download and ends the response.
        /// </summary>
        public static void Export2Word(Control control, string fileName)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "application/msword";
            response.ContentEncoding = Encoding.UTF8;
            response.Charset = "utf-8";
            // UrlEncode writes spaces as '+', so they are rewritten as %20 for the header.
            response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName, Encoding.UTF8).Replace("+", "%20"));
            StringWriter writer = new StringWriter();
            control.RenderControl(new HtmlTextWriter(writer));
            // The meta tag tells Word the HTML is UTF-8, and End then stops the page so nothing
            // more is written after the control.
            response.Write("<meta http-equiv='Content-Type' content='text/html; charset=utf-8'>" + writer);
            response.End();
        }
    }
}
