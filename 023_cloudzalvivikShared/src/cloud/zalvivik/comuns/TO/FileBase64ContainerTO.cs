/*
 * Reply of the DownloadVersaoSoftwareZ calls: file content as a string, CRC, version text, version
 * id, file name and deployment date.
 */
using System;

namespace cloud.zalvivik.comuns.TO
{
    public class FileBase64ContainerTO
    {
        public string FileContent { get; set; }
        public string CRC { get; set; }
        public string Versao { get; set; }
        public int VersaoSoftawareId { get; set; }
        public string FileName { get; set; }
        public DateTime DataImplantacao { get; set; }
    }
}
