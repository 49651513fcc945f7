using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

/// <summary>
/// The program as ./start.sh serves it, on a free port, over a copy of the web root with a fresh database.
/// </summary>
public sealed class Site : IDisposable
{
    private readonly string _root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private readonly Process _server;
    private readonly int _port;

    public Site()
    {
        string repo = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "start.sh")))
        {
            repo = Path.GetDirectoryName(repo.TrimEnd('/'));
        }
        Process.Start("cp", "-r " + Path.Combine(repo, "web") + " " + _root).WaitForExit();
        File.Delete(Path.Combine(_root, "App_Data", "northwind.db"));

        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        _port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        var start = new ProcessStartInfo("bash", Path.Combine(repo, "start.sh")) { UseShellExecute = false };
        start.EnvironmentVariables["PORT"] = _port.ToString();
        start.EnvironmentVariables["WEB_ROOT"] = _root;
        _server = Process.Start(start);
        for (int attempt = 0; ; attempt++)
        {
            try
            {
                Get("CustomerListing.aspx");
                return;
            }
            catch (WebException) when (attempt < 600 && !_server.HasExited)
            {
                Thread.Sleep(500);
            }
        }
    }

    public Page Get(string path) => Send(path, null);

    public void Execute(string sql) =>
        Process.Start("sqlite3", "\"" + Path.Combine(_root, "App_Data", "northwind.db") + "\" \"" + sql + "\"").WaitForExit();

    /// <summary>
    /// Posts the page's form back as a browser does, with these fields (name, value, ...) set.
    /// </summary>
    public Page Post(Page page, params string[] fields)
    {
        var form = page.Inputs();
        for (int i = 0; i < fields.Length; i += 2)
        {
            form[fields[i]] = fields[i + 1];
        }
        return Send(page.Path, string.Join("&", form.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value))));
    }

    /// <summary>
    /// Clicks the image button with this id, as a browser posts the click.
    /// </summary>
    public Page Click(Page page, string imageButton) => Post(page, imageButton + ".x", "1", imageButton + ".y", "1");

    private Page Send(string path, string body)
    {
        var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + _port + "/" + path);
        request.AllowAutoRedirect = false;
        if (body != null)
        {
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }
        using (var response = (HttpWebResponse)request.GetResponse())
        using (var reader = new StreamReader(response.GetResponseStream()))
        {
            return new Page(path, response.Headers["Location"], reader.ReadToEnd());
        }
    }

    public void Dispose()
    {
        Process.Start("kill", _server.Id.ToString()).WaitForExit();
        _server.WaitForExit();
        Directory.Delete(_root, true);
    }
}

public sealed class Page
{
    public readonly string Path;
    public readonly string Location;
    public readonly string Html;

    public Page(string path, string location, string html)
    {
        Path = path;
        Location = location;
        Html = html;
    }

    public string Label(string id) => Regex.Match(Html, "id=\"" + id + "\">([^<]*)<").Groups[1].Value;

    /// <summary>
    /// What the pattern's first group captures, everywhere in the page, in order.
    /// </summary>
    public string[] Matches(string pattern) => Regex.Matches(Html, pattern).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

    /// <summary>
    /// The customer ids that the page links to, in order.
    /// </summary>
    public string[] CustomerIds => Matches(@"custid=(\w+)");

    /// <summary>
    /// The number of data rows in the table with this id.
    /// </summary>
    public int Rows(string id) =>
        Regex.Matches(Regex.Match(Html, "id=\"" + id + "\"[^>]*>(.*?)</table>", RegexOptions.Singleline).Groups[1].Value, @"<tr>\s*<td").Count;

    /// <summary>
    /// The hidden and text inputs of the form, by name.
    /// </summary>
    public Dictionary<string, string> Inputs() =>
        Regex.Matches(Html, "<input[^>]*type=\"(?:hidden|text)\"[^>]*>").Cast<Match>().ToDictionary(
            m => Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value,
            m => HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value));
}
