/*
 * Builds the copy of a MIT Cast Pro that is serialized for the player. MitCastTO maps each
 * ProgramacaoMITCastProVO to a MitCastProgramacao, which builds a MitCastGrade from the VO's
 * grade. MitCastGrade parses DadosConfiguracao as a JSON list of regions. It then flattens every
 * region's custom items into one list of MitCastConteudo, tagged with the region's
 * IdentificadorArea as Zona. MitCastConteudo attaches a MitCastMidia only for file types. The
 * parameterless constructors start lists empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.MobileLib.GradeLight;
using Alnolor.MIT.MobileLib.VO;

namespace Alnolor.MIT.MobileLib.TO
{
    /// <summary>
    /// MIT Cast Pro completo enviado ao player em JSON: as programações com a grade já aberta em
    /// conteúdos (zona, ordem e mídia), sem as referências de volta dos VOs.
    /// </summary>
    public class MitCastTO
    {
        public int Id { get; set; }

        public PosicaoDisplayEnum PosicaoDisplay { get; set; }

        public string NomeDepartamento { get; set; }

        public List<MitCastProgramacao> Programacoes { get; set; }

        public MitCastTO()
        {
            Programacoes = new List<MitCastProgramacao>();
        }

        public MitCastTO(int id, PosicaoDisplayEnum posicaoDisplay, List<ProgramacaoMITCastProVO> programacoes, string nomeDepartamento)
        {
            Id = id;
            PosicaoDisplay = posicaoDisplay;
            NomeDepartamento = nomeDepartamento;
            // A null programacoes gives an empty list. Each VO becomes one MitCastProgramacao in
            // the same order, and elements must not be null because their members are read
            // directly.
            Programacoes = (programacoes ?? new List<ProgramacaoMITCastProVO>()).Select(p => new MitCastProgramacao(p)).ToList();
        }
    }

    /// <summary>
    /// Uma programação do MIT Cast Pro (período, dias da semana e a grade exibida).
    /// </summary>
    public class MitCastProgramacao
    {
        public int Id { get; set; }
        public int Sequencia { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public bool PossuiDataFim { get; set; }
        /// <summary>
        /// The VO's string is copied unchanged, unlike the int list that each MitCastConteudo
        /// carries.
        /// </summary>
        public string DiasSemana { get; set; }
        public string Mensagem { get; set; }
        public int TempoExibicaoSenha { get; set; }
        public VelocidadeNoticiaEnum VelocidadeNoticia { get; set; }
        public int? CodigoDepartamento { get; set; }
        public MitCastGrade Grade { get; set; }

        public MitCastProgramacao() { }

        public MitCastProgramacao(ProgramacaoMITCastProVO programacao)
        {
            // Id takes the VO's Sequencial, while Sequencia is copied on its own.
            Id = programacao.Sequencial;
            Sequencia = programacao.Sequencia;
            DataInicio = programacao.DataInicio;
            DataFim = programacao.DataFim;
            PossuiDataFim = programacao.PossuiDataFim;
            DiasSemana = programacao.DiasSemana;
            Mensagem = programacao.Mensagem;
            TempoExibicaoSenha = programacao.TempoExibicaoSenha;
            VelocidadeNoticia = programacao.VelocidadeNoticia;
            CodigoDepartamento = programacao.CodigoDepartamento;
            // Grade is always created, even when the VO's Grade is null, so the player never
            // receives a null grade.
            Grade = new MitCastGrade(programacao.Grade);
        }
    }

    /// <summary>
    /// Grade da programação: o modelo e os conteúdos de cada zona lidos de DadosConfiguracao.
    /// </summary>
    public class MitCastGrade
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public ModeloGrade Modelo { get; set; }
        public DateTime Data { get; set; }
        public List<MitCastConteudo> Conteudo { get; set; }

        public MitCastGrade()
        {
            Conteudo = new List<MitCastConteudo>();
        }

        public MitCastGrade(GradeCastProVO grade) : this()
        {
            // For a null grade, Id stays 0, Descricao null, Data DateTime.MinValue and Conteudo
            // empty.
            if (grade == null)
                return;

            Id = grade.Sequencial;
            Descricao = grade.Descricao;
            Modelo = grade.Modelo;
            Data = grade.Data;

            // A null or empty DadosConfiguracao leaves Conteudo empty after the header fields are
            // set.
            if (string.IsNullOrEmpty(grade.DadosConfiguracao))
                return;

            // The text must be a JSON array of region objects. Json.NET throws on malformed input,
            // and a literal JSON null yields null, which the loop turns into no regions.
            var regioes = JsonConvert.DeserializeObject<List<Implementation.DadosAssociadosRegiao>>(grade.DadosConfiguracao);
            foreach (var regiao in regioes ?? new List<Implementation.DadosAssociadosRegiao>())
            {
                // Null regions and regions without custom items are skipped.
                if (regiao?.ConteudoCustomizado == null)
                    continue;

                // Items are flattened in JSON order, and each keeps its own Ordem without
                // renumbering. For example, a region with IdentificadorArea 2 holding three items
                // adds three entries with Zona 2.
                foreach (var conteudo in regiao.ConteudoCustomizado)
                    Conteudo.Add(new MitCastConteudo(regiao.IdentificadorArea, conteudo));
            }
        }
    }

    /// <summary>
    /// Um conteúdo de uma zona da grade; Midia vem preenchida quando o conteúdo é um arquivo.
    /// </summary>
    public class MitCastConteudo
    {
        public int Zona { get; set; }
        public int Ordem { get; set; }
        public int TipoConteudo { get; set; }
        public int SequencialConteudo { get; set; }
        public string DescricaoConteudo { get; set; }
        public int Tempo { get; set; }
        public List<int> DiasSemana { get; set; }
        public int DepartamentoAssociado { get; set; }
        public MitCastMidia Midia { get; set; }

        public MitCastConteudo() { }

        public MitCastConteudo(int zona, Implementation.ConteudoCustomizado conteudo)
        {
            Zona = zona;
            Ordem = conteudo.Ordem;
            TipoConteudo = conteudo.TipoConteudo;
            SequencialConteudo = conteudo.SequencialConteudo;
            DescricaoConteudo = conteudo.DescricaoConteudo;
            Tempo = conteudo.Tempo;
            DiasSemana = conteudo.DiasSemana;
            DepartamentoAssociado = conteudo.DepartamentoAssociado;

            // Only values 0, 2 and 14 get a Midia, and aliases such as IMAGEM, VIDEO or
            // MIDIA_NATIVA share those values. Any other type, e.g. Noticia (1) or ImagemURL (15),
            // leaves Midia null.
            switch ((TipoConteudoLight)conteudo.TipoConteudo)
            {
                case TipoConteudoLight.Imagem:
                case TipoConteudoLight.Video:
                case TipoConteudoLight.ImagemNativa:
                    // Midia.Id reuses the item's SequencialConteudo. NomeArquivo is left null
                    // here.
                    Midia = new MitCastMidia { Id = conteudo.SequencialConteudo, TipoMidia = (TipoConteudoLight)conteudo.TipoConteudo };
                    break;
            }
        }
    }

    /// <summary>
    /// Arquivo de um conteúdo; NomeArquivo é preenchido pelo serviço a partir do banco da loja.
    /// </summary>
    public class MitCastMidia
    {
        public int Id { get; set; }
        public TipoConteudoLight TipoMidia { get; set; }
        /// <summary>
        /// Nothing in this code sets it, so it stays null on a freshly built MitCastMidia.
        /// </summary>
        public string NomeArquivo { get; set; }
    }
}
