/*
 * MVC controller whose Index and Error actions each render their default view.
 */
using Microsoft.AspNetCore.Mvc;

namespace MIT_MAN_WEB.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult Index()
        {
            return View();
        }

        public IActionResult Error()
        {
            return View();
        }
    }
}
