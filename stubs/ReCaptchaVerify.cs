// Stand-in for the reCAPTCHA verify server. Arguments: PORT PRIVATEKEY CHALLENGE=SOLUTION...
var solutions = args[2..].Select(a => a.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
var listener = new System.Net.HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
listener.Start();
Console.WriteLine("listening");
while (true)
{
    var context = listener.GetContext();
    var form = System.Web.HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
    var known = solutions.Remove(form["challenge"] ?? "", out var solution);
    var reply = form["privatekey"] != args[1] ? "false\ninvalid-site-private-key"u8
        : known && string.Equals(solution, form["response"], StringComparison.OrdinalIgnoreCase) ? "true"u8 : "false\nincorrect-captcha-sol"u8;
    context.Response.Close(reply.ToArray(), false);
}
