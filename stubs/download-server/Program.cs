// 替身:代替 www.vellezo.example 的下载服务,供本地试装。
// GET /index/get-pc-download 返回安装包地址,GET /setup.7z 返回安装包。
// 用法:download-server <setup.7z 路径> [监听前缀,默认 http://+:80/]
using System;
using System.IO;
using System.Net;
using System.Text;

byte[] archive = File.ReadAllBytes(args[0]);
HttpListener listener = new HttpListener();
listener.Prefixes.Add(args.Length > 1 ? args[1] : "http://+:80/");
listener.Start();
Console.WriteLine("listening on " + string.Join(" ", listener.Prefixes));
while (true)
{
    HttpListenerContext ctx = listener.GetContext();
    HttpListenerResponse res = ctx.Response;
    byte[] body = new byte[0];
    if (ctx.Request.Url.AbsolutePath == "/index/get-pc-download")
    {
        res.ContentType = "text/plain";
        body = Encoding.UTF8.GetBytes(new Uri(ctx.Request.Url, "/setup.7z").AbsoluteUri);
    }
    else if (ctx.Request.Url.AbsolutePath == "/setup.7z")
    {
        res.ContentType = "application/x-7z-compressed";
        body = archive;
    }
    else
    {
        res.StatusCode = 404;
    }
    res.ContentLength64 = body.Length;
    res.OutputStream.Write(body, 0, body.Length);
    res.Close();
}
