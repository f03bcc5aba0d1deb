/*
 * Site starts the web site once on a free local port with a new database file and kills it at the
 * end. Browser drives the site over HTTP as a single visitor. Every test class in the "site"
 * collection shares that one Site and its database, so tests that need rows clear their tables and
 * fill them through SqlHelper first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// Starts the site with start.sh on a free port and a fresh database, and stops it afterwards.
/// The tests write their data into that database through EvreTix.Common.SqlHelper, which reads EXAM_DB.
/// </summary>
public class Site : IDisposable
{
    public readonly string Address;
    readonly Process process;

    public Site()
    {
        // Binding to port 0 lets the system pick a free port, which is read and then released for
        // the site.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Address = "http://127.0.0.1:" + port;
        string db = Path.Combine(Path.GetTempPath(), "exam-test-" + port + ".db");
        File.Delete(db);
        // It is set before the process starts so that the site inherits it, and SqlHelper reads it
        // in this process as well.
        Environment.SetEnvironmentVariable("EXAM_DB", db);
        // start.sh is run from four folders above the test binaries.
        var start = new ProcessStartInfo("bash", "start.sh") { UseShellExecute = false, WorkingDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../..")) };
        start.EnvironmentVariables["PORT"] = port.ToString();
        process = Process.Start(start);
        // Polls up to 120 times, a second apart, until the login page answers 200.
        for (int i = 0; i < 120; i++)
        {
            // A refused connection surfaces through Result as an AggregateException and only means
            // the site is not up yet.
            try
            {
                if (new HttpClient().GetAsync(Address + "/manage/Login.aspx").Result.StatusCode == HttpStatusCode.OK)
                    return;
            }
            catch (AggregateException) { }
            Thread.Sleep(1000);
        }
        throw new TimeoutException("the site did not start on " + Address);
    }

    public void Dispose()
    {
        // kill sends the default terminate signal. The site then gets up to 30 seconds to exit
        // before the database file is deleted.
        Process.Start("kill", process.Id.ToString()).WaitForExit();
        process.WaitForExit(30000);
        File.Delete(Environment.GetEnvironmentVariable("EXAM_DB"));
    }
}

/// <summary>
/// xUnit does not run tests in the same collection in parallel, which keeps them from overwriting
/// each other's rows.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

/// <summary>
/// A visitor with its own cookies: the last page's address and HTML, and posting its form back.
/// </summary>
public class Browser
{
    /// <summary>
    /// The cookie container keeps the session cookie, so a sign-in lasts for later requests.
    /// </summary>
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    readonly string address;
    public Uri Url;
    public string Html;
    public HttpResponseMessage Response;

    public Browser(Site site)
    {
        address = site.Address;
    }

    public async Task<string> Get(string url)
    {
        // Relative addresses resolve against the last page, so "?Currentpage=2" reloads that page
        // with a new query.
        return await Read(await http.GetAsync(new Uri(Url ?? new Uri(address), url)));
    }

    // Posts the page's form: its hidden __ fields, then the given name and value pairs.
    public async Task<string> Post(params string[] fields)
    {
        return await Read(await http.PostAsync(Url, new FormUrlEncodedContent(Form(fields))));
    }

    public async Task<string> Upload(byte[] file, params string[] fields)
    {
        var content = new MultipartFormDataContent();
        foreach (var field in Form(fields))
            content.Add(new StringContent(field.Value), field.Key);
        content.Add(new ByteArrayContent(file), "FileUpload1", "questions.xls");
        return await Read(await http.PostAsync(Url, content));
    }

    List<KeyValuePair<string, string>> Form(string[] fields)
    {
        var form = new List<KeyValuePair<string, string>>();
        // Fields come as name and value pairs, so the array length must be even.
        for (int i = 0; i < fields.Length; i += 2)
            form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
        // Hidden __ fields such as the view state are copied from the last page unless a given
        // pair already uses that name, so a passed __EVENTTARGET wins. The pattern expects name,
        // id and value in that order.
        foreach (Match m in Regex.Matches(Html, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            if (!form.Any(f => f.Key == m.Groups[1].Value))
                form.Add(new KeyValuePair<string, string>(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value)));
        return form;
    }

    async Task<string> Read(HttpResponseMessage response)
    {
        Response = response;
        // After redirects this is the final address, which the tests compare against.
        Url = response.RequestMessage.RequestUri;
        return Html = await response.Content.ReadAsStringAsync();
    }

    public async Task SignIn(string loginPage, string name, string password)
    {
        await Get(loginPage);
        await Post("TxtName", name, "TxtPassword", password, "BtnLogin", "登录");
    }

    public int Count(string text)
    {
        // Counts non-overlapping literal occurrences in the last page's HTML.
        return Regex.Matches(Html, Regex.Escape(text)).Count;
    }
}
