/*
 * Carries the fields for sending one backup file piece by piece: file names, size, frame count and
 * MD5 texts, the current frame's number, content, size and bytes read, plus the task request id
 * and a success flag. Newtonsoft.Json skips the two Stopwatch members. Each instance gets new
 * stopwatches, so a deserialized object starts timing from its own construction. The creation
 * stopwatch is already running, while the last-attempt one starts stopped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class ContainerEnvioBackup
    {
        public int Id { get; set; }
        public int IdAssinatura { get; set; }
        public int LimiteUploadPacote { get; set; }
        public string ArquivoFinalBackup { get; set; }
        public long TamanhoArquivo { get; set; }
        public long QtdFrames { get; set; }
        public DateTime HoraInicio { get; set; }
        public string MD5Frame { get; set; }
        public int Frame { get; set; }
        public string ConteudoFrame { get; set; }
        public int TamanhoFrame { get; set; }
        public int BytesLidos { get; set; }
        /// <summary>
        /// Stays null until a caller assigns a list, because nothing here creates it.
        /// </summary>
        public List<string> ListaCaminhosFrame { get; set; }
        public string NomeArquivoFinal { get; set; }
        public string MD5Arquivo { get; set; }
        public long IdSolicitacaoTarefa { get; set; }
        public bool EnviadoComSucesso { get; set; }
        /// <summary>
        /// Tempo desde a última tentativa de envio; não vai no JSON.
        /// </summary>
        [JsonIgnore]
        public Stopwatch ControleUltimaTentativaEnvio { get; } = new Stopwatch();
        /// <summary>
        /// Tempo desde a criação do pedido; não vai no JSON.
        /// </summary>
        [JsonIgnore]
        public Stopwatch ControleCriacaoObjeto { get; } = Stopwatch.StartNew();
    }
}
