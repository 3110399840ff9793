/*
 * Drives the IoT message window against a licence database created for this test: three queued
 * messages are inserted, a licence configuration pointing at that database is saved, and the form
 * is opened through Gui. A step counter runs on the UI timer: pick the licence and show, filter,
 * delete and confirm, then wait for the empty grid. Each step records the grid row count only once
 * it has changed, and the asserts compare those counts.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.TOs;
using Xunit;

namespace LMPStatus.Tests
{
  /// <summary>
  /// frConsultaMsgsIoT on the IoT message queue of a licence database made here in the SQL Server
  /// stand-in (stubs/SqlServer) at MIT_SQL_SERVER (default 127.0.0.1,1433).
  /// </summary>
  public class ConsultaMsgsIoTTests
  {
    /// <summary>
    /// parametros holds name/value pairs, so it must have an even length; each pair becomes one
    /// SqlParameter.
    /// </summary>
    static void Executa(string conexao, string sql, params object[] parametros)
    {
      using (var cn = new SqlConnection(conexao))
      using (var cmd = new SqlCommand(sql, cn))
      {
        for (var i = 0; i < parametros.Length; i += 2)
          cmd.Parameters.AddWithValue((string)parametros[i], parametros[i + 1]);
        cn.Open();
        cmd.ExecuteNonQuery();
      }
    }

    [Fact]
    public void Lista_filtra_pelo_codigo_e_apaga_as_mensagens_da_licenca()
    {
      var servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER") ?? "127.0.0.1,1433";
      // Eight hex digits of a GUID make the database name unique per run.
      var banco = "LMP005_" + Guid.NewGuid().ToString("N").Substring(0, 8);
      var baseConexao = "Data Source=" + servidor + ";User ID=sa;Password=x;Connect Timeout=5;Initial Catalog=";
      Executa(baseConexao + "master", "CREATE DATABASE " + banco);
      var conexao = baseConexao + banco;
      Executa(conexao, "CREATE TABLE tbFilaMsgIoT (Codigo int IDENTITY(1,1) NOT NULL, DataAdd datetime, DataUltimaTentativa datetime, QtdeTentativasEnvio int, Enviada bit, Unidade int, SharedKey varchar(255), DeviceId varchar(255), MensagemJson varchar(max), SegundosValidade int)");
      // Three rows with Codigo 1 to 3 and bodies {"n":0} to {"n":2}, all unsent and for the same
      // device.
      for (var i = 0; i < 3; i++)
        Executa(conexao, "INSERT INTO tbFilaMsgIoT (DataAdd, DataUltimaTentativa, QtdeTentativasEnvio, Enviada, Unidade, SharedKey, DeviceId, MensagemJson, SegundosValidade) VALUES (GETDATE(), GETDATE(), 1, 0, 1, 'chave', 'LMP-00000005', @json, 60)", "@json", "{\"n\":" + i + "}");

      frConsultaMsgsIoT form = null;
      var passo = 0;
      // -1 marks a step never reached, so a timeout shows up as a failing assert with that value.
      int listadas = -1, filtradas = -1, depoisDeApagar = -1;

      Gui.Executa(() =>
      {
        // The configuration is saved inside the creation callback, on the UI thread, before the
        // form is built.
        var configuracao = new ConfiguracaoLMP() { LicencaCloud = true, AmbienteIoT = "PROD" };
        configuracao.DadosLicencaLMP.Add(new DadoLicencaLMP() { Id = "LMP-00000005", Chave = "chave", LicencasAtuais = string.Empty, StringConexao = conexao });
        configuracao.Salva(false);
        return form = new frConsultaMsgsIoT();
      }, () =>
      {
        var grade = Gui.Controle<DataGridView>(form, "TabelaMsg");
        // Called every 100 ms; a case that does not see its expected change yet breaks and is
        // retried on the next tick.
        switch (passo)
        {
          case 0:
            passo = 1;
            Gui.Controle<ComboBox>(form, "cbLicenca").SelectedIndex = 0;
            Gui.Clica(Gui.Controle<Button>(form, "btnExibir"));
            break;
          case 1:
            if (grade.RowCount == 0)
              break;
            listadas = grade.RowCount;
            passo = 2;
            // With codes 1, 2 and 3, the filter "2" should leave one row.
            Gui.Controle<TextBox>(form, "txtFiltro").Text = "2";
            Gui.Clica(Gui.Controle<Button>(form, "btnPesquisar"));
            break;
          case 2:
            // Waits until the filtered result replaces the three-row listing.
            if (grade.RowCount == listadas)
              break;
            filtradas = grade.RowCount;
            passo = 3;
            // The delete asks for confirmation in a modal dialog, which step 3 answers on a later
            // tick.
            Gui.Clica(Gui.Controle<Button>(form, "button1"));
            break;
          case 3:
            // Answers "Tem certeza?" with Yes.
            var pergunta = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
            // The dialog may not be open yet on this tick; the step stays at 3 until it appears.
            if (pergunta != null)
            {
              // Setting DialogResult on a modal form closes it with that answer.
              pergunta.DialogResult = DialogResult.Yes;
              passo = 4;
            }
            break;
          case 4:
            if (grade.RowCount != 0)
              break;
            depoisDeApagar = 0;
            // Returning true makes Gui.Executa close the open forms and return.
            return true;
        }
        // False keeps the timer ticking until the 30-second limit.
        return false;
      }, 30);

      Assert.Equal(3, listadas);
      Assert.Equal(1, filtradas);
      Assert.Equal(0, depoisDeApagar);
    }
  }
}
