using System;
using System.Runtime.InteropServices;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Classe para acesso a Hard Key de proteção instalada em algum Device da Porta Paralela
    /// Protege o programa de utilizações indevidas não autorizadas e pode também proteger algum
    /// dado que esteja gravado na hardkey
    /// </summary>
    public class AcessoHK
    {
        // Neste caso trabalharemos com uma estrutura temporária que conserva o valor do handler do programa,
        // para que ele possa ser usado pelos demais métodos da classe.
        int HandleRockey2;

        /// <summary>
        /// Tipo de hardkey do servidor (servidor de licenças): não vale como hardkey local.
        /// </summary>
        public const byte HardKeyCommerceServer = 16;

        /// <summary>
        /// Protótipo da função que verifica se a Hard Key existe no programa
        /// Esta função verifica todas as portas disponíveis para determinar
        /// se a HK existe na máquina ou não. Caso a HK esteja na máquina, o
        /// valor retornado pela API é diferente de zero. Caso a HK não esteja
        /// na máquina, a API retorna zero como valor de resultado.
        /// </summary>
        /// <returns>Valor numérico inteiro com resultado da pesquisa
        /// caso seja 0, a hard key não está na máquina. Caso seja outro valor,
        /// a HK está na máquina.</returns>
        [DllImport("ROCKEY2.DLL", SetLastError = true)]
        private static extern int RY2_Find();

        /// <summary>
        /// Protótipo da função para abrir a hard key e verificar se
        /// ela existe na máquina. Caso não exista então retorna-se
        /// um valor indicando que a HK não está na máquina.
        /// </summary>
        /// <param name="mode">Modo de operação com a HK na máquina</param>
        /// <param name="uid">UID para HK de acesso</param>
        /// <param name="hid">Referência para HID da HK</param>
        /// <returns>Valor indicando se exite HK na máquina ou não</returns>
        [DllImport("ROCKEY2.DLL", SetLastError = true)]
        private static extern int RY2_Open(int mode, uint uid, out int hid);

        /// <summary>
        /// Protótipo da função que fecha (termina) o acesso à Hard Key
        /// na máquina. Essa função é muito importante para liberar recursos
        /// que possam estar sendo ociosos no sistema operacional.
        /// </summary>
        /// <param name="handle">Valor numérico inteiro mantido pelo HANDLER da Hard Key</param>
        [DllImport("ROCKEY2.DLL", SetLastError = true)]
        private static extern void RY2_Close(int handle);

        /// <summary>
        /// Protótipo da função que lê dados na Hard Key por meio de um ponteiro com
        /// campo de leitura com por volta 512 bytes de tamanho
        /// </summary>
        /// <param name="handle">Valor numérico inteiro mantido pelo HANDLER da Hard Key</param>
        /// <param name="block_index">índice do bloco para encriptação</param>
        /// <param name="buffer512">ponteiro para o buffer de dados</param>
        /// <returns>Valor numérico indicando o resultado da operação</returns>
        [DllImport("ROCKEY2.DLL", SetLastError = true)]
        private unsafe static extern int RY2_Read(int handle, int block_index, byte* buffer512);

        //**************************************************************************************
        //** Variação do protótipo das funções de acesso a Hard Key de 64 bits ********
        //**************************************************************************************
        [DllImport("ROCKEY2_64.DLL", EntryPoint = "RY2_Find", SetLastError = true)]
        private static extern int RY2_Find64();
        /// <summary>
        /// Same entry points as above, bound from ROCKEY2_64.DLL under a "64" suffix so that both
        /// declarations can exist side by side.
        /// </summary>
        [DllImport("ROCKEY2_64.DLL", EntryPoint = "RY2_Open", SetLastError = true)]
        private static extern int RY2_Open64(int mode, uint uid, out int hid);
        [DllImport("ROCKEY2_64.DLL", EntryPoint = "RY2_Close", SetLastError = true)]
        private static extern void RY2_Close64(int handle);
        [DllImport("ROCKEY2_64.DLL", EntryPoint = "RY2_Read", SetLastError = true)]
        private unsafe static extern int RY2_Read64(int handle, int block_index, byte* buffer512);

        /// <summary>
        /// Verifica se Hard Key existe no programa
        /// </summary>
        /// <returns>booleano indicando com valor verdadeiro ou falso se HK existe na máquina</returns>
        private bool HKExiste()
        {
            // Variavel local que conterá o resultado da pesquisa pela HK
            int FindRetCode=0;
            // Executar consulta
            FindRetCode = RY2_Find();            
            // Retorna o resultado da pesquisa por HK
            // Se valor retornado for diferente de zero então HK existe
            // na máquina
            if (FindRetCode != 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Inicializa o acesso à hard key e retorna-se se a mesma está na máquina
        /// para que seja lido os dados nela mantidos
        /// </summary>
        /// <param name="uID">UID usado para garantir validade da HK</param>
        /// <returns>booleano indicando com valor verdadeiro ou falso se HK foi inicializada</returns>
        public bool InicializaHardKey(uint uID)
        {
            // Inicia o Handler como nulo indicando que HK não foi inicializada
            HandleRockey2 = -1;

            // Verificar se HK existe na máquina primeiramente.
            // Caso HK exista na máquina, então HandleRockey2 recebe
            // o retorno do Handler de inicialização da HK
            if (HKExiste())
	        {
		        // caso a HK existe então inicia o HandleRockey pelo retorno do handler de inicialização da hk
                int Error;
		    	// Mode 1 and the given uID are passed. Only the return value is kept as the
		    	// handle, and a negative value means failure. The out value is not examined.
		    	HandleRockey2 = RY2_Open(1, uID, out Error);
		    }
            // True only when a key was found and RY2_Open returned a non-negative handle. With no
            // key present, the -1 assigned above makes this false, so a handle from an earlier
            // call is never reported as open.
            return HandleRockey2 >= 0;
        }

        /// <summary>
        /// Finaliza o acesso à Hard Key e fecha o objeto de acesso à Hard key na máquina
        /// É uma função muito importante que deve ser vista como uma boa programação
        /// </summary>
        public void FinalizaUsoKey()
        {
            // O Objeto HK usa uma serie de recursos do Sistema operacional, isso faz com que exista a necessidade
            // de finalizar esse acesso para liberar recursos tanto do programa quanto do sistema operacional.
            RY2_Close(HandleRockey2);
        }

        /// <summary>
        /// Lê uma parte da informação que está sendo mantida na Hard Key
        /// e devolve os dados descriptografados.
        /// </summary>
        /// <param name="dadoHK">Buffer que recebe os dados lidos da hard key</param>
        /// <param name="tamanhoMax">Tamanho máximo dos caracteres a serem devolvidos na informação</param>
        public unsafe void LeKey(byte[] dadoHK, int tamanhoMax)
        {
            // Uso do ponteiro para retorno da chave da hard key no programa do usuário
            // A variável que terá o conteúdo da leitura da HK no programa do usuário
            // não será um objeto do tipo byte[], mas sim um ponteiro para o buffer de memória
            // que contém a informação lida por meio da HK
            byte* MemoryKey = stackalloc byte[513];
            // p has the same 513-byte size as the stack buffer. Bytes that are not copied below
            // stay zero and are still passed to the decryption.
            byte[] p = new byte[513];
            
            // Lê o bloco de dados gravado na hard key
            RY2_Read(HandleRockey2, 3, MemoryKey);

            // Converter lista de informações acessadas na HK pelo novo
            // formato de leitura da hard key pelo byte*
            int j = 0;
            // Every byte that follows a byte of value 16 is dropped. For example, source 41 16 16
            // 42 gives p = 41 16 42, and 16 16 16 gives 16 16. Because j never exceeds i, p cannot
            // overflow.
            bool MemoryBlockFlag = false;
            // Bounded by p.Length, which equals the stackalloc size, so the pointer reads stay
            // inside MemoryKey.
            for (int i = 0; i < p.Length; i++)
                if (MemoryBlockFlag)
                    MemoryBlockFlag = false;
                else
                {
                    // Reads through the pointer, since MemoryKey is stack memory and not a managed
                    // array.
                    p[j] = *(MemoryKey + i);
                    MemoryBlockFlag = *(MemoryKey + i) == 16;
                    j++;
                }

            // Os dados gravados na hard key estão criptografados e precisam
            // ser descriptografados antes de serem devolvidos.
            Criptografia objetoCriptografia = new Criptografia();
            // The whole 513-byte buffer, including its trailing zeros, is handed over together
            // with a fixed key text.
            objetoCriptografia.DadoOperacao = p;
            objetoCriptografia.Chave = "0000";
            objetoCriptografia.Descriptografa();
            // The copy count is the smaller of the result length and tamanhoMax. dadoHK must hold
            // at least that many bytes, otherwise an IndexOutOfRangeException is thrown.
            int Teste = objetoCriptografia.ResultadoOperacao.Length;
            // Limita a quantidade de bytes devolvidos ao tamanho máximo informado
            if (Teste > tamanhoMax)
                Teste = tamanhoMax;

            // Bytes of dadoHK beyond the copied count are left as the caller supplied them.
            for (int i = 0; i < Teste; i++)
                dadoHK[i] = objetoCriptografia.ResultadoOperacao[i];


        }
    }
}
