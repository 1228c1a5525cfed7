using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;

namespace Example
{
    /// <summary>
    /// The library's example: hosts ASP.NET in-process on the web root above bin/ and sends it one
    /// request, whose handler (CommandHandler) calls the library on the command line's words.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            string webRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            Console.Write(Host.Create(webRoot).Process(args));
        }
    }

    public class Host : MarshalByRefObject
    {
        public static Host Create(string webRoot)
        {
            return (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", webRoot);
        }

        /// <summary>Serves run.axd with the words as its query string and returns the response.</summary>
        public string Process(string[] words)
        {
            StringWriter response = new StringWriter();
            string query = String.Join("&", words.Select(w => "a=" + HttpUtility.UrlEncode(w)));
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest("run.axd", query, response));
            return response.ToString();
        }
    }
}
