using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Xunit;

// The tests share one served site and its database, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A browser on the copy of web/ that test.sh serves (EXAMBIBLE_URL, EXAMBIBLE_WEB), and that copy's data.
/// </summary>
public class Site
{
    static readonly string Url = Environment.GetEnvironmentVariable("EXAMBIBLE_URL");
    static readonly string AppData = Path.Combine(Environment.GetEnvironmentVariable("EXAMBIBLE_WEB"), "App_Data");
    readonly HttpClient client;

    public Site()
    {
        client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
        client.BaseAddress = new Uri(Url);
    }

    /// <summary>
    /// A fresh ExamBible.db from the shipped schema (with its administrator) plus the test's rows; no banks or exams.
    /// </summary>
    public static void Reset(string rows)
    {
        foreach (string dir in new[] { "TK", "ExamLog" })
        {
            if (Directory.Exists(Path.Combine(AppData, dir)))
            {
                Directory.Delete(Path.Combine(AppData, dir), true);
            }
        }
        File.Delete(Path.Combine(AppData, "ExamBible.db"));
        Sql("ExamBible.db", File.ReadAllText(Path.Combine(AppData, "ExamBible.sql")) + rows);
    }

    /// <summary>
    /// Runs SQL on a database under App_Data, made from the schema (TK.sql or ExamLog.sql) when given.
    /// </summary>
    public static void Sql(string file, string sql, string schema = null)
    {
        string path = Path.Combine(AppData, file);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        if (schema != null)
        {
            sql = File.ReadAllText(Path.Combine(AppData, schema)) + sql;
        }
        using (SqliteConnection conn = new SqliteConnection("Data Source=" + path))
        using (SqliteCommand cmd = new SqliteCommand(sql, conn))
        {
            conn.Open();
            cmd.ExecuteNonQuery();
        }
    }

    public static bool Exists(string file)
    {
        return File.Exists(Path.Combine(AppData, file));
    }

    public HttpResponseMessage Get(string path)
    {
        return client.GetAsync(path).Result;
    }

    public string Page(string path)
    {
        HttpResponseMessage response = Get(path);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return Body(response);
    }

    public static string Body(HttpResponseMessage response)
    {
        return response.Content.ReadAsStringAsync().Result;
    }

    /// <summary>
    /// Posts back the form of page (its hidden fields) to path with the given name/value pairs.
    /// </summary>
    public HttpResponseMessage PostBack(string path, string page, params string[] fields)
    {
        List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
        foreach (Match hidden in Regex.Matches(page, "type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
        {
            form.Add(new KeyValuePair<string, string>(hidden.Groups[1].Value, WebUtility.HtmlDecode(hidden.Groups[2].Value)));
        }
        for (int i = 0; i < fields.Length; i += 2)
        {
            form.RemoveAll(field => field.Key == fields[i]);
            form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
        }
        return client.PostAsync(path, new FormUrlEncodedContent(form)).Result;
    }

    public HttpResponseMessage SignIn(string UserNo, string UserPwd)
    {
        return PostBack("Login.aspx", Page("Index.aspx"), "txtUserNo", UserNo, "txtUserPwd", UserPwd, "btnLogin", "登录");
    }

    /// <summary>
    /// Where a redirect leads, or null.
    /// </summary>
    public static string Location(HttpResponseMessage response)
    {
        return response.Headers.Location == null ? null : response.Headers.Location.ToString();
    }
}
