using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.TOs;
using talnevan.lmp.comuns.Translate;

namespace talnevan.lmp.forms
{
    /// <summary>
    /// Sem login: mostra as assinaturas que o servidor já atende e recebe o token de uma
    /// assinatura, que é gravado como nova licença da ConfiguracaoLMP.
    /// </summary>
    public partial class frToken : frTranslate
    {
        private readonly List<string> _assinaturasPreviamenteConfiguradas;

        public frToken(List<string> assinaturasPreviamenteConfiguradas)
        {
            InitializeComponent();
            Text = Translate.TraduzTag(Convert.ToInt32(Tag), Text);

            _assinaturasPreviamenteConfiguradas = assinaturasPreviamenteConfiguradas ?? new List<string>();
            foreach (var assinatura in _assinaturasPreviamenteConfiguradas)
            {
                if (!string.IsNullOrEmpty(assinatura))
                    lbAssinaturas.Items.Add(assinatura);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            var token = txtToken.Text.Trim();
            if (token.Length == 0)
            {
                HelperLMP.MostrarMensagem(Translate.TraduzTag(113, "Campo vazio!XXX") ?? "", MessageBoxIcon.Error);
                return;
            }

            // Mesma regra de frPrincipal: a assinatura são os dígitos entre sublinhados, sem zeros à esquerda.
            var match = Regex.Match(token, @"_(\d+)_");
            var assinaturaId = match.Success ? match.Groups[1].Value.TrimStart('0') : string.Empty;
            if (match.Success && _assinaturasPreviamenteConfiguradas.Contains(assinaturaId))
            {
                HelperLMP.MostrarMensagem(Translate.TraduzTag(221, "Assinatura já configurada!"), MessageBoxIcon.Warning);
                return;
            }

            var configuracao = new ConfiguracaoLMP();
            configuracao.Le();
            configuracao.LicencaCloud = true;
            configuracao.DadosLicencaLMP.Add(new DadoLicencaLMP() { Id = token, Chave = string.Empty, LicencasAtuais = string.Empty });
            configuracao.Salva(false);

            DialogResult = DialogResult.OK;
        }
    }
}
