/*
 * Property bag for one table row (code, description, float price), whose Display attributes supply
 * the labels used by MVC helpers.
 */
using System.ComponentModel.DataAnnotations;

namespace MIT_MAN_WEB.ViewModels
{
    public class TabelaDigitalViewModel
    {
        //Codigo	Descricao	Preco

        [Display(Name = "Código")]
        public string CodigoItem { get; set; }

        [Display(Name = "Descrição")]
        public string DescricaoItem { get; set; }

        [Display(Name = "Preço")]
        public float PrecoItem { get; set; }
    }
}
