using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using Microsoft.Win32;

namespace Alnolor.Componentes.Utils
{
    /// <remarks>
    /// Exemplo de uso:
    /// AVIWriter ArquivoAviSaida = new AVIWriter();
    /// ArquivoAviSaida.CriaArquivo(@"C:\Teste.avi",
    ///	    TamanhoQuad.Width, TamanhoQuad.Height;
    /// 
    /// Crie um novo bitmap do tamanho apropriado para cada quadro do video
    /// Bitmap NovoQuadro =
    ///     new Bitmap(TamanhoQuad.Width, TamanhoQuad.Height);
    /// 
    /// Grava o bitmap no arquivo
    /// ArquivoAviSaida.AdicionaQuadro(AVI_NovoQuadro);
    /// 
    /// Fecha o arquivo
    /// ArquivoAviSaida.FinalizaArquivo();
    /// </remarks>
    public class AVIWriter : IDisposable
    {
        private IntPtr FArquivo;		// vazio até a primeira chamada para o método CriaArquivo()
        private IntPtr FStream;			// vazio até o arquivo estar aberto
        private IntPtr FStreamComCompressao;	// vazio até o arquivo estar aberto e Codec estar definido
        private IntPtr FBuffer = IntPtr.Zero;	// vazio até o arquivo estar aberto
        private string FCodec = "DIB ";		// DIB = vídeo não compactado
        private int FStride;			// vazio até o arquivo estar aberto
        private int FQuadrosPorSegundo = 25;	// padrão com a frequência padrão da televisão europeia;
        private int FPosicao;			// número do quadro atualmente gravando
        private int FLargura;			// largura da área escrita no arquivo
        private int FAltura;			// altura da área escrita no arquivo

        public AVIWriter()
        {
            // Each instance calls AVIFileInit here and AVIFileExit in Dispose, so the two calls
            // stay paired.
            Win32.AVIFileInit();
        }

        ~AVIWriter()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The file and streams are released before AVIFileExit ends this instance's use of the
        /// library.
        /// </summary>
        protected virtual void Dispose(bool chamaGarbageCollector)
        {
            FinalizaArquivo();
            Win32.AVIFileExit();
            if (chamaGarbageCollector)
            {
                GC.SuppressFinalize(this);
            }
        }

        public int PosicaoAtual
        {
            get { return FPosicao; }
        }

        public int Largura
        {
            // Width and height read 0 while no file is open.
            get { return FBuffer != IntPtr.Zero ? FLargura : 0; }
        }

        public int Altura
        {
            get { return FBuffer != IntPtr.Zero ? FAltura : 0; }
        }

        public String Codec
        {
            get { return FCodec; }
            set { FCodec = value;  }
        }

        public int QuadrosPorSegundo
        {
            get { return FQuadrosPorSegundo; }
            set { FQuadrosPorSegundo = value; }
        }

        public void CriaArquivo(string caminho, int largura, int altura)
        {
            // Any open file is closed first, so one instance writes one file at a time.
            FinalizaArquivo();

            // multiplica as dimensões porque armazenamos 24 bits de informação de cor por pixel
            FStride = largura * 3;

            // arredonda FStride até um múltiplo de 4
            int resto = FStride % 4;
            // DIB rows are padded to 4 bytes. For example, width 10 gives 30 bytes, rounded up to
            // 32.
            if (resto != 0) FStride += 4 - resto;

            if (Win32.AVIFileOpen(out FArquivo, caminho, Win32.OpenFileMode.Write | Win32.OpenFileMode.Create, IntPtr.Zero) != 0)
                throw new ApplicationException("Erro ao gravar arquivo de vídeo.");

            FLargura = largura;
            FAltura = altura;

            Win32.AVISTREAMINFO StreamInfo = new Win32.AVISTREAMINFO();

            RegistryKey RegistroJanela = Registry.CurrentUser;
            RegistroJanela = RegistroJanela.OpenSubKey("Software\\GNU\\XviD", true);
            if ((RegistroJanela != null) && (RegistroJanela.GetValue("display_status") != null) && (RegistroJanela.GetValue("display_status").ToString() != "0"))
            {
                RegistroJanela.SetValue("display_status", 0);
            }

            StreamInfo.fccType = Win32.mmioFOURCC("vids");
            StreamInfo.fccHandler = Win32.mmioFOURCC(FCodec);
            // The frame rate is dwRate / dwScale, so with a scale of 1 it equals
            // QuadrosPorSegundo. Changing Codec or QuadrosPorSegundo after this call does not
            // affect the open file.
            StreamInfo.dwScale = 1;
            StreamInfo.dwRate = FQuadrosPorSegundo;
            // This is one uncompressed frame of FStride * altura bytes, e.g. 32 * 10 = 320 for
            // 10x10.
            StreamInfo.dwSuggestedBufferSize = FStride * altura;

            if (Win32.AVIFileCreateStream(FArquivo, out FStream, ref StreamInfo) != 0)
                throw new ApplicationException("Erro ao gravar arquivo de vídeo.");

            Win32.AVICOMPRESSOPTIONS aviCompressOptions = new Win32.AVICOMPRESSOPTIONS();
            aviCompressOptions.fccHandler = Win32.mmioFOURCC(FCodec);

            if (Win32.AVIMakeCompressedStream(out FStreamComCompressao, FStream, ref aviCompressOptions, IntPtr.Zero) != 0)
                throw new ApplicationException("Erro ao gravar arquivo de vídeo.");

            Win32.BITMAPINFOHEADER bitmapHeader = new Win32.BITMAPINFOHEADER();
            bitmapHeader.biSize = Marshal.SizeOf(bitmapHeader.GetType());
            bitmapHeader.biWidth = largura;
            // A positive height marks a bottom-up DIB, which is why AdicionaQuadro copies the
            // bitmap's last row first.
            bitmapHeader.biHeight = altura;
            bitmapHeader.biPlanes = 1;
            bitmapHeader.biBitCount = 24; // BPP = bits por pixel (profundidade de cor) 
            bitmapHeader.biSizeImage = 0; // veja http://msdn.microsoft.com/library/en-us/gdi/bitmaps_1rw2.asp
            bitmapHeader.biCompression = Win32.BI_RGB; // BI_RGB = sem compactação = DIB não compactado

            if (Win32.AVIStreamSetFormat(FStreamComCompressao, 0, ref bitmapHeader, Marshal.SizeOf(bitmapHeader.GetType())) != 0)
                throw new ApplicationException("Erro ao gravar arquivo de vídeo.");

            // Holds exactly one frame and is reused on every AdicionaQuadro call.
            FBuffer = Marshal.AllocHGlobal(FStride * altura);
            FPosicao = 0;
        }

        public void FinalizaArquivo()
        {
            // libera o ponteiro do bloco de memória contendo o último quadro
            if (FBuffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(FBuffer);
                FBuffer = IntPtr.Zero;
            }

            // libera a área do stream usada para compactação
            if (FStreamComCompressao != IntPtr.Zero)
            {
                // The compressed stream is built on FStream, so it is released first and the file
                // last. Each handle is zeroed, so calling this again does nothing.
                Win32.AVIStreamRelease(FStreamComCompressao);
                FStreamComCompressao = IntPtr.Zero;
            }

            // libera a área de stream usada para para o Stream
            if (FStream != IntPtr.Zero)
            {
                Win32.AVIStreamRelease(FStream);
                FStream = IntPtr.Zero;
            }

            // libera a área do arquivo
            if (FArquivo != IntPtr.Zero)
            {
                Win32.AVIFileRelease(FArquivo);
                FArquivo = IntPtr.Zero;
            }

        }

        public void AdicionaQuadro(Bitmap novoQuadro)
        {
            // The frame must match the size given to CriaArquivo.
            if (novoQuadro.Width != FLargura || novoQuadro.Height != FAltura)
                throw new ApplicationException("Erro ao gravar arquivo de vídeo.");

            // Obtém informação sobre as cores no bitmap
            System.Drawing.Imaging.BitmapData dados;
            // Locking as Format24bppRgb gives 3 bytes per pixel, matching biBitCount 24 whatever
            // the bitmap's own format.
            dados = novoQuadro.LockBits(new System.Drawing.Rectangle(0, 0, FLargura, FAltura), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Um bitmap originado de Windows (com PixelFormat conforme o GIF e o PNG) seria armazenado em ordem reversa
            // Então, primeiro, temos de começar no último byte da última linha - essa conta foi verificada como funcionando para Gif e Jpeg ...

            int strideBytesNovoQuadro = dados.Stride;
            int strideBytesStreamArquivo = FStride;
            // This is the address of the bitmap's last row. The loop walks upward one stride per
            // pass while the buffer fills downward.
            long bitmapBits = dados.Scan0.ToInt64() + ((long)strideBytesNovoQuadro * (FAltura - 1));
            long nonOSBuffer = (FBuffer).ToInt64();
            byte[] linha = new byte[strideBytesStreamArquivo];

            for (int i = 0; i < FAltura; i++)
            {
                // Copies FStride bytes per row, the padded row width of the file.
                Marshal.Copy(new IntPtr(bitmapBits), linha, 0, strideBytesStreamArquivo);
                Marshal.Copy(linha, 0, new IntPtr(nonOSBuffer), strideBytesStreamArquivo);
                nonOSBuffer += strideBytesStreamArquivo;
                bitmapBits = (bitmapBits - strideBytesNovoQuadro);
            }

            novoQuadro.UnlockBits(dados);

            if (Win32.AVIStreamWrite(FStreamComCompressao, FPosicao, 1, FBuffer, FStride * FAltura, 0, IntPtr.Zero, IntPtr.Zero) != 0)
                throw new ApplicationException("Erro ao gravar arquivo de vídeo.");

            // Advances only after a successful write, so PosicaoAtual counts the frames written.
            FPosicao++;
        }
    }
}
