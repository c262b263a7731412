// Stand-in for Wikiquote's api.php, which can't be reached from here.
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading.Tasks;

namespace WikiquoteScreensaverStubs {
    /// <summary>
    /// Serves a random page of pages/ (file name = title) on 127.0.0.1 in MediaWiki's XML.
    /// </summary>
    public static class WikiquoteStub {

        public static void Start(int port) {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string[] pages = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "pages"));
            Task.Run(async () => {
                while (true) {
                    HttpListenerContext context = await listener.GetContextAsync();
                    string page = pages[new Random().Next(pages.Length)];
                    // The reply is XML whatever format the query names, whereas MediaWiki's
                    // api.php answers in the format asked for.
                    byte[] body = Encoding.UTF8.GetBytes("<api><query><pages><page title=\"" + Path.GetFileNameWithoutExtension(page) +
                            "\"><revisions><rev xml:space=\"preserve\">" + SecurityElement.Escape(File.ReadAllText(page)) +
                            "</rev></revisions></page></pages></query></api>");
                    bool isRandomPageQuery = context.Request.UserAgent != null && context.Request.QueryString["generator"] == "random";
                    context.Response.StatusCode = isRandomPageQuery ? 200 : 400;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
        }
    }
}
