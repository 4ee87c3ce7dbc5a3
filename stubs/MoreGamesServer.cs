// Stand-in for the moregames.example API on 127.0.0.1, set as this process's proxy.
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class MoreGamesServer {
	public static void Start()
	{
		var builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		var app = builder.Build();
		var stubs = Path.Combine(AppContext.BaseDirectory, "stubs");
		app.MapGet("/{api}.php", (string api) => string.Join('#', File.ReadAllLines(Path.Combine(stubs, api + ".txt"))));
		app.MapGet("/{name}.png", () => Results.File(Path.Combine(stubs, "icon.png"), "image/png"));
		app.Urls.Add("http://127.0.0.1:0");
		app.StartAsync().Wait();
		HttpClient.DefaultProxy = new WebProxy(app.Urls.First());
	}
}
