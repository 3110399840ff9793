// Stand-in (não é o serviço real): a API externa de senhas SEAT (provedor de senhas na nuvem) não pode ser
// alcançada aqui; ExecutaApiProxima responde sempre -1 ("sem senha disponível"), que o MitService7 trata
// registrando "Sistema SEAT indisponível" e reexibindo a última senha.
namespace Alnolor.MIT.Comuns.APIs
{
    public static class ApisSeat
    {
        public static int ExecutaApiProxima(string clientId, string clientSecret, string provedor, int codigoDispositivo, int loja)
        {
            return -1;
        }
    }
}
