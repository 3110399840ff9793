/*
 * Reads licence data from the connected hardkeys and records their connection counts.
 * InicializaHardKey walks every product id in Util.Produto and reads each key's memory into a
 * 1024-byte buffer through AcessoHK. LeInformacoesHardKey decodes that buffer and hands the
 * licence block to LeLicencasTeclaEletronica. A read is accepted only when a checksum over the
 * serial and plant matches the stored checksum byte, and only server-type keys are returned. The
 * two static Registra methods make one pass per product through LocalHardKey and count the keys
 * that accepted the setting; failures are logged through LogHK, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Alnolor.Componentes;
using talnevan.lmp.comuns.Erros;
using System.Linq;
using System.Text;

namespace talnevan.lmp.comuns
{
    public class ControleHK
    {
        /// <summary>
        /// Construtor padrão da Classe.
        /// </summary>
        public ControleHK()
        { }

        /// <summary>
        /// Faz a leitura de todos os hardkeys
        /// </summary>
        /// <returns></returns>
        public List<cloud.zalvivik.LMP.Shared.TO.InfoHK> InicializaHardKey()
        {
            cloud.zalvivik.LMP.Shared.TO.InfoHK vInfoHK;
            List<cloud.zalvivik.LMP.Shared.TO.InfoHK> vRetorno = new List<cloud.zalvivik.LMP.Shared.TO.InfoHK>();
            try
            {
                // The try surrounds the whole loop, so an exception for one product stops the scan
                // and returns the keys found so far.
                foreach (uint idProduto in Util.Produto.Values)
                {
                    AcessoHK acessoHK = new AcessoHK();
                    // Products whose key cannot be initialised are skipped without logging.
                    if (acessoHK.InicializaHardKey(idProduto))
                    {
                        int tentativas = 0;
                        bool validadoCKS = false;
                        // Allows up to three reads per key. The loop ends on the first read whose
                        // checksum matches, whether or not that key is a server key.
                        while (!validadoCKS && tentativas < 3)
                        {
                            vInfoHK = null;
                            // Uses a fresh buffer for each attempt. The decoder reads offsets up
                            // to 422, so the whole layout fits in 1024 bytes.
                            byte[] vBuffer = new byte[1024];
                            acessoHK.LeKey(vBuffer, vBuffer.Length);
                            vInfoHK = LeInformacoesHardKey(vBuffer);

                            // Joins the serial (15 chars) and plant (1 char) into a 16-character
                            // code, whose checksum must equal byte 16 of the buffer.
                            string codNSerie = new string(vInfoHK.NS.Serie) + new string(vInfoHK.NS.Planta);
                            byte cksSerie = FuncoesCalculo.CalculaCheckSum(Metodos.ConvertStringToByteList(codNSerie), codNSerie.Length);
                            // Casts the first char of CKS back to a byte, so the checksum
                            // comparison is byte to byte.
                            byte cksHK = (byte)vInfoHK.CKS[0];
                            validadoCKS = cksSerie == cksHK;
                            // Keys whose type byte is not HARDKEY_SERVIDOR (16) are read and
                            // validated but never returned. Contains relies on InfoHK equality to
                            // avoid adding the same key twice.
                            if (validadoCKS && (byte)vInfoHK.TipoHK[0] == Constantes.HARDKEY_SERVIDOR && !vRetorno.Contains(vInfoHK))
                            {
                                vRetorno.Add(vInfoHK);
                            }
                            tentativas++;
                        }

                        // Releases the key after its attempts and before moving to the next
                        // product.
                        acessoHK.FinalizaUsoKey();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHK.Objeto.GravaLog("Erro ao tentar ler os hardkeys" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }

            return vRetorno;
        }

        /// <summary>
        /// Lê os dados do Hardkey
        /// </summary>
        /// <param name="pBufferHK"></param>
        /// <returns></returns>
        private cloud.zalvivik.LMP.Shared.TO.InfoHK LeInformacoesHardKey(byte[] pBufferHK)
        {
            // Decodes fields in buffer order. If a read throws, the error is logged and the partly
            // filled object is still returned.
            cloud.zalvivik.LMP.Shared.TO.InfoHK vRetorno = new cloud.zalvivik.LMP.Shared.TO.InfoHK();
            cloud.zalvivik.LMP.Shared.TO.NSerie vNSerie = new cloud.zalvivik.LMP.Shared.TO.NSerie();
            cloud.zalvivik.LMP.Shared.TO.MSG vMSG = new cloud.zalvivik.LMP.Shared.TO.MSG();
            cloud.zalvivik.LMP.Shared.TO.InfoUpdateMGV vInfoMGV = new cloud.zalvivik.LMP.Shared.TO.InfoUpdateMGV();

            try
            {
                // Layout: bytes 0-14 serial, 15 plant, 16 checksum, 17 connection count, 18 key
                // type, 19-24 message block.
                vNSerie.Serie = System.Text.Encoding.Default.GetChars(pBufferHK, 0, 15);
                vNSerie.Planta = System.Text.Encoding.Default.GetChars(pBufferHK, 15, 1);
                vRetorno.NS = vNSerie;

                vRetorno.CKS = System.Text.Encoding.Default.GetChars(pBufferHK, 16, 1);
                vRetorno.QtdConexoes = System.Text.Encoding.Default.GetChars(pBufferHK, 17, 1);
                vRetorno.TipoHK = System.Text.Encoding.Default.GetChars(pBufferHK, 18, 1);

                vMSG.TipoHK = System.Text.Encoding.Default.GetChars(pBufferHK, 19, 1);
                vMSG.Autenticada = System.Text.Encoding.Default.GetChars(pBufferHK, 20, 1);
                vMSG.CKSAnterior = System.Text.Encoding.Default.GetChars(pBufferHK, 21, 1);
                vMSG.Reservado = System.Text.Encoding.Default.GetChars(pBufferHK, 22, 3);
                vRetorno.MSG = vMSG;

                // Passes the current checksum char, so only licence slots stamped with it are read
                // from bytes 25 to 344.
                vRetorno.Licencas = LeLicencasTeclaEletronica(pBufferHK, vNSerie, vRetorno.CKS[0]);
                // After the ten 32-byte licence slots (25 + 320 = 345): 345 change count, 346-350
                // crypto key, 351-354 port, 355 licence count, 356-359 software, 360-361 code.
                vRetorno.QtdAlteracoes = System.Text.Encoding.Default.GetChars(pBufferHK, 345, 1);

                vRetorno.ChaveCripto = System.Text.Encoding.Default.GetChars(pBufferHK, 346, 5);

                vRetorno.Porta = System.Text.Encoding.Default.GetChars(pBufferHK, 351, 4);
                vRetorno.QtdLicensas = System.Text.Encoding.Default.GetChars(pBufferHK, 355, 1);
                vRetorno.Software = System.Text.Encoding.Default.GetChars(pBufferHK, 356, 4);
                vRetorno.Codigo = System.Text.Encoding.Default.GetChars(pBufferHK, 360, 2);

                // MGV update block: 362-376 scale data, 377-393 expiry, 394 state, 395-411 last
                // use, 412 use error. Bytes 413-422 are reserved.
                vInfoMGV.DadosBalanca = System.Text.Encoding.Default.GetChars(pBufferHK, 362, 15);
                vInfoMGV.DataExpiracao = System.Text.Encoding.Default.GetChars(pBufferHK, 377, 17);
                vInfoMGV.Estado = System.Text.Encoding.Default.GetChars(pBufferHK, 394, 1);
                vInfoMGV.UltimaDataUtilizacao = System.Text.Encoding.Default.GetChars(pBufferHK, 395, 17);
                vInfoMGV.ErroUtilizacao = System.Text.Encoding.Default.GetChars(pBufferHK, 412, 1);
                vRetorno.InfoUpdateMGV = vInfoMGV;

                vRetorno.Reservado = System.Text.Encoding.Default.GetChars(pBufferHK, 413, 10);
            }
            catch (Exception e)
            {
                LogHK.Objeto.GravaLog("Erro ao tentar ler as informações dos hardkeys" + e.Message, System.Diagnostics.EventLogEntryType.Error);
            }

            return vRetorno;
        }

        /// <summary>
        /// Lê os Dados das Licenças
        /// </summary>
        /// <param name="pBuffer"></param>
        /// <param name="pNS"></param>
        /// <param name="pMyCKS"></param>
        /// <returns></returns>
        private IList<cloud.zalvivik.LMP.Shared.TO.LicencaAlnolor> LeLicencasTeclaEletronica(byte[] pBuffer, cloud.zalvivik.LMP.Shared.TO.NSerie pNS, char pMyCKS)
        {
            int vPosicao;
            int vQuantidade;

            // Each slot is 32 bytes. For a slot at offset p: 39+p is its checksum mark, 25+p
            // licence count, 26+p to 29+p software, 30+p to 31+p code, 32+p uses, 33+p to 38+p
            // validity, 40+p reserved, 41+p to 56+p features.
            IList<cloud.zalvivik.LMP.Shared.TO.LicencaAlnolor> vRetorno = new List<cloud.zalvivik.LMP.Shared.TO.LicencaAlnolor>(10);
            cloud.zalvivik.LMP.Shared.TO.LicencaAlnolor vLicenca;

            try
            {
                vPosicao = 0;
                vQuantidade = 0;

                // Always makes ten passes, however many slots match.
                while (vQuantidade < 10)
                {
                    vLicenca = new cloud.zalvivik.LMP.Shared.TO.LicencaAlnolor();

                    vLicenca.CKSValido = System.Text.Encoding.Default.GetChars(pBuffer, 39 + vPosicao, 1);

                    // A slot is kept only when its mark equals the key's own checksum. For the
                    // first slot, this compares byte 39 with byte 16.
                    if (vLicenca.CKSValido[0] == pMyCKS)
                    {
                        vLicenca.NumLicencas = System.Text.Encoding.Default.GetChars(pBuffer, 25 + vPosicao, 1);
                        vLicenca.Software = System.Text.Encoding.Default.GetChars(pBuffer, 26 + vPosicao, 4);
                        vLicenca.Codigo = System.Text.Encoding.Default.GetChars(pBuffer, 30 + vPosicao, 2);
                        vLicenca.NumUtilizacoes = System.Text.Encoding.Default.GetChars(pBuffer, 32 + vPosicao, 1);
                        vLicenca.Validade = System.Text.Encoding.Default.GetChars(pBuffer, 33 + vPosicao, 6);
                        vLicenca.Reservado = System.Text.Encoding.Default.GetChars(pBuffer, 40 + vPosicao, 1);
                        vLicenca.Funcionalidades = System.Text.Encoding.Default.GetChars(pBuffer, 41 + vPosicao, 16);
                        // Every licence from one key shares that key's serial object.
                        vLicenca.NSerie = pNS;

                        // The offset advances by 32 only after a kept slot, so the second slot's
                        // mark is read from byte 71. A non-matching slot leaves the offset
                        // unchanged for the next pass.
                        vPosicao = vPosicao + 32;
                        vRetorno.Add(vLicenca);
                    }

                    vQuantidade++;
                }
            }
            catch (Exception e)
            {
                LogHK.Objeto.GravaLog("Erro ao tentar ler as licenças dos hardkeys" + e.Message, System.Diagnostics.EventLogEntryType.Error);
            }

            return vRetorno;
        }

        /// <summary>
        /// Registra os hardkeys locais com o numero de conexões do servidor
        /// </summary>
        /// <returns></returns>
        public static int RegistraHardkeysServidor()
        {
            int hardkeysRegistradas = 0;
            try
            {
                // Creates one LocalHardKey per product id and disposes it after each attempt. The
                // count grows only when DefineHardkeyServidor returns true, and an exception stops
                // the loop and returns the partial count.
                foreach (uint idProduto in Util.Produto.Values)
                {
                    using (LocalHardKey localHardkey = new LocalHardKey())
                    {
                        localHardkey.uID = idProduto;
                        if (localHardkey.DefineHardkeyServidor())
                        {
                            hardkeysRegistradas++;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogHK.Objeto.GravaLog("Erro ao tentar definir qtd de conexões dos hardkeys " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }

            return hardkeysRegistradas;
        }

        /// <summary>
        /// Registra as hardkeys locais com as qtds de conexões com o local
        /// </summary>
        /// <returns></returns>
        public static int RegistraHardkeysLocal()
        {
            int hardkeysRegistradas = 0;
            try
            {
                // Same pass as RegistraHardkeysServidor, but calling DefineHardkeyLocal.
                foreach (uint idProduto in Util.Produto.Values)
                {
                    using (LocalHardKey localHardkey = new LocalHardKey())
                    {
                        localHardkey.uID = idProduto;
                        if (localHardkey.DefineHardkeyLocal())
                        {
                            hardkeysRegistradas++;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Erros.LogHK.Objeto.GravaLog("Erro ao tentar definir qtd de conexões dos hardkeys " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }

            return hardkeysRegistradas;
        }
    }
}
