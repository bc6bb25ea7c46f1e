// Stand-in for the TwitPic-style picture upload server. "PictureServer PORT FOLDER" listens on
// http://127.0.0.1:PORT/ until it is stopped:
// - POST /upload (multipart/form-data with the fields "message" and "media") stores the picture
//   as FOLDER/N.png and the message as FOLDER/N.txt, and answers <image><url>...</url></image>
//   with the picture's URL;
// - GET /N.png answers a stored picture;
// - anything else answers 404, an upload without "media" 400.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

static class PictureServer
{
    static readonly Encoding sBytes = Encoding.GetEncoding("ISO-8859-1");

    static void Main(string[] args)
    {
        string root = string.Format("http://127.0.0.1:{0}/", int.Parse(args[0]));
        string folder = args[1];
        Directory.CreateDirectory(folder);
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(root);
        listener.Start();
        Console.WriteLine("Listening on " + root);
        int count = Directory.GetFiles(folder, "*.png").Length;
        for (;;)
        {
            HttpListenerContext context = listener.GetContext();
            HttpListenerRequest request = context.Request;
            using (HttpListenerResponse response = context.Response)
            {
                string name = Path.GetFileName(request.Url.AbsolutePath);
                if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/upload")
                {
                    Dictionary<string, byte[]> parts = ReadParts(request);
                    if (!parts.ContainsKey("media"))
                    {
                        response.StatusCode = 400;
                        continue;
                    }
                    count++;
                    File.WriteAllBytes(Path.Combine(folder, count + ".png"), parts["media"]);
                    File.WriteAllBytes(Path.Combine(folder, count + ".txt"), parts.ContainsKey("message") ? parts["message"] : new byte[0]);
                    Answer(response, "text/xml", Encoding.UTF8.GetBytes(string.Format("<image><id>{0}</id><url>{1}{0}.png</url></image>", count, root)));
                }
                else if (request.HttpMethod == "GET" && name.EndsWith(".png") && File.Exists(Path.Combine(folder, name)))
                {
                    Answer(response, "image/png", File.ReadAllBytes(Path.Combine(folder, name)));
                }
                else
                {
                    response.StatusCode = 404;
                }
            }
        }
    }

    static void Answer(HttpListenerResponse inResponse, string inType, byte[] inData)
    {
        inResponse.ContentType = inType;
        inResponse.ContentLength64 = inData.Length;
        inResponse.OutputStream.Write(inData, 0, inData.Length);
    }

    /// <summary>
    /// The fields of a multipart/form-data body by name (the body is read byte for byte as
    /// ISO-8859-1, so a binary part comes back unchanged).
    /// </summary>
    static Dictionary<string, byte[]> ReadParts(HttpListenerRequest inRequest)
    {
        Dictionary<string, byte[]> parts = new Dictionary<string, byte[]>();
        Match boundary = Regex.Match(inRequest.ContentType ?? string.Empty, "boundary=(.+)$");
        if (!boundary.Success)
        {
            return parts;
        }
        string body;
        using (MemoryStream data = new MemoryStream())
        {
            inRequest.InputStream.CopyTo(data);
            body = sBytes.GetString(data.ToArray());
        }
        foreach (string part in body.Split(new string[] { "--" + boundary.Groups[1].Value }, StringSplitOptions.None))
        {
            int head = part.IndexOf("\r\n\r\n");
            Match name = Regex.Match(part, "name=\"([^\"]*)\"");
            if (head >= 0 && name.Success && name.Index < head && part.EndsWith("\r\n"))
            {
                parts[name.Groups[1].Value] = sBytes.GetBytes(part.Substring(head + 4, part.Length - head - 6));
            }
        }
        return parts;
    }
}
