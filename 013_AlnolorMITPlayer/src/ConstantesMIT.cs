/*
 * Collects the program's shared literals: file and folder names, file extensions, composite format
 * strings, status and type codes, and column names for several data files. Members declared const
 * are compiled into each caller, so callers in other assemblies keep the old value until they are
 * rebuilt. The few static string fields are read at run time instead and can even be reassigned.
 * ConfiguracaoController joins PASTA_CONFIGURACAO and NOME_DO_ARQUIVO_DE_CONFIGURACAO under the
 * common data area to locate the stored configuration.
 */
using System;

namespace Alnolor.MIT.Player
{
    public class ConstantesMIT
    {
        /// <summary>
        /// Anchored at both ends, it accepts exactly four dot-separated decimal parts, each from 0
        /// to 255. Parts 0, 99, 199, 249 and 255 pass, while 256 or a three-part value fails.
        /// Leading zeros up to three digits are allowed, so a part written 007 matches.
        /// </summary>
        public const string REGEX_IP =
            @"^(\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b)$";

        /// <summary>
        /// Name of the stored configuration file, placed inside the PASTA_CONFIGURACAO folder.
        /// </summary>
        public const string NOME_DO_ARQUIVO_DE_CONFIGURACAO = @"9AD8DB74-569D-4914-BB4D-DB10CF6643BD.DAT";

        public const string ARQUIVO_STATUS = @"STATUS.STS";

        /// <summary>
        /// Media lists come as .DAT and .LST pairs, as do the music and schedule lists below; news
        /// pairs .NOT with .DAT.
        /// </summary>
        public const string ARQUIVO_DADOS_LISTA = @"MIDIAS.DAT";
        public const string ARQUIVO_LISTA = @"MIDIAS.LST";

        public const string ARQUIVO_MIDIAS_ORIGEM = @"MIDIAS_ORI.LST";

        public const string ARQUIVO_LISTA_MUSICAS = @"MIDIAS_MUSICA.LST";
        public const string ARQUIVO_DADO_LISTA_MUSICAS = @"MIDIAS_MUSICA.DAT";

        public const string ARQUIVO_DADOS_PROGRAMACAO = @"PROGRAMACAO.DAT";
        public const string ARQUIVO_PROGRAMACAO = @"PROGRAMACAO.LST";

        /// <summary>
        /// One argument fills the braces: 3 gives LOG_3.TXT.
        /// </summary>
        public const string ARQUIVO_LOG = @"LOG_{0}.TXT";

        /// <summary>
        /// Unlike the const members around them, these four are mutable static fields, read at run
        /// time.
        /// </summary>
        public static string ARQUIVOPROCESSAUPDATE = "ARQ_UPDT_OK.txt";
        public static string ARQUIVOUPDATE = "UPDT.MIT";
        public static string PASTA_LOG = "LOG";
        public static string PASTA_CONFIGURACAO = "2CCF2130-A1D7-413C-84A2-971E5F274CB4";

        #region Tipos de arquivos - Extensões

        /// <summary>
        /// Extensions are upper case with the leading dot, the shape Path.GetExtension returns
        /// apart from letter case.
        /// </summary>
        public const string JPEG = ".JPG";
        public const string MP3 = ".MP3";
        public const string BMP = ".BMP";

        public const string WMV = ".WMV";
        public const string MPEG = ".MPEG";
        public const string MPG = ".MPG";
        public const string AVI = ".AVI";
        public const string DIVX = ".DIVX";
        public const string ZIP = ".ZIP";

        public const string HTM = ".HTM";
        public const string HTML = ".HTML";

        #endregion

        public const string ARQUIVO_CFG_COMUNICACAO_MITMANAGER = @"CFG_COM_MIT_MAN.DAT";

        public const string PrefixoArquivoConteudoWEB = "CW";

        public const string PASTA_CONTEUDO_WEB = "ConteudoWEB";

        public const string APLICACAOUPDATE = "UPDTOL.EXE";

        /// <summary>
        /// Key handed to Alnolor.Componentes.Criptografia by both Criptografa and Descriptografa;
        /// values saved under one key cannot be read back under another.
        /// </summary>
        public const string STR_CHAVE_CRIPTO = "CHAVE_CRIPTO_PLACEHOLDER";

        public const string PASTA_FONTES = "Fonts";

        public const string ARQUIVO_DADOS_FONTES = @"FontsInstalled.xml";
        public const string ARQUIVO_FONTE_SENHA_DIGITOS = @"LCDML___.ttf";

        /// <summary>
        /// Porta de comunicação do Sinótico e FTP
        /// </summary>
        public const int PORTA_SINOTICO = 10000;

        /// <summary>
        /// ASCII codes for carriage return and line feed, stored as bytes.
        /// </summary>
        public const byte CR = 13;
        public const byte LF = 10;

        public const string PastaRecepcao = @"DATA_RX";

        /// <summary>
        /// Zona default que o sistema pode utilizar para tocar um som de sinlização.
        /// </summary>
        public const Int32 ZONA_TOCA_SOM = 0;

        public const String PASTA_IMAGENS_PREVISAO_TEMPO = @"PrevisaoDoTempo";

        public const String SEM_INFORMACAO = "--";

        /// <summary>
        /// 23 gives 23°.
        /// </summary>
        public const String FORMATO_TEMPERATURA = "{0}°";

        /// <summary>
        /// The values N and S; SIM below uses the same S.
        /// </summary>
        public const String STATUS_NAO_ATUALIZADO_VALOR = "N";
        public const String STATUS_ATUALIZADO_VALOR = "S";

        /// <summary>
        /// Pads to at least two digits: 7 gives 07, while 123 stays 123.
        /// </summary>
        public const string FORMATO_OPCODE = "{0:00}";

        public const string FTP_USER = "alnolor";
        public const string FTP_PASSWORD = "FTP_PASSWORD_PLACEHOLDER";

        public const string PASTA_DATA = "Data";

        /// <summary>
        /// Starts with a backslash, so as the second argument of Path.Combine it counts as rooted
        /// and the first part is dropped.
        /// </summary>
        public const string ARQUIVO_DE_SINALIZACAO_SENHA = @"\Sons\ding_dong.wav";

        public static string NAO_FOI_POSSIVEL_CARREGAR_DATASET_STATUS = "Não foi possível carregar o dataset com o arquivo de status.";

        #region Formatação dos dados para exibição

        public const string SIM = "S";
        public const string FORMATO_DISPOSITIVO_MIT = "{0:00}";
        /// <summary>
        /// Zero padding to four digits: 42 gives 0042. The three- and two-digit formats below give
        /// 042 and 42.
        /// </summary>
        public const string FORMATO_SENHA_PADRAO = "{0:0000}";
        public const string FORMATO_SENHA_TRES_DIGITOS = "{0:000}";
        public const string FORMATO_SENHA_DOIS_DIGITOS = "{0:00}";
        public const string FORMATO_DISPLAY_BALANCA = "{0:00}";
        /// <summary>
        /// Two arguments joined by a dash: 5 and 3 give 005-03.
        /// </summary>
        public const string FORMATO_CHAVE_PROXIMA_MIDIA = "{0:000}-{1:00}";
        public const string STS_EFETUAR_TROCA_SENHA = "STS_EFETUAR_TROCA_SENHA";
        public const string STS_SENHA = "STS_SENHA";
        /// <summary>
        /// Three values separated by semicolons.
        /// </summary>
        public const string MENSAGEM_INFORMATIVA_IP = "{0};{1};{2}";
        public const string SENHA_DEFULT_RESTAURADA = "A senha default foi restaurada";
        public const string IP_MANAGER_NAO_ENCONTRADO = "O IP do MIT - Manager não foi localizado, verificar o arquivo de configuração.";
        public const string SENHA_INFORMADA_INVALIDA = "Senha informada inválida.";

        #endregion

        /// <summary>
        /// The single argument is the path where the status file was looked for.
        /// </summary>
        public static string ARQUIVO_DE_STATUS_NAO_LOCALIZADO = "Não foi possível localizar o arquivo de status no caminho {0}";

        #region Arquivos noticia

        public const string ARQUIVO_NOTICIAS = @"NOTICIAS.NOT";
        public const string ARQUIVO_DADO_NOTICIAS = @"NOTICIAS.DAT";

        #endregion

        /// <summary>
        /// Nome do arquivo das configurações e contém as informações dos itens a serem exibidos na tabela de preços
        /// </summary>
        public const string ARQUIVO_ZIP_ITENS = @"ITENS_TABELA.DAT";
        /// <summary>
        /// Arquivo das configurações da tabela de preços (ôrdem, departamento, etc)
        /// </summary>
        public const string ARQUIVO_CONFIG_TABELA = @"CONF_TABELA.CONF";
        /// <summary>
        /// Arquivo que contém os itens a ser exibidos na tabela de preços
        /// </summary>
        public const string ARQUIVO_ITENS_TABELA = @"ITENS_TABELA.TAB";
        /// <summary>
        /// Shares the value -1 with SEM_ATUALIZACAO below.
        /// </summary>
        public const int NULO_INT = -1;

        /// <summary>
        /// Atualização integral dos dispositivos MIT, atualizar todos os dados. Exemplo: Na atualização de uma versão.
        /// </summary>
        public const string ATUALIZACAO_STATUS_INTEGRAL = "I";
        /// <summary>
        /// Não existe novas configurações de atualização do MIT (via arquivo de status).
        /// </summary>
        public const int SEM_ATUALIZACAO = -1;
        /// <summary>
        /// Senha zip tabela de preço
        /// </summary>
        public const string Senha_ZIP = "SENHA_ZIP_PLACEHOLDER";

        /// <summary>
        /// Equal to the only row count for which ConfiguracaoTabela selects the DezesseteLinhas
        /// layout.
        /// </summary>
        public const int NumeroLinhasTabelaDefault = 17;
        public const int NumeroColunasUm = 1;
        public const int NumeroColunasDois = 2;

        /// <summary>
        /// Table type codes 1 to 3. They share the values 1 and 2 with NumeroColunasUm and
        /// NumeroColunasDois, which are column counts.
        /// </summary>
        public const int TIPO_TABELA_UMA_COLUNA = 1;
        public const int TIPO_TABELA_UMA_COLUNA_PROMOCIONAL = 2;
        public const int TIPO_TABELA_DUAS_COLUNAS = 3;

        public const int QTDE_CARACTERES_PADRAO_NOME_TABELA_PRECO = 23;
        public const int QTDE_CARACTERES_PADRAO_NOME_NOTICIA_TELA_CHEIA = 15;

        /// <summary>
        /// Wildcard search patterns. INICIO_PADRAO_NOME_TABELA_PRECO and INICIO_PADRAO_NOME_NOTICIA
        /// match the prefixes produced by the two name formats below.
        /// </summary>
        public const string TODOS_ARQUIVOS_JPEG = "*.JPG";
        public const string INICIO_PADRAO_NOME_TABELA_PRECO = "tabelaPreco_*";
        public const string INICIO_PADRAO_NOME_NOTICIA = "NOTICIA_*";
        /// <summary>
        /// Arguments 123, 4 and x give tabelaPreco_T000123_P04_x; the first number is padded to six
        /// digits and the second to two.
        /// </summary>
        public const string PADRAO_NOME_TABELA_PRECO = "tabelaPreco_T{0:000000}_P{1:00}_{2}";
        /// <summary>
        /// No padding here: arguments 1, 2 and x give NOTICIA_S1_P2_x.
        /// </summary>
        public const string PADRAO_NOME_NOTICIA_TELA_CHEIA = "NOTICIA_S{0}_P{1}_{2}";

        /// <summary>
        /// Match the extensions of ARQUIVO_ITENS_TABELA and ARQUIVO_NOTICIAS.
        /// </summary>
        public const string EXTENSAO_TAB = ".TAB";
        public const string EXTENSAO_NOTICIA = ".NOT";

        #region Arquivo de Status

        public const string STATUS_ATUALIZOU = "STS_ATUALIZOU";
        public const string STATUS_ATUALIZACAO = "STS_ATUALIZACAO";
        public const string STATUS_VERSAO_MANAGER = "STS_VERSAO_MANAGER";

        #endregion

        #region Arquivo de parametrização da tabela de preço (17/12).

        /// <summary>
        /// CONFIG_TABELA_DESCRICAO shares the text DESCRICAO with ITENS_TABELA_DESCRICAO, and
        /// CONFIG_TABELA_IMAGEM_FUNDO shares IMAGEM_FUNDO with NOTICIA_IMAGEM_FUNDO.
        /// </summary>
        public const string CONFIG_TABELA_CODIGO = "CODIGO";
        public const string CONFIG_TABELA_DESCRICAO = "DESCRICAO";
        public const string CONFIG_TABELA_IMAGEM_FUNDO = "IMAGEM_FUNDO";
        public const string CONFIG_TABELA_NUMERO_COLUNAS = "NUMERO_COLUNAS";
        public const string CONFIG_TABELA_ORDENACAO = "ORDENACAO";
        public const string CONFIG_TABELA_DESTACA_PROMOCAO = "DESTACA_PROMOCAO";
        public const string CONFIG_TABELA_COR_DESTAQUE = "COR_DESTAQUE";
        public const string CONFIG_TABELA_COR_PADRAO = "COR_PADRAO";
        public const string CONFIG_TABELA_EXIBE_PRECO_PROMOCIONAL = "EXIBE_PRECO_PROMOCIONAL";
        public const string CONFIG_TABELA_NUMERO_LINHAS = "NUMERO_LINHAS";

        public const string ITENS_TABELA_CODIGO_TABELA = "CODIGO_TABELA";
        public const string ITENS_TABELA_SEQUENCIAL = "SEQUENCIAL";
        public const string ITENS_TABELA_DATA = "DATA";
        public const string ITENS_TABELA_CODIGO_ITEM = "CODIGO_ITEM";
        public const string ITENS_TABELA_DESCRICAO = "DESCRICAO";
        public const string ITENS_TABELA_PRECO = "PRECO";
        public const string ITENS_TABELA_PROMOCAO = "PROMOCAO";
        public const string ITENS_TABELA_PRECO_PROMOCAO = "PRECO_PROMOCAO";
        public const string ITENS_TABELA_SEQUENCIAL_DEPARTAMENTO = "SEQUENCIAL_DEPARTAMENTO";
        public const string ITENS_TABELA_CODIGO_DEPARTAMENTO = "CODIGO_DEPARTAMENTO";
        public const string ITENS_TABELA_DESCRICAO_DEPARTAMENTO = "DESCRICAO_DEPARTAMENTO";
        public const string ITENS_TABELA_ORDEM = "ORDEM";
        public const string ITENS_TABELA_ITEM_PROMOCAO_RETAGUARDA = "ITEM_PROMOCAO_RETAGUARDA";

        #endregion

        #region Colunas da lista

        public const string LST_MIDIA_ARQUIVO = "LST_ARQUIVO";
        public const string LST_MIDIA_TIPO = "LST_TIPO";
        public const string LST_MIDIA_CODIGO = "LST_CODIGO";
        public const string LST_MIDIA_TEMPO_APRESENTACAO = "LST_TEMPO_APRESENTACAO";
        public const string LST_MIDIA_ZONA = "LST_ZONA";
        /// <summary>
        /// Same text as PROGRAMACAO_SEQUENCIA. LST_MIDIA_SEQUENCIA_NOTICIA equals
        /// NOTICIA_SEQUENCIAL and PROGRAMACAO_SEQUENCIAL_NOTICIA, so these columns carry one name
        /// across the list, news and schedule data.
        /// </summary>
        public const string LST_MIDIA_SEQUENCIA_PROGRAMACAO = "PRG_SEQUENCIA";
        public const string LST_MIDIA_SEQUENCIA_NOTICIA = "SEQ_NOTICIA";

        #endregion

        #region Colunas lista de músicas

        public const string MIDIA_MUSICA_ARQUIVO = "MUS_ARQUIVO";
        public const string MIDIA_MUSICA_TEMPO_APRESENTACAO = "MUS_TEMPO_APRESENTACAO";

        #endregion

        #region Colunas da notícia

        public const string NOTICIA_SEQUENCIAL = "SEQ_NOTICIA";
        public const string NOTICIA_TIPO = "TIPO";
        public const string NOTICIA_VALOR = "VALOR";
        public const string NOTICIA_VELOCIDADE = "VELOCIDADE";
        public const string NOTICIA_TITULO = "TITULO";
        public const string NOTICIA_IMAGEM_FUNDO = "IMAGEM_FUNDO";

        #endregion

        #region Colunas programação

        public const string PROGRAMACAO_INICIO = "PRG_INICIO";
        public const string PROGRAMACAO_FIM = "PRG_FIM";
        public const string PROGRAMACAO_POSSUI_FIM = "PRG_POSSUI_FIM";
        public const string PROGRAMACAO_SEQUENCIA = "PRG_SEQUENCIA";
        public const string PROGRAMACAO_MODELO = "PRG_MODELO";
        public const string PROGRAMACAO_MSG = "PRG_MSG";
        public const string PROGRAMACAO_DESCONSIDERAR_DATA_PROGRAMACAO = "MIT_DESCONSIDERA_DT_PROGRAMACAO";
        public const string PROGRAMACAO_DIAS = "PRG_DIAS";
        public const string PROGRAMACAO_USA_SENHA = "GRD_USA_SENHA";
        public const string PROGRAMACAO_ROTACIONADA = "GRD_ROTACIONADA";
        public const string PROGRAMACAO_POSICAO_DISPLAY = "MIT_POSICAO_DISPLAY";
        public const string PROGRAMACAO_VELOCIDADE_NOTICIA = "PRG_VELOCIDADE_NOTICIA";
        public const string PROGRAMACAO_USA_POPUP_SENHA = "GRD_USA_POPUP_SENHA";
        public const string PROGRAMACAO_PAUSA_LISTA_MUSICA = "GRD_PAUSA_LISTA_MUSICA";
        public const string PROGRAMACAO_PROXY = "SRV_PROXY_CONFIGURACAO";

        public const string PROGRAMACAO_SEQUENCIAL_NOTICIA = "SEQ_NOTICIA";
        public const string PROGRAMACAO_CODIGO_MIT = "PRG_CODIGO_DISPOSITIVO_MIT";

        #endregion

        #region Colunas arquivo configuração dos MITs

        public const string CONFIG_MIT_IP = "IP";
        public const string CONFIG_MIT_PORTA = "PORTA";
        public const string CONFIG_MIT_CHAVE_CRIPTO = "CHAVE_CRIPTO";
        public const string CONFIG_MIT_DATA = "STS_DATA";
        public const string CONFIG_MIT_UTILIZA_ICMP = "UTILIZA_ICMP";

        #endregion

        #region Formato de exibição dos dados de log/versão

        /// <summary>
        /// In the date part, the slash and colon are custom-format separators replaced by the
        /// current culture's date and time separators; V is a literal placed before the second
        /// argument.
        /// </summary>
        public const string FORMATO_DATA_VERSAO = "{0:dd/MM/yyyy HH:mm:ss};V{1}";
        public const string FORMATO_STATUS_VERSAO = "{0};V{1}";
        /// <summary>
        /// Always two decimals, using the current culture's decimal separator: 3.5 gives 3.50 under
        /// the invariant culture.
        /// </summary>
        public const string PADRAO_PRECO = "{0:0.00}";

        /// <summary>
        /// Six numbers padded to 4, 2, 2, 2, 2 and 2 digits and concatenated: 12, 3, 4, 5, 6 and 7
        /// give 00120304050607.
        /// </summary>
        public const string PADRAO_DATA_NOME_ARQUIVO = "{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}";

        #endregion

        #region COMUNICACAO FTP

        public const string FIREWALL_COMUNICACAO_FTP = "Comunicação FTP MIT";
        public const string FIREWALL_MIT_PLAYER = "MIT Player";

        #endregion
    }
}
