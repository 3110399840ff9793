/*
 * Backs the player's main HTTP endpoints: media URLs and images, store lists, the screen layout
 * model, a service health check, device pre-registration, licence checks, general settings, and
 * the upload of logs and video information. Nearly every action opens a WCFClientFacade for one
 * request, calls a single remote method and turns the result into a JSON object. That object has a
 * sucesso flag and, on failure, an erro text. Most actions catch exceptions and report them in
 * that object. The image action instead draws the error into a JPEG through GeraImagemErro, so
 * failures in locating or reading the file still produce a picture.
 */
using Microsoft.AspNetCore.Mvc;
using MIT_MAN_WEB.ClientWCF;
using System;
using System.Linq;
using System.IO;
using Newtonsoft.Json;
using System.Drawing.Imaging;
using System.Drawing;
using RectangleF = System.Drawing.RectangleF;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Alnolor.MIT.MobileLib;
using Microsoft.AspNetCore.Http.Internal;
using Microsoft.AspNetCore.Http;
using Microsoft.VisualStudio.Web.BrowserLink;
using Microsoft.AspNetCore.Hosting;

namespace MIT_MAN_WEB.Controllers
{
    public class PrincipalController : Controller
    {
        [HttpGet]
        public ActionResult RetornaUrlMidia(string dadosSessao, int sequencialConteudo, TipoConteudoLight tipoConteudo)
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                int intervaloRetorno = 0;
                // Only the URL decides the reply: null or empty gives sucesso false with an empty
                // urlStreaming, and intervaloRetorno is not included in either reply.
                string urlStreaming = proxy.RetornaUrlMidia(dadosSessao, sequencialConteudo, tipoConteudo, out intervaloRetorno);

                if (string.IsNullOrEmpty(urlStreaming))
                {
                    return Json(new
                        {
                            sucesso = false,
                            erro = "não havia dados.",
                            urlStreaming = string.Empty
                        });
                }

                return Json(new
                      {
                          sucesso = true,
                          erro = string.Empty,
                          urlStreaming = urlStreaming
                      });
            }          
        }

        [HttpGet]
        public ActionResult ObtemImagem(int sequencialConteudo, int largura, int altura, string dadosSessao)
        {
            string nomeConteudo = string.Empty;
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                // The service answers with a file path, which this action then checks and reads
                // from this server's own disk.
                nomeConteudo = proxy.ObtemCaminhoMidia(sequencialConteudo, dadosSessao);
            }

            byte[] dadosImagem = null;
            // There are three failure cases: no configured path, a path missing on disk, and a
            // read error. Each becomes a generated error picture of the requested size in place of
            // the file.
            if (string.IsNullOrEmpty(nomeConteudo))
            {                
                dadosImagem = GeraImagemErro("Não foi encontrada a configuração da imagem", largura, altura); 
            }
            else if (!System.IO.File.Exists(nomeConteudo))
            {
                dadosImagem = GeraImagemErro("Imagem " + nomeConteudo + " não foi encontrada no servidor", largura, altura);
            }
            else
            {
                try
                {
                    dadosImagem = System.IO.File.ReadAllBytes(nomeConteudo);
                }
                catch (Exception ex)
                {
                    dadosImagem = GeraImagemErro(ex.Message, largura, altura);
                }
            }

            // Every branch is sent as image/jpeg; error pictures are JPEG-encoded, while file
            // bytes go out exactly as read from disk.
            return File(dadosImagem, "image/jpeg");
        }
       
        [HttpGet]
        public ActionResult ObtemListaLojas(string macAddress)
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                bool isMitPlayerAWS;
                string[] lojas = proxy.ObtemListaLojas(macAddress, out isMitPlayerAWS);

                // A null or empty list gives sucesso false and forces isMitPlayerAWS to false,
                // whatever the service set through the out parameter.
                if (lojas == null || lojas.Length == 0 )
                {
                    return Json(new
                    {
                        sucesso = false,
                        erro =  "Não havia dados.",
                        isMitPlayerAWS = false
                    });
                }

                return Json(new
                    {
                        sucesso = true,
                        lojas = lojas,
                        isMitPlayerAWS = isMitPlayerAWS
                    });
            }           
        }
       
        /// <summary>
        /// Draws the message in yellow 18-point Arial on a black canvas of the given size and
        /// returns it as JPEG bytes. Width and height must be positive, since Bitmap rejects zero
        /// or negative sizes.
        /// </summary>
        private byte[] GeraImagemErro(string erro, int width, int height)
        {
            System.Drawing.Image img = new Bitmap(width, height);

            byte[] arr;
            using (Graphics gfx = Graphics.FromImage(img))
            {
                GraphicsUtil.ConfiguraQualidadeMaxima(gfx);
                GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                // In pixel units the bounds cover the whole bitmap, e.g. 0,0,640,480. They serve
                // both as the area filled black and as the rectangle the text wraps inside.
                RectangleF bounds = img.GetBounds(ref graphicsUnit);
                gfx.FillRectangle(Brushes.Black, bounds);

                using (Font arialFont = new System.Drawing.Font("Arial", 18f))
                {
                    gfx.DrawString(erro, arialFont, Brushes.Yellow, bounds);

                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
                    {
                        // The bitmap is encoded while the Graphics object is still open; the text
                        // has already been drawn onto it by this point.
                        img.Save(memoryStream, ImageFormat.Jpeg);
                        arr = memoryStream.ToArray();
                    }
                }
            }

            return arr;
        }

        [HttpGet]
        public ActionResult ObtemModeloDeGradeConfigurado(string dadosSessao)
        {
            // The outer try only catches what the inner handlers let through, such as a failure
            // creating or disposing the proxy. It replies with erro instead of the dados field.
            try
            {
                ModeloMITLightVO modeloDeGrade = null;
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    try
                    {
                        // The licence information is a '|'-separated string that needs at least
                        // three fields, and its second field must be the integer 2 or 3 before the
                        // model is requested. For example "a|2|b" leads to the request, while
                        // "a|1|b" leaves modeloDeGrade null.
                        string informacoesLicenca = proxy.InformacoesHardKey();

                        if (!string.IsNullOrEmpty(informacoesLicenca))
                        {
                            string[] dados = informacoesLicenca.Split('|');
                            if (dados.Length >= 3)
                            {
                                // A non-numeric second field makes Convert.ToInt32 throw; the
                                // catch below only logs it, and the action then replies as if no
                                // model were configured.
                                bool sistemaMitPlayeCloud = Convert.ToInt32(dados[1]) == 2 || Convert.ToInt32(dados[1]) == 3 ;
                                if (sistemaMitPlayeCloud)
                                {
                                    try
                                    {
                                        modeloDeGrade = proxy.ObtemModeloDeGradeConfigurado(dadosSessao);
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failing model request is logged, and the action
                                        // continues with modeloDeGrade still null.
                                        Logger.GeraLog("ObtemModeloDeGradeConfigurado - " + ex.ToString());
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.GeraLog("InformacoesLicença - " + e.ToString());
                    }
                }

                // Null covers every path that did not fetch a model: empty licence text, too few
                // fields, another system type, or a logged exception.
                if (modeloDeGrade == null)
                {
                    return Json(new
                    {
                        sucesso = false,
                        modeloDeGrade = (object)null,
                        dados = string.Empty
                    }); 
                }

                // The initial data is detached from the model and sent separately as dados, so it
                // appears only once in the JSON. This clears the property on the very object the
                // proxy returned.
                DadosIniciaisModelos[] dadosIniciaisModelos = modeloDeGrade.DadosIniciaisModelos;
                modeloDeGrade.DadosIniciaisModelos = null;

                return Json(new
                    {
                        sucesso = true,
                        modeloDeGrade = modeloDeGrade,
                        dados = dadosIniciaisModelos
                    });
            }
            catch (Exception ex)
            {
                return Json(new
                    {
                        sucesso = false,
                        erro = "Erro de acesso ao serviço remoto: " + ex.Message
                    });
            }
        }

        [HttpGet]
        public ActionResult VerificaServicoWCF()
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                try
                {
                    // sucesso mirrors the service's own answer, while an exception becomes sucesso
                    // false carrying its message.
                    bool retorno = proxy.VerificaServicoWCF();
                    return Json(new
                    {
                        sucesso = retorno,
                        erro = string.Empty
                    });
                }
                catch (Exception ex)
                {
                    return Json(
                   new
                   {
                       sucesso = false,
                       erro = ex.Message
                   });
                }
            }
        }

        [HttpGet]
        public ActionResult PreCadastraMITPlayerLight(string macAddress, string IP, string Versao, string Loja, int tipo = 0)
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                try
                {
                    int sequencialRede;
                    string identificadorEquipamento;
                    // tipo is 0 when the request does not supply it.
                    bool registradoComSucesso = proxy.PreCadastraMITPlayerLight(macAddress, IP, Versao, Loja, out sequencialRede, out identificadorEquipamento, tipo) ;

                    string mensagemRetorno = registradoComSucesso ? string.Empty : "Erro ao executar método WCF";

                    // An empty equipment identifier overrides the service's result, even when the
                    // call itself returned true. sucesso becomes false and the message asks
                    // whether the store exists and the service is running.
                    if (string.IsNullOrEmpty(identificadorEquipamento))
                    {
                        registradoComSucesso = false;

                        mensagemRetorno = "Não foi possível cadastrar o MIT Player W automáticamente. A loja informada existe? Serviço está rodando?";
                    }

                    return Json(
                   new
                   {
                       sucesso = registradoComSucesso,
                       sequencialRede = sequencialRede,
                       identificadorEquipamento = identificadorEquipamento,
                       erro = mensagemRetorno
                   });
                }
                catch (Exception ex)
                {
                    return Json(
                   new
                   {
                       sucesso = false,
                       erro = ex.Message
                   });
                }
            }
        }

        [HttpGet]
        public ActionResult PreCadastraMITCastProV1(string dadosSessao, string IP, string Versao, string Loja)
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                try
                {
                    int sequencialRede;
                    int numeroAmbiente;
                    string nomeAmbiente;
                    int larguraResolucao;
                    int alturaResolucao;

                    bool registradoComSucesso = proxy.PreCadastraMITPlayerCast(dadosSessao, IP, Versao, Loja, out sequencialRede,
                                        out numeroAmbiente, out nomeAmbiente, out larguraResolucao, out alturaResolucao);

                    string mensagemRetorno = registradoComSucesso ? string.Empty : "Erro ao executar método WCF";

                    // Here the environment name plays the identifier's role: when it is empty,
                    // success is forced to false. The environment number and resolution are still
                    // returned as the service set them.
                    if (string.IsNullOrEmpty(nomeAmbiente))
                    {
                        registradoComSucesso = false;
                        mensagemRetorno = "Não foi possível cadastrar o MIT Player Cast Pro automaticamente. A loja informada existe? Serviço está rodando?";
                    }

                    return Json(
                   new
                   {
                       sucesso = registradoComSucesso,
                       sequencialRede = sequencialRede,
                       nomeAmbiente = nomeAmbiente,
                       erro = mensagemRetorno,
                       numeroAmbiente = numeroAmbiente,
                       larguraResolucao = larguraResolucao,
                       alturaResolucao = alturaResolucao
                   });
                }
                catch (Exception ex)
                {
                    return Json(
                   new
                   {
                       sucesso = false,
                       erro = ex.Message
                   });
                }
            }
        }
        
        [HttpGet]
        public ActionResult LicencasExcedidas()
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                try
                {
                    int licencasExcedidas;
                    int licencasExcedidasPassthru;
                    // In the reply, licencasExcedidas carries this boolean result, while the two
                    // counts go out as licencas and licencasExcedidasPassthru.
                    bool licencasExcedidasTotal = proxy.LicencasExcedidas(out licencasExcedidas, out licencasExcedidasPassthru);
                    
                    return Json(
                        new
                        {
                            sucesso = true,
                            licencasExcedidas = licencasExcedidasTotal,
                            licencas = licencasExcedidas,
                            licencasExcedidasPassthru = licencasExcedidasPassthru,
                            erro = string.Empty
                        });
                }
                catch (Exception ex)
                {
                    return Json(
                        new
                        {
                            sucesso = false,
                            erro = ex.Message
                        });
                }
            }
        }

        [HttpGet]
        public ActionResult MitPossuiLicenca(string macAddress)
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                try
                {
                    // The MAC address is forwarded unchanged; only a thrown exception gives
                    // sucesso false, and a false answer from the service is still a successful
                    // reply.
                    bool possuiLicenca = proxy.MitPossuiLicenca(macAddress);

                    return Json(new
                        {
                            sucesso = true,
                            possuiLicenca = possuiLicenca,
                            erro = string.Empty,
                        });
                }
                catch (Exception ex)
                {
                    return Json(new
                    {
                        sucesso = false,
                        erro = ex.Message
                    });
                }
            }
        }

        [HttpGet]
        public ActionResult ConfiguracoesGeraisMIT(string ultimaDataRecebida)
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                try
                {
                    // ultimaDataRecebida is a DateTime tick count sent as text, e.g. "0" gives
                    // DateTime.MinValue. A non-numeric or null value throws and ends in the error
                    // reply below.
                    DateTime dataHoraUltimaAlteracao = new DateTime(Convert.ToInt64(ultimaDataRecebida));
                    bool existeAlteracoes = false;
                    DateTime novaDataHoraAlteracao = DateTime.MinValue;
                    // novaDataHoraAlteracao goes back as ticks, the same form this action accepts,
                    // so the value can be passed in again on the next call.
                    string[] configuracoes = proxy.ConfiguracoesGeraisMIT(dataHoraUltimaAlteracao, out existeAlteracoes, out novaDataHoraAlteracao);
                    // When changes exist, the array must hold at least eight entries, which are
                    // read by position into named fields. Without changes, only the flag and the
                    // new tick count go back.
                    if (existeAlteracoes)
                    {
                        return Json(new
                        {
                            sucesso = true,
                            existeAlteracoes = existeAlteracoes,
                            novaDataHoraAlteracao = novaDataHoraAlteracao.Ticks,
                            announcementsEnabled = configuracoes[0],
                            announcementsFolder = configuracoes[1],
                            urlVideoWallpaper = configuracoes[2],
                            automaticallyDeleteAnnouncements = configuracoes[3],
                            daysToAutomaticallyDeleteAnnouncements = configuracoes[4],
                            automaticallySendOperationalLog = configuracoes[5],
                            numberOfHoursInWhichToSendTheOperationalLog = configuracoes[6],
                            sendErrorLog = configuracoes[7],
                            erro = string.Empty
                        });
                    }

                    return Json(new
                    {
                        sucesso = true,
                        existeAlteracoes = existeAlteracoes,
                        novaDataHoraAlteracao = novaDataHoraAlteracao.Ticks,
                        erro = string.Empty
                    });
                }
                catch (Exception ex)
                {
                    return Json(new
                    {
                        sucesso = false,
                        existeAlteracoes = false,
                        novaDataHoraAlteracao = DateTime.MinValue,
                        erro = ex.Message
                    });
                }
            }
        }
        
        [HttpPost]
        public ActionResult RegistraLogPlayer(string dadosSessao, string versaoJS, string logs)
        {
            //sucesso true = log registrado, 
            //sucesso false = log nao registrado, usar erro para descrever 
            try
            {                
                // logs must be a JSON array of strings, e.g. ["a","b"]. A parse failure is caught
                // below, logged, and returned as sucesso false with the parser's message.
                string[] formatterLogs = Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(logs);

                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    // sucesso true is sent whenever the remote call finishes without throwing; no
                    // result from the service is checked.
                    proxy.RegistrarLogPlayer(dadosSessao, versaoJS, formatterLogs);

                    return Json(new
                                {
                                    sucesso = true,
                                    erro = string.Empty
                    });
                }

            }
            catch (Exception ex)
            {
                Logger.GeraLog("Erro ao salvar logs do MIT Player.Erro: " + ex.Message);

                return Json(
                    new
                    {
                        sucesso = false,
                        erro = ex.Message
                    });
            }
        }

        [HttpPost]
        public ActionResult RegistraInfoVideo(string dadosSessao, string versaoJS, string infoVideos)
        {
            //sucesso true = log registrado, 
            //sucesso false = log nao registrado, usar erro para descrever 
            try
            {
                // infoVideos follows the same JSON string-array format as the logs in
                // RegistraLogPlayer, and a parse error takes the same logged error path.
                string[] infosVideos = Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(infoVideos);

                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    proxy.RegistrarInfoVideo(dadosSessao, versaoJS, infosVideos);

                    return Json(new
                    {
                        sucesso = true,
                        erro = string.Empty
                    });
                }

            }
            catch (Exception ex)
            {
                Logger.GeraLog("Erro ao salvar informações de videos do MIT Player.Erro: " + ex.Message);

                return Json(
                    new
                    {
                        sucesso = false,
                        erro = ex.Message
                    });
            }
        }

        [HttpGet]
        public ActionResult ObtemVersaoServidor()
        {
            try
            {
                // The version is a fixed string in this method; no remote call is made, so this
                // reply does not depend on the service being reachable.
                return Json(
                new
                {
                    sucesso = true,
                    versao = "7.0.97",
                    erro = string.Empty
                });
            }
            catch (Exception ex)
            {                
                Logger.GeraLog("Erro ao obter versão do servidor: " + ex.Message);

                return Json(
                    new
                        {
                            sucesso = false,
                            erro = ex.Message
                        });
            }
        }

        [HttpGet]
        public void TrataTerminoConteudo(string dadosSessao, int zona, int ordem)
        {
            try
            {
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    proxy.TrataTerminoConteudo(dadosSessao, zona, ordem);
                }
            }
            catch (Exception ex)
            {                
                Logger.GeraLog("Erro ao desassociar conteúdo.Erro: " + ex.Message);
            }
        }
    }
}
