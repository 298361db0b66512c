// Plan server stand-in: the maker's plan server can't be had, so this plain stand-in serves the
// games list and every game's plans from a JSON data file, refuses every recharge card, and
// changes the password that its data file holds while it runs.
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace PlanServer
{
    public static class Server
    {
        /// <summary>
        /// Usage: PlanServer.exe DATAFILE PREFIX, for instance plans.json http://127.0.0.1:8801/
        /// </summary>
        static void Main(string[] args)
        {
            Start(args[1], args[0]);
            Console.WriteLine("Plan server stand-in at " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering at prefix on a background thread.
        /// </summary>
        public static void Start(string prefix, string dataFile)
        {
            var data = JObject.Parse(File.ReadAllText(dataFile));
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var context = listener.GetContext();
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    var bytes = Encoding.UTF8.GetBytes(Answer(data, context.Request.Url.AbsolutePath.Trim('/'), body));
                    context.Response.ContentType = "text/plain; charset=utf-8";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        static string Answer(JObject data, string path, string body)
        {
            switch (path)
            {
                case "lottery":
                case "planner":
                    return data[path].ToString();
                case "recharge":
                    return "充值失败：充值卡未付款";
                case "password":
                    var request = JObject.Parse(body);
                    if ((string)request["oldPassword"] != (string)data["password"])
                        return "原密码错误";
                    data["password"] = request["newPassword"];
                    return "密码修改成功";
                default:
                    return "";
            }
        }
    }
}
