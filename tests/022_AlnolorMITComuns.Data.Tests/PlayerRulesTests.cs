/*
 * Player rules checked against the store database shared by the BancoLoja collection, so rows
 * inserted here remain visible to the other tests. One test covers licenses by MAC in
 * tbMitPlayerLight. Another checks that a code used in either tbMitPlayerLight or tbMITCastPro
 * counts as taken for both. The last saves ControleSenhas entries and reads them back by player
 * type and by service type.
 */
using System;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.VO;
using Xunit;

namespace Alnolor.MIT.Comuns.Data.Tests
{
    [Collection("BancoLoja")]
    public class PlayerRulesTests
    {
        private readonly string FConexao;

        public PlayerRulesTests(BancoLojaFixture banco)
        {
            FConexao = banco.Conexao;
        }

        [Fact]
        public void LicencaSoParaOsPrimeirosMacsENenhumaSemLicencaConcedida()
        {
            using (MITPlayerLight player = new MITPlayerLight() { StringConexao = FConexao })
            {
                player.ExecutaSQL("insert into tbMitPlayerLight (MPL_CODIGO, MPL_ENDERECO_MAC) values ('000801', 'AA:01'), ('000802', 'AA:02')", null);
                // Two MACs are registered and the first argument is 1, so only one of them gets a
                // license. With 0, even that MAC has none.
                Assert.True(player.VerificaSeMacPossuiLicenca(1, "AA:01", FConexao));
                Assert.False(player.VerificaSeMacPossuiLicenca(1, "AA:02", FConexao));
                Assert.False(player.VerificaSeMacPossuiLicenca(0, "AA:01", FConexao));
            }
        }

        [Fact]
        public void CodigoDeUmPlayerWOuDeUmCastProEstaEmUsoParaOsDoisCadastros()
        {
            using (MITCastPro castPro = new MITCastPro() { StringConexao = FConexao })
            {
                castPro.ExecutaSQL("insert into tbMitPlayerLight (MPL_CODIGO) values ('000811'); insert into tbMITCastPro (MCP_CODIGO) values ('000812')", null);
                // The three results are captured before the cleanup delete, so that row is removed
                // before the assertion runs. 811 exists only in tbMitPlayerLight, 812 only in
                // tbMITCastPro, and 813 in neither. The integer codes find the zero-padded
                // six-character text codes.
                bool[] emUso = { castPro.ChecaExistenciaCodigoEntreLightEPro(811), castPro.ChecaExistenciaCodigoEntreLightEPro(812), castPro.ChecaExistenciaCodigoEntreLightEPro(813) };
                // o Player W sem MAC sairia na contagem de licenças do outro teste
                castPro.ExecutaSQL("delete from tbMitPlayerLight where MPL_CODIGO = '000811'", null);
                Assert.Equal(new[] { true, true, false }, emUso);
            }
        }

        [Fact]
        public void SenhaGravadaPeloServicoChegaAoPlayerDoTipoCerto()
        {
            using (ControleSenhas controle = new ControleSenhas() { StringConexao = FConexao })
            {
                // NovoRegistro is set before each Salva, so the second entry is inserted as a new
                // row instead of updating the first.
                controle.NovoRegistro = true;
                controle.Entidade = new ControleSenhasVO { CodigoMIT = 77, Tipo = (int)TipoMITPlayer.MITCastPro, Mensagem = "cast", TipoAtendimento = 0 };
                Assert.True(controle.Salva());
                controle.NovoRegistro = true;
                controle.Entidade = new ControleSenhasVO { CodigoMIT = 78, Tipo = (int)TipoMITPlayer.MitPlayerLight, Mensagem = "w", TipoAtendimento = 1 };
                Assert.True(controle.Salva());

                // Entry 77 was saved as MITCastPro type and is returned. Entry 78 was saved as
                // MitPlayerLight type and is filtered out.
                Assert.Equal("cast", Assert.Single(controle.ObtemSenhasMitCastPro(77, 0, null)).Mensagem);
                Assert.Empty(controle.ObtemSenhasMitCastPro(78, 0, null));
                // Entry 78 was saved with TipoAtendimento 1. It is returned for Preferencial but
                // not for Normal.
                Assert.Single(controle.ObtemSenhasPorTipoDeAtendimento(78, 0, null, EnumTipoAtendimento.Preferencial));
                Assert.Empty(controle.ObtemSenhasPorTipoDeAtendimento(78, 0, null, EnumTipoAtendimento.Normal));
            }
        }
    }
}
