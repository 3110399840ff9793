using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging;
using System.IO;

namespace MIT_MAN_WEB
{
    public class Startup
    {
        public Startup(IHostingEnvironment env)
        {
            // appsettings.json is required, and environment variables added after it override its
            // keys.
            var builder = new ConfigurationBuilder().SetBasePath(env.ContentRootPath)
                    .AddJsonFile("appsettings.json")
                    .AddEnvironmentVariables();

            Configuration = builder.Build();
            // This must run after Build, because Inicializa reads the WCF address from the built
            // configuration.
            ConfiguracaoWebApp.Inicializa(Configuration, env);
        }

        public IConfigurationRoot Configuration { get; set; }

        // This method gets called by the runtime. Use this method to add services to the container.
        // For more information on how to configure your application, visit https://go.microsoft.com/fwlink/?LinkID=398940
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddMvc();
            // Logging 2.2 refuses the ILoggerFactory.AddConsole/AddDebug forms, so the providers are added here.
            services.AddLogging(logging => logging.AddConfiguration(Configuration.GetSection("Logging")).AddConsole().AddDebug());
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IHostingEnvironment env, ILoggerFactory loggerFactory)
        {
            // The detailed error page is shown only in Development; other environments redirect to
            // /Home/Error.
            if (env.IsDevelopment())
            {
                app.UseBrowserLink();
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseExceptionHandler("/Home/Error");
            }

            var provider = new FileExtensionContentTypeProvider();
            // Without this mapping, the provider has no content type for .mit files, so static
            // files would not serve them.
            provider.Mappings[".mit"] = "application/x-msdownload";

            // The folder is created at startup so that the physical file providers below do not
            // fail on a missing directory.
            var updatePath = Path.Combine(Directory.GetCurrentDirectory(), "wwwroot", "update");

            //cria o diretorio caso nao exista
            if (!Directory.Exists(updatePath))
            {
                Directory.CreateDirectory(updatePath);
            }

            // Static files are served before MVC, so a file under wwwroot answers a path before
            // any route is tried.
            app.UseStaticFiles(new StaticFileOptions
            {
                FileProvider = new PhysicalFileProvider(Path.Combine(Directory.GetCurrentDirectory(), "wwwroot")),
                ContentTypeProvider = provider
            });

            // Lists the contents of the update folder at /update.
            app.UseDirectoryBrowser(new DirectoryBrowserOptions
            {
                FileProvider = new PhysicalFileProvider(updatePath),
                RequestPath = new PathString("/update")
            });

            // The default route maps /Controller/Action/id, with Home/Index used when the path is
            // empty.
            app.UseMvc(routes =>
            {
                routes.MapRoute(
                    name: "default",
                    template: "{controller=Home}/{action=Index}/{id?}");
            });

            // Added after MVC, this only handles /update requests that no route answered; it does
            // not browse folders, since the browser above already does.
            app.UseFileServer(new FileServerOptions()
            {
                FileProvider = new PhysicalFileProvider(Path.Combine(Directory.GetCurrentDirectory(), "wwwroot\\update")),
                RequestPath = new PathString("/update"),
                EnableDirectoryBrowsing = false
            });
        }
    }
}
