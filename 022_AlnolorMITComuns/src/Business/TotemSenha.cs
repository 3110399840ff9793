/*
 * Reads ticket-dispenser totems and assembles each one's grid. Totems are looked up by TTS_GUID
 * through the base ListaEntidades. GetTotemComGrid then reads the tbGridTotem row that IdGrid
 * points to, plus its tbConteudoTotem rows in CTT_ORDEM order with media descriptions joined in.
 * It attaches the result to the totem as GridTotem. Column values go through ConverteValor, so
 * NULLs become type defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Totens de senha (tbTotemSenha), cada um com sua grade (tbGridTotem / tbConteudoTotem)
    /// </summary>
    public partial class TotemSenha : CadastroBaseMIT<TotemSenhaVO>
    {
        public TotemSenha()
        {
            Tabela = "tbTotemSenha";
            // The key is the GUID column, so the prefix is TTS. Listings are ordered by
            // TTS_CODIGO.
            Chave = "TTS_GUID";
            Ordem = "TTS_CODIGO";
        }

        public List<TotemSenhaVO> SelecionaTodosTotens()
        {
            // A null filter adds no where clause, so every totem is returned.
            return ListaEntidades(null);
        }

        public TotemSenhaVO SelecionaTotemPorGuid(string guid)
        {
            // Returns null when no totem has the GUID. If several share it, the first one by
            // TTS_CODIGO is returned.
            return ListaEntidades("TTS_GUID = @guid", new SqlParameter("@guid", guid)).FirstOrDefault();
        }

        /// <summary>
        /// Totem com a grade (modelo e conteúdos, na ordem) carregada
        /// </summary>
        public TotemSenhaVO GetTotemComGrid(string guid)
        {
            TotemSenhaVO totem = SelecionaTotemPorGuid(guid);
            // An unknown GUID returns null, and a totem without a grid is returned with GridTotem
            // left unset.
            if (totem == null || !totem.IdGrid.HasValue)
                return totem;
            DataTable grade = ConsultaSQL("select GTT_SEQUENCIAL, GTT_MODELO, GTT_DATA from tbGridTotem where GTT_SEQUENCIAL = @grade", new SqlParameter("@grade", totem.IdGrid.Value));
            // An IdGrid that points to a missing grid row is not an error; the totem is returned
            // without a grid.
            if (grade.Rows.Count == 0)
                return totem;
            GridTotemVO gridTotem = new GridTotemVO();
            gridTotem.Sequencial = Convert.ToInt32(grade.Rows[0]["GTT_SEQUENCIAL"]);
            // Through ConverteValor, a NULL model becomes the enum's zero value and a NULL date
            // becomes DateTime.MinValue.
            gridTotem.Modelo = (Alnolor.MIT.MobileLib.Enumerates.ModeloGrade)ConverteValor(grade.Rows[0]["GTT_MODELO"], typeof(Alnolor.MIT.MobileLib.Enumerates.ModeloGrade));
            gridTotem.Data = (DateTime)ConverteValor(grade.Rows[0]["GTT_DATA"], typeof(DateTime));
            gridTotem.Conteudos = new List<ConteudoTotemVO>();
            // The left join keeps contents that have no media. For those rows MID_SEQUENCIAL and
            // MID_DESCRICAO are NULL, so IdMidia and NomeMidia stay null.
            DataTable conteudos = ConsultaSQL("select c.*, m.MID_DESCRICAO from tbConteudoTotem c left join tbMidia m on m.MID_SEQUENCIAL = c.MID_SEQUENCIAL " +
                                              "where c.GTT_SEQUENCIAL = @grade order by c.CTT_ORDEM", new SqlParameter("@grade", gridTotem.Sequencial));
            foreach (DataRow linha in conteudos.Rows)
            {
                ConteudoTotemVO conteudo = new ConteudoTotemVO();
                conteudo.Sequencial = Convert.ToInt32(linha["CTT_SEQUENCIAL"]);
                conteudo.IdGrid = gridTotem.Sequencial;
                // IdMidia is int? so that NULL stays null. The int fields below turn a NULL into 0
                // instead.
                conteudo.IdMidia = (int?)ConverteValor(linha["MID_SEQUENCIAL"], typeof(int?));
                conteudo.NomeMidia = (string)ConverteValor(linha["MID_DESCRICAO"], typeof(string));
                conteudo.IdZona = (int)ConverteValor(linha["CTT_ZONA"], typeof(int));
                conteudo.Ordem = (int)ConverteValor(linha["CTT_ORDEM"], typeof(int));
                conteudo.TempoApresentacao = (int)ConverteValor(linha["CTT_TEMPO_APRESENTACAO"], typeof(int));
                conteudo.TipoConteudo = (Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight)ConverteValor(linha["CTT_TIPO_CONTEUDO"], typeof(Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight));
                conteudo.ConteudoCustomizado = (string)ConverteValor(linha["CTT_CONTEUDO_CUSTOMIZADO"], typeof(string));
                gridTotem.Conteudos.Add(conteudo);
            }
            // The grid is attached only after every content row has been read.
            totem.GridTotem = gridTotem;
            return totem;
        }
    }
}
