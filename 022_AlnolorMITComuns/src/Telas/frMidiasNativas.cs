/*
 * Lists the native media stored in the logged-in store's database and previews the selected one.
 * Load fills the list from a single query and keeps each row's description in its item's Tag.
 * Selecting an item fetches that media again by the same description and decodes its content as an
 * image. Both handlers open their own data object with the connection string from InformacoesMIT.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Consulta das mídias nativas do banco da loja (tbArquivoMidiaNativa), com a imagem da selecionada
    /// </summary>
    public partial class frMidiasNativas : Form
    {
        public frMidiasNativas()
        {
            InitializeComponent();
        }

        private void frMidiasNativas_Load(object sender, EventArgs e)
        {
            try
            {
                using (ArquivoMidiaNativa midias = new ArquivoMidiaNativa())
                {
                    midias.StringConexao = InformacoesMIT.LojaLogadaConnectionString;
                    // Only the first table of the result is read; if an error occurs partway, the
                    // rows already added stay in the list.
                    foreach (DataRow linha in midias.SelecionaMidiaPorTipo().Tables[0].Rows)
                    {
                        ListViewItem item = new ListViewItem(linha["ARQ_DESCRICAO"].ToString());
                        item.SubItems.Add(linha["ARQ_DATA"].ToString());
                        item.Tag = linha["ARQ_DESCRICAO"].ToString();
                        lvMidias.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Não foi possível acessar o banco de dados: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void lvMidias_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so that deselecting, a missing media item or non-image content all
            // leave the preview empty.
            imgPreview.Image = null;
            if (lvMidias.SelectedItems.Count == 0)
                return;
            using (ArquivoMidiaNativa midias = new ArquivoMidiaNativa())
            {
                midias.StringConexao = InformacoesMIT.LojaLogadaConnectionString;
                ArquivoMidiaNativaVO midia = midias.ObtemMidiaNativaPorDescricao((string)lvMidias.SelectedItems[0].Tag);
                if (midia == null || midia.Conteudo == null)
                    return;
                try
                {
                    // The stream is not disposed here because an Image built by FromStream keeps
                    // reading from it for as long as the image lives.
                    imgPreview.Image = Image.FromStream(new MemoryStream(midia.Conteudo));
                }
                catch (ArgumentException)
                {
                    // Mídia que não é imagem (vídeo) fica sem visualização
                }
            }
        }
    }
}
