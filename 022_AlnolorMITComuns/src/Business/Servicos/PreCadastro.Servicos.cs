/*
 * Pre-registers devices that announce themselves: Cast Pro and MIT Player W by MAC, and totems by
 * GUID. Each gets a generated code and description and is saved as a new record through Salva.
 * Cast Pro and Player W both take their code from ProximoCodigoCadastroLightCast, so they share
 * one numbering range. Store codes are resolved by name from the store file, and a store that is
 * not found gives 0. The Player W licence check counts only the first registered players.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns
{
    public partial class MITCastPro
    {
        /// <summary>
        /// Código da loja (arquivo de lojas) pelo nome; 0 quando não está cadastrada
        /// </summary>
        internal static int CodigoLojaPeloNome(string nomeLoja)
        {
            // The store file is loaded again on every call.
            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();
            // Both names are trimmed and then compared with case sensitivity. A null nomeLoja
            // counts as empty, stores with no name are skipped, and the first match wins.
            LojaVO loja = lojas.LojasCadastradas.FirstOrDefault(l => l.Nome != null && l.Nome.Trim() == (nomeLoja ?? "").Trim());
            return loja != null ? loja.Codigo : 0;
        }

        /// <summary>
        /// Pré-cadastro do Cast Pro que se apresentou pelo MAC: recebe o próximo código livre (faixa dividida com os
        /// MIT Player W) e a descrição "Cast Pro &lt;código&gt;"
        /// </summary>
        public static bool SalvaPreCadastroMitCastPro(string enderecoMac, string enderecoIP, string versao, string nomeLoja, SqlConnection conexaoLoja,
                                                      out int idMit, out string nomeMit, out int codigoMit, out int codigoLoja)
        {
            // The outputs are set before any early return. When Salva fails, codigoLoja and
            // codigoMit still hold the values already computed.
            idMit = 0;
            codigoMit = 0;
            nomeMit = string.Empty;
            codigoLoja = CodigoLojaPeloNome(nomeLoja);
            using (MITPlayerLight codigos = new MITPlayerLight() { StringConexao = conexaoLoja.ConnectionString })
                codigoMit = codigos.ProximoCodigoCadastroLightCast();
            using (MITCastPro castPro = new MITCastPro() { StringConexao = conexaoLoja.ConnectionString })
            {
                castPro.NovoRegistro = true;
                // The format pads to six digits, e.g. 42 becomes "000042", while the description
                // uses the unpadded number, "Cast Pro 42".
                castPro.Codigo = codigoMit.ToString("000000");
                castPro.Entidade = new MitCastProVO
                {
                    Codigo = codigoMit.ToString("000000"),
                    Descricao = "Cast Pro " + codigoMit,
                    EnderecoMAC = enderecoMac,
                    EnderecoIP = enderecoIP,
                    Versao = versao,
                    PosicaoDisplay = PosicaoDisplayEnum.Posicao1,
                    DataUltimaAtualizacao = DateTime.Now
                };
                if (!castPro.Salva())
                    return false;
                // The id and name are read only after Salva succeeds.
                idMit = castPro.Entidade.Sequencial;
                nomeMit = castPro.Entidade.Descricao;
                return true;
            }
        }
    }

    public partial class MITPlayerLight
    {
        /// <summary>
        /// Pré-cadastro do MIT Player W que se apresentou pelo MAC, na loja informada (nome)
        /// </summary>
        public static bool SalvaPreCadastroMitPlayerLight(string enderecoMac, string enderecoIP, string versao, string nomeLoja, int tipo, out string nomeMit)
        {
            nomeMit = string.Empty;
            string stringConexao;
            // The connection is used only for its connection string and is disposed right away. A
            // null connection means the store name did not resolve, and the method returns false.
            using (SqlConnection conexaoLoja = FuncoesBanco.LojaSqlConnection(nomeLoja))
            {
                if (conexaoLoja == null)
                    return false;
                stringConexao = conexaoLoja.ConnectionString;
            }
            using (MITPlayerLight player = new MITPlayerLight() { StringConexao = stringConexao })
            {
                // The code comes from the same range the Cast Pro pre-registration uses.
                int codigo = player.ProximoCodigoCadastroLightCast();
                player.NovoRegistro = true;
                player.Codigo = codigo.ToString("000000");
                player.Entidade = new MitPlayerLightVO
                {
                    Codigo = codigo.ToString("000000"),
                    Descricao = "MIT Player W " + codigo,
                    EnderecoMAC = enderecoMac,
                    EnderecoIP = enderecoIP,
                    Versao = versao,
                    TipoMITLight = (EnumTipoMITLight)tipo,
                    PosicaoDisplay = PosicaoDisplayEnum.Posicao1,
                    CodigoLoja = MITCastPro.CodigoLojaPeloNome(nomeLoja)
                };
                if (!player.Salva())
                    return false;
                nomeMit = player.Entidade.Descricao;
                return true;
            }
        }

        /// <summary>
        /// O MAC tem licença: está entre os primeiros qtdLicencas players cadastrados (ordem de cadastro). Sem licenças
        /// concedidas (qtdLicencas vindo do HKController/LMP igual a zero), nenhum MAC tem licença.
        /// </summary>
        public bool VerificaSeMacPossuiLicenca(int qtdLicencas, string enderecoMac, string stringConexao)
        {
            // Zero or negative licences, or a missing MAC, return false without querying.
            if (qtdLicencas <= 0 || string.IsNullOrEmpty(enderecoMac))
                return false;
            // This replaces this instance's connection string for any later calls.
            StringConexao = stringConexao;
            DataTable tabela = ConsultaSQL("select MPL_ENDERECO_MAC from tbMitPlayerLight order by MPL_SEQUENCIAL");
            // Only the first qtdLicencas rows in MPL_SEQUENCIAL order count, e.g. with 2 licences
            // a MAC in the third row gets false. Case is ignored, and NULL MACs never match.
            for (int i = 0; i < tabela.Rows.Count && i < qtdLicencas; i++)
                if (string.Equals(tabela.Rows[i][0] as string, enderecoMac, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }
    }

    public partial class TotemSenha
    {
        /// <summary>
        /// Pré-cadastro do totem que se apresentou pelo GUID
        /// </summary>
        public static bool SalvaPreCadastroTotem(string guid, EnumSistemaOperacional sistemaOperacional, string versao, SqlConnection conexaoLoja, out int idTotem, out string nomeTotem)
        {
            idTotem = 0;
            nomeTotem = string.Empty;
            using (TotemSenha totem = new TotemSenha() { StringConexao = conexaoLoja.ConnectionString })
            {
                // The number in the description is the row count plus one, e.g. 3 totems give
                // "Totem 4", not the highest number plus one.
                int quantidade = Convert.ToInt32(totem.ConsultaSQL("select count(*) from tbTotemSenha").Rows[0][0]);
                totem.NovoRegistro = true;
                // The code is the GUID itself, not a six-digit number as for the players.
                totem.Codigo = guid;
                totem.Entidade = new TotemSenhaVO
                {
                    Guid = guid,
                    Descricao = "Totem " + (quantidade + 1),
                    SistemaOperacional = sistemaOperacional,
                    Versao = versao
                };
                if (!totem.Salva())
                    return false;
                idTotem = totem.Entidade.Sequencial;
                nomeTotem = totem.Entidade.Descricao;
                return true;
            }
        }
    }
}
