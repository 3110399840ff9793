/*
 * Returns the server's current local time as a JSON object with year, month, day, hour, minute,
 * second and millisecond fields.
 */
using Microsoft.AspNetCore.Mvc;
using System;

namespace MIT_MAN_WEB.Controllers.TabelaDigital
{
    public class DataHora : Controller
    {
        [HttpGet]
        public ActionResult ObtemDataHora()
        {
            DateTime data = DateTime.Now;
            return Json(new { ano = data.Year, mes = data.Month, dia = data.Day, hora = data.Hour, minuto = data.Minute, segundo = data.Second, milissegundo = data.Millisecond });
        }
    }
}
