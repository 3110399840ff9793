using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Arquivo .INI ([SECAO] e CHAVE=VALOR). Seções e chaves sem diferença de maiúsculas.
    /// </summary>
    public class INI
    {
        private readonly string _Arquivo;

        public INI(string arquivo)
        {
            _Arquivo = arquivo;
        }

        public string Arquivo
        {
            get { return _Arquivo; }
        }

        private List<string> LeLinhas()
        {
            if (!File.Exists(_Arquivo))
                return new List<string>();
            return new List<string>(File.ReadAllLines(_Arquivo, Encoding.Default));
        }

        /// <summary>
        /// Posição da linha da chave (ou -1) e da linha onde a seção termina (ou -1 sem a seção).
        /// </summary>
        private static void Localiza(List<string> linhas, string secao, string chave, out int linhaChave, out int fimSecao)
        {
            linhaChave = -1;
            fimSecao = -1;
            bool naSecao = false;
            for (int i = 0; i < linhas.Count; i++)
            {
                string linha = linhas[i].Trim();
                if (linha.StartsWith("[") && linha.EndsWith("]"))
                {
                    if (naSecao)
                        return;
                    naSecao = string.Equals(linha.Substring(1, linha.Length - 2).Trim(), secao, StringComparison.OrdinalIgnoreCase);
                    if (naSecao)
                        fimSecao = i + 1;
                    continue;
                }
                if (!naSecao)
                    continue;
                if (linha.Length > 0)
                    fimSecao = i + 1;
                int igual = linha.IndexOf('=');
                if (igual > 0 && string.Equals(linha.Substring(0, igual).Trim(), chave, StringComparison.OrdinalIgnoreCase))
                    linhaChave = i;
            }
        }

        /// <summary>
        /// Valor de CHAVE na SECAO; padrao quando não existe.
        /// </summary>
        public string LeINI(string secao, string chave, string padrao)
        {
            List<string> linhas = LeLinhas();
            int linhaChave, fimSecao;
            Localiza(linhas, secao, chave, out linhaChave, out fimSecao);
            if (linhaChave < 0)
                return padrao;
            string linha = linhas[linhaChave];
            return linha.Substring(linha.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Grava CHAVE=valor na SECAO (cria a seção e o arquivo se preciso).
        /// </summary>
        public void EscreveINI(string secao, string chave, string valor)
        {
            List<string> linhas = LeLinhas();
            int linhaChave, fimSecao;
            Localiza(linhas, secao, chave, out linhaChave, out fimSecao);
            string nova = chave + "=" + valor;
            if (linhaChave >= 0)
                linhas[linhaChave] = nova;
            else if (fimSecao >= 0)
                linhas.Insert(fimSecao, nova);
            else
            {
                linhas.Add("[" + secao + "]");
                linhas.Add(nova);
            }
            File.WriteAllLines(_Arquivo, linhas.ToArray(), Encoding.Default);
        }
    }

    /// <summary>
    /// Leitura das opções do serviço de licenciamento no S9091.INI (seção SETUP)
    /// </summary>
    public class INIReader
    {
        private const string ArquivoINI = "S9091.INI";
        private static INIReader _Instancia;
        private readonly INI _Ini;

        private INIReader()
        {
            _Ini = new INI(Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), ArquivoINI));
        }

        public static INIReader GetInstancia()
        {
            if (_Instancia == null)
                _Instancia = new INIReader();
            return _Instancia;
        }

        /// <summary>
        /// [SETUP] HOSTNAME=1: os clientes são identificados pelo nome da máquina em vez do IP.
        /// </summary>
        public bool PermitirHostname()
        {
            return _Ini.LeINI("SETUP", "HOSTNAME", "0").Trim() == "1";
        }
    }
}
